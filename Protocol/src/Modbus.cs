using System;

namespace LANNOTRA
{
    /// <summary>
    /// Checks and conversions of Modbus RTU and ASCII frames.
    /// </summary>
    public static class Modbus
    {
        /// <summary>
        /// Modbus CRC-16 of the first len bytes, low byte first
        /// </summary>
        public static byte[] CalculateCrc(byte[] data, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((crc & 1) != 0)
                        crc = (ushort)((crc >> 1) ^ 0xA001);
                    else
                        crc = (ushort)(crc >> 1);
                }
            }
            return new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
        }

        /// <summary>
        /// Modbus ASCII LRC: the two's complement of the bytes' sum
        /// </summary>
        public static byte CalculateLrc(byte[] data)
        {
            byte sum = 0;
            foreach (byte b in data)
                sum += b;
            return (byte)(-sum);
        }

        /// <summary>
        /// Bytes of a string of hex digit pairs
        /// </summary>
        public static byte[] ModbusASCIIToByte(string hex)
        {
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return data;
        }
    }
}
