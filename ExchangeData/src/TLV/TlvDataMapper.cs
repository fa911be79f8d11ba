using System;
using System.Collections.Generic;
using System.Linq;
using ExchangeData.Enums;
using ExchangeData.Objects;
using TLV;

namespace ExchangeData.TLV
{
    /// <summary>
    /// Maps parameter values to the TLV structures of their parameter groups and back, after
    /// <see cref="TlvDataNameMapping"/>. A group with a values set travels as a ParameterSet complex
    /// (0x8003) that starts with its SetName primitive; the other groups carry their primitives directly
    /// in the group's command.
    /// </summary>
    public static class TlvDataMapper
    {
        /// <summary>
        /// Builds one command per parameter group.
        /// </summary>
        /// <param name="data">Values by name; a null value asks for the parameter.</param>
        /// <param name="isOnlyStandardEncoding">true: the values are encoded and the write command of the
        /// group is used; false: a read request, the primitives stay empty and the read command is used.</param>
        /// <param name="isParameterFile">true: the parameter sets as a parameter file holds them, without a
        /// command around them (groups without a values set are left out).</param>
        /// <param name="exceptions">Takes the names that cannot be mapped, with the reason.</param>
        /// <param name="commandTag">Replaces the command of every group when given.</param>
        public static Dictionary<TlvParameterGroup, TlvCommand> ConvertDataToTlv(Dictionary<DataName, Data> data, bool isOnlyStandardEncoding,
            bool isParameterFile, Dictionary<DataName, Exception> exceptions, TlvTag? commandTag = null)
        {
            var primitivesByGroup = new Dictionary<TlvParameterGroup, List<ITlvObject>>();

            foreach (var pair in data)
            {
                try
                {
                    var group = TlvDataNameMapping.GetTlvParameterGroupFromDataName(pair.Key);
                    var tag = TlvDataNameMapping.GetTlvTagFromDataName(pair.Key);
                    if (group == null || tag == null)
                        throw new TlvProtocolMapperException("Der Parameter " + pair.Key + " hat keine TLV-Zuordnung.");

                    if (isParameterFile && !TlvDataNameMapping.TlvParameterGroupToValuesSetName.ContainsKey(group.Value))
                        continue;

                    byte[] value = null;
                    if (isOnlyStandardEncoding)
                    {
                        var exchangeData = pair.Value is IParameterExchangeData parameter ? parameter.CurrentUserValueAsExchangeData : pair.Value;
                        if (exchangeData == null)
                            throw new TlvDataSerializerException("Der Parameter " + pair.Key + " hat keinen Wert.");
                        value = TlvDataSerializer.SerializeData(tag.Value, exchangeData);
                    }

                    if (!primitivesByGroup.ContainsKey(group.Value))
                        primitivesByGroup[group.Value] = new List<ITlvObject>();

                    AddPrimitive(primitivesByGroup[group.Value], TlvDataNameMapping.GetTlvParentStructure(pair.Key), new TlvPrimitive(tag.Value, value));
                }
                catch (Exception ex)
                {
                    exceptions[pair.Key] = ex;
                }
            }

            var result = new Dictionary<TlvParameterGroup, TlvCommand>();
            foreach (var group in primitivesByGroup.Keys)
            {
                var content = primitivesByGroup[group];
                if (TlvDataNameMapping.TlvParameterGroupToValuesSetName.TryGetValue(group, out var valuesSetName))
                {
                    content.Insert(0, new TlvPrimitive((ushort)TlvTag.SetName, TlvDataSerializer.SerializeIntValue((int)valuesSetName)));
                    if (isParameterFile)
                    {
                        // A TlvCommand serializes like any complex, here with the ParameterSet tag.
                        result[group] = new TlvCommand((ushort)TlvTag.ParameterSet, content);
                        continue;
                    }
                    content = new List<ITlvObject> { new TlvComplex((ushort)TlvTag.ParameterSet, content) };
                }

                var command = commandTag.HasValue
                    ? (ushort)commandTag.Value
                    : TlvDataNameMapping.GetTlvCommandFromTlvParameterGroupAsUshort(group, isOnlyStandardEncoding);
                if (command == null)
                {
                    foreach (var dataName in data.Keys.Where(d => TlvDataNameMapping.GetTlvParameterGroupFromDataName(d) == group))
                        exceptions[dataName] = new TlvProtocolMapperException("Die Gruppe " + group + " hat kein TLV-Kommando.");
                    continue;
                }

                result[group] = new TlvCommand(command.Value, content);
            }

            return result;
        }

        /// <summary>
        /// Reads the values out of commands, answers or parameter sets. Primitives that belong to no
        /// parameter of their group (return codes, set names) are passed over.
        /// </summary>
        /// <param name="tlvComplexes">Commands (e.g. parameter answers) or ParameterSet complexes.</param>
        /// <param name="exceptions">Takes the names whose value cannot be read, with the reason.</param>
        public static Dictionary<DataName, Data> ConvertComplexesTlvToData(IEnumerable<TlvComplex> tlvComplexes, Dictionary<DataName, Exception> exceptions)
        {
            var result = new Dictionary<DataName, Data>();
            foreach (var tlvComplex in tlvComplexes)
            {
                if (tlvComplex == null)
                    continue;
                var group = TlvInterpreter.IsCommandTag(tlvComplex.TlvTag) || TlvInterpreter.IsAnswerCommandTag(tlvComplex.TlvTag)
                    ? TlvDataNameMapping.GetTlvParameterGroupFromCommandTag(tlvComplex.TlvTag)
                    : null;
                ReadComplex(tlvComplex, group, result, exceptions);
            }

            return result;
        }

        private static void ReadComplex(TlvComplex tlvComplex, TlvParameterGroup? group, Dictionary<DataName, Data> result, Dictionary<DataName, Exception> exceptions)
        {
            if (tlvComplex.TlvTag == (ushort)TlvTag.ParameterSet)
            {
                group = null;
                var setName = TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.SetName, tlvComplex);
                if (setName != null && TlvDataNameMapping.ValuesSetNameToTlvParameterGroup.TryGetValue((ValuesSetName)setName.DeserializeIntValue(), out var setGroup))
                    group = setGroup;
            }

            foreach (var tlvObject in tlvComplex)
            {
                if (tlvObject is TlvComplex innerComplex)
                {
                    ReadComplex(innerComplex, group, result, exceptions);
                    continue;
                }

                var primitive = tlvObject as TlvPrimitive;
                if (primitive == null || group == null)
                    continue;

                var dataName = TlvDataNameMapping.GetDataNameFromTlvTag(primitive.TlvTag, group.Value);
                if (dataName == null)
                    continue;

                try
                {
                    result[dataName.Value] = TlvDataDeserializer.GetDataObject(primitive.TlvTag, primitive.Value);
                }
                catch (Exception ex)
                {
                    exceptions[dataName.Value] = ex;
                }
            }
        }

        private static void AddPrimitive(List<ITlvObject> content, List<ushort> parentStructure, TlvPrimitive primitive)
        {
            if (parentStructure == null || parentStructure.Count == 0)
            {
                content.Add(primitive);
                return;
            }

            var parent = content.OfType<TlvComplex>().FirstOrDefault(c => c.TlvTag == parentStructure[0]);
            if (parent == null)
            {
                parent = new TlvComplex(parentStructure[0]);
                content.Add(parent);
            }

            var children = parent.ToList();
            AddPrimitive(children, parentStructure.Skip(1).ToList(), primitive);
            parent.Clear();
            foreach (var child in children)
                parent.Add(child);
        }
    }
}
