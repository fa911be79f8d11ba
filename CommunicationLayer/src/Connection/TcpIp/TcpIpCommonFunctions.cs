using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using log4net;

namespace CommunicationLayer.Connection.TcpIp
{
    public static class TcpIpCommonFunctions
    {
        private const string RenbelioMac = "02152A";

        private static PhysicalAddress PhysicalAddress => PhysicalAddress.Parse(RenbelioMac);

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static List<string> GetActiveTcpHostConnections()
        {
            var ipAddresses = new List<string>();

            var networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (var networkinterface in networkInterfaces)
            {
                if ((networkinterface.OperationalStatus != OperationalStatus.Up) || !MacIsEqual(networkinterface.GetPhysicalAddress(), PhysicalAddress))
                    continue;
                var networkInterfaceInfo = networkinterface.GetIPProperties();
                var addresses = new List<IPAddress>();
                var logMessage = "Netzwerkgerät mit DNS-Serveradresse gefunden ";
                foreach (var item in networkInterfaceInfo.DhcpServerAddresses)
                {
                    addresses.Add(item);
                    switch (item.AddressFamily)
                    {
                        case AddressFamily.InterNetwork:
                            logMessage += " mit IPv4 : " + item;
                            break;
                        case AddressFamily.InterNetworkV6:
                            logMessage += " mit IPv6: " + item;
                            break;
                    }
                }
                if (addresses.Count > 0)
                    ipAddresses.Add((addresses[0]).ToString());
                else
                    logMessage = "Gerät hat keine gültige IPv6- oder IPv4- Netzwerkadresse";
                Log.Debug(logMessage);
            }
            return ipAddresses;
        }

        private static bool MacIsEqual(PhysicalAddress address1, PhysicalAddress address2)
        {
            return (address1.GetAddressBytes().Length >= 3) && (address2.GetAddressBytes().Length >= 3) && address1.GetAddressBytes().Take(3).SequenceEqual(address2.GetAddressBytes().Take(3));
        }

        public static TcpState GetState(this TcpClient tcpClient)
        {
            var foo = IPGlobalProperties.GetIPGlobalProperties()
              .GetActiveTcpConnections()
              .SingleOrDefault(x => x.LocalEndPoint.Equals(tcpClient.Client.LocalEndPoint)
                                 && x.RemoteEndPoint.Equals(tcpClient.Client.RemoteEndPoint));
            return foo != null ? foo.State : TcpState.Unknown;
        }

        internal static bool TryPing(TcpIpConnection connection)
        {
            try
            {
                var ping = new Ping();
                var reply = ping.Send(connection.Source);
                return (reply != null) && (reply.Status == IPStatus.Success);
            }
            catch (Exception)
            {
                //Do nothing
            }
            return false;
        }

        internal static bool CheckIfConnectionIsTaken(TcpIpConnection connection)
        {
            try
            {
                var server =
                    IPGlobalProperties.GetIPGlobalProperties()
                        .GetActiveTcpConnections()
                        .FirstOrDefault(ip => ip.LocalEndPoint.ToString().Contains(connection.Source));
                var ipAsLong = 0L;
                long.TryParse(connection.Source.Replace(".", string.Empty), out ipAsLong);
            }
            catch (Exception)
            {
                return true; //Wenn ein Fehler auftritt, gib true zurück, da sonst Probleme bei der Verbindung generiert werden würden.
            }
            return false;
        }
    }

    internal class TcpIpConnection : BaseConnection
    {
        internal TcpIpConnection(string source, int port = 6543) : base(source)
        {
            Port = port;
        }

        public int Port { get; }

        internal override void Open()
        {
            try
            {
                Log.Debug($"Die aktuelle Netzwerkverbindung: {Source} Port: {Port} wird geöffnet.");

                if (IsOpen)
                {
                    Log.Debug(@"Es besteht noch eine alte Verbindung. Diese wird vorher geschlossen.");

                    Close();
                }

                _dontReconnect = false;

                _tcpClient = new TcpClient();
                _tcpClient.Connect(Source, Port);
                _tcpClient.NoDelay = true;

                _readBytes = new byte[BufferSize];

                _networkStream = _tcpClient.GetStream();
                _networkStream.BeginRead(_readBytes, 0, BufferSize, BeginReadFromNetworkStream, _readBytes);
            }
            catch (Exception ex)
            {
                Log.Error($"Das Öffnen der Verbindung über TCP/IP schlug fehl. Adresse: {Source} Port: {Port}", ex);
            }
        }

        internal override void Close()
        {
            try
            {
                if ((_tcpClient != null) && (_networkStream != null))
                {
                    _dontReconnect = true;
                    Log.Debug($"Die aktuelle Netzwerkverbindung {Source} Port: {Port} wird geschlossen.");


                    _networkStream.Close();

                    _tcpClient.Close();
                    _tcpClient.Dispose();
                    _networkStream.Dispose();

                    _networkStream = null;
                    _tcpClient = null;
                }
                else
                {
                    Log.Debug(@"Die aktuelle Netzwerkverbindung wurde bereits geschlossen.");
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.ConnectionException("Das Schließen der Verbindung über TCP/IP schlug fehl. Adresse: " + Source, ex);
            }
        }

        internal override void Reset()
        {
            Log.Debug(@"Die Connection führt einen Reset aus indem der Port neu geöffnet wird.");

            Close();
            Open();
        }

        internal override bool IsOpen => _tcpClient?.Client != null && _tcpClient.Client.Connected;

        internal override ExchangeData.DeviceIdentity.ConnectionType Type => ExchangeData.DeviceIdentity.ConnectionType.TcpIp;

        internal override void Send(byte[] data)
        {
            try
            {
                if (!IsOpen)
                    Open();
                try
                {
                    _networkStream.Write(data, 0, data.Length);
                }
                catch (System.IO.IOException ex)
                {
                    Log.Warn(@"TCP/IP: " + Source + "\n" + ex.Message + "\n" + ex.StackTrace);
                }
            }
            catch (Exception ex)
            {
                Log.Error(@"Das Senden von Daten über TCP/IP schlug fehl. IP: " + Source + "\n" + ex.Message + "\n" + ex.StackTrace);
                if (!_dontReconnect)
                    OnConnectionLost();
            }
        }

        #region TCP lesen

        private void BeginReadFromNetworkStream(IAsyncResult result)
        {
            if (!result.IsCompleted)
                return;

            //lesen wenn NetzwerkStream noch lesbar und Bytes da
            if ((_networkStream?.CanRead ?? false) && result.AsyncState is byte[] byteArrayToRead)
            {
                try
                {
                    using (var memoryStream = new System.IO.MemoryStream())
                    {
                        var numberOfReadBytes = _networkStream.EndRead(result);

                        memoryStream.Write(byteArrayToRead, 0, numberOfReadBytes);

                        if (memoryStream.Length > 0)
                        {
                            OnDataRead(memoryStream.ToArray());
                        }
                        else
                        {
                            if (!_dontReconnect)
                                OnConnectionLost();
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(@"Beim Empfangen der Daten auf der TCP-Verbindung ist es zu einem Fehler gekommen.", ex);

                    if (!_dontReconnect)
                        OnConnectionLost();
                }

                if ((_tcpClient == null) || !_tcpClient.Connected)
                    return;

                try
                {
                    if (_networkStream.CanRead)
                    {
                        _readBytes = new byte[BufferSize];
                        _networkStream.BeginRead(_readBytes, 0, BufferSize, BeginReadFromNetworkStream, _readBytes);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error($"Bei dem lesen des Networkstreams von der IP: {Source} ist es zu einem Fehler gekommen.", ex);

                    if (!_dontReconnect)
                        OnConnectionLost();
                }
            }
            else
                Log.Debug($"Von diesem Networkstream mit IP: {Source} kann nicht gelesen werden.");
        }

        #endregion

        #region private Felder

        private const int BufferSize = 256;
        private TcpClient _tcpClient;
        private byte[] _readBytes = new byte[BufferSize];
        private NetworkStream _networkStream;
        private bool _dontReconnect;

        #endregion
    }
}
