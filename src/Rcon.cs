/*
 * Sends one remote-console command over UDP and collects the text reply. The packet is header
 * bytes, an optional "rcon <password> " prefix, the command and trailer bytes, all encoded with
 * code page 1252. Replies are gathered until an \EOT\ marker or a timeout, stripped of the print
 * and PunkBuster prefixes, and returned as one string. No reply or any failure gives null.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Timers;
using System.Windows.Forms;

namespace DranoTra
{
	internal class Rcon
	{
		private HexConverter hex = new HexConverter();

		public string send(IPAddress ip, int port, string pass, string command)
		{
			UDPClient udpClient = null;
			try
			{
				udpClient = new UDPClient { ReceiveTimeout = 500, SendTimeout = 500 };
			}
			catch
			{
			}
			string reply = "";
			try
			{
				if (udpClient != null)
				{
					IPEndPoint endPoint = new IPEndPoint(ip, port);
					string headerHex = "FFFFFFFF02";
					string packet = this.hex.Data_Hex_Asc(ref headerHex);
					string trailerHex = "0AFF";
					string trailer = this.hex.Data_Hex_Asc(ref trailerHex);
					// An empty password sends the command without the rcon prefix.
					if (pass != "")
					{
						packet = packet + "rcon " + pass + " ";
					}
					packet += command;
					packet += trailer;
					byte[] data = Encoding.GetEncoding(1252).GetBytes(packet);
					bool received = false;
					int rounds = 0;
					udpClient.DontFragment = true;
					udpClient.Send(data, data.Length, endPoint);
					// The packet is sent only once. Up to five rounds then wait for a reply, and
					// the loop stops after the first round in which any data arrived.
					do
					{
						byte[] answer;
						do
						{
							answer = null;
							try
							{
								answer = udpClient.Receive(ref endPoint);
								if (answer.Length > 0)
								{
									reply += Encoding.Default.GetString(answer).Replace("ÿÿÿÿprint\n", "").Replace("^3PunkBuster Server: ", "");
									received = true;
								}
							}
							catch
							{
							}
							// Keep reading while replies arrive until the text ends with \EOT\; a
							// receive that times out after 500 ms leaves answer null and ends the
							// round.
						}
						while (!reply.EndsWith("\\EOT\\") && answer != null);
						rounds++;
					}
					while (!received && rounds < 5);
				}
				// An empty reply becomes null, so callers need only test for null.
				return (string.IsNullOrEmpty(reply) ? null : reply);
			}
			catch
			{
				return null;
			}
			finally
			{
				if (udpClient != null)
				{
					while (udpClient.Connected)
					{
						udpClient.Close();
					}
				}
			}
		}
	}
}
