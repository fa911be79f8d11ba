/*
 * Parses Intel HEX text, given as a string or as bytes read through a StreamReader, into an
 * IntelHexFile. Each line becomes a byte record, is checked by its checksum, and is then
 * dispatched on its type byte. Data records are appended to one growing array, and each must begin
 * exactly where the previous one ended, counting the current extended segment and linear bases.
 * Start address records only set values passed to the result, and an end-of-file record ends
 * parsing at once.
 */
namespace TaldaLix.IntelHexFile {
    using System.IO;

    public static class IntelHexFileInterpreter {
        #region public interface

        public static IntelHexFile GetData(string content) {
            using (StringReader reader = new StringReader(content)) {
                return GetData(reader);
            }
        }

        public static IntelHexFile GetData(byte[] bytes) {
            using (Stream stream = new MemoryStream(bytes)) {
                using (StreamReader reader = new StreamReader(stream)) {
                    return GetData(reader);
                }
            }
        }

        #endregion

        #region internal implementation
        private enum IntelHexType : byte {
            Data = 0x00,
            EndOfFile = 0x01,
            ExtendedSegmentAddress = 0x02,
            StartSegmentAddress = 0x03,
            ExtendedLinearAddress = 0x04,
            StartLinearAddress = 0x05,
            Unknown = 0xFF
        }

        /// <summary>
        /// Both public overloads end up here. currentAddress counts the data bytes appended so far,
        /// so it is also the address the next data record must claim.
        /// </summary>
        private static IntelHexFile GetData(TextReader reader) {
            byte[] code = new byte[0];

            string line;
            uint currentAddress = 0;
            uint extendedSegmentAddress = 0;
            uint extendedLinearAddress = 0;

            ushort startSegmentCsAddress = 0;
            ushort startSegmentIpAddress = 0;
            uint startLinearAddress = 0;

            while ((line = reader.ReadLine()) != null) {
                byte[] intelHexBytes = ConvertIntelHexLine(line);

                //check for emtpy lines -> Intel Hex Files should have no emtpy lines, but just in case...
                if (intelHexBytes.Length == 0)
                    continue;

                if (VerifyIntelHexChecksum(intelHexBytes)) {
                    IntelHexType intelHexType = GetIntelHexType(intelHexBytes);

                    switch (intelHexType) {
                        case IntelHexType.Data:
                            // Records must follow on from address 0 with no gaps. A first record
                            // at 0000 with 16 bytes sets currentAddress to 16, so the next one
                            // must claim 0010 plus the bases, or parsing throws.
                            if (VerifyIntelHexAddress(intelHexBytes, extendedLinearAddress, extendedSegmentAddress, currentAddress)) {
                                byte[] dataFromHexFile = GetIntelHexData(intelHexBytes);
                                currentAddress += (uint)dataFromHexFile.Length;
                                code = code.Combine(dataFromHexFile);
                            } else {
                                throw new IntelHexFileInterpreterException("Wrong Address");
                            }
                            break;
                        case IntelHexType.ExtendedSegmentAddress:
                            // A later type 02 or 04 record replaces its earlier base. Both bases
                            // are added together in the address check.
                            extendedSegmentAddress = GetExtendedSegmentAddress(intelHexBytes);
                            break;
                        case IntelHexType.ExtendedLinearAddress:
                            extendedLinearAddress = GetExtendedLinearAddress(intelHexBytes);
                            break;
                        case IntelHexType.EndOfFile:
                            // Lines after this record are never read.
                            return new IntelHexFile(code, startSegmentCsAddress, startSegmentIpAddress, startLinearAddress);
                        case IntelHexType.StartSegmentAddress:
                            startSegmentCsAddress = GetStartSegmentCsAddress(intelHexBytes);
                            startSegmentIpAddress = GetStartSegmentIpAddress(intelHexBytes);
                            break;
                        case IntelHexType.StartLinearAddress:
                            startLinearAddress = GetStartLinearAddress(intelHexBytes);
                            break;
                        case IntelHexType.Unknown:
                            throw new IntelHexFileInterpreterException("Unknown Intel Hex Type");
                    }

                } else {
                    throw new IntelHexFileInterpreterException("Checksum Error");
                }
            }
            // Input without an end-of-file record still returns what was read.
            return new IntelHexFile(code, startSegmentCsAddress, startSegmentIpAddress, startLinearAddress);
        }
        /// <summary>
        /// Returns an empty array for null, empty or malformed lines, which GetData skips. A line
        /// must start with a colon, have more than ten characters and be of odd length, like the
        /// eleven characters of ':00000001FF'.
        /// </summary>
        private static byte[] ConvertIntelHexLine(string line) {
            if (string.IsNullOrEmpty(line)) {
                return new byte[0];
            } else if (line[0] != ':' || line.Length <= 10 || line.Length % 2 == 0) {
                return new byte[0];
            } else {
                return line.Substring(1).ToByteArray();
            }
        }

        /// <summary>
        /// Index 3 holds the record type, after the length byte and the two address bytes. Any
        /// undefined value maps to Unknown, which makes GetData throw.
        /// </summary>
        private static IntelHexType GetIntelHexType(byte[] intelHexBytes) {
            if (intelHexBytes.Length >= 4 && System.Enum.IsDefined(typeof(IntelHexType), intelHexBytes[3]))
                return (IntelHexType)intelHexBytes[3];
            else
                return IntelHexType.Unknown;
        }

        /// <summary>
        /// Sums every byte, including the trailing checksum, and accepts only totals divisible by
        /// 256. For ':00000001FF' the sum is 0x01 + 0xFF = 0x100.
        /// </summary>
        private static bool VerifyIntelHexChecksum(byte[] intelHexBytes) {
            int sum = 0;
            for (int i = 0; i < intelHexBytes.Length; i++) {
                sum += intelHexBytes[i];
            }
            if (sum % 0x100 == 0)
                return true;
            else
                return false;
        }

        private static uint GetExtendedSegmentAddress(byte[] intelHexBytes) {
            // Bytes 4 and 5 form a big-endian segment value, and shifting it by four turns 0x1000
            // into 0x10000.
            return (intelHexBytes[4] * 0x100U + intelHexBytes[5]) << 4;
        }

        private static uint GetExtendedLinearAddress(byte[] intelHexBytes) {
            // The same two bytes become the upper 16 bits, so 0x0001 gives 0x10000.
            return (intelHexBytes[4] * 0x100U + intelHexBytes[5]) << 16;
        }

        private static bool VerifyIntelHexAddress(byte[] intelHexBytes, uint extendedLinearAddress, uint extendedSegmentAddress, uint generatedAddress) {
            // Bytes 1 and 2 are the record's 16-bit big-endian address.
            uint intelHexAddress = intelHexBytes[1] * 0x100U + intelHexBytes[2];
            if (generatedAddress == intelHexAddress + extendedLinearAddress + extendedSegmentAddress)
                return true;
            else
                return false;
        }

        private static ushort GetStartSegmentCsAddress(byte[] intelHexBytes) {
            return (ushort)(intelHexBytes[4] * 0x100 + intelHexBytes[5]);
        }

        private static ushort GetStartSegmentIpAddress(byte[] intelHexBytes) {
            return (ushort)(intelHexBytes[6] * 0x100 + intelHexBytes[7]);
        }

        private static uint GetStartLinearAddress(byte[] intelHexBytes) {
            // Bytes 4 to 7 are read big-endian, so 00 00 01 00 gives 0x100.
            return ((uint)intelHexBytes[4] << 24) + ((uint)intelHexBytes[5] << 16) + ((uint)intelHexBytes[6] << 8) + intelHexBytes[7];
        }

        /// <summary>
        /// Byte 0 is the record's data count. The data starts at offset 4, after the length,
        /// address and type bytes, and a count of zero gives an empty array.
        /// </summary>
        private static byte[] GetIntelHexData(byte[] intelHexBytes) {
            byte length = intelHexBytes[0];
            if (length > 0) {
                return intelHexBytes.GetRange(4, length);
            } else {
                return new byte[0];
            }

        }
        #endregion
    }
}
