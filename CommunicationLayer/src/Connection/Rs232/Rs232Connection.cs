using System;
using System.IO.Ports;

namespace CommunicationLayer.Connection.Rs232
{
    internal sealed class Rs232Connection : BaseConnection
    {
        #region Constructor

        internal Rs232Connection(string source, uint timeout) : base(source)
        {
            InitializeSerialPort();

            SetTimeout(timeout);
        }

        #endregion
        
        internal override void Open()
        {
            try
            {
                if (!_isInitialized)
                    InitializeSerialPort();

                if (!IsOpen)
                {
                    _serialPort.Open();
                    
                    _serialPort.DiscardInBuffer();
                    _serialPort.DiscardOutBuffer();
                    RegisterEventHandler();
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.ConnectionException(Properties.Resources.OpenRs232ConnectionFailed + @" COM-Port: " + Source, ex);
            }
        }

        internal override void Close()
        {
            try
            {
                if (IsOpen)
                {
                    DeregisterEventHandler();
                    
                    _serialPort.DiscardInBuffer();
                    _serialPort.DiscardOutBuffer();
                    _serialPort.Close();
                    _serialPort.Dispose();
                    _isInitialized = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.ConnectionException(Properties.Resources.CloseRs232ConnectionFailed + @" COM-Port: " + Source, ex);
            }
        }

        internal override void Reset()
        {
            Close();
            _serialPort.Dispose();
            InitializeSerialPort();
            Open();
        }

        internal override bool IsOpen => _serialPort != null && _serialPort.IsOpen;

        internal override void Send(byte[] data)
        {
            try
            {
                if(!IsOpen)
                    Open();
                try
                {
                    _serialPort.Write(data, 0, data.Length);
                }
                catch (System.IO.IOException ex)
                {
                    Log.Warn(@"COM-Port: " + Source + "\n" + ex.Message + "\n" + ex.StackTrace);
                }
            }

            catch (Exception ex)
            {
                Log.Error(Properties.Resources.SendDataViaRs232Failed + @" COM-Port: " + Source + "\n" + ex.Message + "\n" + ex.StackTrace);
            }
        }

        internal override ExchangeData.DeviceIdentity.ConnectionType Type => ExchangeData.DeviceIdentity.ConnectionType.Rs232;

        internal int Baudrate => _serialPort.BaudRate;

        internal uint Rs232TimeOut => _timeout > 0 ? _timeout : DefaultTimeout;

        #region Timeout

        private void SetTimeout(uint? timeout)
        {
            _timeout = (uint)((timeout.HasValue && (timeout > 0)) ? timeout.Value : DefaultTimeout);
            if (_timeout > int.MaxValue) _timeout = int.MaxValue;
            if (_serialPort != null) _serialPort.ReadTimeout = (int)_timeout;
        }

        #endregion

        #region Setting Baudrate & DTR

        internal bool SetBaudrate115200()
        {
            if ((_serialPort != null) && (_serialPort.BaudRate != 115200))
            {
                Log.Debug(Source + @": setze Baudrate auf 115200 bit/s");
                _serialPort.BaudRate = 115200;
                return true;
            }
            return false;
        }

        internal bool SetBaudrate9600()
        {
            if ((_serialPort != null) && (_serialPort.BaudRate != 9600))
            {
                Log.Debug(Source + @": setze Baudrate auf 9600 bit/s");
                _serialPort.BaudRate = 9600;
                return true;
            }
            return false;
        }

        internal bool ToggleDataTerminalReady()
        {
            if (_serialPort != null)
            {
                Log.Debug(Source + @": setze DTR-Leitung auf: " + (!_serialPort.DtrEnable));

                _serialPort.DtrEnable = !_serialPort.DtrEnable;
                return  _serialPort.DtrEnable ;
            }
            return false;
        }

        #endregion

        #region serial port functions

        private void InitializeSerialPort()
        {
            try
            {
                if (!_isInitialized)
                {
                    _serialPort = new SerialPort(Source)
                    {
                        BaudRate = 115200,
                        Parity = Parity.None,
                        StopBits = StopBits.One,
                        DataBits = 8,
                        ReadTimeout = (int)Rs232TimeOut
                    };
                    _isInitialized = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.ConnectionException(Properties.Resources.InitializeRs232ConnectionFailed + @" COM-Port: " + Source, ex);
            }
        }

        private void RegisterEventHandler()
        {
            if (!_registerEventHandler && _serialPort != null)
            {
                _serialPort.DataReceived += OnDataReceived;
                _registerEventHandler = true;
            }
        }

        private void DeregisterEventHandler()
        {
            if (_registerEventHandler && _serialPort != null)
            {
                _serialPort.DataReceived -= OnDataReceived;
                _registerEventHandler = false;
            }
        }

        private void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            var data = new byte[0];

            try
            {
                if (_serialPort.IsOpen)
                {
                    var numBytes = _serialPort.BytesToRead;
                    data = new byte[numBytes];
                    _serialPort.Read(data, 0, numBytes);
                }
            }
            catch (Exception ex)
            {
                Log.Error(Properties.Resources.ReadDataViaRs232Failed + @" COM-Port: " + Source + "\n" + ex.Message + "\n" + ex.StackTrace);
                return;
            }

            if (data.Length != 0) OnDataRead(data);
        }

        #endregion

        #region ConstClasses

        private const uint DefaultTimeout = 500U;

        #endregion

        #region Fields

        private bool _isInitialized;
        private SerialPort _serialPort;
        private bool _registerEventHandler;
        private uint _timeout;

        #endregion
    }
}
