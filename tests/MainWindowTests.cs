/*
 * Exercises the main window: the version text, button states, creating, importing, opening and
 * deleting monitors, autostart, the new-version notice, help, about and the tray. Each test builds
 * a real MainWindow, calls handlers by name through Ui.Call, answers modal dialogs inside Ui.Run
 * callbacks and then checks the files under Application.StartupPath, the XML settings and the MDI
 * children. Tests that create folders or copy files beside the application remove them again in
 * finally blocks or with Directory.Delete.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using MainWindow = global::DranoTra.DranoTra;

namespace DranoTra.Tests
{
    /// <summary>
    /// The main window: start, new, open, delete, autostart, version notice, help, tray.
    /// </summary>
    public class MainWindowTests
    {
        [Fact]
        public void StartShowsVersionAndButtonsFollowTheMonitorFolders()
        {
            MainWindow main = new MainWindow();
            // An exact match, so the trailing spaces in the status text are part of the expected
            // value.
            Assert.Equal("DranoTra V2.1.0 (c) Alex Carter 2008     ", Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabel1").Text);
            // Checked right after construction, before the temp monitor below creates its folder.
            Assert.False(Ui.Get<ToolStripButton>(main, "startAllButton").Enabled);
            using (TempMonitor mon = new TempMonitor())
            {
                // buttonStatus is called again once a monitor folder exists, and open and delete
                // must then be enabled.
                main.buttonStatus(0);
                Assert.True(Ui.Get<ToolStripButton>(main, "openButton").Enabled);
                Assert.True(Ui.Get<ToolStripButton>(main, "deleteButton").Enabled);
            }
            main.Dispose();
        }

        [Fact]
        public void NewMonitorGetsItsFolderHelperAndSavedSettings()
        {
            // "T" plus twelve hex characters from a new GUID, so the folder name cannot clash with
            // an existing monitor's.
            string name = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
            string folder = Path.Combine(Application.StartupPath, name);
            string[] shipped = { "pbucon.exe", "pbeula.txt" };
            // Only the shipped files missing from the startup folder are copied in, and only those
            // are deleted in finally, so copies already there are left alone.
            string[] copied = shipped.Where(f => !File.Exists(Path.Combine(Application.StartupPath, f))).ToArray();
            foreach (string f in copied) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(Application.StartupPath, f));
            MainWindow main = new MainWindow();
            main.Show();
            try
            {
                // newButton first asks for the name and then opens the server settings. The
                // callback tells the two forms apart by type and fills each one in.
                Ui.Run(() => Ui.Call(main, "newButton_Click", null, EventArgs.Empty), form =>
                {
                    if (form is NewInstanceName)
                    {
                        Ui.Get<TextBox>(form, "textBox1").Text = name;
                        Ui.Click(form, "button2");
                    }
                    if (form is Server_Settings)
                    {
                        Ui.Get<TextBox>(form, "serverIP").Text = "127.0.0.1";
                        Ui.Get<TextBox>(form, "serverPort").Text = "28960";
                        Ui.Get<TextBox>(form, "rconPassword").Text = "secret";
                        Ui.Get<TextBox>(form, "yourIP").Text = "127.0.0.1";
                        Ui.Get<TextBox>(form, "yourPort").Text = "28961";
                        Ui.Click(form, "saveActivateSettings");
                    }
                });
                // The helper executable is copied under a name prefixed with the monitor name,
                // while the licence text keeps its own name.
                Assert.True(File.Exists(Path.Combine(folder, name + "_pbucon.exe")));
                Assert.True(File.Exists(Path.Combine(folder, "pbeula.txt")));
                XMLWrapper xml = new XMLWrapper(Path.Combine(folder, name + ".xml"));
                Assert.Equal("28960", xml.ReadString("GameServer", "port", null));
                // The password is stored encoded; running EncryptDecrypt over the stored value
                // gives back the typed text, so the same call both encodes and decodes.
                Assert.Equal("secret", EncryptorDecryptor.EncryptDecrypt(xml.ReadString("GameServer", "rcon", null)));
                Instance instance = (Instance)main.MdiChildren.Single();
                Assert.Equal(name, instance.instanceName);
                Assert.Equal("127.0.0.1", Ui.Get(instance, "serverIP"));
                // Saving with activation also pushes the settings into the open monitor, which
                // reports it in its chat view.
                Assert.Contains("XML Settings Activated", Monitor.Chat(instance));
            }
            finally
            {
                // Cleanup runs even when an assertion fails: the window is disposed, only the
                // files this test copied are removed, and the new monitor folder is deleted
                // recursively.
                main.Dispose();
                foreach (string f in copied) File.Delete(Path.Combine(Application.StartupPath, f));
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ImportCopiesAChosenSettingsFileInAsTheNewMonitorsXml()
        {
            using (TempMonitor source = new TempMonitor())
            {
                string name = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
                // Building the dialog directly skips the main window. radioButton2 picks the
                // import path, whose file dialog is answered with the source monitor's XML.
                NewInstanceName dialog = new NewInstanceName(0, 0);
                Ui.Get<TextBox>(dialog, "textBox1").Text = name;
                Ui.Get<RadioButton>(dialog, "radioButton2").Checked = true;
                Ui.Run(() => Ui.Call(dialog, "button2_Click", null, EventArgs.Empty), form => Ui.ChooseFile(form, source.Xml));
                string imported = Path.Combine(Application.StartupPath, name, name + ".xml");
                Assert.Equal(name, dialog.instanceName);
                // The import must copy the chosen file unchanged into the new folder as
                // <name>.xml.
                Assert.Equal(File.ReadAllText(source.Xml), File.ReadAllText(imported));
                Directory.Delete(Path.GetDirectoryName(imported), true);
            }
        }

        [Fact]
        public void OpenListsMonitorsAndRefusesAnOpenOrMissingOne()
        {
            using (TempMonitor mon = new TempMonitor())
            {
                MainWindow main = new MainWindow();
                main.Show();
                // With a null name, openInstance shows a checklist of monitors; the temp monitor
                // is ticked and confirmed.
                Ui.Run(() => Ui.Call(main, "openInstance", (string)null), form =>
                {
                    CheckedListBox list = Ui.Get<CheckedListBox>(form, "checkedListBox1");
                    list.SetItemChecked(list.Items.IndexOf(mon.Name), true);
                    Ui.Click(form, "button2");
                });
                Assert.Equal(mon.Name, ((Instance)main.MdiChildren.Single()).instanceName);
                // Without a callback Ui.Run returns the texts of the message boxes shown. A second
                // open of the same monitor is refused, and so is a name with no XML file.
                Assert.Equal(new[] { "You cannot open multiple instances of " + mon.Name }, Ui.Run(() => Ui.Call(main, "newInstance", mon.Name, false)));
                Assert.Equal(new[] { "XML file for NoSuchMonitor is missing!!!." }, Ui.Run(() => Ui.Call(main, "newInstance", "NoSuchMonitor", false)));
                // Neither refusal added a window, so only the first monitor is open.
                Assert.Single(main.MdiChildren);
                main.Dispose();
            }
        }

        [Fact]
        public void DeleteRemovesAClosedMonitorAfterConfirmationAndRefusesAnOpenOne()
        {
            using (TempMonitor open = new TempMonitor())
            using (TempMonitor closed = new TempMonitor())
            {
                MainWindow main = new MainWindow();
                main.Show();
                Ui.Call(main, "newInstance", open.Name, false);
                // The working directory is moved to the temp folder while deleting and set back to
                // the startup folder afterwards.
                Environment.CurrentDirectory = Path.GetTempPath();
                foreach (TempMonitor mon in new[] { open, closed })
                {
                    var messages = Ui.Run(() => Ui.Call(main, "deleteButton_Click", null, EventArgs.Empty), form =>
                    {
                        Ui.Get<ComboBox>(form, "comboBox1").Text = mon.Name;
                        Ui.Click(form, "button2");
                    });
                    // The open monitor is refused with a request to close it, and the closed one
                    // raises a confirmation. The asserts below show that the confirmation let the
                    // delete go ahead.
                    Assert.StartsWith(mon == open ? "Please close the " + open.Name + " monitor" : "Are your sure you wish to delete " + closed.Name, messages.Single());
                }
                Environment.CurrentDirectory = Application.StartupPath;
                Assert.True(Directory.Exists(open.Folder));
                Assert.False(Directory.Exists(closed.Folder));
                main.Dispose();
            }
        }

        [Fact]
        public void AutostartCountsDownToOpenAndStartAMonitorOrIsCancelled()
        {
            // Every command gets "ok" back, which is enough for the autostarted monitor to reach
            // the running state.
            using (RconPeer peer = new RconPeer(c => "ok\n"))
            using (TempMonitor go = new TempMonitor(x => { x.WriteInt("Settings", "autoStartDelay", 1); x.WriteString("GameServer", "port", peer.Port.ToString()); }))
            using (TempMonitor cancelled = new TempMonitor())
            {
                string ini = Path.Combine(Application.StartupPath, "autostart.ini");
                // The ini lists one monitor per line after a comment line, which is not treated as
                // a monitor name.
                File.WriteAllLines(ini, new[] { "// monitors to start", go.Name, cancelled.Name });
                MainWindow main = new MainWindow();
                try
                {
                    Ui.Run(main.Show, form =>
                    {
                        // Only the countdown naming the cancelled monitor is stopped; the other
                        // countdown runs out and opens its monitor.
                        if (form is CancelAutoLoad && Ui.Get<Label>(form, "label1").Text.Contains(cancelled.Name)) Ui.Click(form, "button1");
                    });
                    Instance instance = (Instance)main.MdiChildren.Single();
                    Assert.Equal(go.Name, instance.instanceName);
                    // Starting happens after the countdown, so the button text is polled until it
                    // reads Stop Monitoring.
                    Assert.True(Ui.WaitFor(() => instance.startMonitoringButtonText == "Stop Monitoring"));
                    Assert.Contains("pb_sv_uconlist", peer.Received());
                }
                finally
                {
                    File.Delete(ini);
                    // The monitors are stopped in finally so a started helper does not outlive the
                    // test.
                    Ui.Call(main, "stopAllButton_Click", null, EventArgs.Empty);
                    main.Dispose();
                }
            }
        }

        [Fact]
        public void NewVersionNoticeShowsTheVersionAndItsBoxStopsTheCheck()
        {
            MainWindow main = new MainWindow();
            Ui.Set(main, "newVersion", "2.2.0");
            Timer check = Ui.Get<Timer>(main, "newVersionCheck");
            bool checkingWhileOpen = true;
            // While the notice is open the check timer is paused, and closing the notice without
            // ticking the box turns it back on.
            Ui.Run(() => Ui.Call(main, "displayNewVersionMessage"), form => { checkingWhileOpen = check.Enabled; Ui.Click(form, "button1"); });
            Assert.False(checkingWhileOpen);
            Assert.True(check.Enabled);
            string text = null;
            Ui.Run(() => Ui.Call(main, "displayNewVersionMessage"), form =>
            {
                text = Ui.Get<Label>(form, "label1").Text;
                // Ticking the box before closing turns the notice off and stops the timer for
                // good, and the label names both the new and the current version.
                Ui.Get<CheckBox>(form, "checkBox1").Checked = true;
                Ui.Click(form, "button1");
            });
            Assert.Contains("2.2.0", text);
            Assert.Contains("2.1.0", text);
            Assert.False((bool)Ui.Get(main, "displayNewVersionNotice"));
            Assert.False(check.Enabled);
            main.Dispose();
        }

        [Fact]
        public void HelpReportsTheMissingManualAndAboutShowsTheVersion()
        {
            MainWindow main = new MainWindow();
            // No help PDF is present beside the test build, so the only output is the message box.
            Assert.Equal(new[] { "The dranotra.pdf help file is missing." }, Ui.Run(() => Ui.Call(main, "helpButton_Click", null, EventArgs.Empty)));
            string version = null;
            Ui.Run(() => Ui.Call(main, "aboutButton_Click", null, EventArgs.Empty), form =>
            {
                version = Ui.Get<Label>(form, "label2").Text;
                Ui.Click(form, "button1");
            });
            Assert.Equal("Version 2.1.0", version);
            main.Dispose();
        }

        [Fact]
        public void MinimisingMovesToTheTrayAndDoubleClickRestores()
        {
            MainWindow main = new MainWindow();
            main.WindowState = FormWindowState.Minimized;
            // The resize handler is called directly after minimising; it must hide the taskbar
            // entry and show the tray icon.
            Ui.Call(main, "DranoTra_Resize_1", null, EventArgs.Empty);
            Assert.False(main.ShowInTaskbar);
            Assert.True(Ui.Get<NotifyIcon>(main, "trayIcon").Visible);
            // The handler is given null for both arguments; a double click restores the window and
            // hides the icon again.
            Ui.Call(main, "trayIcon_MouseDoubleClick", null, null);
            Assert.Equal(FormWindowState.Normal, main.WindowState);
            Assert.False(Ui.Get<NotifyIcon>(main, "trayIcon").Visible);
            main.Dispose();
        }
    }
}
