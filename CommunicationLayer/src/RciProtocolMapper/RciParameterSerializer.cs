/*
 * Turns a parameter value into the bytes sent for it, choosing the conversion from the runtime
 * type of the parameter info. Each branch checks that the data has the matching type and maps it
 * to an integer or an encoded string. Integer results get the optional Bitmask shift, then go to
 * GetIntByteStreamValue, which range-checks them against the parameter's Length and produces 1 to
 * 4 bytes. Wrong data types, values missing from an enum map, out-of-range values and unknown info
 * types throw RciProtocolMapperException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using ExchangeData.Objects;
using TaldaLix;

namespace CommunicationLayer.RciProtocolMapper
{
    internal static class RciParameterSerializer
    {
        /// <summary>
        /// Entry point; it only delegates to GetBytestreamValue.
        /// </summary>
        internal static List<byte> SerializeParameterValue(Data data, BaseRciParameterInfo parameterInfo)
        {
            return GetBytestreamValue(data, parameterInfo);
        }

        /// <summary>
        /// Type tests run in the order shown and the first match returns, so an info object
        /// matching several tests is handled by the earliest.
        /// </summary>
        private static List<byte> GetBytestreamValue(Data data, BaseRciParameterInfo parameterInfo)
        {
            if (parameterInfo is IntRciParameterInfo)
            {
                if (data is IntData)
                {
                    var value = ((IntData)data).Value;
                    // Divided by Conversion, or by 1 when it is null; a value of 250 with
                    // Conversion 10 gives 25.
                    var result = value/((parameterInfo as IntRciParameterInfo).Conversion ?? 1);
                    if (parameterInfo.Bitmask != null)
                    {
                        // The shift happens before the range check, so the shifted result must
                        // still fit the parameter's Length.
                        result = result.LeftShiftValue(parameterInfo.Bitmask.Value);
                    }
                    return GetIntByteStreamValue(result, parameterInfo).ToList();
                }
                throw new RciProtocolMapperException(Resources.ArgumentTypeWrongOrNull);
            }
            if (parameterInfo is FixPointRciParameterInfo)
            {
                if (data is FixPointData)
                {
                    // Fix-point values skip any conversion and go straight to the optional shift.
                    var value = ((FixPointData)data).Value;
                    if (parameterInfo.Bitmask != null)
                    {
                        value = value.LeftShiftValue(parameterInfo.Bitmask.Value);
                    }
                    return GetIntByteStreamValue(value, parameterInfo).ToList();
                }
                throw new RciProtocolMapperException(Resources.ArgumentTypeWrongOrNull);
            }
            if (parameterInfo is IntEnumRciParameterInfo)
            {
                if (data is IntData)
                {
                    var value = ((IntData)data).Value;
                    var info = parameterInfo as IntEnumRciParameterInfo;
                    // Reverse lookup: the data holds a dictionary value, and the key found for it
                    // is what gets sent. If several keys share that value, First picks the
                    // earliest in enumeration order.
                    if (info.RciInts.ContainsValue(value))
                    {
                        var result = info.RciInts.First(kvPair => kvPair.Value == value).Key;
                        if (parameterInfo.Bitmask != null)
                        {
                            result = result.LeftShiftValue(parameterInfo.Bitmask.Value);
                        }
                        return GetIntByteStreamValue(result, info).ToList();
                    }
                    throw new RciProtocolMapperException(Resources.ValueOutOfValidRange);
                }
                throw new RciProtocolMapperException(Resources.ArgumentTypeWrongOrNull);
            }
            if (parameterInfo is StringEnumRciParameterInfo)
            {
                if (data is StringData)
                {
                    var value = ((StringData)data).Value;
                    var info = parameterInfo as StringEnumRciParameterInfo;
                    if (info.RciStrings.ContainsValue(value))
                    {
                        var result = info.RciStrings.First(kvPair => kvPair.Value == value).Key;
                        if (parameterInfo.Bitmask != null)
                        {
                            result = result.LeftShiftValue(parameterInfo.Bitmask.Value);
                        }
                        return GetIntByteStreamValue(result, info).ToList();
                    }
                    throw new RciProtocolMapperException(Resources.ValueOutOfValidRange);
                }
                throw new RciProtocolMapperException(Resources.ArgumentTypeWrongOrNull);
            }
            if (parameterInfo is StringBitArrayRciParameterInfo)
            {
                if (data is StringArrayData)
                {
                    var value = ((StringArrayData)data).Value;
                    var info = parameterInfo as StringBitArrayRciParameterInfo;
                    // Starts at zero, and only bit positions listed as keys are touched. No
                    // Bitmask shift is applied in this branch.
                    var newValue = 0;
                    foreach (var key in info.BitStringDictionary.Keys)
                    {
                        var bitString = info.BitStringDictionary[key];
                        // The key's bit is set when the array contains that key's string and
                        // cleared otherwise.
                        newValue = value.Contains(bitString) ? newValue.SetBit(key) : newValue.ClearBit(key);
                    }
                    return GetIntByteStreamValue(newValue, info).ToList();
                }
                throw new RciProtocolMapperException(Resources.ArgumentTypeWrongOrNull);
            }
            if (parameterInfo is BoolRciParameterInfo)
            {
                if (data is BoolData)
                {
                    // true becomes 1 and false becomes 0 before the optional shift.
                    var result = ((BoolData) data).Value ? 1 : 0;
                    if (parameterInfo.Bitmask != null)
                    {
                        result = result.LeftShiftValue(parameterInfo.Bitmask.Value);
                    }
                    
                    return GetIntByteStreamValue(result, parameterInfo).ToList();
                }
                throw new RciProtocolMapperException(Resources.ArgumentTypeWrongOrNull);
            }
            if (parameterInfo is StringRciParameterInfo)
            {
                if (data is StringData)
                {
                    // Encoding.Unicode is UTF-16 and uses two bytes per character for most text,
                    // while ASCII uses one, so the same text can fill twice the Length.
                    var result = ((StringRciParameterInfo)parameterInfo).Unicode
                        ? Encoding.Unicode.GetBytes(((StringData)data).Value)
                        : Encoding.ASCII.GetBytes(((StringData)data).Value);
                    // Shorter results are extended to Length through GetRange; results at or over
                    // Length are returned as encoded.
                    if (result.Length < parameterInfo.Length)
                    {
                        result = result.GetRange(0, result.Length, (int)parameterInfo.Length);
                    }
                    return result.ToList();
                }
                throw new RciProtocolMapperException(Resources.ArgumentTypeWrongOrNull);
            }
            throw new RciProtocolMapperException(Resources.UnknownType);
        }

        /// <summary>
        /// Picks the byte count from Length: 1 allows 0..255, 2 allows 0..65535, 3 allows
        /// 0..16777215, and 4 takes any int including negatives. Any other Length throws
        /// LengthTooSmallOrToBig.
        /// </summary>
        private static byte[] GetIntByteStreamValue(int value, BaseRciParameterInfo parameterInfo)
        {
            if (parameterInfo.Length == 1)
            {
                if (value < 0)
                {
                    throw new RciProtocolMapperException(Resources.ValueOutOfValidRange);
                }
                if (value > 255)
                {
                    throw new RciProtocolMapperException(Resources.ValueOutOfValidRange);
                }
                return new[] { Convert.ToByte(value) };
            }
            if (parameterInfo.Length == 2)
            {
                if (value < 0)
                {
                    throw new RciProtocolMapperException(Resources.ValueOutOfValidRange);
                }
                if (value > 65535)
                {
                    throw new RciProtocolMapperException(Resources.ValueOutOfValidRange);
                }
                // BitConverter uses the machine's byte order; on little-endian hosts 0x1234
                // becomes 34 12.
                return BitConverter.GetBytes(Convert.ToUInt16(value));
            }
            if (parameterInfo.Length == 3)
            {
                if (value < 0)
                {
                    throw new RciProtocolMapperException(Resources.ValueOutOfValidRange);
                }
                if (value > 16777215)
                {
                    throw new RciProtocolMapperException(Resources.ValueOutOfValidRange);
                }
                // Takes the first three of the four int bytes; on little-endian hosts 0x012345
                // becomes 45 23 01 and the zero high byte is dropped.
                return BitConverter.GetBytes(Convert.ToInt32(value)).GetRange(0, 4, 3);
            }
            if (parameterInfo.Length == 4)
            {
                // No range check here, so -1 becomes FF FF FF FF.
                return BitConverter.GetBytes(value);
            }
            throw new RciProtocolMapperException(Resources.LengthTooSmallOrToBig);
        }
    }
}
