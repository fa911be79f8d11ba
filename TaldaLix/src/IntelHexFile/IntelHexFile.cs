/*
 * Holds a parsed Intel HEX image. Code holds the data record bytes joined in file order, and each
 * start value stays zero when no matching start record was read.
 */
namespace TaldaLix.IntelHexFile {
    public class IntelHexFile {
        #region public interface

        public IntelHexFile(byte[] code, ushort startSegmentCsAddress, ushort startSegmentIpAddress, uint startLinearAddress) {
            Code = code;
            StartSegmentCsAddress = startSegmentCsAddress;
            StartSegmentIpAddress = startSegmentIpAddress;
            StartLinearAddress = startLinearAddress;
        }

        public byte[] Code { get; }

        public ushort StartSegmentCsAddress { get; }

        public ushort StartSegmentIpAddress { get; }

        public uint StartLinearAddress { get; }

        #endregion
    }
}
