namespace DomainModel.Events
{
    using System;
    using System.Collections.Generic;
    using ExchangeData.Enums;
    using ExchangeData.Objects;

    /// <summary>
    /// EventArgs witch are used by the <see cref="DomainModel.ParameterChanged"/> event
    /// </summary>
    public class ParameterChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterChangedEventArgs"/> class
        /// </summary>
        /// <param name="newParameterValues">the parameter which the setter was used with</param>
        public ParameterChangedEventArgs(Dictionary<DataName, Data> newParameterValues)
        {
            // Shallow copy: the dictionary is new, but the Data objects are shared with the
            // caller.
            this.NewParameterValues = new Dictionary<DataName, Data>(newParameterValues);
        }

        /// <summary>
        /// Gets the new parameter values
        /// </summary>
        public Dictionary<DataName, Data> NewParameterValues { get; private set; }
    }
}
