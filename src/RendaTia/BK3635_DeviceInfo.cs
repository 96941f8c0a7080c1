/*
 * Describes a second device family whose endpoint entries are single hardware-ID fragments paired
 * with an empty string, so only the first element carries data. SetFileType fills the boot and
 * normal lists for keyboard, mouse, dongle or a combined Common kind. File names are classified by
 * model-and-kind tags, and SetVidPid replaces the normal list with one fragment built from a
 * custom ID. The constructor relies on the base constructor having already run SetFileType with
 * NULL, which matches no case here, before it applies the requested kind.
 */
using System;

namespace RendaTia
{
    public class BK3635_DeviceInfo : DeviceInfo
    {
        public BK3635_DeviceInfo(DEVICE_TYPE deviceType)
        {
            this.SetFileType(deviceType);
        }

        public override void SetFileType(DEVICE_TYPE deviceType)
        {
            // Kinds with no case, such as NULL, leave DeviceType and both lists untouched.
            switch (deviceType)
            {
                // The keyboard kind has four boot entries, one more than the mouse, dongle and
                // Common kinds, and three normal entries.
                case DEVICE_TYPE.Keyboard:
                    {
                        this.DeviceType = DEVICE_TYPE.Keyboard;

                        this.Boot_EndPointStringList.Clear();
                        this.Boot_EndPointStringList.Add(new string[] { "vid_25a7&pid_fabe&col01", "" });
                        this.Boot_EndPointStringList.Add(new string[] { "vid_3554&pid_f600&col01", "" });
                        this.Boot_EndPointStringList.Add(new string[] { "vid_3554&pid_f800&col01", "" });
                        this.Boot_EndPointStringList.Add(new string[] { "vid_17ef&pid_6154&col01", "" });

                        this.Normal_EndPointStringList.Clear();
                        this.Normal_EndPointStringList.Add(new string[] { "vid_25a7&pid_faa8&mi_01&col01", "" });
                        this.Normal_EndPointStringList.Add(new string[] { "vid_3554&pid_f607&mi_01&col01", "" });
                        this.Normal_EndPointStringList.Add(new string[] { "vid_3554&pid_f608&mi_01&col01", "" });
                        break;
                    }


                // Mouse and dongle share the same three boot entries and differ only in their
                // normal entries: two for mouse, one for dongle.
                case DEVICE_TYPE.Mouse:
                    {
                        this.DeviceType = DEVICE_TYPE.Mouse;

                        this.Boot_EndPointStringList.Clear();
                        this.Boot_EndPointStringList.Add(new string[] { "vid_25a7&pid_fabe&col01", "" });
                        this.Boot_EndPointStringList.Add(new string[] { "vid_3554&pid_f600&col01", "" });
                        this.Boot_EndPointStringList.Add(new string[] { "vid_3554&pid_f800&col01", "" });

                        this.Normal_EndPointStringList.Clear();
                        this.Normal_EndPointStringList.Add(new string[] { "vid_25a7&pid_faa7&mi_01&col01", "" });
                        this.Normal_EndPointStringList.Add(new string[] { "vid_3554&pid_f609&mi_01&col01", "" });

                        break;
                    }

                case DEVICE_TYPE.Dongle:
                    {
                        this.DeviceType = DEVICE_TYPE.Dongle;

                        this.Boot_EndPointStringList.Clear();
                        this.Boot_EndPointStringList.Add(new string[] { "vid_25a7&pid_fabe&col01", "" });
                        this.Boot_EndPointStringList.Add(new string[] { "vid_3554&pid_f600&col01", "" });
                        this.Boot_EndPointStringList.Add(new string[] { "vid_3554&pid_f800&col01", "" });

                        this.Normal_EndPointStringList.Clear();
                        this.Normal_EndPointStringList.Add(new string[] { "vid_25a7&pid_faa6&mi_01&col01", "" });
                        break;
                    }

                // Common reports itself as Keyboard through DeviceType. Its normal list is the
                // union of the keyboard (3), mouse (2) and dongle (1) entries, six in all, so
                // Contain matches any of them. Its boot list leaves out the fourth keyboard boot
                // entry.
                case DEVICE_TYPE.Common:
                    {
                        this.DeviceType = DEVICE_TYPE.Keyboard;

                        this.Boot_EndPointStringList.Clear();
                        this.Boot_EndPointStringList.Add(new string[] { "vid_25a7&pid_fabe&col01", "" });
                        this.Boot_EndPointStringList.Add(new string[] { "vid_3554&pid_f600&col01", "" });
                        this.Boot_EndPointStringList.Add(new string[] { "vid_3554&pid_f800&col01", "" });

                        this.Normal_EndPointStringList.Clear();
                        this.Normal_EndPointStringList.Add(new string[] { "vid_25a7&pid_faa8&mi_01&col01", "" });
                        this.Normal_EndPointStringList.Add(new string[] { "vid_3554&pid_f607&mi_01&col01", "" });
                        this.Normal_EndPointStringList.Add(new string[] { "vid_3554&pid_f608&mi_01&col01", "" });
                        this.Normal_EndPointStringList.Add(new string[] { "vid_25a7&pid_faa7&mi_01&col01", "" });
                        this.Normal_EndPointStringList.Add(new string[] { "vid_3554&pid_f609&mi_01&col01", "" });

                        this.Normal_EndPointStringList.Add(new string[] { "vid_25a7&pid_faa6&mi_01&col01", "" });
                        break;
                    }

            }
        }
        public override DEVICE_TYPE GetFileTypeFromFileName(string fileName)
        {
            // Lowercasing and removing spaces means "BK3635 - KB" becomes "bk3635-kb" and matches,
            // while "BK3635 KB" becomes "bk3635kb" and matches nothing.
            string name = fileName.ToLower().Replace(" ", "");
            // Tests run keyboard, then mouse, then dongle, so a name holding both "bk3635_kb" and
            // "bk3635_ms" is a keyboard. Common is never returned here.
            if (name.Contains("bk3635-kb") || name.Contains("bk3635_kb"))
            {
                return DEVICE_TYPE.Keyboard;
            }
            else if (name.Contains("bk3635-ms") || name.Contains("bk3635_ms"))
            {
                return DEVICE_TYPE.Mouse;
            }
            else if (name.Contains("bk3635-do") || name.Contains("bk3635_do"))
            {
                return DEVICE_TYPE.Dongle;
            }
            else
            {
                return DEVICE_TYPE.NULL;
            }
        }

        public override void SetVidPid(string vid, string pid)
        {
            // Only four-character IDs are accepted; others are ignored. The result is a single
            // normal entry, so a Common or keyboard list with several entries shrinks to one, and
            // the boot list stays as it was.
            if (vid.Length == 4 && pid.Length == 4)
            {
                this.Normal_EndPointStringList.Clear();
                this.Normal_EndPointStringList.Add(new string[] { "vid_" + vid.ToLower() + "&pid_" + pid.ToLower() + "&mi_01&col01", "" });
            }
        }
    }
}
