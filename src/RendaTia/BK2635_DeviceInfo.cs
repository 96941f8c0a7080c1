/*
 * Describes one device family: it fills the inherited boot and normal endpoint lists for each
 * device kind, recognizes its file names, and rebuilds the normal list from a custom vendor and
 * product ID. Each list entry is a pair of lowercase hardware-ID fragments. The mouse and dongle
 * kinds get identical pairs, and the keyboard kind gets empty lists.
 */
using System;

namespace RendaTia
{
    public class BK2635_DeviceInfo : DeviceInfo
    {
        /// <summary>
        /// The base parameterless constructor runs first and calls this override with NULL, which
        /// matches no case and changes nothing. The lists already exist at that point because field
        /// initializers run before any constructor body.
        /// </summary>
        public BK2635_DeviceInfo(DEVICE_TYPE fileType)
        {
            this.SetFileType(fileType);
        }

        public override void SetFileType(DEVICE_TYPE fileType)
        {
            // Kinds with no case here, such as NULL or Common, leave DeviceType and both lists as
            // they were.
            switch (fileType)
            {
                case DEVICE_TYPE.Keyboard:
                    {
                        this.DeviceType = DEVICE_TYPE.Keyboard;

                        Boot_EndPointStringList.Clear();
                        Normal_EndPointStringList.Clear();
                        break;
                    }
                case DEVICE_TYPE.Mouse:
                    {
                        this.DeviceType = DEVICE_TYPE.Mouse;

                        Boot_EndPointStringList.Clear();
                        this.Boot_EndPointStringList.Add(new string[] { "vid_25a7&pid_fabc&mi_01&col01", "vid_25a7&pid_fabc&mi_01&col02" });

                        this.Normal_EndPointStringList.Clear();
                        this.Normal_EndPointStringList.Add(new string[] { "vid_25a7&pid_fa7b&mi_01&col05", "vid_25a7&pid_fa7b&mi_01&col07" });
                        break;
                    }

                case DEVICE_TYPE.Dongle:
                    {
                        this.DeviceType = DEVICE_TYPE.Dongle;

                        Boot_EndPointStringList.Clear();
                        this.Boot_EndPointStringList.Add(new string[] { "vid_25a7&pid_fabc&mi_01&col01", "vid_25a7&pid_fabc&mi_01&col02" });

                        this.Normal_EndPointStringList.Clear();
                        this.Normal_EndPointStringList.Add(new string[] { "vid_25a7&pid_fa7b&mi_01&col05", "vid_25a7&pid_fa7b&mi_01&col07" });
                        break;
                    }

            }
        }
        public override DEVICE_TYPE GetFileTypeFromFileName(string fileName)
        {
            // Matching ignores case and spaces, and the dongle test wins. "Mouse Dongle BK2635"
            // gives Dongle, while a name with "dongle" but neither "bk2635" nor "cx52650" gives
            // NULL without ever trying the mouse branch.
            string name = fileName.ToLower().Replace(" ", "");
            if (name.Contains("dongle"))
            {
                if (name.Contains("bk2635") || name.Contains("cx52650"))
                {
                    return DEVICE_TYPE.Dongle;
                }
            }
            else if (name.Contains("mouse"))
            {
                if (name.Contains("bk2635") || name.Contains("cx52650"))
                {
                    return DEVICE_TYPE.Mouse;
                }
            }

            return DEVICE_TYPE.NULL;
        }

        public override void SetVidPid(string vid, string pid)
        {
            // IDs that are not exactly four characters are ignored. Otherwise only the normal list
            // is replaced and the boot list is kept; for example "25A7" and "FA7B" yield the same
            // col05/col07 pair the mouse kind uses.
            if (vid.Length == 4 && pid.Length == 4)
            {
                Normal_EndPointStringList.Clear();
                this.Normal_EndPointStringList.Add(new string[] { "vid_" + vid.ToLower() + "&pid_" + pid.ToLower() + "&mi_01&col05", "vid_" + vid.ToLower() + "&pid_" + pid.ToLower() + "&mi_01&col07" });
            }
        }
    }
}
