/*
 * Edits the settings of one named server in a Windows form, backed by an XML file in a folder of
 * that name under StartupPath. The constructor loads the file into the public properties and then
 * copies the properties into the controls. Saving runs the reverse path: it checks the controls,
 * copies them into the properties, writes every property back and closes. Until a valid save the
 * properties keep the loaded values, and the public getters expose them along with the change
 * flags. While a server is running, the connection and file fields are disabled, so only the other
 * options can be changed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace DranoTra
{
    public partial class Server_Settings : Form
    {
        /// <summary>
        /// One Process instance owned by the form and reused by every click of the binds-file
        /// viewer, rather than created per click.
        /// </summary>
        private readonly Process plog = new Process();
        
        /// <summary>
        /// name picks both the window title and the folder and file of the XML settings. started
        /// locks the connection fields. A non-empty ip replaces the local IP read from the file.
        /// </summary>
        public Server_Settings(String name, bool started, string ip)
        {
            // Must come first, because ifStarted and the getWanIp call inside ReadXMLSettings both
            // touch controls that InitializeComponent creates.
            InitializeComponent();
            ifStarted(started);
            this.Text = name + " Server Settings";
            // Example: name "Alpha" on Windows gives StartupPath\Alpha\Alpha.xml.
            settings = new XMLWrapper(Application.StartupPath + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + name + ".xml");
            ReadXMLSettings(settings);
            // A null or empty ip keeps whatever ReadXMLSettings produced, which may be the stored
            // IP, the lookup result or "Failed".
            if(your_IP!=ip && !String.IsNullOrEmpty(ip))
                your_IP = ip; // this over-rides any ip grabbed when just loading the settings from the XML file
            UpdateXMLSettingsWindow();
            // Cleared after the controls are filled, so the form opens marked as unchanged.
            settingsChanged = false;
        }

        /// <summary>
        /// Set to true by grid_Click, and cleared in the constructor and on a successful save.
        /// </summary>
        public bool settingsChanged { get; private set; }
        /// <summary>
        /// Written only on a successful save, where it takes the value settingsChanged had at that
        /// moment.
        /// </summary>
        public bool settingsHaveChanged { get; private set; }
        //Server Settings
        public String server_IP { get; private set; }
        public String server_Port { get; private set; }
        public String rcon_Password { get; private set; }
        public String your_IP { get; private set; }
        public String your_Port { get; private set; }
        //Logging Settings
        public bool logTick { get; private set; }
        public bool logChat { get; private set; }
        public bool logNewRound { get; private set; }
        public bool logWelcome { get; private set; }
        public bool logConnecting { get; private set; }
        public bool logDisconnects { get; private set; }
        public bool logWarnings { get; private set; }
        //Kick/Ban/Warning/Diagnostic Settings
        public bool kick { get; private set; }
        public bool warn { get; private set; }
        public int maxWarnings { get; private set; }
        public int kickSeverity2 { get; private set; }
        public int kickSeverity1 { get; private set; }
        public bool diagnosticLogging { get; private set; }
        public bool enableTips { get; private set; }
        //Welcome Message Settings
        public string welcomeMessage { get; private set; }
        public bool showWelcomeMessage { get; private set; }
        //Heuristis Settings
        public bool heuristicScanning { get; private set; }
        //Warning/Kick Message Settings
        public string warningSound { get; private set; }
        public string kickSound { get; private set; }
        public string warningMessage { get; private set; }
        public bool showKickMessage { get; private set; }
        public string kickMessage { get; private set; }
        public int welcomeMessageDelay { get; private set; }
        //Warning/Kick Policy Settings
        public bool logDuplicatePlayerName { get; private set; }
        public bool kickForDuplicatePlayerName { get; private set; }
        public bool highlightViolations { get; private set; }
        public bool enableKickLogAnalyser { get; private set; }
        public bool warnForBinds { get; private set; }
        public bool kickForBinds { get; private set; }
        public int maxBindWarningsBeforeKick { get; private set; }
        public int bindWarnDelay { get; private set; }
        public bool autoYourIP { get; private set; }
        public bool minimizeToTray { get; private set; }
        //Data Transfer Settings
        public bool allowDataTransfer {get; private set;}

        public String badWordsFile { get; private set; }
        public String dictionaryFile { get; private set; }
        public String bindsFile { get; private set; }
        public int autoStartDelay { get; private set; }

        /// <summary>
        /// Passing true disables the connection, password and word, dictionary and binds file
        /// fields with their labels; passing false enables them again. All other options stay
        /// editable either way.
        /// </summary>
        private void ifStarted(bool started)
        {
            serverIP.Enabled = !started;
            yourIP.Enabled = !started;
            serverPort.Enabled = !started;
            yourPort.Enabled = !started;
            rconPassword.Enabled = !started;
            banWords.Enabled = !started;
            dictionary.Enabled = !started;
            binds.Enabled = !started;
            label1.Enabled = !started;
            label2.Enabled = !started;
            label3.Enabled = !started;
            label4.Enabled = !started;
            label5.Enabled = !started;
            label6.Enabled = !started;
            label8.Enabled = !started;
            label10.Enabled = !started;
        }

        /// <summary>
        /// Reads every key with a fallback for when it is absent. Many fallbacks are the property's
        /// own current value, which on the constructor's load is still the type default (false for
        /// bool, null for string), so those settings start off or null. Arguments are evaluated
        /// before each call, so getWanIp runs a network lookup on every load even when the file
        /// already holds an IP.
        /// </summary>
        private void ReadXMLSettings(XMLWrapper _settings)
        {
            server_IP = _settings.ReadString("GameServer","IP", null);
            server_Port = _settings.ReadString("GameServer","port", null);
            // The stored text passes through EncryptorDecryptor.EncryptDecrypt here, and
            // WriteXMLSettings applies the same call before storing it.
            rcon_Password = EncryptorDecryptor.EncryptDecrypt(_settings.ReadString("GameServer","rcon", null));
            your_IP = _settings.ReadString("LocalServer", "IP", getWanIp());
            your_Port = _settings.ReadString("LocalServer","port", null);
            logTick = _settings.ReadBool("LogFile", "logTick", true);
            logChat = _settings.ReadBool("LogFile", "logChat", true);
            logNewRound = _settings.ReadBool("LogFile", "logNewRound", true);
            logWelcome = _settings.ReadBool("LogFile", "logWelcome", true);
            logConnecting = _settings.ReadBool("LogFile", "logConnecting", true);
            logDisconnects = _settings.ReadBool("LogFile", "logDisconnects", true);
            logWarnings = _settings.ReadBool("LogFile", "logWarningsToKickLog", true);
            kick = _settings.ReadBool("Settings","KickForSwearing", false);
            warn = _settings.ReadBool("Settings", "WarnForSwearing", false);
            maxWarnings = _settings.ReadInt("Settings", "maxWarnings", 1);
            kickSeverity2 = _settings.ReadInt("Settings", "kickSeverity2", 5);
            kickSeverity1 = _settings.ReadInt("Settings", "kickSeverity1", 5);
            diagnosticLogging = _settings.ReadBool("Settings", "enableDiagnosticLogging", false);
            enableTips = _settings.ReadBool("Settings", "enableTips", enableTips);
            welcomeMessage = _settings.ReadString("Settings", "welcomeMessage", welcomeMessage);
            showWelcomeMessage = _settings.ReadBool("Settings", "showWelcomeMessage", showWelcomeMessage);
            heuristicScanning = _settings.ReadBool("Settings", "heuristicScanning", heuristicScanning);
            warningSound = _settings.ReadString("Settings", "warningSound", "");
            kickSound = _settings.ReadString("Settings", "kickSound", "");
            warningMessage = _settings.ReadString("Settings", "warningMessage", warningMessage);
            showKickMessage = _settings.ReadBool("Settings", "showKickMessage", showKickMessage);
            kickMessage = _settings.ReadString("Settings", "kickMessage", kickMessage);
            welcomeMessageDelay = _settings.ReadInt("Settings", "welcomeMessageDelay", 10);
            logDuplicatePlayerName = _settings.ReadBool("Settings", "logDuplicatePlayerName", logDuplicatePlayerName);
            kickForDuplicatePlayerName = _settings.ReadBool("Settings", "kickForDuplicatePlayerName", kickForDuplicatePlayerName);
            highlightViolations = _settings.ReadBool("Settings", "highlightViolations", highlightViolations);
            enableKickLogAnalyser = _settings.ReadBool("Settings", "enableKickLogAnalyser", enableKickLogAnalyser);
            warnForBinds = _settings.ReadBool("Settings", "warnForBinds", warnForBinds);
            kickForBinds = _settings.ReadBool("Settings", "kickForBinds", kickForBinds);
            maxBindWarningsBeforeKick = _settings.ReadInt("Settings", "maxBindWarningsBeforeKick", 3);
            bindWarnDelay = _settings.ReadInt("Settings", "bindWarnDelay", 5);
            autoStartDelay = _settings.ReadInt("Settings", "autoStartDelay", 10);
            autoYourIP = _settings.ReadBool("Settings", "autoYourIP", autoYourIP);
            minimizeToTray = _settings.ReadBool("Settings", "minimizeToTray", minimizeToTray);
            allowDataTransfer = _settings.ReadBool("Settings", "allowDataTransfer", true);
            // The "bin" string is handed to setGridBinary, and on save getGridBinary supplies it
            // again, so the grid squares go through the file under this one key.
            setGridBinary(_settings.ReadString("Settings","bin",null));
            badWordsFile = _settings.ReadString("Files", "badWordsFile", "banwords.txt");
            dictionaryFile = _settings.ReadString("Files", "dictionaryFile", "dictionary.dic");
            bindsFile = _settings.ReadString("Files", "bindsFile", "binds.txt");
        }

        /// <summary>
        /// NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside the control's
        /// Minimum to Maximum, so integers in the file must fit those ranges or loading fails here.
        /// minimizeToTray and allowDataTransfer have no control in this method or in
        /// UpdateXMLSettings, so they are written back exactly as they were read.
        /// </summary>
        private void UpdateXMLSettingsWindow()
        {
            serverIP.Text = server_IP;
            serverPort.Text = server_Port;
            yourIP.Text = your_IP;
            yourPort.Text = your_Port;
            rconPassword.Text = rcon_Password;
            kickCheckBox.Checked = kick;
            warnCheckBox.Checked = warn;
            checkBoxLogTick.Checked = logTick;
            checkBoxLogChat.Checked = logChat;
            checkBoxLogNewRound.Checked = logNewRound;
            checkBoxLogWelcome.Checked = logWelcome;
            checkBoxLogConnecting.Checked = logConnecting;
            checkBoxLogDisconnects.Checked = logDisconnects;
            checkBoxLogWarningsToKickLog.Checked = logWarnings;
            checkBoxHeuristicScanning.Checked = heuristicScanning;
            checkBoxEnableDiagnosticLogging.Checked = diagnosticLogging;
            checkBoxKickForDuplicateNames.Checked = kickForDuplicatePlayerName;
            checkBoxHighlightViolations.Checked = highlightViolations;
            checkBoxEnableKickLogAnalyser.Checked = enableKickLogAnalyser;
            checkBoxLogDuplicateNames.Checked = logDuplicatePlayerName;
            checkBoxEnableTips.Checked = enableTips;
            numericUpDownMaxLanguageWarnings.Value = maxWarnings;
            numericUpDownKickSeverity2.Value = kickSeverity2;
            numericUpDownKickSeverity1.Value = kickSeverity1;
            numericUpDownWelcomeMessageDelay.Value = welcomeMessageDelay;
            textBoxWelcomeMessage.Text = welcomeMessage;
            checkBoxShowWelcomeMessage.Checked = showWelcomeMessage;
            textBoxWarningSound.Text = warningSound;
            textBoxKickSound.Text = kickSound;
            textBoxWarningMessage.Text = warningMessage;
            checkBoxShowKickMessage.Checked = showKickMessage;
            textBoxKickMessage.Text = kickMessage;
            checkBoxBindWarn.Checked = warnForBinds;
            checkBoxBindKick.Checked = kickForBinds;
            checkBoxAutoUpdateYourIP.Checked = autoYourIP;
            numericUpDownMaxWarningsBeforeBindsKick.Value = maxBindWarningsBeforeKick;
            numericUpDownBindWarnMessageDelay.Value = bindWarnDelay;
            banWords.Text = badWordsFile;
            dictionary.Text = dictionaryFile;
            binds.Text = bindsFile;
            numericUpDownAutoStartDelay.Value = autoStartDelay;
        }

        /// <summary>
        /// Writes every key that ReadXMLSettings reads and calls Save once at the end.
        /// UpdateXMLSettings must run first; otherwise the loaded values are written back instead
        /// of the edits.
        /// </summary>
        private void WriteXMLSettings(XMLWrapper _settings)
        {

            _settings.WriteString("GameServer", "IP", server_IP);
            _settings.WriteString("GameServer", "port", server_Port);
            _settings.WriteString("GameServer", "rcon", EncryptorDecryptor.EncryptDecrypt(rcon_Password));
            _settings.WriteString("LocalServer", "IP", your_IP);
            _settings.WriteString("LocalServer", "port", your_Port);
            _settings.WriteBool("LogFile", "logTick", logTick);
            _settings.WriteBool("LogFile", "logChat", logChat);
            _settings.WriteBool("LogFile", "logNewRound", logNewRound);
            _settings.WriteBool("LogFile", "logWelcome", logWelcome);
            _settings.WriteBool("LogFile", "logConnecting", logConnecting);
            _settings.WriteBool("LogFile", "logDisconnects", logDisconnects);
            _settings.WriteBool("LogFile", "logWarningsToKickLog", logWarnings);
            _settings.WriteBool("Settings","KickForSwearing", kick);
            _settings.WriteBool("Settings", "WarnForSwearing", warn);
            _settings.WriteInt("Settings", "maxWarnings", maxWarnings);
            // Keys are written by name, so the order here differing from ReadXMLSettings has no
            // effect.
            _settings.WriteInt("Settings", "kickSeverity1", kickSeverity1);
            _settings.WriteInt("Settings", "kickSeverity2", kickSeverity2);
            _settings.WriteBool("Settings", "enableDiagnosticLogging", diagnosticLogging);
            _settings.WriteBool("Settings", "enableTips", enableTips);
            _settings.WriteString("Settings", "welcomeMessage", welcomeMessage);
            _settings.WriteBool("Settings", "showWelcomeMessage", showWelcomeMessage);
            _settings.WriteBool("Settings", "heuristicScanning", heuristicScanning);
            _settings.WriteString("Settings", "warningSound", warningSound);
            _settings.WriteString("Settings", "kickSound", kickSound);
            _settings.WriteString("Settings", "warningMessage", warningMessage);
            _settings.WriteBool("Settings", "showKickMessage", showKickMessage);
            _settings.WriteString("Settings", "kickMessage", kickMessage);
            _settings.WriteInt("Settings", "welcomeMessageDelay", welcomeMessageDelay);
            _settings.WriteBool("Settings", "logDuplicatePlayerName", logDuplicatePlayerName);
            _settings.WriteBool("Settings", "kickForDuplicatePlayerName", kickForDuplicatePlayerName);
            _settings.WriteBool("Settings", "highlightViolations", highlightViolations);
            _settings.WriteBool("Settings", "enableKickLogAnalyser", enableKickLogAnalyser);
            _settings.WriteBool("Settings", "warnForBinds", warnForBinds);
            _settings.WriteBool("Settings", "kickForBinds", kickForBinds);
            _settings.WriteInt("Settings", "maxBindWarningsBeforeKick", maxBindWarningsBeforeKick);
            _settings.WriteInt("Settings", "bindWarnDelay", bindWarnDelay);
            _settings.WriteInt("Settings", "autoStartDelay", autoStartDelay);
            _settings.WriteBool("Settings", "autoYourIP", autoYourIP);
            _settings.WriteBool("Settings", "minimizeToTray", minimizeToTray);
            _settings.WriteBool("Settings", "allowDataTransfer", allowDataTransfer);
            _settings.WriteString("Settings","bin",getGridBinary());
            _settings.WriteString("Files", "badWordsFile", badWordsFile);
            _settings.WriteString("Files", "dictionaryFile", dictionaryFile);
            _settings.WriteString("Files", "bindsFile", bindsFile);
            _settings.Save();
        }

        /// <summary>
        /// Copies controls into properties, the reverse of UpdateXMLSettingsWindow. The int casts
        /// truncate the spinners' decimal values. The password is kept as plain text and is
        /// transformed only when WriteXMLSettings stores it.
        /// </summary>
        private void UpdateXMLSettings()
        {
            server_IP = serverIP.Text;
            server_Port = serverPort.Text;
            your_IP = yourIP.Text;
            your_Port = yourPort.Text;
            rcon_Password = rconPassword.Text;
            kick = kickCheckBox.Checked;
            warn = warnCheckBox.Checked;
            logTick = checkBoxLogTick.Checked;
            logChat = checkBoxLogChat.Checked;
            logNewRound = checkBoxLogNewRound.Checked;
            logWelcome = checkBoxLogWelcome.Checked;
            logConnecting = checkBoxLogConnecting.Checked;
            logDisconnects = checkBoxLogDisconnects.Checked;
            logWarnings = checkBoxLogWarningsToKickLog.Checked;
            heuristicScanning = checkBoxHeuristicScanning.Checked;
            diagnosticLogging = checkBoxEnableDiagnosticLogging.Checked;
            kickForDuplicatePlayerName = checkBoxKickForDuplicateNames.Checked;
            highlightViolations = checkBoxHighlightViolations.Checked;
            enableKickLogAnalyser = checkBoxEnableKickLogAnalyser.Checked;
            logDuplicatePlayerName = checkBoxLogDuplicateNames.Checked;
            enableTips = checkBoxEnableTips.Checked;
            maxWarnings = (int)numericUpDownMaxLanguageWarnings.Value;
            kickSeverity2 = (int)numericUpDownKickSeverity2.Value;
            kickSeverity1 = (int)numericUpDownKickSeverity1.Value;
            welcomeMessageDelay = (int)numericUpDownWelcomeMessageDelay.Value;
            welcomeMessage = textBoxWelcomeMessage.Text;
            showWelcomeMessage = checkBoxShowWelcomeMessage.Checked;
            warningSound = textBoxWarningSound.Text;
            kickSound = textBoxKickSound.Text;
            warningMessage = textBoxWarningMessage.Text;
            showKickMessage = checkBoxShowKickMessage.Checked;
            kickMessage = textBoxKickMessage.Text;
            warnForBinds = checkBoxBindWarn.Checked;
            kickForBinds = checkBoxBindKick.Checked;
            autoYourIP = checkBoxAutoUpdateYourIP.Checked;
            maxBindWarningsBeforeKick = (int)numericUpDownMaxWarningsBeforeBindsKick.Value;
            bindWarnDelay = (int)numericUpDownBindWarnMessageDelay.Value;
            badWordsFile = banWords.Text;
            dictionaryFile = dictionary.Text;
            bindsFile = binds.Text;
            autoStartDelay = (int)numericUpDownAutoStartDelay.Value;
        }

        /// <summary>
        /// Closing without saving leaves the properties as they were loaded, and settingsChanged
        /// keeps whatever edits set it to.
        /// </summary>
        private void CancelSettings()
        {
            Close();
        }

        private void cancelSettings_Click(object sender, EventArgs e)
        {
            CancelSettings();
        }

        private void saveActivateSettings_Click(object sender, EventArgs e)
        {
            // The controls are checked before anything is copied, so an invalid form leaves the
            // properties and the file untouched and the window stays open.
            if (AllOK())
            {
                // Must run before the write, because WriteXMLSettings reads the properties, not
                // the controls.
                UpdateXMLSettings();
                WriteXMLSettings(settings);
                // settingsHaveChanged keeps the value of settingsChanged at save time, so callers
                // can still read it after the reset on the next line. Any edit of a text box,
                // check box, spinner or grid square sets settingsChanged.
                settingsHaveChanged = settingsChanged;
                settingsChanged = false;
                Close();
            }
            else
                MessageBox.Show("You need to enter valid information for... \r\nServer IP & Port\r\nWAN IP & Port\r\nRCON Password\r\nBefore you will be allowed to save your settings.", "ERROR!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Downloads text from an IP lookup service, decodes it as ASCII and returns it only if
        /// IPAddress.Parse accepts it. The parsed value is discarded, so the returned string is the
        /// raw downloaded text. Any failure, whether network or parse, gives the literal "Failed".
        /// The cursor is reset to an I-beam on both paths.
        /// </summary>
        private string getWanIp()
        {
            string ip=null;
            try
            {
                yourIP.Cursor = Cursors.WaitCursor;
                using (WebClient scraper = new WebClient ())
                    ip = System.Text.Encoding.ASCII.GetString(scraper.DownloadData("http://ip-lookup.example/ip.php"));
                IPAddress.Parse(ip); // test it's a valid IP
                yourIP.Cursor = Cursors.IBeam;
            }
            catch
            {
                yourIP.Cursor = Cursors.IBeam;
                return "Failed";
            }
            return ip;
        }

        /// <summary>
        /// A failed lookup puts "Failed" in the box, which AllOK then rejects through IsValidIP
        /// until a real address is entered.
        /// </summary>
        private void yourIP_DoubleClick(object sender, EventArgs e)
        {
            yourIP.Text=getWanIp();
        }

        /// <summary>
        /// Each double-click toggles masking, so the password can be read before saving and hidden
        /// again.
        /// </summary>
        private void rconPassword_DoubleClick(object sender, EventArgs e)
        {
            rconPassword.UseSystemPasswordChar = !rconPassword.UseSystemPasswordChar;
        }

        /// <summary>
        /// Checks the controls rather than the properties, because it runs before
        /// UpdateXMLSettings. The &amp;&amp; chain stops at the first failing check. A password of
        /// any non-zero length passes.
        /// </summary>
        private bool AllOK()
        {
            return IsValidIP(serverIP.Text) && IsValidIP(yourIP.Text) && rconPassword.Text.Length > 0 && IsValidPort(serverPort.Text) && IsValidPort(yourPort.Text);
        }

        private static bool IsValidIP(string addr)
        {
            Regex regex = new Regex(@"^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$");
            // An empty string is rejected explicitly before the regex runs. The whole text must be
            // four octets, each alternative accepting only 0 to 255.
            bool valid = (addr != "") && regex.IsMatch(addr);
            return valid;
        }

        /// <summary>
        /// Accepts only ports from 1024 to 65535. Example: "8080" passes and "80" fails the lower
        /// bound. "abc" throws FormatException and "99999999999" throws OverflowException, and both
        /// are caught and return false.
        /// </summary>
        private static bool IsValidPort(string port)
        {
            try
            {
                int p = Convert.ToInt32(port);
                return ((p > 1023) && (p < 65536));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Recomputes every dependent enable state from the current check states each time, so the
        /// result is the same whichever box raised the event. The language warning spinner and its
        /// label need both warn and kick checked, and the bind kick count likewise needs both bind
        /// warn and bind kick.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Enable/disable WelcomeMessage stuff
            textBoxWelcomeMessage.Enabled = checkBoxShowWelcomeMessage.Checked;
            label24.Enabled = checkBoxShowWelcomeMessage.Checked;
            numericUpDownWelcomeMessageDelay.Enabled = checkBoxShowWelcomeMessage.Checked;
            label19.Enabled = checkBoxShowWelcomeMessage.Checked;
            // Enable/Diable Bind stuff
            numericUpDownBindWarnMessageDelay.Enabled = checkBoxBindWarn.Checked;
            label30.Enabled = checkBoxBindWarn.Checked;
            numericUpDownMaxWarningsBeforeBindsKick.Enabled = checkBoxBindWarn.Checked && checkBoxBindKick.Checked;
            label28.Enabled = checkBoxBindWarn.Checked && checkBoxBindKick.Checked;
            // Enable disable the rest of them
            textBoxWarningMessage.Enabled = warnCheckBox.Checked;
            textBoxWarningSound.Enabled = warnCheckBox.Checked;
            label20.Enabled = warnCheckBox.Checked;
            label17.Enabled = warnCheckBox.Checked;
            numericUpDownMaxLanguageWarnings.Enabled = kickCheckBox.Checked && warnCheckBox.Checked;
            numericUpDownKickSeverity1.Enabled = kickCheckBox.Checked;
            numericUpDownKickSeverity2.Enabled = kickCheckBox.Checked;
            textBoxKickMessage.Enabled = kickCheckBox.Checked;
            textBoxKickSound.Enabled = kickCheckBox.Checked;
            label18.Enabled = kickCheckBox.Checked && warnCheckBox.Checked;
            label22.Enabled = kickCheckBox.Checked;
            label29.Enabled = kickCheckBox.Checked;
            label23.Enabled = kickCheckBox.Checked;
            label21.Enabled = kickCheckBox.Checked;
            // highlight diagnostic logging flag
            if (checkBoxEnableDiagnosticLogging.Checked)
            {
                checkBoxEnableDiagnosticLogging.ForeColor = Color.Red;
                checkBoxEnableDiagnosticLogging.BackColor = Color.Yellow;
            }
            else
            {
                checkBoxEnableDiagnosticLogging.ForeColor = Color.Black;
                checkBoxEnableDiagnosticLogging.BackColor = System.Drawing.SystemColors.Control;
            }
        }

        private void viewBindsFile_Click(object sender, EventArgs e)
        {
            // The same Process instance is reused on each click. The file is the one the Binds
            // field names, under StartupPath as the monitor reads it.
            plog.EnableRaisingEvents = false;
            // With EnableRaisingEvents off, no Exited event is raised when notepad closes. Each
            // click starts a separate notepad.
            plog.StartInfo.FileName = "notepad";
            plog.StartInfo.Arguments = Application.StartupPath + Path.DirectorySeparatorChar + binds.Text;
            plog.Start();
        }

        // invert grid background colour - this is used as a layout template in the binds system
        private void grid_Click(object sender, EventArgs e)
        {
            // The sender must be a Label, or the cast throws. Blue becomes Red, and any other
            // colour, including a starting colour that is neither, becomes Blue, so two clicks on
            // a new square give Blue and then Red.
            Label gridSquare = (Label)sender;
            gridSquare.BackColor = gridSquare.BackColor == Color.Blue ? Color.Red : Color.Blue;
            settingsChanged = true;
        }

    }
}
