/*
 * Collects data blocks for one command and sequence index under a byte budget, counting each block
 * by its Count. Sequences builds the package and data bytes from the collected blocks.
 */
using System;
using System.Collections.Generic;
using ExchangeData.Objects;

namespace CommunicationLayer.ProtocolHeader
{
    internal sealed class Sequence : List<DataBlock>
    {
        private readonly RciCommand _command;
        private readonly int _sequenceIndex;
        private readonly int _maxByteSize;
        private int _usedByteSize;

        internal Sequence(RciCommand command, int sequenceIndex, int maxByteSize)
        {
            _command = command;
            _sequenceIndex = sequenceIndex;
            _maxByteSize = maxByteSize;
        }

        internal RciCommand Command => _command;

        internal int SequenceIndex => _sequenceIndex;

        internal int MaxByteSize => _maxByteSize;

        /// <summary>
        /// Hides List.Add. A block is appended only if it keeps the running total within
        /// MaxByteSize; otherwise false is returned and the list is left unchanged.
        /// </summary>
        internal bool Add(DataBlock dataBlock)
        {
            if (_usedByteSize + dataBlock.Count <= _maxByteSize)
            {
                base.Add(dataBlock);
                _usedByteSize += dataBlock.Count;
                return true;
            }

            return false;
        }

        internal IEnumerable<DataBlock> AddRange(IEnumerable<DataBlock> dataBlocks)
        {
            var notIncluded = new List<DataBlock>();
            var bufferFull = false;

            foreach (DataBlock dataBlock in dataBlocks)
            {
                // After the first rejection, every later block is refused too, so order is kept.
                // For example, with a maximum of 10 and counts 4, 4, 3, 1: both 4s fit, 3 fails at
                // 11, and 1 is also returned unadded.
                if (bufferFull || !Add(dataBlock))
                {
                    notIncluded.Add(dataBlock);
                    bufferFull = true;
                }
            }

            return notIncluded;
        }

        internal byte[] SequenceByteArray()
        {
            return Sequences.GetSequenceBytePackage(_sequenceIndex, _command, this);
        }

        internal byte[] DataByteArray()
        {
            return Sequences.GetDataByteArray(this).ToArray();
        }
    }
}
