/*
 * Opens the USB device on a control pipe, adds the interface and sets the configuration, then
 * creates the read and write pipe objects with their completion handlers, and tears all of this
 * down again on Close. Each driver call reports through an out status where any nonzero value is a
 * failure, which becomes a ConnectionException carrying the driver's error text. Two flags shared
 * with the rest of the class steer teardown: _isOpen guards the read and write pipes,
 * _isInitialized the control pipe and the handlers. Reset is simply Close followed by Open.
 */
using System;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using USBIOCOMLib;

namespace CommunicationLayer.Connection.Usb
{
    /// <summary>
    /// Set-up and shut-down of the pipes of the USB driver.
    /// </summary>
    sealed partial class UsbConnection
    {
        /// <summary>
        /// Konfiguriert das Gerät über die Default-Control-Pipe und legt die Lese- und Schreib-Pipe an.
        /// </summary>
        private void InitializeUsbConnection()
        {
            try
            {
                // Reused for every driver status; each call overwrites it, so it is checked right
                // after the call that set it.
                int tmpResult;
                _usbControlPipe = new USBIOInterface3Class();
                _usbControlPipe.OpenDevice(_usbId, out tmpResult);
                if (tmpResult != 0)
                {
                    throw new ConnectionException(Resources.InitializeUsbDefaultControlPipeFailed + " " + _usbControlPipe.ErrorText(tmpResult));
                }

                _usbControlPipe.AddInterface(InterfaceIndex, 0, MaximumTransferSize, out tmpResult);
                if (tmpResult != 0)
                {
                    throw new ConnectionException(Resources.AddUsbInterfaceToDefaultControlPipeFailed + " " + _usbControlPipe.ErrorText(tmpResult));
                }

                _usbControlPipe.SetConfiguration(ConfigurationIndex, out tmpResult);
                if (tmpResult != 0)
                {
                    throw new ConnectionException(Resources.SetUsbConfigurationToDefaultControlPipeFailed + " " + _usbControlPipe.ErrorText(tmpResult));
                }

                _usbReadPipe = new USBIOInterface3Class();
                // The handlers attached here are detached in Close's _isInitialized branch, so
                // both places must change together.
                _usbReadPipe.ReadComplete += UsbReadPipeReadComplete;

                _usbWritePipe = new USBIOInterface3Class();
                _usbWritePipe.WriteStatusAvailable += UsbWritePipeWriteStatusAvailable;

                // Set only after all three control-pipe steps succeeded; if any of them throws,
                // the flag stays false and Close skips unconfiguring the device.
                _isInitialized = true;
            }
            catch (ConnectionException)
            {
                // Rethrown unchanged so the messages built above are not wrapped again by the
                // general handler below.
                throw;
            }
            catch (Exception ex)
            {
                throw new ConnectionException(Resources.InitializeUsbConnectionFailed, ex);
            }
        }

        /// <summary>
        /// Beendet Lese- und Schreibvorgang, löst die Pipes von den Endpunkten und gibt das Gerät frei.
        /// </summary>
        internal override void Close()
        {
            try
            {
                int tmpResult;
                // The read pipe is stopped, unbound and closed before the write pipe; an unbind
                // status other than 0 throws at once, so the later steps and the reset of _isOpen
                // are not reached.
                if (_isOpen)
                {
                    _usbReadPipe.StopReading();
                    _usbReadPipe.Unbind(out tmpResult);
                    if (tmpResult != 0)
                    {
                        throw new ConnectionException(Resources.DeleteUsbReadPipeEndpointBindingFailed + " " + _usbReadPipe.ErrorText(tmpResult));
                    }
                    _usbReadPipe.CloseDevice();

                    _usbWritePipe.StopWriting();
                    _usbWritePipe.Unbind(out tmpResult);
                    if (tmpResult != 0)
                    {
                        throw new ConnectionException(Resources.DeleteUsbWritePipeEndpointBindingFailed + " " + _usbWritePipe.ErrorText(tmpResult));
                    }
                    _usbWritePipe.CloseDevice();
                    _isOpen = false;
                }

                if (_isInitialized)
                {
                    _usbReadPipe.ReadComplete -= UsbReadPipeReadComplete;
                    _usbWritePipe.WriteStatusAvailable -= UsbWritePipeWriteStatusAvailable;
                    _usbControlPipe.UnconfigureDevice(out tmpResult);
                    _usbControlPipe.CloseDevice();
                    // The flag is cleared and the device closed before the unconfigure status is
                    // checked, so a failed unconfigure still ends the initialized state.
                    _isInitialized = false;
                    if (tmpResult != 0)
                    {
                        throw new ConnectionException(Resources.UnconfigureUsbDeviceFailed + " " + _usbControlPipe.ErrorText(tmpResult));
                    }
                }
                Log.Info("USB-Verbindung " + Path + " geschlossen.");
            }
            catch (ConnectionException ce)
            {
                // ConnectionExceptions are logged and passed on as they are; any other exception
                // is logged and wrapped by the next handler.
                Log.Error("Verbindungsfehler beim Schließen der USB-Verbindung " + Path + "!\n ExceptionMessage: " + ce.Message);
                throw;
            }
            catch (Exception ex)
            {
                Log.Error("Allg. Fehler beim Schließen der USB-Verbindung " + Path + "!\n ExceptionMessage: " + ex.Message);
                throw new ConnectionException(Resources.CloseUsbConnectionFailed, ex);
            }
        }

        /// <summary>
        /// Schließt die Verbindung und öffnet sie neu.
        /// </summary>
        internal override void Reset()
        {
            Close();
            Open();
        }
    }
}
