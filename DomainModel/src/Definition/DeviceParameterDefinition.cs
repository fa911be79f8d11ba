namespace DomainModel.Definition
{
    using System.Collections.Generic;
    using DomainModel.Parameter;
    using ExchangeData.Enums;

    /// <summary>
    /// contains the definitions for a device which behaves like a firmware
    /// </summary>
    internal class DeviceParameterDefinition
    {
        internal DeviceParameterDefinition()
        {
            this.ParameterDefinition = new Dictionary<DataName, BaseParameter>();
        }

        /// <summary>
        /// Gets the parameter definition of this firmware
        /// </summary>
        internal Dictionary<DataName, BaseParameter> ParameterDefinition { get; }

        /// <summary>
        /// Adds a new parameter to the <see cref="ParameterDefinition"/>
        /// </summary>
        /// <param name="key">the dataname</param>
        /// <param name="parameter">the <see cref="BaseParameter"/> definition of the
        /// dataname</param>
        internal void AddParameter(DataName key, BaseParameter parameter)
        {
            // Dictionary.Add throws ArgumentException on a duplicate DataName, so a firmware node
            // may define each parameter only once.
            this.ParameterDefinition.Add(key, parameter);
        }
    }
}
