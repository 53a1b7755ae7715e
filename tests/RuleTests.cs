/*
 * Tests for the monitor's rules, driven mostly through the private members of Instance,
 * Server_Settings and NewInstanceName by reflection. Each test builds a throwaway monitor folder
 * with TempMonitor, opens an Instance on it with Monitor.Open, and reads back what it queued for
 * rcon. Most use a buffer from Monitor.Holding, whose timer never sends, so the queue can be
 * inspected. The Mode helper sets the warn/kick switches and the thresholds and messages that the
 * expected rcon lines are built from.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace DranoTra.Tests
{
    /// <summary>
    /// The rules the monitor works by: word matching, the warn/kick ladder, the watershed,
    /// binds, settings, rcon and names.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Builds the settings callback for TempMonitor. maxWarnings 2 gives two warnings before a
        /// kick. kickSeverity1 7 and kickSeverity2 9 show up as the second number in the expected
        /// pb_sv_kick lines. %P% in either message is replaced by the player name, so "Warning %P%"
        /// becomes "Warning Bob".
        /// </summary>
        private static Action<XMLWrapper> Mode(bool warn, bool kick, bool heuristic = true)
        {
            return x =>
            {
                x.WriteBool("Settings", "WarnForSwearing", warn);
                x.WriteBool("Settings", "KickForSwearing", kick);
                x.WriteBool("Settings", "heuristicScanning", heuristic);
                x.WriteInt("Settings", "maxWarnings", 2);
                x.WriteInt("Settings", "kickSeverity1", 7);
                x.WriteInt("Settings", "kickSeverity2", 9);
                x.WriteString("Settings", "warningMessage", "Warning %P%");
                x.WriteString("Settings", "kickMessage", "%P% kicked");
            };
        }

        /// <summary>
        /// Joins the two strings swearingDetected returns, a severity and the matched word. A clean
        /// phrase yields "-1 " because the word part is empty.
        /// </summary>
        private static string Detect(Instance instance, string phrase)
        {
            string[] found = (string[])Ui.Call(instance, "swearingDetected", phrase);
            return found[0] + " " + found[1];
        }

        [Fact]
        public void SwearingIsFoundDirectlySpacedOutOrByHeuristicUnlessTheDictionaryKnowsTheWord()
        {
            // Three monitors differ only in their switches: mon has heuristic scanning on, plain
            // has it off, and off has warning and kicking both off.
            using (TempMonitor mon = new TempMonitor(Mode(true, false)))
            using (TempMonitor plain = new TempMonitor(Mode(true, false, false)))
            using (TempMonitor off = new TempMonitor(Mode(false, false)))
            {
                Instance instance = Monitor.Open(mon, null, "Call of Duty 4", Monitor.Holding());
                // Matching ignores case, as "CRAP" gives "crap". Letters spaced apart are still
                // joined into the listed word.
                Assert.Equal("1 crap", Detect(instance, "You CRAP"));
                Assert.Equal("1 crap", Detect(instance, "c r a p"));
                // With heuristics on, a listed word inside a longer token counts, and the whole
                // token is reported: "crappy" for "crap", "shithell" for "hell".
                Assert.Equal("1 crappy", Detect(instance, "so crappy"));
                Assert.Equal("1 shithell", Detect(instance, "shithell"));
                // "shell" holds the listed "hell" but is in dictionary.dic, so it is spared.
                // "hello" is in the dictionary too.
                Assert.Equal("-1 ", Detect(instance, "hello shell"));
                // When two words match, the higher severity wins: bastard is 2 and crap is 1, so
                // "2 bastard" is reported.
                Assert.Equal("2 bastard", Detect(instance, "crap bastard"));
                // The same phrase that matched by heuristic is not found once heuristicScanning is
                // false. With warning and kicking both off, even a plain listed word yields -1.
                Assert.Equal("-1 ", Detect(Monitor.Open(plain, null, "Call of Duty 4", Monitor.Holding()), "so crappy"));
                Assert.Equal("-1 ", Detect(Monitor.Open(off, null, "Call of Duty 4", Monitor.Holding()), "crap"));
            }
        }

        /// <summary>
        /// Opens a fresh Instance on the monitor each call and invokes takeAction times for the
        /// same player, Bob in slot 1, with the given severity. It then returns the rcon commands
        /// queued. okToSwear stands in for the watershed check so the time of day does not matter.
        /// </summary>
        private static string[] Act(TempMonitor mon, int severity, int times, bool okToSwear = false)
        {
            RconMessageBuffer buffer = Monitor.Holding();
            Instance instance = Monitor.Open(mon, null, "Call of Duty 4", buffer);
            Ui.Set(instance, "okToSwear", okToSwear);
            for (int i = 0; i < times; i++)
                Ui.Call(instance, "takeAction", "Bob", "1", Monitor.Guid1, severity, "crap", "you crap", "[07.03.2026 20:00:00]");
            return Monitor.Queued(buffer);
        }

        [Fact]
        public void WarningsLeadToAFinalWarningAndThenAKick()
        {
            using (TempMonitor mon = new TempMonitor(Mode(true, true)))
            {
                // The ladder with maxWarnings 2 runs as follows. Call one is a plain warning. Call
                // two adds the final-warning suffix. Call three kicks slot 1 for 7 minutes, which
                // is kickSeverity1 for severity 1, using the warning text as the reason, then
                // announces the kick.
                Assert.Equal(new[] { "say Warning Bob", "say Warning Bob ^2THIS IS YOUR FINAL WARNING!!", "pb_sv_kick 1 7 Warning Bob", "say Bob kicked" }, Act(mon, 1, 3));
                // Each of the three actions writes one non-empty line to the kick log, warnings
                // included.
                Assert.Equal(3, File.ReadAllLines(mon.KickLog).Count(l => l != ""));
            }
        }

        [Fact]
        public void KickOnlyKicksAtOnceAndWarnOnlyNeverKicks()
        {
            using (TempMonitor kickOnly = new TempMonitor(Mode(false, true)))
            using (TempMonitor warnOnly = new TempMonitor(Mode(true, false)))
            {
                // With kicking only, the first offence kicks at once; no warning and no final
                // warning are sent.
                Assert.Equal(new[] { "pb_sv_kick 1 7 Warning Bob", "say Bob kicked" }, Act(kickOnly, 1, 1));
                // With warning only, the warnings never escalate: three calls give three identical
                // warnings and no final warning or kick. A severity-2 word then queues nothing at
                // all.
                Assert.Equal(new[] { "say Warning Bob", "say Warning Bob", "say Warning Bob" }, Act(warnOnly, 1, 3));
                Assert.Empty(Act(warnOnly, 2, 1));
            }
        }

        [Fact]
        public void TheWatershedSparesMildWordsButNotTheWorst()
        {
            using (TempMonitor mon = new TempMonitor(Mode(false, true)))
            {
                // Inside the watershed, severity 2 passes with nothing queued. Severity 3 still
                // kicks, and for 9 minutes, which is kickSeverity2.
                Assert.Empty(Act(mon, 2, 1, true));
                Assert.Equal(new[] { "pb_sv_kick 1 9 Warning Bob", "say Bob kicked" }, Act(mon, 3, 1, true));
            }
        }

        [Fact]
        public void TheGridMarksTheHoursWhenLanguageIsWatched()
        {
            using (TempMonitor mon = new TempMonitor())
            {
                Instance instance = Monitor.Open(mon, null, "Call of Duty 4", Monitor.Holding());
                // Sets the 168-character week grid and asks OkToSwear. A '0' at the current hour
                // means swearing is allowed. A '1' or a missing grid means it is not.
                Func<string, bool> okToSwear = bin => { Ui.Set(instance, "bin", bin); return (bool)Ui.Call(instance, "OkToSwear"); };
                DateTime now = DateTime.Now;
                // Index into the grid, with Sunday's hours first. For example, Monday at 14:00 is
                // 1 * 24 + 14 = 38.
                int hour = (int)now.DayOfWeek * 24 + now.Hour;
                Assert.True(okToSwear(new string('0', 168)));
                Assert.False(okToSwear(new string('1', 168)));
                Assert.False(okToSwear(null));
                // Near the end of an hour the clock could roll over between computing hour and the
                // call, so the single-hour checks are skipped then.
                if (now.Minute == 59 && now.Second > 55) return;
                // Only the current hour differs from the rest of the grid, which shows the lookup
                // uses exactly that index.
                Assert.True(okToSwear(new string('1', hour) + "0" + new string('1', 167 - hour)));
                Assert.False(okToSwear(new string('0', hour) + "1" + new string('0', 167 - hour)));
            }
        }

        [Fact]
        public void BindRulesAreReadGroupedByCommandAndQueriedOnceEach()
        {
            using (TempMonitor mon = new TempMonitor())
            {
                RconMessageBuffer buffer = Monitor.Holding();
                Instance instance = Monitor.Open(mon, null, "Call of Duty 4", buffer);
                // decodeBind splits a rule of the form <"key"><"command"><"message"> into its
                // three quoted parts.
                Assert.Equal(new[] { "KEY_ANY", "+attack;-attack", "%P% no rapid fire" }, (string[])Ui.Call(instance, "decodeBind", "<\"KEY_ANY\"><\"+attack;-attack\"><\"%P% no rapid fire\">"));
                // The comment line in binds.txt is skipped. The rules come back grouped by
                // command: the two +attack rules sit together even though the file separates them
                // with cl_maxpackets.
                string[] commands = ((System.Collections.ArrayList)Ui.Get(instance, "binds")).Cast<string>().Select(b => ((string[])Ui.Call(instance, "decodeBind", b))[1]).ToArray();
                Assert.Equal(new[] { "+attack;-attack", "+attack", "+attack", "cl_maxpackets" }, commands);
                Ui.Call(instance, "sendCheckPlayerBindsCommand", "3");
                // One search is queued per distinct command, so +attack appears once, each with
                // the slot number appended.
                Assert.Equal(new[] { "pb_sv_bindsrch +attack;-attack 3", "pb_sv_bindsrch +attack 3", "pb_sv_bindsrch cl_maxpackets 3" }, Monitor.Queued(buffer));
                // After bindListCnt is set to 3 and the file is cut to one rule, reloading and
                // asking for the next bind queues a search for that rule's command with no slot
                // number.
                Ui.Set(instance, "bindListCnt", 3);
                File.WriteAllLines(Path.Combine(mon.Folder, "binds.txt"), new[] { "<\"KEY_ANY\"><\"cl_maxpackets\"><\"%P% no packet binds\">" });
                Ui.Call(instance, "loadBinds");
                Ui.Call(instance, "sendCheckForNextBind");
                Assert.Equal("pb_sv_bindsrch cl_maxpackets", Monitor.Queued(buffer).Last());
            }
        }

        [Fact]
        public void BindMatchesWarnUntilTheLimitThenKick()
        {
            using (TempMonitor mon = new TempMonitor(x =>
            {
                x.WriteBool("Settings", "warnForBinds", true);
                x.WriteBool("Settings", "kickForBinds", true);
                x.WriteInt("Settings", "maxBindWarningsBeforeKick", 2);
            }))
            {
                RconMessageBuffer buffer = Monitor.Holding();
                Instance instance = Monitor.Open(mon, null, "Call of Duty 4", buffer);
                // The player list must be fed first so that slot 4 is known as Bob. The bind match
                // line names slot 4 and ends its GUID with c5d6, the tail of Guid1.
                Monitor.Plist(instance, Monitor.PlistRow("4", Monitor.Guid1, "Bob"));
                for (int i = 0; i < 3; i++)
                    Monitor.Feed(instance, "PBSV: Bind Search (From #4   c5d6(VALID) Bob] [+attack;-attack] key binding match");
                // With maxBindWarningsBeforeKick 2, three matches give a warning, a final warning,
                // then a kick of slot 4 for 1 minute. The bind-search commands the monitor queues
                // on its own are filtered out.
                Assert.Equal(new[] { "say Bob no rapid fire", "say Bob no rapid fire ^1FINAL WARNING!!", "pb_sv_kick 4 1 Bob no rapid fire" },
                    Monitor.Queued(buffer).Where(c => !c.StartsWith("pb_sv_bindsrch")));
            }
        }

        [Fact]
        public void SettingsFileGivesDefaultsAndReadsBackWhatWasSaved()
        {
            // A random name in the temp folder ensures the file does not exist yet.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            XMLWrapper missing = new XMLWrapper(path);
            // Reading from a file that does not exist returns the caller's default for both
            // strings and numbers.
            Assert.Equal("x", missing.ReadString("GameServer", "IP", "x"));
            Assert.Equal(5, missing.ReadInt("Settings", "maxWarnings", 5));
            // The rcon password is stored after EncryptDecrypt, and applying EncryptDecrypt again
            // to the stored value restores "pa55 word".
            missing.WriteString("GameServer", "rcon", EncryptorDecryptor.EncryptDecrypt("pa55 word"));
            missing.WriteString("Settings", "welcomeMessage", "");
            // A non-numeric value under maxWarnings makes ReadInt fall back to the default it is
            // given.
            missing.WriteString("Settings", "maxWarnings", "many");
            missing.WriteBool("Settings", "kick", true);
            missing.WriteInt("Settings", "kickSeverity1", 12);
            missing.Save();
            XMLWrapper saved = new XMLWrapper(path);
            Assert.Equal("pa55 word", EncryptorDecryptor.EncryptDecrypt(saved.ReadString("GameServer", "rcon", null)));
            // An empty string is saved and read back as empty, not replaced by the default.
            Assert.Equal("", saved.ReadString("Settings", "welcomeMessage", "default"));
            Assert.Equal(1, saved.ReadInt("Settings", "maxWarnings", 1));
            Assert.True(saved.ReadBool("Settings", "kick", false));
            Assert.Equal(12, saved.ReadInt("Settings", "kickSeverity1", 5));
            Assert.False(saved.ReadBool("Settings", "missing", false));
            File.Delete(path);
        }

        [Fact]
        public void DelayedRconWaitsForItsTimeAndImmediateRconReturnsTheReply()
        {
            using (RconPeer peer = new RconPeer(c => c == "status" ? "^3PunkBuster Server: all well" : "ok"))
            {
                // The constructor argument sets how often the buffer's timer sends; Holding passes
                // int.MaxValue so it never does. A queued entry is a FileTime, the ¬ sign, then
                // the command, and it is sent only once that time has passed.
                RconMessageBuffer buffer = new RconMessageBuffer(50);
                buffer.AddMessageToBuffer(DateTime.Now.AddSeconds(1.5).ToFileTime() + "¬say later", IPAddress.Loopback, peer.Port, "secret");
                // Pumps messages for 0.8 s, well short of the 1.5 s delay, so nothing may have
                // arrived yet.
                Ui.WaitFor(() => false, 800);
                Assert.Empty(peer.Received());
                Assert.True(Ui.WaitFor(() => peer.Received().Contains("say later"), 4000));
                // SendImmediateMessage returns the reply at once. The peer's reply carries a
                // "^3PunkBuster Server: " prefix before "all well", which does not appear in the
                // returned text.
                Assert.EndsWith("print\nall well", buffer.SendImmediateMessage("status", IPAddress.Loopback, peer.Port, "secret"));
                string text = "a\tb";
                // Data_Asc_Hex turns each character into its two-digit hex code: a, tab and b give
                // 61, 09 and 62.
                Assert.Equal("610962", new HexConverter().Data_Asc_Hex(ref text));
            }
            using (System.Net.Sockets.UdpClient silent = new System.Net.Sockets.UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                DateTime start = DateTime.Now;
                // A socket that never answers makes send return null after a wait of between 2 and
                // 6 seconds.
                Assert.Null(new Rcon().send(IPAddress.Loopback, ((IPEndPoint)silent.Client.LocalEndPoint).Port, "secret", "status"));
                Assert.InRange((DateTime.Now - start).TotalSeconds, 2, 6);
            }
        }

        [Fact]
        public void MonitorNamesAreCleanedAndTakenOrEmptyNamesRefused()
        {
            // Names are trimmed, punctuation is dropped, and runs of spaces or underscores become
            // a single underscore. Long names are cut to 49 characters.
            Assert.Equal("my_server", NewInstanceName.FolderNameFromText("  my  server!! "));
            Assert.Equal("a_b", NewInstanceName.FolderNameFromText("a____b"));
            Assert.Equal(49, NewInstanceName.FolderNameFromText(new string('a', 60)).Length);
            using (TempMonitor mon = new TempMonitor())
            {
                foreach (string name in new[] { mon.Name, "" })
                {
                    // An existing monitor name and an empty name are both refused with a message
                    // box, and instanceName stays null. Ui.Run records the box's text and closes
                    // it.
                    NewInstanceName dialog = new NewInstanceName(0, 0);
                    ((TextBox)Ui.Get(dialog, "textBox1")).Text = name;
                    var messages = Ui.Run(() => Ui.Call(dialog, "button2_Click", null, EventArgs.Empty));
                    Assert.Contains(name == "" ? "Nothing was entered" : "already exists", messages.Last());
                    Assert.Null(dialog.instanceName);
                }
            }
        }

        [Fact]
        public void SettingsAcceptOnlyAddressesAndHighPortsAndKeepTheGrid()
        {
            // IsValidIP and IsValidPort are static, so Ui.Call is given the type instead of an
            // instance.
            Func<string, bool> ip = a => (bool)Ui.Call(typeof(Server_Settings), "IsValidIP", a);
            Func<string, bool> port = p => (bool)Ui.Call(typeof(Server_Settings), "IsValidPort", p);
            Assert.True(ip("192.168.0.255"));
            Assert.False(ip("256.1.1.1"));
            Assert.False(ip(""));
            // Ports from 1024 to 65535 inclusive are accepted; a non-number is refused.
            Assert.True(port("1024") && port("65535"));
            Assert.False(port("1023") || port("65536") || port("port"));
            using (TempMonitor mon = new TempMonitor())
            {
                Server_Settings settings = new Server_Settings(mon.Name, false, null);
                // The pattern has every third hour free, so a round trip through the labels must
                // keep each position.
                string grid = string.Concat(Enumerable.Range(0, 168).Select(i => i % 3 == 0 ? "0" : "1"));
                Ui.Call(settings, "setGridBinary", grid);
                Assert.Equal(grid, Ui.Call(settings, "getGridBinary"));
                // g25 lines up under g1 and sits lower than g24, so the grid is laid out in rows
                // of 24 hours.
                Label monday = (Label)Ui.Get(settings, "g25");
                Assert.Equal(((Label)Ui.Get(settings, "g1")).Left, monday.Left);
                Assert.True(monday.Top > ((Label)Ui.Get(settings, "g24")).Top);
                settings.Dispose();
            }
        }
    }
}
