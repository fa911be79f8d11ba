/*
 * Holds the outcome of a parameter read. One map keeps the values read, keyed by data name; the
 * other keeps the exception for each name that could not be read.
 */
using System;
using System.Collections.Generic;
using ExchangeData.Enums;
using ExchangeData.Objects;

namespace CommunicationLayer.TlvProtocolMapper
{
    internal sealed class ReadAndNotReadData
    {
        #region attributes

        private readonly Dictionary<DataName, Data> _readParameter;

        private readonly Dictionary<DataName, Exception> _notReadParameter;

        #endregion

        #region c'tors

        internal ReadAndNotReadData()
        {
            _readParameter = new Dictionary<DataName, Data>();

            _notReadParameter = new Dictionary<DataName, Exception>();
        }

        /// <summary>
        /// Keeps the passed dictionaries by reference, not copies; null arguments are stored as
        /// they are.
        /// </summary>
        internal ReadAndNotReadData(
            Dictionary<DataName, Data> readParameter,
            Dictionary<DataName, Exception> notReadParameter)
        {
            _readParameter = readParameter;

            _notReadParameter = notReadParameter;
        }
        #endregion

        #region properties

        /// <summary>
        /// Both properties return the live dictionaries, so entries added here stay in this object.
        /// </summary>
        internal Dictionary<DataName, Exception> NotReadParameter => _notReadParameter;

        internal Dictionary<DataName, Data> ReadParameter => _readParameter;

        #endregion
    }
}
