/*
 * Computes a CRC-32 over a byte array using a 256-entry lookup table built once per instance from
 * the reflected polynomial 0xEDB88320. GetCRC feeds the data through the table in 256-byte blocks.
 * This gives the same value as a single pass because the running CRC carries across blocks.
 */
namespace RendaTia
{
    public class FileCRC
    {
        private uint[] crc32_table = new uint[256];

        public FileCRC()
        {
            this.CreateCRCTable();
        }


        private void CreateCRCTable()
        {
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i;
                for (uint j = 0x08; j > 0; j--)
                {
                    if ((crc & 0x01) > 0)
                    {
                        crc = (crc >> 1) ^ 0xedb88320;
                    }
                    else
                    {
                        crc = crc >> 1;
                    }
                }
                this.crc32_table[i] = crc;
            }
        }

        private uint CalcCRC32(uint crc, byte[] value, uint size)
        {
            for (int k = 0; k < size; k++)
            {
                // Each byte is folded in by looking up the low byte of the running CRC XOR the
                // data byte, then shifting the CRC right by eight bits.
                crc = (crc >> 8) ^ this.crc32_table[(crc ^ value[k]) & 0xFF];
            }
            return crc;
        }

        /// <summary>
        /// Starts from 0xFFFFFFFF and applies no final inversion, so the result is the bitwise
        /// complement of the usual zip-style CRC-32, and an empty array returns 0xFFFFFFFF. A
        /// 600-byte input runs as two full blocks plus an 88-byte tail.
        /// </summary>
        public uint GetCRC(byte[] fileByteStream)
        {
            uint crc = 0xFFFFFFFF;
            int total = fileByteStream.Length / 256;
            byte[] data = new byte[256];
            for (int subIndex = 0; subIndex < total; subIndex++)
            {
                for (int index = 0; index < data.Length; index++)
                {
                    data[index] = fileByteStream[subIndex * 256 + index];
                }
                crc = CalcCRC32(crc, data, (uint)data.Length);
            }
            uint lastSize = (uint)(fileByteStream.Length % 256);
            if (lastSize > 0)
            {
                // The tail reuses the block buffer, but CalcCRC32 reads only the first lastSize
                // bytes, so stale bytes after them do not count.
                for (int index = 0; index < lastSize; index++)
                {
                    data[index] = fileByteStream[total * 256 + index];
                }
                crc = CalcCRC32(crc, data, lastSize);
            }
            return crc;
        }
    }
}
