// Stand-in for a Call of Duty game server running PunkBuster. It answers rcon packets on UDP,
// keeps the PunkBuster ucon list, accepts ucon logins, and sends every line typed on its standard
// input to the logged-in ucon clients as the PunkBuster feed. Every command it receives is printed.
// Usage: GameServer.exe <port> <rcon password> "<gamename>" "<hostname>"
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServer
{
    internal class UconEntry
    {
        public int Slot;
        public string Level, Ip, User, Password;
    }

    internal static class Program
    {
        private static readonly Encoding latin = Encoding.GetEncoding(1252);
        private static readonly List<UconEntry> ucons = new List<UconEntry>();
        private static readonly List<IPEndPoint> subscribers = new List<IPEndPoint>();
        private static string password, gamename, hostname;
        private static UdpClient socket;

        private static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: GameServer.exe <port> <rcon password> \"<gamename>\" \"<hostname>\"");
                return 2;
            }
            password = args[1];
            gamename = args[2];
            hostname = args[3];
            socket = new UdpClient(new IPEndPoint(IPAddress.Any, int.Parse(args[0])));
            new Thread(Feed) { IsBackground = true }.Start();
            Console.WriteLine("Game server stand-in on UDP port " + args[0]);
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] packet;
                try { packet = socket.Receive(ref from); }
                catch (SocketException) { continue; }
                string text = latin.GetString(packet);
                if (text.StartsWith("\xFF\xFF\xFF\xFF"))
                    Reply(from, Rcon(text.TrimStart('\xFF', '\x02').TrimEnd('\xFF').TrimEnd('\n')));
                else
                    Login(from, text.Trim());
            }
        }

        private static void Send(IPEndPoint to, string text)
        {
            byte[] data = latin.GetBytes(text);
            lock (socket) socket.Send(data, data.Length, to);
        }

        private static void Reply(IPEndPoint to, string text)
        {
            Send(to, "\xFF\xFF\xFF\xFFprint\n" + text);
        }

        private static string Rcon(string request)
        {
            string command = request;
            if (request.StartsWith("rcon "))
            {
                string rest = request.Substring(5);
                int space = rest.IndexOf(' ');
                string given = space < 0 ? rest : rest.Substring(0, space);
                command = space < 0 ? "" : rest.Substring(space + 1);
                if (given != password)
                {
                    Console.WriteLine("rcon refused (bad password): " + command);
                    return "Invalid password.\n";
                }
            }
            else if (password != "")
            {
                Console.WriteLine("rcon refused (no password): " + command);
                return "Invalid password.\n";
            }
            Console.WriteLine("rcon: " + command);
            lock (ucons)
            {
                Match m;
                if (command == "serverinfo")
                    return "Server info settings:\n" + "sv_hostname".PadRight(12) + hostname + "\n" + "gamename".PadRight(12) + gamename + "\n";
                if ((m = Regex.Match(command, "^pb_sv_uconadd (\\S+) \"([^\"]*)\" \"([^\"]*)\" \"([^\"]*)\"")).Success)
                {
                    int slot = 1;
                    foreach (UconEntry e in ucons) slot = Math.Max(slot, e.Slot + 1);
                    ucons.Add(new UconEntry { Slot = slot, Level = m.Groups[1].Value, Ip = m.Groups[2].Value, User = m.Groups[3].Value, Password = m.Groups[4].Value });
                    return "PunkBuster Server: UCON entry " + slot + " added\n";
                }
                if ((m = Regex.Match(command, "^pb_sv_ucondel (\\d+)")).Success)
                {
                    int removed = ucons.RemoveAll(e => e.Slot.ToString() == m.Groups[1].Value);
                    return "PunkBuster Server: " + (removed > 0 ? "UCON entry " + m.Groups[1].Value + " removed" : "no UCON entry in that slot") + "\n";
                }
                if (command == "pb_sv_uconlist")
                {
                    StringBuilder list = new StringBuilder("PunkBuster Server: UCON list:\n");
                    foreach (UconEntry e in ucons)
                        list.Append(" " + e.Slot + " " + e.Level + " " + e.Ip + " " + e.User + "\n");
                    return list.ToString();
                }
            }
            // Every other command, such as a kick or a say, is only printed and acknowledged;
            // nothing is carried out, unlike on a real server.
            return "PunkBuster Server: command received: " + command + "\n";
        }

        private static void Login(IPEndPoint from, string text)
        {
            string[] words = text.Split(' ');
            bool ok = false;
            lock (ucons)
            {
                if (words.Length == 3 && words[0] == "login")
                    foreach (UconEntry e in ucons)
                        if (e.Ip == from.Address.ToString() && e.User == words[1] && e.Password == words[2]) ok = true;
            }
            Console.WriteLine("ucon login from " + from + (ok ? " accepted" : " refused"));
            if (ok)
            {
                lock (subscribers) if (!subscribers.Contains(from)) subscribers.Add(from);
                Send(from, "Received Server Challenge");
            }
            else
                Send(from, "PunkBuster Server: UCON login refused");
        }

        /// <summary>
        /// Each line typed on standard input goes to every logged-in ucon client as one datagram.
        /// </summary>
        private static void Feed()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                IPEndPoint[] to;
                lock (subscribers) to = subscribers.ToArray();
                foreach (IPEndPoint s in to) Send(s, line);
            }
        }
    }
}
