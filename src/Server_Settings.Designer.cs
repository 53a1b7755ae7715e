using System;
using System.Collections;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace DranoTra
{
	public partial class Server_Settings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelCenterWindow2 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.serverIP = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.serverPort = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.rconPassword = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.yourIP = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.yourPort = new System.Windows.Forms.TextBox();
			this.warnCheckBox = new System.Windows.Forms.CheckBox();
			this.kickCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.banWords = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.dictionary = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.binds = new System.Windows.Forms.TextBox();
			this.groupBoxLanguageViolations = new System.Windows.Forms.GroupBox();
			this.label18 = new System.Windows.Forms.Label();
			this.numericUpDownMaxLanguageWarnings = new System.Windows.Forms.NumericUpDown();
			this.label23 = new System.Windows.Forms.Label();
			this.numericUpDownKickSeverity1 = new System.Windows.Forms.NumericUpDown();
			this.label21 = new System.Windows.Forms.Label();
			this.numericUpDownKickSeverity2 = new System.Windows.Forms.NumericUpDown();
			this.checkBoxShowKickMessage = new System.Windows.Forms.CheckBox();
			this.label17 = new System.Windows.Forms.Label();
			this.textBoxWarningMessage = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.textBoxWarningSound = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.textBoxKickMessage = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.textBoxKickSound = new System.Windows.Forms.TextBox();
			this.groupBoxwelcomeMessages = new System.Windows.Forms.GroupBox();
			this.checkBoxShowWelcomeMessage = new System.Windows.Forms.CheckBox();
			this.label19 = new System.Windows.Forms.Label();
			this.numericUpDownWelcomeMessageDelay = new System.Windows.Forms.NumericUpDown();
			this.label24 = new System.Windows.Forms.Label();
			this.textBoxWelcomeMessage = new System.Windows.Forms.TextBox();
			this.groupBoxGeneralOptions = new System.Windows.Forms.GroupBox();
			this.checkBoxLogChat = new System.Windows.Forms.CheckBox();
			this.checkBoxLogConnecting = new System.Windows.Forms.CheckBox();
			this.checkBoxLogDisconnects = new System.Windows.Forms.CheckBox();
			this.checkBoxLogNewRound = new System.Windows.Forms.CheckBox();
			this.checkBoxLogWelcome = new System.Windows.Forms.CheckBox();
			this.checkBoxLogTick = new System.Windows.Forms.CheckBox();
			this.checkBoxLogWarningsToKickLog = new System.Windows.Forms.CheckBox();
			this.checkBoxHeuristicScanning = new System.Windows.Forms.CheckBox();
			this.checkBoxHighlightViolations = new System.Windows.Forms.CheckBox();
			this.checkBoxEnableKickLogAnalyser = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoUpdateYourIP = new System.Windows.Forms.CheckBox();
			this.checkBoxEnableTips = new System.Windows.Forms.CheckBox();
			this.checkBoxEnableDiagnosticLogging = new System.Windows.Forms.CheckBox();
			this.groupBoxDuplicatePlayerNames = new System.Windows.Forms.GroupBox();
			this.checkBoxLogDuplicateNames = new System.Windows.Forms.CheckBox();
			this.checkBoxKickForDuplicateNames = new System.Windows.Forms.CheckBox();
			this.groupBoxKeyboardBinds = new System.Windows.Forms.GroupBox();
			this.checkBoxBindWarn = new System.Windows.Forms.CheckBox();
			this.label30 = new System.Windows.Forms.Label();
			this.numericUpDownBindWarnMessageDelay = new System.Windows.Forms.NumericUpDown();
			this.checkBoxBindKick = new System.Windows.Forms.CheckBox();
			this.label28 = new System.Windows.Forms.Label();
			this.numericUpDownMaxWarningsBeforeBindsKick = new System.Windows.Forms.NumericUpDown();
			this.viewBindsFileLabel = new System.Windows.Forms.Label();
			this.viewBindsFile = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label190 = new System.Windows.Forms.Label();
			this.label189 = new System.Windows.Forms.Label();
			this.label198 = new System.Windows.Forms.Label();
			this.label199 = new System.Windows.Forms.Label();
			this.label191 = new System.Windows.Forms.Label();
			this.label192 = new System.Windows.Forms.Label();
			this.label193 = new System.Windows.Forms.Label();
			this.label194 = new System.Windows.Forms.Label();
			this.label195 = new System.Windows.Forms.Label();
			this.label196 = new System.Windows.Forms.Label();
			this.label197 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.numericUpDownAutoStartDelay = new System.Windows.Forms.NumericUpDown();
			this.saveActivateSettings = new System.Windows.Forms.Button();
			this.cancelSettings = new System.Windows.Forms.Button();
			this.panelCenterWindow2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBoxLanguageViolations.SuspendLayout();
			this.groupBoxwelcomeMessages.SuspendLayout();
			this.groupBoxGeneralOptions.SuspendLayout();
			this.groupBoxDuplicatePlayerNames.SuspendLayout();
			this.groupBoxKeyboardBinds.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLanguageWarnings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKickSeverity1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKickSeverity2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWelcomeMessageDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBindWarnMessageDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxWarningsBeforeBindsKick)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutoStartDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelCenterWindow2
			// 
			this.panelCenterWindow2.Controls.Add(this.groupBox1);
			this.panelCenterWindow2.Controls.Add(this.groupBox2);
			this.panelCenterWindow2.Controls.Add(this.groupBoxLanguageViolations);
			this.panelCenterWindow2.Controls.Add(this.groupBoxwelcomeMessages);
			this.panelCenterWindow2.Controls.Add(this.groupBoxGeneralOptions);
			this.panelCenterWindow2.Controls.Add(this.groupBoxDuplicatePlayerNames);
			this.panelCenterWindow2.Controls.Add(this.groupBoxKeyboardBinds);
			this.panelCenterWindow2.Controls.Add(this.groupBox3);
			this.panelCenterWindow2.Controls.Add(this.label12);
			this.panelCenterWindow2.Controls.Add(this.numericUpDownAutoStartDelay);
			this.panelCenterWindow2.Controls.Add(this.saveActivateSettings);
			this.panelCenterWindow2.Controls.Add(this.cancelSettings);
			this.panelCenterWindow2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCenterWindow2.Location = new System.Drawing.Point(0, 0);
			this.panelCenterWindow2.Name = "panelCenterWindow2";
			this.panelCenterWindow2.Size = new System.Drawing.Size(790, 600);
			this.panelCenterWindow2.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.serverIP);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.serverPort);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.rconPassword);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.yourIP);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.yourPort);
			this.groupBox1.Controls.Add(this.warnCheckBox);
			this.groupBox1.Controls.Add(this.kickCheckBox);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(390, 154);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Game Server Connection";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 22);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "Server IP";
			// 
			// serverIP
			// 
			this.serverIP.Location = new System.Drawing.Point(110, 19);
			this.serverIP.Name = "serverIP";
			this.serverIP.Size = new System.Drawing.Size(150, 20);
			this.serverIP.TabIndex = 1;
			this.serverIP.TextChanged += new System.EventHandler(this.settingChange);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 48);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "Server Port";
			// 
			// serverPort
			// 
			this.serverPort.Location = new System.Drawing.Point(110, 45);
			this.serverPort.Name = "serverPort";
			this.serverPort.Size = new System.Drawing.Size(70, 20);
			this.serverPort.TabIndex = 3;
			this.serverPort.TextChanged += new System.EventHandler(this.settingChange);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 74);
			this.label3.Name = "label3";
			this.label3.TabIndex = 4;
			this.label3.Text = "RCON Password";
			// 
			// rconPassword
			// 
			this.rconPassword.Location = new System.Drawing.Point(110, 71);
			this.rconPassword.Name = "rconPassword";
			this.rconPassword.Size = new System.Drawing.Size(150, 20);
			this.rconPassword.TabIndex = 5;
			this.rconPassword.UseSystemPasswordChar = true;
			this.rconPassword.DoubleClick += new System.EventHandler(this.rconPassword_DoubleClick);
			this.rconPassword.TextChanged += new System.EventHandler(this.settingChange);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(10, 100);
			this.label4.Name = "label4";
			this.label4.TabIndex = 6;
			this.label4.Text = "Your (WAN) IP";
			// 
			// yourIP
			// 
			this.yourIP.Location = new System.Drawing.Point(110, 97);
			this.yourIP.Name = "yourIP";
			this.yourIP.Size = new System.Drawing.Size(150, 20);
			this.yourIP.TabIndex = 7;
			this.yourIP.DoubleClick += new System.EventHandler(this.yourIP_DoubleClick);
			this.yourIP.TextChanged += new System.EventHandler(this.settingChange);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(10, 126);
			this.label5.Name = "label5";
			this.label5.TabIndex = 8;
			this.label5.Text = "Your Port";
			// 
			// yourPort
			// 
			this.yourPort.Location = new System.Drawing.Point(110, 123);
			this.yourPort.Name = "yourPort";
			this.yourPort.Size = new System.Drawing.Size(70, 20);
			this.yourPort.TabIndex = 9;
			this.yourPort.TextChanged += new System.EventHandler(this.settingChange);
			// 
			// warnCheckBox
			// 
			this.warnCheckBox.AutoSize = true;
			this.warnCheckBox.Location = new System.Drawing.Point(200, 47);
			this.warnCheckBox.Name = "warnCheckBox";
			this.warnCheckBox.TabIndex = 10;
			this.warnCheckBox.Text = "Warn for bad language";
			this.warnCheckBox.UseVisualStyleBackColor = true;
			this.warnCheckBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			this.warnCheckBox.Click += new System.EventHandler(this.settingClick);
			// 
			// kickCheckBox
			// 
			this.kickCheckBox.AutoSize = true;
			this.kickCheckBox.Location = new System.Drawing.Point(200, 125);
			this.kickCheckBox.Name = "kickCheckBox";
			this.kickCheckBox.TabIndex = 11;
			this.kickCheckBox.Text = "Kick for bad language";
			this.kickCheckBox.UseVisualStyleBackColor = true;
			this.kickCheckBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			this.kickCheckBox.Click += new System.EventHandler(this.settingClick);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.banWords);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.dictionary);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.binds);
			this.groupBox2.Location = new System.Drawing.Point(8, 166);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(390, 102);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Word List Files";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(10, 22);
			this.label6.Name = "label6";
			this.label6.TabIndex = 0;
			this.label6.Text = "Banned words";
			// 
			// banWords
			// 
			this.banWords.Location = new System.Drawing.Point(110, 19);
			this.banWords.Name = "banWords";
			this.banWords.Size = new System.Drawing.Size(270, 20);
			this.banWords.TabIndex = 1;
			this.banWords.TextChanged += new System.EventHandler(this.settingChange);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(10, 48);
			this.label8.Name = "label8";
			this.label8.TabIndex = 2;
			this.label8.Text = "Dictionary";
			// 
			// dictionary
			// 
			this.dictionary.Location = new System.Drawing.Point(110, 45);
			this.dictionary.Name = "dictionary";
			this.dictionary.Size = new System.Drawing.Size(270, 20);
			this.dictionary.TabIndex = 3;
			this.dictionary.TextChanged += new System.EventHandler(this.settingChange);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(10, 74);
			this.label10.Name = "label10";
			this.label10.TabIndex = 4;
			this.label10.Text = "Binds";
			// 
			// binds
			// 
			this.binds.Location = new System.Drawing.Point(110, 71);
			this.binds.Name = "binds";
			this.binds.Size = new System.Drawing.Size(270, 20);
			this.binds.TabIndex = 5;
			this.binds.TextChanged += new System.EventHandler(this.settingChange);
			// 
			// groupBoxLanguageViolations
			// 
			this.groupBoxLanguageViolations.Controls.Add(this.label18);
			this.groupBoxLanguageViolations.Controls.Add(this.numericUpDownMaxLanguageWarnings);
			this.groupBoxLanguageViolations.Controls.Add(this.label23);
			this.groupBoxLanguageViolations.Controls.Add(this.numericUpDownKickSeverity1);
			this.groupBoxLanguageViolations.Controls.Add(this.label21);
			this.groupBoxLanguageViolations.Controls.Add(this.numericUpDownKickSeverity2);
			this.groupBoxLanguageViolations.Controls.Add(this.checkBoxShowKickMessage);
			this.groupBoxLanguageViolations.Controls.Add(this.label17);
			this.groupBoxLanguageViolations.Controls.Add(this.textBoxWarningMessage);
			this.groupBoxLanguageViolations.Controls.Add(this.label20);
			this.groupBoxLanguageViolations.Controls.Add(this.textBoxWarningSound);
			this.groupBoxLanguageViolations.Controls.Add(this.label22);
			this.groupBoxLanguageViolations.Controls.Add(this.textBoxKickMessage);
			this.groupBoxLanguageViolations.Controls.Add(this.label29);
			this.groupBoxLanguageViolations.Controls.Add(this.textBoxKickSound);
			this.groupBoxLanguageViolations.Location = new System.Drawing.Point(8, 272);
			this.groupBoxLanguageViolations.Name = "groupBoxLanguageViolations";
			this.groupBoxLanguageViolations.Size = new System.Drawing.Size(390, 206);
			this.groupBoxLanguageViolations.TabIndex = 2;
			this.groupBoxLanguageViolations.TabStop = false;
			this.groupBoxLanguageViolations.Text = "Language Violations";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(10, 22);
			this.label18.Name = "label18";
			this.label18.TabIndex = 0;
			this.label18.Text = "Warnings before kick";
			// 
			// numericUpDownMaxLanguageWarnings
			// 
			this.numericUpDownMaxLanguageWarnings.Location = new System.Drawing.Point(160, 20);
			this.numericUpDownMaxLanguageWarnings.Maximum = new decimal(new int[] {5, 0, 0, 0});
			this.numericUpDownMaxLanguageWarnings.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownMaxLanguageWarnings.Name = "numericUpDownMaxLanguageWarnings";
			this.numericUpDownMaxLanguageWarnings.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownMaxLanguageWarnings.TabIndex = 1;
			this.numericUpDownMaxLanguageWarnings.Value = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownMaxLanguageWarnings.ValueChanged += new System.EventHandler(this.settingChange);
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(10, 48);
			this.label23.Name = "label23";
			this.label23.TabIndex = 2;
			this.label23.Text = "Kick minutes (severity 1)";
			// 
			// numericUpDownKickSeverity1
			// 
			this.numericUpDownKickSeverity1.Location = new System.Drawing.Point(160, 46);
			this.numericUpDownKickSeverity1.Maximum = new decimal(new int[] {9999, 0, 0, 0});
			this.numericUpDownKickSeverity1.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownKickSeverity1.Name = "numericUpDownKickSeverity1";
			this.numericUpDownKickSeverity1.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownKickSeverity1.TabIndex = 3;
			this.numericUpDownKickSeverity1.Value = new decimal(new int[] {5, 0, 0, 0});
			this.numericUpDownKickSeverity1.ValueChanged += new System.EventHandler(this.settingChange);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(10, 74);
			this.label21.Name = "label21";
			this.label21.TabIndex = 4;
			this.label21.Text = "Kick minutes (severity 2)";
			// 
			// numericUpDownKickSeverity2
			// 
			this.numericUpDownKickSeverity2.Location = new System.Drawing.Point(160, 72);
			this.numericUpDownKickSeverity2.Maximum = new decimal(new int[] {9999, 0, 0, 0});
			this.numericUpDownKickSeverity2.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownKickSeverity2.Name = "numericUpDownKickSeverity2";
			this.numericUpDownKickSeverity2.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownKickSeverity2.TabIndex = 5;
			this.numericUpDownKickSeverity2.Value = new decimal(new int[] {5, 0, 0, 0});
			this.numericUpDownKickSeverity2.ValueChanged += new System.EventHandler(this.settingChange);
			// 
			// checkBoxShowKickMessage
			// 
			this.checkBoxShowKickMessage.AutoSize = true;
			this.checkBoxShowKickMessage.Location = new System.Drawing.Point(230, 21);
			this.checkBoxShowKickMessage.Name = "checkBoxShowKickMessage";
			this.checkBoxShowKickMessage.TabIndex = 6;
			this.checkBoxShowKickMessage.Text = "Show kick message";
			this.checkBoxShowKickMessage.UseVisualStyleBackColor = true;
			this.checkBoxShowKickMessage.Click += new System.EventHandler(this.settingClick);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(10, 100);
			this.label17.Name = "label17";
			this.label17.TabIndex = 7;
			this.label17.Text = "Warning message";
			// 
			// textBoxWarningMessage
			// 
			this.textBoxWarningMessage.Location = new System.Drawing.Point(110, 97);
			this.textBoxWarningMessage.Name = "textBoxWarningMessage";
			this.textBoxWarningMessage.Size = new System.Drawing.Size(270, 20);
			this.textBoxWarningMessage.TabIndex = 8;
			this.textBoxWarningMessage.TextChanged += new System.EventHandler(this.settingChange);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(10, 126);
			this.label20.Name = "label20";
			this.label20.TabIndex = 9;
			this.label20.Text = "Warning sound";
			// 
			// textBoxWarningSound
			// 
			this.textBoxWarningSound.Location = new System.Drawing.Point(110, 123);
			this.textBoxWarningSound.Name = "textBoxWarningSound";
			this.textBoxWarningSound.Size = new System.Drawing.Size(270, 20);
			this.textBoxWarningSound.TabIndex = 10;
			this.textBoxWarningSound.TextChanged += new System.EventHandler(this.settingChange);
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(10, 152);
			this.label22.Name = "label22";
			this.label22.TabIndex = 11;
			this.label22.Text = "Kick message";
			// 
			// textBoxKickMessage
			// 
			this.textBoxKickMessage.Location = new System.Drawing.Point(110, 149);
			this.textBoxKickMessage.Name = "textBoxKickMessage";
			this.textBoxKickMessage.Size = new System.Drawing.Size(270, 20);
			this.textBoxKickMessage.TabIndex = 12;
			this.textBoxKickMessage.TextChanged += new System.EventHandler(this.settingChange);
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(10, 178);
			this.label29.Name = "label29";
			this.label29.TabIndex = 13;
			this.label29.Text = "Kick sound";
			// 
			// textBoxKickSound
			// 
			this.textBoxKickSound.Location = new System.Drawing.Point(110, 175);
			this.textBoxKickSound.Name = "textBoxKickSound";
			this.textBoxKickSound.Size = new System.Drawing.Size(270, 20);
			this.textBoxKickSound.TabIndex = 14;
			this.textBoxKickSound.TextChanged += new System.EventHandler(this.settingChange);
			// 
			// groupBoxwelcomeMessages
			// 
			this.groupBoxwelcomeMessages.Controls.Add(this.checkBoxShowWelcomeMessage);
			this.groupBoxwelcomeMessages.Controls.Add(this.label19);
			this.groupBoxwelcomeMessages.Controls.Add(this.numericUpDownWelcomeMessageDelay);
			this.groupBoxwelcomeMessages.Controls.Add(this.label24);
			this.groupBoxwelcomeMessages.Controls.Add(this.textBoxWelcomeMessage);
			this.groupBoxwelcomeMessages.Location = new System.Drawing.Point(8, 482);
			this.groupBoxwelcomeMessages.Name = "groupBoxwelcomeMessages";
			this.groupBoxwelcomeMessages.Size = new System.Drawing.Size(390, 78);
			this.groupBoxwelcomeMessages.TabIndex = 3;
			this.groupBoxwelcomeMessages.TabStop = false;
			this.groupBoxwelcomeMessages.Text = "Welcome Messages";
			// 
			// checkBoxShowWelcomeMessage
			// 
			this.checkBoxShowWelcomeMessage.AutoSize = true;
			this.checkBoxShowWelcomeMessage.Location = new System.Drawing.Point(10, 21);
			this.checkBoxShowWelcomeMessage.Name = "checkBoxShowWelcomeMessage";
			this.checkBoxShowWelcomeMessage.TabIndex = 0;
			this.checkBoxShowWelcomeMessage.Text = "Show welcome message";
			this.checkBoxShowWelcomeMessage.UseVisualStyleBackColor = true;
			this.checkBoxShowWelcomeMessage.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			this.checkBoxShowWelcomeMessage.Click += new System.EventHandler(this.settingClick);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(200, 22);
			this.label19.Name = "label19";
			this.label19.TabIndex = 1;
			this.label19.Text = "Delay (seconds)";
			// 
			// numericUpDownWelcomeMessageDelay
			// 
			this.numericUpDownWelcomeMessageDelay.Location = new System.Drawing.Point(310, 20);
			this.numericUpDownWelcomeMessageDelay.Maximum = new decimal(new int[] {3600, 0, 0, 0});
			this.numericUpDownWelcomeMessageDelay.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numericUpDownWelcomeMessageDelay.Name = "numericUpDownWelcomeMessageDelay";
			this.numericUpDownWelcomeMessageDelay.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownWelcomeMessageDelay.TabIndex = 2;
			this.numericUpDownWelcomeMessageDelay.Value = new decimal(new int[] {10, 0, 0, 0});
			this.numericUpDownWelcomeMessageDelay.ValueChanged += new System.EventHandler(this.settingChange);
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(10, 50);
			this.label24.Name = "label24";
			this.label24.TabIndex = 3;
			this.label24.Text = "Message";
			// 
			// textBoxWelcomeMessage
			// 
			this.textBoxWelcomeMessage.Location = new System.Drawing.Point(110, 47);
			this.textBoxWelcomeMessage.Name = "textBoxWelcomeMessage";
			this.textBoxWelcomeMessage.Size = new System.Drawing.Size(270, 20);
			this.textBoxWelcomeMessage.TabIndex = 4;
			this.textBoxWelcomeMessage.TextChanged += new System.EventHandler(this.settingChange);
			// 
			// groupBoxGeneralOptions
			// 
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxLogChat);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxLogConnecting);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxLogDisconnects);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxLogNewRound);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxLogWelcome);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxLogTick);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxLogWarningsToKickLog);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxHeuristicScanning);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxHighlightViolations);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxEnableKickLogAnalyser);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxAutoUpdateYourIP);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxEnableTips);
			this.groupBoxGeneralOptions.Controls.Add(this.checkBoxEnableDiagnosticLogging);
			this.groupBoxGeneralOptions.Location = new System.Drawing.Point(406, 8);
			this.groupBoxGeneralOptions.Name = "groupBoxGeneralOptions";
			this.groupBoxGeneralOptions.Size = new System.Drawing.Size(376, 170);
			this.groupBoxGeneralOptions.TabIndex = 4;
			this.groupBoxGeneralOptions.TabStop = false;
			this.groupBoxGeneralOptions.Text = "General Options";
			// 
			// checkBoxLogChat
			// 
			this.checkBoxLogChat.AutoSize = true;
			this.checkBoxLogChat.Location = new System.Drawing.Point(10, 20);
			this.checkBoxLogChat.Name = "checkBoxLogChat";
			this.checkBoxLogChat.TabIndex = 0;
			this.checkBoxLogChat.Text = "Log chat";
			this.checkBoxLogChat.UseVisualStyleBackColor = true;
			this.checkBoxLogChat.Click += new System.EventHandler(this.settingClick);
			// 
			// checkBoxLogConnecting
			// 
			this.checkBoxLogConnecting.AutoSize = true;
			this.checkBoxLogConnecting.Location = new System.Drawing.Point(10, 41);
			this.checkBoxLogConnecting.Name = "checkBoxLogConnecting";
			this.checkBoxLogConnecting.TabIndex = 1;
			this.checkBoxLogConnecting.Text = "Log connecting players";
			this.checkBoxLogConnecting.UseVisualStyleBackColor = true;
			this.checkBoxLogConnecting.Click += new System.EventHandler(this.settingClick);
			// 
			// checkBoxLogDisconnects
			// 
			this.checkBoxLogDisconnects.AutoSize = true;
			this.checkBoxLogDisconnects.Location = new System.Drawing.Point(10, 62);
			this.checkBoxLogDisconnects.Name = "checkBoxLogDisconnects";
			this.checkBoxLogDisconnects.TabIndex = 2;
			this.checkBoxLogDisconnects.Text = "Log disconnects";
			this.checkBoxLogDisconnects.UseVisualStyleBackColor = true;
			this.checkBoxLogDisconnects.Click += new System.EventHandler(this.settingClick);
			// 
			// checkBoxLogNewRound
			// 
			this.checkBoxLogNewRound.AutoSize = true;
			this.checkBoxLogNewRound.Location = new System.Drawing.Point(10, 83);
			this.checkBoxLogNewRound.Name = "checkBoxLogNewRound";
			this.checkBoxLogNewRound.TabIndex = 3;
			this.checkBoxLogNewRound.Text = "Log new rounds";
			this.checkBoxLogNewRound.UseVisualStyleBackColor = true;
			this.checkBoxLogNewRound.Click += new System.EventHandler(this.settingClick);
			// 
			// checkBoxLogWelcome
			// 
			this.checkBoxLogWelcome.AutoSize = true;
			this.checkBoxLogWelcome.Location = new System.Drawing.Point(10, 104);
			this.checkBoxLogWelcome.Name = "checkBoxLogWelcome";
			this.checkBoxLogWelcome.TabIndex = 4;
			this.checkBoxLogWelcome.Text = "Log welcome messages";
			this.checkBoxLogWelcome.UseVisualStyleBackColor = true;
			this.checkBoxLogWelcome.Click += new System.EventHandler(this.settingClick);
			// 
			// checkBoxLogTick
			// 
			this.checkBoxLogTick.AutoSize = true;
			this.checkBoxLogTick.Location = new System.Drawing.Point(10, 125);
			this.checkBoxLogTick.Name = "checkBoxLogTick";
			this.checkBoxLogTick.TabIndex = 5;
			this.checkBoxLogTick.Text = "Log ticks";
			this.checkBoxLogTick.UseVisualStyleBackColor = true;
			this.checkBoxLogTick.Click += new System.EventHandler(this.settingClick);
			// 
			// checkBoxLogWarningsToKickLog
			// 
			this.checkBoxLogWarningsToKickLog.AutoSize = true;
			this.checkBoxLogWarningsToKickLog.Location = new System.Drawing.Point(10, 146);
			this.checkBoxLogWarningsToKickLog.Name = "checkBoxLogWarningsToKickLog";
			this.checkBoxLogWarningsToKickLog.TabIndex = 6;
			this.checkBoxLogWarningsToKickLog.Text = "Log warnings to kick log";
			this.checkBoxLogWarningsToKickLog.UseVisualStyleBackColor = true;
			this.checkBoxLogWarningsToKickLog.Click += new System.EventHandler(this.settingClick);
			// 
			// checkBoxHeuristicScanning
			// 
			this.checkBoxHeuristicScanning.AutoSize = true;
			this.checkBoxHeuristicScanning.Location = new System.Drawing.Point(190, 20);
			this.checkBoxHeuristicScanning.Name = "checkBoxHeuristicScanning";
			this.checkBoxHeuristicScanning.TabIndex = 7;
			this.checkBoxHeuristicScanning.Text = "Heuristic scanning";
			this.checkBoxHeuristicScanning.UseVisualStyleBackColor = true;
			this.checkBoxHeuristicScanning.Click += new System.EventHandler(this.settingClick);
			// 
			// checkBoxHighlightViolations
			// 
			this.checkBoxHighlightViolations.AutoSize = true;
			this.checkBoxHighlightViolations.Location = new System.Drawing.Point(190, 41);
			this.checkBoxHighlightViolations.Name = "checkBoxHighlightViolations";
			this.checkBoxHighlightViolations.TabIndex = 8;
			this.checkBoxHighlightViolations.Text = "Highlight violations";
			this.checkBoxHighlightViolations.UseVisualStyleBackColor = true;
			this.checkBoxHighlightViolations.Click += new System.EventHandler(this.settingClick);
			// 
			// checkBoxEnableKickLogAnalyser
			// 
			this.checkBoxEnableKickLogAnalyser.AutoSize = true;
			this.checkBoxEnableKickLogAnalyser.Location = new System.Drawing.Point(190, 62);
			this.checkBoxEnableKickLogAnalyser.Name = "checkBoxEnableKickLogAnalyser";
			this.checkBoxEnableKickLogAnalyser.TabIndex = 9;
			this.checkBoxEnableKickLogAnalyser.Text = "Enable kick log analyser";
			this.checkBoxEnableKickLogAnalyser.UseVisualStyleBackColor = true;
			this.checkBoxEnableKickLogAnalyser.Click += new System.EventHandler(this.settingClick);
			// 
			// checkBoxAutoUpdateYourIP
			// 
			this.checkBoxAutoUpdateYourIP.AutoSize = true;
			this.checkBoxAutoUpdateYourIP.Location = new System.Drawing.Point(190, 83);
			this.checkBoxAutoUpdateYourIP.Name = "checkBoxAutoUpdateYourIP";
			this.checkBoxAutoUpdateYourIP.TabIndex = 10;
			this.checkBoxAutoUpdateYourIP.Text = "Auto update your IP";
			this.checkBoxAutoUpdateYourIP.UseVisualStyleBackColor = true;
			this.checkBoxAutoUpdateYourIP.Click += new System.EventHandler(this.settingClick);
			// 
			// checkBoxEnableTips
			// 
			this.checkBoxEnableTips.AutoSize = true;
			this.checkBoxEnableTips.Location = new System.Drawing.Point(190, 104);
			this.checkBoxEnableTips.Name = "checkBoxEnableTips";
			this.checkBoxEnableTips.TabIndex = 11;
			this.checkBoxEnableTips.Text = "Enable tips";
			this.checkBoxEnableTips.UseVisualStyleBackColor = true;
			this.checkBoxEnableTips.Click += new System.EventHandler(this.settingClick);
			// 
			// checkBoxEnableDiagnosticLogging
			// 
			this.checkBoxEnableDiagnosticLogging.AutoSize = true;
			this.checkBoxEnableDiagnosticLogging.Location = new System.Drawing.Point(190, 125);
			this.checkBoxEnableDiagnosticLogging.Name = "checkBoxEnableDiagnosticLogging";
			this.checkBoxEnableDiagnosticLogging.TabIndex = 12;
			this.checkBoxEnableDiagnosticLogging.Text = "Diagnostic logging";
			this.checkBoxEnableDiagnosticLogging.UseVisualStyleBackColor = true;
			this.checkBoxEnableDiagnosticLogging.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			this.checkBoxEnableDiagnosticLogging.Click += new System.EventHandler(this.settingClick);
			// 
			// groupBoxDuplicatePlayerNames
			// 
			this.groupBoxDuplicatePlayerNames.Controls.Add(this.checkBoxLogDuplicateNames);
			this.groupBoxDuplicatePlayerNames.Controls.Add(this.checkBoxKickForDuplicateNames);
			this.groupBoxDuplicatePlayerNames.Location = new System.Drawing.Point(406, 182);
			this.groupBoxDuplicatePlayerNames.Name = "groupBoxDuplicatePlayerNames";
			this.groupBoxDuplicatePlayerNames.Size = new System.Drawing.Size(376, 48);
			this.groupBoxDuplicatePlayerNames.TabIndex = 5;
			this.groupBoxDuplicatePlayerNames.TabStop = false;
			this.groupBoxDuplicatePlayerNames.Text = "Duplicate Player Names";
			// 
			// checkBoxLogDuplicateNames
			// 
			this.checkBoxLogDuplicateNames.AutoSize = true;
			this.checkBoxLogDuplicateNames.Location = new System.Drawing.Point(10, 20);
			this.checkBoxLogDuplicateNames.Name = "checkBoxLogDuplicateNames";
			this.checkBoxLogDuplicateNames.TabIndex = 0;
			this.checkBoxLogDuplicateNames.Text = "Log duplicate names";
			this.checkBoxLogDuplicateNames.UseVisualStyleBackColor = true;
			this.checkBoxLogDuplicateNames.Click += new System.EventHandler(this.settingClick);
			// 
			// checkBoxKickForDuplicateNames
			// 
			this.checkBoxKickForDuplicateNames.AutoSize = true;
			this.checkBoxKickForDuplicateNames.Location = new System.Drawing.Point(190, 20);
			this.checkBoxKickForDuplicateNames.Name = "checkBoxKickForDuplicateNames";
			this.checkBoxKickForDuplicateNames.TabIndex = 1;
			this.checkBoxKickForDuplicateNames.Text = "Kick for duplicate names";
			this.checkBoxKickForDuplicateNames.UseVisualStyleBackColor = true;
			this.checkBoxKickForDuplicateNames.Click += new System.EventHandler(this.settingClick);
			// 
			// groupBoxKeyboardBinds
			// 
			this.groupBoxKeyboardBinds.Controls.Add(this.checkBoxBindWarn);
			this.groupBoxKeyboardBinds.Controls.Add(this.label30);
			this.groupBoxKeyboardBinds.Controls.Add(this.numericUpDownBindWarnMessageDelay);
			this.groupBoxKeyboardBinds.Controls.Add(this.checkBoxBindKick);
			this.groupBoxKeyboardBinds.Controls.Add(this.label28);
			this.groupBoxKeyboardBinds.Controls.Add(this.numericUpDownMaxWarningsBeforeBindsKick);
			this.groupBoxKeyboardBinds.Controls.Add(this.viewBindsFileLabel);
			this.groupBoxKeyboardBinds.Controls.Add(this.viewBindsFile);
			this.groupBoxKeyboardBinds.Location = new System.Drawing.Point(406, 234);
			this.groupBoxKeyboardBinds.Name = "groupBoxKeyboardBinds";
			this.groupBoxKeyboardBinds.Size = new System.Drawing.Size(376, 102);
			this.groupBoxKeyboardBinds.TabIndex = 6;
			this.groupBoxKeyboardBinds.TabStop = false;
			this.groupBoxKeyboardBinds.Text = "Keyboard Binds";
			// 
			// checkBoxBindWarn
			// 
			this.checkBoxBindWarn.AutoSize = true;
			this.checkBoxBindWarn.Location = new System.Drawing.Point(10, 20);
			this.checkBoxBindWarn.Name = "checkBoxBindWarn";
			this.checkBoxBindWarn.TabIndex = 0;
			this.checkBoxBindWarn.Text = "Warn for illegal binds";
			this.checkBoxBindWarn.UseVisualStyleBackColor = true;
			this.checkBoxBindWarn.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			this.checkBoxBindWarn.Click += new System.EventHandler(this.settingClick);
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(180, 22);
			this.label30.Name = "label30";
			this.label30.TabIndex = 1;
			this.label30.Text = "Warning delay (seconds)";
			// 
			// numericUpDownBindWarnMessageDelay
			// 
			this.numericUpDownBindWarnMessageDelay.Location = new System.Drawing.Point(310, 20);
			this.numericUpDownBindWarnMessageDelay.Maximum = new decimal(new int[] {3600, 0, 0, 0});
			this.numericUpDownBindWarnMessageDelay.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numericUpDownBindWarnMessageDelay.Name = "numericUpDownBindWarnMessageDelay";
			this.numericUpDownBindWarnMessageDelay.Size = new System.Drawing.Size(55, 20);
			this.numericUpDownBindWarnMessageDelay.TabIndex = 2;
			this.numericUpDownBindWarnMessageDelay.Value = new decimal(new int[] {5, 0, 0, 0});
			this.numericUpDownBindWarnMessageDelay.ValueChanged += new System.EventHandler(this.settingChange);
			// 
			// checkBoxBindKick
			// 
			this.checkBoxBindKick.AutoSize = true;
			this.checkBoxBindKick.Location = new System.Drawing.Point(10, 46);
			this.checkBoxBindKick.Name = "checkBoxBindKick";
			this.checkBoxBindKick.TabIndex = 3;
			this.checkBoxBindKick.Text = "Kick for illegal binds";
			this.checkBoxBindKick.UseVisualStyleBackColor = true;
			this.checkBoxBindKick.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			this.checkBoxBindKick.Click += new System.EventHandler(this.settingClick);
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(180, 48);
			this.label28.Name = "label28";
			this.label28.TabIndex = 4;
			this.label28.Text = "Warnings before kick";
			// 
			// numericUpDownMaxWarningsBeforeBindsKick
			// 
			this.numericUpDownMaxWarningsBeforeBindsKick.Location = new System.Drawing.Point(310, 46);
			this.numericUpDownMaxWarningsBeforeBindsKick.Maximum = new decimal(new int[] {99, 0, 0, 0});
			this.numericUpDownMaxWarningsBeforeBindsKick.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownMaxWarningsBeforeBindsKick.Name = "numericUpDownMaxWarningsBeforeBindsKick";
			this.numericUpDownMaxWarningsBeforeBindsKick.Size = new System.Drawing.Size(55, 20);
			this.numericUpDownMaxWarningsBeforeBindsKick.TabIndex = 5;
			this.numericUpDownMaxWarningsBeforeBindsKick.Value = new decimal(new int[] {3, 0, 0, 0});
			this.numericUpDownMaxWarningsBeforeBindsKick.ValueChanged += new System.EventHandler(this.settingChange);
			// 
			// viewBindsFileLabel
			// 
			this.viewBindsFileLabel.AutoSize = true;
			this.viewBindsFileLabel.Location = new System.Drawing.Point(10, 76);
			this.viewBindsFileLabel.Name = "viewBindsFileLabel";
			this.viewBindsFileLabel.TabIndex = 6;
			this.viewBindsFileLabel.Text = "Keys and commands checked";
			// 
			// viewBindsFile
			// 
			this.viewBindsFile.Location = new System.Drawing.Point(230, 71);
			this.viewBindsFile.Name = "viewBindsFile";
			this.viewBindsFile.Size = new System.Drawing.Size(135, 23);
			this.viewBindsFile.TabIndex = 7;
			this.viewBindsFile.Text = "View Binds File";
			this.viewBindsFile.UseVisualStyleBackColor = true;
			this.viewBindsFile.Click += new System.EventHandler(this.viewBindsFile_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label190);
			this.groupBox3.Controls.Add(this.label189);
			this.groupBox3.Controls.Add(this.label198);
			this.groupBox3.Controls.Add(this.label199);
			this.groupBox3.Controls.Add(this.label191);
			this.groupBox3.Controls.Add(this.label192);
			this.groupBox3.Controls.Add(this.label193);
			this.groupBox3.Controls.Add(this.label194);
			this.groupBox3.Controls.Add(this.label195);
			this.groupBox3.Controls.Add(this.label196);
			this.groupBox3.Controls.Add(this.label197);
			this.groupBox3.Controls.Add(this.panel1);
			this.groupBox3.Controls.Add(this.pictureBox1);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.button1);
			this.groupBox3.Controls.Add(this.button3);
			this.groupBox3.Location = new System.Drawing.Point(406, 340);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(376, 216);
			this.groupBox3.TabIndex = 7;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Language Watershed";
			// 
			// label190
			// 
			this.label190.AutoSize = true;
			this.label190.Location = new System.Drawing.Point(10, 16);
			this.label190.Name = "label190";
			this.label190.TabIndex = 0;
			this.label190.Text = "Click a square to switch language monitoring for that hour";
			// 
			// label189
			// 
			this.label189.AutoSize = true;
			this.label189.Location = new System.Drawing.Point(10, 32);
			this.label189.Name = "label189";
			this.label189.TabIndex = 1;
			this.label189.Text = "Hour";
			// 
			// label198
			// 
			this.label198.AutoSize = true;
			this.label198.Location = new System.Drawing.Point(44, 32);
			this.label198.Name = "label198";
			this.label198.TabIndex = 2;
			this.label198.Text = "00:00";
			// 
			// label199
			// 
			this.label199.AutoSize = true;
			this.label199.Location = new System.Drawing.Point(322, 32);
			this.label199.Name = "label199";
			this.label199.TabIndex = 3;
			this.label199.Text = "23:00";
			// 
			// label191
			// 
			this.label191.AutoSize = true;
			this.label191.Location = new System.Drawing.Point(10, 49);
			this.label191.Name = "label191";
			this.label191.TabIndex = 4;
			this.label191.Text = "Sun";
			// 
			// label192
			// 
			this.label192.AutoSize = true;
			this.label192.Location = new System.Drawing.Point(10, 62);
			this.label192.Name = "label192";
			this.label192.TabIndex = 5;
			this.label192.Text = "Mon";
			// 
			// label193
			// 
			this.label193.AutoSize = true;
			this.label193.Location = new System.Drawing.Point(10, 75);
			this.label193.Name = "label193";
			this.label193.TabIndex = 6;
			this.label193.Text = "Tue";
			// 
			// label194
			// 
			this.label194.AutoSize = true;
			this.label194.Location = new System.Drawing.Point(10, 88);
			this.label194.Name = "label194";
			this.label194.TabIndex = 7;
			this.label194.Text = "Wed";
			// 
			// label195
			// 
			this.label195.AutoSize = true;
			this.label195.Location = new System.Drawing.Point(10, 101);
			this.label195.Name = "label195";
			this.label195.TabIndex = 8;
			this.label195.Text = "Thu";
			// 
			// label196
			// 
			this.label196.AutoSize = true;
			this.label196.Location = new System.Drawing.Point(10, 114);
			this.label196.Name = "label196";
			this.label196.TabIndex = 9;
			this.label196.Text = "Fri";
			// 
			// label197
			// 
			this.label197.AutoSize = true;
			this.label197.Location = new System.Drawing.Point(10, 127);
			this.label197.Name = "label197";
			this.label197.TabIndex = 10;
			this.label197.Text = "Sat";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Location = new System.Drawing.Point(44, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(313, 92);
			this.panel1.TabIndex = 11;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(10, 147);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(12, 12);
			this.pictureBox1.TabIndex = 12;
			this.pictureBox1.BackColor = System.Drawing.Color.Blue;
			this.pictureBox1.TabStop = false;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(28, 147);
			this.label7.Name = "label7";
			this.label7.TabIndex = 13;
			this.label7.Text = "Blue = language monitored";
			this.label7.ForeColor = System.Drawing.Color.Blue;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(28, 166);
			this.label9.Name = "label9";
			this.label9.TabIndex = 14;
			this.label9.Text = "Red = mild language tolerated";
			this.label9.ForeColor = System.Drawing.Color.Red;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(28, 185);
			this.label11.Name = "label11";
			this.label11.TabIndex = 15;
			this.label11.Text = "Severity 3 words are always acted on";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(290, 145);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 16;
			this.button1.Text = "All On";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.button1.Click += new System.EventHandler(this.settingClick);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(290, 174);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 23);
			this.button3.TabIndex = 17;
			this.button3.Text = "All Off";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			this.button3.Click += new System.EventHandler(this.settingClick);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(8, 570);
			this.label12.Name = "label12";
			this.label12.TabIndex = 8;
			this.label12.Text = "Autostart delay (seconds)";
			// 
			// numericUpDownAutoStartDelay
			// 
			this.numericUpDownAutoStartDelay.Location = new System.Drawing.Point(150, 568);
			this.numericUpDownAutoStartDelay.Maximum = new decimal(new int[] {3600, 0, 0, 0});
			this.numericUpDownAutoStartDelay.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numericUpDownAutoStartDelay.Name = "numericUpDownAutoStartDelay";
			this.numericUpDownAutoStartDelay.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownAutoStartDelay.TabIndex = 9;
			this.numericUpDownAutoStartDelay.Value = new decimal(new int[] {10, 0, 0, 0});
			this.numericUpDownAutoStartDelay.ValueChanged += new System.EventHandler(this.settingChange);
			// 
			// saveActivateSettings
			// 
			this.saveActivateSettings.Location = new System.Drawing.Point(550, 565);
			this.saveActivateSettings.Name = "saveActivateSettings";
			this.saveActivateSettings.Size = new System.Drawing.Size(110, 25);
			this.saveActivateSettings.TabIndex = 10;
			this.saveActivateSettings.Text = "Save && Activate";
			this.saveActivateSettings.UseVisualStyleBackColor = true;
			this.saveActivateSettings.Click += new System.EventHandler(this.saveActivateSettings_Click);
			// 
			// cancelSettings
			// 
			this.cancelSettings.Location = new System.Drawing.Point(672, 565);
			this.cancelSettings.Name = "cancelSettings";
			this.cancelSettings.Size = new System.Drawing.Size(110, 25);
			this.cancelSettings.TabIndex = 11;
			this.cancelSettings.Text = "Cancel";
			this.cancelSettings.UseVisualStyleBackColor = true;
			this.cancelSettings.Click += new System.EventHandler(this.cancelSettings_Click);
			// 
			// g1 - g168: one square per hour of the week, Sunday 00:00 first, 24 to a row
			// 
			System.Windows.Forms.Label[] gridSquares = new System.Windows.Forms.Label[] {
				this.g1 = new System.Windows.Forms.Label(), this.g2 = new System.Windows.Forms.Label(), this.g3 = new System.Windows.Forms.Label(), this.g4 = new System.Windows.Forms.Label(), this.g5 = new System.Windows.Forms.Label(), this.g6 = new System.Windows.Forms.Label(),
				this.g7 = new System.Windows.Forms.Label(), this.g8 = new System.Windows.Forms.Label(), this.g9 = new System.Windows.Forms.Label(), this.g10 = new System.Windows.Forms.Label(), this.g11 = new System.Windows.Forms.Label(), this.g12 = new System.Windows.Forms.Label(),
				this.g13 = new System.Windows.Forms.Label(), this.g14 = new System.Windows.Forms.Label(), this.g15 = new System.Windows.Forms.Label(), this.g16 = new System.Windows.Forms.Label(), this.g17 = new System.Windows.Forms.Label(), this.g18 = new System.Windows.Forms.Label(),
				this.g19 = new System.Windows.Forms.Label(), this.g20 = new System.Windows.Forms.Label(), this.g21 = new System.Windows.Forms.Label(), this.g22 = new System.Windows.Forms.Label(), this.g23 = new System.Windows.Forms.Label(), this.g24 = new System.Windows.Forms.Label(),
				this.g25 = new System.Windows.Forms.Label(), this.g26 = new System.Windows.Forms.Label(), this.g27 = new System.Windows.Forms.Label(), this.g28 = new System.Windows.Forms.Label(), this.g29 = new System.Windows.Forms.Label(), this.g30 = new System.Windows.Forms.Label(),
				this.g31 = new System.Windows.Forms.Label(), this.g32 = new System.Windows.Forms.Label(), this.g33 = new System.Windows.Forms.Label(), this.g34 = new System.Windows.Forms.Label(), this.g35 = new System.Windows.Forms.Label(), this.g36 = new System.Windows.Forms.Label(),
				this.g37 = new System.Windows.Forms.Label(), this.g38 = new System.Windows.Forms.Label(), this.g39 = new System.Windows.Forms.Label(), this.g40 = new System.Windows.Forms.Label(), this.g41 = new System.Windows.Forms.Label(), this.g42 = new System.Windows.Forms.Label(),
				this.g43 = new System.Windows.Forms.Label(), this.g44 = new System.Windows.Forms.Label(), this.g45 = new System.Windows.Forms.Label(), this.g46 = new System.Windows.Forms.Label(), this.g47 = new System.Windows.Forms.Label(), this.g48 = new System.Windows.Forms.Label(),
				this.g49 = new System.Windows.Forms.Label(), this.g50 = new System.Windows.Forms.Label(), this.g51 = new System.Windows.Forms.Label(), this.g52 = new System.Windows.Forms.Label(), this.g53 = new System.Windows.Forms.Label(), this.g54 = new System.Windows.Forms.Label(),
				this.g55 = new System.Windows.Forms.Label(), this.g56 = new System.Windows.Forms.Label(), this.g57 = new System.Windows.Forms.Label(), this.g58 = new System.Windows.Forms.Label(), this.g59 = new System.Windows.Forms.Label(), this.g60 = new System.Windows.Forms.Label(),
				this.g61 = new System.Windows.Forms.Label(), this.g62 = new System.Windows.Forms.Label(), this.g63 = new System.Windows.Forms.Label(), this.g64 = new System.Windows.Forms.Label(), this.g65 = new System.Windows.Forms.Label(), this.g66 = new System.Windows.Forms.Label(),
				this.g67 = new System.Windows.Forms.Label(), this.g68 = new System.Windows.Forms.Label(), this.g69 = new System.Windows.Forms.Label(), this.g70 = new System.Windows.Forms.Label(), this.g71 = new System.Windows.Forms.Label(), this.g72 = new System.Windows.Forms.Label(),
				this.g73 = new System.Windows.Forms.Label(), this.g74 = new System.Windows.Forms.Label(), this.g75 = new System.Windows.Forms.Label(), this.g76 = new System.Windows.Forms.Label(), this.g77 = new System.Windows.Forms.Label(), this.g78 = new System.Windows.Forms.Label(),
				this.g79 = new System.Windows.Forms.Label(), this.g80 = new System.Windows.Forms.Label(), this.g81 = new System.Windows.Forms.Label(), this.g82 = new System.Windows.Forms.Label(), this.g83 = new System.Windows.Forms.Label(), this.g84 = new System.Windows.Forms.Label(),
				this.g85 = new System.Windows.Forms.Label(), this.g86 = new System.Windows.Forms.Label(), this.g87 = new System.Windows.Forms.Label(), this.g88 = new System.Windows.Forms.Label(), this.g89 = new System.Windows.Forms.Label(), this.g90 = new System.Windows.Forms.Label(),
				this.g91 = new System.Windows.Forms.Label(), this.g92 = new System.Windows.Forms.Label(), this.g93 = new System.Windows.Forms.Label(), this.g94 = new System.Windows.Forms.Label(), this.g95 = new System.Windows.Forms.Label(), this.g96 = new System.Windows.Forms.Label(),
				this.g97 = new System.Windows.Forms.Label(), this.g98 = new System.Windows.Forms.Label(), this.g99 = new System.Windows.Forms.Label(), this.g100 = new System.Windows.Forms.Label(), this.g101 = new System.Windows.Forms.Label(), this.g102 = new System.Windows.Forms.Label(),
				this.g103 = new System.Windows.Forms.Label(), this.g104 = new System.Windows.Forms.Label(), this.g105 = new System.Windows.Forms.Label(), this.g106 = new System.Windows.Forms.Label(), this.g107 = new System.Windows.Forms.Label(), this.g108 = new System.Windows.Forms.Label(),
				this.g109 = new System.Windows.Forms.Label(), this.g110 = new System.Windows.Forms.Label(), this.g111 = new System.Windows.Forms.Label(), this.g112 = new System.Windows.Forms.Label(), this.g113 = new System.Windows.Forms.Label(), this.g114 = new System.Windows.Forms.Label(),
				this.g115 = new System.Windows.Forms.Label(), this.g116 = new System.Windows.Forms.Label(), this.g117 = new System.Windows.Forms.Label(), this.g118 = new System.Windows.Forms.Label(), this.g119 = new System.Windows.Forms.Label(), this.g120 = new System.Windows.Forms.Label(),
				this.g121 = new System.Windows.Forms.Label(), this.g122 = new System.Windows.Forms.Label(), this.g123 = new System.Windows.Forms.Label(), this.g124 = new System.Windows.Forms.Label(), this.g125 = new System.Windows.Forms.Label(), this.g126 = new System.Windows.Forms.Label(),
				this.g127 = new System.Windows.Forms.Label(), this.g128 = new System.Windows.Forms.Label(), this.g129 = new System.Windows.Forms.Label(), this.g130 = new System.Windows.Forms.Label(), this.g131 = new System.Windows.Forms.Label(), this.g132 = new System.Windows.Forms.Label(),
				this.g133 = new System.Windows.Forms.Label(), this.g134 = new System.Windows.Forms.Label(), this.g135 = new System.Windows.Forms.Label(), this.g136 = new System.Windows.Forms.Label(), this.g137 = new System.Windows.Forms.Label(), this.g138 = new System.Windows.Forms.Label(),
				this.g139 = new System.Windows.Forms.Label(), this.g140 = new System.Windows.Forms.Label(), this.g141 = new System.Windows.Forms.Label(), this.g142 = new System.Windows.Forms.Label(), this.g143 = new System.Windows.Forms.Label(), this.g144 = new System.Windows.Forms.Label(),
				this.g145 = new System.Windows.Forms.Label(), this.g146 = new System.Windows.Forms.Label(), this.g147 = new System.Windows.Forms.Label(), this.g148 = new System.Windows.Forms.Label(), this.g149 = new System.Windows.Forms.Label(), this.g150 = new System.Windows.Forms.Label(),
				this.g151 = new System.Windows.Forms.Label(), this.g152 = new System.Windows.Forms.Label(), this.g153 = new System.Windows.Forms.Label(), this.g154 = new System.Windows.Forms.Label(), this.g155 = new System.Windows.Forms.Label(), this.g156 = new System.Windows.Forms.Label(),
				this.g157 = new System.Windows.Forms.Label(), this.g158 = new System.Windows.Forms.Label(), this.g159 = new System.Windows.Forms.Label(), this.g160 = new System.Windows.Forms.Label(), this.g161 = new System.Windows.Forms.Label(), this.g162 = new System.Windows.Forms.Label(),
				this.g163 = new System.Windows.Forms.Label(), this.g164 = new System.Windows.Forms.Label(), this.g165 = new System.Windows.Forms.Label(), this.g166 = new System.Windows.Forms.Label(), this.g167 = new System.Windows.Forms.Label(), this.g168 = new System.Windows.Forms.Label()
			};
			for (int i = 0; i < gridSquares.Length; i++)
			{
				gridSquares[i].BackColor = System.Drawing.Color.Blue;
				gridSquares[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				gridSquares[i].Location = new System.Drawing.Point((i % 24) * 13, (i / 24) * 13);
				gridSquares[i].Name = "g" + (i + 1);
				gridSquares[i].Size = new System.Drawing.Size(12, 12);
				gridSquares[i].Click += new System.EventHandler(this.grid_Click);
				this.panel1.Controls.Add(gridSquares[i]);
			}
			// 
			// Server_Settings
			// 
			this.AcceptButton = this.saveActivateSettings;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(790, 600);
			this.Controls.Add(this.panelCenterWindow2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Server_Settings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Server Settings";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Server_Settings_FormClosing);
			this.panelCenterWindow2.ResumeLayout(false);
			this.panelCenterWindow2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBoxLanguageViolations.ResumeLayout(false);
			this.groupBoxLanguageViolations.PerformLayout();
			this.groupBoxwelcomeMessages.ResumeLayout(false);
			this.groupBoxwelcomeMessages.PerformLayout();
			this.groupBoxGeneralOptions.ResumeLayout(false);
			this.groupBoxGeneralOptions.PerformLayout();
			this.groupBoxDuplicatePlayerNames.ResumeLayout(false);
			this.groupBoxDuplicatePlayerNames.PerformLayout();
			this.groupBoxKeyboardBinds.ResumeLayout(false);
			this.groupBoxKeyboardBinds.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLanguageWarnings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKickSeverity1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKickSeverity2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWelcomeMessageDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBindWarnMessageDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxWarningsBeforeBindsKick)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutoStartDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}

		private string getGridBinary()
		{
			string[] array = new string[168];
			array[0] = "1";
			array[1] = "1";
			array[2] = "1";
			array[3] = "1";
			array[4] = "1";
			array[5] = "1";
			array[6] = "1";
			array[7] = "1";
			array[8] = "1";
			array[9] = "1";
			array[10] = "1";
			array[11] = "1";
			array[12] = "1";
			array[13] = "1";
			array[14] = "1";
			array[15] = "1";
			array[16] = "1";
			array[17] = "1";
			array[18] = "1";
			array[19] = "1";
			array[20] = "1";
			array[21] = "1";
			array[22] = "1";
			array[23] = "1";
			array[24] = "1";
			array[25] = "1";
			array[26] = "1";
			array[27] = "1";
			array[28] = "1";
			array[29] = "1";
			array[30] = "1";
			array[31] = "1";
			array[32] = "1";
			array[33] = "1";
			array[34] = "1";
			array[35] = "1";
			array[36] = "1";
			array[37] = "1";
			array[38] = "1";
			array[39] = "1";
			array[40] = "1";
			array[41] = "1";
			array[42] = "1";
			array[43] = "1";
			array[44] = "1";
			array[45] = "1";
			array[46] = "1";
			array[47] = "1";
			array[48] = "1";
			array[49] = "1";
			array[50] = "1";
			array[51] = "1";
			array[52] = "1";
			array[53] = "1";
			array[54] = "1";
			array[55] = "1";
			array[56] = "1";
			array[57] = "1";
			array[58] = "1";
			array[59] = "1";
			array[60] = "1";
			array[61] = "1";
			array[62] = "1";
			array[63] = "1";
			array[64] = "1";
			array[65] = "1";
			array[66] = "1";
			array[67] = "1";
			array[68] = "1";
			array[69] = "1";
			array[70] = "1";
			array[71] = "1";
			array[72] = "1";
			array[73] = "1";
			array[74] = "1";
			array[75] = "1";
			array[76] = "1";
			array[77] = "1";
			array[78] = "1";
			array[79] = "1";
			array[80] = "1";
			array[81] = "1";
			array[82] = "1";
			array[83] = "1";
			array[84] = "1";
			array[85] = "1";
			array[86] = "1";
			array[87] = "1";
			array[88] = "1";
			array[89] = "1";
			array[90] = "1";
			array[91] = "1";
			array[92] = "1";
			array[93] = "1";
			array[94] = "1";
			array[95] = "1";
			array[96] = "1";
			array[97] = "1";
			array[98] = "1";
			array[99] = "1";
			array[100] = "1";
			array[101] = "1";
			array[102] = "1";
			array[103] = "1";
			array[104] = "1";
			array[105] = "1";
			array[106] = "1";
			array[107] = "1";
			array[108] = "1";
			array[109] = "1";
			array[110] = "1";
			array[111] = "1";
			array[112] = "1";
			array[113] = "1";
			array[114] = "1";
			array[115] = "1";
			array[116] = "1";
			array[117] = "1";
			array[118] = "1";
			array[119] = "1";
			array[120] = "1";
			array[121] = "1";
			array[122] = "1";
			array[123] = "1";
			array[124] = "1";
			array[125] = "1";
			array[126] = "1";
			array[127] = "1";
			array[128] = "1";
			array[129] = "1";
			array[130] = "1";
			array[131] = "1";
			array[132] = "1";
			array[133] = "1";
			array[134] = "1";
			array[135] = "1";
			array[136] = "1";
			array[137] = "1";
			array[138] = "1";
			array[139] = "1";
			array[140] = "1";
			array[141] = "1";
			array[142] = "1";
			array[143] = "1";
			array[144] = "1";
			array[145] = "1";
			array[146] = "1";
			array[147] = "1";
			array[148] = "1";
			array[149] = "1";
			array[150] = "1";
			array[151] = "1";
			array[152] = "1";
			array[153] = "1";
			array[154] = "1";
			array[155] = "1";
			array[156] = "1";
			array[157] = "1";
			array[158] = "1";
			array[159] = "1";
			array[160] = "1";
			array[161] = "1";
			array[162] = "1";
			array[163] = "1";
			array[164] = "1";
			array[165] = "1";
			array[166] = "1";
			array[167] = "1";
			IEnumerator enumerator = this.panel1.Controls.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Control control = (Control)enumerator.Current;
					try
					{
						string name = control.Name;
						int cell = -1;
						if (name[0].ToString() == "g")
						{
							cell = Convert.ToInt32(name.Substring(1));
						}
						if (cell > -1)
						{
							array[cell - 1] = ((control.BackColor == Color.Blue) ? "1" : "0");
						}
					}
					catch
					{
						return null;
					}
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
					((IDisposable)enumerator).Dispose();
				}
			}
			return string.Join("", array);
		}

		private void setGridBinary(string bin)
		{
			if (!string.IsNullOrEmpty(bin))
			{
				IEnumerator enumerator = this.panel1.Controls.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Control control = (Control)enumerator.Current;
						try
						{
							string name = control.Name;
							int cell = -1;
							if (name[0].ToString() == "g")
							{
								cell = Convert.ToInt32(name.Substring(1));
							}
							if (cell > -1)
							{
								control.BackColor = ((bin[cell - 1].ToString() == "1") ? Color.Blue : Color.Red);
							}
						}
						catch
						{
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						((IDisposable)enumerator).Dispose();
					}
				}
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			this.setAllGrid("1");
		}

		private void setAllGrid(string v)
		{
			if (!string.IsNullOrEmpty(v))
			{
				IEnumerator enumerator = this.panel1.Controls.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Control control = (Control)enumerator.Current;
						try
						{
							string name = control.Name;
							int cell = -1;
							if (name[0].ToString() == "g")
							{
								cell = Convert.ToInt32(name.Substring(1));
							}
							if (cell > -1)
							{
								control.BackColor = ((v == "1") ? Color.Blue : Color.Red);
							}
						}
						catch
						{
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						((IDisposable)enumerator).Dispose();
					}
				}
			}
		}

		private void button3_Click(object sender, EventArgs e)
		{
			this.setAllGrid("0");
		}

		private void settingClick(object sender, EventArgs e)
		{
			this.settingsChanged = true;
		}

		private void settingChange(object sender, EventArgs e)
		{
			this.settingsChanged = true;
		}

		private void Server_Settings_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.settingsChanged)
			{
				if (MessageBox.Show("Are you sure you wish to cancel your changes..?", "Cancel Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					e.Cancel = true;
				}
			}
			else
			{
				e.Cancel = false;
			}
		}
	}
}
