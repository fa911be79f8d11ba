/*
 * Computes a 16-bit CRC with polynomial 0x1021 and start value 0xFFFF, the CRC-16/CCITT-FALSE
 * variant, using a 256-entry lookup table. The static constructor creates one private instance,
 * and its constructor fills the table before any static method can run. Every static entry point
 * forwards to that instance. List inputs are copied to arrays and then take the same path as array
 * inputs. Integrity checks recompute the CRC and compare it with the given value, either as a
 * number or as two bytes with the high byte first.
 */
using System;
using System.Collections.Generic;
using TaldaLix;

namespace CommunicationLayer
{
    internal sealed class Crc16Ccitt
    {
        private const ushort Polynom = 0x1021; //  = 4129

        private static readonly Crc16Ccitt _instance;

        private static Crc16Ccitt Instance
        {
            get { return _instance; }
        }

        static Crc16Ccitt()
        {
            _instance = new Crc16Ccitt();
        }

        #region instance fields

        private readonly UInt16[] _table = new UInt16[256];
        /// <summary>
        /// Each calculation starts from this value, so an empty input returns it unchanged (0xFFFF
        /// by default).
        /// </summary>
        private UInt16 _initialValue = 0xffff;

        #endregion

        #region C'tor

        private Crc16Ccitt()
        {
            for (var i = 0; i < _table.Length; i++)
            {
                UInt16 temp = 0;
                // The index is placed in the top byte and shifted left, so the data bits are
                // handled most significant bit first. For i = 1, a reaches 0x8000 only in the
                // eighth step, where temp becomes 0 << 1 ^ 0x1021, so _table[1] = 0x1021.
                UInt16 a = (ushort) (i << 8);
                for (var j = 0; j < 8; j++)
                {
                    // XOR-ing the register with the data bit decides whether the polynomial is
                    // applied before the next shift.
                    if (((temp ^ a) & 0x8000) != 0)
                    {
                        temp = (ushort) ((temp << 1) ^ Polynom);
                    }
                    else
                    {
                        temp <<= 1;
                    }
                    a <<= 1;
                }
                _table[i] = temp;
            }
        }

        #endregion

        #region static methods

        internal static ushort CalculateCcitt(byte[] bytes)
        {
            return Instance.InternalCalculateCcitt(bytes);
        }

        internal static ushort CalculateCcitt(List<byte> bytes)
        {
            return Instance.InternalCalculateCcitt(bytes);
        }

        internal static byte[] CalculateCcittAsBytes(byte[] bytes)
        {
            return Instance.InternalCalculateCcittAsBytes(bytes);
        }

        internal static byte[] CalculateCcittAsBytes(List<byte> bytes)
        {
            return Instance.InternalCalculateCcittAsBytes(bytes);
        }

        internal static bool CheckDataIntegrity(List<byte> data, ushort checksum)
        {
            return Instance.InternalCheckDataIntegrity(data.ToArray(), checksum);
        }

        internal static bool CheckDataIntegrity(List<byte> data, byte[] checksum)
        {
            return Instance.InternalCheckDataIntegrity(data.ToArray(), checksum);
        }

        internal static bool CheckDataIntegrity(byte[] data, ushort checksum)
        {
            return Instance.InternalCheckDataIntegrity(data, checksum);
        }

        internal static bool CheckDataIntegrity(byte[] data, byte[] checksum)
        {
            return Instance.InternalCheckDataIntegrity(data, checksum);
        }

        #endregion

        #region instance methods

        private ushort InternalCalculateCcitt(byte[] bytes)
        {
            ushort crc = _initialValue;
            for (var i = 0; i < bytes.Length; ++i)
            {
                // crc >> 8 and the data byte each lie in 0..255, so the table index does too. The
                // ushort cast removes the bits that crc << 8 pushes above bit 15.
                crc = (ushort) ((crc << 8) ^ _table[((crc >> 8) ^ (0xff & bytes[i]))]);
            }
            return crc;
        }

        private ushort InternalCalculateCcitt(List<byte> bytes)
        {
            return InternalCalculateCcitt(bytes.ToArray());
        }

        private byte[] InternalCalculateCcittAsBytes(byte[] bytes)
        {
            // BitConverter gives the bytes in machine order. On little-endian machines they are
            // reversed so the result always has the high byte first: 0x1234 becomes { 0x12, 0x34
            // }.
            var crcAsBytes = BitConverter.GetBytes(InternalCalculateCcitt(bytes));
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(crcAsBytes);
            }
            return crcAsBytes;
        }

        private byte[] InternalCalculateCcittAsBytes(List<byte> bytes)
        {
            return (InternalCalculateCcittAsBytes(bytes.ToArray()));
        }

        private bool InternalCheckDataIntegrity(byte[] data, ushort checksum)
        {
            return InternalCalculateCcitt(data) == checksum;
        }

        private bool InternalCheckDataIntegrity(byte[] data, byte[] checksum)
        {
            // The expected checksum must use the same high-byte-first order, or a correct CRC
            // fails this comparison.
            return InternalCalculateCcittAsBytes(data).ContentEqual(checksum);
        }

        #endregion

        #region property

        /// <summary>
        /// Converts between the enum and the raw start value. A set value is used by every later
        /// calculation on the shared instance.
        /// </summary>
        internal InitialCrcValue InitialValue
        {
            get { return (InitialCrcValue) _initialValue; }
            set { _initialValue = (ushort) value; }
        }

        #endregion
    }
}
