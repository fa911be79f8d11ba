using System;
using System.Collections.Generic;

using ExchangeData.Enums;
using ExchangeData.Objects;

namespace CommunicationLayer.CommunicationInterface
{
    /// <summary>
    /// Delivers information for Event ReadRtm
    /// </summary>
    public sealed class ReadRtmEventArgs:EventArgs
    {
        #region private attributes

        //noinspection UseObjectOrCollectionInitializer
        private readonly Dictionary<DataName, Data> _datas;
        /// <summary>
        /// Each realtime parameter that was not read is paired with the exception that caused it.
        /// </summary>
        private readonly Dictionary<DataName, Exception> _notReadRtmParameter;
        #endregion

        #region public constructors
        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="datas">The read realtime parameters.</param>
        /// <param name="notReadRtmParameter">The realtime parameters which could not be read.</param>
        public ReadRtmEventArgs(Dictionary<DataName, Data> datas, Dictionary<DataName, Exception> notReadRtmParameter)
        {
            // The dictionaries are stored as given and not copied.
            _datas = datas;
            _notReadRtmParameter = notReadRtmParameter;
        }
        #endregion

        #region public operations

        /// <summary>
        /// Retrieves the read <see cref="Data"/> objects.
        /// </summary>
        public Dictionary<DataName, Data> Datas { get { return _datas; } }

        /// <summary>
        /// Retrieves the parameters which could not be read(e.g. because
        /// a device only supported a particular amount of parameters).
        /// </summary>
        public Dictionary<DataName, Exception> NotReadRtmParameter { get { return _notReadRtmParameter; } }
        #endregion
    }
}
