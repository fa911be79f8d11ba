using System.Text;
using TaldaLix;

namespace CommunicationLayer.RciProtocolMapper
{
    /// <summary>
    ///     Saves all information about one parameter group
    /// </summary>
    internal sealed class RciParameterGroup
    {
        private readonly string _groupName;
        private readonly int? _writeCommand;
        private readonly int? _readCommand;
        private readonly int? _writeSubcommand;
        private readonly int? _readSubcommand;
        private readonly int? _maxReadSequences;
        private readonly byte[] _optionalReadData;
        private readonly bool _virtualGroup;
        private readonly bool? _fillWithFf;
        private readonly bool _backwardCompatible;
        

        /// <summary>
        /// This overload sets only the name and the backward flag. The read data and max sequences
        /// stay null, and the virtual flag stays false. The commands and fill flag are set to null
        /// explicitly.
        /// </summary>
        internal RciParameterGroup(string groupName, bool backwardCompatible)
        {
            _groupName = groupName;
            _backwardCompatible = backwardCompatible;
            _writeCommand = null;
            _readCommand = null;
            _writeSubcommand = null;
            _readSubcommand = null;
            _fillWithFf = null;
        }

        /// <summary>
        ///     Constructor for newly created parameter group
        /// </summary>
        /// <param name="groupName">Target parameter name</param>
        /// <param name="writeCommand">Write command (can be null)</param>
        /// <param name="readCommand">Read command (can be null)</param>
        /// <param name="writeSubcommand">Write subcommand (Optional)</param>
        /// <param name="readSubcommand">Read subcommand (Optional)</param>
        /// <param name="optionalReadData">Optional data for read command</param>
        /// <param name="virtualGroup">Virtual groups are spanned over multiple parameter groups</param>
        /// <param name="maxReadSequences">Maximal read sequences for virtual groups</param>
        /// <param name="fillWithFf">Fill up each parameter commit with 0xff if shorter</param>
        /// <param name="backwardCompatible">If true this parameter group should not be included in merge of all groups</param>
        internal RciParameterGroup(string groupName, int? writeCommand, int? readCommand, int? writeSubcommand,
            int? readSubcommand, byte[] optionalReadData, bool virtualGroup, int? maxReadSequences, bool? fillWithFf,
            bool backwardCompatible)
        {
            _groupName = groupName;
            _writeCommand = writeCommand;
            _readCommand = readCommand;
            _writeSubcommand = writeSubcommand;
            _readSubcommand = readSubcommand;
            // The array is stored as passed and is not copied, so later changes by the caller show
            // through here.
            _optionalReadData = optionalReadData;
            _virtualGroup = virtualGroup;
            _maxReadSequences = maxReadSequences;
            _fillWithFf = fillWithFf;
            _backwardCompatible = backwardCompatible;
        }

        /// <summary>
        ///     Name of the target parameter group
        /// </summary>
        internal string GroupName => _groupName;

        /// <summary>
        ///     Write command for the parameter group if there is one
        /// </summary>
        internal int? WriteCommand => _writeCommand;

        /// <summary>
        ///     Read command for the parameter group if there is one
        /// </summary>
        internal int? ReadCommand => _readCommand;

        /// <summary>
        ///     Write secondary command if there is a secondary command
        /// </summary>
        internal int? WriteSubcommand => _writeSubcommand;

        /// <summary>
        ///     Read secondary command if there is a secondary command
        /// </summary>
        internal int? ReadSubcommand => _readSubcommand;

        /// <summary>
        /// Returns the stored array itself, so a caller that changes its contents also changes what
        /// Equals sees for this group.
        /// </summary>
        internal byte[] OptionalReadData => _optionalReadData;

        internal int? MaxReadSequences => _maxReadSequences;

        internal bool VirtualGroup => _virtualGroup;

        internal bool? FillWithFf => _fillWithFf;

        internal bool BackwardCompatible => _backwardCompatible;

        /// <summary>
        ///     String representation of object
        /// </summary>
        /// <returns>String with information which this object holds</returns>
        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("Name: " + _groupName);
            if (_readCommand != null)
                stringBuilder.Append(" Lesen: " + _readCommand);
            if (_writeCommand != null)
                stringBuilder.Append(" Schreiben: " + _writeCommand);
            if (_fillWithFf != null)
                stringBuilder.Append(" Mit FF auffüllen: " + _fillWithFf);
            // The backward flag is always printed. The commands and the fill flag appear only when
            // they are set. Subcommands, read data and the virtual flag are never printed.
            stringBuilder.Append(" Rückwärtskompatibel: " + _backwardCompatible);
            return stringBuilder.ToString();
        }

        /// <summary>
        ///     Equals method writen by visual studio
        /// </summary>
        /// <param name="obj">Object which should be checked</param>
        /// <returns>True if the object is equal to this object</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires the exact runtime type. The class is sealed, so this cannot exclude a
            // subclass.
            if (obj.GetType() != typeof(RciParameterGroup))
                return false;
            return Equals((RciParameterGroup) obj);
        }

        private bool Equals(RciParameterGroup other)
        {
            // Cast to object so the null check uses reference comparison instead of the overloaded
            // == operator, which would route back into Equals.
            if ((object) other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // The static object.Equals on nullable ints and bools boxes both values, so two nulls
            // count as equal and a null never equals a value. The optional read data is compared
            // by ContentEqual rather than by reference.
            return Equals(_groupName, other._groupName) && Equals(_writeCommand, other._writeCommand) &&
                   Equals(_readCommand, other._readCommand) &&
                   Equals(_readSubcommand, other._readSubcommand) && Equals(_writeSubcommand, other._writeSubcommand) &&
                   Equals(_virtualGroup, other._virtualGroup) && _optionalReadData.ContentEqual(other._optionalReadData) &&
                   Equals(_fillWithFf, other._fillWithFf) && Equals(_backwardCompatible, other._backwardCompatible);
        }

        /// <summary>
        ///     Hashcode method writen by visual studio
        /// </summary>
        /// <returns>Calculated hashcode of the object</returns>
        public override int GetHashCode()
        {
            // Multiplying by 397 overflows quickly. unchecked makes it wrap instead of throwing
            // when the project is compiled with overflow checking.
            unchecked
            {
                var hashCode = _groupName != null ? _groupName.GetHashCode() : 0;
                // A null command contributes 0, the same as a command of value 0.
                hashCode = (hashCode*397) ^ (_writeCommand ?? 0);
                hashCode = (hashCode*397) ^ (_readCommand ?? 0);
                hashCode = (hashCode*397) ^ (_writeSubcommand ?? 0);
                hashCode = (hashCode*397) ^ (_readSubcommand ?? 0);
                hashCode = (hashCode*397) ^ _optionalReadData.ContentHash();
                // ?? binds tighter than ?:, so this reads (_fillWithFf ?? false) ? 1 : 0. A null
                // flag and false therefore hash alike, which is allowed because hashes only have
                // to match for equal objects.
                hashCode = (hashCode*397) ^ (_fillWithFf ?? false ? 1 : 0);
                hashCode = (hashCode*397) ^ _virtualGroup.GetHashCode();
                hashCode = (hashCode*397) ^ _backwardCompatible.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        ///     Equals operator writen by visual studio
        /// </summary>
        /// <param name="left">Left side of the equation</param>
        /// <param name="right">Right side of the equation</param>
        /// <returns>True if the two sides are equals</returns>
        public static bool operator ==(RciParameterGroup left, RciParameterGroup right)
        {
            // The static object.Equals returns true when both sides are null and false when only
            // one is. Otherwise it calls left.Equals(object), so the operators never dereference a
            // null side.
            return Equals(left, right);
        }

        /// <summary>
        ///     Not equals operator writen by visual studio
        /// </summary>
        /// <param name="left">Left side of the inequation</param>
        /// <param name="right">Right side of the inequation</param>
        /// <returns>True if the two sides are not equals</returns>
        public static bool operator !=(RciParameterGroup left, RciParameterGroup right)
        {
            return !Equals(left, right);
        }
    }
}
