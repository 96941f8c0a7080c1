using System;
using System.IO;

using RendaTia;

namespace FirmwareInfo
{
    /// <summary>
    /// Prints what the library reads from a firmware file: the device kind that its name gives for
    /// each chip, the endpoint IDs searched for that kind, and the file's CRC.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            if (args.Length != 1 && args.Length != 3)
            {
                Console.WriteLine("usage: FirmwareInfo.exe FIRMWARE_FILE [VID PID]");
                return;
            }
            string fileName = Path.GetFileName(args[0]);
            DeviceInfo[] devices = new DeviceInfo[] { new BK3635_DeviceInfo(DEVICE_TYPE.NULL), new BK2635_DeviceInfo(DEVICE_TYPE.NULL) };
            foreach (DeviceInfo device in devices)
            {
                device.SetFileType(fileName);
                if (args.Length == 3)
                {
                    device.SetVidPid(args[1], args[2]);
                }
                Console.WriteLine(device.GetType().Name.Replace("_DeviceInfo", "") + " kind: " + device.DeviceType);
                foreach (string[] ids in device.Normal_EndPointStringList)
                {
                    Console.WriteLine("  normal: " + string.Join(" ", ids).TrimEnd());
                }
                foreach (string[] ids in device.Boot_EndPointStringList)
                {
                    Console.WriteLine("  boot:   " + string.Join(" ", ids).TrimEnd());
                }
            }
            Console.WriteLine("CRC: " + new FileCRC().GetCRC(File.ReadAllBytes(args[0])).ToString("X8"));
        }
    }
}
