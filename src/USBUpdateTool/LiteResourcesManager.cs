/*
 * Loads the embedded upgrade payload, background image, icon and a key=value text configuration
 * into static fields that the rest of the tool reads as shared settings. LoadResourceFile must run
 * before those fields are used; until then they hold the defaults declared here. Each config line
 * is tested against a chain of keys through FindValue. The matching branch either stores the text
 * after the key directly or parses it as hex numbers or as an "x,y" point through GetPoint. A
 * missing resource or an unparsable value leaves the corresponding field unchanged.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using RendaTia;

namespace USBUpdateTool
{
    /// <summary>
    /// Members are numbered from 0 upward in declaration order, so BK3635 is 0 and BK2635 is 3.
    /// </summary>
    public enum APPUSBClass
    {
        BK3635 = 0,
        CX53710,
        CX53720,
        BK2635,
    }
    /// <summary>
    /// All state is static and the constructor sets nothing, so instances carry no data of their
    /// own.
    /// </summary>
    public class LiteResourcesManager
    {
        /// <summary>
        /// Stays null when the embedded .bin resource is missing or empty.
        /// </summary>
        public static byte[] UpgradeBinFileArray = null;
        public static string UpgradeBinFileName = "";
        /// <summary>
        /// Both are set together from the DeviceVidPid line and stay 0 when that line is absent or
        /// too short.
        /// </summary>
        public static UInt16 CustomVid = 0;
        public static UInt16 CustomPid = 0;
        public static int Language = 0;
        /// <summary>
        /// Set from the FileType line as a raw hex number cast to the enum, so "D2" yields Mouse,
        /// and a number with no named member is stored as is.
        /// </summary>
        public static DEVICE_TYPE FileType = DEVICE_TYPE.NULL;

        public static Image BackgroundImage = null;
        public static Icon icon = null;

        public static int selected_ic = 0;

        public static Point CloseButtonLocation = new Point(0,0);
        public static Point MiniButtonLocation = new Point(0,0);
        /// <summary>
        /// Fields without an initializer start at default(Point), which is also (0,0).
        /// </summary>
        public static Point UpgradeButtonLocation;
        public static Point ProgressLocation;
        public static Point  CaptionLocation = new Point( 0,0 );
        public static Point CurrentFWversionLocation = new Point(0, 0);
        public static Point NewFWversionLocation;
        public static Point ToolVersionLocation;

        public static string CaptionText = "";
        public static string CurrentFWversionText = "";
        public static string NewFWversionText = "";
        public static string ToolVersionText = "";

        /// <summary>
        /// Colors are plain ints parsed from hex, e.g. "FF0000" becomes 16711680; nothing in this
        /// file turns them into Color values.
        /// </summary>
        public static int TextColorValue = 0;
        public static int ProgressColorValue = 0;
        public static int ButtonBackColorValue = 0;
        public static int ButtonFailBackColorValue = 0;

        /// <summary>
        /// Stored as an int rather than as the enum, and nothing in this file changes it after
        /// initialization.
        /// </summary>
        public static int appMode = (int)APPUSBClass.BK3635;

        public LiteResourcesManager()
        {

        }

        /// <summary>
        /// Finds key anywhere in the line, not only at its start, and returns everything after it,
        /// including any trailing spaces, so "  FileType=D2" gives "D2". On a miss, value is left
        /// untouched, which lets callers pass a field by ref and keep its previous content.
        /// </summary>
        private static bool FindValue(string source, string key, ref string value)
        {
            int start_pos = source.IndexOf(key);
            if (start_pos >= 0)
            {
                value = source.Substring(start_pos + key.Length);
                return true;
            }
            return false;
        }
        private static bool GetPoint(string source , ref Point point)
        {
            // Splitting on ',' must yield exactly two parts, so "10,20" sets (10,20) while "10" or
            // "10,20,30" is rejected. Spaces around each number are trimmed first, but
            // NumberStyles.None allows no sign, so "-5,3" is rejected.
            string[] parts = source.Split(',');
            int x, y;
            // Both parts are decimal digits only, so "1A,20" leaves the point as it was.
            if ((parts.Length == 2) && (int.TryParse(parts[0].Trim(), NumberStyles.None, null, out x)) && (int.TryParse(parts[1].Trim(), NumberStyles.None, null, out y)))
            {
                // point is a ref to the caller's static field, so these writes update it in place;
                // on failure neither coordinate changes.
                point.X = x;
                point.Y = y;

                return true;
            }
            return false;
        }

        public static void LoadResourceFile()
        {
            string value = "";
            string line = "";
            // Each binary resource is used only when its stream is non-null and non-empty;
            // otherwise the matching field keeps its default.
            Stream stream = FileHelper.GetResourceStream("MakeUpgradeTool.Files.BrasalorUpgradeBinFile.bin");

            if ((stream != null) && (stream.Length > 0))
            {
              
                UpgradeBinFileArray = new byte[stream.Length];
                stream.Read(UpgradeBinFileArray, 0, (int)stream.Length);
                stream.Dispose();
            }
            stream = FileHelper.GetResourceStream("MakeUpgradeTool.Files.UpgradeToolBackImage.png");
            if ((stream != null) && (stream.Length > 0))
            {
                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, (int)stream.Length);
                BackgroundImage = ImageHelper.GetImageFromBytes(bytes);
                stream.Dispose();
            }
            stream = FileHelper.GetResourceStream("MakeUpgradeTool.Files.exeIcon.ico");
            if ((stream != null) && (stream.Length > 0))
            {
                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, (int)stream.Length);
                stream.Dispose();
                // The .ico bytes are decoded as a Bitmap and converted to an Icon through the
                // HICON handle from GetHicon.
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(new MemoryStream(bytes));
                IntPtr intptr = bmp.GetHicon();
                icon = System.Drawing.Icon.FromHandle(intptr);
            }
            // Unlike the binary resources, this stream is checked only for null, so an empty
            // config simply yields no lines.
            stream = FileHelper.GetResourceStream("MakeUpgradeTool.Files.LiteConfig.txt");

            if (stream != null)
            {
                StreamReader sr = new StreamReader(stream);
                while (true)
                {
                    // Lines are read until ReadLine returns null at the end of the stream; a key
                    // repeated on several lines takes its value from the last one.
                    line = sr.ReadLine();

                    if (line == null)
                        break;

                    // Only the first key in this chain that is found in the line is applied. The
                    // branch body is empty because FindValue has already stored the text in
                    // UpgradeBinFileName.
                    if (FindValue(line, "UpdateFileName=", ref UpgradeBinFileName))
                    {
                    }
                    else if (FindValue(line, "DeviceVidPid=", ref value))
                    {
                        // Needs at least eight characters: the first four form the VID and the
                        // next four the PID, so "12345678" gives VID 0x1234 and PID 0x5678, and
                        // anything after the eighth character is ignored. A shorter value leaves
                        // the earlier VID and PID in place.
                        if (value.Length >= 8)
                        {
                            string vid = value.Substring(0, 4);
                            string pid = value.Substring(4, 4);
                            // Both are reset before validation, so a line with non-hex characters
                            // clears any earlier VID and PID to 0 instead of keeping them.
                            CustomVid = 0;
                            CustomPid = 0;
                            if ((StringHelper.IsHexString(vid)) && (StringHelper.IsHexString(pid)))
                            {
                                CustomVid = Convert.ToUInt16(vid, 16);
                                CustomPid = Convert.ToUInt16(pid, 16);
                            }
                        }
                    }
                    else if (FindValue(line, "FileType=", ref value))
                    {
                        if (StringHelper.IsHexString(value))
                        {
                            FileType = (DEVICE_TYPE)Convert.ToInt32(value, 16);
                        }
                    }
                    else if (FindValue(line, "SelectedIC=", ref value))
                    {
                        if (StringHelper.IsHexString(value))
                        {
                            // Parsed as hex, so "A" stores 10.
                            selected_ic = Convert.ToInt32(value, 16);
                        }
                    }
                    else if (FindValue(line, "CloseButtonLocation=", ref value))
                    {
                        // When GetPoint returns false the result is ignored and the location keeps
                        // its previous value.
                        GetPoint(value, ref CloseButtonLocation);
                    }
                    else if (FindValue(line, "MiniButtonLocation=", ref value))
                    {
                        GetPoint(value, ref MiniButtonLocation);
                    }
                    else if (FindValue(line, "UpgradeButtonLocation=", ref value))
                    {
                        GetPoint(value, ref UpgradeButtonLocation);
                    }
                    else if (FindValue(line, "ProgressLocation=", ref value))
                    {
                        GetPoint(value, ref ProgressLocation);
                    }
                    else if (FindValue(line, "CaptionLocation=", ref value))
                    {
                        GetPoint(value, ref CaptionLocation);
                    }
                    else if (FindValue(line, "CaptionText=", ref CaptionText))
                    {
                    }
                    else if (FindValue(line, "CurrentFWversionLocation=", ref value))
                    {
                        GetPoint(value, ref CurrentFWversionLocation);
                    }
                    else if (FindValue(line, "CurrentFWversionText=", ref CurrentFWversionText))
                    {
                    }
                    else if (FindValue(line, "NewFWversionLocation=", ref value))
                    {
                        GetPoint(value, ref NewFWversionLocation);
                    }
                    else if (FindValue(line, "NewFWversionText=", ref NewFWversionText))
                    {
                    }
                    else if (FindValue(line, "ToolVersionLocation=", ref value))
                    {
                        GetPoint(value, ref ToolVersionLocation);
                    }
                    else if (FindValue(line, "ToolVersionText=", ref ToolVersionText))
                    {
                    }
                    else if (FindValue(line, "TextColorValue=", ref value))
                    {
                        // Each color is converted only after IsHexString accepts it; otherwise the
                        // earlier value stays.
                        if (StringHelper.IsHexString(value))
                        {
                            TextColorValue = Convert.ToInt32(value, 16);
                        }
                    }
                    else if (FindValue(line, "ProgressColorValue=", ref value))
                    {
                        if (StringHelper.IsHexString(value))
                        {
                            ProgressColorValue = Convert.ToInt32(value, 16);
                        }
                    }
                    else if (FindValue(line, "ButtonFailBackColorValue=", ref value))
                    {
                        if (StringHelper.IsHexString(value))
                        {
                            ButtonFailBackColorValue = Convert.ToInt32(value, 16);
                        }
                    }
                    else if (FindValue(line, "ButtonBackColorValue=", ref value))
                    {
                        if (StringHelper.IsHexString(value))
                        {
                            ButtonBackColorValue = Convert.ToInt32(value, 16);
                        }
                    }
                }
                // Disposing the reader also disposes the underlying config stream.
                sr.Dispose();
            }
        }
    }
}
