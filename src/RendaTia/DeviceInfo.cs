/*
 * Holds the device kind and the two endpoint lists that device-family subclasses fill. It defines
 * the virtual hooks they override: SetFileType fills the lists for a kind, GetFileTypeFromFileName
 * classifies a name, and SetVidPid rebuilds the normal list. All three constructors route through
 * the virtual SetFileType, so an override runs even from the base constructor. On this class alone
 * every name maps to NULL, and the class itself never adds to the lists.
 */
using System.Collections.Generic;

namespace RendaTia
{
    public class DeviceInfo
    {
        public DeviceInfo()
        {
            this.SetFileType(DEVICE_TYPE.NULL);
        }
        public DeviceInfo(DEVICE_TYPE deviceType)
        {
            this.SetFileType(deviceType);
        }
        public DeviceInfo(string fileName)
        {
            this.SetFileType(this.GetFileTypeFromFileName(fileName));
        }

        public DEVICE_TYPE DeviceType;
        /// <summary>
        /// Each entry is a string array whose first element is the fragment Contain compares;
        /// subclasses put a second fragment or an empty string after it.
        /// </summary>
        public List<string[]> Boot_EndPointStringList = new List<string[]>();
        public List<string[]> Normal_EndPointStringList = new List<string[]>();

        /// <summary>
        /// Maps a one-byte type code to a device kind; any unlisted byte gives NULL.
        /// </summary>
        public static DEVICE_TYPE GetFileType(byte value)
        {
            DEVICE_TYPE type = DEVICE_TYPE.NULL;
            switch (value)
            {
                case 0xd1:
                    type = DEVICE_TYPE.Keyboard;
                    break;
                case 0xd2:
                    type = DEVICE_TYPE.Mouse;
                    break;
                case 0xd3:
                    type = DEVICE_TYPE.Dongle;
                    break;
                case 0xd4:
                    type = DEVICE_TYPE.Common;
                    break;
            }
            return type;
        }
        /// <summary>
        /// Only sets DeviceType and never touches the lists; NULL and Common leave DeviceType
        /// unchanged.
        /// </summary>
        public virtual void SetFileType(DEVICE_TYPE fileType)
        {
            switch (fileType)
            {
                case DEVICE_TYPE.Keyboard:
                    {
                        this.DeviceType = DEVICE_TYPE.Keyboard;
                        break;
                    }
                case DEVICE_TYPE.Mouse:
                    {
                        this.DeviceType = DEVICE_TYPE.Mouse;
                        break;
                    }

                case DEVICE_TYPE.Dongle:
                    {
                        this.DeviceType = DEVICE_TYPE.Dongle;
                        break;
                    }

            }
        }
        /// <summary>
        /// Goes through the virtual name classifier, so a subclass's own file-name rules pick the
        /// kind.
        /// </summary>
        public virtual void SetFileType(string fileName)
        {
            this.SetFileType(this.GetFileTypeFromFileName(fileName));
        }
        public virtual void SetVidPid(string vid, string pid)
        { }

        /// <summary>
        /// Uses an exact, case-sensitive match against the first element of each entry, searching
        /// the normal list before the boot list. Second elements are never compared, empty lists
        /// give false, and every entry must have at least one element.
        /// </summary>
        public bool Contain(string key)
        {
            for (int i = 0; i < this.Normal_EndPointStringList.Count; i++)
            {
                if (this.Normal_EndPointStringList[i][0] == key)
                {
                    return true;
                }
            }
            for (int j = 0; j < this.Boot_EndPointStringList.Count; j++)
            {
                if (this.Boot_EndPointStringList[j][0] == key)
                {
                    return true;
                }
            }
            return false;
        }

        public virtual DEVICE_TYPE GetFileTypeFromFileName(string fileName)
        {
            return DEVICE_TYPE.NULL;
        }
    }
}
