using System.Collections.Generic;

using TLV;

namespace CommunicationLayer.CommunicationInterface
{
    /// <summary>
    /// Inherits from debug event args and adds the parsed tlv objects.
    /// Is only provided by tlv connections (Ethernet).
    /// </summary>
    public sealed class TlvDebugEventArgs : DebugEventArgs
    {
        #region private attributes
        /// <summary>
        /// The parsed objects sit next to the raw bytes that the base DebugEventArgs holds.
        /// </summary>
        private List<ITlvObject> _tlvObjects;
        #endregion

        #region public operators
        #endregion

        #region public attributes
        /// <summary>
        /// The parsed tlv objects of the debug data.
        /// </summary>
        public List<ITlvObject> TlvObjects => _tlvObjects;
        #endregion

        #region public operations
        #endregion

        #region private operations
        #endregion

        #region internal members
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="debugData">Debug data send.</param>
        /// <param name="tlvObjects">The parsed tlv objects of the debug data.</param>
        public TlvDebugEventArgs(byte[] debugData, List<ITlvObject> tlvObjects)
            : base(debugData)
        {
            // The list is kept by reference and may be null if the caller passes null.
            _tlvObjects = tlvObjects;
        }
        #endregion

    }


}
