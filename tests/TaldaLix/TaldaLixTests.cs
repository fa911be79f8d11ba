/*
 * Checks that Crypto's byte encryption round-trips, and that IntelHexFileInterpreter reads data, a
 * start address and checksums from Intel HEX text.
 */
using System.Text;
using TaldaLix;
using TaldaLix.IntelHexFile;
using Xunit;

namespace Tests.TaldaLix
{
    public class TaldaLixTests
    {
        [Fact]
        public void EncryptedBytesDecryptToTheOriginal()
        {
            var plain = Encoding.UTF8.GetBytes("<Translation><Entry Id=\"1\" /></Translation>");

            var encrypted = Crypto.EncryptBytes(plain);

            Assert.NotEqual(plain, encrypted);
            Assert.Equal(plain, Crypto.DecryptBytes(encrypted));
        }

        [Fact]
        public void IntelHexFileGivesItsDataAndStartAddress()
        {
            // Two data records at offsets 0 and 4, a type 05 record giving start linear address
            // 0x00001000, and the end record. Example checksum: 04+00+00+00+01+02+03+04 = 0x0E,
            // whose two's complement is 0xF2.
            const string hex = ":0400000001020304F2\n:0400040005060708DE\n:0400000500001000E7\n:00000001FF\n";

            var file = IntelHexFileInterpreter.GetData(hex);

            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, file.Code);
            Assert.Equal(0x1000u, file.StartLinearAddress);
        }

        [Fact]
        public void IntelHexLineWithWrongChecksumIsRefused()
        {
            // The same first line with F3 instead of F2, so the sum no longer comes to zero.
            var error = Assert.Throws<IntelHexFileInterpreterException>(() => IntelHexFileInterpreter.GetData(":0400000001020304F3\n"));

            Assert.Equal("Checksum Error", error.Message);
        }
    }
}
