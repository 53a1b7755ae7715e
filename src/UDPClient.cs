using System.Net.Sockets;

namespace DranoTra
{
    /// <summary>
    /// UdpClient with the socket timeouts in milliseconds on the client itself, and Connected
    /// true until Close, so Rcon closes it once.
    /// </summary>
    internal class UDPClient : UdpClient
    {
        private bool _connected = true;

        public int ReceiveTimeout
        {
            get { return Client.ReceiveTimeout; }
            set { Client.ReceiveTimeout = value; }
        }

        public int SendTimeout
        {
            get { return Client.SendTimeout; }
            set { Client.SendTimeout = value; }
        }

        public bool Connected
        {
            get { return _connected; }
        }

        protected override void Dispose(bool disposing)
        {
            _connected = false;
            base.Dispose(disposing);
        }
    }
}
