/*
 * Defines two serializable exception types for TLV handling. TlvDataSerializerException derives
 * from TlvProtocolMapperException, so a catch for the mapper exception also catches serializer
 * failures. Both offer the usual message, inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace ExchangeData.TLV
{
    [Serializable]
    public class TlvDataSerializerException : TlvProtocolMapperException
    {
        public TlvDataSerializerException()
        {
        }

        public TlvDataSerializerException(string message) : base(message)
        {
        }

        public TlvDataSerializerException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Chains through the mapper's constructor to Exception, which restores the message and
        /// inner exception from info.
        /// </summary>
        protected TlvDataSerializerException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class TlvProtocolMapperException : Exception
    {
        public TlvProtocolMapperException()
        {
        }

        public TlvProtocolMapperException(string message) : base(message)
        {
        }

        public TlvProtocolMapperException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Hands info and context straight to Exception.
        /// </summary>
        public TlvProtocolMapperException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
