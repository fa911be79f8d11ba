/*
 * A serializable exception type with no members of its own, offering the usual constructors for a
 * message and an inner cause.
 */
using System;

namespace DeviceLogs
{
    [Serializable]
    public class LogInterpretException : Exception
    {
        public LogInterpretException()
        { }

        public LogInterpretException(string message) : base(message)
        { }

        public LogInterpretException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Rebuilds the exception from serialized data; the base constructor restores the fields
        /// that Exception stores.
        /// </summary>
        protected LogInterpretException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {}
    }
}
