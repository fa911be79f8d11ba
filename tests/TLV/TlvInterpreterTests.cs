/*
 * Builds one stream from a primitive record, a complex record holding two primitives, and a
 * command record holding one primitive. It then checks how TlvInterpreter.InterpretTlvStream reads
 * that stream whole and with its end cut off.
 */
using System.Linq;
using TLV;
using Xunit;

namespace Tests.TLV
{
    public class TlvInterpreterTests
    {
        private static byte[] Stream()
        {
            var primitive = new TlvPrimitive(0x000C, new byte[] { 1, 2, 3 });
            var complex = new TlvComplex(0x8003, new ITlvObject[] { new TlvPrimitive(0x0060, new byte[] { 1 }), new TlvPrimitive(0x0101, new byte[] { 0x10, 0x27 }) });
            var command = new TlvCommand(0xC015, new ITlvObject[] { new TlvPrimitive(0x0001, new byte[] { 0 }) });
            // The records are written back to back, so the parser must find each record's end from
            // its own length; each test calls Stream anew for its own copy.
            return primitive.ToByteStream().Concat(complex.ToByteStream()).Concat(command.ToByteStream()).ToArray();
        }

        [Fact]
        public void StreamOfPrimitiveComplexAndCommandIsReadAndWrittenBackUnchanged()
        {
            var objects = TlvInterpreter.InterpretTlvStream(Stream()).ToList();

            Assert.IsType<TlvPrimitive>(objects[0]);
            Assert.IsType<TlvComplex>(objects[1]);
            Assert.IsType<TlvCommand>(objects[2]);
            Assert.Equal(2, ((TlvComplex)objects[1]).Count);
            // Writing every parsed object back in order must reproduce the input byte for byte.
            Assert.Equal(Stream(), objects.SelectMany(o => o.ToByteStream()).ToArray());
        }

        [Fact]
        public void TruncatedRecordEndsTheParseAndKeepsTheRecordsBeforeIt()
        {
            var data = Stream();
            // Dropping the last byte cuts only the trailing command record, and the test expects
            // the two whole records before it to be kept.
            var objects = TlvInterpreter.InterpretTlvStream(data.Take(data.Length - 1).ToArray()).ToList();

            Assert.Equal(2, objects.Count);
            Assert.Equal(new byte[] { 1, 2, 3 }, ((TlvPrimitive)objects[0]).Value);
        }
    }
}
