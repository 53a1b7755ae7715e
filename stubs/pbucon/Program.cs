// Stand-in for Even Balance's pbucon.exe, the PunkBuster ucon helper each monitor starts.
// Arguments: server=IP:port login=L password=P myaddr=IP:port TCPListenPort=N
// It listens on TCP 127.0.0.1:N for one line per connection: a blank line answers the challenge by
// sending "login L P" to the server over UDP from myaddr's port, "pbuconexit" ends it. Every
// datagram received on that UDP port is printed as one line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace pbucon
{
    internal static class Program
    {
        private static readonly Encoding latin = Encoding.GetEncoding(1252);

        private static int Main(string[] args)
        {
            Dictionary<string, string> arg = new Dictionary<string, string>();
            foreach (string a in args)
            {
                int eq = a.IndexOf('=');
                if (eq > 0) arg[a.Substring(0, eq)] = a.Substring(eq + 1);
            }
            string[] server = arg["server"].Split(':');
            IPEndPoint serverEndPoint = new IPEndPoint(IPAddress.Parse(server[0]), int.Parse(server[1]));
            int myPort = int.Parse(arg["myaddr"].Split(':')[1]);
            UdpClient udp;
            TcpListener tcp;
            try
            {
                udp = new UdpClient(new IPEndPoint(IPAddress.Any, myPort));
                tcp = new TcpListener(IPAddress.Loopback, int.Parse(arg["TCPListenPort"]));
                tcp.Start();
            }
            catch (SocketException)
            {
                Print("ERROR: Unable to bind to UDP port " + myPort);
                return 1;
            }
            new Thread(() =>
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                while (true)
                {
                    try { Print(latin.GetString(udp.Receive(ref from))); }
                    catch (SocketException) { }
                }
            }) { IsBackground = true }.Start();
            Print("PBUCON: waiting to initiate challenge with " + serverEndPoint);
            while (true)
            {
                string line;
                using (TcpClient client = tcp.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                    line = reader.ReadLine() ?? "";
                if (line.Trim() == "pbuconexit")
                {
                    Print("PBUCON: exiting");
                    return 0;
                }
                if (line.Trim() == "")
                {
                    byte[] login = latin.GetBytes("login " + arg["login"] + " " + arg["password"]);
                    udp.Send(login, login.Length, serverEndPoint);
                }
            }
        }

        private static void Print(string line)
        {
            Console.WriteLine(line);
            Console.Out.Flush();
        }
    }
}
