using System;


using Microsoft.Win32.SafeHandles;

using TLV;

namespace CommunicationLayer.TlvTransport
{
    internal interface ISession
    {
        /// <summary>
        /// Tags identify the answer and request commands of this session.
        /// </summary>
        ushort AnswerCommandTag { get; }
        ushort RequestCommandTag { get; }
        /// <summary>
        /// Sends one complex TLV object over the session.
        /// </summary>
        void Send(TlvComplex tlvComplex);

        /// <summary>
        ///  Gives TlvTransceiver an exception from the connection layer.
        /// </summary>
        /// <param name="exception">The exception from the connection.</param>
        void InterruptSession(Exception exception);
    }
}
