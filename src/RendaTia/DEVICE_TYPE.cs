namespace RendaTia {
    /// <summary>
    /// Values are read as hex from the config FileType key.
    /// </summary>
    public enum DEVICE_TYPE {
        NULL = 0,
        Keyboard = 209, // 0xD1
        Mouse = 210, // 0xD2
        Dongle = 211, // 0xD3
        Common = 212, // 0xD4
    }
}
