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

		/// <summary>
		/// Returns the accumulated reply text, or null when nothing arrived or any step threw.
		/// </summary>
		public string send(IPAddress ip, int port, string pass, string command)
		{
			UDPClient uDPClient = null;
			try
			{
				UDPClient uDPClient2 = new UDPClient();
				uDPClient2.ReceiveTimeout = 500;
				uDPClient2.SendTimeout = 500;
				uDPClient = uDPClient2;
			}
			catch
			{
			}
			string text = "";
			string result;
			try
			{
				if (uDPClient != null)
				{
					IPEndPoint endPoint = new IPEndPoint(ip, port);
					string hex = "FFFFFFFF02";
					string text2 = this.hex.Data_Hex_Asc(ref hex);
					string hex2 = "0AFF";
					string text3 = this.hex.Data_Hex_Asc(ref hex2);
					// With an empty password the command goes out bare, with no rcon prefix.
					if (pass != "")
					{
						text2 = text2 + "rcon " + pass + " ";
					}
					text2 += command;
					text2 += text3;
					byte[] array = new byte[1024];
					array = Encoding.GetEncoding(1252).GetBytes(text2);
					bool flag = false;
					int num = 0;
					uDPClient.DontFragment = true;
					uDPClient.Send(array, array.Length, endPoint);
					bool flag2;
					do
					{
						bool flag3;
						do
						{
							byte[] array2 = null;
							try
							{
								array2 = uDPClient.Receive(ref endPoint);
								if (array2.Length > 0)
								{
									text += Encoding.Default.GetString(array2).Replace("ÿÿÿÿprint\n", "").Replace("^3PunkBuster Server: ", "");
									flag = true;
								}
							}
							catch
							{
							}
							// Keep reading while replies arrive until the text ends with \EOT\; a
							// receive that times out after 500 ms leaves array2 null and ends the
							// round.
							flag3 = (!text.EndsWith("\\EOT\\") && array2 != null);
						}
						while (flag3);
						num++;
						// Only rounds that received nothing are repeated, at most five, so a
						// silent server takes about 2.5 seconds.
						flag2 = (!flag && num < 5);
					}
					while (flag2);
				}
				result = (string.IsNullOrEmpty(text) ? null : text);
				return result;
			}
			catch
			{
				result = null;
				return result;
			}
			finally
			{
				if (uDPClient != null)
				{
					while (uDPClient.Connected)
					{
						uDPClient.Close();
					}
				}
			}
		}
	}
}
