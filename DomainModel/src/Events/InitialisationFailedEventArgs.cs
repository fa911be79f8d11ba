namespace DomainModel.Events
{
    using System.Collections.Generic;
    using ExchangeData.Enums;
    using ExchangeData.Objects;

    /// <summary>
    /// EventArgs for the <see cref="DomainModel.InitialisiationFiled"/> event
    /// </summary>
    public class InitialisationFailedEventArgs : ParameterChangedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InitialisationFailedEventArgs"/> class.
        /// </summary>
        /// <param name="initialisedParameter">the intialised paramter</param>
        /// <param name="failedParameter">the parameter which initialisation failed</param>
        public InitialisationFailedEventArgs(Dictionary<DataName, Data> initialisedParameter, List<DataName> failedParameter)
            : base(initialisedParameter)
        {
            // Copied so later changes to the caller's list do not alter the event data.
            this.FailedInitialisation = new List<DataName>(failedParameter);
        }

        /// <summary>
        /// Gets the parameter which initialisation failed
        /// </summary>
        public List<DataName> FailedInitialisation { get; }
    }
}
