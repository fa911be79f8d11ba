using System;
using System.Reflection;
using System.Threading;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using TaldaLix;
using log4net;

namespace CommunicationLayer.Connection
{
    /// <summary>
    /// Basisklasse aller zur Quateno-Kommunikation verwendeten Verbindungen
    /// </summary>
    abstract class BaseConnection
    {
        #region Log

        protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Log

        #region properties

        /// <summary>
        /// Statusflag, ob die Verbindung offen ist.
        /// </summary>
        abstract internal bool IsOpen { get; }

        /// <summary>
        /// Detailierter Quell-Pfad, von dem diese Verbindung Daten erhält.
        /// </summary>
        internal virtual string Source { get; }

        /// <summary>
        /// Typ der Verbindung
        /// </summary>
        abstract internal ExchangeData.DeviceIdentity.ConnectionType Type { get; }

        #endregion properties

        #region events

        /// <summary>
        /// Event als Zeichen, dass Daten gelesen wurden
        /// </summary>
        internal event EventHandler<ReadDataEventArgs> Read;

        /// <summary>
        /// Event als Zeichen, dass die Verbindung verloren gegangen ist.
        /// </summary>
        internal event EventHandler ConnectionLost;

        #endregion events

        #region Konstruktor

        /// <summary>
        /// Basis-Konstruktor
        /// </summary>
        protected BaseConnection(string source)
        {
            // Source is only used in log text here; derived classes may override it.
            Source = source;
        }

        #endregion Konstruktor

        #region Verbindungsansteuerung

        /// <summary>
        /// Öffnet die Verbindung zum Kommunikationspartner
        /// </summary>
        abstract internal void Open();

        /// <summary>
        /// Schließt eine aktive Verbindung zum Kommunikationspartner
        /// </summary>
        abstract internal void Close();

        /// <summary>
        /// Resetet die Verbindung zum Kommunikationspartner
        /// </summary>
        abstract internal void Reset();

        #endregion Verbindungsansteuerung

        #region Datenkommunikation

        /// <summary>
        /// Sendet ein Paket von Bytes zum Kommunikationspartner
        /// </summary>
        /// <param name="data">Zu sendendes Datenpaket</param>
        abstract internal void Send(byte[] data);

        /// <summary>
        /// Behandelt neu empfangene Daten
        /// </summary>
        protected void OnDataRead(byte[] data)
        {
            // Raised synchronously on the caller's thread, so a slow subscriber delays further
            // reading.
            Read.Raise(this, new ReadDataEventArgs(data));
        }

        #endregion Datenkommunikation

        #region Verbindungsfehlerbehandlung

        /// <summary>
        /// Behandelt den Vorgang, wenn die Verbindung verloren gegangen ist.
        /// </summary>
        protected void OnConnectionLost()
        {
            // Runs on the thread that detected the loss; the retries below block that thread for
            // at least 10 ms per attempt before subscribers hear of it.
            Log.Warn("Die Verbindung ist verloren gegangen. Quelle:" + Source);

            // Closes once before the loop so the first Open in the loop starts from a released
            // state, even if it throws.
            Close();

            const int maximumReconnectTries = 3;
            // Three close-wait-open cycles; if Open throws, the exception leaves this method and
            // ConnectionLost is not raised.
            for (var i = 0; i < maximumReconnectTries; i++)
            {
                Close();
                Thread.Sleep(10);
                Open();
                // IsOpen is checked rather than relying on Open's return, since Open may log and
                // return without having opened.
                if (IsOpen)
                {
                    Log.Info("Verbindung konnte wieder hergestellt werden. Quelle:" + Source);
                    return;
                }
            }

            // Only raised after all reconnect attempts failed; a successful retry returns early
            // and subscribers never learn of the interruption.
            if (ConnectionLost != null)
                ConnectionLost(this, null);
        }

        #endregion Verbindungsfehlerbehandlung
    }
}
