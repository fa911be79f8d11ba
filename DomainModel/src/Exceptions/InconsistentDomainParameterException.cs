namespace DomainModel.Exceptions
{
    using System;
    using System.Collections.Generic;
    using ExchangeData.Enums;
    using ExchangeData.Objects;

    /// <summary>
    /// Represents the exception which occurs if the group contains parameters which are not allowed by the requested devie firmware or the parameter depedencies can't be solved
    /// </summary>
    public class InconsistentDomainParameterException : Exception
    {
        /// <summary>
        /// holds on the inconsistent input from the user
        /// </summary>
        private Dictionary<DataName, Data> _allParameter;

        /// <summary>
        /// holds on those parameter which cannot be handeled by the requested device firmware or errors due to the parameter dependencies which cannot be solved
        /// </summary>
        private DataName[] _parameterWhichDependenciesCannotBeSolved;

        /// <summary>
        /// Initializes a new instance of the <see cref="InconsistentDomainParameterException"/> class.
        /// </summary>
        /// <param name="allParameter">Complete input from the user</param>
        /// <param name="parameterWhichDependenciesCouldntBeSolved">Parameter which are not allowed by the device firmware or their dependencies cannot be solved</param>
        public InconsistentDomainParameterException(Dictionary<DataName, Data> allParameter, DataName[] parameterWhichDependenciesCouldntBeSolved)
        {
            // The references are kept as given, so later changes by the caller to the dictionary
            // or array show through these properties.
            this._allParameter = allParameter;
            this._parameterWhichDependenciesCannotBeSolved = parameterWhichDependenciesCouldntBeSolved;
        }

        /// <summary>
        /// Gets the whole user input
        /// </summary>
        public Dictionary<DataName, Data> Parameter
        {
            get
            {
                return this._allParameter;
            }
        }

        /// <summary>
        /// Gets those parameter which are not allowed by the device firmware or the dependencies cannot be solved
        /// </summary>
        public DataName[] UnsolvedParameter
        {
            get
            {
                // May be null when the caller passed null; no copy or check is made.
                return this._parameterWhichDependenciesCannotBeSolved;
            }
        }
    }
}
