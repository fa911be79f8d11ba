// Stand-in for the USB driver's COM class USBIOInterface3Class (no USB driver and no COM under Mono).
// It offers one device, and only when the environment variable EASYSET_USB_DEVICE names a TCP endpoint
// ("127.0.0.1:6544") that takes connections: its pipes are carried over one TCP connection to that endpoint (e.g.
// the device stand-in's USB-mode port). Without the variable no device is found. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace USBIOCOMLib
{
    /// <summary>
    /// Each instance stands for one pipe: OpenDevice records the endpoint from the environment, and
    /// Bind, which needs that, takes a connection from a static table shared by all instances under
    /// LockLinks, counting users so that ReleaseLink, reached from Unbind and CloseDevice, closes
    /// the connection when its last user lets go. StartReading runs a background thread that cuts
    /// each TCP read into packets of the requested size, queues them and raises ReadComplete for
    /// each, and ReadData takes them off that queue. WriteData sends on the caller's thread, then
    /// queues the userId for GetWriteStatus and raises WriteStatusAvailable.
    /// </summary>
    public class USBIOInterface3Class
    {
        /// <summary>Environment variable naming the TCP endpoint ("host:port") of the device.</summary>
        public const string DeviceVariable = "EASYSET_USB_DEVICE";

        private const int VendorId = 0x152A;
        private const int ProductIdTlv = 0x82D1;
        private const int EndpointPacketSize = 64;
        private const byte ReadEndpoint = 0x81;
        private const byte WriteEndpoint = 0x02;

        private static readonly object LockLinks = new object();
        private static readonly Dictionary<string, DeviceLink> Links = new Dictionary<string, DeviceLink>();

        private readonly object _lockQueues = new object();
        private readonly Queue<byte[]> _readPackets = new Queue<byte[]>();
        private readonly Queue<int> _writeStatus = new Queue<int>();
        private string _endpoint;
        private DeviceLink _link;
        private int _readPacketSize;
        private volatile bool _reading;

        public event Action<object> ReadComplete;

        public event Action<object> WriteStatusAvailable;

        public string DevicePathName { get; private set; }

        /// <summary>
        /// As the driver lists only a device that is plugged in, the device counts only while its endpoint
        /// takes connections.
        /// </summary>
        public void EnumerateDevices(string classGuid, out int numberOfDevices)
        {
            var endpoint = Environment.GetEnvironmentVariable(DeviceVariable);
            numberOfDevices = 0;
            if (!string.IsNullOrEmpty(endpoint))
            {
                try
                {
                    new DeviceLink(endpoint).Close();
                    numberOfDevices = 1;
                }
                catch (SocketException)
                {
                }
            }
        }

        public void OpenDevice(int deviceNumber, out int status)
        {
            var endpoint = Environment.GetEnvironmentVariable(DeviceVariable);
            if (string.IsNullOrEmpty(endpoint) || deviceNumber != 0)
            {
                status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_DEVICE_NOT_FOUND;
                return;
            }
            _endpoint = endpoint;
            DevicePathName = @"\\?\usb#vid_152a&pid_82d1#" + endpoint;
            status = 0;
        }

        public void CloseDevice()
        {
            StopReading();
            ReleaseLink();
            _endpoint = null;
        }

        public string ErrorText(int status)
        {
            return ((_USBIOCOM_ERR_CODES)status).ToString();
        }

        public void GetDeviceDescriptor(ref Array buffer, ref int bufferSize, out int status)
        {
            var descriptor = new byte[]
            {
                18, 0x01, 0x00, 0x02, 0xFF, 0x00, 0x00, EndpointPacketSize,
                VendorId & 0xFF, VendorId >> 8, ProductIdTlv & 0xFF, ProductIdTlv >> 8,
                0x00, 0x01, 1, 2, 3, 1
            };
            status = CopyDescriptor(descriptor, buffer, ref bufferSize);
        }

        public void GetConfigurationDescriptor(ref Array buffer, ref int bufferSize, byte index, out int status)
        {
            var descriptor = new byte[]
            {
                9, 0x02, 32, 0, 1, 1, 0, 0x80, 50,
                9, 0x04, 0, 0, 2, 0xFF, 0x00, 0x00, 0,
                7, 0x05, ReadEndpoint, 0x02, EndpointPacketSize, 0, 0,
                7, 0x05, WriteEndpoint, 0x02, EndpointPacketSize, 0, 0
            };
            status = index == 0 ? CopyDescriptor(descriptor, buffer, ref bufferSize) : (int)_USBIOCOM_ERR_CODES.USBIO_ERR_INVALID_PARAM;
        }

        public void AddInterface(int interfaceIndex, int alternateSettingIndex, int maximumTransferSize, out int status)
        {
            status = OpenStatus();
        }

        public void SetConfiguration(int configurationIndex, out int status)
        {
            status = OpenStatus();
        }

        public void UnconfigureDevice(out int status)
        {
            status = OpenStatus();
        }

        /// <summary>
        /// Binds this pipe to an endpoint: the pipes of one device share one TCP connection.
        /// </summary>
        public void Bind(byte endpointAddress, out int status)
        {
            status = OpenStatus();
            if (status != 0)
            {
                return;
            }
            if (endpointAddress != ReadEndpoint && endpointAddress != WriteEndpoint)
            {
                status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_PIPE_NOT_FOUND;
                return;
            }
            try
            {
                lock (LockLinks)
                {
                    if (!Links.TryGetValue(_endpoint, out var link))
                    {
                        link = new DeviceLink(_endpoint);
                        Links[_endpoint] = link;
                    }
                    link.Users++;
                    _link = link;
                }
            }
            catch (SocketException)
            {
                status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_DEVICE_NOT_PRESENT;
            }
        }

        public void Unbind(out int status)
        {
            status = _link != null ? 0 : (int)_USBIOCOM_ERR_CODES.USBIO_ERR_NOT_BOUND;
            ReleaseLink();
        }

        /// <summary>
        /// Starts a thread that takes what the device sends and hands it on in packets of
        /// sizeOfBuffer bytes; the last packet of a transfer is shorter (empty if need be).
        /// </summary>
        public void StartReading(int sizeOfBuffer, int numberOfBuffers, int maxErrorCount, out int status)
        {
            if (_link == null)
            {
                status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_NOT_BOUND;
                return;
            }
            _readPacketSize = sizeOfBuffer;
            _reading = true;
            new Thread(ReadPipe) { IsBackground = true, Name = "USBIO read pipe" }.Start(_link);
            status = 0;
        }

        public void StopReading()
        {
            _reading = false;
        }

        public void ReadData(ref Array buffer, out int bytesTransferred, out int status)
        {
            byte[] packet;
            lock (_lockQueues)
            {
                packet = _readPackets.Count > 0 ? _readPackets.Dequeue() : null;
            }
            if (packet == null)
            {
                bytesTransferred = 0;
                status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_NO_DATA;
                return;
            }
            Array.Copy(packet, buffer, Math.Min(packet.Length, buffer.Length));
            bytesTransferred = packet.Length;
            status = 0;
        }

        public void StartWriting(int sizeOfBuffer, int numberOfBuffers, int maxErrorCount, int writeStatus, out int status)
        {
            status = _link != null ? 0 : (int)_USBIOCOM_ERR_CODES.USBIO_ERR_NOT_BOUND;
        }

        public void StopWriting()
        {
        }

        /// <summary>
        /// Sends the packet to the device and reports its completion under userId.
        /// </summary>
        public void WriteData(ref Array buffer, int userId, out int status)
        {
            var link = _link;
            if (link == null)
            {
                status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_WRITE_NOT_STARTED;
                return;
            }
            var bytes = (byte[])buffer;
            try
            {
                link.Write(bytes);
                status = 0;
            }
            catch (Exception ex) when (ex is SocketException || ex is System.IO.IOException || ex is ObjectDisposedException)
            {
                status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_DEVICE_GONE;
                return;
            }
            lock (_lockQueues)
            {
                _writeStatus.Enqueue(userId);
            }
            WriteStatusAvailable?.Invoke(this);
        }

        public void GetWriteStatus(out int userId, out int status)
        {
            lock (_lockQueues)
            {
                userId = _writeStatus.Count > 0 ? _writeStatus.Dequeue() : 0;
            }
            status = 0;
        }

        private int OpenStatus()
        {
            return _endpoint != null ? 0 : (int)_USBIOCOM_ERR_CODES.USBIO_ERR_DEVICE_NOT_OPEN;
        }

        private static int CopyDescriptor(byte[] descriptor, Array buffer, ref int bufferSize)
        {
            if (bufferSize < descriptor.Length || buffer.Length < descriptor.Length)
            {
                return (int)_USBIOCOM_ERR_CODES.USBIO_ERR_BUFFER_TOO_SMALL;
            }
            Array.Copy(descriptor, buffer, descriptor.Length);
            bufferSize = descriptor.Length;
            return 0;
        }

        private void ReleaseLink()
        {
            lock (LockLinks)
            {
                if (_link == null)
                {
                    return;
                }
                if (--_link.Users == 0)
                {
                    _link.Close();
                    Links.Remove(_link.Endpoint);
                }
                _link = null;
            }
        }

        private void ReadPipe(object state)
        {
            var link = (DeviceLink)state;
            var chunk = new byte[32000];
            while (_reading)
            {
                int count;
                try
                {
                    count = link.Read(chunk);
                }
                catch (Exception ex) when (ex is SocketException || ex is System.IO.IOException || ex is ObjectDisposedException)
                {
                    return;
                }
                if (count == 0 || !_reading)
                {
                    return;
                }
                for (var offset = 0; offset <= count; offset += _readPacketSize)
                {
                    var length = Math.Min(_readPacketSize, count - offset);
                    var packet = new byte[length];
                    Array.Copy(chunk, offset, packet, 0, length);
                    lock (_lockQueues)
                    {
                        _readPackets.Enqueue(packet);
                    }
                    ReadComplete?.Invoke(this);
                    if (length < _readPacketSize)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The TCP connection that carries the pipes of one device.
        /// </summary>
        private sealed class DeviceLink
        {
            private readonly TcpClient _client;
            private readonly NetworkStream _stream;

            internal DeviceLink(string endpoint)
            {
                Endpoint = endpoint;
                var separator = endpoint.LastIndexOf(':');
                _client = new TcpClient { NoDelay = true };
                _client.Connect(endpoint.Substring(0, separator), int.Parse(endpoint.Substring(separator + 1)));
                _stream = _client.GetStream();
            }

            internal string Endpoint { get; }

            internal int Users { get; set; }

            internal void Write(byte[] bytes)
            {
                lock (_stream)
                {
                    _stream.Write(bytes, 0, bytes.Length);
                }
            }

            internal int Read(byte[] buffer)
            {
                return _stream.Read(buffer, 0, buffer.Length);
            }

            internal void Close()
            {
                _client.Close();
            }
        }
    }
}
