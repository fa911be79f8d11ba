/*
 * Validates TLV replies from the device for parameter reads, parameter writes, flat-hierarchy
 * parameter answers and the available-languages query. Each check returns null when the answer is
 * acceptable. Otherwise it returns, rather than throws, an exception: the transport's own
 * exception, or a ParameterReadException or ParameterWriteException for a wrong type, wrong reply
 * tag, bad return code or malformed response set. All four checks run in the same order: transport
 * error, answer type, reply tag, return code, then content. Unexpected primitive tags in the
 * content are only logged, so they never make a check fail.
 */
using System.Linq;

namespace CommunicationLayer.TaskRunner.TlvTasks
{
    using System;
    using System.Reflection;

    using CommunicationLayer.Exceptions;
    using CommunicationLayer.TlvTransport;

    using ExchangeData.Objects;
    using ExchangeData.TLV;

    using TaldaLix;

    using log4net;

    using Properties;

    using TLV;

    /// <summary>
    ///     Checks the structure of TLV answers received from the device.
    /// </summary>
    public static class TlvExpectedAnswerStructure
    {
        #region Static Fields

        /// <summary>
        ///     Logging instance.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Static Fields

        #region Methods

        /// <summary>
        ///     Overall check routine.
        /// </summary>
        /// <param name="transportEventArgs">The event args.</param>
        /// <returns>Eventual exception.</returns>
        internal static Exception CheckGetParameter(TransportEventArgs transportEventArgs)
        {
            // A transport failure is passed through unchanged as the result, before any TLV
            // inspection.
            var errorEventArgs = transportEventArgs as TransportErrorEventArgs;
            if (errorEventArgs != null)
            {
                return errorEventArgs.Value;
            }

            var tlvTransportEventArgs = transportEventArgs as TlvTransportEventArgs;
            if (tlvTransportEventArgs == null)
            {
                // Args that are neither a transport error nor a TLV answer count as an unknown
                // type.
                return new ParameterReadException(Resources.UnknownType);
            }

            var tlvTag = tlvTransportEventArgs.Value.TlvTag;
            if (tlvTag != TlvTagDefintions.A_TLV_COMMAND_READ_PARAM_REPLY)
            {
                return new ParameterReadException(Resources.TlvWrongAnswerTag);
            }

            // The reply tag has matched, so from here on the value is treated as a TlvCommand; any
            // other value type would make this cast throw.
            var theTlvObject = (TlvCommand)tlvTransportEventArgs.Value;
            
            var returnCodeByte = TlvDataDeserializer.DeserializeIntValue(
                                                 TlvTag.A_TLV_TAG_RETURN_CODE,
                                                 TlvInterpreter.GetTlvPrimitiveValue(1, theTlvObject));
            // A missing return code fails just like a nonzero one; only a decoded 0 lets the
            // content checks run. The same primitive is then decoded again as StringData, and its
            // text, when present, is appended to the message.
            if (!returnCodeByte.HasValue || returnCodeByte.Value != 0)
            {
                var errorDescription = TlvDataDeserializer.GetDataObject(
                                                 TlvTagDefintions.A_TLV_TAG_RETURN_CODE,
                                                 TlvInterpreter.GetTlvPrimitiveValue(1, theTlvObject),
                                                 false) as StringData;
                return new ParameterReadException(Resources.TlvReturnCodeNotOk + (errorDescription != null ? " " + errorDescription.Value : string.Empty));
            }

            // we have no error, so let check the content of the answer in parts
            // we are only interested in TLV_TAG_ANSWER_RESPONSE_SET
            var plistPrimitiveTag = TlvTagDefintions.A_TLV_TAG_ANSWER_RESPONSE_SET;
            var paramValueTag = TlvTagDefintions.A_TLV_TAG_ALWAYS_PRIMITIVE_PARAM_VALUE;

            // Each response set is validated on its own. The first structural fault ends the check
            // with an error, so later sets are not examined.
            var thePObjects = TlvInterpreter.GetTlvComplexObjects(plistPrimitiveTag, theTlvObject);

            // check if there is a A_TLV_TAG_ANSWER_RESPONSE_SET
            foreach (var plistTObject in thePObjects)
            {
                // A null entry is reported as the response-set tag being invalid or missing.
                if(plistTObject == null)
                {
                    return new ParameterReadException(Resources.TlvTagInvalidOrMissing + " (" + (TlvTag)plistPrimitiveTag + ")");
                }

                // Every set must contain exactly one parameter-value tag, because that single
                // value names the set. Zero occurrences and two occurrences both fail.
                var propValuesCount = TlvInterpreter.CountTlvTag(paramValueTag, plistTObject);

                // check if there is a A_TLV_TAG_ALWAYS_PRIMITIVE_PARAM_VALUE
                if (propValuesCount != 1)
                {
                    return new ParameterReadException(Resources.TlvTagInvalidOrMissing + " (" + (TlvTag)paramValueTag + ")");
                }

                // The parameter-value primitive is decoded as an integer that selects a
                // ValuesSetName. A value not defined in that enum skips the tag check for this
                // set, without error.
                var valuesSetName = TlvDataDeserializer.DeserializeIntValue(TlvInterpreter.GetTlvPrimitiveValue(paramValueTag, plistTObject));

                if (Enum.IsDefined(typeof(ValuesSetName), valuesSetName))
                {
                    var valueSetNameEnum = (ValuesSetName)valuesSetName;
                    // The indexer throws KeyNotFoundException if a defined ValuesSetName has no
                    // parameter-group entry, so every enum value that can arrive here must be
                    // mapped.
                    var tlvParameterGroup = TlvDataNameMapping.ValuesSetNameToTlvParameterGroup[valueSetNameEnum];

                    // check the other primitive tag
                    foreach (var primitiveObject in plistTObject.OfType<TlvPrimitive>())
                    {
                        // Only the set's direct primitives are checked, and the parameter-value
                        // tag itself is exempt. Any other tag outside the mapped group is logged,
                        // never returned as an error.
                        if (primitiveObject.TlvTag != TlvTagDefintions.A_TLV_TAG_ALWAYS_PRIMITIVE_PARAM_VALUE
                           && !TlvDataNameMapping.CheckIfTlvTagIsInTlvParameterGroup(primitiveObject.TlvTag, tlvParameterGroup))
                        {
                            // An extension-data primitive gets a more specific log entry that
                            // describes the tag it wraps.
                            if (primitiveObject.TlvTag == TlvTagDefintions.A_TLV_TAG_EXT_DATA)
                            {
                                var identifierDescr = "Keine Tag-information in TLV-Struktur.";

                                // A one-byte value is shown as hex. A longer value has its leading
                                // tag read at offset 0, shown by name when IsPrimitiveTag accepts
                                // it and as a number otherwise. An empty value keeps the default
                                // text.
                                if (primitiveObject.Value.Length == 1)
                                {
                                    identifierDescr = primitiveObject.Value.ToHexString();
                                }
                                else if (primitiveObject.Value.Length > 1)
                                {
                                    var identifier = TlvInterpreter.GetTag(primitiveObject.Value, 0);
                                    identifierDescr = TlvInterpreter.IsPrimitiveTag(identifier) ? ((TlvTag)identifier).ToString() : identifier.ToString();
                                }
                                Log.Error(Resources.TlvDeviceReportUnknownTag + " " + tlvParameterGroup + " -> " + identifierDescr);
                            }
                            else
                            {
                                Log.Error(Resources.UnexpectedPrimitiveTagInAnswer + " (" + tlvParameterGroup + " -> " + primitiveObject.TlvTag + ")");
                            }
                        }
                    }
                }
            }
            // Null means the answer passed, even if tag mismatches were logged above.
            return null;
        }

        /// <summary>
        ///     Overall check routine.
        /// </summary>
        /// <param name="transportEventArgs">The event args.</param>
        /// <returns>Eventual exception.</returns>
        internal static Exception CheckSetParameter(TransportEventArgs transportEventArgs)
        {
            // The checks run in the same order as in CheckGetParameter, but failures become
            // ParameterWriteException and the expected reply tag is the write-parameter reply.
            var errorEventArgs = transportEventArgs as TransportErrorEventArgs;
            if (errorEventArgs != null)
            {
                return errorEventArgs.Value;
            }

            var tlvTransportEventArgs = transportEventArgs as TlvTransportEventArgs;
            if (tlvTransportEventArgs == null)
            {
                return new ParameterWriteException(Resources.UnknownType);
            }

            var tlvTag = tlvTransportEventArgs.Value.TlvTag;
            if (tlvTag != TlvTagDefintions.A_TLV_COMMAND_WRITE_PARAM_REPLY)
            {
                return new ParameterWriteException(Resources.TlvWrongAnswerTag);
            }

            var theTlvObject = (TlvCommand)tlvTransportEventArgs.Value;

            var returnCodeByte = TlvDataDeserializer.DeserializeIntValue(TlvTag.A_TLV_TAG_RETURN_CODE,
                                                                          TlvInterpreter
                                                                              .GetTlvPrimitiveValue(1, theTlvObject));
            // As for reads, a missing or nonzero return code fails, with the decoded status text
            // appended when available.
            if (!returnCodeByte.HasValue || returnCodeByte.Value != 0)
            {
                var errorDescription = TlvDataDeserializer.GetDataObject(
                                                 TlvTagDefintions.A_TLV_TAG_RETURN_CODE,
                                                 TlvInterpreter.GetTlvPrimitiveValue(1, theTlvObject),
                                                 false) as StringData;
                return new ParameterWriteException(Resources.TlvReturnCodeNotOk + (errorDescription != null ? " " + errorDescription.Value : string.Empty));
            }

            // we have no error, so let check the content of the answer in parts
            // we are only interested in TLV_TAG_ANSWER_RESPONSE_SET
            var plistPrimitiveTag = TlvTagDefintions.A_TLV_TAG_ANSWER_RESPONSE_SET;
            var paramValueTag = TlvTagDefintions.A_TLV_TAG_ALWAYS_PRIMITIVE_PARAM_VALUE;

            // Each response set is checked in turn; a null set or a bad parameter-value count ends
            // the check at once.
            var thePObjects = TlvInterpreter.GetTlvComplexObjects(plistPrimitiveTag, theTlvObject);

            // check if there is a A_TLV_TAG_ANSWER_RESPONSE_SET
            foreach (var plistTObject in thePObjects)
            {
                if (plistTObject == null)
                {
                    return new ParameterWriteException(Resources.TlvTagInvalidOrMissing + " ("
                                                  + TlvTag.A_TLV_TAG_ANSWER_RESPONSE_SET + ")");
                }

                // Each response set needs exactly one parameter-value tag here too.
                var propValuesCount = TlvInterpreter.CountTlvTag(paramValueTag, plistTObject);

                // check if there is a A_TLV_TAG_ALWAYS_PRIMITIVE_PARAM_VALUE
                if (propValuesCount != 1)
                {
                    return new ParameterWriteException(Resources.TlvTagInvalidOrMissing + " ("
                                                  + TlvTag.A_TLV_TAG_ALWAYS_PRIMITIVE_PARAM_VALUE + ")");
                }

                // Values outside ValuesSetName again skip the tag check silently; defined values
                // must have an entry in the group mapping.
                var valuesSetName = TlvDataDeserializer.DeserializeIntValue(TlvInterpreter.GetTlvPrimitiveValue(paramValueTag, plistTObject));
                if (Enum.IsDefined(typeof(ValuesSetName), valuesSetName))
                {
                    var valueSetNameEnum = (ValuesSetName)valuesSetName;
                    var tlvParameterGroup = TlvDataNameMapping.ValuesSetNameToTlvParameterGroup[valueSetNameEnum];

                    // Unlike the read check, the tags compared with the group are the children of
                    // the array-of-primitives complex inside the set, not the set's direct
                    // primitives. A set without that array gets no tag check.
                    var thePrimitiveArrayTag =
                        TlvInterpreter.GetTlvComplexObject(TlvTagDefintions.A_TLV_TAG_ARRAY_CONTAINING_PRIMITIVES, plistTObject);
                    if (thePrimitiveArrayTag != null)
                    {
                        // check the other primitive tag
                        foreach (var anyObject in thePrimitiveArrayTag)
                        {
                            // A primitive outside the group and any non-primitive child are both
                            // logged with the same message; neither fails the check.
                            if(anyObject is TlvPrimitive)
                            {
                                if (!TlvDataNameMapping.CheckIfTlvTagIsInTlvParameterGroup(anyObject.TlvTag, tlvParameterGroup))
                                {
                                    Log.Error(Resources.UnexpectedPrimitiveTagInAnswer + " (" + anyObject.TlvTag + ")");
                                }
                            }
                            else
                            {
                                Log.Error(Resources.UnexpectedPrimitiveTagInAnswer + " (" + anyObject.TlvTag + ")");
                            }
                        }
                    }
                }
            }
            // Returns null on success even when mismatches were logged.
            return null;
        }

        /// <summary>
        /// Checks an answer whose parameters are placed directly in the command.
        /// </summary>
        /// <param name="transportEventArgs">The event args.</param>
        /// <param name="read">True for a read answer, false for a write answer.</param>
        /// <param name="answerCommand">The expected answer command tag.</param>
        /// <param name="tlvParameterGroup">The parameter group the answer tags must belong to.</param>
        /// <returns>Eventual exception.</returns>
        internal static Exception CheckFlatHierarchyParameter(
            TransportEventArgs transportEventArgs,
            bool read,
            TlvTag answerCommand,
            TlvParameterGroup tlvParameterGroup)
        {
            // Here the parameters sit directly in the reply command, so there are no response
            // sets. The read flag only decides whether failures become ParameterReadException or
            // ParameterWriteException.
            var errorEventArgs = transportEventArgs as TransportErrorEventArgs;
            if (errorEventArgs != null)
            {
                return errorEventArgs.Value;
            }

            var tlvTransportEventArgs = transportEventArgs as TlvTransportEventArgs;
            if (tlvTransportEventArgs == null)
            {
                if (read)
                {
                    return new ParameterReadException(Resources.UnknownType);
                }

                return new ParameterWriteException(Resources.UnknownType);
            }

            // answerCommand is compared by its integer value with the reply's tag.
            if (tlvTransportEventArgs.Value.TlvTag != (int)answerCommand)
            {
                if (read)
                {
                    return new ParameterReadException(Resources.TlvWrongAnswerTag);
                }

                return new ParameterWriteException(Resources.TlvWrongAnswerTag);
            }

            var theTlvObject = (TlvCommand)tlvTransportEventArgs.Value;
            // The return code is fetched by its named tag and checked for absence first. A missing
            // code therefore gives a tag-missing error instead of the generic not-OK message.
            var primitiveValue = TlvInterpreter.GetTlvPrimitiveValue(TlvTagDefintions.A_TLV_TAG_RETURN_CODE, theTlvObject);

            if (primitiveValue == null)
            {
                if (read)
                {
                    return new ParameterReadException(Resources.TlvTagInvalidOrMissing + " (" + TlvTag.A_TLV_TAG_RETURN_CODE + ")");
                }

                return new ParameterWriteException(Resources.TlvTagInvalidOrMissing + " (" + TlvTag.A_TLV_TAG_RETURN_CODE + ")");
            }
            
            var returnCodeByte = TlvDataDeserializer.DeserializeIntValue(TlvTag.A_TLV_TAG_RETURN_CODE, primitiveValue);
            // A present but undecodable or nonzero return code fails, with the decoded status text
            // appended when it is a StringData.
            if (!returnCodeByte.HasValue || returnCodeByte.Value != 0)
            {
                var errorDescription = TlvDataDeserializer.GetDataObject(
                                                 TlvTagDefintions.A_TLV_TAG_RETURN_CODE,
                                                 TlvInterpreter.GetTlvPrimitiveValue(1, theTlvObject),
                                                 false) as StringData;
                if (read)
                {
                    return new ParameterReadException(Resources.TlvReturnCodeNotOk + (errorDescription != null ? " " + errorDescription.Value : string.Empty));
                }

                return new ParameterWriteException(Resources.TlvReturnCodeNotOk + (errorDescription != null ? " " + errorDescription.Value : string.Empty));
            }

            // Every direct primitive except the return code must belong to the given group.
            // Mismatches are logged only, and complex children are not inspected.
            foreach (var primitiveObject in theTlvObject.OfType<TlvPrimitive>())
            {
                if (primitiveObject.TlvTag != TlvTagDefintions.A_TLV_TAG_RETURN_CODE
                    && !TlvDataNameMapping.CheckIfTlvTagIsInTlvParameterGroup(primitiveObject.TlvTag, tlvParameterGroup))
                {
                    Log.Error(Resources.UnexpectedPrimitiveTagInAnswer + " (" + primitiveObject.TlvTag + ")");
                }
            }
            return null;
        }

        /// <summary>
        /// Overall check routine for GetAvailableLanguages.
        /// </summary>
        /// <param name="transportEventArgs">The event args.</param>
        /// <returns>Eventual exception.</returns>
        internal static Exception CheckGetAvailableLanguages(TransportEventArgs transportEventArgs)
        {
            // This check handles reads only, so every failure is a ParameterReadException. The
            // expected reply is the available-languages reply.
            var errorEventArgs = transportEventArgs as TransportErrorEventArgs;
            if (errorEventArgs != null)
            {
                return errorEventArgs.Value;
            }

            var tlvTransportEventArgs = transportEventArgs as TlvTransportEventArgs;
            if (tlvTransportEventArgs == null)
            {
                return new ParameterReadException(Resources.UnknownType);
            }

            var tlvTag = tlvTransportEventArgs.Value.TlvTag;
            if (tlvTag != TlvTagDefintions.A_TLV_COMMAND_GET_AVAILABLE_LANGUAGES_REPLY)
            {
                return new ParameterReadException(Resources.TlvWrongAnswerTag);
            }

            var theTlvObject = (TlvCommand)tlvTransportEventArgs.Value;

            // The return code is looked up by its named tag, and a missing or nonzero value fails
            // the check.
            var returnCodeByte = TlvDataDeserializer.DeserializeIntValue(TlvTag.A_TLV_TAG_RETURN_CODE, TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.A_TLV_TAG_RETURN_CODE, theTlvObject));
            if (!returnCodeByte.HasValue || returnCodeByte.Value != 0)
            {
                var errorDescription = TlvDataDeserializer.GetDataObject(
                                                 TlvTagDefintions.A_TLV_TAG_RETURN_CODE,
                                                 TlvInterpreter.GetTlvPrimitiveValue(1, theTlvObject),
                                                 false) as StringData;
                return new ParameterReadException(Resources.TlvReturnCodeNotOk + (errorDescription != null ? " " + errorDescription.Value : string.Empty));
                
            }

            // we have no error, so let check the content of the answer in parts
            foreach (var primitiveObject in theTlvObject.OfType<TlvPrimitive>())
            {
                // Only return-code and language-code primitives are expected directly in the
                // reply. Any other primitive is logged, and complex children are not checked.
                if (primitiveObject.TlvTag != TlvTagDefintions.A_TLV_TAG_RETURN_CODE && primitiveObject.TlvTag != TlvTagDefintions.A_TLV_TAG_LANGUAGE_CODE)
                {
                    Log.Error(Resources.UnexpectedPrimitiveTagInAnswer + " (" + primitiveObject.TlvTag + ")");
                }
            }
            return null;
        }
        #endregion Methods
    }
}
