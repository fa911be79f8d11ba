/*
 * A growable byte list used as one block; the extension concatenates a list of blocks, in list
 * order, into a single byte array.
 */
using System.Collections.Generic;
using System.Linq;

namespace ExchangeData.Objects
{
    public class DataBlock : List<byte>
    {
        public DataBlock()
        { }

        public DataBlock(IEnumerable<byte> data)
        {
            AddRange(data);
        }
    }

    public static class DataBlocksExtension
    {
        public static byte[] ToByteArray(this List<DataBlock> list)
        {
            return list.SelectMany(dataBlock => dataBlock).ToArray();
        }
    }
}
