using ExchangeData.TLV;

namespace CommunicationLayer.TaskRunner.TlvTasks
{
    /// <summary>
    /// Tags and values the TLV tasks build their commands from and check the answers against
    /// (numbers from <see cref="TlvTag"/> and <see cref="ValuesSourceID"/>).
    /// </summary>
    internal static class TlvTagDefintions
    {
        /// <summary>Gerätespeicher löschen: Dateien löschen.</summary>
        internal const ushort A_TLV_COMMAND_DELETE_DEVICE_MEMORY = (ushort)TlvTag.FileDelete;
        internal const ushort A_TLV_COMMAND_DELETE_DEVICE_MEMORY_REPLY = (ushort)TlvTag.AnswerFileDelete;
        internal const ushort A_TLV_COMMAND_READ_PARAM_REPLY = (ushort)TlvTag.AnswerGetParameter;
        internal const ushort A_TLV_COMMAND_WRITE_PARAM_REPLY = (ushort)TlvTag.AnswerSetParameter;
        internal const ushort A_TLV_COMMAND_GET_AVAILABLE_LANGUAGES_REPLY = (ushort)TlvTag.AnswerGetSupportedLanguages;

        internal const ushort A_TLV_TAG_RETURN_CODE = (ushort)TlvTag.ReturnCode;
        /// <summary>Ein Parametersatz in der Antwort.</summary>
        internal const ushort A_TLV_TAG_ANSWER_RESPONSE_SET = (ushort)TlvTag.ParameterSet;
        /// <summary>Der Name des Parametersatzes, den jeder Satz genau einmal enthält.</summary>
        internal const ushort A_TLV_TAG_ALWAYS_PRIMITIVE_PARAM_VALUE = (ushort)TlvTag.SetName;
        /// <summary>Die geänderten Parameter in der Antwort auf das Schreiben.</summary>
        internal const ushort A_TLV_TAG_ARRAY_CONTAINING_PRIMITIVES = (ushort)TlvTag.ChangeParameter;
        /// <summary>Ein Tag, den das Gerät nicht kennt.</summary>
        internal const ushort A_TLV_TAG_EXT_DATA = (ushort)TlvTag.UnknownTag;
        internal const ushort A_TLV_TAG_LANGUAGE_CODE = (ushort)TlvTag.LanguageID;
        /// <summary>Quelle, auf die sich das Löschen bezieht.</summary>
        internal const ushort A_TLV_TAG_OPERATION = (ushort)TlvTag.SourceID;
        /// <summary>Der gesamte Speicher.</summary>
        internal const byte A_VALUE_READ_WRITE = (byte)ValuesSourceID.Memory_All;
    }
}
