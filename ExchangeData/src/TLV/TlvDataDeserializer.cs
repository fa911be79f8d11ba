using System;
using System.Text;
using ExchangeData.Enums;
using ExchangeData.Objects;

namespace ExchangeData.TLV
{
    /// <summary>
    /// Reads the little-endian value bytes of TLV primitives back into values (see <see cref="TlvDataSerializer"/>).
    /// </summary>
    public static class TlvDataDeserializer
    {
        /// <summary>
        /// 1 byte is read unsigned, 2 and 4 bytes signed, 8 bytes as a long cut to int.
        /// </summary>
        public static int DeserializeIntValue(this byte[] value)
        {
            if (value == null || value.Length == 0)
                return 0;
            switch (value.Length)
            {
                case 1: return value[0];
                case 2: return BitConverter.ToInt16(value, 0);
                case 4: return BitConverter.ToInt32(value, 0);
                case 8: return (int)BitConverter.ToInt64(value, 0);
                default:
                    var result = 0;
                    for (var i = Math.Min(value.Length, 4) - 1; i >= 0; i--)
                        result = (result << 8) | value[i];
                    return result;
            }
        }

        /// <summary>
        /// Null when the primitive is missing.
        /// </summary>
        public static int? DeserializeIntValue(TlvTag tlvTag, byte[] value)
        {
            if (value == null)
                return null;
            return DeserializeIntValue(value);
        }

        public static uint DeserializeUIntValue(this byte[] value)
        {
            if (value == null || value.Length == 0)
                return 0;
            uint result = 0;
            for (var i = Math.Min(value.Length, 4) - 1; i >= 0; i--)
                result = (result << 8) | value[i];
            return result;
        }

        public static long DeserializeLongValue(this byte[] value)
        {
            if (value == null || value.Length == 0)
                return 0;
            if (value.Length >= 8)
                return BitConverter.ToInt64(value, 0);
            return DeserializeIntValue(value);
        }

        /// <summary>
        /// Seconds since 1970; null when the primitive is missing.
        /// </summary>
        public static DateTime? DeserializeUnixTimeStamp(this byte[] value)
        {
            if (value == null || value.Length == 0)
                return null;
            return TlvDataSerializer.UnixEpoch.AddSeconds(DeserializeUIntValue(value));
        }

        public static string DeserializeStringValue(this byte[] value)
        {
            if (value == null)
                return null;
            return Encoding.UTF8.GetString(value).TrimEnd('\0');
        }

        /// <summary>
        /// Builds the value object of a primitive after its tag's type in <see cref="TlvDictionaryClass"/>:
        /// numbers give <see cref="IntData"/> (<see cref="Int64Data"/> with <paramref name="asInt64"/>),
        /// enumerations the <see cref="StringData"/> of their member name, texts <see cref="StringData"/>,
        /// time stamps <see cref="DateTimeData"/>, flags <see cref="BoolData"/>, anything else the raw bytes.
        /// Null when the primitive is missing.
        /// </summary>
        public static Data GetDataObject(ushort tlvTag, byte[] value, bool asInt64 = false)
        {
            if (value == null)
                return null;

            if (!TlvDictionaryClass.Definitions.TryGetValue((TlvTag)tlvTag, out var definition))
                return new ByteStreamData(value);

            switch (definition.Type)
            {
                case TlvType.Z:
                case TlvType.TlvTag:
                    if (asInt64)
                        return new Int64Data(DeserializeLongValue(value), definition.Unit);
                    return new IntData(DeserializeIntValue(value), definition.Unit);
                case TlvType.Bool:
                    return new BoolData(DeserializeIntValue(value) != 0);
                case TlvType.Char:
                case TlvType.String:
                    return new StringData(DeserializeStringValue(value));
                case TlvType.Binary:
                    return new ByteStreamData(value);
                case TlvType.ArrayOfLong:
                    var array = new int[value.Length / 4];
                    for (var i = 0; i < array.Length; i++)
                        array[i] = BitConverter.ToInt32(value, i * 4);
                    return new IntArrayData(array);
                case TlvType.UnixTime:
                    if (definition.Unit == Unit.MilliSecond)
                        return new DateTimeData(TlvDataSerializer.UnixEpoch.AddMilliseconds(DeserializeLongValue(value)));
                    return new DateTimeData(DeserializeUnixTimeStamp(value));
                default:
                    var enumType = GetEnumType(definition.Type);
                    var number = DeserializeIntValue(value);
                    // A number that names no member of the enum (e.g. a sensitivity the device keeps as a number) stays a number.
                    if (enumType == null || !Enum.IsDefined(enumType, number) && !enumType.IsDefined(typeof(FlagsAttribute), false))
                        return new IntData(number, definition.Unit);
                    return new StringData(Enum.ToObject(enumType, number).ToString());
            }
        }

        /// <summary>
        /// The enum of an enumerated value type: ApplicationReturnCode or the Values/Flags enum of the same name.
        /// </summary>
        internal static Type GetEnumType(TlvType tlvType)
        {
            if (tlvType == TlvType.ApplicationReturnCode)
                return typeof(ApplicationReturnCode);
            return typeof(TlvDataDeserializer).Assembly.GetType(typeof(TlvDataDeserializer).Namespace + "." + tlvType);
        }
    }
}
