using System;
using System.Collections.Generic;

using ExchangeData.Enums;
using ExchangeData.Objects;

namespace CommunicationLayer.CommunicationInterface
{
    /// <summary>
    /// This class provides information for an event after sending device parameters.
    /// </summary>
    public sealed class SentParameterEventArgs:EventArgs
    {
        /// <summary>
        /// Success covers only whether the device accepted the send. Individual failures are listed
        /// in NotSentParameter.
        /// </summary>
        private readonly bool _success;
        /// <summary>
        /// When the device gives no message this may be empty.
        /// </summary>
        private readonly string _errorMessage;
        /// <summary>
        /// These values are the ones the device reports back after the write, which may not match
        /// what was requested.
        /// </summary>
        private readonly Dictionary<DataName, Data> _parameterChangedByDevice;
        private readonly Dictionary<DataName, Exception> _notSentParameter;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="success">Shows if sending parameter was accepted by device.</param>
        /// <param name="parameterChangedByDevice">Shows changed parameters.</param>
        /// <param name="notSentParameter">Parameter which where not sent.</param>
        /// <param name="errorMessageFromDevice">Error message from device (if empty, no error message is available).</param>
        public SentParameterEventArgs(bool success, Dictionary<DataName, Data> parameterChangedByDevice,
            Dictionary<DataName, Exception> notSentParameter, string errorMessageFromDevice = null)
        {
            _success = success;
            _parameterChangedByDevice = parameterChangedByDevice;
            _notSentParameter = notSentParameter;
            _errorMessage = errorMessageFromDevice;
        }

        /// <summary>
        /// Shows if sending parameter was accepted by device. This is not needed by REHADAT-APP, but might be 
        /// useful in applications using the communication layer directly (e.g. for TREND.vent update).
        /// </summary>
        public bool Success { get { return _success; } }
        /// <summary>
        /// Shows error message from device (doesn't always need to be filled!).
        /// </summary>
        public string ErrorMessage { get { return _errorMessage; } }
        /// <summary>
        /// Shows changed parameters.
        /// </summary>
        public Dictionary<DataName, Data> ParameterChangedByDevice { get { return _parameterChangedByDevice; } }
        /// <summary>
        /// Parameter which where not sent.
        /// </summary>
        public Dictionary<DataName, Exception> NotSentParameter { get { return _notSentParameter; } }
    }
}
