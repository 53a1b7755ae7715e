/*
 * Exercises the kick log end to end: entries are written through a monitor window's own
 * logWarnKick, then a KickLogAnalyzer is built over that monitor's log and its players, counts,
 * sort orders and ban commands are checked. The Log and Bind helpers fix the shape of every entry,
 * so only the day, name, GUID and offence vary between calls. Players reads the analyzer's private
 * collection by reflection, and dialogs the analyzer raises are answered inside Ui.Run callbacks.
 * Each monitor folder is a TempMonitor held in a using block, so it is disposed when its test
 * ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;
using MainWindow = global::DranoTra.DranoTra;

namespace DranoTra.Tests
{
    /// <summary>
    /// The kick log as the monitor writes it and the Kick Log Analyzer reads it.
    /// </summary>
    public class KickLogTests
    {
        /// <summary>
        /// Fixed 32-character GUIDs, each one digit repeated, so their string order is Carl, Bert,
        /// Ann; the GUID sort in the second test expects exactly that order.
        /// </summary>
        private const string Carl = "11111111111111111111111111111111";
        private const string Bert = "22222222222222222222222222222222";
        private const string Ann = "33333333333333333333333333333333";

        /// <summary>
        /// Writes one entry exactly as the monitor would, so the analyzer parses real monitor
        /// output. Only the day varies in the stamp: day "07" gives a stamp the first test compares
        /// with a DateTime built from the same month, year and time.
        /// </summary>
        private static void Log(Instance instance, string action, string day, string name, string guid, string word, string phrase)
        {
            // logWarnKick takes the word before the GUID, the reverse of this helper's own
            // parameter order.
            Ui.Call(instance, "logWarnKick", action, "[" + day + ".03.2026 20:15:00]", name, word, guid, phrase);
        }

        private static void Bind(Instance instance, string action, string day, string name, string guid)
        {
            // Bind entries always carry an empty word and this fixed phrase; the first test shows
            // the analyzer splitting the phrase into the key MWHEELUP and the command +attack.
            Log(instance, action, day, name, guid, "", "illegal key bind 'MWHEELUP = +attack'");
        }

        private static Player[] Players(KickLogAnalyzer analyzer)
        {
            // Copies the private playerCollection into an array, so the assertions work on a
            // snapshot instead of the live collection.
            return ((PlayerCollection)Ui.Get(analyzer, "playerCollection")).Cast<Player>().ToArray();
        }

        [Fact]
        public void AnalyzerReadsTheMonitorsLogAndBansAGuidOnThisAndOtherRunningServers()
        {
            // The second monitor is never logged to; it stands for another running server, to show
            // that a GUID ban also reaches other started monitors passed to the analyzer.
            using (TempMonitor mon = new TempMonitor())
            using (TempMonitor other = new TempMonitor())
            {
                // These buffers are what Monitor.Queued reads back at the end of the test, where
                // the ban command is checked on both of them.
                RconMessageBuffer buffer = Monitor.Holding();
                RconMessageBuffer otherBuffer = Monitor.Holding();
                Instance instance = Monitor.Open(mon, null, "Call of Duty 4", buffer);
                Instance otherInstance = Monitor.Open(other, null, "Call of Duty 4", otherBuffer);
                // Bob gets a language warning and a kick on day 07, a bind warning under the alias
                // Bobby on day 08 and a bind kick on day 09; Eve has only one warning. That gives
                // two players, with Bob's aliases Bob and Bobby.
                Log(instance, "Warn", "07", "Bob", Monitor.Guid1, "crap", "you crap");
                Log(instance, "Kick", "07", "Bob", Monitor.Guid1, "crap", "you crap");
                // Bind warnings are logged with a leading space in the action, " Warn", and the
                // assertions below count them as bind warnings.
                Bind(instance, " Warn", "08", "Bobby", Monitor.Guid1);
                Bind(instance, "Kick", "09", "Bob", Monitor.Guid1);
                Log(instance, "Warn", "08", "Eve", Monitor.Guid2, "hell", "what the hell");

                // The forms array lists the monitor windows the analyzer may send a ban to; both
                // buffers are checked at the end.
                KickLogAnalyzer analyzer = new KickLogAnalyzer(buffer, true, mon.Name, IPAddress.Loopback, 28960, "secret", false, new Form[] { instance, otherInstance });
                Player bob = Players(analyzer).Single(p => p.GUID == Monitor.Guid1);
                Assert.Equal(new[] { "Bob", "Bobby" }, bob.GetPlayerAliases());
                // A language kick reads back as word, phrase, then the entry time. The expected
                // time is formatted with DateTime.ToString as well, so the comparison does not
                // depend on the culture.
                Assert.Equal(new[] { "crap", "you crap", new DateTime(2026, 3, 7, 20, 15, 0).ToString() }, bob.GetPlayerLanguageKicks());
                // Only the day 07 warning is counted; the kick on the same day is not counted as a
                // warning.
                Assert.Equal(1, bob.LanguageWarningsCount());
                Assert.Equal(new[] { "MWHEELUP", "+attack", new DateTime(2026, 3, 8, 20, 15, 0).ToString() }, bob.GetPlayerBindWarnings());
                // LastDateTime is the latest entry of any kind, here the bind kick on day 09, not
                // the last language entry.
                Assert.Equal(new DateTime(2026, 3, 9, 20, 15, 0), bob.LastDateTime);
                Assert.Equal("2 Players sorted by name", ((Label)Ui.Get(analyzer, "label3")).Text);

                ListBox list = (ListBox)Ui.Get(analyzer, "listBox");
                // Marks the other monitor as started before any ban is issued, so the same ban is
                // expected on its buffer too.
                Ui.Set(otherInstance, "started", true);
                bool enabled = false;
                // ShowDialog blocks, so the work runs in the callback. It is called for the
                // analyzer and for every form that opens on top of it, and asked collects what was
                // recorded; four entries are expected across the two ban clicks.
                var asked = Ui.Run(() => analyzer.ShowDialog(), form =>
                {
                    if (form == analyzer)
                    {
                        // BeginInvoke queues the clicks so they run inside the analyzer's modal
                        // loop after it is on screen, not before ShowDialog has started.
                        analyzer.BeginInvoke((MethodInvoker)delegate
                        {
                            list.SelectedIndex = list.Items.IndexOf("Bob");
                            Ui.Call(analyzer, "banThisGUIDToolStripMenuItem_Click", null, EventArgs.Empty);
                            // Read after the first reason dialog has closed, showing that the
                            // analyzer is enabled again. It also switches the callback, so the
                            // second reason dialog is closed without confirming.
                            enabled = analyzer.Enabled;
                            Ui.Call(analyzer, "banThisGUIDToolStripMenuItem_Click", null, EventArgs.Empty);
                            analyzer.Hide();
                        });
                        return;
                    }
                    ComboBox reasons = (ComboBox)Ui.Get(form, "comboBox");
                    // Bob's bind offence is offered as a ready-made reason. A language reason is
                    // typed instead, and it is the text that appears quoted in the ban command.
                    Assert.Contains("For binding MWHEELUP to +attack", reasons.Items.Cast<string>());
                    reasons.Text = "For saying the word - crap";
                    // The first dialog is confirmed with button1 and the second is only closed,
                    // which is why exactly one ban is expected.
                    if (enabled) form.Close(); else Ui.Click(form, "button1");
                });
                Assert.Equal(4, asked.Count);
                Assert.True(enabled);
                // The GUID is bare, while the player's name and the typed reason are each in
                // double quotes.
                string ban = "pb_sv_banguid " + Monitor.Guid1 + " \"Bob\" \"For saying the word - crap\"";
                Assert.Equal(new[] { ban }, Monitor.Queued(buffer));
                Assert.Equal(new[] { ban }, Monitor.Queued(otherBuffer));
                analyzer.Dispose();
            }
        }

        [Fact]
        public void EachSortOrdersThePlayersByItsOwnRule()
        {
            using (TempMonitor mon = new TempMonitor())
            {
                Instance instance = Monitor.Open(mon, null, "Call of Duty 4", Monitor.Holding());
                // Carl has three language kicks, one bind kick and one bind warning, all under one
                // alias on day 01.
                foreach (string name in new[] { "Carl", "Carl", "Carl" }) Log(instance, "Kick", "01", name, Carl, "crap", "crap");
                Bind(instance, "Kick", "01", "Carl", Carl);
                Bind(instance, " Warn", "01", "Carl", Carl);
                // Ann has one language kick and ten warnings under three aliases (Ann, Annie,
                // Anna) on day 02. Bert has one warning, two bind kicks and two bind warnings
                // under two aliases on day 03.
                Log(instance, "Kick", "02", "Ann", Ann, "crap", "crap");
                foreach (string name in new[] { "Annie", "Anna" }.Concat(Enumerable.Repeat("Ann", 8))) Log(instance, "Warn", "02", name, Ann, "crap", "crap");
                Log(instance, "Warn", "03", "Bert", Bert, "crap", "crap");
                foreach (string name in new[] { "Bert", "Bertie" }) Bind(instance, "Kick", "03", name, Bert);
                foreach (string name in new[] { "Bert", "Bert" }) Bind(instance, " Warn", "03", name, Bert);

                // No other monitors are passed in, and the buffer is never read, since this test
                // issues no bans.
                KickLogAnalyzer analyzer = new KickLogAnalyzer(Monitor.Holding(), false, mon.Name, IPAddress.Loopback, 28960, "secret", false, new Form[0]);
                ListBox list = (ListBox)Ui.Get(analyzer, "listBox");
                // Worked from the data above: language kicks 3/1/0 give Carl, Ann, Bert; kicks of
                // both kinds 4/2/1 give Carl, Bert, Ann; aliases 3/2/1 give Ann, Bert, Carl. The
                // latest day (03, 02, 01) gives Bert, Ann, Carl. For worst offender Ann has eleven
                // entries, Carl and Bert five each, and Carl is expected before Bert.
                var expected = new[]
                {
                    Tuple.Create("gUIDToolStripMenuItem", "Carl Bert Ann"),
                    Tuple.Create("playerNameToolStripMenuItem", "Ann Bert Carl"),
                    Tuple.Create("mostLanguageKicksToolStripMenuItem", "Carl Ann Bert"),
                    Tuple.Create("mostLanguageWarningsToolStripMenuItem", "Ann Bert Carl"),
                    Tuple.Create("mostBindKicksToolStripMenuItem", "Bert Carl Ann"),
                    Tuple.Create("mostBindWarningsToolStripMenuItem", "Bert Carl Ann"),
                    Tuple.Create("numberOfAliasesToolStripMenuItem", "Ann Bert Carl"),
                    Tuple.Create("mostKicksToolStripMenuItem", "Carl Bert Ann"),
                    Tuple.Create("worstOffenderToolStripMenuItem", "Ann Carl Bert"),
                    Tuple.Create("mostRecentKickToolStripMenuItem", "Bert Ann Carl"),
                };
                foreach (var sort in expected)
                {
                    // Each menu handler is called by name. The menu item's name is prefixed to
                    // both sides of the comparison, so a failure shows which sort broke.
                    Ui.Call(analyzer, sort.Item1 + "_Click", null, EventArgs.Empty);
                    Assert.Equal(sort.Item1 + ": " + sort.Item2, sort.Item1 + ": " + string.Join(" ", list.Items.Cast<string>()));
                    // Each sort must also move the check mark to its own menu item.
                    Assert.True(((ToolStripMenuItem)Ui.Get(analyzer, sort.Item1)).Checked);
                }
                analyzer.Dispose();
            }
        }

        [Fact]
        public void AnotherLogCanBeOpenedAndPbbansIsLinkedAndUnlinked()
        {
            using (TempMonitor mon = new TempMonitor())
            {
                Instance instance = Monitor.Open(mon, null, "Call of Duty 4", Monitor.Holding());
                Log(instance, "Kick", "01", "Carl", Carl, "crap", "crap");
                string otherLog = Path.Combine(mon.Folder, "old_kick.log");
                // Moving the log aside means the monitor's current kick log holds only Ann, while
                // the moved file holds only Carl.
                File.Move(mon.KickLog, otherLog);
                Log(instance, "Kick", "02", "Ann", Ann, "crap", "crap");
                string pbbans = Path.Combine(mon.Folder, "pbbans.dat");
                // One pbbans record for Ann, linked through the monitor's XML under
                // Files/pbbans.dat so the analyzer can find it.
                File.WriteAllText(pbbans, "[01.01.2026] " + Ann + " \"Ann\" cheating\n");
                XMLWrapper xml = new XMLWrapper(mon.Xml);
                xml.WriteString("Files", "pbbans.dat", pbbans);
                xml.Save();

                KickLogAnalyzer analyzer = new KickLogAnalyzer(Monitor.Holding(), false, mon.Name, IPAddress.Loopback, 28960, "secret", true, new Form[0]);
                // button2 loads the linked pbbans file; the single line gives a single record.
                Ui.Call(analyzer, "button2_Click", null, EventArgs.Empty);
                Assert.Single((System.Collections.ArrayList)Ui.Get(analyzer, "pbbansData"));
                // Unlinking clears the loaded records and also writes an empty path back into the
                // XML, not just clearing the in-memory list.
                Ui.Call(analyzer, "removeLinkToPbbansdatToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Empty((System.Collections.ArrayList)Ui.Get(analyzer, "pbbansData"));
                Assert.Equal("", new XMLWrapper(mon.Xml).ReadString("Files", "pbbans.dat", null));

                // The open-file dialog is answered with the moved log, so the list then shows only
                // Carl.
                Ui.Run(() => Ui.Call(analyzer, "openLogFileToolStripMenuItem_Click", null, EventArgs.Empty), form => Ui.ChooseFile(form, otherLog));
                Assert.Equal(new[] { "Carl" }, ((ListBox)Ui.Get(analyzer, "listBox")).Items.Cast<string>());
                Ui.Call(analyzer, "refreshToolStripMenuItem_Click", null, EventArgs.Empty);
                // After refresh the label still counts one player, now sorted by most offences.
                Assert.Equal("1 Players sorted by most offences", ((Label)Ui.Get(analyzer, "label3")).Text);
                analyzer.Dispose();
            }
        }

        [Fact]
        public void KickLogOpensInNotepadWhenTheAnalyzerIsOff()
        {
            // With the analyzer switched off in the settings, the view button hands the raw log to
            // notepad instead. FakeNotepad records which files were opened.
            using (TempMonitor mon = new TempMonitor(x => x.WriteBool("Settings", "enableKickLogAnalyser", false)))
            using (FakeNotepad notepad = new FakeNotepad())
            {
                MainWindow main = new MainWindow();
                main.Show();
                Ui.Call(main, "newInstance", mon.Name, false);
                Instance instance = (Instance)main.MdiChildren.Single();
                Log(instance, "Kick", "01", "Carl", Carl, "crap", "crap");
                Ui.Call(instance, "viewKickLogButton_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { mon.KickLog }, notepad.Opened());
                main.Dispose();
            }
        }

        [Fact]
        public void PbbansLinesShowTheirReasonAndLinkPsbEntries()
        {
            string plain = "[12345] abcdef1234 " + new string('x', 31) + " cheating with a wallhack";
            // For an ordinary line the 31-character field after the second token is dropped and
            // the reason text is kept.
            Assert.Equal("[12345] abcdef1234 cheating with a wallhack", Ui.Call(typeof(KickLogAnalyzer), "LineData", plain));
            string psb = "psb0001 abcdef1234 " + new string('x', 31) + " aimbot detected here";
            // A line starting with psb becomes an HTML link. The query carries only the first nine
            // characters of the second field, abcdef123 out of abcdef1234.
            Assert.StartsWith("[<a href='http://www.punksbusted.com/cgi-bin/membership/ban.cgi?par=abcdef123;query=Search'", (string)Ui.Call(typeof(KickLogAnalyzer), "LineData", psb));
        }
    }
}
