/*
 * An exception type that passes an optional message and inner exception straight to its Exception
 * base, plus a constructor for deserialization.
 */
using System;

namespace DomainModel.Exceptions
{
    public class ParameterChangeException : Exception
    {
        public ParameterChangeException()
        {
        }

        public ParameterChangeException(string message) : base(message)
        {
        }

        public ParameterChangeException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from SerializationInfo during deserialization by passing it to
        /// the base constructor.
        /// </summary>
        protected ParameterChangeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
