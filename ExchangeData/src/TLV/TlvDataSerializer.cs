/*
 * Every value goes through SerializeData. It looks up the tag's definition, then switches on the
 * definition's type, and only accepts a Data subclass that fits that type. The small Serialize
 * helpers and GetNumber produce the bytes. An unknown tag, or a value of the wrong kind, ends in a
 * TlvDataSerializerException that names the tag and its type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ExchangeData.Enums;
using ExchangeData.Objects;

namespace ExchangeData.TLV
{
    /// <summary>
    /// Turns values into the bytes of a TLV primitive, little-endian, as <see cref="TlvDataDeserializer"/>
    /// reads them back. Integers take 4 bytes, flags 1 byte, time stamps the seconds since 1970 (4 bytes)
    /// or, for tags counted in milliseconds, the milliseconds since 1970 (8 bytes).
    /// </summary>
    public static class TlvDataSerializer
    {
        /// <summary>
        /// The Kind is unspecified, and DateTime subtraction ignores Kind, so a value is counted
        /// from its clock reading as it stands, without any time-zone conversion.
        /// </summary>
        internal static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0);

        public static byte[] SerializeIntValue(int value)
        {
            return BitConverter.GetBytes(value);
        }

        public static byte[] SerializeUIntValue(uint value)
        {
            return BitConverter.GetBytes(value);
        }

        public static byte[] SerializeDateTimeValue(DateTime value)
        {
            // TotalSeconds is truncated by the cast, e.g. 1970-01-01 00:01:30.9 gives 90, sent as
            // 4 bytes.
            return BitConverter.GetBytes((uint)(value - UnixEpoch).TotalSeconds);
        }

        public static byte[] SerializeStringValue(string value)
        {
            // A null string becomes an empty, zero-length value.
            return Encoding.UTF8.GetBytes(value ?? string.Empty);
        }

        /// <summary>
        /// Encodes a value for the given primitive tag after the tag's type in <see cref="TlvDictionaryClass"/>.
        /// Enumeration values travel as the number of their member in the Values enum of the tag.
        /// </summary>
        public static byte[] SerializeData(ushort tlvTag, Data data)
        {
            // Tags without a definition cannot be encoded at all.
            if (!TlvDictionaryClass.Definitions.TryGetValue((TlvTag)tlvTag, out var definition))
            {
                throw new TlvDataSerializerException("Kein Datentyp für TLV-Tag " + tlvTag + " bekannt.");
            }

            switch (definition.Type)
            {
                case TlvType.Bool:
                    // A flag is a single byte, 1 for true and 0 for false.
                    if (data is BoolData boolData) return new[] { boolData.Value ? (byte)1 : (byte)0 };
                    break;
                case TlvType.Char:
                case TlvType.String:
                    if (data is StringData stringData) return SerializeStringValue(stringData.Value);
                    break;
                case TlvType.Binary:
                    if (data is ByteStreamData byteData) return byteData.Value;
                    break;
                case TlvType.ArrayOfLong:
                    if (data is IntArrayData arrayData)
                    {
                        var bytes = new List<byte>();
                        // The items are concatenated in order, with no count in front, so the
                        // primitive's length is what tells the reader how many items there are.
                        foreach (var item in arrayData.Value) bytes.AddRange(BitConverter.GetBytes(item));
                        return bytes.ToArray();
                    }
                    break;
                case TlvType.UnixTime:
                    // A DateTimeData without a value falls through to the exception below.
                    if (data is DateTimeData dateTimeData && dateTimeData.Value.HasValue)
                    {
                        // Tags whose unit is milliseconds take an 8-byte long; all other time tags
                        // take 4-byte seconds.
                        if (definition.Unit == Unit.MilliSecond)
                            return BitConverter.GetBytes((long)(dateTimeData.Value.Value - UnixEpoch).TotalMilliseconds);
                        return SerializeDateTimeValue(dateTimeData.Value.Value);
                    }
                    break;
                case TlvType.Z:
                case TlvType.TlvTag:
                    // Int, fix-point and flag values go first, as 4 bytes; only an Int64Data gives
                    // 8 bytes.
                    var number = GetNumber(data);
                    if (number.HasValue) return SerializeIntValue(number.Value);
                    if (data is Int64Data int64Data) return BitConverter.GetBytes(int64Data.Value);
                    break;
                default:
                    // ApplicationReturnCode and the Values/Flags enumerations
                    if (data is StringData enumData)
                    {
                        // An enum name is parsed against the enum that the deserializer maps to
                        // this type, and its number is sent in 4 bytes; an unknown name lets
                        // Enum.Parse throw its own exception, which is not wrapped.
                        var enumType = TlvDataDeserializer.GetEnumType(definition.Type);
                        if (enumType != null && enumData.Value != null)
                            return SerializeIntValue(Convert.ToInt32(Enum.Parse(enumType, enumData.Value)));
                    }
                    // A plain number is also accepted for an enumeration, and is sent as it
                    // stands.
                    var enumNumber = GetNumber(data);
                    if (enumNumber.HasValue) return SerializeIntValue(enumNumber.Value);
                    break;
            }

            // Reached by a null value too, since none of the pattern checks match null.
            throw new TlvDataSerializerException("Der Wert " + data + " (" + data?.GetType().Name + ") passt nicht zum TLV-Tag "
                                                 + (TlvTag)tlvTag + " vom Typ " + definition.Type + ".");
        }

        /// <summary>
        /// Gives the 4-byte number for the numeric Data kinds, with a flag as 1 or 0, and null for
        /// any other kind.
        /// </summary>
        private static int? GetNumber(Data data)
        {
            if (data is IntData intData) return intData.Value;
            if (data is FixPointData fixPointData) return fixPointData.Value;
            if (data is BoolData boolData) return boolData.Value ? 1 : 0;
            return null;
        }
    }
}
