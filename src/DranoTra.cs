/*
 * Hosts a Windows Forms MDI window in which every child is cast to Instance, a monitor tied to a
 * folder under the startup path that holds an .xml file with the same name as the folder. Toolbar
 * handlers create, open, delete, start, stop and tile these children. After most of these actions,
 * buttonStatus rescans the folders and the open children to decide which buttons are enabled. When
 * the window is first shown, an autostart.ini list can open monitors after a cancellable
 * countdown. A ten-second timer polls a web endpoint and shows a notice when the reply differs
 * from the running version, and minimising swaps the taskbar entry for a tray icon.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
namespace DranoTra
{
	public class DranoTra : Form
	{
		private ToolStrip toolStrip1;
		private ToolStripButton newButton;
		private ToolStripButton openButton;
		private ToolStripButton deleteButton;
		private ToolStripButton startAllButton;
		private ToolStripButton stopAllButton;
		private ToolStripButton loadWordsButton;
		private ToolStripButton tileButton;
		private ToolStripDropDownButton HelpMenuButton;
		private ToolStripMenuItem helpButton;
		private ToolStripMenuItem onlineSupportButton;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem aboutButton;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ToolStripStatusLabel toolStripStatusLabel2;
        private WebBrowser webBrowserPayPalDonation;
		/// <summary>
		/// Starts enabled with a 10000 ms interval, so the first version check runs about ten
		/// seconds after the form is created and repeats until displayNewVersionMessage turns it
		/// off.
		/// </summary>
		private Timer newVersionCheck;
		private string newVersion
		{
			get
			{
				return this.newVersionValue;
			}
			set
			{
				this.newVersionValue = value;
			}
		}
		private int autoStartDelay
		{
			get
			{
				return this.autoStartDelayValue;
			}
			set
			{
				this.autoStartDelayValue = value;
			}
		}
		private NotifyIcon trayIcon;
        private string newVersionValue;
        private int autoStartDelayValue;
		private IContainer components = null;
        /// <summary>
        /// One buffer is created per main window and handed to every Instance that
        /// CreateNewInstance builds, so all monitors share it.
        /// </summary>
        private readonly RconMessageBuffer rconMessageBuffer = new RconMessageBuffer(1000);
		private readonly Version version = new Version();
		/// <summary>
		/// Set to false for the rest of the session once the user disables the notice; after that,
		/// no new-version dialog is shown again.
		/// </summary>
		private bool displayNewVersionNotice = true;
		/// <summary>
		/// Stays null unless autostart.ini exists, because only checkForIni fills it. Monitors
		/// created before or without that file receive null.
		/// </summary>
		private string ip = null;
		protected override void Dispose(bool disposing)
		{
            if (disposing && components != null)
            {
                components.Dispose();
            }

			base.Dispose(disposing);
		}
		/// <summary>
		/// Besides building the controls, this wires Resize to DranoTra_Resize_1, makes the form an
		/// MDI container and hooks Shown, which starts the autostart sequence.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DranoTra));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.newButton = new System.Windows.Forms.ToolStripButton();
			this.openButton = new System.Windows.Forms.ToolStripButton();
			this.deleteButton = new System.Windows.Forms.ToolStripButton();
			this.startAllButton = new System.Windows.Forms.ToolStripButton();
			this.stopAllButton = new System.Windows.Forms.ToolStripButton();
			this.loadWordsButton = new System.Windows.Forms.ToolStripButton();
			this.tileButton = new System.Windows.Forms.ToolStripButton();
			this.HelpMenuButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.helpButton = new System.Windows.Forms.ToolStripMenuItem();
			this.onlineSupportButton = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutButton = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.webBrowserPayPalDonation = new System.Windows.Forms.WebBrowser();
			this.newVersionCheck = new System.Windows.Forms.Timer(this.components);
			this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newButton,
            this.openButton,
            this.deleteButton,
            this.startAllButton,
            this.stopAllButton,
            this.loadWordsButton,
            this.tileButton,
            this.HelpMenuButton});
			this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size(624, 25);
			this.toolStrip1.TabIndex = 1;
			// 
			// newButton
			// 
			this.newButton.Image = ((System.Drawing.Image)(resources.GetObject("newButton.Image")));
			this.newButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.newButton.Name = "newButton";
			this.newButton.Size = new System.Drawing.Size(52, 22);
			this.newButton.Text = "New ";
			this.newButton.Click += new System.EventHandler(this.newButton_Click);
			// 
			// openButton
			// 
			this.openButton.Image = ((System.Drawing.Image)(resources.GetObject("openButton.Image")));
			this.openButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openButton.Name = "openButton";
			this.openButton.Size = new System.Drawing.Size(56, 22);
			this.openButton.Text = "Open ";
			this.openButton.Click += new System.EventHandler(this.openButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteButton.Image")));
			this.deleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(61, 22);
			this.deleteButton.Text = "Delete ";
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// startAllButton
			// 
			this.startAllButton.Image = ((System.Drawing.Image)(resources.GetObject("startAllButton.Image")));
			this.startAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.startAllButton.Name = "startAllButton";
			this.startAllButton.Size = new System.Drawing.Size(66, 22);
			this.startAllButton.Text = "Start All ";
			this.startAllButton.Click += new System.EventHandler(this.startAllButton_Click);
			// 
			// stopAllButton
			// 
			this.stopAllButton.Image = ((System.Drawing.Image)(resources.GetObject("stopAllButton.Image")));
			this.stopAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.stopAllButton.Name = "stopAllButton";
			this.stopAllButton.Size = new System.Drawing.Size(66, 22);
			this.stopAllButton.Text = "Stop All ";
			this.stopAllButton.Click += new System.EventHandler(this.stopAllButton_Click);
			// 
			// loadWordsButton
			// 
			this.loadWordsButton.Image = ((System.Drawing.Image)(resources.GetObject("loadWordsButton.Image")));
			this.loadWordsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.loadWordsButton.Name = "loadWordsButton";
			this.loadWordsButton.Size = new System.Drawing.Size(117, 22);
			this.loadWordsButton.Text = "Reload Word Lists ";
			this.loadWordsButton.Click += new System.EventHandler(this.loadWordsButton_Click);
			// 
			// tileButton
			// 
			this.tileButton.Image = ((System.Drawing.Image)(resources.GetObject("tileButton.Image")));
			this.tileButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tileButton.Name = "tileButton";
			this.tileButton.Size = new System.Drawing.Size(47, 22);
			this.tileButton.Text = "Tile ";
			this.tileButton.Click += new System.EventHandler(this.tileButton_Click);
			// 
			// HelpMenuButton
			// 
			this.HelpMenuButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpButton,
            this.onlineSupportButton,
            this.toolStripMenuItem1,
            this.aboutButton});
			this.HelpMenuButton.Image = ((System.Drawing.Image)(resources.GetObject("HelpMenuButton.Image")));
			this.HelpMenuButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.HelpMenuButton.Name = "HelpMenuButton";
			this.HelpMenuButton.Size = new System.Drawing.Size(61, 22);
			this.HelpMenuButton.Text = "Help ";
			// 
			// helpButton
			// 
			this.helpButton.Image = ((System.Drawing.Image)(resources.GetObject("helpButton.Image")));
			this.helpButton.Name = "helpButton";
			this.helpButton.Size = new System.Drawing.Size(166, 22);
			this.helpButton.Text = "Contents and Index";
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			// 
			// onlineSupportButton
			// 
			this.onlineSupportButton.Image = ((System.Drawing.Image)(resources.GetObject("onlineSupportButton.Image")));
			this.onlineSupportButton.Name = "onlineSupportButton";
			this.onlineSupportButton.Size = new System.Drawing.Size(166, 22);
			this.onlineSupportButton.Text = "Online Support";
			this.onlineSupportButton.Click += new System.EventHandler(this.onlineSupportButton_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(163, 6);
			// 
			// aboutButton
			// 
			this.aboutButton.Image = ((System.Drawing.Image)(resources.GetObject("aboutButton.Image")));
			this.aboutButton.Name = "aboutButton";
			this.aboutButton.Size = new System.Drawing.Size(166, 22);
			this.aboutButton.Text = "About";
			this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 560);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(624, 22);
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.BackColor = System.Drawing.Color.Transparent;
			this.toolStripStatusLabel1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(312, 17);
			this.toolStripStatusLabel1.Text = "DranoTra V2.0.0 (c) Alex Carter 2008     ";
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.BackColor = System.Drawing.Color.Transparent;
			this.toolStripStatusLabel2.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStripStatusLabel2.IsLink = true;
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(200, 17);
			this.toolStripStatusLabel2.Text = "http://www.rconwatch.example";
			this.toolStripStatusLabel2.Click += new System.EventHandler(this.webButton_Click);
			// 
			// webBrowserPayPalDonation
			// 
            this.webBrowserPayPalDonation.AllowWebBrowserDrop = false;
            this.webBrowserPayPalDonation.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserPayPalDonation.Location = new System.Drawing.Point(548, 1);
            this.webBrowserPayPalDonation.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserPayPalDonation.Name = "webBrowserPayPalDonation";
            this.webBrowserPayPalDonation.ScriptErrorsSuppressed = true;
            this.webBrowserPayPalDonation.ScrollBarsEnabled = false;
            this.webBrowserPayPalDonation.Size = new System.Drawing.Size(74, 21);
            this.webBrowserPayPalDonation.TabIndex = 4;
            this.webBrowserPayPalDonation.TabStop = false;
            this.webBrowserPayPalDonation.WebBrowserShortcutsEnabled = false;
			// 
			// newVersionCheck
			// 
			this.newVersionCheck.Enabled = true;
			this.newVersionCheck.Interval = 10000;
			this.newVersionCheck.Tick += new System.EventHandler(this.newVersionCheck_Tick);
			// 
			// trayIcon
			// 
			this.trayIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
			this.trayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseDoubleClick);
			// 
			// DranoTra
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.DimGray;
			this.BackgroundImage = global::DranoTra.Properties.Resources.Untitled;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(624, 582);
			this.Controls.Add(this.webBrowserPayPalDonation);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.MinimumSize = new System.Drawing.Size(632, 609);
			this.Name = "DranoTra";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " DranoTra V2.1 <(O)> Call Of Duty (All Versions) Language & Racism Violation Monitor";
			this.Load += new System.EventHandler(this.DranoTra_Load);
			this.Shown += new System.EventHandler(this.DranoTra_Shown);
			this.MdiChildActivate += new System.EventHandler(this.DranoTra_MdiChildActivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DranoTra_FormClosing);
			this.Resize += new System.EventHandler(this.DranoTra_Resize_1);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		public DranoTra()
		{
			this.InitializeComponent();
			// The tray tooltip and the status label are both built from version.value, so they
			// always show the same version as the one the update check compares against.
			this.trayIcon.Text = "DranoTra V" + this.version.value;
			// PayPal Donation button
			this.webBrowserPayPalDonation.DocumentText = "<style type=\"text/css\"><!--body {background-image: url(http://www.rconwatch.example/images/paypal_button_back.gif);margin-left: 0px;margin-top: 0px;margin-right: 0px;margin-bottom: 0px;}--></style><a href=\"https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=donations%40rconwatch%2eexample&item_name=DranoTra%20Donation&no_shipping=0&no_note=1&tax=0&currency_code=GBP&lc=GB&bn=PP%2dDonationsBF&charset=UTF%2d8\" target=\"_blank\"><img src=\"https://www.paypal.com/en_GB/i/btn/btn_donate_SM.gif\" border=\"0\" name=\"submit\" alt=\"DranoTra consists of over 2000 lines of code and has taken hundreds of man-hours to create. \r\nEvery donation however small is an incentive to continue...\r\nMake payments with PayPal - it's fast, free and secure!\"></a>";
			// Enables Open and Delete only if monitor folders exist on disk, before any child is
			// open.
			this.buttonStatus(0);
			this.toolStripStatusLabel1.Text = "DranoTra V" + this.version.value + " (c) Alex Carter 2008     ";
			this.autoStartDelay = this.getAutoStartDelay();
		}
		private int getAutoStartDelay()
		{
			return 10;
		}
		/// <summary>
		/// Each non-empty line of autostart.ini that does not start with // is taken as a monitor
		/// name. A name is only used if its folder holds name.xml. The delay read from that file's
		/// Settings section falls back to 10 when the key or the file cannot be read.
		/// </summary>
		private void checkForIni()
		{
			string iniFile = Application.StartupPath + Path.DirectorySeparatorChar + "autostart.ini";
			if (File.Exists(iniFile))
			{
				// The WAN address is fetched once, before the loop, and every monitor opened
				// afterwards receives the same value.
				this.ip = this.getWanIp();
				FileStream fileStream = new FileStream(iniFile, FileMode.Open, FileAccess.Read, FileShare.None);
				using (StreamReader streamReader = new StreamReader(fileStream))
				{
					while (!streamReader.EndOfStream)
					{
						string name = streamReader.ReadLine();
						if (!string.IsNullOrEmpty(name) && !name.StartsWith("//"))
						{
							if (File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + name + ".xml"))
							{
								// Reset to 10 for each entry, so a failed read never carries over
								// the previous monitor's delay.
								this.autoStartDelay = 10;
								try
								{
									XMLWrapper settings = new XMLWrapper(Application.StartupPath + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + name + ".xml");
									this.autoStartDelay = settings.ReadInt("Settings", "autoStartDelay", 10);
								}
								catch
								{
								}
								// The countdown dialog is modal. Its go flag decides whether the
								// monitor opens with autostart true; if the dialog ends stopped,
								// the entry is skipped.
								CancelAutoLoad cancelAutoLoad = new CancelAutoLoad(name, this.autoStartDelay);
								cancelAutoLoad.ShowDialog();
								while (!cancelAutoLoad.go && !cancelAutoLoad.stopped)
								{
								}
								bool go = cancelAutoLoad.go;
								cancelAutoLoad.Close();
								// Repaints the main window after the dialog closes, before the
								// next monitor is opened.
								base.Refresh();
								if (go)
								{
									this.newInstance(name, true);
								}
							}
						}
					}
				}
				fileStream.Dispose();
			}
		}
		private void newButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Centres the 284x156 dialog over this form; for example, Left 100 and Width 632
				// give a dialog left edge of 100 + (632 - 284) / 2 = 274.
				NewInstanceName newInstanceName = new NewInstanceName(this.Left + (this.Width - 284) / 2, this.Top + (this.Height - 156) / 2);
				newInstanceName.ShowDialog();
				string instanceName = newInstanceName.instanceName;
				newInstanceName.Close();
				if (!string.IsNullOrEmpty(instanceName))
				{
					if (!Directory.Exists(Application.StartupPath + Path.DirectorySeparatorChar + instanceName))
					{
						Directory.CreateDirectory(Application.StartupPath + Path.DirectorySeparatorChar + instanceName);
					}
					string sourceFileName = Application.StartupPath + Path.DirectorySeparatorChar + "pbucon.exe";
					// Overwrites any earlier copy, so recreating a monitor with an existing name
					// refreshes both copied files in its folder.
					File.Copy(sourceFileName, Application.StartupPath + Path.DirectorySeparatorChar + instanceName + Path.DirectorySeparatorChar + instanceName + "_pbucon.exe", true);
					string sourceFileName2 = Application.StartupPath + Path.DirectorySeparatorChar + "pbeula.txt";
					File.Copy(sourceFileName2, Application.StartupPath + Path.DirectorySeparatorChar + instanceName + Path.DirectorySeparatorChar + "pbeula.txt", true);
					// Passing true makes CreateNewInstance call reloadXMLButton_Click on the fresh
					// monitor before it is shown.
					this.CreateNewInstance(instanceName, true, false);
				}
				this.buttonStatus(0);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "ERROR!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		private void CreateNewInstance(string name, bool newInstance, bool autostart)
		{
			try
			{
                // Failures while building or showing the child are reported in a message box
                // rather than thrown to the caller.
                Instance instance = new Instance(name, this.rconMessageBuffer, autostart, this.ip);
				if (newInstance)
				{
					instance.reloadXMLButton_Click(null, null);
				}
				instance.MdiParent = this;
				instance.Show();
				instance.BringToFront();
				instance.Refresh();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "ERROR!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// With no name, a dialog lets the user pick several monitors, which open without
		/// autostart. With a name, that one monitor opens with autostart, followed by a repaint and
		/// a half-second pause.
		/// </summary>
		private void openInstance(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				OpenInstance openInstance = new OpenInstance(this.Left + (this.Width - 353) / 2, this.Top + (this.Height - 196) / 2);
				openInstance.ShowDialog();
				if (openInstance.filenames.Count > 0)
				{
					foreach (string current in openInstance.filenames)
					{
						this.newInstance(current, false);
					}
				}
				openInstance.Close();
				this.buttonStatus(0);
				return;
			}
			this.newInstance(name, true);
			base.Refresh();
            System.Threading.Thread.Sleep(500);
		}
		/// <summary>
		/// Refuses to open a monitor whose XML file is missing, and refuses a second copy of a name
		/// that is already open. Names are compared with == on instanceName, so the match is
		/// case-sensitive.
		/// </summary>
		private void newInstance(string name, bool autostart)
		{
			if (!string.IsNullOrEmpty(name))
			{
				if (File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + name + ".xml"))
				{
					bool alreadyOpen = false;
					Form[] array = base.MdiChildren;
					int i = 0;
					while (i < array.Length)
					{
                        // The cast assumes every MDI child is an Instance; any other child type
                        // throws here.
                        Instance instance = (Instance)array[i];
						if (instance.instanceName == name)
						{
							alreadyOpen = true;
						}
						i++;
					}
					if (!alreadyOpen)
					{
						this.CreateNewInstance(name, false, autostart);
					}
					else
					{
						MessageBox.Show("You cannot open multiple instances of " + name, "ERROR!!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					}
				}
				else
				{
					MessageBox.Show("XML file for " + name + " is missing!!!.", "ERROR!!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				}
			}
		}
		private void openButton_Click(object sender, EventArgs e)
		{
			this.openInstance(null);
		}
		/// <summary>
		/// Asks each open monitor to reload its word lists in turn. If one throws, the catch skips
		/// the remaining monitors and the button refresh.
		/// </summary>
		private void loadWordsButton_Click(object sender, EventArgs e)
		{
			try
			{
				Form[] array = base.MdiChildren;
				for (int i = 0; i < array.Length; i++)
				{
                    Instance instance = (Instance)array[i];
					instance.loadWordListButton_Click(null, null);
				}
				this.buttonStatus(0);
			}
			catch
			{
			}
		}
		private void tileButton_Click(object sender, EventArgs e)
		{
			try
			{
				base.LayoutMdi(MdiLayout.TileHorizontal);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Keeps the donation browser 84 pixels in from the form's right edge.
		/// </summary>
		private void DranoTra_Resize(object sender, EventArgs e)
		{
			try
			{
				this.webBrowserPayPalDonation.Left = this.Width - 84;
			}
			catch
			{
			}
		}
		/// <summary>
		/// A monitor that is open cannot be deleted. Otherwise the confirmation lists only the
		/// files directly inside its folder, but a Yes answer deletes the folder recursively,
		/// including any subfolders.
		/// </summary>
		private void deleteButton_Click(object sender, EventArgs e)
		{
			try
			{
				DeleteInstance deleteInstance = new DeleteInstance(this.Left + (this.Width - 284) / 2, this.Top + (this.Height - 110) / 2);
				deleteInstance.ShowDialog();
				if (!string.IsNullOrEmpty(deleteInstance.filename))
				{
					string name = deleteInstance.filename;
					if (!this.childExists(name))
					{
						string message = "Are your sure you wish to delete " + name + " ?\r\n\r\nThis action will remove the following files & directories...\r\n\r\n" + Path.DirectorySeparatorChar + name + "\r\n";
						// The monitor folder under StartupPath, whatever the working directory.
						string[] files = Directory.GetFiles(Application.StartupPath + Path.DirectorySeparatorChar + name);
						for (int i = 0; i < files.Length; i++)
						{
							string file = name + Path.DirectorySeparatorChar + Path.GetFileName(files[i]);
							message = message + Path.DirectorySeparatorChar + file + "\r\n";
						}
						if (MessageBox.Show(message, "Quit the Program", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							Directory.Delete(Application.StartupPath + Path.DirectorySeparatorChar + name, true);
						}
					}
					else
					{
						MessageBox.Show("Please close the " + name + " monitor defore deleting it.", "ERROR!!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					}
				}
				deleteInstance.Close();
				this.buttonStatus(0);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Any exception while scanning the children is swallowed and reported as false.
		/// </summary>
		private bool childExists(string name)
		{
			try
			{
				Form[] mdiChildren = base.MdiChildren;
				for (int i = 0; i < mdiChildren.Length; i++)
				{
					Instance instance = (Instance)mdiChildren[i];
					if (instance.instanceName == name)
					{
						return true;
					}
				}
			}
			catch
			{
			}
			return false;
		}
		/// <summary>
		/// Counts folders under the startup path that contain a matching name.xml. adj is
		/// subtracted from the open-child count, and ActiveMdiChild_FormClosed passes 1 to discount
		/// the child that raised the event.
		/// </summary>
		public void buttonStatus(int adj)
		{
			try
			{
				ArrayList monitorFiles = new ArrayList();
				string[] directories = Directory.GetDirectories(Application.StartupPath);
				for (int i = 0; i < directories.Length; i++)
				{
					try
					{
						string name = directories[i].Substring(directories[i].LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        string xmlFile = directories[i] + Path.DirectorySeparatorChar + name + ".xml";
                        if (File.Exists(xmlFile))
                            monitorFiles.Add(xmlFile);
					}
					catch
					{
					}
				}
				// Open and Delete are disabled when there are no monitor folders or when the
				// counts match. With 3 folders and 3 children open, both are disabled; with 2
				// open, both are enabled. Only counts are compared, not names.
				this.openButton.Enabled = (monitorFiles.Count != 0 && monitorFiles.Count != base.MdiChildren.Length - adj);
				this.deleteButton.Enabled = (monitorFiles.Count != 0 && monitorFiles.Count != base.MdiChildren.Length - adj);
				this.checkStopStartButtons(0);
			}
			catch
			{
			}
		}
		/// <summary>
		/// A monitor's state is read from its button caption plus the started and isClosing flags.
		/// Once one child qualifies for start or for stop, that flag is not re-evaluated for later
		/// children.
		/// </summary>
		public void checkStopStartButtons(int i)
		{
			try
			{
				bool canStart = false;
				bool canStop = false;
				Form[] mdiChildren = base.MdiChildren;
				for (int j = 0; j < mdiChildren.Length; j++)
				{
					Instance instance = (Instance)mdiChildren[j];
					if (instance.startMonitoringButtonText == "Start Monitoring" && !canStart)
					{
						canStart = (!instance.started && !instance.isClosing);
					}
					if (instance.startMonitoringButtonText == "Stop Monitoring" && !canStop)
					{
						canStop = (!instance.isClosing && instance.started);
					}
				}
				this.loadWordsButton.Enabled = (base.MdiChildren.Length > 0);
				this.tileButton.Enabled = (base.MdiChildren.Length > 0);
				this.startAllButton.Enabled = (base.MdiChildren.Length > 0 && canStart);
				this.stopAllButton.Enabled = (base.MdiChildren.Length > 0 && canStop);
			}
			catch
			{
			}
		}
		private void ActiveMdiChild_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				this.buttonStatus(1);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Attaches the close handler each time a child becomes active, so closing a child
		/// refreshes the toolbar.
		/// </summary>
		private void DranoTra_MdiChildActivate(object sender, EventArgs e)
		{
			try
			{
				if (base.ActiveMdiChild != null)
				{
					base.ActiveMdiChild.FormClosed += new FormClosedEventHandler(this.ActiveMdiChild_FormClosed);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Toggles only children whose caption reads Start Monitoring; stopAllButton_Click below
		/// does the same for Stop Monitoring.
		/// </summary>
		private void startAllButton_Click(object sender, EventArgs e)
		{
			try
			{
				Form[] array = base.MdiChildren;
				for (int i = 0; i < array.Length; i++)
				{
                    Instance instance = (Instance)array[i];
					if (instance.startMonitoringButtonText == "Start Monitoring")
					{
						instance.startMonitoringButton_Click(null, null);
					}
				}
				this.buttonStatus(0);
			}
			catch
			{
			}
		}
		private void stopAllButton_Click(object sender, EventArgs e)
		{
			try
			{
				Form[] array = base.MdiChildren;
				for (int i = 0; i < array.Length; i++)
				{
                    Instance instance = (Instance)array[i];
					if (instance.startMonitoringButtonText == "Stop Monitoring")
					{
						instance.startMonitoringButton_Click(null, null);
					}
				}
				this.buttonStatus(0);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Sets the non-public SetStyle on the first MdiClient through reflection to turn on double
		/// buffering, then gives it the same background image as the form, centred. Any failure
		/// leaves the default client area.
		/// </summary>
		private void DranoTra_Load(object sender, EventArgs e)
		{
			try
			{
				foreach (Control control in this.Controls)
				{
					if (control is MdiClient)
					{
						MethodInfo method = control.GetType().GetMethod("SetStyle", BindingFlags.Instance | BindingFlags.NonPublic);
						method.Invoke(control, new object[]
						{
							ControlStyles.OptimizedDoubleBuffer,
							true
						});
						control.BackgroundImage = global::DranoTra.Properties.Resources.Untitled;
						control.BackgroundImageLayout = ImageLayout.Center;
						break;
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Only a Win32Exception, such as a missing executable, is shown here; any other exception
		/// reaches the caller's catch.
		/// </summary>
		private static void browseTo(string url)
		{
			try
			{
				Process.Start("iexplore.exe", url);
			}
			catch (Win32Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		private void webButton_Click(object sender, EventArgs e)
		{
			try
			{
				DranoTra.browseTo("http://www.rconwatch.example");
			}
			catch
			{
			}
		}
		/// <summary>
		/// On Yes, running monitors are stopped before the window closes; on No, closing is
		/// cancelled. If anything throws, e.Cancel keeps its incoming value.
		/// </summary>
		private void DranoTra_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				string question = (base.MdiChildren.Length > 0) ? "Do you really want to exit all monitors and quit DranoTra ?" : "Do you really want to quit DranoTra ?";
				if (MessageBox.Show(question, "Quit the Program", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					e.Cancel = true;
				}
				else
				{
					this.stopAllButton_Click(null, null);
					e.Cancel = false;
				}
			}
			catch
			{
			}
		}
		private void helpButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Launches the PDF with Process.Start, which opens it with whatever program the
				// system associates with the file type.
				string helpFile = Application.StartupPath + Path.DirectorySeparatorChar + "dranotra.pdf";
				if (File.Exists(helpFile))
				{
					Process.Start(helpFile);
				}
				else
				{
					MessageBox.Show("The dranotra.pdf help file is missing.", "ERROR!!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				}
			}
			catch
			{
			}
		}
		private void onlineSupportButton_Click(object sender, EventArgs e)
		{
			try
			{
				DranoTra.browseTo("http://www.rconwatch.example");
			}
			catch
			{
			}
		}
		private void aboutButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Centres the 397x368 About dialog over the main window in the same way as the
				// other dialogs.
				About about = new About(this.Left + (this.Width - 397) / 2, this.Top + (this.Height - 368) / 2);
				about.ShowDialog();
				about.Close();
			}
			catch
			{
			}
		}
		private static string getVersion()
		{
			string reply = "";
			try
			{
				using (WebClient webClient = new WebClient())
					reply = Encoding.ASCII.GetString(webClient.DownloadData("http://www.rconwatch.example/version.php"));
			}
			catch
			{
			}
			// Only a reply exactly 5 characters long counts as a version string. Anything else,
			// including a network error (reply stays ""), gives "Failed".
			if (reply.Length == 5)
			{
				return reply;
			}
			return "Failed";
		}
		private void newVersionCheck_Tick(object sender, EventArgs e)
		{
			this.checkNewVersion();
		}
		/// <summary>
		/// Shows the notice when getVersion returns a version string different from version.value.
		/// A "Failed" reply is ignored, so a network error never triggers it.
		/// </summary>
		private void checkNewVersion()
		{
			try
			{
				this.newVersion = DranoTra.getVersion();
				if (!(this.newVersion == "Failed") && !(this.newVersion == this.version.value))
				{
					this.displayNewVersionMessage();
				}
			}
			catch
			{
			}
		}
		private void displayNewVersionMessage()
		{
			try
			{
				if (this.displayNewVersionNotice)
				{
					NewVersionNotice newVersionNotice = new NewVersionNotice(this.newVersion);
					// This blocks the UI thread, so the 10 s timer is stopped while it is open
					// and no tick opens another notice over it.
					this.newVersionCheck.Enabled = false;
					newVersionNotice.ShowDialog();
					// Once the user disables the notice, the timer stays stopped for the rest of
					// the session. Otherwise it starts again and the dialog can reappear.
					this.displayNewVersionNotice = !newVersionNotice.disable;
					this.newVersionCheck.Enabled = this.displayNewVersionNotice;
					newVersionNotice.Close();
				}
			}
			catch
			{
			}
		}
		private void DranoTra_Shown(object sender, EventArgs e)
		{
			this.checkForIni();
		}
		/// <summary>
		/// Minimising hides the taskbar entry and shows the tray icon; any other window state
		/// brings the taskbar entry back.
		/// </summary>
		private void DranoTra_Resize_1(object sender, EventArgs e)
		{
			if (base.WindowState == FormWindowState.Minimized)
			{
				base.ShowInTaskbar = false;
				this.trayIcon.Visible = true;
				return;
			}
			base.ShowInTaskbar = true;
		}
		/// <summary>
		/// Reverses the minimise: restores the window and its taskbar entry and hides the tray icon
		/// again.
		/// </summary>
		private void trayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			base.ShowInTaskbar = true;
			base.WindowState = FormWindowState.Normal;
			this.trayIcon.Visible = false;
		}
		/// <summary>
		/// Downloads the reply as ASCII and runs IPAddress.Parse only to validate it. A download
		/// error or a reply that does not parse returns null; otherwise the raw reply string is
		/// returned.
		/// </summary>
		private string getWanIp()
		{
			string result = null;
			try
			{
				using (WebClient webClient = new WebClient())
					result = Encoding.ASCII.GetString(webClient.DownloadData("http://www.rconwatch.example/ip.php"));
				IPAddress.Parse(result);
			}
			catch
			{
				return null;
			}
			return result;
		}
	}
}
