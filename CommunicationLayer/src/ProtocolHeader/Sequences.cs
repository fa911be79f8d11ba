/*
 * Splits an RCI command's data into numbered sequences and turns one sequence into its wire bytes:
 * command code (or repeat code), sequence number, command type, data length, an optional
 * subcommand code, the data and a CRC-CCITT over everything before it. Sequence numbers are 1 byte
 * for 8-bit headers and 2 bytes otherwise, as RciHeaderInfo sets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using ExchangeData.Objects;

namespace CommunicationLayer.ProtocolHeader
{
    /// <summary>
    /// Builds the sequences of a command and their bytes:
    /// code | sequence | status | data length | [subcommand] | data | CRC-CCITT (big-endian).
    /// </summary>
    internal static class Sequences
    {
        /// <summary>
        /// A read command without data asks for SequenceMaxCount sequences (at least one) from
        /// startSequence on; data is spread over as many sequences as it needs.
        /// </summary>
        internal static List<Sequence> CreateSequences(RciCommand command, int startSequence, List<DataBlock> dataBlocks)
        {
            // The per-sequence capacity comes from the command, else from the header's 255-byte
            // limit.
            var maxByteSize = (int)(command.ByteSizePerSequence ?? (uint)command.HeaderInfo.MaxDataLength);
            var sequences = new List<Sequence>();

            if (dataBlocks == null || dataBlocks.Count == 0)
            {
                // Example: SequenceMaxCount 3 with startSequence 10 gives empty sequences 10, 11
                // and 12; null or 0 still gives one sequence.
                var count = Math.Max(1, (int)(command.SequenceMaxCount ?? 1));
                for (var i = 0; i < count; i++)
                {
                    sequences.Add(new Sequence(command, startSequence + i, maxByteSize));
                }
                return sequences;
            }

            IEnumerable<DataBlock> rest = dataBlocks;
            while (rest.Any())
            {
                var sequence = new Sequence(command, startSequence + sequences.Count, maxByteSize);
                // ToList fixes the leftover blocks before rest is reassigned; a sequence that took
                // no block would leave rest unchanged and loop forever, hence the throw below.
                var notIncluded = sequence.AddRange(rest).ToList();
                if (sequence.Count == 0)
                {
                    throw new RciProtocolHeaderException(Resources.LengthTooSmallOrToBig);
                }
                sequences.Add(sequence);
                rest = notIncluded;
            }
            return sequences;
        }

        internal static byte[] GetSequenceBytePackage(int sequenceIndex, RciCommand command, List<DataBlock> dataBlocks, bool repeat = false)
        {
            var data = GetDataByteArray(dataBlocks);
            var bytes = new List<byte>(repeat ? command.RepeatCode : command.Code);
            bytes.AddRange(GetSequenceBytes(sequenceIndex, command.HeaderInfo));
            bytes.Add((byte)command.CommandType);
            // The length counts only the data bytes, cast to one byte; the subcommand code added
            // next is not included in it.
            bytes.Add((byte)data.Count);
            if (command is RciSubcommand subcommand)
            {
                bytes.Add(subcommand.SubCommandCode);
            }
            bytes.AddRange(data);
            bytes.AddRange(Crc16Ccitt.CalculateCcittAsBytes(bytes));
            return bytes.ToArray();
        }

        internal static List<byte> GetDataByteArray(List<DataBlock> dataBlocks)
        {
            return dataBlocks == null ? new List<byte>() : dataBlocks.SelectMany(b => b).ToList();
        }

        internal static byte[] GetSequenceBytes(int sequenceIndex, RciHeaderInfo headerInfo)
        {
            // The 8-bit form truncates, e.g. 300 becomes 0x2C; the 16-bit form uses the machine's
            // byte order, so on little-endian 300 gives 0x2C, 0x01.
            return headerInfo.SequenceLength == 1
                ? new[] { (byte)sequenceIndex }
                : BitConverter.GetBytes((ushort)sequenceIndex);
        }
    }
}
