namespace DomainModel.Events
{
    using System.Collections.Generic;
    using ExchangeData.Enums;
    using ExchangeData.Objects;

    /// <summary>
    /// EventArgs witch are used by the <see cref="DomainModel.ParameterChanged"/> event
    /// </summary>
    public class ParameterChangedFullInfoEventArgs : ParameterChangedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterChangedFullInfoEventArgs"/> class
        /// </summary>
        /// <param name="newParameterValues">the parameter which changed</param>
        /// <param name="oldParameterValues">the parameter which were changed</param>
        /// <param name="senderId">the sender id</param>
        public ParameterChangedFullInfoEventArgs(Dictionary<DataName, Data> newParameterValues, Dictionary<DataName, Data> oldParameterValues, uint senderId)
            : base(newParameterValues)
        {
            // Unlike the new values, the old values are not copied, so the caller's dictionary is
            // exposed as is.
            this.OldParameterValues = oldParameterValues;
            this.SenderId = senderId;
        }

        /// <summary>
        /// Gets the sender Id
        /// </summary>
        public uint SenderId { get; private set; }

        /// <summary>
        /// Gets the old parameter values
        /// </summary>
        public Dictionary<DataName, Data> OldParameterValues { get; private set; }
    }
}
