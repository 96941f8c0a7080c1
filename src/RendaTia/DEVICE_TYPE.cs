/*
 * Device kinds identified by fixed byte codes, with NULL as zero.
 */
namespace RendaTia {
    public enum DEVICE_TYPE {
        NULL = 0,
        Keyboard = 0xD1,
        Mouse = 0xD2,
        Dongle = 0xD3,
        Common = 0xD4,
    }
}
