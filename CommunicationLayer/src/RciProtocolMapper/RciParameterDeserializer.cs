/*
 * Turns the raw bytes of a device response into a typed Data object for one RCI parameter. The
 * first GetDataObject looks up the layout for the device's group and firmware and hands it to the
 * second, which dispatches on the info's runtime type. Strings are decoded directly; every other
 * type first goes through GetIntValue, which reads one to four bytes at the info's index and
 * optionally masks and shifts them.
 */
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using TaldaLix;
using System;
using System.Collections.Generic;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
// ReSharper disable PossibleInvalidOperationException

namespace CommunicationLayer.RciProtocolMapper
{
    internal static class RciParameterDeserializer
    {
        /// <summary>
        /// Gibt ein DataObject für den Parameter auf Basis der Parameter-Param-Dictionary zurück.
        /// </summary>
        /// <param name="deviceIdentity">Die DeviceIdentity</param>
        /// <param name="rciParametername">Name des RciParameters</param>
        /// <param name="bytes">Antwort vom Gerät</param>
        /// <returns>DataObject</returns>
        internal static Data GetDataObject(IDeviceIdentity deviceIdentity, string rciParametername,byte[] bytes) {
            // paraInfo is null when no definition fits the firmware; the overload below then
            // returns null.
            BaseRciParameterInfo paraInfo = LoadRciParameterInfos.GetRciParamaterInfo(deviceIdentity, rciParametername);       
            return GetDataObject(paraInfo,bytes);
        }

        /// <summary>
        /// Gibt ein DataObject für den Parameter auf Basis der Parameter-Param-Dictionary zurück.
        /// </summary>
        /// <param name="parameterInfo">ParameterInfo</param>
        /// <param name="bytes">Rciantwort als byte</param>
        /// <returns>DataObject</returns>
        internal static Data GetDataObject(BaseRciParameterInfo parameterInfo, byte[] bytes)
        {
            // Strings are handled before GetIntValue because their length is not limited to four
            // bytes, and GetIntValue throws for longer fields.
            if (parameterInfo is StringRciParameterInfo)
            {
                StringRciParameterInfo pFoP = (StringRciParameterInfo)parameterInfo;
                return new StringData(pFoP.Unicode
                    ? bytes.NullTerminatedUnicodeBytesToString((int) pFoP.Index, (int) pFoP.Length)
                    : bytes.NullTerminatedAsciiBytesToString((int)pFoP.Index, (int)pFoP.Length));
            }
            // For a null info, extraction is skipped; none of the type tests below match null, so
            // the method ends by returning null.
            int value = parameterInfo == null ? 0 : GetIntValue(bytes, parameterInfo);
            if (parameterInfo is IntRciParameterInfo)
            {
                // Raw value times Conversion, or unchanged when none is set; for example, raw 25
                // with Conversion 10 gives 250.
                return new IntData(value*(((IntRciParameterInfo) parameterInfo).Conversion ?? 1),
                    ((IntRciParameterInfo) parameterInfo).Unit);
            }
            if (parameterInfo is FixPointRciParameterInfo)
            {
                return new FixPointData(value, ((FixPointRciParameterInfo) parameterInfo).Conversion,
                    ((FixPointRciParameterInfo) parameterInfo).Unit);
            }
            if (parameterInfo is IntEnumRciParameterInfo)
            {
                // A raw value with no mapping gives null instead of an exception.
                return
                    ((IntEnumRciParameterInfo) parameterInfo).RciInts.ContainsKey(value)
                        ? new IntData(((IntEnumRciParameterInfo) parameterInfo).RciInts[value],
                            ((IntEnumRciParameterInfo) parameterInfo).Unit)
                        : null;
            }
            if (parameterInfo is StringEnumRciParameterInfo)
            {
                return
                    ((StringEnumRciParameterInfo) parameterInfo).RciStrings.ContainsKey(value)
                        ? new StringData(((StringEnumRciParameterInfo) parameterInfo).RciStrings[value])
                        : null;
            }
            if (parameterInfo is StringBitArrayRciParameterInfo)
            {
                StringBitArrayRciParameterInfo pInfo = parameterInfo as StringBitArrayRciParameterInfo;
                // Liste mit den Namen der gesetzen Bits
                var list = new List<string>();
                // Collects the name of each configured bit for which value.IsBitOnlySet(bit)
                // holds.
                foreach (int bit in pInfo.BitStringDictionary.Keys)
                {
                    if (value.IsBitOnlySet(bit))
                    {
                        list.Add(pInfo.BitStringDictionary[bit]);
                    }
                }
                return new StringArrayData(list.ToArray());
            }
            if (parameterInfo is BoolRciParameterInfo)
            {
                // Only positive values count as true; a 2- or 4-byte field with its top bit set
                // reads as negative and so gives false.
                return new BoolData(value > 0);
            }
            return null;
        }

        /// <summary>
        /// Gibt den Value der Parameter-Bytes zurück.
        /// </summary>
        /// <param name="parameterBytes">ParameterBytes</param>
        /// <param name="paraInfo">ParameterInfo mit length, index, bitmask</param>
        private static int GetIntValue(byte[] parameterBytes,BaseRciParameterInfo paraInfo) {
            if (paraInfo.Bitmask == null) {
                return GetIntValue(parameterBytes, (int)paraInfo.Index, (int)paraInfo.Length);
            }
            // The mask bytes from GetByteBitmask must not be longer than the field, or
            // RciProtocolMapperException is thrown.
            byte[] arrBitmask = ((uint) paraInfo.Bitmask).GetByteBitmask();
            if (arrBitmask.Length > paraInfo.Length) {
                throw new RciProtocolMapperException(Resources.BitmaskTooBig);
            }
            byte[] arrTemp = new byte[paraInfo.Length];
            // Array.Copy throws ArgumentException if the response is shorter than Index + Length,
            // before the range checks in the other overload are reached.
            Array.Copy(parameterBytes, paraInfo.Index, arrTemp, 0, paraInfo.Length);
            arrTemp = arrTemp.OverlayANDBitmask(arrBitmask);
            int wert = GetIntValue(arrTemp, 0, arrTemp.Length);
            return wert.RightShiftValue((uint)paraInfo.Bitmask);
        }

        /// <summary>
        /// Gibt einem Integerwert des byte-Arrays zurück (ab index[length] 1-4 Byte lang).
        /// </summary>
        /// <param name="parameterBytes">Bytes des Paramters</param>
        /// <param name="index">Index des Paramters</param>
        /// <param name="length">Länge des Parameters</param>
        private static int GetIntValue(byte[] parameterBytes, int index, int length) {
            // Checks run in order: start inside the array, length from 1 to 4, then end of field
            // inside the array; for example, 6 bytes with index 4 and length 4 fail the last
            // check.
            if (index < 0 || index >= parameterBytes.Length) {
                throw new RciProtocolMapperException(Resources.ValueOutOfValidRange);
            }
            if (length < 1 || length > 4) {
                throw new RciProtocolMapperException(Resources.LengthTooSmallOrToBig);
            }
            if (parameterBytes.Length < index + length) {
                throw new RciProtocolMapperException(Resources.ValueOutOfValidRange);
            }
            int value = 0;
            if (length == 1) {
                // A single byte is read unsigned, from 0 to 255.
                value = parameterBytes[index];
            }
            else if (length == 2) {
                // BitConverter uses the host byte order and returns a signed short, so bytes FF FF
                // give -1, not 65535.
                value = BitConverter.ToInt16(parameterBytes, index);
            }
            else if (length == 3) {
                // ToInt32 needs four bytes, so GetRange is called with a third argument of 4 and
                // the result is read from offset 0.
                value = BitConverter.ToInt32(parameterBytes.GetRange(index, length, 4), 0);
            }
            else if (length == 4) {
                value = BitConverter.ToInt32(parameterBytes, index);
            }
            return value;
        }
    }
}
