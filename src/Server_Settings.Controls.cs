/*
 * Declares every control of the server settings Form and a second set of plain fields that hold
 * the settings as bools, ints and strings, while nothing in these lines creates a control or
 * assigns a value. Until code in the class assigns them, each control reference is null and each
 * value field holds its default of false, 0 or null, so reading one early gives that default
 * rather than a saved setting. The settings reference is readonly and can therefore be set only
 * while an instance is being constructed.
 */
using System.Windows.Forms;

namespace DranoTra
{
    /// <summary>
    /// Summary description for Server_Settings.
    /// </summary>
    public partial class Server_Settings : System.Windows.Forms.Form
    {
        /// <summary>
        /// These fields are only references: a control appears on the form once it is added to a
        /// Controls collection, and the order of these declarations has no effect on layout, tab
        /// order or z-order.
        /// </summary>
        private System.Windows.Forms.Panel panelCenterWindow2;
        /// <summary>
        /// Enabled and Visible on a GroupBox carry over to every control placed inside it, so
        /// turning a group off greys out or hides all of its check boxes, text boxes and counters
        /// together.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxDuplicatePlayerNames;
        /// <summary>
        /// CheckBox.Checked is a plain bool, matching the bool value fields below; if ThreeState
        /// were turned on, the Indeterminate state would also read as Checked true.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxLogDuplicateNames;
        private System.Windows.Forms.CheckBox checkBoxKickForDuplicateNames;
        private System.Windows.Forms.GroupBox groupBoxLanguageViolations;
        /// <summary>
        /// NumericUpDown.Value is a decimal, while the int value fields such as
        /// language_Kick_Severity_1 are whole numbers, so copying needs an explicit cast that drops
        /// any fraction: (int)2.7m gives 2. Setting Value outside Minimum to Maximum, which default
        /// to 0 and 100, throws ArgumentOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownKickSeverity1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxLanguageWarnings;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown numericUpDownKickSeverity2;
        private System.Windows.Forms.TextBox textBoxWarningMessage;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox textBoxKickMessage;
        private System.Windows.Forms.TextBox textBoxWarningSound;
        private System.Windows.Forms.TextBox textBoxKickSound;
        private System.Windows.Forms.GroupBox groupBoxwelcomeMessages;
        private System.Windows.Forms.NumericUpDown numericUpDownWelcomeMessageDelay;
        private System.Windows.Forms.CheckBox checkBoxShowWelcomeMessage;
        private System.Windows.Forms.TextBox textBoxWelcomeMessage;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox groupBoxGeneralOptions;
        private System.Windows.Forms.CheckBox checkBoxEnableKickLogAnalyser;
        private System.Windows.Forms.CheckBox checkBoxHighlightViolations;
        private System.Windows.Forms.CheckBox checkBoxLogTick;
        private System.Windows.Forms.CheckBox checkBoxLogChat;
        private System.Windows.Forms.CheckBox checkBoxLogNewRound;
        private System.Windows.Forms.CheckBox checkBoxLogWelcome;
        private System.Windows.Forms.CheckBox checkBoxLogConnecting;
        private System.Windows.Forms.CheckBox checkBoxAutoUpdateYourIP;
        private System.Windows.Forms.CheckBox checkBoxLogWarningsToKickLog;
        private System.Windows.Forms.CheckBox checkBoxLogDisconnects;
        private System.Windows.Forms.CheckBox checkBoxHeuristicScanning;
        private System.Windows.Forms.CheckBox checkBoxEnableTips;
        private System.Windows.Forms.CheckBox checkBoxEnableDiagnosticLogging;
        private System.Windows.Forms.CheckBox checkBoxShowKickMessage;
        private System.Windows.Forms.GroupBox groupBoxKeyboardBinds;
        private System.Windows.Forms.Label viewBindsFileLabel;
        private System.Windows.Forms.Button viewBindsFile;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxWarningsBeforeBindsKick;
        private System.Windows.Forms.CheckBox checkBoxBindKick;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown numericUpDownBindWarnMessageDelay;
        private System.Windows.Forms.CheckBox checkBoxBindWarn;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button cancelSettings;
        private System.Windows.Forms.Button saveActivateSettings;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The server address and port and the local address and port are TextBoxes, and the string
        /// fields serverIP_value through yourPort_value also hold them as text, so a port stays a
        /// string such as "8080" until something parses it.
        /// </summary>
        private System.Windows.Forms.TextBox serverPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox rconPassword;
        private System.Windows.Forms.TextBox serverIP;
        private System.Windows.Forms.TextBox yourPort;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox yourIP;
        private System.Windows.Forms.CheckBox kickCheckBox;
        private System.Windows.Forms.CheckBox warnCheckBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// binds, banWords and dictionary are TextBoxes holding path text, and the
        /// bindsFileLocation, banWordsFileLocation and dictionaryFileLocation strings are plain
        /// paths as well; nothing in these declarations checks that a file exists at the path.
        /// </summary>
        private System.Windows.Forms.TextBox binds;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox banWords;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox dictionary;
        private System.Windows.Forms.Label label189;
        private System.Windows.Forms.Label label190;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label193;
        private System.Windows.Forms.Label label191;
        private System.Windows.Forms.Label label192;
        private System.Windows.Forms.Label label197;
        private System.Windows.Forms.Label label196;
        private System.Windows.Forms.Label label195;
        private System.Windows.Forms.Label label194;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label198;
        private System.Windows.Forms.Label label199;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label g1;
        private System.Windows.Forms.Label g2;
        private System.Windows.Forms.Label g3;
        private System.Windows.Forms.Label g4;
        private System.Windows.Forms.Label g168;
        private System.Windows.Forms.Label g5;
        private System.Windows.Forms.Label g167;
        private System.Windows.Forms.Label g6;
        private System.Windows.Forms.Label g166;
        private System.Windows.Forms.Label g7;
        private System.Windows.Forms.Label g165;
        private System.Windows.Forms.Label g8;
        private System.Windows.Forms.Label g164;
        private System.Windows.Forms.Label g9;
        private System.Windows.Forms.Label g163;
        private System.Windows.Forms.Label g10;
        private System.Windows.Forms.Label g162;
        private System.Windows.Forms.Label g11;
        private System.Windows.Forms.Label g161;
        private System.Windows.Forms.Label g12;
        private System.Windows.Forms.Label g160;
        private System.Windows.Forms.Label g13;
        private System.Windows.Forms.Label g159;
        private System.Windows.Forms.Label g14;
        private System.Windows.Forms.Label g158;
        private System.Windows.Forms.Label g15;
        private System.Windows.Forms.Label g157;
        private System.Windows.Forms.Label g16;
        private System.Windows.Forms.Label g156;
        private System.Windows.Forms.Label g17;
        private System.Windows.Forms.Label g155;
        private System.Windows.Forms.Label g18;
        private System.Windows.Forms.Label g154;
        private System.Windows.Forms.Label g19;
        private System.Windows.Forms.Label g153;
        private System.Windows.Forms.Label g20;
        private System.Windows.Forms.Label g152;
        private System.Windows.Forms.Label g21;
        private System.Windows.Forms.Label g151;
        private System.Windows.Forms.Label g22;
        private System.Windows.Forms.Label g150;
        private System.Windows.Forms.Label g23;
        private System.Windows.Forms.Label g149;
        private System.Windows.Forms.Label g24;
        private System.Windows.Forms.Label g148;
        private System.Windows.Forms.Label g25;
        private System.Windows.Forms.Label g147;
        private System.Windows.Forms.Label g26;
        private System.Windows.Forms.Label g146;
        private System.Windows.Forms.Label g27;
        private System.Windows.Forms.Label g145;
        private System.Windows.Forms.Label g28;
        private System.Windows.Forms.Label g144;
        private System.Windows.Forms.Label g29;
        private System.Windows.Forms.Label g143;
        private System.Windows.Forms.Label g30;
        private System.Windows.Forms.Label g142;
        private System.Windows.Forms.Label g31;
        private System.Windows.Forms.Label g141;
        private System.Windows.Forms.Label g32;
        private System.Windows.Forms.Label g140;
        private System.Windows.Forms.Label g33;
        private System.Windows.Forms.Label g139;
        private System.Windows.Forms.Label g34;
        private System.Windows.Forms.Label g138;
        private System.Windows.Forms.Label g35;
        private System.Windows.Forms.Label g137;
        private System.Windows.Forms.Label g36;
        private System.Windows.Forms.Label g136;
        private System.Windows.Forms.Label g37;
        private System.Windows.Forms.Label g135;
        private System.Windows.Forms.Label g38;
        private System.Windows.Forms.Label g134;
        private System.Windows.Forms.Label g39;
        private System.Windows.Forms.Label g133;
        private System.Windows.Forms.Label g40;
        private System.Windows.Forms.Label g132;
        private System.Windows.Forms.Label g41;
        private System.Windows.Forms.Label g131;
        private System.Windows.Forms.Label g42;
        private System.Windows.Forms.Label g130;
        private System.Windows.Forms.Label g43;
        private System.Windows.Forms.Label g129;
        private System.Windows.Forms.Label g44;
        private System.Windows.Forms.Label g128;
        private System.Windows.Forms.Label g45;
        private System.Windows.Forms.Label g127;
        private System.Windows.Forms.Label g46;
        private System.Windows.Forms.Label g126;
        private System.Windows.Forms.Label g47;
        private System.Windows.Forms.Label g125;
        private System.Windows.Forms.Label g48;
        private System.Windows.Forms.Label g124;
        private System.Windows.Forms.Label g49;
        private System.Windows.Forms.Label g123;
        private System.Windows.Forms.Label g50;
        private System.Windows.Forms.Label g122;
        private System.Windows.Forms.Label g51;
        private System.Windows.Forms.Label g121;
        private System.Windows.Forms.Label g52;
        private System.Windows.Forms.Label g120;
        private System.Windows.Forms.Label g53;
        private System.Windows.Forms.Label g119;
        private System.Windows.Forms.Label g54;
        private System.Windows.Forms.Label g118;
        private System.Windows.Forms.Label g55;
        private System.Windows.Forms.Label g117;
        private System.Windows.Forms.Label g56;
        private System.Windows.Forms.Label g116;
        private System.Windows.Forms.Label g57;
        private System.Windows.Forms.Label g115;
        private System.Windows.Forms.Label g58;
        private System.Windows.Forms.Label g114;
        private System.Windows.Forms.Label g59;
        private System.Windows.Forms.Label g113;
        private System.Windows.Forms.Label g60;
        private System.Windows.Forms.Label g112;
        private System.Windows.Forms.Label g61;
        private System.Windows.Forms.Label g111;
        private System.Windows.Forms.Label g62;
        private System.Windows.Forms.Label g110;
        private System.Windows.Forms.Label g63;
        private System.Windows.Forms.Label g109;
        private System.Windows.Forms.Label g64;
        private System.Windows.Forms.Label g108;
        private System.Windows.Forms.Label g65;
        private System.Windows.Forms.Label g107;
        private System.Windows.Forms.Label g66;
        private System.Windows.Forms.Label g106;
        private System.Windows.Forms.Label g67;
        private System.Windows.Forms.Label g105;
        private System.Windows.Forms.Label g68;
        private System.Windows.Forms.Label g104;
        private System.Windows.Forms.Label g69;
        private System.Windows.Forms.Label g103;
        private System.Windows.Forms.Label g70;
        private System.Windows.Forms.Label g102;
        private System.Windows.Forms.Label g71;
        private System.Windows.Forms.Label g101;
        private System.Windows.Forms.Label g72;
        private System.Windows.Forms.Label g100;
        private System.Windows.Forms.Label g73;
        private System.Windows.Forms.Label g99;
        private System.Windows.Forms.Label g74;
        private System.Windows.Forms.Label g98;
        private System.Windows.Forms.Label g75;
        private System.Windows.Forms.Label g97;
        private System.Windows.Forms.Label g76;
        private System.Windows.Forms.Label g96;
        private System.Windows.Forms.Label g77;
        private System.Windows.Forms.Label g95;
        private System.Windows.Forms.Label g78;
        private System.Windows.Forms.Label g94;
        private System.Windows.Forms.Label g79;
        private System.Windows.Forms.Label g93;
        private System.Windows.Forms.Label g80;
        private System.Windows.Forms.Label g92;
        private System.Windows.Forms.Label g81;
        private System.Windows.Forms.Label g91;
        private System.Windows.Forms.Label g82;
        private System.Windows.Forms.Label g90;
        private System.Windows.Forms.Label g83;
        private System.Windows.Forms.Label g89;
        private System.Windows.Forms.Label g84;
        private System.Windows.Forms.Label g88;
        private System.Windows.Forms.Label g85;
        private System.Windows.Forms.Label g87;
        private System.Windows.Forms.Label g86;
        /// <summary>
        /// Same decimal-to-int rule as the other NumericUpDown controls applies when its Value is
        /// stored in the int autostartdelay.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownAutoStartDelay;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// readonly fixes the reference once construction ends; the XMLWrapper object it points to
        /// can still be changed through it.
        /// </summary>
        private readonly XMLWrapper settings;

        // Values

        bool autostart;
        bool checkDictionary;
        /// <summary>
        /// Addresses and ports are stored as strings, not as IPAddress or int, so an empty or
        /// malformed entry is held as is and only fails where it is parsed.
        /// </summary>
        string serverIP_value;
        string serverPort_value;
        string RCONPassword_value;
        string yourIP_value;
        string yourPort_value;
        bool updateYourIP;
        bool fileKickLogAnalyserEnabled;
        bool fileLogTickEnabled;
        bool fileLogChatEnabled;
        bool fileLogDisconnectsEnabled;
        bool fileLogConnectingEnabled;
        bool fileLogNewRoundEnabled;
        bool fileLogWelcomeEnabled;
        bool fileKickLogAnalyserDEBUGLOG;
        /// <summary>
        /// maxConsoleLength, maxLanguageWarnings and maxKicksPerMinute are int limits that start at
        /// 0, so a zero seen before assignment is the default, not a loaded value.
        /// </summary>
        int maxConsoleLength;
        int maxLanguageWarnings;
        int maxKicksPerMinute;
        bool fileKickLogAnalyserHeuristicscan;
        bool bindsEnabled;
        /// <summary>
        /// This location string, like the other string fields, starts as null rather than empty, so
        /// calling a string method on it before assignment throws NullReferenceException.
        /// </summary>
        string bindsFileLocation;

        /// <summary>
        /// warnOn and kickOn are independent bools, so both, either or neither can be true at the
        /// same time.
        /// </summary>
        bool warnOn;
        bool kickOn;


        int autostartdelay;

        /// <summary>
        /// logDuplicateNames and kickForDuplicateNames are likewise independent; both true is a
        /// valid state.
        /// </summary>
        bool logDuplicateNames;
        bool kickForDuplicateNames;

        bool fileLogWarningsToKickMessageLog;
        bool fileKickLogAnalyserHighlight;
        bool fileEnableKickLogAnalyserTips;
        /// <summary>
        /// Two separate severity thresholds as ints; nothing here enforces an order between them,
        /// so severity 1 may hold a larger number than severity 2.
        /// </summary>
        int language_Kick_Severity_1;
        int language_Kick_Severity_2;

        bool bindsLogWarn;
        bool bindsKickOnExcessiveLogs;
        bool fileEnableServerSideWordFilter;
        string banWordsFileLocation;
        string dictionaryFileLocation;
        /// <summary>
        /// The unit is seconds per the name, so a value of 5 corresponds to 5000 where an API takes
        /// milliseconds, such as Timer.Interval.
        /// </summary>
        int welcomeMessageDelayInSeconds;


        // End of Values
    }
}
