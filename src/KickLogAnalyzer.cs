/*
 * Loads a per-instance kick log, turns each line into seven fields, and groups the results by GUID
 * into Player records in playerCollection. Those records are shown as an owner-drawn list beside
 * an HTML detail pane. The sortBy and listBy fields are shared state: every sort menu handler sets
 * sortBy, then calls SortPlayers to reorder the collection and LoadListBox to rebuild the rows, so
 * list row i matches collection index i only after both have run in that order. An optional ban
 * list file is read into pbbansData, and the draw handler matches it against each GUID to
 * highlight rows and fill BanData. The ban menu item builds one rcon command and queues it for
 * this server and, if the user agrees, for every other started instance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace DranoTra
{
	public class KickLogAnalyzer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts as &lt;startup&gt;/&lt;instance&gt;/&lt;instance&gt;_kick.log and is replaced by
		/// the Open Log File dialog; loadPlayerData and Reload Data always read whatever path it
		/// holds at that moment.
		/// </summary>
		private string logFile;
		/// <summary>
		/// Used by sendRcon together with this form's ip, port and password.
		/// </summary>
		private readonly RconMessageBuffer rconMessageBuffer;

		/// <summary>
		/// Set once in the constructor; the ban handler refuses to send anything unless it is true.
		/// </summary>
		private readonly bool started;
		private readonly string instanceName;
		private readonly IPAddress ip;
		private readonly int port;
		private readonly string password;
		/// <summary>
		/// The ban handler iterates this array as Instance, so each element must be an Instance or
		/// the foreach cast throws.
		/// </summary>
		private readonly Form[] children;

		private IContainer components;
		private SplitContainer splitContainer1;
		private ListBox listBox;
		private Label label1;
		private Label label2;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem openLogFileToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem sortByToolStripMenuItem;
		private ToolStripMenuItem gUIDToolStripMenuItem;
		private ToolStripMenuItem playerNameToolStripMenuItem;
		private ToolStripMenuItem mostLanguageKicksToolStripMenuItem;
		private ToolStripMenuItem mostLanguageWarningsToolStripMenuItem;
		private ToolStripMenuItem mostBindKicksToolStripMenuItem;
		private ToolStripMenuItem mostBindWarningsToolStripMenuItem;
		private ToolStripMenuItem refreshToolStripMenuItem;
		private ToolStripMenuItem numberOfAliasesToolStripMenuItem;
		private ToolStripMenuItem listByPlayerNameToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem2;
		private Label label3;
		private OpenFileDialog openFileDialog;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem banThisGUIDToolStripMenuItem;
		private Panel panel1;
		private WebBrowser webBrowser;
		private ToolStripMenuItem mostKicksToolStripMenuItem;
		private ToolStripMenuItem worstOffenderToolStripMenuItem;
		private Panel panel2;
		private Button button1;
		private ToolStripMenuItem mostRecentKickToolStripMenuItem;
		private ToolStripMenuItem listByGUIDToolStripMenuItem;
		private Panel panel3;
		private Button button2;
		private ProgressBar progressBar;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem removeLinkToPbbansdatToolStripMenuItem;

		/// <summary>
		/// Holds one Player per GUID, in whatever order the last SortPlayers call left, and list
		/// box indexes are read straight into it.
		/// </summary>
		private readonly PlayerCollection playerCollection = new PlayerCollection();

		/// <summary>
		/// The values are stored as plain ints in sortBy, and every switch compares against casts
		/// of these members.
		/// </summary>
		private enum sort : int {guid, name, lkick, lwarn, bkick, bwarn, alias, tot, worst, date };
		private int sortBy = (int)sort.name;

		private enum list : int { guid, name };
		private int listBy = (int)list.name;

		/// <summary>
		/// Lowercased, non-empty lines of the ban list file; empty until button2 loads one and
		/// cleared again by the remove-link menu item.
		/// </summary>
		private readonly ArrayList pbbansData = new ArrayList();

		/// <summary>
		/// _onServer is the only thing that enables the cross-reference button. The fields are all
		/// assigned before loadPlayerData, so the form opens already populated.
		/// </summary>
		public KickLogAnalyzer(RconMessageBuffer _rconMessageBuffer, bool _started, string i, IPAddress _ip, int _port, string _password, bool _onServer, Form[] _children)
		{
			InitializeComponent();

			if (_onServer) button2.Enabled = true;

			instanceName = i;
			Text = instanceName + " " + Text;

			ip = _ip;
			port = _port;
			password = _password;

			// With instance name "srv1" this gives <startup>\srv1\srv1_kick.log on Windows.
			logFile = Application.StartupPath + Path.DirectorySeparatorChar + instanceName + Path.DirectorySeparatorChar + instanceName + "_kick.log";

			// The designer sets DrawMode to OwnerDrawFixed, so without this handler no row text
			// would be painted.
			listBox.DrawItem += listBox_DrawItem;

			rconMessageBuffer = _rconMessageBuffer;
			started = _started;
			children = _children;

			loadPlayerData();
		}

		/// <summary>
		/// A full reload always returns to name order, whatever sort was active; listBy is left
		/// unchanged.
		/// </summary>
		private void loadPlayerData()
		{
			Reset();
			// Repaints the form before the file read, which blocks the UI thread.
			Refresh();

			LoadLogFile(logFile);

			sortBy = (int)sort.name;
			SortPlayers();
			LoadListBox();
		}

		private void Reset()
		{
			playerCollection.Clear();
		}

		/// <summary>
		/// Appends to playerCollection, so callers Reset it first. Any exception thrown while
		/// reading ends the load silently and keeps the players added before it.
		/// </summary>
		private void LoadLogFile(string file)
		{
			try
			{
				DateTime dt;

				if (File.Exists(file))
				{
					FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None);
					using (StreamReader sr = new StreamReader(fs))
					{
						while (!sr.EndOfStream) 
						{ 
							string line = sr.ReadLine();
							if (!string.IsNullOrEmpty(line))
							{
								// This result is never used. The timestamp is parsed again from
								// data[0] in AddPlayerData. Lines too short for it are left to
								// the parser below.
								if (line.Length >= 20) DateTime.TryParse(line.Substring(1, 19), out dt);
								string[] data;

								// Always returns a seven-element array; fields that could not be
								// parsed stay null.
								data = GetPlayerDataFromLine(line);

								AddPlayerData(data);
							}
						} 
					}
					fs.Dispose();
				}
				else
					MessageBox.Show(file + " not found.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch{}
		}

		/// <summary>
		/// A line counts only when all seven fields are non-empty; otherwise it is dropped, even
		/// though the GUID lookup above has already run. data[3] decides kick versus warning and
		/// data[6] decides language versus bind. Bind receives fields 5 and 4 in the reverse order
		/// from Language.
		/// </summary>
		private void AddPlayerData(string[] data)
		{
			Player player = playerCollection.GetPlayerFromGUID(data[1]);
			Player p;

			DateTime dt;
			// The timestamp is read in the "dd.MM.yyyy HH:mm:ss" form the monitor writes, whatever
			// the culture. If it does not parse, dt stays DateTime.MinValue and is still recorded.
			DateTime.TryParseExact(data[0], "dd.MM.yyyy HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None, out dt);

			if (!string.IsNullOrEmpty(data[0]) && !string.IsNullOrEmpty(data[1]) && !string.IsNullOrEmpty(data[2]) && !string.IsNullOrEmpty(data[3]) && !string.IsNullOrEmpty(data[4]) && !string.IsNullOrEmpty(data[5]) && !string.IsNullOrEmpty(data[6]))
			{
				if (player == null)
				{
					// The first line seen for a GUID supplies the player's name and first date.
					p = new Player(data[1], data[2], dt);

					if (data[3] == "Kicked")
					{
						if (data[6] == "lang") 
						{
							p.AddLanguageKick(new Language(data[4], data[5], dt));
						}
						if (data[6] == "bind") 
						{
							p.AddBindKick(new Bind(data[5], data[4], dt));
						}
					}

					if (data[3] == "Warned")
					{
						if (data[6] == "lang") 
						{
							p.AddLanguageWarning(new Language(data[4], data[5], dt));
						}
						if (data[6] == "bind") 
						{
							p.AddBindWarning(new Bind(data[5], data[4], dt));
						}
					}
			
					playerCollection.Add(p);
				}
				else
				{
					// Every later line for a known GUID passes its name to AddAlias before the
					// offence is recorded, repeated names included.
					player.AddAlias(new Alias (data[2]));

					if (data[3] == "Kicked")
					{
						if (data[6] == "lang") 
						{
							player.AddLanguageKick(new Language(data[4], data[5], dt));
						}
						if (data[6] == "bind") 
						{
							player.AddBindKick(new Bind(data[5], data[4], dt));
						}
					}

					if (data[3] == "Warned")
					{
						if (data[6] == "lang") 
						{
							player.AddLanguageWarning(new Language(data[4], data[5], dt));
						}
						if (data[6] == "bind") 
						{
							player.AddBindWarning(new Bind(data[5], data[4], dt));
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the rows in current collection order and blanks the detail pane, since the old
		/// selection no longer applies. It also updates the header, the list-mode check marks and
		/// the status line.
		/// </summary>
		private void LoadListBox()
		{
			listBox.Items.Clear();
			webBrowser.DocumentText = "";

			progressBar.Maximum = playerCollection.Count;

			foreach (Player item in playerCollection)
			{
				switch (listBy)
				{
					case (int)list.guid:
						listBox.Items.Add(item.GUID);
						break;
					case (int)list.name:
						listBox.Items.Add(item.name);
						break;
					default:
						listBox.Items.Add(item.name);
						break;
				}
				// Relies on Value being 0 on entry, as the end of the previous call leaves it;
				// with 3 players the value steps 1, 2, 3 and ends exactly at Maximum.
				progressBar.Value++;
				progressBar.Refresh();
			}

			progressBar.Value = 0;

			listByGUIDToolStripMenuItem.Checked = false;
			listByPlayerNameToolStripMenuItem.Checked = false;

			switch (listBy)
			{
				case (int)list.guid:
					label1.Text = "GUID";
					listByGUIDToolStripMenuItem.Checked = true;
					break;
				case (int)list.name:
					label1.Text = "Player Name";
					listByPlayerNameToolStripMenuItem.Checked = true;
					break;
				default:
					label1.Text = "Player Name";
					listByPlayerNameToolStripMenuItem.Checked = true;
					break;
			}

			// For example, with 42 players sorted by sort.worst this reads "42 Players sorted by
			// most offences".
			label3.Text = playerCollection.Count + " Players sorted by ";

			switch (sortBy)
			{
				case (int)sort.guid:
					label3.Text += "GUID";
					break;
				case (int)sort.name:
					label3.Text += "name";
					break;
				case (int)sort.lkick:
					label3.Text += "most language kicks";
					break;
				case (int)sort.lwarn:
					label3.Text += "most language warnings";
					break;
				case (int)sort.bkick:
					label3.Text += "most bind kicks";
					break;
				case (int)sort.bwarn:
					label3.Text += "most warnings";
					break;
				case (int)sort.alias:
					label3.Text += "most aliases";
					break;
				case (int)sort.tot:
					label3.Text += "total kicks";
					break;
				case (int)sort.worst:
					label3.Text += "most offences";
					break;
				case (int)sort.date:
					label3.Text += "most recent kick";
					break;
			}
		}

		// list
		private void listByGUIDToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The list mode changes only what each row shows, so the collection is not re-sorted
			// here.
			listBy = (int)list.guid;
			LoadListBox();
		}

		private void listByPlayerNameToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			listBy = (int)list.name;
			LoadListBox();
		}

		// sort
		private void gUIDToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Each sort handler must call SortPlayers before LoadListBox, so that the rows follow
			// the new order.
			sortBy = (int)sort.guid;
			SortPlayers();
			LoadListBox();
		}

		private void playerNameToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			sortBy = (int)sort.name;
			SortPlayers();
			LoadListBox();
		}

		private void mostLanguageKicksToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			sortBy = (int)sort.lkick;
			SortPlayers();
			LoadListBox();
		}

		private void mostLanguageWarningsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			sortBy = (int)sort.lwarn;
			SortPlayers();
			LoadListBox();
		}

		private void mostBindKicksToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			sortBy = (int)sort.bkick;
			SortPlayers();
			LoadListBox();
		}

		private void mostBindWarningsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			sortBy = (int)sort.bwarn;
			SortPlayers();
			LoadListBox();
		}

		private void numberOfAliasesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			sortBy = (int)sort.alias;
			SortPlayers();
			LoadListBox();
		}

		private void mostKicksToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			sortBy = (int)sort.tot;
			SortPlayers();
			LoadListBox();
		}

		private void worstOffenderToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			sortBy = (int)sort.worst;
			SortPlayers();
			LoadListBox();
		}

		private void mostRecentKickToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			sortBy = (int)sort.date;
			SortPlayers();
			LoadListBox();
		}

		/// <summary>
		/// Clears all ten sort check marks, then sorts with the comparer for sortBy and checks its
		/// item; an unknown value falls back to name order. It does not touch the list box.
		/// </summary>
		private void SortPlayers()
		{
			gUIDToolStripMenuItem.Checked = false;
			playerNameToolStripMenuItem.Checked = false;
			mostBindKicksToolStripMenuItem.Checked = false;
			mostBindWarningsToolStripMenuItem.Checked = false;
			mostLanguageWarningsToolStripMenuItem.Checked = false;
			mostLanguageKicksToolStripMenuItem.Checked = false;
			numberOfAliasesToolStripMenuItem.Checked = false;
			mostKicksToolStripMenuItem.Checked = false;
			worstOffenderToolStripMenuItem.Checked = false;
			mostRecentKickToolStripMenuItem.Checked = false;

			switch (sortBy)
			{
				case (int)sort.guid:
					playerCollection.sort(new PlayerGUIDComparer());
					gUIDToolStripMenuItem.Checked = true;
					break;
				case (int)sort.name:
					playerCollection.sort(new PlayerNameComparer());
					playerNameToolStripMenuItem.Checked = true;
					break;
				case (int)sort.lkick:
					playerCollection.sort(new PlayerLanguageKicksComparer());
					mostLanguageKicksToolStripMenuItem.Checked = true;
					break;
				case (int)sort.lwarn:
					playerCollection.sort(new PlayerLanguageWarningsComparer());
					mostLanguageWarningsToolStripMenuItem.Checked = true;
					break;
				case (int)sort.bkick:
					playerCollection.sort(new PlayerBindKicksComparer());
					mostBindKicksToolStripMenuItem.Checked = true;
					break;
				case (int)sort.bwarn:
					playerCollection.sort(new PlayerBindWarningsComparer());
					mostBindWarningsToolStripMenuItem.Checked = true;
					break;
				case (int)sort.alias:
					playerCollection.sort(new PlayerAliasCountComparer());
					numberOfAliasesToolStripMenuItem.Checked = true;
					break;
				case (int)sort.tot:
					playerCollection.sort(new PlayerTotalKicksComparer());
					mostKicksToolStripMenuItem.Checked = true;
					break;
				case (int)sort.worst:
					playerCollection.sort(new PlayerWorstOffenderComparer());
					worstOffenderToolStripMenuItem.Checked = true;
					break;
				case (int)sort.date:
					playerCollection.sort(new PlayerByDateTimeOfLastOffenceComparer());
					mostRecentKickToolStripMenuItem.Checked = true;
					break;
				default:
					playerCollection.sort(new PlayerNameComparer());
					playerNameToolStripMenuItem.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Row index i is used as collection index i, which holds because LoadListBox adds rows in
		/// collection order. The pane is blanked first, and any exception, for example from index
		/// -1 after the list is cleared, is swallowed.
		/// </summary>
		private void listBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				int i = listBox.SelectedIndex;
				webBrowser.DocumentText = "";

				if (playerCollection.Count >= i)
				{
					Player p = playerCollection.GetPlayerFromIndex(i);

					BuildDataOnPlayer(p);
				}
			}
			catch{}
		}

		/// <summary>
		/// Builds a complete XHTML page as a string and hands it to the browser control. Strings
		/// taken from the log are HTML-encoded. BanData is inserted as is, because LineData has
		/// already encoded its parts and may have added anchor markup.
		/// </summary>
		private void BuildDataOnPlayer(Player player)
		{
			if (player != null)
			{
				string data;
				data = "";

				data += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>\r\n";
				data += "<html xmlns='http://www.w3.org/1999/xhtml'>\r\n";
				data += "<head>\r\n";
				data += "<meta http-equiv='Content-Type' content='text/html; charset=utf-8' />\r\n";
				data += "<title>Player Data</title>\r\n";
				data += "<style type='text/css'>\r\n";
				data += "<!--\r\n";
				data += ".black {\r\n";
				data += "	font-family: 'Courier New', Courier, monospace;\r\n";
				data += "	font-size: 14px;\r\n";
				data += "}\r\n";
				data += ".red {color: #FF0000}\r\n";
				data += ".green {color: #00FF00}\r\n";
				data += ".blue {color: #0000FF}\r\n";
				data += ".ban {color: #FF0000; background-color: #FFFF00}\r\n";
				data += ".blueItalic {color: #0000FF; font-style: italic; }\r\n";
				data += "-->\r\n";
				data += "</style>\r\n";
				data += "</head>\r\n";
				data += "<body>\r\n";
				data += "<p class='black'>GUID:&nbsp;<span class='blue'>" + WebUtility.HtmlEncode(player.GUID) + "</span></p>\r\n";
				data += "<p class='black'>Name:&nbsp;<span class='blue'>" + WebUtility.HtmlEncode(player.name) + "</span>";
				if (player.AliasCount() > 1)
					data += "&nbsp;<- most frequently used<br/>\r\n";
				else
					data += "<br/>\r\n";

				// Every recorded alias except the one equal to player.name is listed, indented,
				// under the main name.
				if (player.AliasCount() > 1)
				{
					string[] alias = player.GetPlayerAliases();
					foreach (string counter in alias)
					{
						if (counter != player.name)
						{
							data += "<span class='blue'>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + WebUtility.HtmlEncode(counter) + "</span><br />\r\n";
						}
					}
				}
				data += "</p>\r\n";

				data += "<p class='black'>Date: <span class='blue'>" + player.FirstDateTime + "</span>&nbsp;(First Violation)<br />\r\n";
				// A last date in year 1901 or earlier, such as DateTime.MinValue, hides this line.
				if (player.LastDateTime.Year > 1901)
					data += "Date: <span class='blue'>" + player.LastDateTime + "</span>&nbsp;(Most Recent Kick)";
				data += "</p>\r\n";

				// BanData is filled only by listBox_DrawItem, so this section appears only for
				// players whose row has been drawn while ban data was loaded.
				if (!string.IsNullOrEmpty(player.BanData))
				{
					data += "<p class='black'><span class='ban'>BanData: " + player.BanData + "</span>&nbsp;(data from pbbans.dat)";
					data += "</p>\r\n";
				}

				// Each count is shown in red when it is non-zero and in green when it is zero.
				if (player.LanguageKicksCount() != 0)
					data += "<span class='black'>Number of Bad Language Kicks&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;:&nbsp;<span class='red'>" + player.LanguageKicksCount() + "</span></span><br />\r\n";
				else
					data += "<span class='black'>Number of Bad Language Kicks&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;:&nbsp;<span class='green'>" + player.LanguageKicksCount() + "</span></span><br />\r\n";

				if (player.LanguageWarningsCount() != 0)
					data += "<span class='black'>Number of Bad Language Warnings&nbsp;&nbsp;&nbsp;:&nbsp;<span class='red'>" + player.LanguageWarningsCount() + "</span></span><br />\r\n";
				else
					data += "<span class='black'>Number of Bad Language Warnings&nbsp;&nbsp;&nbsp;:&nbsp;<span class='green'>" + player.LanguageWarningsCount() + "</span></span><br />\r\n";

				if (player.BindKicksCount() != 0)
					data += "<span class='black'>Number of Bind Violation Kicks&nbsp;&nbsp;&nbsp;&nbsp;:&nbsp;<span class='red'>" + player.BindKicksCount() + "</span></span><br />\r\n";
				else
					data += "<span class='black'>Number of Bind Violation Kicks&nbsp;&nbsp;&nbsp;&nbsp;:&nbsp;<span class='green'>" + player.BindKicksCount() + "</span></span><br />\r\n";

				if (player.BindWarningsCount() != 0)
					data += "<span class='black'>Number of Bind Violation Warnings&nbsp;:&nbsp;<span class='red'>" + player.BindWarningsCount() + "</span></span><br />\r\n";
				else
					data += "<span class='black'>Number of Bind Violation Warnings&nbsp;:&nbsp;<span class='green'>" + player.BindWarningsCount() + "</span></span><br />\r\n";

				if (player.LanguageKicksCount() > 0)
				{
					data += "<p class='black'><u>Language Violations Summary (kicks)</u><br />\r\n";
					string[] lKicks = player.GetPlayerLanguageKicks();
					// The getter returns a flat array with three strings per entry, so the loop
					// steps by 3. With 2 kicks, i takes 0 and 3 and prints slots 2 then 1, and
					// then 5 then 4.
					for (int i = 0; i < player.LanguageKicksCount() * 3; i = i + 3)
					{
						data += "<span class='blue'><em>[" + WebUtility.HtmlEncode(lKicks[i + 2]) + "] " + WebUtility.HtmlEncode(lKicks[i + 1]) + "</em></span><br />\r\n";
					}
				}
				data += "</p>\r\n";
				if (player.LanguageWarningsCount() > 0)
				{
					data += "<p class='black'><u>Language Violations Summary (warnings)</u><br />\r\n";
					string[] lWarns = player.GetPlayerLanguageWarnings();
					for (int i = 0; i < player.LanguageWarningsCount() * 3; i = i + 3)
					{
						data += "<span class='blue'><em>[" + WebUtility.HtmlEncode(lWarns[i + 2]) + "] " + WebUtility.HtmlEncode(lWarns[i + 1]) + "</em></span><br />\r\n";
					}
				}
				data += "</p>\r\n";
				if (player.BindKicksCount() > 0)
				{
					data += "<p class='black'><u>Bind Violations Summary (kicks)</u><br />\r\n";
					string[] bKicks = player.GetPlayerBindKicks();
					for (int i = 0; i < player.BindKicksCount() * 3; i = i + 3)
					{
						// Bind rows print all three slots: slot 2 in brackets, then slot 0, "bound
						// to", and slot 1.
						data += "<span class='blue'><em>[" + WebUtility.HtmlEncode(bKicks[i + 2]) + "] " + WebUtility.HtmlEncode(bKicks[i]) + " bound to " + WebUtility.HtmlEncode(bKicks[i + 1]) + "</em></span><br />\r\n";
					}
				}
				data += "</p>\r\n";
				if (player.BindWarningsCount() > 0)
				{
					data += "<p class='black'><u>Bind Violations Summary (warnings)</u><br />\r\n";
					string[] bWarns = player.GetPlayerBindWarnings();
					for (int i = 0; i < player.BindWarningsCount() * 3; i = i + 3)
					{
						data += "<span class='blue'><em>[" + WebUtility.HtmlEncode(bWarns[i + 2]) + "] " + WebUtility.HtmlEncode(bWarns[i]) + " bound to " + WebUtility.HtmlEncode(bWarns[i + 1]) + "</em></span><br />\r\n";
					}
				}
				data += "</p>\r\n";
				data += "</body>";
				data += "</html>";

				webBrowser.DocumentText = data;
			}
		}

		/// <summary>
		/// Parses fixed columns first: characters 1 to 19 are the timestamp, the 32 characters from
		/// 23 are the GUID, and the rest starts at 57. Any out-of-range Substring jumps to the
		/// catch, so the fields not yet set stay null. For example, a line under 57 characters
		/// keeps only data[0] and data[1], and AddPlayerData then drops it.
		/// </summary>
		private static string[] GetPlayerDataFromLine(string line)
		{
			string[] data = new string[7];

			try
			{
				data[0] = line.Substring(1, 19);
				data[1] = line.Substring(23, 32);

				line = line.Substring(57);

				// guidStart holds the position of the language phrase; the name is everything
				// before it except the one character just ahead of it.
				int guidStart = line.IndexOf("Kicked for saying");
				if (guidStart == -1)
					guidStart = line.IndexOf("Warned for saying");

				int i;
				if (guidStart > -1)
				{
					data[2] = line.Substring(0, guidStart - 1);
					// The first six characters of the phrase are "Kicked" or "Warned", which are
					// the values AddPlayerData tests.
					data[3] = line.Substring(guidStart, 6);
					data[6] = "lang";

					// Skips the 17-character phrase plus the two characters after it.
					line = line.Substring(guidStart + 19);

					i = line.IndexOf("' as part of");

					data[4] = line.Substring(0, i);
					line = line.Substring(i + 1);
					// After the quote, 35 characters are skipped, and the field ends before the
					// last single quote on the line.
					data[5] = line.Substring(35, line.LastIndexOf("'") - 35);
				}

				int bindStart = -1;
				if (guidStart == -1)
					bindStart = line.IndexOf("Kicked for illegal key bind");
				if (bindStart == -1)
					bindStart = line.IndexOf("Warned for illegal key bind");

				if (bindStart > -1)
				{
					data[2] = line.Substring(0, bindStart - 1);
					data[3] = line.Substring(bindStart, 6);
					data[6] = "bind";

					// Skips the 27-character bind phrase plus the two characters after it; the
					// text is then split at " = ", with the second part ending before the last
					// single quote.
					line = line.Substring(bindStart + 29);

					i = line.IndexOf(" = ");

					data[4] = line.Substring(0, i);

					data[5] = line.Substring(i + 3, line.LastIndexOf("'") - i - 3);
				}
			}
			catch {}

			return data;
		}

		/// <summary>
		/// Cancelling the dialog changes nothing. Otherwise the chosen file becomes logFile for
		/// later reloads, and the result is shown sorted by most offences.
		/// </summary>
		private void openLogFileToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				Reset();
				logFile = openFileDialog.FileName;
				LoadLogFile(logFile);
				sortBy = (int)sort.worst;
				SortPlayers();
				LoadListBox();
			}
		}

		/// <summary>
		/// Re-reads the current logFile and, unlike the initial load, sorts by most offences.
		/// </summary>
		private void refreshToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Reset();
			LoadLogFile(logFile);
			sortBy = (int)sort.worst;
			SortPlayers();
			LoadListBox();
		}

		/// <summary>
		/// The selected row index is used directly as the collection index. The confirmation dialog
		/// defaults to No. A second prompt about other servers appears only when another started
		/// instance exists.
		/// </summary>
		private void banThisGUIDToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Player player = playerCollection.GetPlayerFromIndex(listBox.SelectedIndex);
			if (player != null)
			{
				DialogResult r;
				r = MessageBox.Show("Are you sure you wish to ban this player...\r\n\r\n" + player.name + "\r\n" + player.GUID + "\r\n\r\nnote: The player does not need to be active on the server to perform this function however DranoTra does need to be monitoring the server.", "Ban Player", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

				if (r == DialogResult.Yes)
				{
					bool bMore = false;
					DialogResult d = DialogResult.No;

					foreach (Instance i in children)
					{
						if (i.instanceName != instanceName && i.started)
						{
							bMore = true;
						}
					}

					if (bMore)
						d = MessageBox.Show("Do you wish to ban this player all your other servers that are currently active & monitoring within DranoTra.", "Ban Player", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

					if (started)
					{
						// The dialog receives the selected player.
						BanReasonDialog brd = new BanReasonDialog(player);
						// The dialog is modal, so brd.reason holds the reason only after it
						// closes. Closing it without OK bans nobody.
						if (brd.ShowDialog() != DialogResult.OK) { brd.Close(); return; }

						// The name and reason pass through SanitizeRconArgument and are quoted.
						// The GUID is inserted as is.
						string command = "pb_sv_banguid " + player.GUID + " \"" + SanitizeRconArgument(player.name) + "\" \"" + SanitizeRconArgument(brd.reason) + "\"";
						brd.Close();
						try
						{
							// false queues the command in the buffer instead of sending it
							// immediately. Exceptions are swallowed, so a failure here does not
							// stop the sends to other servers.
							sendRcon(false, command);
						}
						catch{}

						if (d == DialogResult.Yes)
						{
							foreach (Instance i in children)
							{
								if (i.instanceName == instanceName || !i.started)
								{}
								else
								{
									brd.Close();
									try
									{
										// The same command string goes through each other started
										// instance's own sendRcon, and each of those sends
										// swallows its own exceptions.
										i.sendRcon(false, command);
									}
									catch{}
								}
							}
						}
					}
					else
					{
						MessageBox.Show("DranoTra must be connected to a server to use this function.", "Error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			else
			{
				MessageBox.Show("No player has been selected.", "Error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Removes semicolons, double quotes, carriage returns and line feeds, so the value cannot
		/// close its quoted argument or start a new command line. For example, a"b;c becomes abc.
		/// Null or empty input is returned unchanged.
		/// </summary>
		private static string SanitizeRconArgument(string value)
		{
			if (string.IsNullOrEmpty(value)) return value;
			return value.Replace(";", "").Replace("\"", "").Replace("\r", "").Replace("\n", "");
		}

		// Rcons stuffs >>>
		private void sendRcon(bool immediate, string message)
		{
			if (immediate && rconMessageBuffer != null)
				rconMessageBuffer.SendImmediateMessage(message, ip, port, password);
			else
				rconMessageBuffer.AddMessageToBuffer(message, ip, port, password);
		}

		// <<< Rcons stuffs 

		private void KickLogAnalyzer_Resize(object sender, System.EventArgs e)
		{
			// Centres the Close button: at width 689 with a 75-pixel button, 344 - 37 gives 307,
			// which matches the designer position.
			button1.Left = (Width / 2) - (button1.Width / 2);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Text is grey by default and red when the player has any bind or language kick; warnings
		/// alone stay grey. When a ban list line contains the GUID, the row gets a yellow
		/// background, and as a side effect that line is stored in BanData. Because the ban lines
		/// are lowercased, only a lowercase GUID can match. The text comes from the list item, so
		/// it follows listBy. Any exception skips the rest of the row's drawing.
		/// </summary>
		private void listBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			try
			{
				e.DrawBackground();

				Brush myBrush = Brushes.Gray;
				Player player = playerCollection.GetPlayerFromIndex(e.Index);

				if (player != null && e.Index > -1)
				{
					if (player.BindKicksCount() > 0) myBrush = Brushes.Red;
					if (player.LanguageKicksCount() > 0) myBrush = Brushes.Red;
					if (pbbansData.Count > 0)
					{
						foreach (string line in pbbansData)
						{
							if (line.Contains(player.GUID))
							{
								player.BanData = LineData(line);
								e.Graphics.FillRectangle(Brushes.Yellow, new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1));
							}
						}
					}
				}

				if (e.Index > -1) e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), e.Font, myBrush, e.Bounds, StringFormat.GenericDefault);
			}
			catch {}
		}

		/// <summary>
		/// Looks for spaces only in fixed windows: positions 50 to 59 mark where the reason starts,
		/// 18 to 25 mark the end of the leading part, and 7 to 12 split that part. If a window has
		/// no space, a Substring throws, and the caller's catch handles it. Leading parts
		/// containing "psb" become an anchor built from encoded pieces; all other parts are simply
		/// encoded.
		/// </summary>
		private static string LineData(string line)
		{
			int posStart = line.IndexOf(" ", 50, 10);
			int guidEnd = line.IndexOf(" ", 18, 8);
			int nameStart = line.IndexOf(" ", 7, 6);

			string pb = line.Substring(0, guidEnd);
			string reason = WebUtility.HtmlEncode(line.Substring(posStart));

			if (pb.ToLower().Contains("psb"))
			{
				pb = "[<a href='http://www.punksbusted.com/cgi-bin/membership/ban.cgi?par=" + WebUtility.HtmlEncode(pb.Substring(nameStart+1, pb.Substring(nameStart).Length - 2)) + ";query=Search' target='_blank' alt='Link to ban details at punksbusted.com'>" + WebUtility.HtmlEncode(pb.Substring(1, nameStart) + pb.Substring(nameStart + 1, pb.Substring(nameStart).Length - 2)) + "</a>] ";
			}
			else
			{
				pb = WebUtility.HtmlEncode(pb);
			}
			return pb + reason;
		}

		/// <summary>
		/// Uses the ban list path saved in the instance config and asks for one only when none is
		/// saved. A cancelled dialog returns null, which fails File.Exists. The file is loaded and
		/// its path saved only when it exists. The players are then reloaded so that rows redraw
		/// with highlights, which also resets the sort to name.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			XMLWrapper config = new XMLWrapper(Application.StartupPath + Path.DirectorySeparatorChar + instanceName + Path.DirectorySeparatorChar + instanceName + ".xml");
			string pbbansPath = config.ReadString("Files", "pbbans.dat", null);
			if (string.IsNullOrEmpty(pbbansPath))
				pbbansPath = SelectPBBansdatFile();

			if (File.Exists(pbbansPath))
			{
				LoadPBBansData(pbbansPath);
				SavePBBansPath(pbbansPath);
			}

			if (pbbansData.Count > 0)
			{
				progressBar.Maximum = playerCollection.Count;
				progressBar.Value = 0;
				loadPlayerData();
			}
		}

		/// <summary>
		/// An empty path, as written by the remove-link item, makes the next button2 click prompt
		/// again, because the read value is then empty.
		/// </summary>
		private void SavePBBansPath(string pbbansPath)
		{
			XMLWrapper config = new XMLWrapper(Application.StartupPath + Path.DirectorySeparatorChar + instanceName + Path.DirectorySeparatorChar + instanceName + ".xml");
			config.WriteString("Files", "pbbans.dat", pbbansPath);
			config.Save();
		}

		/// <summary>
		/// Clears the old data before reading, so a failure part-way leaves only the lines read so
		/// far, and shows a message. Lines are lowercased for the GUID matching in
		/// listBox_DrawItem.
		/// </summary>
		private void LoadPBBansData(string pbbansPath)
		{
			try
			{
				pbbansData.Clear();

				FileStream fs = new FileStream(pbbansPath, FileMode.Open, FileAccess.Read, FileShare.None);
				using (StreamReader sr = new StreamReader(fs))
				{
					while (!sr.EndOfStream) 
					{ 
						string line = sr.ReadLine().ToLower();
						if (!string.IsNullOrEmpty(line)) pbbansData.Add(line);
					}
				}
				fs.Dispose();
			}
			catch
			{
				MessageBox.Show("There was a problem loading pbbans.dat", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}

		private string SelectPBBansdatFile()
		{
			OpenFileDialog ofd = new OpenFileDialog();

			// The filter accepts only files named pbbans.dat; the method returns null when the
			// dialog is cancelled.
			ofd.Filter = "pbbans.dat (pbbans.dat)|pbbans.dat";
			ofd.InitialDirectory = Application.StartupPath;
			ofd.Title = "Please open the 'pbbans.dat' file associated with " + instanceName;

			return (ofd.ShowDialog() == DialogResult.OK ? ofd.FileName : null);
		}

		/// <summary>
		/// Reloading rebuilds every Player from the log, so BanData values set earlier disappear
		/// along with the highlights.
		/// </summary>
		private void removeLinkToPbbansdatToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SavePBBansPath(@"");
			pbbansData.Clear();
			loadPlayerData();
		}

		/// <summary>
		/// components owns the two context menus created with it in InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; it wires every event handler except DrawItem, which the constructor
		/// adds.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.listBox = new System.Windows.Forms.ListBox();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.listByPlayerNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listByGUIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gUIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.playerNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.worstOffenderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mostKicksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mostRecentKickToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mostLanguageKicksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mostLanguageWarningsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mostBindKicksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mostBindWarningsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.numberOfAliasesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.banThisGUIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.removeLinkToPbbansdatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.button1 = new System.Windows.Forms.Button();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.contextMenuStrip.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.listBox);
			this.splitContainer1.Panel1.Controls.Add(this.label1);
			this.splitContainer1.Panel2.Controls.Add(this.panel1);
			this.splitContainer1.Panel2.Controls.Add(this.label2);
			this.splitContainer1.Size = new System.Drawing.Size(689, 419);
			this.splitContainer1.SplitterDistance = 175;
			this.splitContainer1.TabIndex = 0;
			// 
			// listBox
			// 
			this.listBox.BackColor = System.Drawing.Color.Beige;
			this.listBox.ContextMenuStrip = this.contextMenuStrip;
			this.listBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listBox.FormattingEnabled = true;
			this.listBox.IntegralHeight = false;
			this.listBox.ItemHeight = 16;
			this.listBox.Location = new System.Drawing.Point(0, 20);
			this.listBox.Margin = new System.Windows.Forms.Padding(4);
			this.listBox.Name = "listBox";
			this.listBox.ScrollAlwaysVisible = true;
			this.listBox.Size = new System.Drawing.Size(175, 399);
			this.listBox.TabIndex = 0;
			this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.openLogFileToolStripMenuItem,
			this.toolStripMenuItem1,
			this.listByPlayerNameToolStripMenuItem,
			this.listByGUIDToolStripMenuItem,
			this.sortByToolStripMenuItem,
			this.toolStripMenuItem2,
			this.refreshToolStripMenuItem,
			this.toolStripMenuItem3,
			this.banThisGUIDToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(188, 154);
			// 
			// openLogFileToolStripMenuItem
			// 
			this.openLogFileToolStripMenuItem.Name = "openLogFileToolStripMenuItem";
			this.openLogFileToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.openLogFileToolStripMenuItem.Text = "Open Log File";
			this.openLogFileToolStripMenuItem.Click += new System.EventHandler(this.openLogFileToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(184, 6);
			// 
			// listByPlayerNameToolStripMenuItem
			// 
			this.listByPlayerNameToolStripMenuItem.Name = "listByPlayerNameToolStripMenuItem";
			this.listByPlayerNameToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.listByPlayerNameToolStripMenuItem.Text = "List by Player Name";
			this.listByPlayerNameToolStripMenuItem.Click += new System.EventHandler(this.listByPlayerNameToolStripMenuItem_Click);
			// 
			// listByGUIDToolStripMenuItem
			// 
			this.listByGUIDToolStripMenuItem.Name = "listByGUIDToolStripMenuItem";
			this.listByGUIDToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.listByGUIDToolStripMenuItem.Text = "List By GUID";
			this.listByGUIDToolStripMenuItem.Click += new System.EventHandler(this.listByGUIDToolStripMenuItem_Click);
			// 
			// sortByToolStripMenuItem
			// 
			this.sortByToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.gUIDToolStripMenuItem,
			this.playerNameToolStripMenuItem,
			this.worstOffenderToolStripMenuItem,
			this.mostKicksToolStripMenuItem,
			this.mostRecentKickToolStripMenuItem,
			this.mostLanguageKicksToolStripMenuItem,
			this.mostLanguageWarningsToolStripMenuItem,
			this.mostBindKicksToolStripMenuItem,
			this.mostBindWarningsToolStripMenuItem,
			this.numberOfAliasesToolStripMenuItem});
			this.sortByToolStripMenuItem.Name = "sortByToolStripMenuItem";
			this.sortByToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.sortByToolStripMenuItem.Text = "Sort By";
			// 
			// gUIDToolStripMenuItem
			// 
			this.gUIDToolStripMenuItem.Name = "gUIDToolStripMenuItem";
			this.gUIDToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.gUIDToolStripMenuItem.Text = "GUID";
			this.gUIDToolStripMenuItem.Click += new System.EventHandler(this.gUIDToolStripMenuItem_Click);
			// 
			// playerNameToolStripMenuItem
			// 
			this.playerNameToolStripMenuItem.Checked = true;
			this.playerNameToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.playerNameToolStripMenuItem.Name = "playerNameToolStripMenuItem";
			this.playerNameToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.playerNameToolStripMenuItem.Text = "Player Name";
			this.playerNameToolStripMenuItem.Click += new System.EventHandler(this.playerNameToolStripMenuItem_Click);
			// 
			// worstOffenderToolStripMenuItem
			// 
			this.worstOffenderToolStripMenuItem.Name = "worstOffenderToolStripMenuItem";
			this.worstOffenderToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.worstOffenderToolStripMenuItem.Text = "Most Offences";
			this.worstOffenderToolStripMenuItem.Click += new System.EventHandler(this.worstOffenderToolStripMenuItem_Click);
			// 
			// mostKicksToolStripMenuItem
			// 
			this.mostKicksToolStripMenuItem.Name = "mostKicksToolStripMenuItem";
			this.mostKicksToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.mostKicksToolStripMenuItem.Text = "Most Kicks";
			this.mostKicksToolStripMenuItem.Click += new System.EventHandler(this.mostKicksToolStripMenuItem_Click);
			// 
			// mostRecentKickToolStripMenuItem
			// 
			this.mostRecentKickToolStripMenuItem.Name = "mostRecentKickToolStripMenuItem";
			this.mostRecentKickToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.mostRecentKickToolStripMenuItem.Text = "Most Recent Kick";
			this.mostRecentKickToolStripMenuItem.Click += new System.EventHandler(this.mostRecentKickToolStripMenuItem_Click);
			// 
			// mostLanguageKicksToolStripMenuItem
			// 
			this.mostLanguageKicksToolStripMenuItem.Name = "mostLanguageKicksToolStripMenuItem";
			this.mostLanguageKicksToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.mostLanguageKicksToolStripMenuItem.Text = "Language Kicks";
			this.mostLanguageKicksToolStripMenuItem.Click += new System.EventHandler(this.mostLanguageKicksToolStripMenuItem_Click);
			// 
			// mostLanguageWarningsToolStripMenuItem
			// 
			this.mostLanguageWarningsToolStripMenuItem.Name = "mostLanguageWarningsToolStripMenuItem";
			this.mostLanguageWarningsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.mostLanguageWarningsToolStripMenuItem.Text = "Language Warnings";
			this.mostLanguageWarningsToolStripMenuItem.Click += new System.EventHandler(this.mostLanguageWarningsToolStripMenuItem_Click);
			// 
			// mostBindKicksToolStripMenuItem
			// 
			this.mostBindKicksToolStripMenuItem.Name = "mostBindKicksToolStripMenuItem";
			this.mostBindKicksToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.mostBindKicksToolStripMenuItem.Text = "Bind Kicks";
			this.mostBindKicksToolStripMenuItem.Click += new System.EventHandler(this.mostBindKicksToolStripMenuItem_Click);
			// 
			// mostBindWarningsToolStripMenuItem
			// 
			this.mostBindWarningsToolStripMenuItem.Name = "mostBindWarningsToolStripMenuItem";
			this.mostBindWarningsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.mostBindWarningsToolStripMenuItem.Text = "Bind Warnings";
			this.mostBindWarningsToolStripMenuItem.Click += new System.EventHandler(this.mostBindWarningsToolStripMenuItem_Click);
			// 
			// numberOfAliasesToolStripMenuItem
			// 
			this.numberOfAliasesToolStripMenuItem.Name = "numberOfAliasesToolStripMenuItem";
			this.numberOfAliasesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.numberOfAliasesToolStripMenuItem.Text = "Number of Aliases";
			this.numberOfAliasesToolStripMenuItem.Click += new System.EventHandler(this.numberOfAliasesToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(184, 6);
			// 
			// refreshToolStripMenuItem
			// 
			this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
			this.refreshToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.refreshToolStripMenuItem.Text = "Reload Data";
			this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(184, 6);
			// 
			// banThisGUIDToolStripMenuItem
			// 
			this.banThisGUIDToolStripMenuItem.Name = "banThisGUIDToolStripMenuItem";
			this.banThisGUIDToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.banThisGUIDToolStripMenuItem.Text = "Ban This Player/GUID";
			this.banThisGUIDToolStripMenuItem.Click += new System.EventHandler(this.banThisGUIDToolStripMenuItem_Click);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(175, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Players by Name";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.webBrowser);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 20);
			this.panel1.Margin = new System.Windows.Forms.Padding(4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(510, 399);
			this.panel1.TabIndex = 3;
			// 
			// webBrowser
			// 
			this.webBrowser.AllowWebBrowserDrop = false;
			this.webBrowser.CausesValidation = false;
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser.Location = new System.Drawing.Point(0, 0);
			this.webBrowser.Margin = new System.Windows.Forms.Padding(4);
			this.webBrowser.MinimumSize = new System.Drawing.Size(24, 25);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.ScriptErrorsSuppressed = true;
			this.webBrowser.Size = new System.Drawing.Size(506, 395);
			this.webBrowser.TabIndex = 0;
			this.webBrowser.Url = new System.Uri("about:blank", System.UriKind.Absolute);
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(510, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Data for Player";
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label3.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(0, 459);
			this.label3.Margin = new System.Windows.Forms.Padding(4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(689, 22);
			this.label3.TabIndex = 1;
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "openFileDialog";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.button1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 419);
			this.panel2.Margin = new System.Windows.Forms.Padding(4);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(689, 40);
			this.panel2.TabIndex = 3;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.button2);
			this.panel3.Controls.Add(this.progressBar);
			this.panel3.Location = new System.Drawing.Point(8, 5);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(241, 32);
			this.panel3.TabIndex = 2;
			// 
			// button2
			// 
			this.button2.ContextMenuStrip = this.contextMenuStrip1;
			this.button2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button2.Enabled = false;
			this.button2.Location = new System.Drawing.Point(0, 0);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(241, 24);
			this.button2.TabIndex = 0;
			this.button2.Text = "Cross Reference With 'pbbans.dat' data";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.removeLinkToPbbansdatToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(211, 26);
			// 
			// removeLinkToPbbansdatToolStripMenuItem
			// 
			this.removeLinkToPbbansdatToolStripMenuItem.Name = "removeLinkToPbbansdatToolStripMenuItem";
			this.removeLinkToPbbansdatToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
			this.removeLinkToPbbansdatToolStripMenuItem.Text = "remove link to pbbans.dat";
			this.removeLinkToPbbansdatToolStripMenuItem.Click += new System.EventHandler(this.removeLinkToPbbansdatToolStripMenuItem_Click);
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar.Location = new System.Drawing.Point(0, 24);
			this.progressBar.Margin = new System.Windows.Forms.Padding(0);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(241, 8);
			this.progressBar.Step = 1;
			this.progressBar.TabIndex = 3;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(307, 7);
			this.button1.Margin = new System.Windows.Forms.Padding(4);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "Close";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// KickLogAnalyzer
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(689, 481);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.label3);
			this.HelpButton = true;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "KickLogAnalyzer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Kick Log Analyzer";
			this.Resize += new System.EventHandler(this.KickLogAnalyzer_Resize);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.contextMenuStrip.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
