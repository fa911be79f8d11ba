using System;
using System.Collections.Generic;

using ExchangeData.Enums;
using ExchangeData.Objects;

namespace CommunicationLayer.CommunicationInterface
{
    /// <summary>
    /// This class provides the read values for an event.
    /// NotReadParameters are the parameters which could not be read (e.g. because
    /// a device only supported a particular amount of parameters).
    /// </summary>
    public sealed class ReadParameterEventArgs:EventArgs
    {
        #region private attributes

        //noinspection UseObjectOrCollectionInitializer
        private readonly Dictionary<DataName, Data> _datas;
        /// <summary>
        /// Each parameter that could not be read is paired with the exception that caused it.
        /// </summary>
        private readonly Dictionary<DataName, Exception> _notReadParameter;
        #endregion

        #region public operators
        #endregion

        #region public attributes
        /// <summary>
        /// Retrieves the read <see cref="Data"/> objects.
        /// </summary>
        public Dictionary<DataName, Data> Datas
        {
            get { return _datas; }
        }

        /// <summary>
        /// Retrieves the parameters which could not be read(e.g. because
        /// a device only supported a particular amount of parameters).
        /// </summary>
        public Dictionary<DataName, Exception> NotReadParameter
        {
            get { return _notReadParameter; }
        }
        #endregion

        #region public operations
        #endregion

        #region internal operations
        #endregion

        #region private operations

        #endregion

        #region internal members
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="datas">The read parameters.</param>
        /// <param name="notReadParameter">The parameters which could not be read.</param>
        public ReadParameterEventArgs(Dictionary<DataName, Data> datas, Dictionary<DataName, Exception> notReadParameter)
        {
            // The dictionaries are stored as given and not copied, so a subscriber that changes
            // them changes the shared instance.
            _datas = datas;
            _notReadParameter = notReadParameter;
        }
        #endregion
    }
}
