/*
 * Sends one TLV message as a single packet and repeats it when no receipt arrives. After two
 * failed attempts it cancels the session with a no-receipt error.
 */
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using TLV;

namespace CommunicationLayer.TlvTransport
{
    /// <summary>
    /// Not thread safe.
    /// </summary>
    internal sealed class NormalDataSendSession : BaseDataSendSession
    {
        /// <summary>
        /// Start sets the budget to 2 and each send takes one, so after a second failed receipt the
        /// next call finds 0, cancels and restores 2.
        /// </summary>
        private short _resends;

        internal NormalDataSendSession(ISession transportSession, TlvComplex tlvDataToSend) : base(transportSession, tlvDataToSend) { }

        internal override void Start()
        {
            _resends = 2;
            SendTlvData();
        }

        /// <summary>
        /// A positive receipt needs no action; only failures trigger another send.
        /// </summary>
        internal override void GetReceipt(bool success)
        {
            if (!success)
            {
                Log.Debug("Auf TLV-Nachricht folgte keine Empfangsbestätigung.");
                SendTlvData();
            }
        }

        internal override void Close() { }

        private void SendTlvData()
        {
            if (_resends > 0)
            {
                _resends--;
                Send(TlvDataToSend);
            }
            else
            {
                Log.Debug("Es wurde keine Empfangsbestätigung vom Gerät erhalten.");
                _resends = 2;
                CancelSendSession(new TlvTransporterException(Resources.TlvNoReceipt));
            }
        }
    }
}
