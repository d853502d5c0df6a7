// Part of the simulated drive and of the Bluetooth bridge stand-in (stubs/BTL compiles this file
// too): the Modbus RTU CRC both of them put on and check on frames.
using System;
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

        /// <summary>
        /// Whether the first count bytes end with the CRC (低字节在前) of the bytes before it
        /// </summary>
        public static bool Check(IList<byte> data, int count)
        {
            return Crc16(data, count - 2) == (data[count - 2] | data[count - 1] << 8);
        }

        /// <summary>
        /// RTU frame: station, then the PDU, then the CRC (低字节在前)
        /// </summary>
        public static byte[] Frame(byte station, byte[] pdu)
        {
            byte[] rtu = new byte[pdu.Length + 3];
            rtu[0] = station;
            Array.Copy(pdu, 0, rtu, 1, pdu.Length);
            ushort crc = Crc16(rtu, rtu.Length - 2);
            rtu[rtu.Length - 2] = (byte)crc;
            rtu[rtu.Length - 1] = (byte)(crc >> 8);
            return rtu;
        }
    }
}
