/*
 * Shared fixtures for the monitor tests. TempMonitor writes a monitor folder with settings and
 * word lists. RconPeer plays the game server over loopback UDP, and FakeNotepad stands in for
 * notepad on PATH. Ui drives WinForms dialogs and reaches private members by reflection, and
 * Monitor opens an Instance wired to these pieces and feeds it PunkBuster lines. Test parallelism
 * is off because these fixtures change process-wide state: the current directory, PATH and the set
 * of open forms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DranoTra.Tests
{
    /// <summary>
    /// A monitor folder of the test's own under Application.StartupPath, with its settings file
    /// and word lists; removed again on Dispose.
    /// </summary>
    internal sealed class TempMonitor : IDisposable
    {
        /// <summary>
        /// A "T" followed by 12 hex characters keeps each test's folder distinct from the others
        /// and from real monitors under the same startup path.
        /// </summary>
        public readonly string Name = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
        public string Folder { get { return Path.Combine(Application.StartupPath, Name); } }
        public string Xml { get { return Path.Combine(Folder, Name + ".xml"); } }

        public TempMonitor(Action<XMLWrapper> settings = null)
        {
            // The settings file below names its word lists relative to Application.StartupPath, so
            // the current directory is moved there for those paths to resolve.
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Application.StartupPath;
            // Each banned word is preceded by its severity in angle brackets. crap and hell are 1,
            // bastard 2 and nazi 3.
            File.WriteAllLines(Path.Combine(Folder, "banwords.txt"), new[] { "<1>crap", "<2>bastard", "<3>nazi", "<1>hell" });
            File.WriteAllLines(Path.Combine(Folder, "dictionary.dic"), new[] { "hello", "shell" });
            // A comment line, then four rules, two of which share the +attack command and are
            // separated by another rule.
            File.WriteAllLines(Path.Combine(Folder, "binds.txt"), new[]
            {
                "// test binds",
                "<\"KEY_ANY\"><\"+attack;-attack\"><\"%P% no rapid fire\">",
                "<\"MWHEELUP\"><\"+attack\"><\"%P% no wheel fire\">",
                "<\"KEY_ANY\"><\"cl_maxpackets\"><\"%P% no packet binds\">",
                "<\"MWHEELDOWN\"><\"+attack\"><\"%P% no wheel fire\">",
            });
            // Defaults are written first and the caller's callback runs after them, so it can
            // override any value before the single Save.
            XMLWrapper xml = new XMLWrapper(Xml);
            xml.WriteString("GameServer", "IP", "127.0.0.1");
            xml.WriteString("GameServer", "port", "28960");
            xml.WriteString("GameServer", "rcon", EncryptorDecryptor.EncryptDecrypt("secret"));
            xml.WriteString("LocalServer", "IP", "127.0.0.1");
            xml.WriteString("LocalServer", "port", "28961");
            xml.WriteString("Files", "badWordsFile", Name + "/banwords.txt");
            xml.WriteString("Files", "dictionaryFile", Name + "/dictionary.dic");
            xml.WriteString("Files", "bindsFile", Name + "/binds.txt");
            xml.WriteBool("Settings", "allowDataTransfer", false);
            if (settings != null) settings(xml);
            xml.Save();
        }

        public string KickLog { get { return Path.Combine(Folder, Name + "_kick.log"); } }

        public string ChatLog
        {
            // The chat log name starts with today's date, so the path changes at midnight.
            get { return Path.Combine(Folder, DateTime.Now.ToString("yyyy-MM-dd") + " " + Name + "_chat.log"); }
        }

        public void Dispose()
        {
            // Deletion is retried up to 20 times, 250 ms apart, because files the monitor still
            // holds open make Directory.Delete throw. After about five seconds the folder is left
            // in place without an error.
            for (int i = 0; i < 20 && Directory.Exists(Folder); i++)
            {
                try { Directory.Delete(Folder, true); }
                catch (IOException) { Thread.Sleep(250); }
                catch (UnauthorizedAccessException) { Thread.Sleep(250); }
            }
        }
    }

    /// <summary>
    /// A UDP peer on 127.0.0.1 that plays the game server: it records each rcon command and
    /// answers it through the given function (null: no answer).
    /// </summary>
    internal sealed class RconPeer : IDisposable
    {
        /// <summary>
        /// Code page 1252 maps each byte to one character and back, so the 0xFF header bytes
        /// survive the trip through a string.
        /// </summary>
        private static readonly Encoding latin = Encoding.GetEncoding(1252);
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port reads back.
        /// </summary>
        private readonly UdpClient socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        private readonly Func<string, string> answer;
        public readonly List<string> Commands = new List<string>();
        public readonly List<string> Datagrams = new List<string>();
        /// <summary>
        /// Updated on every datagram, so Send replies to whoever spoke last; it is null until
        /// something has arrived.
        /// </summary>
        public IPEndPoint LastSender;

        public RconPeer(Func<string, string> answer)
        {
            this.answer = answer;
            // A background thread keeps the peer from holding the test process open.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)socket.Client.LocalEndPoint).Port; } }

        private void Serve()
        {
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                string text;
                // Receive throws once Dispose has closed the socket, which ends the loop and the
                // thread.
                try { text = latin.GetString(socket.Receive(ref from)); }
                catch { return; }
                // The 0xFF and 0x02 header bytes and the trailing 0xFF and newline are stripped.
                string command = text.TrimStart('\xFF', '\x02').TrimEnd('\xFF').TrimEnd('\n');
                // For "rcon secret status", the search for a space from index 5 lands after the
                // password, leaving "status" as the command the answer function sees.
                if (command.StartsWith("rcon ")) command = command.Substring(command.IndexOf(' ', 5) + 1);
                lock (Commands)
                {
                    LastSender = from;
                    // Packets that start with 0xFF are recorded as commands. Anything else is kept
                    // raw in Datagrams. The lock on Commands also guards Datagrams and LastSender.
                    if (text.StartsWith("\xFF")) Commands.Add(command); else Datagrams.Add(text);
                }
                string reply = answer(command);
                if (reply == null) continue;
                // Only out-of-band packets get the four 0xFF bytes and "print\n" in front of the
                // reply. Other packets get the reply text alone.
                byte[] data = latin.GetBytes((text.StartsWith("\xFF") ? "\xFF\xFF\xFF\xFFprint\n" : "") + reply);
                socket.Send(data, data.Length, from);
            }
        }

        public void Send(string line)
        {
            byte[] data = latin.GetBytes(line);
            socket.Send(data, data.Length, LastSender);
        }

        public string[] Received()
        {
            lock (Commands) return Commands.ToArray();
        }

        public void Dispose()
        {
            socket.Close();
        }
    }

    /// <summary>
    /// A notepad of the test's own, first on PATH, that records each file it is asked to open.
    /// </summary>
    internal sealed class FakeNotepad : IDisposable
    {
        /// <summary>
        /// A temp folder of its own holds the script and the log, and the PATH value before the
        /// change is kept to restore later.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "notepad" + Guid.NewGuid().ToString("N"));
        private readonly string path = Environment.GetEnvironmentVariable("PATH");

        public FakeNotepad()
        {
            Directory.CreateDirectory(folder);
            string script = Path.Combine(folder, "notepad");
            // A shell script named notepad appends all its arguments as one line to opened.txt, so
            // each opened file becomes one line.
            File.WriteAllText(script, "#!/bin/sh\necho \"$*\" >> '" + Path.Combine(folder, "opened.txt") + "'\n");
            // The script must be executable for a PATH lookup to run it.
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
        }

        /// <summary>
        /// The files opened so far, after waiting for the first one.
        /// </summary>
        public string[] Opened()
        {
            string list = Path.Combine(folder, "opened.txt");
            // Waits up to 5 s for the first file, then pumps a further 300 ms so any later opens
            // can land. If nothing was ever opened, the result is an empty array.
            Ui.WaitFor(() => File.Exists(list));
            Ui.WaitFor(() => false, 300);
            return File.Exists(list) ? File.ReadAllLines(list) : new string[0];
        }

        public void Dispose()
        {
            // Restoring PATH first means later tests find the real notepad again.
            Environment.SetEnvironmentVariable("PATH", path);
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// Helpers for driving WinForms code from a test thread: answering dialogs, pumping messages
    /// and reaching private members by reflection.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Runs action on this thread while a timer answers every form it opens: MessageBoxes are
        /// closed and their text recorded, any other new form goes to handle.
        /// </summary>
        public static List<string> Run(Action action, Action<Form> handle = null, DialogResult answer = DialogResult.Yes)
        {
            // The timer only ticks while something pumps messages, such as a modal dialog's loop
            // or WaitFor inside the action.
            List<string> messages = new List<string>();
            // Forms already open before the call are marked as seen, so only the forms the action
            // opens are handled.
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Exception failure = null;
            DateTime deadline = DateTime.Now.AddSeconds(30);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // After 30 seconds any modal form still open is closed so the action can
                    // return. A timeout is then reported, unless an earlier failure is already
                    // recorded.
                    if (DateTime.Now > deadline && form.Modal)
                    {
                        failure = failure ?? new TimeoutException("dialog left open: " + form.GetType().Name + " " + form.Text);
                        form.Close();
                    }
                    // Each new visible form is handled once. Hidden forms are looked at again on
                    // later ticks.
                    if (!form.Visible || seen.Contains(form)) continue;
                    seen.Add(form);
                    try
                    {
                        // The type and field names are those of the message box form in Mono's
                        // WinForms, read through the private text and button array.
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add((string)Get(form, "msgbox_text"));
                            // The button is matched by its DialogResult or by its text with the &
                            // accelerator marker removed. If neither matches, the box is closed
                            // instead.
                            Button button = ((Button[])Get(form, "buttons")).FirstOrDefault(b => b != null && (b.DialogResult == answer || b.Text.Replace("&", "") == answer.ToString()));
                            if (button != null) button.PerformClick(); else form.Close();
                        }
                        else if (handle != null) handle(form);
                    }
                    catch (Exception e)
                    {
                        // Only the first failure is kept. It is rethrown after the action returns,
                        // so the test fails instead of hanging on a broken handler.
                        failure = failure ?? e;
                        form.Close();
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (failure != null) throw failure;
            return messages;
        }

        /// <summary>
        /// Pumps messages until the condition holds or the time runs out.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            // The condition is checked before any waiting, so one that already holds returns at
            // once. WaitFor(() => false, ms) serves as a sleep that keeps pumping messages.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static object Get(object target, string field)
        {
            Type type = target.GetType();
            // Walks up the base types because private fields of a base class are not visible
            // through the derived type. Fields are tried before properties at each level.
            while (type != null)
            {
                FieldInfo f = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return f.GetValue(target);
                PropertyInfo p = type.GetProperty(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (p != null) return p.GetValue(target, null);
                type = type.BaseType;
            }
            throw new MissingMemberException(target.GetType().Name, field);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)Get(target, field);
        }

        public static void Set(object target, string field, object value)
        {
            // Looks only at the target's own type, field first and then property.
            FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (f != null) { f.SetValue(target, value); return; }
            target.GetType().GetProperty(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value, null);
        }

        public static object Call(object target, string method, params object[] args)
        {
            // A Type as target means a static method, invoked with no instance.
            Type type = target as Type ?? target.GetType();
            MethodInfo m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            // The reflection wrapper is removed so tests see and assert on the method's own
            // exception.
            try { return m.Invoke(target is Type ? null : target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static void Click(Form form, string button)
        {
            ((Button)Get(form, button)).PerformClick();
        }

        /// <summary>
        /// Answers a file dialog that Mono shows as a form: types the path and presses Open.
        /// </summary>
        public static bool ChooseFile(Form form, string path)
        {
            // Returns false for any other form, so a Run handler can check this result and handle
            // other forms itself.
            if (form.GetType().Name != "DialogForm") return false;
            object dialog = Get(form, "owner");
            ((ComboBox)Get(dialog, "fileNameComboBox")).Text = path;
            ((Button)Get(dialog, "openSaveButton")).PerformClick();
            return true;
        }
    }

    /// <summary>
    /// A monitor window on a TempMonitor, joined to a peer as if monitoring had started, so feed
    /// lines can be handed to it through its data stack.
    /// </summary>
    internal static class Monitor
    {
        public const string Guid1 = "a1b2c3d4e5f6a7b8c9d0e1f2a3b4c5d6";
        public const string Guid2 = "b1b2c3d4e5f6a7b8c9d0e1f2a3b4c5d7";

        /// <summary>
        /// Sets the fields that starting monitoring would set, without connecting. The address is
        /// loopback, and the port is the peer's or 9 when there is no peer. A fresh DataStack
        /// receives fed lines.
        /// </summary>
        public static Instance Open(TempMonitor mon, RconPeer peer, string game, RconMessageBuffer buffer = null)
        {
            Instance instance = new Instance(mon.Name, buffer ?? new RconMessageBuffer(50), false, null);
            Ui.Set(instance, "ip", IPAddress.Loopback);
            Ui.Set(instance, "port", peer == null ? 9 : peer.Port);
            Ui.Set(instance, "gamename", game);
            Ui.Set(instance, "started", true);
            Ui.Set(instance, "dataStack", new DataStack());
            return instance;
        }

        public static void Feed(Instance instance, params string[] lines)
        {
            // Pushes all lines first, then runs one timer tick, which is where the instance reads
            // and acts on the stack.
            DataStack stack = (DataStack)Ui.Get(instance, "dataStack");
            foreach (string line in lines) stack.pushData(line);
            Ui.Call(instance, "pbuconTimer_Tick", null, EventArgs.Empty);
        }

        public static string PlistRow(string slot, string guid, string name)
        {
            // A player-list row with the slot padded to three characters, then the GUID, status,
            // address and quoted name.
            return "PBSV: " + slot.PadRight(3) + guid + "(VALID) -1 127.0.0.1:28961 0 0 (W) \"" + name + "\"";
        }

        public static void Plist(Instance instance, params string[] rows)
        {
            // The header and the end line with the player count are what frame a player list; the
            // rows alone are not enough.
            List<string> lines = new List<string> { "PBSV: Player List: [Slot #] [GUID] [Address] [Status] [Power] [Auth Rate] [Recent SS] [O/S] [Name]" };
            lines.AddRange(rows);
            lines.Add("PBSV: End of Player List (" + rows.Length + " Players)");
            Feed(instance, lines.ToArray());
        }

        public static string[] Players(Instance instance)
        {
            return ((System.Collections.ArrayList)Ui.Get(instance, "players")).Cast<string>().ToArray();
        }

        public static string[] Chat(Instance instance)
        {
            return ((ListBox)Ui.Get(instance, "chatWindow")).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        /// <summary>
        /// Commands waiting in a buffer, in order.
        /// </summary>
        public static string[] Queued(RconMessageBuffer buffer)
        {
            // Each entry is a FileTime, the ¬ sign and the command. Only the command part is
            // returned.
            return ((System.Collections.ArrayList)Ui.Get(buffer, "messageList")).Cast<string>().Select(m => m.Split('\u00AC')[1]).ToArray();
        }

        /// <summary>
        /// A buffer whose timer never sends, so what the monitor queues can be read.
        /// </summary>
        public static RconMessageBuffer Holding()
        {
            // The constructor argument is the send interval, so int.MaxValue keeps anything from
            // being sent during a test.
            return new RconMessageBuffer(int.MaxValue);
        }
    }
}
