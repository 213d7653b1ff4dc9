using System;
using System.Net;
using System.Net.Sockets;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// A UDP socket bound to a local address that sends datagrams to one remote endpoint.
    /// </summary>
    public class UdpSocket : IDisposable
    {
        /// <summary>The socket; null when closed.</summary>
        private Socket socket;

        /// <summary>The endpoint datagrams go to.</summary>
        private IPEndPoint remote;

        /// <summary>
        /// Opens the socket.
        /// </summary>
        /// <param name="remoteIp">The address datagrams go to.</param>
        /// <param name="remotePort">The port datagrams go to.</param>
        /// <param name="localIp">The local address to bind; empty for any.</param>
        /// <param name="localPort">The local port to bind; 0 for any.</param>
        /// <exception cref="SocketException">The socket cannot be bound.</exception>
        public void Open(string remoteIp, int remotePort, string localIp, int localPort)
        {
            this.Close();
            this.remote = new IPEndPoint(IPAddress.Parse(remoteIp), remotePort);
            IPAddress local = string.IsNullOrEmpty(localIp) ? IPAddress.Any : IPAddress.Parse(localIp);
            this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            this.socket.Bind(new IPEndPoint(local, localPort));
        }

        /// <summary>
        /// Sends one datagram.
        /// </summary>
        /// <param name="data">The datagram.</param>
        /// <exception cref="SocketException">Sending failed.</exception>
        public void SendData(byte[] data)
        {
            if (this.socket == null)
            {
                throw new InvalidOperationException("UDP socket not open");
            }

            this.socket.SendTo(data, this.remote);
        }

        /// <summary>
        /// Closes the socket.
        /// </summary>
        public void Close()
        {
            if (this.socket != null)
            {
                this.socket.Close();
                this.socket = null;
            }
        }

        /// <summary>
        /// Closes the socket.
        /// </summary>
        public void Dispose()
        {
            this.Close();
        }
    }
}
