/*
 * Exercises a monitor window against a fake RCON peer or a holding buffer: settings validation and
 * saving, start and stop with the helper process, player list upkeep, swear and bind enforcement,
 * say, manual kicks and bans, the chat log calendar, developer replay, scroll lock and word list
 * reloads. TempMonitor builds a throwaway monitor whose XML can be adjusted through an
 * Action<XMLWrapper>, and Monitor.Open, Plist and Feed push server output in as if it had come
 * from the helper. Outcomes are read back from the commands the peer received or the buffer
 * queued, from the chat view, and from the kick and chat logs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;
using MainWindow = global::DranoTra.DranoTra;

namespace DranoTra.Tests
{
    /// <summary>
    /// The monitor window: settings, start/stop, players, chat moderation, binds, say,
    /// manual kick and ban, chat log calendar, developer replay, scroll lock.
    /// </summary>
    public class MonitorTests
    {
        /// <summary>
        /// Points the monitor at the peer and switches on both warning and kicking for swearing, so
        /// one matched line warns and the next kicks.
        /// </summary>
        private static Action<XMLWrapper> WarnAndKick(RconPeer peer)
        {
            return x =>
            {
                x.WriteString("GameServer", "port", peer.Port.ToString());
                x.WriteBool("Settings", "WarnForSwearing", true);
                x.WriteBool("Settings", "KickForSwearing", true);
            };
        }

        [Fact]
        public void SettingsRefuseBadValuesSaveGoodOnesAndAskBeforeDroppingEdits()
        {
            using (TempMonitor mon = new TempMonitor())
            {
                Server_Settings settings = new Server_Settings(mon.Name, false, null);
                settings.Show();
                // A fresh temp monitor starts on port 28960, and opening the form alone leaves
                // settingsChanged false.
                Assert.Equal("28960", Ui.Get<TextBox>(settings, "serverPort").Text);
                Assert.False(settings.settingsChanged);
                // 300 is not a valid IPv4 octet, so saving is refused with a message box and
                // nothing is written.
                Ui.Get<TextBox>(settings, "serverIP").Text = "300.1.2.3";
                var refused = Ui.Run(() => Ui.Click(settings, "saveActivateSettings"));
                Assert.StartsWith("You need to enter valid information", refused.Single());
                Ui.Get<TextBox>(settings, "serverIP").Text = "127.0.0.2";
                // The bin setting holds one character per grid cell, 168 in all. Clicking g1 turns
                // only the first character to 0 while the others stay 1, and on reopening a 0 cell
                // is shown red.
                Ui.Call(settings, "grid_Click", Ui.Get<Label>(settings, "g1"), EventArgs.Empty);
                Ui.Run(() => Ui.Click(settings, "saveActivateSettings"));
                Assert.True(settings.settingsHaveChanged);
                XMLWrapper xml = new XMLWrapper(mon.Xml);
                Assert.Equal("127.0.0.2", xml.ReadString("GameServer", "IP", null));
                Assert.Equal("0" + new string('1', 167), xml.ReadString("Settings", "bin", null));

                Server_Settings reopened = new Server_Settings(mon.Name, false, null);
                Assert.Equal("127.0.0.2", Ui.Get<TextBox>(reopened, "serverIP").Text);
                Assert.Equal(System.Drawing.Color.Red, Ui.Get<Label>(reopened, "g1").BackColor);
                Ui.Get<TextBox>(reopened, "serverPort").Text = "28970";
                bool stayed = false;
                // The port edit makes cancel ask first. Answering No keeps the form visible;
                // BeginInvoke runs the click inside the modal loop.
                var asked = Ui.Run(() => reopened.ShowDialog(), f => f.BeginInvoke((MethodInvoker)delegate { Ui.Click(f, "cancelSettings"); stayed = f.Visible; f.Hide(); }), DialogResult.No);
                Assert.Equal("Are you sure you wish to cancel your changes..?", asked.Single());
                Assert.True(stayed);
                // A second cancel raises a single confirmation whose answer hides the form. The
                // XML still holds the saved IP and the old port, so the unsaved port edit was
                // dropped.
                Assert.Single(Ui.Run(() => reopened.ShowDialog(), f => f.BeginInvoke((MethodInvoker)delegate { Ui.Click(f, "cancelSettings"); })));
                Assert.False(reopened.Visible);
                Assert.Equal("127.0.0.2", new XMLWrapper(mon.Xml).ReadString("GameServer", "IP", null));
                Assert.Equal("28960", new XMLWrapper(mon.Xml).ReadString("GameServer", "port", null));
                using (FakeNotepad notepad = new FakeNotepad())
                {
                    Ui.Call(reopened, "viewBindsFile_Click", null, EventArgs.Empty);
                    // The expected path joins the platform separator and then a forward slash,
                    // matching the string handed to notepad character for character.
                    Assert.Equal(new[] { Application.StartupPath + Path.DirectorySeparatorChar + mon.Name + "/binds.txt" }, notepad.Opened());
                }

                Instance instance = Monitor.Open(mon, null, "Call of Duty 4");
                // Reload opens the settings form. button3 sets every grid cell to 0 before saving,
                // which gives 168 zeros, and the open monitor reports the activation in its chat
                // view.
                Ui.Run(() => instance.reloadXMLButton_Click(null, EventArgs.Empty), f => { Ui.Click(f, "button3"); Ui.Click(f, "saveActivateSettings"); });
                Assert.Equal(new string('0', 168), new XMLWrapper(mon.Xml).ReadString("Settings", "bin", null));
                Assert.Contains("XML Settings Activated", Monitor.Chat(instance));
                instance.Dispose();
            }
        }

        [Fact]
        public void StartRegistersUconRunsTheHelperThroughTheHandshakeAndStopEndsIt()
        {
            RconPeer peer = null;
            peer = new RconPeer(c =>
            {
                // The hostname carries a colour code and the game's full name; the display
                // expected below shows the code removed and the game name shortened.
                if (c == "serverinfo") return "sv_hostname ^1Test Server\ngamename    Call of Duty 4\n";
                // A login succeeds only with the exact user and password registered by the
                // pb_sv_uconadd command checked below; anything else is refused.
                if (c.StartsWith("login ")) return c == "login ucon_user_placeholder ucon_password_placeholder" ? "Received Server Challenge" : "refused";
                return "ok\n";
            });
            using (peer)
            using (TempMonitor mon = new TempMonitor(x => x.WriteString("GameServer", "port", peer.Port.ToString())))
            {
                // The helper is copied in under the monitor-prefixed name that the new-monitor
                // flow would have created.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pbucon.exe"), Path.Combine(mon.Folder, mon.Name + "_pbucon.exe"));
                MainWindow main = new MainWindow();
                main.Show();
                Ui.Call(main, "newInstance", mon.Name, false);
                Instance instance = (Instance)main.MdiChildren.Single();
                Ui.Call(main, "startAllButton_Click", null, EventArgs.Empty);
                // Startup waits up to 15 seconds for the helper handshake; if it times out, the
                // chat lines are shown as the failure message.
                Assert.True(Ui.WaitFor(() => instance.started, 15000), string.Join("\n", Monitor.Chat(instance)));
                Assert.True(Ui.Get<ToolStripButton>(main, "stopAllButton").Enabled);
                // Registration comes first and in this order: list, delete, add, then serverinfo.
                // The trailing space after ucondel is part of the expected text.
                Assert.Equal(new[] { "pb_sv_uconlist", "pb_sv_ucondel ", "pb_sv_uconadd 3 \"127.0.0.1\" \"ucon_user_placeholder\" \"ucon_password_placeholder\"", "serverinfo" }, peer.Received().Take(4));
                Assert.Equal("COD4 : Test Server", Ui.Get<RichTextBox>(instance, "richServerDisplay").Text);
                Assert.True(Ui.WaitFor(() => peer.Received().Contains("pb_sv_plist")));
                peer.Send(Monitor.PlistRow("1", Monitor.Guid1, "Bob"));
                peer.Send("PBSV: End of Player List (1 Players)");
                // The helper process is taken from the private pbucon object, so the test can
                // check that it really exits after stop.
                Process helper = (Process)Ui.Get(Ui.Get(instance, "pbucon"), "p");
                Assert.Equal("Stop Monitoring", instance.startMonitoringButtonText);

                Ui.Call(main, "stopAllButton_Click", null, EventArgs.Empty);
                Assert.Equal("Start Monitoring", instance.startMonitoringButtonText);
                Assert.False(instance.started);
                Assert.True(helper.WaitForExit(10000));
                main.Dispose();
            }
            // A helper for a monitor with no folder or executable does not start, and reports that
            // through hasStarted.
            PBUcon missing = new PBUcon("127.0.0.1:28960", "127.0.0.1:28961", "user", "password", "28961", "NoSuchMonitor", false);
            missing.start();
            Assert.False(missing.hasStarted());
        }

        [Fact]
        public void FeedFillsThePlayerListWelcomesNewcomersAndDropsLeavers()
        {
            using (RconPeer peer = new RconPeer(c => "ok\n"))
            using (TempMonitor mon = new TempMonitor(x => x.WriteString("Settings", "welcomeMessage", "Hi %P%")))
            {
                RconMessageBuffer buffer = Monitor.Holding();
                Instance instance = Monitor.Open(mon, peer, "Call of Duty 4", buffer);
                // Bob comes from a player list; Eve then joins through a New Connection line for
                // slot 2.
                Monitor.Plist(instance, Monitor.PlistRow("1", Monitor.Guid1, "Bob"));
                Monitor.Feed(instance, "PBSV: New Connection (slot #2) 127.0.0.1:28960 [" + Monitor.Guid2 + "] \"Eve\" (seq 1)");
                // Each player reads as slot¬name¬GUID.
                Assert.Equal(new[] { "1¬Bob¬" + Monitor.Guid1, "2¬Eve¬" + Monitor.Guid2 }, Monitor.Players(instance));
                // The newcomer gets the welcome message with %P% replaced by the name, and a bind
                // search is queued for the new slot.
                Assert.Contains("say Hi Eve", Monitor.Queued(buffer));
                Assert.Contains("pb_sv_bindsrch cl_maxpackets 2", Monitor.Queued(buffer));
                Assert.Equal("2 players", Ui.Get<Label>(instance, "label12").Text);
                // A Lost Connection line for slot 1 removes Bob and leaves a departure line in the
                // chat view.
                Monitor.Feed(instance, "PBSV: Lost Connection (slot #1) 127.0.0.1:28960 " + Monitor.Guid1 + "(VALID) Bob");
                Assert.Equal(new[] { "2¬Eve¬" + Monitor.Guid2 }, Monitor.Players(instance));
                Assert.Contains(Monitor.Chat(instance), l => l.EndsWith(" Player 'Bob' left the game."));
                instance.Dispose();
            }
        }

        [Fact]
        public void ConnectLinesOfTheOlderGamesAddPlayersAndDuplicateNamesAreKicked()
        {
            // The older games announce players with Player GUID Computed lines; with both
            // duplicate-name settings on, a second Bob is kicked instead of added.
            using (TempMonitor mon = new TempMonitor(x => { x.WriteBool("Settings", "logDuplicatePlayerName", true); x.WriteBool("Settings", "kickForDuplicatePlayerName", true); }))
            {
                RconMessageBuffer buffer = Monitor.Holding();
                Instance instance = Monitor.Open(mon, null, "CoD:United Offensive", buffer);
                Monitor.Feed(instance, "PBSV: Player GUID Computed " + Monitor.Guid1 + "(-) (slot #1) 127.0.0.1:28960 Bob");
                Monitor.Feed(instance, "PBSV: Player GUID Computed " + Monitor.Guid2 + "(-) (slot #2) 127.0.0.1:28960 Bob");
                Assert.Equal(new[] { "1¬Bob¬" + Monitor.Guid1 }, Monitor.Players(instance));
                // The second Bob is kicked by its slot, 2, so the first Bob in slot 1 is kept.
                Assert.Contains("pb_sv_kick 2 1 Duplicate player name", Monitor.Queued(buffer));
                Assert.Contains("Duplicate Player Name 'Bob' Detected!!", Monitor.Chat(instance));
                instance.Dispose();
            }
        }

        /// <summary>
        /// Each game writes chat in its own line format; all four must yield the same speaker and
        /// message.
        /// </summary>
        [Theory]
        [InlineData("Call of Duty 4", "1:Bob:\u00FAyou are crap")]
        [InlineData("Call of Duty: World at War", "1:Bob:\u00FAyou are crap")]
        [InlineData("Call of Duty 2", "say;0Bob;\u00FAyou are crap")]
        [InlineData("Call of Duty", "say ->\u00FABob^7: \u00FAyou are crap")]
        public void ChatWithABannedWordIsWarnedThenKickedAndLogged(string game, string line)
        {
            using (RconPeer peer = new RconPeer(c => "ok\n"))
            using (TempMonitor mon = new TempMonitor(WarnAndKick(peer)))
            {
                Instance instance = Monitor.Open(mon, peer, game);
                Monitor.Plist(instance, Monitor.PlistRow("1", Monitor.Guid1, "Bob"));
                // The same line twice: the first time the player is warned, the second time
                // kicked.
                Monitor.Feed(instance, line);
                Monitor.Feed(instance, line);
                // The kick reaches the peer asynchronously, so the received commands are polled
                // for up to eight seconds.
                Assert.True(Ui.WaitFor(() => peer.Received().Any(c => c.StartsWith("pb_sv_kick")), 8000));
                string[] sent = peer.Received();
                Assert.Contains("say ^3Warning Bob for using foul and/or abusive language. ^2THIS IS YOUR ONLY WARNING!!", sent);
                // The 5 is the kick length in minutes, as the manual kick test shows with "kick 5"
                // logged as 5 minutes.
                Assert.Contains("pb_sv_kick 1 5 ^3Warning Bob for using foul and/or abusive language.", sent);
                Assert.Contains(Monitor.Chat(instance), l => l.EndsWith(" Bob : you are crap"));
                // Blank lines are skipped, so index 0 is the warning and index 1 the kick.
                string[] kickLog = File.ReadAllLines(mon.KickLog).Where(l => l != "").ToArray();
                Assert.EndsWith("[" + Monitor.Guid1 + "] Bob Warned for saying 'crap' as part of their console message 'you are crap'", kickLog[0]);
                Assert.EndsWith("[" + Monitor.Guid1 + "] Bob Kicked for saying 'crap' as part of their console message 'you are crap'", kickLog[1]);
                Assert.Contains(File.ReadAllLines(mon.ChatLog), l => l.EndsWith(" Bob : you are crap"));
                instance.Dispose();
            }
        }

        [Fact]
        public void BindSearchMatchWarnsThenKicks()
        {
            using (RconPeer peer = new RconPeer(c => "ok\n"))
            using (TempMonitor mon = new TempMonitor(x =>
            {
                x.WriteString("GameServer", "port", peer.Port.ToString());
                x.WriteBool("Settings", "warnForBinds", true);
                x.WriteBool("Settings", "kickForBinds", true);
                // One warning allowed and no delay, so the second matching bind search kicks
                // straight away.
                x.WriteInt("Settings", "maxBindWarningsBeforeKick", 1);
                x.WriteInt("Settings", "bindWarnDelay", 0);
            }))
            {
                Instance instance = Monitor.Open(mon, peer, "Call of Duty 4");
                Monitor.Plist(instance, Monitor.PlistRow("1", Monitor.Guid1, "Bob"));
                string match = "PBSV: Bind Search (From #1   c5d6(VALID) Bob] [MWHEELUP = +attack] key binding match";
                Monitor.Feed(instance, match);
                Monitor.Feed(instance, match);
                Assert.True(Ui.WaitFor(() => peer.Received().Any(c => c.StartsWith("pb_sv_kick")), 8000));
                Assert.Contains("say Bob no wheel fire ^1YOUR ONLY WARNING!!", peer.Received());
                // Bind kicks last one minute, and the kicked player is dropped from the list.
                Assert.Contains("pb_sv_kick 1 1 Bob no wheel fire", peer.Received());
                Assert.Empty(Monitor.Players(instance));
                Assert.Contains(File.ReadAllLines(mon.KickLog), l => l.EndsWith("[" + Monitor.Guid1 + "] Bob Kicked for illegal key bind 'MWHEELUP = +attack'"));
                // The error line would appear in chat if the warn or kick path threw.
                Assert.DoesNotContain(Monitor.Chat(instance), l => l.EndsWith(" An error occured in the bind check/warn/kick logic."));
                instance.Dispose();
            }
        }

        [Fact]
        public void SayKickAndBanGoToTheServerAndManualActionsAreLogged()
        {
            using (TempMonitor mon = new TempMonitor())
            {
                // No peer is given, so every command waits in the buffer for Monitor.Queued to
                // read.
                RconMessageBuffer buffer = Monitor.Holding();
                Instance instance = Monitor.Open(mon, null, "Call of Duty 4", buffer);
                Monitor.Plist(instance, Monitor.PlistRow("1", Monitor.Guid1, "Bob"));
                Ui.Get<TextBox>(instance, "chatText").Text = "hello all";
                Ui.Call(instance, "chatButton_Click", null, EventArgs.Empty);
                ComboBox players = Ui.Get<ComboBox>(instance, "comboBoxPlayerList");
                foreach (string action in new[] { "kick 5", "ban" })
                {
                    // The selection is set again on each pass because every action clears both
                    // combo boxes, as asserted below.
                    players.SelectedIndex = 0;
                    Ui.Get<ComboBox>(instance, "comboBoxAction").Text = action;
                    Ui.Call(instance, "doButton_Click_1", null, EventArgs.Empty);
                }
                Assert.Equal(new[] { -1, -1 }, new[] { players.SelectedIndex, Ui.Get<ComboBox>(instance, "comboBoxAction").SelectedIndex });
                // A manual kick queues two commands, one by slot and one by name. Bind searches
                // and player list requests from the player handling are filtered out.
                Assert.Equal(new[] { "say hello all", "pb_sv_kick 1 5", "pb_sv_kick Bob 5", "pb_sv_banguid " + Monitor.Guid1 + " \"Bob\" Admin decision" },
                    Monitor.Queued(buffer).Where(c => !c.StartsWith("pb_sv_bindsrch") && c != "pb_sv_plist"));
                string log = File.ReadAllText(mon.KickLog);
                Assert.Contains("Attempted to kick Bob [" + Monitor.Guid1 + "] Manually for 5minutes.", log);
                Assert.Contains("Bob [" + Monitor.Guid1 + "] Manually Banned.", log);
                instance.Dispose();
            }
        }

        [Fact]
        public void ChatLogCalendarBoldsLogDatesAndOpensTheClickedOneInNotepad()
        {
            using (TempMonitor mon = new TempMonitor())
            using (FakeNotepad notepad = new FakeNotepad())
            {
                DateTime day = new DateTime(2026, 3, 7);
                // Chat logs are named by day followed by the monitor name; one file is on the test
                // day and another two days later.
                string log = Path.Combine(mon.Folder, "2026-03-07 " + mon.Name + "_chat.log");
                File.WriteAllText(log, "chat");
                File.WriteAllText(Path.Combine(mon.Folder, "2026-03-09 " + mon.Name + "_chat.log"), "chat");
                DateTime[] year = Enumerable.Range(0, 370).Select(i => new DateTime(2025, 1, 1).AddDays(i)).ToArray();
                // 370 consecutive days of logs, more than a year's worth, so that every one of
                // them must be bolded and none dropped.
                foreach (DateTime d in year) File.WriteAllText(Path.Combine(mon.Folder, d.ToString("yyyy-MM-dd") + " " + mon.Name + "_chat.log"), "chat");
                ChatLogCalendar calendarForm = new ChatLogCalendar(mon.Name);
                Calendar calendar = Ui.Get<Calendar>(calendarForm, "calendar");
                Assert.Contains(day, calendar.BoldedDates);
                Assert.Contains(day.AddDays(2), calendar.BoldedDates);
                Assert.Empty(year.Except(calendar.BoldedDates));
                Ui.Call(calendar, "selectDay", day);
                // Picking the same day twice must record only one open in notepad.
                Ui.Call(calendar, "selectDay", day);
                File.Delete(Path.Combine(mon.Folder, "2026-03-09 " + mon.Name + "_chat.log"));
                // A bolded day whose file has since been deleted gives a message box and no open.
                Assert.Equal(new[] { "Unable to find chat.log for 2026-03-09" }, Ui.Run(() => Ui.Call(calendar, "selectDay", day.AddDays(2))));
                // A day a month on adds no open, so notepad is expected to have opened only the
                // first log, once.
                Ui.Call(calendar, "selectDay", day.AddMonths(1));
                Assert.Equal(new[] { log }, notepad.Opened());
                calendarForm.Dispose();
            }
        }

        [Fact]
        public void DeveloperModeReplaysAChosenHelperLog()
        {
            using (RconPeer peer = new RconPeer(c => "ok\n"))
            using (TempMonitor mon = new TempMonitor(x => { WarnAndKick(peer)(x); x.WriteBool("Settings", "developer", true); }))
            {
                string replay = Path.Combine(mon.Folder, "pbucon.log");
                string stamp = "[07.03.2026 20:00:00] ";
                // Every line carries a timestamp prefix like a helper log, and the file is written
                // in code page 1252.
                File.WriteAllLines(replay, new[]
                {
                    stamp + "gameNameValue Call of Duty 4",
                    stamp + "PBSV: Player List: [Slot #] [GUID] [Address] [Status] [Power] [Auth Rate] [Recent SS] [O/S] [Name]",
                    stamp + Monitor.PlistRow("1", Monitor.Guid1, "Bob"),
                    stamp + "PBSV: End of Player List (1 Players)",
                    stamp + "1:Bob:\u00FAwhat crap",
                }, System.Text.Encoding.GetEncoding(1252));
                // The instance is built directly with developer mode on in its XML, so starting
                // asks for a log to replay instead of running the helper.
                Instance instance = new Instance(mon.Name, new RconMessageBuffer(50), false, null);
                instance.Show();
                Ui.Run(() => instance.startMonitoringButton_Click(null, EventArgs.Empty), form => Ui.ChooseFile(form, replay));
                // The replayed chat line must appear in the chat view, and the player list line
                // must add Bob.
                Assert.True(Ui.WaitFor(() => Monitor.Chat(instance).Any(l => l.EndsWith(" Bob : what crap")), 8000), string.Join("\n", Monitor.Chat(instance)));
                Assert.Equal(new[] { "1¬Bob¬" + Monitor.Guid1 }, Monitor.Players(instance));
                // Replayed chat is still enforced: the swear warning goes to the real peer.
                Assert.True(Ui.WaitFor(() => peer.Received().Any(c => c.StartsWith("say ^3Warning Bob")), 8000));
                // A second click stops the replay before disposal.
                instance.startMonitoringButton_Click(null, EventArgs.Empty);
                instance.Dispose();
            }
        }

        [Fact]
        public void ScrollLockPictureTogglesScrolling()
        {
            using (TempMonitor mon = new TempMonitor())
            {
                Instance instance = Monitor.Open(mon, null, "Call of Duty 4");
                PictureBox picture = Ui.Get<PictureBox>(instance, "pictureBox1");
                Ui.Call(instance, "pictureBox1_Click", null, EventArgs.Empty);
                // One click turns scrolling off and swaps the picture, and a second click turns it
                // back on with a different image.
                Assert.False((bool)Ui.Get(instance, "canScroll"));
                System.Drawing.Image locked = picture.Image;
                Ui.Call(instance, "pictureBox1_Click", null, EventArgs.Empty);
                Assert.True((bool)Ui.Get(instance, "canScroll"));
                Assert.NotSame(locked, picture.Image);
                instance.Dispose();
            }
        }

        [Fact]
        public void ReloadWordListsPicksUpAnEditedList()
        {
            using (TempMonitor mon = new TempMonitor())
            {
                MainWindow main = new MainWindow();
                main.Show();
                Ui.Call(main, "newInstance", mon.Name, false);
                Instance instance = (Instance)main.MdiChildren.Single();
                // Appending one entry to the word list raises the loaded count from four to five
                // on reload.
                File.AppendAllText(Path.Combine(mon.Folder, "banwords.txt"), "<2>dang\n");
                Ui.Call(main, "loadWordsButton_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "Loading 4 words from banWords.txt... OK", "Loading 5 words from banWords.txt... OK" }, Monitor.Chat(instance).Where(l => l.Contains("banWords.txt")));
                // Tiling is run with a monitor open; no state is checked afterwards.
                Ui.Call(main, "tileButton_Click", null, EventArgs.Empty);
                main.Dispose();
            }
        }
    }
}
