namespace DomainModel.Exceptions
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Text;
    using ExchangeData.Enums;

    /// <summary>
    /// occurs if the <see cref="DomainModel"/> cannot handle a parameter
    /// </summary>
    public class ParameterException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterException"/> class
        /// </summary>
        /// <param name="parameterName">the name of the parameter</param>
        /// <param name="innerExp">the inner exception which points to the reason why <see cref="DomainModel"/> cannot handle the parameter </param>
        public ParameterException(DataName parameterName, Exception innerExp)
            : base(string.Empty, innerExp)
        {
            this.ParameterName = parameterName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterException"/> class
        /// </summary>
        /// <param name="parameterName">the name of the parameter</param>
        /// <param name="msg">Message to the user</param>
        /// <param name="innerExp">the inner exception which points to the reason why <see cref="DomainModel"/> cannot handle the parameter </param>
        public ParameterException(DataName parameterName, string msg, Exception innerExp)
            : base(msg, innerExp)
        {
            this.ParameterName = parameterName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterException"/> class
        /// </summary>
        /// <param name="info">the serialized info of an exception</param>
        /// <param name="context">the context of serialiaztion</param>
        protected ParameterException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads back the value stored under the same key by GetObjectData, so the key names
            // must stay identical in both places.
            this.ParameterName = (DataName)info.GetValue("ParameterName", typeof(DataName));
        }

        /// <summary>
        /// Gets the name of the parameter witch cause this exception
        /// </summary>
        public DataName ParameterName { get; private set; }

        /// <summary>
        /// Gets a class with the serialized data.
        /// </summary>
        /// <param name="info">the <see cref="SerializationInfo"/> witch holds the serialzed data</param>
        /// <param name="context">the <see cref="StreamingContext"/> of serialization</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException();
            }

            // Stored before the base call so the parameter name travels with the serialized
            // exception.
            info.AddValue("ParameterName", this.ParameterName, typeof(DataName));
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Gets the message of the exception
        /// </summary>
        public override string Message
        {
            get
            {
                // The text is built on every read; the message passed to the constructor is not
                // used here, only the inner exception's message.
                StringBuilder returnValue = new StringBuilder("Der Parameter:\n\n" + this.ParameterName + "\n\nhat zu der Ausnahme geführt:\n\n");
                // With no inner exception the message ends after the fixed German text.
                if (this.InnerException != null)
                {
                    returnValue.Append(this.InnerException.Message);
                }

                return returnValue.ToString();
            }
        }
    }
}
