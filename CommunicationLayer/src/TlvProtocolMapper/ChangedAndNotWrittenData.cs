/*
 * Holds the outcome of a parameter write. One map keeps values by data name, the other keeps the
 * exception for each name that was not written.
 */
using System;
using System.Collections.Generic;
using ExchangeData.Enums;
using ExchangeData.Objects;

namespace CommunicationLayer.TlvProtocolMapper
{
    internal sealed class ChangedAndNotWrittenData
    {
        #region attributes

        private readonly Dictionary<DataName, Data> _changedParameterByDevice;

        private readonly Dictionary<DataName, Exception> _notWriteParameterByError;

        #endregion

        #region c'tors

        internal ChangedAndNotWrittenData()
        {
            _changedParameterByDevice = new Dictionary<DataName, Data>();

            _notWriteParameterByError = new Dictionary<DataName, Exception>();
        }

        /// <summary>
        /// Stores the caller's dictionaries by reference, so later changes the caller makes show
        /// through the properties.
        /// </summary>
        internal ChangedAndNotWrittenData(
            Dictionary<DataName, Data> changedParameterByDevice,
            Dictionary<DataName, Exception> notWriteParameter)
        {
            _changedParameterByDevice = changedParameterByDevice;

            _notWriteParameterByError = notWriteParameter;
        }
        #endregion

        #region properties

        /// <summary>
        /// Returns the live dictionary, so callers can add entries; readonly only stops the field
        /// itself being reassigned.
        /// </summary>
        internal Dictionary<DataName, Exception> NotWriteParameter => _notWriteParameterByError;

        internal Dictionary<DataName, Data> ChangedParameterByDevice => _changedParameterByDevice;

        #endregion
    }
}
