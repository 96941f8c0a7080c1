using System.Linq;
using RendaTia;
using Xunit;

// The Windows Forms tests share one toolkit and the loader's static settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace USBUpdateTool.Tests
{
    public class RendaTiaTests
    {
        [Fact]
        public void FileNameGivesDeviceKind()
        {
            // The kind comes from a suffix after the chip tag, matched without regard to case; a
            // name with no suffix gives NULL.
            DeviceInfo bk3635 = new BK3635_DeviceInfo(DEVICE_TYPE.NULL);
            Assert.Equal(DEVICE_TYPE.Keyboard, bk3635.GetFileTypeFromFileName("BK3635-KB V1.0.bin"));
            Assert.Equal(DEVICE_TYPE.Mouse, bk3635.GetFileTypeFromFileName("bk3635_ms.bin"));
            Assert.Equal(DEVICE_TYPE.Dongle, bk3635.GetFileTypeFromFileName("BK3635 _DO.bin"));
            Assert.Equal(DEVICE_TYPE.NULL, bk3635.GetFileTypeFromFileName("bk3635.bin"));
            bk3635.SetFileType("bk3635_ms.bin");
            Assert.Equal(DEVICE_TYPE.Mouse, bk3635.DeviceType);

            DeviceInfo bk2635 = new BK2635_DeviceInfo(DEVICE_TYPE.NULL);
            Assert.Equal(DEVICE_TYPE.Dongle, bk2635.GetFileTypeFromFileName("BK2635 Dongle.bin"));
            // The test expects this name to read as a mouse even without the BK2635 tag.
            Assert.Equal(DEVICE_TYPE.Mouse, bk2635.GetFileTypeFromFileName("cx52650_mouse.bin"));
            // A name with "dongle" is only read as a dongle, and needs the chip tag.
            Assert.Equal(DEVICE_TYPE.NULL, bk2635.GetFileTypeFromFileName("dongle_mouse_bk3635.bin"));
            Assert.Equal(DEVICE_TYPE.NULL, bk2635.GetFileTypeFromFileName("mouse.bin"));
            bk2635.SetFileType("bk2635-dongle.bin");
            Assert.Equal(DEVICE_TYPE.Dongle, bk2635.DeviceType);
        }

        [Fact]
        public void TypeByteGivesDeviceKind()
        {
            // Only 0xD1 to 0xD4 map to a kind; any other byte gives NULL.
            Assert.Equal(DEVICE_TYPE.Keyboard, DeviceInfo.GetFileType(0xD1));
            Assert.Equal(DEVICE_TYPE.Mouse, DeviceInfo.GetFileType(0xD2));
            Assert.Equal(DEVICE_TYPE.Dongle, DeviceInfo.GetFileType(0xD3));
            Assert.Equal(DEVICE_TYPE.Common, DeviceInfo.GetFileType(0xD4));
            Assert.Equal(DEVICE_TYPE.NULL, DeviceInfo.GetFileType(0xD5));
        }

        [Fact]
        public void EndpointListsFollowKind()
        {
            // A keyboard file selects 4 boot and 3 normal endpoint strings.
            DeviceInfo bk3635 = new BK3635_DeviceInfo(DEVICE_TYPE.Keyboard);
            Assert.Equal(4, bk3635.Boot_EndPointStringList.Count);
            Assert.Equal(3, bk3635.Normal_EndPointStringList.Count);
            Assert.True(bk3635.Contain("vid_17ef&pid_6154&col01"));
            Assert.False(bk3635.Contain("vid_25a7&pid_faa7&mi_01&col01"));

            // Common replaces the endpoint lists but keeps the device kind as Keyboard.
            bk3635.SetFileType(DEVICE_TYPE.Common);
            Assert.Equal(DEVICE_TYPE.Keyboard, bk3635.DeviceType);
            Assert.Equal(6, bk3635.Normal_EndPointStringList.Count);
            Assert.True(bk3635.Contain("vid_25a7&pid_faa7&mi_01&col01"));
            Assert.False(bk3635.Contain("vid_17ef&pid_6154&col01"));

            DeviceInfo bk2635 = new BK2635_DeviceInfo(DEVICE_TYPE.Mouse);
            Assert.True(bk2635.Contain("vid_25a7&pid_fabc&mi_01&col01"));
            Assert.True(bk2635.Contain("vid_25a7&pid_fa7b&mi_01&col05"));
            // BK2635 has no keyboard endpoints, so both lists become empty.
            bk2635.SetFileType(DEVICE_TYPE.Keyboard);
            Assert.Empty(bk2635.Boot_EndPointStringList);
            Assert.Empty(bk2635.Normal_EndPointStringList);
        }

        [Fact]
        public void CustomVidPidReplacesNormalIds()
        {
            DeviceInfo bk3635 = new BK3635_DeviceInfo(DEVICE_TYPE.Common);
            // A three-digit VID is not used, so the six default normal entries remain.
            bk3635.SetVidPid("12A", "CDEF");
            Assert.Equal(6, bk3635.Normal_EndPointStringList.Count);
            bk3635.SetVidPid("12AB", "CDEF");
            // Four hex digits are lower-cased and replace the normal list with a single pair; for
            // BK3635 the second entry is empty.
            Assert.Equal(new[] { "vid_12ab&pid_cdef&mi_01&col01", "" }, bk3635.Normal_EndPointStringList.Single());
            Assert.Equal(3, bk3635.Boot_EndPointStringList.Count);
            Assert.True(bk3635.Contain("vid_12ab&pid_cdef&mi_01&col01"));

            DeviceInfo bk2635 = new BK2635_DeviceInfo(DEVICE_TYPE.Dongle);
            bk2635.SetVidPid("12AB", "CDEF");
            Assert.Equal(new[] { "vid_12ab&pid_cdef&mi_01&col05", "vid_12ab&pid_cdef&mi_01&col07" }, bk2635.Normal_EndPointStringList.Single());
        }

        [Fact]
        public void CrcIsComplementOfStandardCrc32()
        {
            byte[] data = new byte[600];
            for (int i = 0; i < data.Length; i++)
            {
                // The byte cast wraps values past 255, so the pattern repeats every 256 bytes.
                data[i] = (byte)(i * 7 + 3);
            }
            // 0xBBE38AA9 is the standard CRC-32 of these bytes.
            Assert.Equal(~0xBBE38AA9u, new FileCRC().GetCRC(data));
        }

        [Fact]
        public void ProgressClampsAndStepsOneCell()
        {
            WindProgress progress = new WindProgress();
            // The width is set first so the step values below are those of a 237-pixel bar.
            progress.Width = 237;
            progress.Value = 500;
            Assert.Equal(100, progress.Value);
            progress.AddOneStep();
            Assert.Equal(100, progress.Value);
            progress.Value = 50;
            progress.AddOneStep();
            Assert.Equal(58, progress.Value);
            // Each step reaches the next cell, so repeated steps keep advancing.
            progress.AddOneStep();
            Assert.Equal(65, progress.Value);
        }
    }
}
