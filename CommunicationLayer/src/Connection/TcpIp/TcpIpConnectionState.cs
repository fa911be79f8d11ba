namespace CommunicationLayer.Connection.TcpIp
{
    /// <summary>
    /// ConnectionState of the TCP/IP connection
    /// </summary>
    public enum TcpIpConnectionState
    {
        /// <summary>unconnected</summary>
        UnconnectedState,

        /// <summary>connected</summary>
        ConnectedState
    }
}
