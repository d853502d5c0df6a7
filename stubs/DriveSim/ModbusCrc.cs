// Part of the simulated drive and of the Bluetooth bridge stand-in (stubs/BTL compiles this file
// too): the Modbus RTU CRC both of them put on and check on frames.
using System.Collections.Generic;

namespace DriveSim
{
    internal static class ModbusCrc
    {
        /// <summary>
        /// Modbus CRC-16 (初值 FFFF, 多项式 A001, 低字节在前)
        /// </summary>
        public static ushort Crc16(IList<byte> data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
