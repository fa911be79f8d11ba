using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using ExchangeData.DeviceIdentity;
using TaldaLix;
using USBIOCOMLib;

namespace CommunicationLayer.Connection.Usb
{
    /// <summary>
    /// Connection-Klasse für USB-Datenverbindungen.
    /// </summary>
    sealed partial class UsbConnection : BaseConnection
    {
        #region Konstanten

        /// <summary>
        /// Maximale Datenmenge.
        /// </summary>
        private const int MaximumTransferSize = 32000;

        /// <summary>
        /// Nutzerkennung im USB-Treiber
        /// </summary>
        private const int UserId = 0x1BADBABE;

        /// <summary>
        /// Open below always uses configuration 0 and interface 0 directly rather than these
        /// constants.
        /// </summary>
        private const int ConfigurationIndex = 0; //unterstützt nur eine Konfiguration
        private const int InterfaceIndex = 0; //Index des Standard-Interfaces

        #endregion Konstanten

        #region Thesycon-USB-Treiber

        private USBIOInterface3Class _usbControlPipe;
        private USBIOInterface3Class _usbReadPipe;
        private USBIOInterface3Class _usbWritePipe;

        #endregion Thesycon-USB-Treiber

        #region Statusvariablen

        /// <summary>
        /// Lock-Objekt für die Write-Pipe.
        /// Beim Senden wird hier "reingegangen", beim OnWriteDataAvailable (Callback vom USB) ist es wieder möglich zu schreiben.
        /// </summary>
        private static readonly object LockWriteBufferAvailable = new object();

        /// <summary>
        /// Es kann nur geschrieben werden, wenn der USB-Buffer frei (verfügbar ist).
        /// </summary>
        private bool _writeBufferAvailable = true;

        /// <summary>
        /// Verbindung ist offen.
        /// </summary>
        private bool _isOpen;

        /// <summary>
        /// Verbindung wurde initialisiert mit Beschreibung(Respektive erledigen der Kommunikation mit dem USB-Treiber)
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Enthält den gesamten Deskriptor (Konfigurations-, Interface- und Endpoint-Deskriptoren)
        /// </summary>
        private UsbDeviceDescriptor _deviceDescriptor;

        /// <summary>
        /// Port-Id bzw. Port-Nummer
        /// </summary>
        private ushort _usbId;

        /// <summary>
        /// Enthält die Bytes, die über Lese-Pipe empfangen wurden.
        /// </summary>
        private byte[] _receivedBytes = new byte[0];

        /// <summary>
        /// Maximale Paketgröße der Lese-Pipe
        /// </summary>
        private ushort _maxReadPacketSize = 32;

        /// <summary>
        /// Maximale Paketgröße der Schreib-Pipe
        /// </summary>
        private ushort _maxWritePacketSize = 32;

        #endregion Statusvariablen

        #region Konstruktoren

        /// <summary>
        /// Konstruktor 
        /// </summary>
        /// <param name="source">Beschreibung der Quelle, hier z.B.: "USB1" für den USBId=1 </param>
        internal UsbConnection(string source)
            : base(source)
        {
            //source enthällt in 4. Substring die USB-Id, d.h. z.B. "USB" + Id + Pfad
            if (ushort.TryParse(source.Replace("USB", ""), out _usbId))
                _deviceDescriptor = UsbDetectFunctions.GetDeviceDescriptor(_usbId);
            else
                throw new ConnectionException(Resources.InvalidUsbPortId);

        }

        /// <summary>
        /// Konstruktor 
        /// </summary>
        /// <param name="usbId">Port-Id des Geräts</param>
        /// <param name="deviceDescriptor">Gerätedeskriptor des Geräts</param>
        internal UsbConnection(ushort usbId, UsbDeviceDescriptor deviceDescriptor)
            : base(usbId.ToString())
        {
            _usbId = usbId;
            _deviceDescriptor = deviceDescriptor;
        }

        /// <summary>
        /// Enthält den USB-Pfad des Geräts
        /// </summary>
        internal string Path => _deviceDescriptor != null && !string.IsNullOrEmpty(_deviceDescriptor.Path) ? _deviceDescriptor.Path : string.Empty;

        #endregion Konstruktoren

        #region Datenkommunikation mittels Thesycon's USB-Treibers

        /// <summary>
        /// Öffnen der Pipes über USB-Treiber und starten der Kommunikation
        /// </summary>
        internal override void Open()
        {
            try
            {
                // A second Open on an open connection only logs, so repeated calls are harmless.
                if (!_isOpen)
                {
                    #region USB-Pipes initialisieren

                    if (!_isInitialized)
                    {
                        InitializeUsbConnection();
                    }

                    //Lese-Pipe öffnen, zuweisen und Lesevorgang aktivieren
                    int tmpResult;
                    _usbReadPipe.OpenDevice(_usbId, out tmpResult);
                    if (tmpResult != 0)
                    {
                        throw new ConnectionException(Resources.OpenUsbReadPipeFailed + " " + _usbReadPipe.ErrorText(tmpResult));
                    }

                    // Requires at least one configuration with one interface that has read and
                    // write endpoints; otherwise the indexing throws and is wrapped as
                    // ConnectionException.
                    byte readEndpointAddress = _deviceDescriptor.ConfigurationDescriptors[0].Interfaces[0].ReadEndpoint.Address;
                    _usbReadPipe.Bind(readEndpointAddress, out tmpResult);
                    if (tmpResult != 0)
                    {
                        throw new ConnectionException(Resources.BindUsbReadPipeToEndpointFailed + " " + _usbReadPipe.ErrorText(tmpResult));
                    }

                    _maxReadPacketSize = _deviceDescriptor.ConfigurationDescriptors[0].Interfaces[0].ReadEndpoint.MaxPacketSize;
                    // Buffer count is derived from the packet size, e.g. 32000 / 64 = 500 buffers;
                    // a MaxPacketSize of 0 would divide by zero.
                    _usbReadPipe.StartReading(_maxReadPacketSize, MaximumTransferSize / _maxReadPacketSize, 5, out tmpResult);
                    if (tmpResult != 0)
                    {
                        throw new ConnectionException(Resources.StartReadingOnUsbReadPipeFailed + " " + _usbReadPipe.ErrorText(tmpResult));
                    }
                    //Schreib-Pipe öffnen, zuweisen und Schreibvorgang aktivieren
                    _usbWritePipe.OpenDevice(_usbId, out tmpResult);
                    if (tmpResult != 0)
                    {
                        throw new ConnectionException(Resources.OpenUsbWritePipeFailed + " " + _usbWritePipe.ErrorText(tmpResult));
                    }

                    byte writeEndpointAddress = _deviceDescriptor.ConfigurationDescriptors[0].Interfaces[0].WriteEndpoint.Address;
                    _usbWritePipe.Bind(writeEndpointAddress, out tmpResult);
                    if (tmpResult != 0)
                    {
                        throw new ConnectionException(Resources.BindUsbWritePipeToEndpointFailed + " " + _usbWritePipe.ErrorText(tmpResult));
                    }

                    _maxWritePacketSize = _deviceDescriptor.ConfigurationDescriptors[0].Interfaces[0].WriteEndpoint.MaxPacketSize;
                    _usbWritePipe.StartWriting(
                        _maxWritePacketSize,
                        MaximumTransferSize / _maxWritePacketSize,
                        5,
                        1,
                        out tmpResult);
                    if (tmpResult != 0)
                    {
                        throw new ConnectionException(Resources.StartWritingOnUsbWritePipeFailed + " " + _usbWritePipe.ErrorText(tmpResult));
                    }

                    #endregion USB-Pipes initialisieren

                    // Set only after both pipes are opened, bound and started; any failure before
                    // leaves the connection marked closed.
                    _isOpen = true;
                    Log.Info("USB-Verbindung  " + Path + " geöffnet.");
                }
                else
                {
                    Log.Info("USB-Verbindung " + Path + " ist bereits geöffnet.");
                }
            }
            catch (ConnectionException ce)
            {
                Log.Error("Verbindungsfehler beim Öffnen der USB-Verbindung " + Path + "!\n ExceptionMessage: " + ce.Message + "\n StackTrace: " + ce.StackTrace);
                throw;
            }
            catch (Exception ex)
            {
                Log.Error("Allg. Fehler beim Öffnen der USB-Verbindung " + Path + "!\n ExceptionMessage: " + ex.Message + "\n StackTrace: " + ex.StackTrace);
                // Non-connection errors are wrapped so callers only need to catch
                // ConnectionException.
                throw new ConnectionException(Resources.OpenUsbConnectionFailed, ex);
            }
        }

        /// <summary>
        /// Verbindungsstatus
        /// </summary>
        internal override bool IsOpen => _isOpen;

        /// <summary>
        /// Senden von Datensätzen auf den USB-Treiber
        /// </summary>
        /// <param name="data">Übermittlungsdaten</param>
        internal override void Send(byte[] data)
        {
            try
            {
                // Send opens on demand, so an Open failure surfaces as a send error.
                if (!IsOpen)
                {
                    Open();
                }
                //Wenn die zu übermittelnde Datenmenge kleiner ist als die WritePacketSize, dann Dekapsulierung nicht nötig
                if (data.Length < _maxWritePacketSize)
                {
                    WriteData(data);
                }
                else //weitere Paketbildung nötig, wenn Datensatz größer als die maximale Übertragungsmenge
                {
                    var dataPackets = data.Split(_maxWritePacketSize).ToList();
                    //Ein Nullpaket anfügen, wenn das letzte Fragment genau der MaximumPacketSize vom USB-Treiber entspricht
                    if (dataPackets[dataPackets.Count - 1].Length == _maxWritePacketSize)
                    {
                        dataPackets.Add(new byte[] { });
                    }
                    foreach (var tmpData in dataPackets)
                    {
                        WriteData(tmpData);
                    }
                }
            }
            catch (ConnectionException ce)
            {
                // Frees the write flag on failure so the next Send is not stuck waiting for a
                // completion that will never come.
                lock (LockWriteBufferAvailable)
                {
                    _writeBufferAvailable = true;
                }
                Log.Error("Verbindungsfehler beim Daten senden auf WritePipe " + Path + "!\n ExceptionMessage: " + ce.Message + "\n StackTrace: " + ce.StackTrace);
                throw;
            }
            catch (Exception ex)
            {
                lock (LockWriteBufferAvailable)
                {
                    _writeBufferAvailable = true;
                }
                Log.Error("Allg. Fehler beim Daten senden auf WritePipe " + Path + "!\n ExceptionMessage: " + ex.Message + "\n StackTrace: " + ex.StackTrace);
                throw new ConnectionException(Resources.SendDataOnUsbWritePipeFailed, ex);
            }
        }

        /// <summary>
        /// Waits until the previous write has been confirmed, so only one write is in flight at a
        /// time.
        /// </summary>
        private void WriteData(byte[] tmpData)
        {
            const int maximumWriteAttempts = 200;
            // Up to 200 tries with a 1 ms pause each, about 200 ms, before giving up waiting.
            for (int tmpWdaCounter = maximumWriteAttempts; tmpWdaCounter > 0;)
            {
                lock (LockWriteBufferAvailable)
                {
                    if (_writeBufferAvailable)
                    {
                        // Claims the buffer inside the lock; the completion handler sets it back
                        // to true.
                        _writeBufferAvailable = false;
                        break;
                    }
                    tmpWdaCounter--;
                    Thread.Sleep(1);
                    if (tmpWdaCounter == 0) //wenn das 200 Mal nicht funktioniert hat dann reagiert der Datenendpunkt nicht und dann sperren wir
                    {
                        lock (LockWriteBufferAvailable)
                        {
                            _writeBufferAvailable = false;
                        }
                    }
                }
            }
            //IUsbWrite.WriteData(ref Array, UserID, out ActualBytes)
            Array tmpArray = tmpData;
            // UserId tags the write so its completion can be told apart from others.
            _usbWritePipe.WriteData(ref tmpArray, UserId, out int tmpResult);
            if (tmpResult != 0)
            {
                throw new ConnectionException(Resources.SendDataOnUsbWritePipeFailed + " " + _usbWritePipe.ErrorText(tmpResult));
            }
        }

        /// <summary>
        /// Verbindungstyp
        /// </summary>
        internal override ConnectionType Type => ConnectionType.USB;

        /// <summary>
        /// Verarbeitung des WriteDataAvailable Ereignises
        /// </summary>
        /// <param name="obj"></param>
        private void UsbWritePipeWriteStatusAvailable(object obj)
        {
            //IUsbWrite.GetWriteStatus(out BytesTransferred, out Result)
            _usbWritePipe.GetWriteStatus(out int tmpBytesTransferred, out int tmpResult);
            // Only a completion carrying this connection's UserId frees the write buffer; others
            // are just logged.
            if (tmpBytesTransferred == UserId)
            {
                if (tmpResult != 0)
                {
                    // Thrown on the driver callback's thread; the buffer stays claimed until a
                    // Send error resets it.
                    throw new ConnectionException(Resources.GetUsbWriteStatusFailed + " " + _usbWritePipe.ErrorText(tmpResult));
                }
                //Freischalten für nächsten Schreibvorgang
                lock (LockWriteBufferAvailable)
                {
                    _writeBufferAvailable = true;
                }
            }
            else
            {
                Log.Info("UserId (" + UserId.ToString("X2") + ") nicht mit zurück gegebener UserId (" + tmpBytesTransferred.ToString("X2") + ") identisch, es handelt sich um ein anderes WriteData-Available Ereignis.");
            }
        }

        /// <summary>
        /// Verarbeitung des ReadPipeIsComplete Ereignises
        /// </summary>
        /// <param name="obj"></param>
        private void UsbReadPipeReadComplete(object obj)
        {
            bool dataComplete = false;
            try
            {
                //Buffer erzeugen
                Array temp = Array.CreateInstance(typeof(byte), _maxReadPacketSize);
                //IUsbRead.ReadData(ref Array, out BytesTransferred, out Result)
                _usbReadPipe.ReadData(ref temp, out int tmpBytesTransferred, out int tmpResult);
                if (tmpResult != 0)
                {
                    throw new ConnectionException(Resources.ReadDataOnUsbReadPipeFailed + " " + _usbReadPipe.ErrorText(tmpResult));
                }

                //neuen Datensatz anlegen...
                byte[] newReceivedBytes = new byte[_receivedBytes.Length + tmpBytesTransferred];
                //alte Bytes in neuen Datensatz schreiben
                if (_receivedBytes.Length != 0)
                {
                    Buffer.BlockCopy(_receivedBytes, 0, newReceivedBytes, 0, _receivedBytes.Length);
                }
                //neue Bytes in neuen Datensatz schreiben
                Buffer.BlockCopy(temp, 0, newReceivedBytes, _receivedBytes.Length, tmpBytesTransferred);
                //alten Datensatz durch neuen ersetzen
                _receivedBytes = newReceivedBytes;

                //Prüfen, ob das Paket kleiner ist als die isochronous-Packetsize. Wenn es kleiner ist ist das Paket abgeschlossen.
                if (tmpBytesTransferred < _maxReadPacketSize)
                {
                    dataComplete = true;
                }
            }
            catch (ConnectionException ce)
            {
                Log.Error("Verbindungsfehler beim Daten lesen auf ReadPipe: " + Path + "!\n ExceptionMessage: " + ce.Message + "\n StackTrace: " + ce.StackTrace);
                throw;
            }
            catch (Exception ex)
            {
                Log.Error("Allg. Fehler beim Daten lesen auf ReadPipe " + Path + "!\n ExceptionMessage: " + ex.Message + "\n StackTrace: " + ex.StackTrace);
                throw new ConnectionException(Resources.ReadDataOnUsbReadPipeFailed, ex);
            }

            //Wenn die Datenmenge hier vollständig sind können die Daten zum Protokoll-Stack weitergeleitet werden
            if (dataComplete)
            {
                //Den kompletten Datensatz weiter an die Firmware adaptieren
                OnDataRead(_receivedBytes);

                //für den nächsten Vorgang Puffer wieder zurücksetzen
                _receivedBytes = new byte[] { };
            }
        }

        #endregion Datenkommunikation mittels Thesycon's USB-Treibers

        internal UsbDeviceDescriptor DeviceDescriptor => _deviceDescriptor;
    }
}
