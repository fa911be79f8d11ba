/*
 * Holds a LogType plus a read command, an optional subcommand, a start position, a length and a
 * bytes-per-block value, all fixed at construction. Equals, GetHashCode and the == and !=
 * operators all work from the LogType, read command, start position, length and bytes per block.
 */
namespace ExchangeData.Logs
{
    public class RciLog : BaseLog
    {
        private readonly int _readCommand;
        private readonly int? _readSubcommand;
        private readonly uint _startPosition;
        private readonly uint _length;
        private readonly uint _bytesPerBlock;

        public RciLog(LogType logType, int readCommand, uint startPosition, uint length, uint bytesPerBlock) : base(logType)
        {
            _readCommand = readCommand;
            // This overload leaves the subcommand null, so ReadSubcommand returns null for logs
            // built this way.
            _readSubcommand = null;
            _startPosition = startPosition;
            _length = length;
            _bytesPerBlock = bytesPerBlock;
        }

        public RciLog(LogType logType, int readCommand, int? readSubcommand, uint startPosition, uint length, uint bytesPerBlock) : base(logType)
        {
            _readCommand = readCommand;
            _readSubcommand = readSubcommand;
            _startPosition = startPosition;
            _length = length;
            _bytesPerBlock = bytesPerBlock;
        }

        public uint BytesPerBlock => _bytesPerBlock;

        public int ReadCommand => _readCommand;

        public int? ReadSubcommand => _readSubcommand;

        public uint StartPosition => _startPosition;

        public uint Length => _length;

        public override string ToString()
        {
            return $"{LogType} ({_readCommand}, {_startPosition}, {_length}, {_bytesPerBlock})";
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact type must match, so an instance of a type derived from RciLog never
            // compares equal through this overload.
            if (obj.GetType() != typeof(RciLog))
            {
                return false;
            }

            return Equals((RciLog)obj);
        }

        public bool Equals(RciLog other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Equals(other.LogType, LogType) && other._readCommand == _readCommand && other._startPosition == _startPosition && other._length == _length && other._bytesPerBlock == _bytesPerBlock;
        }

        public override int GetHashCode()
        {
            // Each step multiplies the running hash by 397 and XORs in the next field; unchecked
            // makes the multiplication wrap on overflow instead of throwing in checked builds. It
            // hashes the same fields that Equals compares, so equal logs get equal hashes.
            unchecked
            {
                int hashCode = LogType.GetHashCode();
                hashCode = (hashCode*397) ^ _readCommand;
                hashCode = (hashCode*397) ^ _startPosition.GetHashCode();
                hashCode = (hashCode*397) ^ _length.GetHashCode();
                hashCode = (hashCode*397) ^ _bytesPerBlock.GetHashCode();
                return hashCode;
            }
        }

        public static bool operator ==(RciLog left, RciLog right)
        {
            // object.Equals returns true when both operands are null, false when only one is, and
            // otherwise calls the virtual Equals(object).
            return Equals(left, right);
        }

        public static bool operator !=(RciLog left, RciLog right)
        {
            return !Equals(left, right);
        }
    }
}
