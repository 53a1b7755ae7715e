/*
 * Monitors one game server from an MDI child window: a PBUcon object collects server lines into a
 * DataStack, and pbuconTimer_Tick drains and classifies them into a player list, a coloured chat
 * log, and automatic warnings or kicks sent back as rcon commands. Each line is tested against a
 * fixed order of patterns, and a match sets foundIt so that most later tests skip it. Other timers
 * keep the session going: stopwatch restarts a stalled session, playerListTimer and bindTimer
 * request player lists and bind searches, and sendDataTicker reports server details at random
 * times. readXMLSettings must run before the word, dictionary and bind files load, because it
 * names those files.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using DranoTra.Properties;
using Microsoft.VisualBasic;
using Timer = System.Windows.Forms.Timer;

namespace DranoTra {
    /// <summary>
    /// Each instance keeps its settings file and logs in a folder named after instanceName beside
    /// the executable. The banned-word, dictionary and bind files are read from the executable's
    /// folder itself. Every rcon command goes out through the RconMessageBuffer handed to the
    /// constructor.
    /// </summary>
    public class Instance : Form {
        /// <summary>
        /// Drives the random report times chosen in the constructor and the letters produced by
        /// RandomString.
        /// </summary>
        private readonly Random _random = new Random();
        /// <summary>
        /// Raw banned-word lines in the form &lt;digit&gt;word, lower-cased and held in descending
        /// order by loadBannedWordList. swearingDetected reads the digit as the severity and the
        /// text after the third character as the word.
        /// </summary>
        private readonly ArrayList badWords = new ArrayList();
        /// <summary>
        /// Bind lines of the form &lt;"rule"&gt;&lt;"command"&gt;&lt;"action"&gt;. loadBinds moves
        /// lines that share a command next to each other, which the two bind-search senders rely
        /// on.
        /// </summary>
        private readonly ArrayList binds = new ArrayList();
        /// <summary>
        /// Hidden ListBox that runs parallel to chatWindow and holds one violation level per
        /// displayed line at the same index. Lines must be added to and removed from both lists
        /// together, or listBox_DrawItem colours the wrong line.
        /// </summary>
        private readonly ListBox chatCounter = new ListBox();
        /// <summary>
        /// Lower-cased words that exempt a token from the heuristic prefix and suffix matching in
        /// swearingDetected.
        /// </summary>
        private readonly ArrayList dictionary = new ArrayList();
        /// <summary>
        /// These starting values are replaced in the constructor by random hours; readonly fields
        /// may still be assigned there.
        /// </summary>
        private readonly int h1_rand = 1;
        private readonly int h2_rand = 7;
        private readonly int h3_rand = 13;
        private readonly int h4_rand = 19;
        private readonly HexConverter HexConvert = new HexConverter();
        /// <summary>
        /// Random minute and second (0 to 58) shared by all four report hours in
        /// sendDataTicker_Tick.
        /// </summary>
        private readonly int m_rand;
        /// <summary>
        /// One entry per bind violation per player name, kept only in warn-and-kick mode. The
        /// number of entries for a name is that player's bind warning count.
        /// </summary>
        private readonly ArrayList naughtyBindList = new ArrayList();
        /// <summary>
        /// One entry per severity-1 chat violation, keyed by the player's third field. takeAction
        /// counts the entries to decide between a warning and a kick.
        /// </summary>
        private readonly ArrayList naughtyList = new ArrayList();
        /// <summary>
        /// Player strings of the form slot¬name¬third field, kept in ascending numeric slot order
        /// by sortPlayerList. The chat, bind and disconnect handling all look players up here.
        /// </summary>
        private readonly ArrayList players = new ArrayList();
        private readonly Process plog = new Process();
        /// <summary>
        /// The separator used to join and split the three parts of every player string.
        /// </summary>
        private readonly char[] plyrDelimit = {'¬'};
        /// <summary>
        /// Supplied by the creator of this form. Both immediate and queued rcon commands go through
        /// it in sendRcon.
        /// </summary>
        private readonly RconMessageBuffer rconMessageBuffer;
        private readonly int s_rand;
        private bool allowDataTransfer = true;
        /// <summary>
        /// When false, playerListTimer_Tick sends no pb_sv_plist. A new map or round clears it, and
        /// connect, disconnect, chat and list-end lines set it again.
        /// </summary>
        private bool allowPBSVPLIST = true;
        private bool autoYourIP;
        /// <summary>
        /// Counts lines that carry the bad-sync marker before any good data has been seen. At 251
        /// such lines a restart is forced.
        /// </summary>
        private int badDataCounter;
        private string bin;
        /// <summary>
        /// Cursor into binds for the round-robin search in sendCheckForNextBind. loadBinds resets
        /// it to 0.
        /// </summary>
        private int bindListCnt;
        private int bindWarnDelay = 1;
        private string badWordsFile;
        private string bindsFile;
        /// <summary>
        /// Seconds spent waiting for the server challenge, counted by stopwatch_Tick. Above 30, the
        /// session is restarted.
        /// </summary>
        private int checkStartedCounter;
        private bool canScroll = true;
        private DateTime startTime;
        /// <summary>
        /// Seconds in which the last pbuconTimer tick read no line while started. Any line read
        /// resets it to 0, and above 120 the session is restarted.
        /// </summary>
        private int dataCheckCounter;
        private DataStack dataStack;
        private bool diagnosticLogging;
        private string dictionaryFile;
        private bool enableKickLogAnalyser = true;
        private bool enableTips = true;
        private Form[] _children;
        /// <summary>
        /// gamename keeps the full name that pbuconTimer_Tick switches on to pick line formats.
        /// displayGamename holds the short label shown in the title.
        /// </summary>
        private string gamename = "";
        private string displayGamename = "";
        public string instanceName;
        private IPAddress ip;
        private bool isData;
        private bool kick;
        private int kickCount;
        private bool kickForBinds;
        private bool kickForDuplicatePlayerName;
        private string kickMessage = "%P% was kicked for using foul and/or abusive language.";
        private int kickSeverity1 = 5;
        private int kickSeverity2 = 5;
        private string kickSound = "";
        private int kickTimeLimit = 5;
        private bool logChat = true;
        private bool logConnecting = true;
        private bool logDisconnects = true;
        private bool logDuplicatePlayerName;
        private bool logNewRound = true;
        private bool logTick = false;
        private bool logWarnings = true;
        /// <summary>
        /// True while the rows of a pb_sv_plist reply are being collected, from its header to its
        /// end marker. Most other recognised lines reset it, which abandons the collection.
        /// </summary>
        private bool gettingPB_SV_Plist = false;
        /// <summary>
        /// Rows of the player-list reply currently being collected. They are copied into players
        /// only when the end marker arrives.
        /// </summary>
        private readonly ArrayList pb_sv_plist = new ArrayList();
        /// <summary>
        /// The player count last parsed from the server or synced at the end of a list. When it
        /// differs from players.Count, a faster list request is triggered.
        /// </summary>
        private int pcnt = 0;
        private bool heuristicScanning = true;
        private bool highlightViolations = true;
        private bool minimizeToTray = true;
        private int maxBindWarningsBeforeKick = 1;
        private int maxWarnings = 1;
        /// <summary>
        /// Consulted before sending a welcome message. Once a player has been added or removed,
        /// this field refers to the players list itself.
        /// </summary>
        private ArrayList newArrivals = new ArrayList();
        /// <summary>
        /// True while the bin schedule allows swearing. takeAction then skips severities below 3.
        /// </summary>
        private bool okToSwear;
        private PBUcon pbucon;
        /// <summary>
        /// Starts at -1 and is incremented on every start, so it shows restarts after the first
        /// start. More than 99 stops monitoring.
        /// </summary>
        private int pbuconRestarts = -1;
        private int port;
        private string rconPassword;
        private string servername = "";
        private string serverIP;
        private string serverPort;
        private bool showKickMessage = true;
        private bool showWelcomeMessage = true;
        private int runningInAltMode;
        private bool developerMode;
        /// <summary>
        /// True while a pb_sv_plist sent by playerListTimer is outstanding. pbuconTimer_Tick clears
        /// it when it reschedules the timer.
        /// </summary>
        private bool plistSent;
        private int autoStartDelay = 10;
        /// <summary>
        /// Set once any recognised server line arrives after the start. Until then, lines are
        /// checked for the bad-sync marker.
        /// </summary>
        private bool startedAndGoodData = false;
        /// <summary>
        /// Timestamp of the line currently being processed. Log calls in every helper prefix it,
        /// and logMessage shortens lines that start with it.
        /// </summary>
        private string ts = "";
        private bool warn;
        private int warnCount;
        private bool warnForBinds;
        private string warningMessage = "^3Warning %P% for using foul and/or abusive language.";
        private string warningSound = "";
        private string website = "";
        private string welcomeMessage = "Hello %P% And Welcome To The Server.";
        private int welcomeMessageDelay = 1;
        private string yourIP;
        private string yourPort;
        private Timer playerListTimer;
        private NotifyIcon trayIcon;
        private ImageList iconList;
        private ToolTip toolTip;
        private Timer bindTimer;
        private Timer stopwatch;
        private Timer sendDataTicker;
        private Timer pbuconTimer;
        private Timer restartTimer;
        private Panel panel1;
        private Panel panel2;
        private Button chatButton;
        private Label label12;
        private ComboBox comboBoxPlayerList;
        private Label label13;
        private ComboBox comboBoxAction;
        private Label label9;
        private TextBox chatText;
        private Button doButton;
        private Panel panel3;
        private Button startMonitoringButton;
        private Button loadWordListButton;
        private Button viewLogButton;
        private Button reloadXMLButton;
        private Button viewKickLogButton;
        private Panel panel4;
        private Panel panel6;
        private ListBox chatWindow;
        private Panel panel5;
        private RichTextBox richServerDisplay;
        private PictureBox pictureBox1;
        private Panel panel7;
        private Label label10;
        private Panel panel8;


        /// <summary>
        /// Exposes the caption because the caption, not a flag, records whether monitoring is
        /// running.
        /// </summary>
        public string startMonitoringButtonText {
            get { return startMonitoringButton.Text; }
        }

        /// <summary>
        /// Filled with the parent's MDI children only when the kick log analyser is opened.
        /// </summary>
        public Form[] children {
            get { return _children; }
            private set { _children = value; }
        }


        /// <summary>
        /// True once the server challenge has been received, or immediately in developer mode. Only
        /// this form can change it.
        /// </summary>
        public bool started {
            get { return _started; }
            private set { _started = value; }
        }

        /// <summary>
        /// Set after the form has closed, so the parent can tell this instance has gone.
        /// </summary>
        public bool isClosing {
            get { return _isClosing; }
            private set { _isClosing = value; }
        }

        private IContainer components = null;
        /// <summary>
        /// Set by the constructor. When true, Instance_Shown presses the start button.
        /// </summary>
        private bool autoStart=false;
        private bool _isClosing;
        private bool _started;

        /// <summary>
        /// The order of steps matters. instanceName is set before the first logMessage because the
        /// log path is built from it. The DrawItem handler is attached before any line is added, so
        /// every line is drawn with its level. readXMLSettings runs before the three loaders
        /// because it supplies their file names and the bind flags that loadBinds reports. Any
        /// exception falls to the catch, which logs and shows it but leaves the form open with
        /// whatever was set up so far.
        /// </summary>
        public Instance(string i, RconMessageBuffer buffer, bool auto, string possibleIP) {
            try {
                InitializeComponent();
                autoStart = auto;
                isClosing = false;
                pbucon = null;
                instanceName = i;
                Text = instanceName;
                rconMessageBuffer = buffer;
                chatWindow.DrawItem += listBox_DrawItem;
                sendDataTicker.Start();
                logMessage(0, true, "Initialising...");
                var settings = new XMLWrapper(Application.StartupPath + Path.DirectorySeparatorChar + instanceName +
                                              Path.DirectorySeparatorChar + instanceName + ".xml");
                readXMLSettings(settings);
                loadBannedWordList();
                loadDictionary();

                loadBinds();

                // A non-empty possibleIP from the caller replaces the Your IP value from the XML
                // for this session only. The settings file is not rewritten here.
                if (!String.IsNullOrEmpty(possibleIP) && yourIP != possibleIP) {
                    yourIP = possibleIP;
                }

                // Random.Next excludes its upper bound, so the four report hours fall in 0 to 4, 6
                // to 10, 12 to 16 and 18 to 22, and the minute and second in 0 to 58.
                // sendDataTicker_Tick compares the clock with these once a second, which gives up
                // to four report moments a day.
                h1_rand = _random.Next(0, 5);
                h2_rand = _random.Next(6, 11);
                h3_rand = _random.Next(12, 17);
                h4_rand = _random.Next(18, 23);
                m_rand = _random.Next(59);
                s_rand = _random.Next(59);
                logMessage(0, true, "Ready...");
                trayIcon.Text = instanceName;
            } catch (Exception e) {
                logMessage(2, true, "Fatal Error: initialisation failure");
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Fills servername and gamename from an immediate serverinfo reply. It only does so while
        /// one of them is empty and developerMode is off, so the repeated calls at each start and
        /// each list header cost nothing once both are known. Each value is the text from column 12
        /// of its line onward, trimmed, which assumes the key and its padding fill the first 12
        /// characters. A shorter matching line throws and is reported only with diagnostics. The
        /// scan stops once both keys are found.
        /// </summary>
        public void getServerDetails() {
            try {
                if (!developerMode && (String.IsNullOrEmpty(servername) || String.IsNullOrEmpty(gamename))) {
                    string host = sendRcon(true, "serverinfo");
                    if (!String.IsNullOrEmpty(host)) {
                        char[] separator = {'\n'};
                        string[] lines = host.Split(separator);
                        int found = 0;

                        foreach (string line in lines) {
                            if (line.Contains("sv_hostname") && String.IsNullOrEmpty(servername)) {
                                servername = line.Substring(12).Trim();
                                found++;
                            }
                            if (line.Contains("gamename") && String.IsNullOrEmpty(gamename)) {
                                gamename = line.Substring(12).Trim();
                                displayGamename = gamename;
                                // Maps the five known full names to short labels for the title and
                                // tray text. Any other name is displayed in full.
                                switch (gamename) {
                                    case "Call of Duty: World at War":
                                        displayGamename = "COD:WW";
                                        break;
                                    case "Call of Duty 4":
                                        displayGamename = "COD4";
                                        break;
                                    case "Call of Duty 2":
                                        displayGamename = "COD2";
                                        break;
                                    case "Call of Duty":
                                        displayGamename = "COD";
                                        break;
                                    case "CoD:United Offensive":
                                        displayGamename = "COD:UO";
                                        break;
                                }

                                found++;
                            }
                            if (found == 2) {
                                break;
                            }
                        }
                    }
                }
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: getServerDetails");
            }
        }

        /// <summary>
        /// Toggles monitoring based on the button caption, so other code starts or stops monitoring
        /// by setting the caption and calling this with null arguments. Start validates the four
        /// address fields, makes sure the game server has a ucon entry for this machine, creates
        /// and starts a PBUcon, and arms pbuconTimer and stopwatch. Stop tears all of that down and
        /// resets the controls. Each branch leaves the button enabled and showing the opposite
        /// action.
        /// </summary>
        public void startMonitoringButton_Click(object sender, EventArgs e) {
            startMonitoringButton.Enabled = false;
            if (startMonitoringButton.Text == "Start Monitoring") {
                Refresh();

                // Outside developer mode, started stays false until pbuconTimer_Tick sees the
                // server challenge. Developer mode skips that handshake and the bad-sync check by
                // setting both flags at once.
                if (!developerMode) {
                    started = false;
                    startedAndGoodData = false;
                } else {
                    started = true;
                    startedAndGoodData = true;
                }

                isData = false;
                startTime = DateTime.Now;
                dataCheckCounter = 0;
                checkStartedCounter = 0;
                badDataCounter = 0;
                bool bad = false;
                richServerDisplay.Clear();
                // Each field is checked on its own, so every bad value gets its own log line
                // before the start is abandoned. Only serverIP and serverPort are kept; yourIP and
                // yourPort are parsed just to validate them.
                try {
                    ip = IPAddress.Parse(serverIP);
                } catch {
                    logMessage(2, true, "Fatal Error: Invalid Server IP.");
                    bad = true;
                }
                try {
                    port = Int32.Parse(serverPort);
                } catch {
                    logMessage(2, true, "Fatal Error: Invalid Server Port.");
                    bad = true;
                }
                try {
                    IPAddress.Parse(yourIP);
                } catch {
                    logMessage(2, true, "Fatal Error: Invalid Your IP.");
                    bad = true;
                }
                try {
                    Int32.Parse(yourPort);
                } catch {
                    logMessage(2, true, "Fatal Error: Invalid Your Port.");
                    bad = true;
                }
                if (!bad) {
                    chatWindow.Items.Clear();
                    chatCounter.Items.Clear();
                    logMessage(0, true, "Starting PBUCON.");
                    chatWindow.Refresh();
                    // The same user name and password are used for the server's ucon entry and for
                    // the PBUcon object. They must stay in step, and the search below expects the
                    // user name in lower case.
                    string useridd = "ucon_user_placeholder";
                    string userpwdd = "ucon_password_placeholder";
                    if (!developerMode) {
                        bool changeUconRequired = false;
                        string cmd = "pb_sv_uconlist";
                        try {
                            // Sent immediately so the reply can be inspected. A reply containing
                            // 'invalid' in any case means the rcon password was refused. Setting
                            // bad here only skips the entry search; the steps after this block
                            // still run.
                            string response = sendRcon(true, cmd);
                            if (response.ToLower().IndexOf("invalid") > -1) {
                                logMessage(2, true, "Fatal Error: The game server refused your rcon password.");
                                bad = true;
                            }
                            if (!bad) {
                                // The reply is split on single spaces and read by position. For a
                                // token containing the user name, the token before it is taken as
                                // the registered IP and the token three places before as the slot
                                // to delete. If the user name were the first token, i - 1 would
                                // fall outside the array and the catch would report a
                                // communication failure.
                                string[] lines = response.Split(' ');
                                string slot = "";
                                bool foundEntry = false;
                                for (int i = 0; i < lines.Length; i++) {
                                    if (lines[i].ToLower().Contains(useridd)) {
                                        foundEntry = true;
                                        if (lines[i - 1] != yourIP) {
                                            changeUconRequired = true;
                                            slot = lines[i - 3];
                                        }
                                    }
                                }
                                // With no existing entry, slot is still empty and the delete goes
                                // out without a slot number. Thread.Sleep blocks the UI thread for
                                // one second between the delete and the add. The add is sent
                                // immediately with level 3, this machine's IP and the user
                                // credentials, and a queued pb_sv_list follows.
                                if (changeUconRequired || !foundEntry) {
                                    logMessage(0, true, "Info: nil or old ucon entry found.");
                                    chatWindow.Refresh();
                                    response = sendRcon(true, "pb_sv_ucondel " + slot);
                                    Thread.Sleep(1000);
                                    logMessage(0, true, "Info: attempting to update ucon.");
                                    chatWindow.Refresh();
                                    bool imm = true;
                                    response = sendRcon(imm,
                                        "pb_sv_uconadd 3 \"" + yourIP + "\" \"" + useridd + "\" \"" + userpwdd + "\"");
                                    response = sendRcon(false, "pb_sv_list");
                                }
                            }
                        } catch {
                            logMessage(2, true, "Fatal Error: Unable to communicate with game server.");
                            bad = false;
                        }
                    }
                    // getServerDetails runs first so servername and displayGamename are ready for
                    // the title drawn when the challenge arrives. dataStack is taken and the
                    // PBUcon started only when hasInitialised is true. Otherwise dataStack keeps
                    // its earlier value (null on a first start), and pbuconTimer_Tick reads
                    // nothing from it.
                    getServerDetails();
                    pbucon = new PBUcon(serverIP + ":" + serverPort, yourIP + ":" + yourPort, useridd, userpwdd,
                        yourPort, instanceName, developerMode);

                    if (pbucon.hasInitialised()) {
                        dataStack = pbucon.getDataStack();
                        pbucon.start();
                    }

                    // plistSent is set so that the first data tick to see a player count different
                    // from pcnt re-arms playerListTimer at 30 seconds.
                    stopwatch.Start();
                    players.Clear();
                    newArrivals.Clear();
                    naughtyList.Clear();
                    gettingPB_SV_Plist = false;
                    pb_sv_plist.Clear();
                    pbuconRestarts++;
                    // Tray icon images are used by index: 0 while starting, 1 once the challenge
                    // arrives, and 2 when stopped.
                    var ico = (Bitmap) iconList.Images[0];
                    trayIcon.Icon = Icon.FromHandle(ico.GetHicon());
                    restartTimer.Enabled = false;
                    plistSent = true;
                    pbuconTimer.Start();
                    startMonitoringButton.BackColor = Color.FromArgb(200, 0, 0);
                    startMonitoringButton.Text = "Stop Monitoring";
                    startMonitoringButton.Enabled = true;
                    startMonitoringButton.Refresh();
                    // The parent is cast to DranoTra. If that cast or the call fails, the error is
                    // ignored so the start still completes.
                    try {
                        ((DranoTra) MdiParent).buttonStatus(0);
                    } catch {}
                } else {
                    // A failed start is undone by running the stop branch: with the caption set to
                    // 'Stop Monitoring', the recursive call resets every control and leaves the
                    // caption on 'Start Monitoring'. When no PBUcon exists yet, the stop loop's
                    // call on the null pbucon throws, and its catch logs a stop error.
                    startMonitoringButton.Enabled = true;
                    startMonitoringButton.Text = "Stop Monitoring";
                    startMonitoringButton_Click(null, null);
                }
            } else {
                // The stop branch halts the timers first, so no tick reads from the PBUcon while
                // it is being stopped.
                startMonitoringButton.BackColor = Color.Silver;
                startMonitoringButton.Refresh();
                pbuconTimer.Stop();
                stopwatch.Stop();
                restartTimer.Enabled = false;
                var ico = (Bitmap) iconList.Images[2];
                trayIcon.Icon = Icon.FromHandle(ico.GetHicon());
                trayIcon.Text = "DranoTra <(0)>";
                playerListTimer.Stop();
                logMessage(0, true, "Stopped.");
                try {
                    int timeout = 0;
                    // StopAndCleanup is retried while hasStarted stays true, at most 100 times, so
                    // a PBUcon that never reports itself stopped cannot hold the UI thread here
                    // forever.
                    while (pbucon.hasStarted() && timeout < 100) {
                        pbucon.StopAndCleanup();
                        timeout++;
                    }
                } catch (Exception) {
                    logMessage(2, true, "Fatal Error: whilst attempting to stop PBUCON Process");
                }
                started = false;
                isData = false;
                dataCheckCounter = 0;
                checkStartedCounter = 0;
                richServerDisplay.Text = "";
                comboBoxPlayerList.Items.Clear();
                comboBoxPlayerList.SelectedIndex = -1;
                comboBoxAction.SelectedIndex = -1;
                comboBoxAction.Enabled = false;
                comboBoxPlayerList.Enabled = false;
                doButton.Enabled = false;
                label12.Enabled = false;
                label13.Enabled = false;
                chatText.Enabled = false;
                chatButton.Enabled = false;
                label9.Enabled = false;
                label12.Text = "0 Player(s)";
                players.Clear();
                newArrivals.Clear();
                gettingPB_SV_Plist = false;
                pb_sv_plist.Clear();
                startMonitoringButton.BackColor = Color.FromArgb(0, 200, 0);
                startMonitoringButton.Text = "Start Monitoring";
                startMonitoringButton.Enabled = true;
                startMonitoringButton.Refresh();
            }
            chatWindow.Focus();
        }


        /// <summary>
        /// Drains up to 100 queued PBUcon lines per tick and classifies each one in a fixed order:
        /// errors and the handshake, round changes, player-list rows, connections, disconnections,
        /// bind-search replies, and finally chat, which is tried only if nothing else claimed the
        /// line. The timer disables itself on entry and is re-enabled at the end. A tick that
        /// blocks, for example on a message box that pumps messages, therefore cannot start an
        /// overlapping tick.
        /// </summary>
        private void pbuconTimer_Tick(object sender, EventArgs e) {
            try {
                pbuconTimer.Enabled = false;
                isData = false;
                int readStackTimeOut = 0;
                // isData tells stopwatch_Tick whether this tick read anything. Every line read
                // also clears the no-data counter.
                while (dataStack != null && dataStack.hasData() && readStackTimeOut < 100) {
                    readStackTimeOut++;
                    isData = true;
                    dataCheckCounter = 0;
                    // When the player count no longer matches pcnt and a list request is
                    // outstanding, playerListTimer restarts at 30 seconds so a fresh list arrives
                    // sooner.
                    if (players.Count != pcnt && plistSent) {
                        allowPBSVPLIST = true;
                        playerListTimer.Stop();
                        playerListTimer.Interval = 30000;
                        playerListTimer.Enabled = true;
                        playerListTimer.Start();
                        plistSent = false;
                    }
                    try {
                        string m = "";
                        string ms = (string) dataStack.PopData();
                        // m is ms with a leading space, so every index into m is one greater than
                        // the same index in ms. Several position tests rely on this offset: for
                        // example, 'ERROR:' at index 1 of m means ms starts with it.
                        if (!String.IsNullOrEmpty(ms)) m = " " + ms;
                        ts = "";

                        // The invariant format always yields 21 characters. logMessage relies on
                        // that length when it shortens lines for display, and every log call made
                        // while this line is processed uses this value.
                        try {
                            DateTime da = DateTime.Now;
                            ts = da.ToString("[dd.MM.yyyy HH:mm:ss]",
                                DateTimeFormatInfo.InvariantInfo);
                        } catch {
                            logMessage(2, true, "Fatal Error: Error creating timestamp & data");
                        }

                        // m1 is the length of m, and m2 the length of its first nine characters
                        // after trimming. Substring throws for lines shorter than nine characters,
                        // which leaves m2 at 0. Empty, very short or blank-led lines therefore
                        // skip every check.
                        int m1 = 0;
                        try {
                            m1 = m.Length;
                        } catch { }
                        int m2 = 0;
                        try {
                            m2 = (m.Substring(0, 9).Trim()).Length;
                        } catch { }

                        if (m1 > 0 && m2 > 0) {
                            bool foundIt = false;

                            // Only a line whose ms begins with 'ERROR:' is logged here, without
                            // the added space. It also abandons any player-list collection in
                            // progress.
                            if (m.IndexOf("ERROR:") == 1) {
                                logMessage(2, true, m.Substring(1));
                                foundIt = true;
                                gettingPB_SV_Plist = false;
                            }

                            // A failed UDP bind stops monitoring through the button handler and
                            // then throws. The catch for this line logs it and skips the line's
                            // remaining checks, and draining continues with the next queued line.
                            if (m.IndexOf("ERROR: Unable to bind to UDP port") > -1) {
                                startMonitoringButton.Enabled = true;
                                startMonitoringButton.Text = "Stop Monitoring";
                                startMonitoringButton_Click(null, null);
                                throw new Exception("Port binding failed");
                            }

                            // Until some recognised line sets startedAndGoodData, each line is
                            // checked for the bad-sync marker. Each hit raises badDataCounter, and
                            // a progress message is logged at 50, 100, 150 and 200 hits.
                            if (started && !startedAndGoodData && !developerMode) {
                                try {
                                    bool badData = false;
                                    // Data_Asc_Hex empties the string it is given, so it gets a
                                    // copy and ms stays whole for the checks below.
                                    string hexData = ms;
                                    string hexString = HexConvert.Data_Asc_Hex(ref hexData);
                                    for (int c = 0; c < hexString.Length; c = c + 2) {
                                        if (hexString.Substring(c, 2) == "FAFA" || ms.Contains("úú")) {
                                            badData = true;
                                        }
                                        // Setting c to the string length ends the scan at the
                                        // first hit.
                                        if (badData) c = hexString.Length;
                                    }
                                    if (badData) badDataCounter++;
                                    for (int k = 1; k < 5; k++) {
                                        if (badDataCounter == k*50)
                                            logMessage(2, true, "Bad sync detected " + k + "  of 5 attempts");
                                    }
                                    // At the 251st bad line, checkStartedCounter = 99 makes the next
                                    // stopwatch tick (threshold 30) restart monitoring.
                                    if (badDataCounter == 251) {
                                        checkStartedCounter = 99;
                                        MessageBox.Show("Bollox");
                                    }
                                } catch { }
                            }

                            // The game name is taken from the fifteenth character onward and
                            // replaces any value from getServerDetails. foundIt is set, but the
                            // checks that do not test foundIt still see the line.
                            if (ms.Contains("gameNameValue")) {
                                try {
                                    startedAndGoodData = true;
                                    gamename = ms.Substring(14);
                                    foundIt = true;
                                    gettingPB_SV_Plist = false;
                                } catch { }
                            }

                            // Before the challenge is received, an 'initiate challenge' line is
                            // answered by sending a bare CR LF through the PBUcon.
                            if (!foundIt && !started && m.IndexOf("initiate challenge") > -1) {
                                pbucon.sendMessage("\r\n");
                                foundIt = true;
                                gettingPB_SV_Plist = false;
                            }

                            try {
                                // The server challenge marks the real start. started is set and
                                // checkStartedCounter cleared, so stopwatch stops counting toward
                                // a restart. The coloured title is drawn, playerListTimer is armed
                                // at 10 seconds, and a pb_sv_plist is queued at once.
                                if (!foundIt && !started && m.IndexOf("Received Server Challenge") > -1) {
                                    logMessage(0, true,
                                        ts + " PBUCON Started Successfuly...\r\nMonitoring");
                                    started = true;
                                    checkStartedCounter = 0;
                                    decode(richServerDisplay, "^0" + displayGamename + " : " + servername, true);
                                    playerListTimer.Interval = 10000;
                                    playerListTimer.Enabled = true;
                                    plistSent = false;
                                    allowPBSVPLIST = true;
                                    foundIt = true;
                                    gettingPB_SV_Plist = false;

                                    var ico = (Bitmap) iconList.Images[1];
                                    trayIcon.Icon = Icon.FromHandle(ico.GetHicon());
                                    // The tray text is limited to the first 63 characters of the
                                    // decoded title.
                                    trayIcon.Text = richServerDisplay.Text.Length > 63
                                        ? richServerDisplay.Text.Substring(0, 63)
                                        : richServerDisplay.Text;

                                    sendRcon(false, "pb_sv_plist");

                                    if (allowDataTransfer) sendData();
                                    // The duplicate-name grace setting is pushed at every start.
                                    // readXMLSettings pushes it again when settings are re-read
                                    // while a PBUcon exists.
                                    if (kickForDuplicatePlayerName) sendRcon(false, "pb_sv_dupnamegrace 1");
                                    else sendRcon(false, "pb_sv_dupnamegrace 0");
                                    if (runningInAltMode > 0) runningInAltMode = 0;
                                    try {
                                        ((DranoTra) MdiParent).buttonStatus(0);
                                    } catch {}
                                }
                            } catch {
                                logMessage(2, true,
                                    ts + "Fatal Error: Error while checking for return of pbucon server challenge");
                            }

                            try {
                                // A new map and a new round have the same effect; only the log
                                // text differs. Player-list requests are blocked until a later
                                // connect, disconnect, chat or list-end line allows them again. If
                                // a request was outstanding, playerListTimer is re-armed at 30
                                // seconds.
                                if (!foundIt && m.IndexOf("Server Initialization") > -1) {
                                    startedAndGoodData = true;
                                    logMessage(0, logNewRound,
                                        ts + " ------- NEW MAP STARTING -------");
                                    allowPBSVPLIST = false;
                                    foundIt = true;
                                    gettingPB_SV_Plist = false;
                                    if (plistSent) {
                                        playerListTimer.Stop();
                                        playerListTimer.Interval = 30000;
                                        playerListTimer.Enabled = true;
                                        playerListTimer.Start();
                                        plistSent = false;
                                    }
                                }
                                if (!foundIt && m.IndexOf("Game Initialization") > -1) {
                                    logMessage(0, logNewRound,
                                        ts + " ------- NEW ROUND STARTING -------");
                                    allowPBSVPLIST = false;
                                    foundIt = true;
                                    gettingPB_SV_Plist = false;
                                    startedAndGoodData = true;
                                    if (plistSent) {
                                        playerListTimer.Stop();
                                        playerListTimer.Interval = 30000;
                                        playerListTimer.Enabled = true;
                                        playerListTimer.Start();
                                        plistSent = false;
                                    }
                                }

                                // Dvar replies are consumed here so they cannot be mistaken for
                                // chat.
                                if (!foundIt) {
                                    if (ms.Contains("dvar set") || ms.Contains("unknown dvar")) {
                                        startedAndGoodData = true;
                                        foundIt = true;
                                        gettingPB_SV_Plist = false;
                                    }
                                }
                                // An unclaimed line whose text from the fourth character onward
                                // parses as a whole integer updates pcnt, with values over 64
                                // treated as 0. Most lines fail to parse and are ignored. foundIt
                                // stays false, so the same line still goes through the later
                                // checks.
                                if (!foundIt) {
                                    try {
                                        pcnt = Convert.ToInt32(ms.Substring(3));
                                        if (pcnt > 64) pcnt = 0;
                                    } catch { }
                                }
                            } catch {
                                logMessage(2, true,
                                    ts + "Fatal Error: Error while checking for new round & skipping dvars");
                            }

                            try {
                                // The reply header starts a fresh collection in pb_sv_plist.
                                // getServerDetails also gets another chance to fill in a missing
                                // server or game name.
                                if (!foundIt && ms.IndexOf("PBSV: Player List:") > -1) {
                                    startedAndGoodData = true;
                                    gettingPB_SV_Plist = true;
                                    pb_sv_plist.Clear();
                                    if (diagnosticLogging)
                                        logMessage(2, true,
                                            ts + "Diagnostic Info: start of pb_sv_plist result detected");
                                    getServerDetails();
                                    foundIt = true;
                                }
                            } catch {
                                logMessage(2, true,
                                    ts + "Fatal Error: Error while checking for start of pb_sv_plist data");
                            }

                            try {
                                // While a collection is in progress, the reply's ' Server: ' line
                                // is consumed without being treated as a row.
                                if (!foundIt && ms.IndexOf(" Server: ") > -1 && gettingPB_SV_Plist) foundIt = true;

                                // Any unclaimed line longer than 80 characters is tested as a row.
                                // It needs 'PBSV:', a 'VALID' or '(-) ' marker, and a non-zero
                                // hexadecimal value in m at characters 12 to 19. A line that
                                // fails, or one that arrives while no collection is running,
                                // empties pb_sv_plist and ends collection. An unrelated long line
                                // in the middle of a reply therefore discards that reply.
                                if (!foundIt && m1 > 80) {
                                    long guid = 0;
                                    int c = m.IndexOf("PBSV:"),
                                        d = m.IndexOf("VALID");
                                    if (d == -1) d = m.IndexOf("(-) ");
                                    try {
                                        guid = Int64.Parse(m.Substring(12, 8), NumberStyles.HexNumber);
                                    } catch {
                                        pb_sv_plist.Clear();
                                        gettingPB_SV_Plist = false;
                                    }

                                    if (c != -1 && d != -1 && guid > 0 && gettingPB_SV_Plist) {
                                        startedAndGoodData = true;
                                        gettingPB_SV_Plist = true;
                                        // Fields are read at fixed offsets from 'PBSV:': the slot
                                        // is the four characters after it, and the third field is
                                        // the 32 characters after that, both trimmed. The name is
                                        // everything between ') "' and the last double quote.
                                        string plyr_endslot = m.Substring(c + 9, 32).Trim();
                                        string plyr_slot = m.Substring(c + 5, 4).Trim();
                                        c = m.IndexOf(") \"") + 3;
                                        d = m.LastIndexOf("\"");
                                        string plyr_name = m.Substring(c, d - c);
                                        string player = plyr_slot + "¬" + plyr_name + "¬" + plyr_endslot;
                                        if (!playerAlreadyInPB_SV_PLIST(player)) {
                                            addPlayerToPB_SV_PLIST(player, true);
                                        }
                                        if (diagnosticLogging)
                                            logMessage(2, true,
                                                ts + "Diagnostic Info: pb_sv_plist result " + cleanup(player));
                                    } else {
                                        pb_sv_plist.Clear();
                                        gettingPB_SV_Plist = false;
                                    }
                                }
                            } catch {
                                logMessage(2, true, ts + "Fatal Error: Error while parsing pb_sv_plist results");
                            }

                            try {
                                // The end marker only counts when rows were collected for this
                                // reply. players is rebuilt from scratch, so anyone who left
                                // without a disconnect line disappears. The next automatic request
                                // moves out to 180 seconds, and pcnt is synced so the count test
                                // at the top of the loop stays quiet.
                                if (!foundIt && m.IndexOf("PBSV: End of Player List ") > -1 && pb_sv_plist.Count > 0 &&
                                    gettingPB_SV_Plist) {
                                    if (diagnosticLogging)
                                        logMessage(2, true, ts + "Diagnostic Info: End of pb_sv_plist result detected");
                                    players.Clear();

                                    foreach (object s in pb_sv_plist) {
                                        string player = (string) s;
                                        // players was just cleared, so the flag is true unless the
                                        // same string was already added in this loop. Each call
                                        // also rebuilds the combo box.
                                        addPlayerToPlayerList(player, !playerAlreadyInPlayerList(player));
                                    }
                                    foundIt = true;
                                    gettingPB_SV_Plist = false;
                                    playerListTimer.Stop();
                                    playerListTimer.Interval = 180000;
                                    playerListTimer.Enabled = true;
                                    playerListTimer.Start();
                                    plistSent = false;
                                    allowPBSVPLIST = true;
                                    gettingPB_SV_Plist = false;
                                    pb_sv_plist.Clear();
                                    pcnt = players.Count;
                                }
                            } catch {
                                logMessage(2, true,
                                    ts + "Fatal Error: transfering pb_sv_plist results to player list");
                            }

                            try {
                                // Connection lines differ by game. The first case group reads the
                                // 'Player GUID Computed' line and the second the 'New Connection'
                                // line. Both build the same player string, welcome players not yet
                                // listed, add them, and queue one bind search per distinct command
                                // for their slot.
                                switch (gamename) {
                                    case "Call of Duty":
                                    case "CoD:United Offensive":
                                    case "Call of Duty: World at War":
                                        if (!foundIt && m1 > 85) {
                                            int c = m.IndexOf("PBSV: Player GUID Computed");
                                            int d = m.IndexOf("(slot #");
                                            long guid = 0;
                                            try {
                                                guid = Int64.Parse(m.Substring(40, 8), NumberStyles.HexNumber);
                                            } catch (Exception) {}

                                            if (c != -1 && d != -1 && guid > 0) {
                                                startedAndGoodData = true;
                                                // The slot is the two characters after '(slot #'
                                                // with non-word characters stripped, so '7)' becomes
                                                // '7' and '12' stays '12'. The third field is the 32
                                                // characters after the 27-character phrase 'PBSV:
                                                // Player GUID Computed '. The name is whatever
                                                // follows the first space in the text starting 20
                                                // characters past '(slot #'.
                                                string plyr_slot = stripString(m.Substring(d + 7, 2));
                                                string plyr_endSlot = m.Substring(c + 27, 32);
                                                string tname = m.Substring(d + 20);
                                                c = tname.IndexOf(" ");
                                                string plyr_name = tname.Substring(c + 1);

                                                string player = plyr_slot + "¬" + plyr_name + "¬" + plyr_endSlot;
                                                if (showWelcomeMessage) {
                                                    // Once addPlayerToPlayerList or
                                                    // removePlayerFromPlayerList has run, newArrivals
                                                    // refers to players itself, so this test checks the
                                                    // current player list. The welcome text has %P%
                                                    // replaced by the cleaned, rcon-safe name. It is
                                                    // queued with the file time of now plus
                                                    // welcomeMessageDelay seconds, followed by '¬' and
                                                    // the say command.
                                                    if (!newArrivals.Contains(player)) {
                                                        logMessage(0, logConnecting,
                                                            ts + " New Player '" + cleanup(plyr_name) +
                                                            "' Connected.");
                                                        sendRcon(false,
                                                            DateTime.Now.AddSeconds(welcomeMessageDelay)
                                                                .ToFileTime() + "¬say " +
                                                            welcomeMessage.Replace("%P%", rconSafe(cleanup(plyr_name))));
                                                        if (diagnosticLogging)
                                                            logMessage(2, true,
                                                                ts + "Diagnostic Info: " + cleanup(player));
                                                    }
                                                }
                                                if (!playerAlreadyInPlayerList(player)) {
                                                    addPlayerToPlayerList(player, true);
                                                }
                                                foundIt = true;
                                                gettingPB_SV_Plist = false;
                                                sendCheckPlayerBindsCommand(plyr_slot);
                                                allowPBSVPLIST = true;
                                            }
                                        }
                                        break;

                                    case "Call of Duty 2":
                                    case "Call of Duty 4":
                                        if (!foundIt && m1 > 85) {
                                            int c = m.IndexOf("PBSV: New Connection");
                                            int d = m.IndexOf("(slot #");
                                            long guid = 0;
                                            try {
                                                guid = Int64.Parse(m.Substring(60, 8), NumberStyles.HexNumber);
                                            } catch { }

                                            if (c != -1 && d != -1 && guid > 0) {
                                                startedAndGoodData = true;
                                                // The slot runs from just after '(slot #' up to the
                                                // first ') '. The name lies between '] "' and the
                                                // last '" (seq'. The third field is the 32
                                                // characters immediately before that '] "', which is
                                                // why it starts 35 characters before the name.
                                                int x = m.IndexOf(") ");
                                                d = d + 7;
                                                string plyr_slot = m.Substring(d, x - d);
                                                c = m.IndexOf("] \"") + 3;
                                                d = m.LastIndexOf("\" (seq");
                                                string plyr_endSlot = m.Substring(c - 35, 32);
                                                string plyr_name = m.Substring(c, d - c);
                                                string player = plyr_slot + "¬" + plyr_name + "¬" + plyr_endSlot;
                                                if (showWelcomeMessage) {
                                                    if (!newArrivals.Contains(player)) {
                                                        logMessage(0, logConnecting,
                                                            ts + " New Player '" + cleanup(plyr_name) +
                                                            "' Connected.");
                                                        sendRcon(false,
                                                            DateTime.Now.AddSeconds(welcomeMessageDelay)
                                                                .ToFileTime() + "¬say " +
                                                            welcomeMessage.Replace("%P%", rconSafe(cleanup(plyr_name))));
                                                        if (diagnosticLogging)
                                                            logMessage(2, true,
                                                                ts + "Diagnostic Info: " + cleanup(player));
                                                    }
                                                }
                                                if (!playerAlreadyInPlayerList(player)) {
                                                    addPlayerToPlayerList(player, true);
                                                }
                                                foundIt = true;
                                                gettingPB_SV_Plist = false;
                                                sendCheckPlayerBindsCommand(plyr_slot);
                                                allowPBSVPLIST = true;
                                            }
                                        }
                                        break;
                                }
                            } catch {
                                logMessage(2, true, ts + "Fatal Error: Error while checking for players connecting");
                            }

                            try {
                                // A disconnect needs 'PBSV: Lost Connection', '(slot #', and a
                                // non-zero hexadecimal value at m characters 61 to 68. The third
                                // field is the 32 characters before '(VALID)', or before '(-) '
                                // when that is absent. The name is the trimmed text after the
                                // marker: y skips '(VALID)' plus one character, or the four
                                // characters of '(-) '.
                                if (!foundIt && m1 > 80) {
                                    int c = m.IndexOf("PBSV: Lost Connection");
                                    int d = m.IndexOf("(slot #");
                                    long guid = 0;
                                    try {
                                        guid = Int64.Parse(m.Substring(61, 8), NumberStyles.HexNumber);
                                    } catch (Exception) { }

                                    if (c != -1 && d != -1 && guid > 0) {
                                        startedAndGoodData = true;
                                        int x = m.IndexOf(") ");
                                        d = d + 7;
                                        string plyr_slot = m.Substring(d, x - d);
                                        int y = 8;
                                        c = m.IndexOf("(VALID)");
                                        if (c == -1) {
                                            y = 4;
                                            c = m.IndexOf("(-) ");
                                        }
                                        string plyr_endSlot = m.Substring(c - 32, 32);
                                        string plyr_name = m.Substring(c + y).Trim();
                                        string player = plyr_slot + "¬" + plyr_name + "¬" + plyr_endSlot;

                                        removePlayerFromPlayerList(player);

                                        logMessage(0, logDisconnects, ts + " Player '" + cleanup(plyr_name) +
                                                                      "' left the game.");
                                        foundIt = true;
                                        gettingPB_SV_Plist = false;
                                        allowPBSVPLIST = true;
                                    }
                                }
                            } catch {
                                logMessage(2, true, ts + "Fatal Error: Error while checking for players leaving");
                            }

                            try {
                                // A bind search that matched nothing while players are listed
                                // queues a fresh pb_sv_plist.
                                if (!foundIt && m.IndexOf("0 Bind Queries Sent") > -1 && players.Count > 0) {
                                    startedAndGoodData = true;
                                    foundIt = true;
                                    gettingPB_SV_Plist = false;
                                    sendRcon(false, "pb_sv_plist");
                                    if (diagnosticLogging)
                                        logMessage(2, true,
                                            ts +
                                            "Diagnostic Info: pb_sv_plist sent due to players.count > 0 and 0 Bind queries returned.");
                                }

                                // Every loaded bind is tested against the reply: a KEY_ANY rule
                                // matches on the command text alone, and any other rule on 'rule =
                                // command'. reason5pb_sv_kick is declared once per reply, so once
                                // one bind decides on a kick, every later bind that matches the
                                // same reply also kicks.
                                if (!foundIt && m.IndexOf("key binding match") > -1) {
                                    startedAndGoodData = true;
                                    bool reason5pb_sv_kick = false;
                                    foundIt = true;
                                    gettingPB_SV_Plist = false;

                                    if (diagnosticLogging)
                                        logMessage(2, true, ts + " pb_sv_bindsrch results detected.");

                                    foreach (string b in binds) {
                                        try {
                                            string[] s = decodeBind(b);
                                            string bindRule = s[0];
                                            string bindCmd = s[1];
                                            string bindAction = s[2];
                                            string why = bindRule + " = " + bindCmd;
                                            string searchString = bindRule == "KEY_ANY" ? bindCmd : why;

                                            if (ms.IndexOf(searchString) > -1) {
                                                if (diagnosticLogging)
                                                    logMessage(2, true, ts + " Found " + bindCmd + " violation.");
                                                // The name lies between the 'VALID) ' or '(-) '
                                                // marker and '] ['. The slot is the three characters
                                                // after 'From #', trimmed. The third field defaults
                                                // to the four characters that end two characters
                                                // before the marker starts. It is replaced by the
                                                // stored value of the listed player in the same
                                                // slot, so kicks and log entries carry the full
                                                // value for known players.
                                                int c = ms.IndexOf("VALID");
                                                int j = 7;
                                                if (c == -1) {
                                                    j = 4;
                                                    c = ms.IndexOf("(-) ");
                                                }
                                                int d = ms.IndexOf("] [");
                                                int x = ms.IndexOf("From #");
                                                string plyr_slot = ms.Substring(x + 6, 3).Trim();
                                                string plyr_name = ms.Substring(c + j, d - c - j);
                                                string plyr_endSlot = ms.Substring(c - 5, 4);
                                                foreach (string p in players) {
                                                    string[] y = rawPlayerData(p);
                                                    if (y[0] == plyr_slot) plyr_endSlot = y[2];
                                                }
                                                bindAction = bindAction.Replace("%P%", rconSafe(plyr_name));
                                                if (diagnosticLogging)
                                                    logMessage(2, true,
                                                        ts + " Violating player is " + plyr_slot + " " + plyr_name +
                                                        " " + plyr_endSlot);

                                                // Counting happens only when both warnForBinds and
                                                // kickForBinds are on; in any other mode the list is
                                                // emptied on each match. Kick-only mode kicks on the
                                                // first match. In warn-and-kick mode with a limit of
                                                // 2, the first match warns, the second adds '
                                                // ^1FINAL WARNING!!', and the third (count 3) kicks.
                                                // With a limit of 1, the first match carries '
                                                // ^1YOUR ONLY WARNING!!' and the second kicks.
                                                bool tempWarnMode = false;

                                                if (warnForBinds && kickForBinds) {
                                                    naughtyBindList.Add(plyr_name);
                                                } else {
                                                    naughtyBindList.Clear();
                                                }

                                                if (!warnForBinds && kickForBinds) {
                                                    reason5pb_sv_kick = true;
                                                }

                                                if (occurencesOnNaughtyBindList(plyr_name) >
                                                    maxBindWarningsBeforeKick) {
                                                    reason5pb_sv_kick = true;
                                                }

                                                if (occurencesOnNaughtyBindList(plyr_name) ==
                                                    maxBindWarningsBeforeKick) {
                                                    tempWarnMode = true;
                                                }

                                                if (warnForBinds && !reason5pb_sv_kick) {
                                                    string wm = "";
                                                    if (tempWarnMode) {
                                                        wm = maxBindWarningsBeforeKick == 1
                                                            ? " ^1YOUR ONLY WARNING!!"
                                                            : " ^1FINAL WARNING!!";
                                                    }
                                                    logMessage(1, true,
                                                        ts + " Warning " + cleanup(plyr_name) + " for illegal '" +
                                                        why + "' key bind." + wm);
                                                    if (logWarnings) {
                                                        logWarnKick(" Warn", ts, cleanup(plyr_name), "", plyr_endSlot,
                                                            "illegal key bind '" + why + "'" + wm);
                                                    }
                                                    // The warning is queued with the file time of now
                                                    // plus bindWarnDelay seconds before the '¬', the
                                                    // same form the welcome message uses.
                                                    sendRcon(false,
                                                        DateTime.Now.AddSeconds(bindWarnDelay).ToFileTime() +
                                                        "¬say " + bindAction + wm);
                                                    warnCount++;
                                                }
                                                if (reason5pb_sv_kick) {
                                                    logMessage(1, true,
                                                        ts + " Attempted to kick " + cleanup(plyr_name) +
                                                        " for illegal '" + why + "' key bind.");
                                                    // The kick uses a time of 1 and the bind's action
                                                    // text as its reason. The player's bind count is
                                                    // cleared. Listed entries whose name contains this
                                                    // name and whose third field ends with the parsed
                                                    // value are removed now, without waiting for the
                                                    // disconnect line. Iterating over ToArray allows
                                                    // removal inside the loop.
                                                    sendRcon(false, "pb_sv_kick " + plyr_slot + " 1 " + bindAction);
                                                    kickCount++;
                                                    logWarnKick("Kick", ts, plyr_name, "", plyr_endSlot,
                                                        "illegal key bind '" + why + "'");
                                                    if (naughtyBindList.Contains(plyr_name)) {
                                                        while (naughtyBindList.Contains(plyr_name)) {
                                                            naughtyBindList.Remove(plyr_name);
                                                        }
                                                    }
                                                    foreach (string pl in players.ToArray()) {
                                                        string[] y = pl.Split(plyrDelimit);
                                                        if (y[1].Contains(plyr_name) && y[2].EndsWith(plyr_endSlot)) {
                                                            removePlayerFromPlayerList(pl);
                                                        }
                                                    }
                                                }
                                            }
                                        } catch {
                                            logMessage(2, true,
                                                ts + " An error occured in the bind check/warn/kick logic.");
                                        }
                                    }
                                }
                            } catch {
                                logMessage(2, true, ts + " Error Parsing key binding check");
                            }

                            // Chat is tried only on a line nothing else claimed. The speaker is
                            // identified by where a listed player's cleaned name sits in m. The
                            // first match ends the player loop by setting i to players.Count. The
                            // words are checked by swearingDetected and logged at level 1 with
                            // takeAction when a banned word is found, and at level 0 otherwise.
                            try {
                                switch (gamename) {
                                    case "Call of Duty: World at War":
                                        if (!foundIt) {
                                            for (int i = 0; i < players.Count; i++) {
                                                string plyr_endSlot = "";
                                                string plyr_name = "";
                                                string plyr_slot = "";
                                                try {
                                                    string[] s = rawPlayerData(players[i].ToString());
                                                    plyr_name = cleanup(s[1]);
                                                    plyr_slot = s[0];
                                                    plyr_endSlot = s[2];
                                                } catch {
                                                    logMessage(2, true,
                                                        "Fatal Error: COD5 Error while checking for chat\r\n" +
                                                        players[i] + "\r\nslot:" + plyr_slot + " plyrName:" + plyr_name +
                                                        " GUID:" + plyr_endSlot);
                                                }
                                                // The prefix may hold a bracketed time of varying
                                                // width. The first and last ']' in m characters 3 to
                                                // 8 each give a candidate name start (3 plus one
                                                // past that bracket), and the name must begin
                                                // exactly at one of them. With the last ']' at tag
                                                // index 4, the name must begin at index 8, and z
                                                // records that start.
                                                string timeTag = m.Substring(3, 6);
                                                int x = timeTag.IndexOf("]");
                                                int y = timeTag.LastIndexOf("]");
                                                int xa = 0;
                                                int ya = 0;
                                                if (x <= y && x > 0) xa = x + 1;
                                                if (y > 0) ya = y + 1;
                                                if (m.IndexOf(plyr_name) == 3 + xa || m.IndexOf(plyr_name) == 3 + ya) {
                                                    int z = 0;
                                                    if (m.IndexOf(plyr_name) == 3 + xa) z = 3 + xa;
                                                    if (m.IndexOf(plyr_name) == 3 + ya) z = 3 + ya;
                                                    startedAndGoodData = true;
                                                    foundIt = true;
                                                    gettingPB_SV_Plist = false;
                                                    i = players.Count;
                                                    try {
                                                        // words is the copy passed to Data_Asc_Hex, and w2
                                                        // keeps the text. he becomes the index of the first
                                                        // byte whose hex form is FA. Without such a byte it
                                                        // becomes z - 3 when z is set (so z = 8 cuts the
                                                        // text from index 5), and 0 otherwise, which means
                                                        // no cut. The first character after the cut is
                                                        // dropped before the check.
                                                        string words = cleanup(m.Substring(plyr_name.Length + 2)).Trim();
                                                        string w2 = words;
                                                        string hexString = HexConvert.Data_Asc_Hex(ref words);
                                                        int he = -1;
                                                        for (int c = 0; c < hexString.Length; c = c + 2) {
                                                            if (hexString.Substring(c, 2) == "FA" && he == -1) he = c/2;
                                                        }
                                                        if (he == -1) {
                                                            if (z > 0) he += z - 2;
                                                            else he++;
                                                        }
                                                        if (diagnosticLogging)
                                                            logMessage(2, true, ts + he);
                                                        if (w2.Length > 0 && he > 0) w2 = w2.Substring(he);
                                                        if (!String.IsNullOrEmpty(w2) && w2.Length > 1) {
                                                            string[] dets = swearingDetected(w2.Substring(1));
                                                            if (Convert.ToInt32(dets[0]) > -1) {
                                                                logMessage(1, logChat,
                                                                    ts + " " + plyr_name + " : " + w2.Substring(1));
                                                                takeAction(plyr_name, plyr_slot, plyr_endSlot,
                                                                    Convert.ToInt32(dets[0]), dets[1], dets[2], ts);
                                                            } else {
                                                                logMessage(0, logChat,
                                                                    ts + " " + plyr_name + " : " + w2.Substring(1));
                                                            }
                                                            allowPBSVPLIST = true;
                                                        }
                                                    } catch (Exception e2) {
                                                        logMessage(2, true,
                                                            "Fatal Error: COD5 Error2 while checking for chat\r\n" +
                                                            e2);
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    case "Call of Duty 4":
                                        if (!foundIt) {
                                            for (int i = 0; i < players.Count; i++) {
                                                string plyr_endSlot = "";
                                                string plyr_name = "";
                                                string plyr_slot = "";
                                                try {
                                                    string[] s = rawPlayerData(players[i].ToString());
                                                    plyr_name = cleanup(s[1]);
                                                    plyr_slot = s[0];
                                                    plyr_endSlot = s[2];
                                                } catch {
                                                    logMessage(2, true,
                                                        "Fatal Error: COD4 Error while checking for chat\r\n" +
                                                        players[i] + "\r\nslot:" + plyr_slot + " plyrName:" + plyr_name +
                                                        " GUID:" + plyr_endSlot);
                                                }
                                                // Here the name must begin at index 3 of m, which is
                                                // index 2 of ms. The cut works as in the case above,
                                                // except that with no FA byte he becomes 0 and
                                                // nothing is cut.
                                                if (m.IndexOf(plyr_name) == 3) {
                                                    startedAndGoodData = true;
                                                    foundIt = true;
                                                    gettingPB_SV_Plist = false;
                                                    i = players.Count;
                                                    try {
                                                        string words = cleanup(m.Substring(plyr_name.Length + 2)).Trim();
                                                        string w2 = words;
                                                        string hexString = HexConvert.Data_Asc_Hex(ref words);
                                                        int he = -1;
                                                        for (int c = 0; c < hexString.Length; c = c + 2) {
                                                            if (hexString.Substring(c, 2) == "FA" && he == -1) he = c/2;
                                                        }
                                                        if (he == -1) he++;
                                                        if (diagnosticLogging)
                                                            logMessage(2, true, ts + he);
                                                        if (w2.Length > 0 && he > 0) w2 = w2.Substring(he);
                                                        if (!String.IsNullOrEmpty(w2) && w2.Length > 1) {
                                                            string[] dets = swearingDetected(w2.Substring(1));
                                                            if (Convert.ToInt32(dets[0]) > -1) {
                                                                logMessage(1, logChat,
                                                                    ts + " " + plyr_name + " : " + w2.Substring(1));
                                                                takeAction(plyr_name, plyr_slot, plyr_endSlot,
                                                                    Convert.ToInt32(dets[0]), dets[1], dets[2], ts);
                                                            } else {
                                                                logMessage(0, logChat,
                                                                    ts + " " + plyr_name + " : " + w2.Substring(1));
                                                            }
                                                            allowPBSVPLIST = true;
                                                        }
                                                    } catch (Exception e2) {
                                                        logMessage(2, true,
                                                            "Fatal Error: COD4 Error2 while checking for chat\r\n" +
                                                            e2);
                                                    }
                                                }
                                            }
                                        }
                                        break;


                                    case "Call of Duty 2":
                                        if (!foundIt) {
                                            for (int i = 0; i < players.Count; i++) {
                                                string plyr_endSlot = "";
                                                string plyr_name = "";
                                                string plyr_slot = "";
                                                try {
                                                    string[] s = rawPlayerData(players[i].ToString());
                                                    plyr_name = cleanup(s[1]);
                                                    plyr_slot = s[0];
                                                    plyr_endSlot = s[2];
                                                } catch {
                                                    logMessage(2, true,
                                                        "Fatal Error: COD2 Error1 while checking for chat");
                                                }

                                                // A team tag shifts the name right: by 13 characters
                                                // when 'GAME_AXIS' appears and by 15 for
                                                // 'GAME_ALLIES', which wins if both appear. An
                                                // untagged name therefore sits at index 6. The words
                                                // after the name are cut from the marker character
                                                // when it lies at index 1 to 7 and leaves at least
                                                // three characters. The first character is dropped
                                                // before the check.
                                                int c = 0;
                                                if (m.Contains("GAME_AXIS")) { c = 13; }
                                                if (m.Contains("GAME_ALLIES")) { c = 15; }

                                                if (m.IndexOf(plyr_name) == 6 + c) {
                                                    startedAndGoodData = true;
                                                    foundIt = true;
                                                    gettingPB_SV_Plist = false;
                                                    i = players.Count;
                                                    try {
                                                        string words = cleanup(m.Substring(plyr_name.Length + 6 + c));
                                                        int x = words.IndexOf("ú");
                                                        if (x > 0 && x < 8 & x < words.Length - 2) {
                                                            words = words.Substring(x);
                                                        }
                                                        if (!String.IsNullOrEmpty(words.Trim())) {
                                                            string[] dets = swearingDetected(words.Substring(1));
                                                            if (Convert.ToInt32(dets[0]) > -1) {
                                                                logMessage(1, logChat,
                                                                    ts + " " + plyr_name + " : " + words.Substring(1));
                                                                takeAction(plyr_name, plyr_slot, plyr_endSlot,
                                                                    Convert.ToInt32(dets[0]), dets[1], dets[2], ts);
                                                            } else {
                                                                logMessage(0, logChat,
                                                                    ts + " " + plyr_name + " : " + words.Substring(1));
                                                            }
                                                            allowPBSVPLIST = true;
                                                        }
                                                    } catch (Exception) {
                                                        if (diagnosticLogging)
                                                            logMessage(2, true,
                                                                "Fatal Error: COD2 Error2 while checking for chat\r\n");
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    case "Call of Duty":
                                    case "CoD:United Offensive":
                                        if (!foundIt) {
                                            // Here the name comes from the line itself: it lies
                                            // between '->' plus the marker and the '^7: ' that
                                            // ends it, and the words follow the colon. x also
                                            // skips the marker when it follows the colon. With a
                                            // team tag, the name starts just after the marker and
                                            // ')' found from index 9 onward. The cleaned name must
                                            // equal a listed player's cleaned name exactly, or the
                                            // line is ignored.
                                            int x = 5;
                                            int bracketPos = m.IndexOf("->ú");
                                            int c2Pos = m.IndexOf("^7: ú");
                                            if (c2Pos == -1) {
                                                c2Pos = m.IndexOf("^7: ");
                                                x = 4;
                                            }
                                            if (bracketPos > -1 && c2Pos > bracketPos) {
                                                startedAndGoodData = true;
                                                if (m.IndexOf("(úGAME") != -1) bracketPos = m.IndexOf("ú)", 9) - 1;
                                                string plyr_name = cleanup(m.Substring(bracketPos + 3,
                                                    c2Pos - (bracketPos + 3)));
                                                for (int i = 0; i < players.Count; i++) {
                                                    string plyr_endSlot = "";
                                                    string plyr_name2 = "";
                                                    string plyr_slot = "";
                                                    try {
                                                        string[] s = rawPlayerData(players[i].ToString());
                                                        plyr_name2 = cleanup(s[1]);
                                                        plyr_slot = s[0];
                                                        plyr_endSlot = s[2];
                                                    } catch {
                                                        logMessage(2, true,
                                                            "Fatal Error: COD Error1 while checking for chat");
                                                    }

                                                    if (plyr_name == plyr_name2) {
                                                        i = players.Count;
                                                        try {
                                                            string words = m.Substring(c2Pos + x);
                                                            if (!String.IsNullOrEmpty(words.Trim())) {
                                                                string[] dets = swearingDetected(words);
                                                                if (Convert.ToInt32(dets[0]) > -1) {
                                                                    logMessage(1, logChat,
                                                                        ts + " " + plyr_name + " : " + words);
                                                                    takeAction(plyr_name, plyr_slot, plyr_endSlot,
                                                                        Convert.ToInt32(dets[0]), dets[1], dets[2], ts);
                                                                } else {
                                                                    logMessage(0, logChat,
                                                                        ts + " " + plyr_name + " : " + words);
                                                                }
                                                                allowPBSVPLIST = true;
                                                            }
                                                        } catch (Exception) {
                                                            logMessage(2, true,
                                                                "Fatal Error: COD Error2 while checking for chat\r\n");
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                }
                            } catch {
                                logMessage(2, true, ts + " Error while checking for chat");
                            }
                        }
                    } catch {
                        logMessage(2, true, ts + " Error Parsing pbucon data");
                    }
                }

                try {
                    // Rows left over from a collection that ended without its end marker are
                    // dropped once collection is off.
                    if (!gettingPB_SV_Plist && pb_sv_plist.Count > 0) pb_sv_plist.Clear();
                } catch { }

                try {
                    // chatWindow is capped at 500 lines. The oldest entry is removed from
                    // chatWindow and chatCounter together so every level stays at its line's
                    // index.
                    while (chatWindow.Items.Count > 500) {
                        chatWindow.Items.RemoveAt(0);
                        chatCounter.Items.RemoveAt(0);
                        if (canScroll) {
                            chatWindow.TopIndex = chatWindow.Items.Count - 1;
                            chatCounter.TopIndex = chatCounter.Items.Count - 1;
                        }
                    }
                } catch {
                    if (diagnosticLogging) logMessage(2, true, ts + "Error: ChatWindow scroll error");
                }

                // bindTimer runs only while bind warnings or kicks are enabled. Because this runs
                // on every tick, a bindTimer stopped by a failed sendCheckForNextBind is started
                // again here.
                if (kickForBinds || warnForBinds) {
                    bindTimer.Enabled = true;
                    bindTimer.Start();
                } else {
                    bindTimer.Stop();
                    bindTimer.Enabled = false;
                }
                // More than 99 starts stops monitoring through the button and resets the count to
                // 0. The caption test keeps this from firing while monitoring is already stopped.
                if (pbuconRestarts > 99 && startMonitoringButtonText == "Stop Monitoring") {
                    logMessage(2, true, ts + "Too many pbucon restarts.");
                    pbuconRestarts = 0;
                    startMonitoringButton_Click(null, null);
                }

                // The timer is re-enabled only when the body completes; an exception that reaches
                // the outer catch leaves pbuconTimer disabled.
                pbuconTimer.Enabled = true;
                pbuconTimer.Start();
            }
            catch (Exception ex) {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Strips semicolons, double quotes, CR and LF from text placed in rcon commands, so a;b"c
        /// becomes abc. A null string is returned unchanged.
        /// </summary>
        private string rconSafe(string s) {
            if (s == null) return s;
            return s.Replace(";", "").Replace("\"", "").Replace("\r", "").Replace("\n", "");
        }

        /// <summary>
        /// Queues one pb_sv_bindsrch per distinct command for a single slot. A repeated command is
        /// skipped only when it directly follows the same one, which is why loadBinds groups binds
        /// by command. A failed send is logged, and the loop continues with the next bind.
        /// </summary>
        private void sendCheckPlayerBindsCommand(string pNum) {
            try {
                string lastBind = "";
                for (int x = 0; x < binds.Count; x++) {
                    string[] s = decodeBind(binds[x].ToString());
                    if (s[1] == lastBind) {
                        continue;
                    }
                    string bind = s[1];
                    try {
                        sendRcon(false, "pb_sv_bindsrch " + bind + " " + pNum);
                        if (diagnosticLogging) {
                            logMessage(2, true, "pb_sv_bindsrch " + bind + " sent");
                        }
                    } catch (Exception e) {
                        logMessage(2, true, "Failed to send pb_sv_bindsrch command");
                        if (diagnosticLogging) logMessage(2, true, e.Message);
                    }
                    lastBind = bind;
                }
            } catch {
                if (diagnosticLogging)
                    logMessage(2, true, ts + "Error: sendCheckPlayerBindsCommand(" + pNum + ")");
            }
        }

        /// <summary>
        /// Searches all players (no slot argument) for one bind command per call, in round-robin
        /// order. It sends the command at bindListCnt, then moves the cursor to the next entry with
        /// a different command, wrapping to 0, for at most binds.Count steps. With commands [a, a,
        /// b] and the cursor at 0, it sends a and leaves the cursor at 2; the next call sends b and
        /// wraps to 0. With no binds, binds[0] throws and bindTimer stays stopped.
        /// </summary>
        private void sendCheckForNextBind() {
            try {
                bindTimer.Stop();
                string[] s = decodeBind(binds[bindListCnt].ToString());
                bool go = true;
                int tries = 0;
                while (go && tries < binds.Count) {
                    tries++;
                    bindListCnt++;
                    if (!(bindListCnt < binds.Count)) {
                        bindListCnt = 0;
                    }
                    string[] next = decodeBind(binds[bindListCnt].ToString());
                    if (next[1] != s[1]) go = false;
                }
                string bind = s[1];
                try {
                    sendRcon(false, "pb_sv_bindsrch " + bind);
                    if (diagnosticLogging) {
                        logMessage(2, true, "pb_sv_bindsrch " + bind + " sent");
                    }
                } catch (Exception e) {
                    logMessage(2, true, "Failed to send pb_sv_bindsrch command");
                    if (diagnosticLogging) logMessage(2, true, e.Message);
                }
                bindTimer.Interval = 60000;
                bindTimer.Start();
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: sendCheckForNextBind");
            }
        }

        /// <summary>
        /// Returns three strings: the severity digit of the first banned word found (or -1), that
        /// word, and the lower-cased input. Matching is per space-separated token: exact matches
        /// need two or more characters, and the heuristic prefix or suffix matches need three or
        /// more. When neither kick nor warn is enabled, nothing is searched and -1 is returned. On
        /// an exception the result is null, which makes the caller's Convert of element 0 throw
        /// into its own catch.
        /// </summary>
        private string[] swearingDetected(string s) {
            try {
                if (diagnosticLogging) {
                    logMessage(2, true, "Diagnostic Info: checking '" + s + "' for bad words");
                }
                s = s.ToLower();
                char[] cr = {' '};
                string ws = s + " ";
                // Spaced-out single letters are joined: a space is removed wherever the character
                // two places on is also a space, and the scan restarts. With the padding space
                // added above, 'a b c' becomes 'abc '. A single letter is also attached to the
                // word before it, so 'go a b' becomes 'goab '.
                for (int d = 0; d < ws.Length - 2; d++) {
                    if (ws[d].ToString() == " " && ws[d + 2].ToString() == " ") {
                        ws = ws.Remove(d, 1);
                        d = 0;
                    }
                }
                ws.Replace("  ", " ");
                string[] ar = ws.Split(cr);

                string beepWord = "";

                bool tkick = kick;
                bool twarn = warn;
                bool foundIt = false;
                int beepWordPoints = -1;
                // badWords is in descending order, so higher severity digits are tried first. The
                // three breaks end the whole search at the first hit of severity 2 or more. A hit
                // of severity 0 or 1 only stops further matching through foundIt while the loops
                // run on.
                if (tkick || twarn) {
                    foreach (string bad in badWords) {
                        string bw = bad.Substring(3).Trim();
                        foreach (string str in ar) {
                            if (str.Length > 1 && bw.Trim().Length > 1 && !foundIt) {
                                if (str == bw) {
                                    foundIt = true;
                                    beepWord = str;
                                    beepWordPoints = int.Parse(bad.Substring(1, 1));
                                    if (diagnosticLogging) {
                                        logMessage(2, true,
                                            "Diagnostic Info: found direct badWord, severity=" + beepWordPoints);
                                    }
                                }
                                // A token that starts or ends with the banned word counts unless
                                // the token itself is in the dictionary. The second test strips
                                // non-word characters first, so '!abc!' is caught through 'abc'
                                // even though the raw token neither starts nor ends with it. With
                                // '<2>abc' loaded and 'abcxyz' absent from the dictionary,
                                // 'abcxyz' is reported with severity 2.
                                if (str.Length > 2 && bw.Trim().Length > 2 && !foundIt && heuristicScanning) {
                                    if (str.StartsWith(bw) || str.EndsWith(bw)) {
                                        if (diagnosticLogging) {
                                            logMessage(2, true,
                                                "Diagnostic Info: found possible badWord '" + bw + "' in '" + str +
                                                "' checking dictionary");
                                        }
                                        if (!dictionary.Contains(str)) {
                                            foundIt = true;
                                            beepWord = str;
                                            beepWordPoints = int.Parse(bad.Substring(1, 1));
                                            if (diagnosticLogging) {
                                                logMessage(2, true,
                                                    "Diagnostic Info: found possible badWord confirmed, severity=" +
                                                    beepWordPoints);
                                            }
                                        }
                                    } else if (stripString(str).StartsWith(bw) || stripString(str).EndsWith(bw)) {
                                        if (diagnosticLogging) {
                                            logMessage(2, true,
                                                "Diagnostic Info: found possible badWord '" + bw + "' in '" +
                                                stripString(str) + "' checking dictionary");
                                        }
                                        if (!dictionary.Contains(str)) {
                                            foundIt = true;
                                            beepWord = str;
                                            beepWordPoints = int.Parse(bad.Substring(1, 1));
                                            if (diagnosticLogging) {
                                                logMessage(2, true,
                                                    "Diagnostic Info: found possible badWord confirmed, severity=" +
                                                    beepWordPoints);
                                            }
                                        }
                                    }
                                    if (foundIt && beepWordPoints >= 2) {
                                        break;
                                    }
                                }
                            }
                            if (foundIt && beepWordPoints >= 2) {
                                break;
                            }
                        }
                        if (foundIt && beepWordPoints >= 2) {
                            break;
                        }
                    }
                }
                string[] det = new string[3];
                det[0] = beepWordPoints + "";
                det[1] = beepWord;
                det[2] = s;
                return det;
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: swearingDetected(" + s + ")");
                return null;
            }
        }

        /// <summary>
        /// Applies the configured response to one chat violation. Severity 3 is acted on even while
        /// swearing is allowed and is then handled as severity 2. kickTimeLimit comes from
        /// kickSeverity1 or kickSeverity2 before the kick command is built, so an escalated repeat
        /// offender is kicked for the severity-1 time. Severity 0 keeps the last kickTimeLimit. The
        /// command uses the warning message as its reason, and a null slot falls back to a kick by
        /// quoted name.
        /// </summary>
        private void takeAction(string name, string slot, string guid, int severity, string word, string phrase,
            string timeStamp) {
            try {
                if (okToSwear && severity < 3) {
                    logMessage(2, true, ts + " No Action Taken, okToSwear = " + okToSwear);
                } else {
                    if (severity == 3) severity = 2;
                    bool tkick = kick;
                    bool twarn = warn;
                    if (severity == 1) {
                        kickTimeLimit = kickSeverity1;
                    }
                    if (severity == 2) {
                        kickTimeLimit = kickSeverity2;
                    }
                    string bindAction = warningMessage.Replace("%P%", rconSafe(name));
                    string kickCommandd = "pb_sv_kick " + slot + " " + kickTimeLimit + " " + bindAction;
                    if (slot == null) {
                        kickCommandd = "kick \"" + rconSafe(name) + "\"";
                    }
                    if (diagnosticLogging) {
                        logMessage(2, true,
                            "name:" + name + " slot:" + slot + " severity:" + severity + " warn:" + twarn + " kick:" +
                            tkick);
                    }

                    // Repeats are counted by the third field, in warn-and-kick mode and for
                    // severity 1 only. With maxWarnings 2, the first offence warns and the second
                    // warns with the final-warning suffix. The third finds a count of 3, removes
                    // every entry for that value and raises severity to 2, so no warning is said
                    // and the kick below runs.
                    if (twarn && tkick != false && severity == 1) {
                        naughtyList.Add(guid);
                        int timesOnNaughtyList = occurencesOnNaughtyList(guid);
                        if (diagnosticLogging) {
                            logMessage(2, true, "Diagnostic Info: timesOnNaughtyList=" + timesOnNaughtyList);
                        }
                        if (timesOnNaughtyList > maxWarnings) {
                            if (diagnosticLogging) {
                                logMessage(2, true, "Diagnostic Info: timesOnNaughtyList > maxWarnings");
                            }
                            while (naughtyList.Contains(guid)) {
                                naughtyList.Remove(guid);
                            }
                            severity = 2;
                        }
                        if (timesOnNaughtyList == maxWarnings) {
                            if (diagnosticLogging) {
                                logMessage(2, true, "Diagnostic Info: timesOnNaughtyList = maxWarnings");
                            }
                            if (maxWarnings == 1) {
                                bindAction += " ^2THIS IS YOUR ONLY WARNING!!";
                            } else {
                                bindAction += " ^2THIS IS YOUR FINAL WARNING!!";
                            }
                        }
                    }
                    // Only severities below 2 are warned. The warning is said at once rather than
                    // queued with a delay like bind warnings. The sound plays only when the
                    // configured file exists.
                    if (twarn && severity < 2) {
                        sendRcon(false, "say " + bindAction);
                        logMessage(0, true, ts + " " + bindAction);

                        if (logWarnings) {
                            logWarnKick("Warn", timeStamp, name, word, guid, phrase);
                        }

                        if (File.Exists(warningSound)) {
                            playSound(warningSound);
                        }
                        warnCount++;
                    }

                    // Kicks only in kick-only mode, or in warn and kick mode once severity is 2,
                    // including after escalation. A warn-only setup never kicks.
                    if (!tkick || (twarn && severity != 2)) return;
                    sendRcon(false, kickCommandd);
                    logMessage(0, true,
                        ts + " Attempted to kick " + name + " for using foul and/or abusive language.");

                    logWarnKick("Kick", timeStamp, name, word, guid, phrase);

                    if (diagnosticLogging) {
                        logMessage(2, true, "Diagnostic Info: " + kickCommandd);
                    }
                    if (File.Exists(kickSound)) {
                        playSound(kickSound);
                    }
                    if (showKickMessage) {
                        sendRcon(false, "say " + kickMessage.Replace("%P%", rconSafe(name)));
                    }
                    kickCount++;
                }
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: takeAction");
            }
        }

        /// <summary>
        /// Every displayed and logged line goes through here. When both is true, the text is
        /// appended to a daily chat log in the instance folder, named year-MM-DD plus the instance
        /// name and '_chat.log', with month and day padded to two digits. A file stream is opened
        /// for each line. A write failure shows a message box, but the line is still displayed.
        /// </summary>
        public void logMessage(int violation, bool both, string msg) {
            try {
                DateTime now = DateTime.Now;
                int day = now.Day;
                int month = now.Month;
                int year = now.Year;
                string M = month.ToString();
                if (month < 10) M = "0" + month;
                string D = day.ToString();
                if (day < 10) D = "0" + day;

                try {
                    if (both) {
                        var fs = new FileStream(Application.StartupPath + Path.DirectorySeparatorChar +
                                                instanceName + Path.DirectorySeparatorChar + year + "-" + M + "-" + D +
                                                " " + instanceName + "_chat.log", FileMode.Append,
                            FileAccess.Write,
                            FileShare.Read);
                        using (var m_streamWriter = new StreamWriter(fs)) {
                            m_streamWriter.WriteLine(msg);
                        }
                        fs.Dispose();
                    }
                } catch (Exception e) {
                    MessageBox.Show("Fatal Error: Error Writing To chat.log for " + year + "-" + M + "-" + D + "\r\n" +
                                    e.Message);
                }
                // Violation level parallels the chat line: 1 is drawn red on yellow when
                // highlighting is on, and 2 is drawn blue. It is added first, because adding the
                // line can draw it at once and listBox_DrawItem reads the level at its index.
                chatCounter.Items.Add(violation.ToString());
                // Lines that start with the current 21-character ts lose its first 12 characters
                // for display, and '[' is put back: '[dd.MM.yyyy HH:mm:ss] text' is shown as
                // '[HH:mm:ss] text'. The file keeps the full line.
                if (msg.StartsWith(ts) && ts.Length > 12)
                    chatWindow.Items.Add("[" + msg.Substring(12));
                else chatWindow.Items.Add(msg);
                if (canScroll) chatWindow.TopIndex = chatWindow.Items.Count - 1;
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: logMessage");
            }
        }

        /// <summary>
        /// Logs the full exception text and then its message as level-2 lines, both also written to
        /// the chat log. It then appends the message a third time directly to the same file.
        /// </summary>
        public void logError(Exception e) {
            try {
                string errMsg = e.Message;
                logMessage(2, true, ts + e);
                logMessage(2, true, ts + errMsg);

                DateTime now = DateTime.Now;
                int day = now.Day;
                int month = now.Month;
                int year = now.Year;
                string M = month.ToString();
                if (month < 10) M = "0" + month;
                string D = day.ToString();
                if (day < 10) D = "0" + day;

                try {
                    var fs = new FileStream(Application.StartupPath + Path.DirectorySeparatorChar +
                                            instanceName + Path.DirectorySeparatorChar + year + "-" + M + "-" + D +
                                            " " + instanceName + "_chat.log", FileMode.Append,
                        FileAccess.Write,
                        FileShare.Read);
                    using (var m_streamWriter = new StreamWriter(fs)) {
                        m_streamWriter.WriteLine(errMsg);
                    }
                    fs.Dispose();
                } catch (Exception e1) {
                    logMessage(2, true,
                        "Fatal Error: Error Writing To chat.log for " + year + "-" + M + "-" + D + "\r\n" +
                        e1.Message);
                }
                if (canScroll) chatWindow.TopIndex = chatWindow.Items.Count - 1;
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: logError");
            }
        }

        /// <summary>
        /// Reads the configured banned-word file from the executable's folder, lower-casing each
        /// line. A line is counted as corrupt unless its first and third characters are '&lt;' and
        /// '&gt;', but corrupt lines are still loaded. A line shorter than three characters throws,
        /// so loading stops there with the list unsorted. Sorting and then reversing puts the lines
        /// in descending order, so higher severity digits win in swearingDetected.
        /// </summary>
        private void loadBannedWordList() {
            try {
                int corrupt = 0;
                badWords.Clear();
                var fs =
                    new FileStream(Application.StartupPath + Path.DirectorySeparatorChar + badWordsFile,
                        FileMode.Open,
                        FileAccess.Read, FileShare.None);

                using (var m_streamReader = new StreamReader(fs)) {
                    while (!(m_streamReader.EndOfStream)) {
                        string str = m_streamReader.ReadLine().ToLower();
                        badWords.Add(str);
                        if (!(str[0].ToString() == "<" && str[2].ToString() == ">")) {
                            corrupt++;
                        }
                    }
                }
                fs.Dispose();

                badWords.Sort();
                badWords.Reverse();
                if (corrupt == 0) {
                    logMessage(0, true, "Loading " + badWords.Count + " words from banWords.txt... OK");
                } else {
                    logMessage(0, true, "corrupt banWords.txt found.");
                }
            } catch (Exception e) {
                logMessage(0, true, "Failed to load words from banWords.txt");
                if (diagnosticLogging) logMessage(2, true, ts + "Diagnostic Info: " + e.Message);
            }
        }

        /// <summary>
        /// Loads the dictionary from the executable's folder, one lower-cased word per line.
        /// swearingDetected looks words up with a linear ArrayList.Contains, so each check takes
        /// longer as the dictionary grows.
        /// </summary>
        private void loadDictionary() {
            try {
                dictionary.Clear();
                var fs =
                    new FileStream(Application.StartupPath + Path.DirectorySeparatorChar + dictionaryFile,
                        FileMode.Open,
                        FileAccess.Read, FileShare.None);
                using (var m_streamReader = new StreamReader(fs)) {
                    while (!(m_streamReader.EndOfStream)) {
                        string str = m_streamReader.ReadLine().ToLower();
                        dictionary.Add(str);
                    }
                }
                logMessage(0, true, "Loading " + dictionary.Count + " words from dictionary.dic... OK");
            } catch (Exception e) {
                logMessage(0, true, "Failed to load words from dictionary.dic");
                if (diagnosticLogging) logMessage(2, true, ts + "Diagnostic Info: " + e.Message);
            }
        }

        /// <summary>
        /// Reads the bind file, skipping lines of one character or fewer and lines starting with
        /// '//'. When there are more than three binds, every later bind with the same command is
        /// moved up to follow the first bind with that command, rebuilt in a form decodeBind still
        /// reads. bindListCnt is reset so the round-robin search starts at the top.
        /// </summary>
        private void loadBinds() {
            try {
                binds.Clear();
                bindListCnt = 0;
                var fs =
                    new FileStream(Application.StartupPath + Path.DirectorySeparatorChar + bindsFile, FileMode.Open,
                        FileAccess.Read, FileShare.None);
                using (var m_streamReader = new StreamReader(fs)) {
                    while (!(m_streamReader.EndOfStream)) {
                        string str = m_streamReader.ReadLine();
                        if (str.Length <= 1 || str.Substring(0, 2) == "//") {
                            continue;
                        }
                        binds.Add(str);
                    }
                }
                string s;
                if (kickForBinds || warnForBinds) s = "Enabled"; else s = "Disabled";
                logMessage(0, true, "Loading " + binds.Count + " binds from binds.txt... " + s);
                // Example: commands [x, y, x, z] become [x, x, y, z]. Removing at b and inserting
                // at a + 1 shifts the skipped entries up by one, so the increment of b reaches the
                // next unchecked entry. a = a + j then jumps past the moved group.
                if (binds.Count > 3) {
                    for (int a = 0; a < binds.Count - 2; a++) {
                        int j = 0;
                        for (int b = a + 1; b < binds.Count; b++) {
                            string[] ar1 = decodeBind(binds[a].ToString());
                            string[] ar2 = decodeBind(binds[b].ToString());
                            if (ar1[1] != ar2[1]) {
                                continue;
                            }
                            binds.RemoveAt(b);
                            binds.Insert(a + 1, "<\"" + ar2[0] + "\"><\"" + ar2[1] + "\"><\"" + ar2[2] + ">\"");
                            j++;
                        }
                        a = a + j;
                    }
                }
            } catch (Exception e) {
                logMessage(0, true, "Failed to load binds from binds.txt");
                if (diagnosticLogging) logMessage(2, true, ts + "Diagnostic Info: " + e.Message);
            }
        }


        /// <summary>
        /// Runs on FormClosing and stops the PBUcon with the same bounded retry as the stop button,
        /// then calls die. Any error, including a null pbucon when monitoring never started, is
        /// ignored, so closing continues.
        /// </summary>
        private void CloseForm() {
            try {
                int timeout = 0;
                while (pbucon.hasStarted() && timeout < 100) {
                    pbucon.StopAndCleanup();
                    timeout++;
                }
                pbucon.die();
            } catch { }
            pbucon = null;
        }

        /// <summary>
        /// Reloads all three lists. A running pbuconTimer is stopped for the reload and started
        /// again afterwards; a stopped one stays off.
        /// </summary>
        public void loadWordListButton_Click(object sender, EventArgs e) {
            try {
                if (pbuconTimer.Enabled) {
                    pbuconTimer.Stop();
                    loadBannedWordList();
                    loadDictionary();
                    loadBinds();
                    pbuconTimer.Start();
                } else {
                    loadBannedWordList();
                    loadDictionary();
                    loadBinds();
                }
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: loadWordListButton_Click");
            }
        }


        /// <summary>
        /// Opens this instance's chat-log calendar as a modal dialog.
        /// </summary>
        private void viewLogButton_Click(object sender, EventArgs e) {
            try {
                var chat = new ChatLogCalendar(instanceName);
                chat.ShowDialog();
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: viewLogButton_Click");
            }
        }

        private void viewKickLogButton_Click(object sender, EventArgs e) {
            try {
                children = MdiParent.MdiChildren;
                if (enableKickLogAnalyser) {
                    KickLogAnalyzer kickLogAnalyser = new KickLogAnalyzer(rconMessageBuffer, started, instanceName, ip, port, rconPassword,
                        (serverIP == yourIP || serverIP == "127.0.0.1"), children);
                    kickLogAnalyser.ShowDialog();
                } else {
                    if (
                        File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + instanceName +
                                    Path.DirectorySeparatorChar + instanceName + "_kick.log")) {
                        plog.EnableRaisingEvents = false;
                        plog.StartInfo.FileName = "notepad";
                        plog.StartInfo.Arguments = Application.StartupPath + Path.DirectorySeparatorChar +
                                                   instanceName + Path.DirectorySeparatorChar + instanceName +
                                                   "_kick.log";
                        plog.Start();
                    } else {
                        MessageBox.Show("Unable to find kick.log");
                    }
                }
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: viewKickLogButton_Click");
            }
        }

        /// <summary>
        /// Removes the colour codes ^0 to ^9, one digit at a time, searching again after each
        /// removal. '^1Re^7d' becomes 'Red', and '^^11' becomes empty because removing the inner
        /// pair forms a new one. A null input throws into the catch, which logs and returns null.
        /// </summary>
        private string cleanup(string s) {
            try {
                int i = s.IndexOf("^0", StringComparison.OrdinalIgnoreCase);
                while (i >= 0) {
                    s = s.Remove(i, 2);
                    i = s.IndexOf("^0", StringComparison.OrdinalIgnoreCase);
                }
                i = s.IndexOf("^1", StringComparison.OrdinalIgnoreCase);
                while (i >= 0) {
                    s = s.Remove(i, 2);
                    i = s.IndexOf("^1", StringComparison.OrdinalIgnoreCase);
                }
                i = s.IndexOf("^2", StringComparison.OrdinalIgnoreCase);
                while (i >= 0) {
                    s = s.Remove(i, 2);
                    i = s.IndexOf("^2", StringComparison.OrdinalIgnoreCase);
                }
                i = s.IndexOf("^3", StringComparison.OrdinalIgnoreCase);
                while (i >= 0) {
                    s = s.Remove(i, 2);
                    i = s.IndexOf("^3", StringComparison.OrdinalIgnoreCase);
                }
                i = s.IndexOf("^4", StringComparison.OrdinalIgnoreCase);
                while (i >= 0) {
                    s = s.Remove(i, 2);
                    i = s.IndexOf("^4", StringComparison.OrdinalIgnoreCase);
                }
                i = s.IndexOf("^5", StringComparison.OrdinalIgnoreCase);
                while (i >= 0) {
                    s = s.Remove(i, 2);
                    i = s.IndexOf("^5", StringComparison.OrdinalIgnoreCase);
                }
                i = s.IndexOf("^6", StringComparison.OrdinalIgnoreCase);
                while (i >= 0) {
                    s = s.Remove(i, 2);
                    i = s.IndexOf("^6", StringComparison.OrdinalIgnoreCase);
                }
                i = s.IndexOf("^7", StringComparison.OrdinalIgnoreCase);
                while (i >= 0) {
                    s = s.Remove(i, 2);
                    i = s.IndexOf("^7", StringComparison.OrdinalIgnoreCase);
                }
                i = s.IndexOf("^8", StringComparison.OrdinalIgnoreCase);
                while (i >= 0) {
                    s = s.Remove(i, 2);
                    i = s.IndexOf("^8", StringComparison.OrdinalIgnoreCase);
                }
                i = s.IndexOf("^9", StringComparison.OrdinalIgnoreCase);
                while (i >= 0) {
                    s = s.Remove(i, 2);
                    i = s.IndexOf("^9", StringComparison.OrdinalIgnoreCase);
                }
            } catch (Exception e) {
                logMessage(2, true, "Fatal Error: Unable to clean up '" + s + "'\r\n" + e.Message);
            }

            return s;
        }


        /// <summary>
        /// Loads every per-instance setting, passing the rcon password through EncryptorDecryptor.
        /// maxWarnings of 0 or above 5 becomes 1, and both kick times are raised to at least 1. The
        /// action combo box is rebuilt from the kick times because doButton_Click_1 parses the time
        /// back out of its text. With a PBUcon present, the duplicate-name grace setting is sent,
        /// and panel8 turns red while swearing is allowed and blue otherwise.
        /// </summary>
        private void readXMLSettings(XMLWrapper settings) {
            try {
                serverIP = settings.ReadString("GameServer", "IP", null);
                serverPort = settings.ReadString("GameServer", "port", null);
                rconPassword = EncryptorDecryptor.EncryptDecrypt(settings.ReadString("GameServer", "rcon", null));
                yourIP = settings.ReadString("LocalServer", "IP", null);
                yourPort = settings.ReadString("LocalServer", "port", null);
                logTick = settings.ReadBool("LogFile", "logTick", true);
                logChat = settings.ReadBool("LogFile", "logChat", true);
                logNewRound = settings.ReadBool("LogFile", "logNewRound", true);
                logConnecting = settings.ReadBool("LogFile", "logConnecting", true);
                logDisconnects = settings.ReadBool("LogFile", "logDisconnects", true);
                logWarnings = settings.ReadBool("LogFile", "logWarningsToKickLog", true);
                kick = settings.ReadBool("Settings", "KickForSwearing", false);
                warn = settings.ReadBool("Settings", "WarnForSwearing", false);
                maxWarnings = settings.ReadInt("Settings", "maxWarnings", 1);
                kickSeverity2 = settings.ReadInt("Settings", "kickSeverity2", 5);
                kickSeverity1 = settings.ReadInt("Settings", "kickSeverity1", 5);
                diagnosticLogging = settings.ReadBool("Settings", "enableDiagnosticLogging", false);
                enableTips = settings.ReadBool("Settings", "enableTips", enableTips);
                welcomeMessage = settings.ReadString("Settings", "welcomeMessage", welcomeMessage);
                showWelcomeMessage = settings.ReadBool("Settings", "showWelcomeMessage", showWelcomeMessage);
                heuristicScanning = settings.ReadBool("Settings", "heuristicScanning", heuristicScanning);
                warningSound = settings.ReadString("Settings", "warningSound", "");
                kickSound = settings.ReadString("Settings", "kickSound", "");
                warningMessage = settings.ReadString("Settings", "warningMessage", warningMessage);
                showKickMessage = settings.ReadBool("Settings", "showKickMessage", showKickMessage);
                kickMessage = settings.ReadString("Settings", "kickMessage", kickMessage);
                welcomeMessageDelay = settings.ReadInt("Settings", "welcomeMessageDelay", 10);
                logDuplicatePlayerName = settings.ReadBool("Settings", "logDuplicatePlayerName",
                    logDuplicatePlayerName);
                kickForDuplicatePlayerName = settings.ReadBool("Settings", "kickForDuplicatePlayerName",
                    kickForDuplicatePlayerName);
                highlightViolations = settings.ReadBool("Settings", "highlightViolations", highlightViolations);
                enableKickLogAnalyser = settings.ReadBool("Settings", "enableKickLogAnalyser", enableKickLogAnalyser);
                warnForBinds = settings.ReadBool("Settings", "warnForBinds", warnForBinds);
                kickForBinds = settings.ReadBool("Settings", "kickForBinds", kickForBinds);
                maxBindWarningsBeforeKick = settings.ReadInt("Settings", "maxBindWarningsBeforeKick", 3);
                bindWarnDelay = settings.ReadInt("Settings", "bindWarnDelay", 5);
                autoStartDelay = settings.ReadInt("Settings", "autoStartDelay", 10);
                autoYourIP = settings.ReadBool("Settings", "autoYourIP", autoYourIP);
                minimizeToTray = settings.ReadBool("Settings", "minimizeToTray", minimizeToTray);
                allowDataTransfer = settings.ReadBool("Settings", "allowDataTransfer", true);
                bin = settings.ReadString("Settings", "bin", null);
                badWordsFile = settings.ReadString("Files", "badWordsFile", "banwords.txt");
                dictionaryFile = settings.ReadString("Files", "dictionaryFile", "dictionary.dic");
                bindsFile = settings.ReadString("Files", "bindsFile", "binds.txt");
                developerMode = settings.ReadBool("Settings", "developer", false);

                if (diagnosticLogging) logMessage(2, true, "Diagnostic Logging is ENABLED.");
                if (diagnosticLogging) logMessage(2, true, "This may have an effect on server performance!!");

                if (maxWarnings == 0 || maxWarnings > 5) {
                    maxWarnings = 1;
                }
                if (kickSeverity2 < 1) {
                    kickSeverity2 = 1;
                }
                if (kickSeverity1 < 1) {
                    kickSeverity1 = 1;
                }
                comboBoxAction.Items.Clear();
                comboBoxAction.Items.Add("kick " + kickSeverity1);
                comboBoxAction.Items.Add("kick " + kickSeverity2);
                comboBoxAction.Items.Add("ban");
                toolTip.Active = enableTips;
                chatWindow.Focus();

                if (kickForDuplicatePlayerName) {
                    if (pbucon != null) sendRcon(false, "pb_sv_dupnamegrace 1");
                } else {
                    if (pbucon != null) sendRcon(false, "pb_sv_dupnamegrace 0");
                }
                okToSwear = OkToSwear();
                if (okToSwear) panel8.BackColor = Color.Red;
                else panel8.BackColor = Color.Blue;
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: readXMLSettings");
            }
        }


        /// <summary>
        /// Removes every character outside the \w class (letters of any script, digits and
        /// underscore), so '7)' becomes '7'.
        /// </summary>
        private string stripString(string targetString) {
            return Regex.Replace(targetString, @"[^\w]", "");
        }

        /// <summary>
        /// Counts exact matches of one third-field value in naughtyList. takeAction compares the
        /// count with maxWarnings.
        /// </summary>
        private int occurencesOnNaughtyList(string guid) {
            try {
                int occurences = 0;
                foreach (string s in naughtyList) {
                    if (s == guid) {
                        occurences++;
                    }
                }
                return occurences;
            } catch {
                if (diagnosticLogging)
                    logMessage(2, true, ts + "Error: occurencesOnNaughtyList(" + guid + ")");
                return 0;
            }
        }

        /// <summary>
        /// Counts exact matches of one name in naughtyBindList. The bind logic compares the count
        /// with maxBindWarningsBeforeKick.
        /// </summary>
        private int occurencesOnNaughtyBindList(string plyr) {
            try {
                int occurences = 0;
                foreach (string s in naughtyBindList) {
                    if (s == plyr) {
                        occurences++;
                    }
                }
                return occurences;
            } catch {
                if (diagnosticLogging)
                    logMessage(2, true, ts + "Error: occurencesOnNaughtyBindList(" + plyr + ")");
                return 0;
            }
        }

        /// <summary>
        /// One-shot handler: it disables itself and then presses the start/stop button in code.
        /// After stopwatch_Tick has stopped a failed session, the caption reads 'Start Monitoring',
        /// so this tick starts monitoring again ten seconds later.
        /// </summary>
        private void restartTimer_Tick(object sender, EventArgs e) {
            try {
                restartTimer.Enabled = false;
                startMonitoringButton.Enabled = true;
                startMonitoringButton.BackColor = startMonitoringButton.Text == "Start Monitoring"
                    ? Color.FromArgb(0, 200, 0)
                    : Color.FromArgb(200, 0, 0);
                startMonitoringButton_Click(null, null);
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: restartTimer_Tick");
            }
        }

        /// <summary>
        /// Each ^0-^9 pair colours the text after it and is then deleted. x-- re-checks the same index,
        /// because the following text has shifted into it.
        /// </summary>
        private void decode(RichTextBox r, string s, bool lok) {
            try {
                r.ReadOnly = false;
                r.Text = s;
                for (int x = 0; x < r.Text.Length - 2; x++) {
                    switch (r.Text.Substring(x, 2)) {
                        case "^0":
                            r.Select(x + 2, r.Text.Length - x);
                            r.SelectionColor = Color.Black;
                            r.Select(x, 2);
                            r.SelectedText = "";
                            x--;
                            break;
                        case "^1":
                            r.Select(x + 2, r.Text.Length - x);
                            r.SelectionColor = Color.Red;
                            r.Select(x, 2);
                            r.SelectedText = "";
                            x--;
                            break;
                        case "^2":
                            r.Select(x + 2, r.Text.Length - x);
                            r.SelectionColor = Color.Green;
                            r.Select(x, 2);
                            r.SelectedText = "";
                            x--;
                            break;
                        case "^3":
                            r.Select(x + 2, r.Text.Length - x);
                            r.SelectionColor = Color.Yellow;
                            r.Select(x, 2);
                            r.SelectedText = "";
                            x--;
                            break;
                        case "^4":
                            r.Select(x + 2, r.Text.Length - x);
                            r.SelectionColor = Color.Blue;
                            r.Select(x, 2);
                            r.SelectedText = "";
                            x--;
                            break;
                        case "^5":
                            r.Select(x + 2, r.Text.Length - x);
                            r.SelectionColor = Color.Cyan;
                            r.Select(x, 2);
                            r.SelectedText = "";
                            x--;
                            break;
                        case "^6":
                            r.Select(x + 2, r.Text.Length - x);
                            r.SelectionColor = Color.DarkRed;
                            r.Select(x, 2);
                            r.SelectedText = "";
                            x--;
                            break;
                        case "^7":
                            r.Select(x + 2, r.Text.Length - x);
                            r.SelectionColor = Color.White;
                            r.Select(x, 2);
                            r.SelectedText = "";
                            x--;
                            break;
                        case "^8":
                            r.Select(x + 2, r.Text.Length - x);
                            r.SelectionColor = Color.Purple;
                            r.Select(x, 2);
                            r.SelectedText = "";
                            x--;
                            break;
                        case "^9":
                            r.Select(x + 2, r.Text.Length - x);
                            r.SelectionColor = Color.Silver;
                            r.Select(x, 2);
                            r.SelectedText = "";
                            x--;
                            break;
                    }
                }
                if (lok) {
                    r.ReadOnly = true;
                }
            } catch (Exception e) {
                logMessage(2, true, "Fatal Error: Unable to decode colour info from '" + s + "'\r\n" + e.Message);
            }
        }


        /// <summary>
        /// Appends one entry and a blank line to the instance's _kick.log. The entry holds the
        /// timestamp, the third field in brackets when non-empty, the cleaned name, the trimmed
        /// action plus 'ed' (' Warn' gives 'Warned'), and the reason. With a word, the reason
        /// quotes the word and the whole phrase; with an empty word, the phrase is used as is.
        /// </summary>
        private void logWarnKick(string action, string timeStamp, string name, string word, string guid, string phrase) {
            try {
                var fs = new FileStream(Application.StartupPath + Path.DirectorySeparatorChar +
                                        instanceName + Path.DirectorySeparatorChar + instanceName + "_kick.log",
                    FileMode.Append,
                    FileAccess.Write,
                    FileShare.Read);

                string word2 = "saying '" + word + "' as part of their console message '" + phrase + "'";
                if (word == "") {
                    word2 = phrase;
                }
                if (guid != "") {
                    guid = "[" + guid + "]";
                }

                using (var m_streamWriter = new StreamWriter(fs)) {
                    m_streamWriter.WriteLine(timeStamp + " " +
                                             guid + " " +
                                             cleanup(name.Trim()) + " " +
                                             action.Trim() + "ed for " +
                                             word2 +
                                             "");
                    m_streamWriter.WriteLine("");
                }
                fs.Dispose();
            } catch (Exception e) {
                logMessage(2, true, "Fatal Error: Unable to log message to kick.log\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Records an admin action from doButton_Click_1 in _kick.log as 'name [third field]
        /// Manually action', with no timestamp.
        /// </summary>
        private void logManual(string name, string guid, string action) {
            try {
                var fs = new FileStream(Application.StartupPath + Path.DirectorySeparatorChar +
                                        instanceName + Path.DirectorySeparatorChar + instanceName + "_kick.log",
                    FileMode.Append,
                    FileAccess.Write,
                    FileShare.Read);

                using (var m_streamWriter = new StreamWriter(fs)) {
                    m_streamWriter.Write(name + " [" + guid + "] Manually " + action + "\r\n");
                }

                fs.Dispose();
            } catch (Exception e) {
                logMessage(2, true, "Fatal Error: Unable to log manual action to kick.log\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Rebuilds the player combo box from players. Each item shows 'slot - name', with an extra
        /// space after one-digit slots so names line up ('3  - a' and '12 - b'). Each item keeps
        /// the cleaned slot¬name¬third-field string as its value. The label, combos and action
        /// button are enabled only while the list is non-empty.
        /// </summary>
        private void doComboBox() {
            try {
                comboBoxPlayerList.Items.Clear();
                foreach (string p in players) {
                    string[] s = cleanPlayerData(p);
                    string sx = " - ";
                    if (s[0].Length == 1) sx = "  - ";
                    comboBoxPlayerList.Items.Add(new ComboBoxItem(s[0] + sx + s[1], s[0] + "¬" + s[1] + "¬" + s[2]));
                }
                comboBoxPlayerList.Refresh();
                comboBoxPlayerList.SelectedIndex = -1;
                comboBoxAction.Refresh();
                comboBoxAction.SelectedIndex = -1;
                if (players.Count == 1) label12.Text = players.Count + " player";
                else label12.Text = players.Count + " players";
                bool OK = players.Count > 0;
                comboBoxAction.Enabled = OK;
                comboBoxPlayerList.Enabled = OK;
                doButton.Enabled = OK;
                label12.Enabled = OK;
                label13.Enabled = OK;
                chatText.Focus();
            } catch (Exception ex) {
                logMessage(2, true, "Fatal Error: Unable to add player to combo box\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Requests a player list when allowed, then backs off. With no players, the next request
        /// comes in 30 seconds; otherwise the interval grows by 30 seconds up to five minutes, so
        /// 180000 ms becomes 210000, 240000, 270000 and then 300000. While requests are blocked,
        /// the tick returns without stopping the timer, so it retries every interval. plistSent
        /// marks the request as outstanding for pbuconTimer_Tick.
        /// </summary>
        private void playerListTimer_Tick(object sender, EventArgs e) {
            try {
                if (diagnosticLogging) logMessage(2, true, ts + "Diagnostic Info: PlayerListTimer Tick");
                if (!allowPBSVPLIST) return;
                if (diagnosticLogging) logMessage(2, true, ts + "Diagnostic Info: pb_sv_plist Sent");

                playerListTimer.Stop();
                sendRcon(false, "pb_sv_plist");
                if (players.Count == 0) playerListTimer.Interval = 30000;
                else playerListTimer.Interval += 30000;
                if (playerListTimer.Interval > 300000) playerListTimer.Interval = 300000;
                playerListTimer.Start();
                plistSent = true;
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: playerListTimer_Tick");
            }
        }

        private bool playerAlreadyInPlayerList(string p) {
            return players.Contains(p);
        }

        private bool playerAlreadyInPB_SV_PLIST(string p) {
            return pb_sv_plist.Contains(p);
        }

        /// <summary>
        /// Adds one player string after dropping any listed entry with the same slot. With
        /// duplicate-name handling on, an existing entry that contains the new name but not the new
        /// third field is a duplicate: it is logged, and when kicking is enabled the newcomer's
        /// slot is kicked and the newcomer is not added. The list is then sorted by slot and the
        /// combo box rebuilt.
        /// </summary>
        private void addPlayerToPlayerList(string p, bool newArrival) {
            try {
                string[] newPlayer = rawPlayerData(p);
                for (int i = 0; i < players.Count; i++) {
                    string[] s = rawPlayerData(players[i].ToString());
                    if (newPlayer[0] == s[0]) players.RemoveAt(i);
                }

                bool add = true;

                // Example: with '3¬abc¬X' listed, '5¬abc¬Y' is a duplicate, but '5¬abc¬X' is not.
                // Because the test uses containment, a new name 'abc' also matches a listed
                // 'abcd'.
                if (logDuplicatePlayerName || kickForDuplicatePlayerName) {
                    foreach (string s in players) {
                        if (!s.Contains(newPlayer[1]) || s.Contains(newPlayer[2])) {
                            continue;
                        }
                        if (logDuplicatePlayerName)
                            logMessage(1, true, "Duplicate Player Name '" + newPlayer[1] + "' Detected!!");

                        if (!kickForDuplicatePlayerName) {
                            continue;
                        }
                        sendRcon(false, "pb_sv_kick " + newPlayer[0] + " 1 Duplicate player name");
                        logWarnKick("Kick", ts, newPlayer[1], "", "", " duplicate player name");
                        kickCount++;
                        add = false;
                    }
                }

                if (!add) return;

                players.Add(p);
                // newArrivals now refers to the players list itself, not a copy, so clearing
                // either field clears both.
                if (newArrival) newArrivals = players;

                sortPlayerList();
                doComboBox();
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Diagnostic Info: error adding player to playerlist");
            }
        }

        /// <summary>
        /// Adds a row to the reply being collected and replaces an earlier row for the same slot,
        /// so only the latest row for a slot remains.
        /// </summary>
        private void addPlayerToPB_SV_PLIST(string p, bool newArrival) {
            try {
                string[] newPlayer = rawPlayerData(p);
                for (int i = 0; i < pb_sv_plist.Count; i++) {
                    string[] s = rawPlayerData(pb_sv_plist[i].ToString());
                    if (newPlayer[0] == s[0]) pb_sv_plist.RemoveAt(i);
                }
                pb_sv_plist.Add(p);
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Diagnostic Info: error adding player to pb_sv_plist");
            }
        }

        /// <summary>
        /// Removes the exact entry, then every entry whose text contains its third field, so
        /// entries for the same player under another slot or name also go. The backward loop keeps
        /// indexes valid during removal. newArrivals is then pointed at players, and the combo box
        /// is rebuilt.
        /// </summary>
        private void removePlayerFromPlayerList(string p) {
            try {
                players.Remove(p);
                string[] player = rawPlayerData(p);
                string guid = player[2];
                for (int i = players.Count - 1; i >= 0; i--) {
                    if (players[i].ToString().IndexOf(guid) > -1) players.Remove(players[i]);
                }
                newArrivals = players;
                doComboBox();
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: removePlayerFromPlayerList(" + p + ")");
            }
        }

        /// <summary>
        /// Orders players by numeric slot. Whenever two neighbours are out of order, they are
        /// swapped and the scan restarts from the beginning (i = -1 before the increment). [3, 1,
        /// 2] becomes [1, 3, 2] and then [1, 2, 3]. A non-numeric slot throws and leaves the list
        /// as far as it got.
        /// </summary>
        private void sortPlayerList() {
            try {
                for (int i = 0; i < players.Count - 1; i++) {
                    string[] j = rawPlayerData(players[i].ToString());
                    string[] k = rawPlayerData(players[i + 1].ToString());
                    if (Convert.ToInt32(j[0]) <= Convert.ToInt32(k[0])) continue;
                    object p = players[i];
                    players.RemoveAt(i);
                    players.Insert(i + 1, p);
                    i = -1;
                }
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: sortPlayerList");
            }
        }

        /// <summary>
        /// Splits a player string on '¬' without cleaning, so the name keeps its colour codes and
        /// matches the stored form.
        /// </summary>
        private string[] rawPlayerData(string plyr) {
            try {
                string[] tmp = plyr.Split(plyrDelimit);
                return tmp;
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: rawPlayerData(" + plyr + ")");
                return null;
            }
        }

        /// <summary>
        /// Removes colour codes from the whole string before splitting, giving the display form.
        /// </summary>
        private string[] cleanPlayerData(string plyr) {
            try {
                string[] tmp = cleanup(plyr).Split(plyrDelimit);
                return tmp;
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: cleanPlayerData(" + plyr + ")");
                return null;
            }
        }

        /// <summary>
        /// Builds a string of size uppercase letters: 26 times a value in [0, 1), plus 65, floored,
        /// gives a character code from 65 to 90.
        /// </summary>
        private string RandomString(int size) {
            try {
                var builder = new StringBuilder();
                for (int i = 0; i < size; i++) {
                    builder.Append(Convert.ToChar(Convert.ToInt32(Math.Floor(26*_random.NextDouble() + 65))));
                }
                return builder.ToString();
            } catch {
                if (diagnosticLogging)
                    logMessage(2, true, ts + "Error: RandomString(" + size + ")");
                return null;
            }
        }

        /// <summary>
        /// The existence test uses the path as given, which is relative to the current directory
        /// when not rooted. The player combines it with the executable's folder. Path.Combine
        /// returns a rooted path unchanged, so the two agree for absolute paths. SoundPlayer.Play
        /// returns without waiting for the sound to finish.
        /// </summary>
        private void playSound(string sound) {
            try {
                if (File.Exists(sound)) {
                    var ss =
                        new System.Media.SoundPlayer(Path.Combine(Application.StartupPath, sound));
                    ss.Play();
                } else {
                    logMessage(0, false, ts + " Unable to play kick sound '" + sound + "'");
                }
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: playSound(" + sound + ")");
            }
        }

        /// <summary>
        /// True when the text contains four dot-separated numbers from 0 to 255 between word
        /// boundaries, anywhere in the string. An empty string gives false, and null makes IsMatch
        /// throw, which the catch turns into false.
        /// </summary>
        private bool IsValidIP(string addr) {
            try {
                var r = new Regex(@"\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b");
                bool b = (addr != "") && r.IsMatch(addr, 0);
                return b;
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: IsValidIP(" + addr + ")");
                return false;
            }
        }

        /// <summary>
        /// Accepts 1024 to 65535. Convert.ToInt32 of a null string gives 0, so null is rejected,
        /// and non-numeric text throws into the catch and returns false.
        /// </summary>
        private bool IsValidPort(string port) {
            try {
                int a = Convert.ToInt32(port);
                return a > 1023 && a < 65536;
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: IsValidPort(" + port + ")");
                return false;
            }
        }

        /// <summary>
        /// All five connection settings must be present and well-formed. A null rcon password
        /// throws on Length and yields false.
        /// </summary>
        private bool IsReadyToMonitor() {
            try {
                return IsValidIP(serverIP) && IsValidIP(yourIP) && rconPassword.Length > 0 && IsValidPort(serverPort) &&
                       IsValidPort(yourPort);
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: IsReadyToMonitor");
                return false;
            }
        }

        /// <summary>
        /// Shows the modal settings dialog and re-reads the XML only when the dialog reports a
        /// change. The start button is disabled throughout and re-enabled only when
        /// IsReadyToMonitor passes. Otherwise a message box lists what to check, and the button
        /// stays disabled until a later pass succeeds. Here kickSeverity2 is raised to at least 5,
        /// and the combo box is rebuilt with the corrected values when settings changed.
        /// </summary>
        public void reloadXMLButton_Click(object sender, EventArgs e) {
            try {
                startMonitoringButton.Enabled = false;
                startMonitoringButton.BackColor = Color.Silver;
                var settings = new Server_Settings(instanceName, started, yourIP);
                settings.ShowDialog(this);
                if (settings.settingsHaveChanged) {
                    readXMLSettings(
                        new XMLWrapper(Application.StartupPath + Path.DirectorySeparatorChar + instanceName +
                                       Path.DirectorySeparatorChar + instanceName + ".xml"));
                }
                if (IsReadyToMonitor()) {
                    if (maxWarnings == 0 || maxWarnings > 5) {
                        maxWarnings = 1;
                    }
                    if (kickSeverity2 < 5) {
                        kickSeverity2 = 5;
                    }
                    if (kickSeverity1 < 1) {
                        kickSeverity1 = 1;
                    }
                    if (settings.settingsHaveChanged) {
                        comboBoxAction.Items.Clear();
                        comboBoxAction.Items.Add("kick " + kickSeverity1);
                        comboBoxAction.Items.Add("kick " + kickSeverity2);
                        comboBoxAction.Items.Add("ban");
                        toolTip.Active = enableTips;
                        logMessage(0, true, "XML Settings Updated");
                        logMessage(0, true, "XML Settings Activated");
                    }
                    startMonitoringButton.Enabled = true;
                    startMonitoringButton.BackColor = startMonitoringButton.Text == "Start Monitoring"
                        ? Color.FromArgb(0, 200, 0)
                        : Color.FromArgb(200, 0, 0);

                    startMonitoringButton.Enabled = true;
                } else {
                    MessageBox.Show("Please check your settings as it seems\r\n" +
                                    "one of the following bits of information may be missing... \r\nServer IP & Port\r\n" +
                                    "Your IP & Port\r\n" +
                                    "RCON Password");
                }
                settings.Close();
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: reloadXMLButton_Click");
            }
        }

        /// <summary>
        /// Joins the server IP, port, cleaned server name, website and game name with '%|%' and
        /// encodes the result with EncryptorDecryptor. It sends the result as a query parameter by
        /// navigating a new WebBrowser, which is never added to the form, to a fixed address.
        /// Failures are reported only with diagnostics.
        /// </summary>
        private void sendData() {
            try {
                string data =
                    EncryptorDecryptor.EncryptDecrypt(ip + "%|%" + port + "%|%" + cleanup(servername) + "%|%" +
                                                      website + "%|%" + gamename);
                var browser = new WebBrowser();
                browser.Navigate("http://www.stats-collector.example/data.php?data=" + data);
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: sendData");
            }
        }


        /// <summary>
        /// Splits &lt;"rule"&gt;&lt;"command"&gt;&lt;"action"&gt; into its three values. For
        /// &lt;"K"&gt;&lt;"c"&gt;&lt;"say x"&gt;, the first '&gt;&lt;' is at index 4, so the rule
        /// is the one character at index 2, 'K'. The remainder starts after '&gt;&lt;"', the
        /// command ends one character before the next '&gt;&lt;', and the action is what is left
        /// minus its last two characters. A malformed line returns null, and callers that index the
        /// result throw into their own catch.
        /// </summary>
        private string[] decodeBind(string s) {
            try {
                var bind = new string[3];
                int x = s.IndexOf("><");
                bind[0] = s.Substring(2, x - 3);
                s = s.Substring(x + 3);
                x = s.IndexOf("><");
                bind[1] = s.Substring(0, x - 1);
                s = s.Substring(x + 3);
                bind[2] = s.Substring(0, s.Length - 2);
                return bind;
            } catch {
                if (diagnosticLogging)
                    logMessage(2, true, ts + "Error: decodeBind(" + s + ")");
                return null;
            }
        }

        /// <summary>
        /// When immediate is true, the command is sent at once and the reply returned. Otherwise it
        /// is added to the message buffer and null is returned. Both paths use the ip and port
        /// parsed by the last start. On an exception the result is the string 'Error', which
        /// getServerDetails treats as a reply without the keys it looks for.
        /// </summary>
        public string sendRcon(bool immediate, string message) {
            try {
                string response = null;
                if (immediate) {
                    response = rconMessageBuffer.SendImmediateMessage(message, ip, port, rconPassword);
                    if (diagnosticLogging)
                        logMessage(2, true, ts + "Diagnostic Info: rcon '" + message + "' sent immediately.");
                } else {
                    rconMessageBuffer.AddMessageToBuffer(message, ip, port, rconPassword);
                    if (diagnosticLogging)
                        logMessage(2, true, ts + "Diagnostic Info: rcon '" + message + "' added to message buffer.");
                }
                return response;
            } catch {
                if (diagnosticLogging)
                    logMessage(2, true, ts + "Error: sendRcon(" + message + ")");
                return "Error";
            }
        }

        /// <summary>
        /// Searches for one bind command per tick, and only while at least one player is listed.
        /// </summary>
        private void bindTimer_Tick(object sender, EventArgs e) {
            try {
                if (players.Count > 0) sendCheckForNextBind();
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: bindTimer_Tick");
            }
        }

        /// <summary>
        /// Runs once a second as the session watchdog and status updater. It refreshes the swearing
        /// schedule and the status line, and counts seconds spent waiting for the challenge or
        /// without data. A progress dot is logged every fifth second of either count. More than 30
        /// seconds without the challenge, or more than 120 without data, stops monitoring through
        /// the button, and restartTimer starts it again ten seconds later.
        /// </summary>
        private void stopwatch_Tick(object sender, EventArgs e) {
            try {
                stopwatch.Stop();
                string[] s = getDateTime(startTime);

                okToSwear = OkToSwear();
                if (okToSwear) panel8.BackColor = Color.Red;
                else panel8.BackColor = Color.Blue;

                label10.Text = "Total Warnings " + warnCount + "             Total Kicks " + kickCount +
                               "             PBUCON Restarts " + pbuconRestarts + "             RunTime: " + s[0] +
                               "H " + s[1] + "M " + s[2] + "S ";
                label10.Refresh();
                chatText.Enabled = started;
                chatButton.Enabled = started;
                label9.Enabled = started;
                if (!started) checkStartedCounter++;
                if (started && !isData) dataCheckCounter++;
                if (!developerMode) {
                    if (started && dataCheckCounter%5 == 2) logMessage(0, logTick, ". ");

                    if (!started && checkStartedCounter%5 == 2) logMessage(0, logTick, ". ");
                    // Example: if the challenge never arrives, checkStartedCounter reaches 31
                    // after about 31 seconds. The session is then stopped, pbuconTimer halted and
                    // restartTimer enabled.
                    if (checkStartedCounter > 10 || dataCheckCounter > 60) {
                        if (checkStartedCounter > 90) {
                            logMessage(2, true, ts + "PBUCON Sync Failure detected");
                        }
                        // These list requests sit inside the outer test, so with data missing they
                        // go out at 80 and 100 silent seconds. The one at 60 goes out only when
                        // the challenge count is also above 10.
                        if (dataCheckCounter == 60 || dataCheckCounter == 80 || dataCheckCounter == 100)
                            sendRcon(false, "pb_sv_plist");
                        if (checkStartedCounter > 30 || dataCheckCounter > 120) {
                            logMessage(2, true, ts + "PBUCON Failure detected");
                            checkStartedCounter = 0;
                            stopwatch.Stop();
                            if (diagnosticLogging) {
                                logMessage(2, true,
                                    ts + "Diagnostic Info: checkStartedCounter = " + checkStartedCounter +
                                    "  dataCheckCounter = " +
                                    dataCheckCounter);
                            }
                            startMonitoringButton.BackColor = Color.Silver;
                            startMonitoringButton.Enabled = false;
                            startMonitoringButton.Refresh();
                            startMonitoringButton_Click(null, null);
                            pbuconTimer.Stop();
                            restartTimer.Enabled = true;
                            logMessage(0, true, "DranoTra restarting in 10 seconds");
                        }
                    }
                } else {
                    if (WindowState != FormWindowState.Minimized) {
                        DateTime da2 = DateTime.Now;
                        string ts2 = da2.ToString("[HH:mm:ss]",
                            DateTimeFormatInfo.InvariantInfo);
                        if (dataCheckCounter%5 == 2) logMessage(0, logTick, ". ");
                        if (dataCheckCounter%10 == 1) logMessage(0, logTick, ts2 + " ********** Developer Mode **********");
                    }
                }

                stopwatch.Start();
            } catch (Exception ex) {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: stopwatch_Tick");
                logError(ex);
            }
        }

        /// <summary>
        /// Ticks every second from construction, whether or not monitoring is running. When the
        /// hour equals one of the four random hours and both minute and second match, it sends the
        /// server details. Unless diagnostic logging is on, it also deletes the instance's
        /// pbucon.log.
        /// </summary>
        private void sendDataTicker_Tick(object sender, EventArgs e) {
            try {
                if (allowDataTransfer) {
                    DateTime da = DateTime.Now;
                    if (da.Hour == h1_rand || da.Hour == h2_rand || da.Hour == h3_rand || da.Hour == h4_rand) {
                        if (da.Minute == m_rand && da.Second == s_rand) {
                            sendData();
                            try {
                                if (
                                    File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + instanceName +
                                                Path.DirectorySeparatorChar +
                                                "pbucon.log") && !diagnosticLogging) {
                                    File.Delete(Application.StartupPath + Path.DirectorySeparatorChar + instanceName +
                                                Path.DirectorySeparatorChar + "pbucon.log");
                                }
                            } catch { }
                        }
                    }
                }
            } catch { }
        }

        /// <summary>
        /// Formats the time since dt as zero-padded hours, minutes and seconds, with whole days
        /// folded into the hours: 1 day, 2 h, 3 min, 4 s gives '26', '03', '04'. Past 99 hours, the
        /// hours have three digits.
        /// </summary>
        private string[] getDateTime(DateTime dt) {
            try {
                var r = new string[3];
                TimeSpan ts = DateTime.Now - dt;
                int a = ts.Hours;
                int b = ts.Days*24;
                string cl = (a + b).ToString();
                string il = ts.Minutes.ToString();
                string sl = ts.Seconds.ToString();
                if (cl.Length == 1) cl = "0" + cl;
                if (il.Length == 1) il = "0" + il;
                if (sl.Length == 1) sl = "0" + sl;
                r[0] = cl;
                r[1] = il;
                r[2] = sl;
                return r;
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: getDateTime(" + dt + ")");
                return null;
            }
        }

        /// <summary>
        /// The restart figure adds 1 because pbuconRestarts starts at -1, so the balloon shows the
        /// number of starts.
        /// </summary>
        private void trayIcon_Click(object sender, EventArgs e) {
            try {
                trayIcon.ShowBalloonTip(1000, cleanup(servername),
                    "> > >> Click To Close << < <\r\n\r\n" +
                    "Server:" + ip + ":" + port + "\r\n" +
                    "Players Being Monitored = " + players.Count + "\r\n" +
                    "Total Player Warnings = " + warnCount + "\r\n" +
                    "Total Player Kicks = " + kickCount + "\r\n" +
                    "PBUCON Restarts = " + (pbuconRestarts+1) + "\r\n\r\n" +
                    "> > >> Click To Close << < <", ToolTipIcon.Info);
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: trayIcon_Click");
            }
        }

        /// <summary>
        /// Draws each chatWindow line using the level at the same index in chatCounter. Level 1 is
        /// bold red on a yellow band when highlightViolations is on, level 2 is blue, and anything
        /// else is black in the list font. It depends on chatCounter holding the entry before the
        /// line is drawn, which logMessage and the trimming loop in pbuconTimer_Tick maintain.
        /// </summary>
        private void listBox_DrawItem(object sender, DrawItemEventArgs e) {
            try {
                if (sender != null && e != null) {
                    if (e.Index > -1) {
                        Brush brush = Brushes.Black;
                        Font font = e.Font;
                        if (e.Index > -1) {
                            if (highlightViolations) {
                                var fontbold = new Font("Courier New", 10, FontStyle.Bold);
                                if ((string) chatCounter.Items[e.Index] == "1") {
                                    brush = Brushes.Red;
                                    font = fontbold;
                                    using (Brush b = new SolidBrush(Color.Yellow)) {
                                        e.Graphics.FillRectangle(b,
                                            new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1,
                                                e.Bounds.Height - 1));
                                    }
                                }
                            }
                            if ((string) chatCounter.Items[e.Index] == "2") brush = Brushes.Blue;
                            if (e.Index > -1)
                                e.Graphics.DrawString(((ListBox) sender).Items[e.Index].ToString(), font, brush,
                                    e.Bounds, StringFormat.GenericDefault);
                        }
                    }
                }
            } catch (Exception error) {
                logMessage(2, true, ts + " Fatal Error: listbox_drawitem");
                logError(error);
            }
        }

        /// <summary>
        /// Applies the chosen admin action to the chosen player, whose value is 'slot¬name¬third
        /// field'. The value must be longer than ten characters and the action longer than two. A
        /// kick queues two commands, one by slot and one by the rcon-safe name. With no player
        /// selected, reading Value throws, the outer catch ignores it, and both selections are
        /// cleared as usual.
        /// </summary>
        private void doButton_Click_1(object sender, EventArgs e) {
            try {
                string s = ((ComboBoxItem) comboBoxPlayerList.SelectedItem).Value;
                string action = comboBoxAction.Text;
                string[] p = s.Split(plyrDelimit);
                string k;
                int i;
                string ki;
                try {
                    if (s.Length > 10 && action.Length > 2) {
                        if (action.Contains("ban")) {
                            // Ban is by guid part, with the name reduced by rconSafe and quoted.
                            k = "pb_sv_banguid " + p[2] + " \"" + rconSafe(p[1]) + "\" Admin decision";
                            logMessage(0, true, ts + " Attempted to ban " + p[1] + " from the server.");
                            sendRcon(false, k);

                            logManual(p[1], p[2], "Banned.");
                        }
                        if (action.Contains("kick")) {
                            // The action text is 'kick N' as built by readXMLSettings, so the text
                            // from index 4 is ' N'. int.Parse accepts the leading space.
                            i = int.Parse(action.Substring(4, action.Length - 4));
                            logMessage(0, true, ts + " Attempting to kick " + p[1] + " from the server.");
                            ki = "pb_sv_kick " + p[0] + " " + i;
                            sendRcon(false, ki);
                            ki = "pb_sv_kick " + rconSafe(p[1]) + " " + i;
                            sendRcon(false, ki);
                            logManual("Attempted to kick " + p[1], p[2], "for " + i + "minutes.");
                        }
                    } else {
                        logMessage(0, true, ts + " Action " + action + " on " + s + " **FAILED**");
                    }
                } catch (Exception x) {
                    logMessage(2, true, "Fatal Error: Unable to " + action + " " + s + " " + x.Message);
                }
            } catch { }
            comboBoxPlayerList.SelectedIndex = -1;
            comboBoxAction.SelectedIndex = -1;
            Refresh();
        }

        /// <summary>
        /// Queues the console text as an rcon say, logs it under 'console :' and clears the box.
        /// Empty text sends nothing.
        /// </summary>
        private void chatButton_Click(object sender, EventArgs e) {
            try {
                if (chatText.Text.Length <= 0) return;

                string s = "say " + chatText.Text;

                if (diagnosticLogging) {
                    logMessage(2, true,
                        ts + "Diagnostic Info: Diagnostic Info: sending chat " + ip + ":" + port + " pass=****" +
                        " cmd=" + s);
                }

                sendRcon(false, s);
                logMessage(0, true, "console : " + chatText.Text);
                chatText.Text = "";
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: chatButton_Click_1");
            }
        }

        private void trayIcon_DoubleClick(object sender, EventArgs e) { }

        private void Instance_FormClosing(object sender, FormClosingEventArgs e) {
            CloseForm();
        }

        /// <summary>
        /// isClosing is set before the parent is told through buttonStatus(0).
        /// </summary>
        private void Instance_FormClosed(object sender, FormClosedEventArgs e) {
            isClosing = true;
            ((DranoTra) MdiParent).buttonStatus(0);
        }

        /// <summary>
        /// Reads bin as a week of hourly flags at index day-of-week times 24 plus hour, with Sunday
        /// as day 0. A '1' means swearing is acted on at that hour; Monday at 14:00 reads index 38.
        /// A bin with no '1' allows swearing all week, and one with no '0' never does. A missing or
        /// empty bin means not allowed. A bin shorter than the index throws, which is logged and
        /// treated as not allowed.
        /// </summary>
        private bool OkToSwear() {
            try {
                if (!String.IsNullOrEmpty(bin)) {
                    if (bin.IndexOf("1") == -1)
                        return true; // no watershed
                    if (bin.IndexOf("0") == -1)
                        return false; // whole watershed
                    try {
                        // WATERSHED
                        DateTime da = DateTime.Now;
                        int x = ((int) da.DayOfWeek*24) + da.Hour;
                        if (bin[x].ToString() == "1")
                            return false; // Watershed
                        return true;
                    } catch {
                        logMessage(2, true, "Fatal Error: Watershed(okToSwear) Calculation Error");
                        return false;
                    }
                }
                return false;
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: okToSwear");
                return false;
            }
        }


        /// <summary>
        /// Toggles scroll lock. While canScroll is false, new lines no longer move the list to the
        /// bottom, and the icon shows the locked state.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e) {
            try {
                if (canScroll) {
                    canScroll = false;
                    pictureBox1.Image = Resources.scrollLocked;
                } else {
                    canScroll = true;
                    pictureBox1.Image = Resources.scrollUnLocked;
                }
            } catch {
                if (diagnosticLogging) logMessage(2, true, ts + "Error: pictureBox1_Click");
            }
            chatWindow.Focus();
        }

        /// <summary>
        /// With autoStart set, monitoring starts when the form is first shown, not in the
        /// constructor.
        /// </summary>
        private void Instance_Shown(object sender, EventArgs e) {
            if (autoStart)
            {
                startMonitoringButton_Click(null, null);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and timers. playerListTimer starts at 15 seconds until changed at
        /// run time, bindTimer runs every 60 seconds, stopwatch and sendDataTicker every second,
        /// and restartTimer after 10 seconds. pbuconTimer keeps the Timer default of 100 ms, and
        /// sendDataTicker is enabled from the start. chatWindow is OwnerDrawFixed with 16-pixel
        /// items, so listBox_DrawItem does all its drawing.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(Instance));
            this.playerListTimer = new System.Windows.Forms.Timer(this.components);
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel8 = new System.Windows.Forms.Panel();
            this.bindTimer = new System.Windows.Forms.Timer(this.components);
            this.stopwatch = new System.Windows.Forms.Timer(this.components);
            this.sendDataTicker = new System.Windows.Forms.Timer(this.components);
            this.pbuconTimer = new System.Windows.Forms.Timer(this.components);
            this.restartTimer = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.chatWindow = new System.Windows.Forms.ListBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.richServerDisplay = new System.Windows.Forms.RichTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.startMonitoringButton = new System.Windows.Forms.Button();
            this.loadWordListButton = new System.Windows.Forms.Button();
            this.viewLogButton = new System.Windows.Forms.Button();
            this.reloadXMLButton = new System.Windows.Forms.Button();
            this.viewKickLogButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.chatButton = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.comboBoxPlayerList = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxAction = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chatText = new System.Windows.Forms.TextBox();
            this.doButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // playerListTimer
            // 
            this.playerListTimer.Interval = 15000;
            this.playerListTimer.Tick += new System.EventHandler(this.playerListTimer_Tick);
            // 
            // trayIcon
            // 
            this.trayIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.trayIcon.Icon = ((System.Drawing.Icon) (resources.GetObject("trayIcon.Icon")));
            this.trayIcon.Visible = true;
            this.trayIcon.Click += new System.EventHandler(this.trayIcon_Click);
            // 
            // iconList
            // 
            this.iconList.ImageStream =
                ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("iconList.ImageStream")));
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconList.Images.SetKeyName(0, "0.ico");
            this.iconList.Images.SetKeyName(1, "1.ico");
            this.iconList.Images.SetKeyName(2, "2.ico");
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 10000;
            this.toolTip.BackColor = System.Drawing.Color.LightYellow;
            this.toolTip.ForeColor = System.Drawing.Color.Black;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.StripAmpersands = true;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Blue;
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel8.Location = new System.Drawing.Point(597, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(15, 15);
            this.panel8.TabIndex = 0;
            this.toolTip.SetToolTip(this.panel8, "Language Monitor : Blue = Enabled, Red = Disabled");
            // 
            // bindTimer
            // 
            this.bindTimer.Interval = 60000;
            this.bindTimer.Tick += new System.EventHandler(this.bindTimer_Tick);
            // 
            // stopwatch
            // 
            this.stopwatch.Interval = 1000;
            this.stopwatch.Tick += new System.EventHandler(this.stopwatch_Tick);
            // 
            // sendDataTicker
            // 
            this.sendDataTicker.Enabled = true;
            this.sendDataTicker.Interval = 1000;
            this.sendDataTicker.Tick += new System.EventHandler(this.sendDataTicker_Tick);
            // 
            // pbuconTimer
            // 
            this.pbuconTimer.Tick += new System.EventHandler(this.pbuconTimer_Tick);
            // 
            // restartTimer
            // 
            this.restartTimer.Interval = 10000;
            this.restartTimer.Tick += new System.EventHandler(this.restartTimer_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(612, 152);
            this.panel1.TabIndex = 79;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(477, 152);
            this.panel4.TabIndex = 87;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.chatWindow);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 17);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(477, 135);
            this.panel6.TabIndex = 90;
            // 
            // chatWindow
            // 
            this.chatWindow.BackColor = System.Drawing.Color.White;
            this.chatWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chatWindow.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.chatWindow.Font = new System.Drawing.Font("Courier New", 10F);
            this.chatWindow.ForeColor = System.Drawing.Color.Black;
            this.chatWindow.IntegralHeight = false;
            this.chatWindow.ItemHeight = 16;
            this.chatWindow.Location = new System.Drawing.Point(0, 0);
            this.chatWindow.Name = "chatWindow";
            this.chatWindow.ScrollAlwaysVisible = true;
            this.chatWindow.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.chatWindow.Size = new System.Drawing.Size(477, 135);
            this.chatWindow.TabIndex = 89;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.richServerDisplay);
            this.panel5.Controls.Add(this.pictureBox1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(477, 17);
            this.panel5.TabIndex = 89;
            // 
            // richServerDisplay
            // 
            this.richServerDisplay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richServerDisplay.Cursor = System.Windows.Forms.Cursors.Default;
            this.richServerDisplay.DetectUrls = false;
            this.richServerDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richServerDisplay.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.richServerDisplay.ForeColor = System.Drawing.Color.White;
            this.richServerDisplay.Location = new System.Drawing.Point(0, 0);
            this.richServerDisplay.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.richServerDisplay.Multiline = false;
            this.richServerDisplay.Name = "richServerDisplay";
            this.richServerDisplay.ReadOnly = true;
            this.richServerDisplay.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richServerDisplay.ShortcutsEnabled = false;
            this.richServerDisplay.Size = new System.Drawing.Size(461, 17);
            this.richServerDisplay.TabIndex = 88;
            this.richServerDisplay.Text = "";
            this.richServerDisplay.WordWrap = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox1.Image = ((System.Drawing.Image) (resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(461, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pictureBox1.Size = new System.Drawing.Size(16, 17);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 89;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.startMonitoringButton);
            this.panel3.Controls.Add(this.loadWordListButton);
            this.panel3.Controls.Add(this.viewLogButton);
            this.panel3.Controls.Add(this.reloadXMLButton);
            this.panel3.Controls.Add(this.viewKickLogButton);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(477, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(135, 152);
            this.panel3.TabIndex = 86;
            // 
            // startMonitoringButton
            // 
            this.startMonitoringButton.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))),
                ((int) (((byte) (200)))), ((int) (((byte) (0)))));
            this.startMonitoringButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.startMonitoringButton.Location = new System.Drawing.Point(5, 1);
            this.startMonitoringButton.Name = "startMonitoringButton";
            this.startMonitoringButton.Size = new System.Drawing.Size(126, 27);
            this.startMonitoringButton.TabIndex = 83;
            this.startMonitoringButton.Text = "Start Monitoring";
            this.startMonitoringButton.UseVisualStyleBackColor = false;
            this.startMonitoringButton.Click += new System.EventHandler(this.startMonitoringButton_Click);
            // 
            // loadWordListButton
            // 
            this.loadWordListButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.loadWordListButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.loadWordListButton.Location = new System.Drawing.Point(5, 63);
            this.loadWordListButton.Name = "loadWordListButton";
            this.loadWordListButton.Size = new System.Drawing.Size(126, 27);
            this.loadWordListButton.TabIndex = 85;
            this.loadWordListButton.Text = "Reload Words && Binds";
            this.loadWordListButton.UseVisualStyleBackColor = false;
            this.loadWordListButton.Click += new System.EventHandler(this.loadWordListButton_Click);
            // 
            // viewLogButton
            // 
            this.viewLogButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.viewLogButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.viewLogButton.Location = new System.Drawing.Point(5, 94);
            this.viewLogButton.Name = "viewLogButton";
            this.viewLogButton.Size = new System.Drawing.Size(126, 27);
            this.viewLogButton.TabIndex = 86;
            this.viewLogButton.Text = "View Chat Log";
            this.viewLogButton.UseVisualStyleBackColor = false;
            this.viewLogButton.Click += new System.EventHandler(this.viewLogButton_Click);
            // 
            // reloadXMLButton
            // 
            this.reloadXMLButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.reloadXMLButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.reloadXMLButton.Location = new System.Drawing.Point(5, 32);
            this.reloadXMLButton.Name = "reloadXMLButton";
            this.reloadXMLButton.Size = new System.Drawing.Size(126, 27);
            this.reloadXMLButton.TabIndex = 84;
            this.reloadXMLButton.Text = "Server Settings";
            this.reloadXMLButton.UseVisualStyleBackColor = false;
            this.reloadXMLButton.Click += new System.EventHandler(this.reloadXMLButton_Click);
            // 
            // viewKickLogButton
            // 
            this.viewKickLogButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.viewKickLogButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.viewKickLogButton.Location = new System.Drawing.Point(5, 125);
            this.viewKickLogButton.Name = "viewKickLogButton";
            this.viewKickLogButton.Size = new System.Drawing.Size(126, 27);
            this.viewKickLogButton.TabIndex = 87;
            this.viewKickLogButton.Text = "View Kick Log";
            this.viewKickLogButton.UseVisualStyleBackColor = false;
            this.viewKickLogButton.Click += new System.EventHandler(this.viewKickLogButton_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.panel7);
            this.panel2.Controls.Add(this.chatButton);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.comboBoxPlayerList);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.comboBoxAction);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.chatText);
            this.panel2.Controls.Add(this.doButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 152);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(612, 77);
            this.panel2.TabIndex = 80;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label10);
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 62);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(612, 15);
            this.panel7.TabIndex = 85;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Location = new System.Drawing.Point(0, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(597, 15);
            this.label10.TabIndex = 85;
            this.label10.Text =
                "Total Warnings 0             Total Kicks 0             PBUCON Restarts 0             Run" +
                "Time: 00H 00M 00S";
            // 
            // chatButton
            // 
            this.chatButton.Enabled = false;
            this.chatButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chatButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chatButton.Location = new System.Drawing.Point(482, 5);
            this.chatButton.Name = "chatButton";
            this.chatButton.Size = new System.Drawing.Size(126, 23);
            this.chatButton.TabIndex = 83;
            this.chatButton.Text = "<--       Send Chat";
            this.chatButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chatButton.UseVisualStyleBackColor = false;
            this.chatButton.Click += new System.EventHandler(this.chatButton_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Enabled = false;
            this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label12.Location = new System.Drawing.Point(16, 38);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(56, 13);
            this.label12.TabIndex = 81;
            this.label12.Text = "0 Player(s)";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxPlayerList
            // 
            this.comboBoxPlayerList.BackColor = System.Drawing.Color.White;
            this.comboBoxPlayerList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPlayerList.DropDownWidth = 280;
            this.comboBoxPlayerList.Enabled = false;
            this.comboBoxPlayerList.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.comboBoxPlayerList.Location = new System.Drawing.Point(76, 33);
            this.comboBoxPlayerList.MaxDropDownItems = 24;
            this.comboBoxPlayerList.Name = "comboBoxPlayerList";
            this.comboBoxPlayerList.Size = new System.Drawing.Size(212, 24);
            this.comboBoxPlayerList.TabIndex = 77;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Enabled = false;
            this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label13.Location = new System.Drawing.Point(328, 40);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(37, 13);
            this.label13.TabIndex = 82;
            this.label13.Text = "Action";
            // 
            // comboBoxAction
            // 
            this.comboBoxAction.BackColor = System.Drawing.Color.White;
            this.comboBoxAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAction.Enabled = false;
            this.comboBoxAction.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.comboBoxAction.Location = new System.Drawing.Point(371, 33);
            this.comboBoxAction.Name = "comboBoxAction";
            this.comboBoxAction.Size = new System.Drawing.Size(105, 24);
            this.comboBoxAction.TabIndex = 76;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Enabled = false;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(2, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(70, 13);
            this.label9.TabIndex = 80;
            this.label9.Text = "Console Chat";
            // 
            // chatText
            // 
            this.chatText.Enabled = false;
            this.chatText.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.chatText.Location = new System.Drawing.Point(76, 6);
            this.chatText.Name = "chatText";
            this.chatText.Size = new System.Drawing.Size(400, 22);
            this.chatText.TabIndex = 78;
            // 
            // doButton
            // 
            this.doButton.Enabled = false;
            this.doButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.doButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.doButton.Location = new System.Drawing.Point(482, 33);
            this.doButton.Name = "doButton";
            this.doButton.Size = new System.Drawing.Size(126, 23);
            this.doButton.TabIndex = 79;
            this.doButton.Text = "<--        Do Action";
            this.doButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.doButton.UseVisualStyleBackColor = false;
            this.doButton.Click += new System.EventHandler(this.doButton_Click_1);
            // 
            // Instance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 229);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(620, 256);
            this.Name = "Instance";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Shown += new System.EventHandler(this.Instance_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Instance_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Instance_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
