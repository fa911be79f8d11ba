namespace DomainModel.Exceptions
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Text;

    /// <summary>
    /// occurs if a paremter has an improper value
    /// </summary>
    [Serializable]
    public class ParameterValueNotAllowedException : Exception
    {
        /// <summary>
        /// Gets the value which caused this exception.
        /// </summary>
        public string ValueWhichFails { get; private set; }

        /// <summary>
        /// Gets the border for minimum values
        /// </summary>
        public string MinBorder { get; private set; }

        /// <summary>
        /// Gets the border for maximum values
        /// </summary>
        public string MaxBorder { get; private set; }

        /// <summary>
        /// Gets the step size which is allowed for incrementens
        /// </summary>
        public string StepSize { get; private set; }

        /// <summary>
        /// Gets the allowed values
        /// </summary>
        public string[] AllowedValues { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterValueNotAllowedException"/> class
        /// </summary>
        public ParameterValueNotAllowedException()
        {
            // The placeholder is spelled differently here than in the other constructors, so code
            // comparing against it cannot rely on one spelling.
            this.ValueWhichFails = "Unknown Value";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterValueNotAllowedException"/> class
        /// </summary>
        /// <param name="msg">message which should be displayed to the user</param>
        public ParameterValueNotAllowedException(string msg)
            : base(msg)
        {
            this.ValueWhichFails = "Unknwon Value";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterValueNotAllowedException"/> class
        /// </summary>
        /// <param name="msg">message which should be displayed to the user</param>
        /// <param name="inner">inner exception</param>
        public ParameterValueNotAllowedException(string msg, Exception inner)
            : base(msg, inner)
        {
            this.ValueWhichFails = "Unknwon Value";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterValueNotAllowedException"/> class
        /// </summary>
        /// <param name="info">the serialized representation of the exception</param>
        /// <param name="context">the context of serzialization</param>
        protected ParameterValueNotAllowedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // GetString returns null for entries written as null, so unset borders stay null after
            // deserialization and Message picks the same branch as before.
            this.ValueWhichFails = info.GetString("ValueWhichFails");
            this.MinBorder = info.GetString("MinBorder");
            this.MaxBorder = info.GetString("MaxBorder");
            this.StepSize = info.GetString("StepSize");
            this.AllowedValues = (string[])info.GetValue("AllowedValues", typeof(string[]));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterValueNotAllowedException"/> class
        /// </summary>
        /// <param name="msg">the message which should be displayed to the user</param>
        /// <param name="valueWhichFails">the value which is not allowed</param>
        /// <param name="minBorder">the border for minimum values</param>
        /// <param name="maxBorder">the border for maximum values</param>
        public ParameterValueNotAllowedException(string msg, int valueWhichFails, int minBorder, int maxBorder)
            : base(msg)
        {
            this.ValueWhichFails = valueWhichFails.ToString();
            this.MinBorder = minBorder.ToString();
            this.MaxBorder = maxBorder.ToString();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterValueNotAllowedException"/> class
        /// </summary>
        /// <param name="msg">the message which should be displayed to the user</param>
        /// <param name="valueWhichFails">the value which is not allowed</param>
        /// <param name="minBorder">the border of minimum values</param>
        /// <param name="maxBorder">the border of maximum values</param>
        /// <param name="stepSize">the border of allowed stepsizes (from incrementing or decrementing the value)</param>
        public ParameterValueNotAllowedException(string msg, int valueWhichFails, int minBorder, int maxBorder, int stepSize)
            : base(msg)
        {
            this.ValueWhichFails = valueWhichFails.ToString();
            this.MinBorder = minBorder.ToString();
            this.MaxBorder = maxBorder.ToString();
            this.StepSize = stepSize.ToString();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterValueNotAllowedException"/> class
        /// </summary>
        /// <param name="msg">the message which should be displayed to the user</param>
        /// <param name="valueWhichFails">the value which is not allowed</param>
        /// <param name="allowedValues">tthe allowed values</param>
        public ParameterValueNotAllowedException(string msg, int valueWhichFails, int[] allowedValues)
            : base(msg)
        {
            this.ValueWhichFails = valueWhichFails.ToString();
            // Throws NullReferenceException when allowedValues is null; an empty array yields an
            // empty list in Message.
            this.AllowedValues = new string[allowedValues.Length];
            for (int i = 0; i < allowedValues.Length; i++)
            {
                this.AllowedValues[i] = allowedValues[i].ToString();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterValueNotAllowedException"/> class
        /// </summary>
        /// <param name="msg">the message which should be displayed to the user</param>
        /// <param name="valueWhichFails">the value which is not allowed</param>
        /// <param name="allowedValues">the allowed values</param>
        public ParameterValueNotAllowedException(string msg, string valueWhichFails, string[] allowedValues)
            : base(msg)
        {
            this.ValueWhichFails = valueWhichFails;
            this.AllowedValues = allowedValues;
        }

        /// <summary>
        /// Gets the message where the value which fails is displayes as well as the borders or the allowed values
        /// </summary>
        public override string Message
        {
            get
            {
                // Starts from the base message, so a parameterless construction begins with the
                // framework's default text.
                StringBuilder returnValue = new StringBuilder(base.Message);
                returnValue.Append("\n\n");
                returnValue.Append("Der Wert:\t" + this.ValueWhichFails + "\n\nkann nicht angenommen werden");

                // Both borders must be set for the range branch; StepSize alone is never shown,
                // and AllowedValues is ignored whenever both borders are present.
                if (this.MinBorder != null && this.MaxBorder != null)
                {
                    returnValue.Append(", da\n\n");
                    returnValue.Append("Minimum:\t" + this.MinBorder + "\n");
                    returnValue.Append("Maximum:\t" + this.MaxBorder + "\n");

                    if (this.StepSize != null)
                    {
                        returnValue.Append("Schrittweite:\t" + this.StepSize + "\n");
                    }

                    returnValue.Append("\nsind und der übergebene Wert nicht in diese Größen passt.");
                }
                else if (this.AllowedValues != null)
                {
                    returnValue.Append(", da\n\n");
                    for (int i = 0; i < this.AllowedValues.Length; i++)
                    {
                        // Entries are numbered from 0 in the order given.
                        returnValue.Append(i.ToString() + ":\t" + this.AllowedValues[i] + "\n");
                    }

                    returnValue.Append("\n");
                    returnValue.Append("die erlaubten Werte sind und der übergeben Wert nicht einem dieser Werte entspricht.");
                }
                else
                {
                    returnValue.Append(".");
                }

                return returnValue.ToString();
            }
        }

        /// <summary>
        /// Overwrites the <see cref="Exception.GetObjectData"/> method. This serializes the actual data
        /// </summary>
        /// <param name="info">the <see cref="SerializationInfo"/>class which holds on the serialized data</param>
        /// <param name="context">the <see cref="StreamingContext"/> for serialization</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException();
            }

            // Every field is written, even when null, so the deserializing constructor can always
            // read all five keys.
            info.AddValue("ValueWhichFails", this.ValueWhichFails);
            info.AddValue("MaxBorder", this.MaxBorder);
            info.AddValue("MinBorder", this.MinBorder);
            info.AddValue("StepSize", this.StepSize);
            info.AddValue("AllowedValues", this.AllowedValues, typeof(string[]));
            base.GetObjectData(info, context);
        }
    }
}
