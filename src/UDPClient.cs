using System.Net.Sockets;

namespace DranoTra
{
    /// <summary>
    /// UdpClient with the socket timeouts in milliseconds on the client itself, and Connected
    /// true until Close, so Rcon closes it once.
    /// </summary>
    internal class UDPClient : UdpClient
    {
        private bool ce = true;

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
            get { return ce; }
        }

        protected override void Dispose(bool disposing)
        {
            ce = false;
            base.Dispose(disposing);
        }
    }
}
