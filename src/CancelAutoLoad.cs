/*
 * A one-second timer counts secondsLeft down from the constructor's delay and rewrites the label
 * on each tick. FormClosing is the exit path for both outcomes: it stops the timer and sets
 * stopped unless the countdown already set go.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DranoTra
{
	/// <summary>
	/// Modal countdown before an autostart monitor opens. Running out sets go; Cancel, or closing
	/// the dialog any other way, sets stopped, so the caller's wait always ends.
	/// </summary>
	public class CancelAutoLoad : Form
	{
		private Button button1;
		private Label label1;
		private Timer countdownTimer;
		private IContainer components = null;
		public bool go;
		public bool stopped;
		private readonly string instanceName;
		private int secondsLeft;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.button1 = new Button();
			this.label1 = new Label();
			this.countdownTimer = new Timer(this.components);
			SuspendLayout();
			this.button1.BackColor = SystemColors.ButtonFace;
			this.button1.DialogResult = DialogResult.Cancel;
			this.button1.Location = new Point(102, 50);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "Cancel";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.label1.ForeColor = Color.Black;
			this.label1.Location = new Point(7, 9);
			this.label1.Name = "label1";
			this.label1.Size = new Size(264, 32);
			this.label1.TabIndex = 1;
			this.label1.Text = "Starting";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			this.countdownTimer.Interval = 1000;
			this.countdownTimer.Tick += new EventHandler(this.countdownTimer_Tick);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ButtonFace;
			base.CancelButton = this.button1;
			base.ClientSize = new Size(278, 82);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.button1);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "CancelAutoLoad";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Autostart";
			base.FormClosing += new FormClosingEventHandler(this.CancelAutoLoad_FormClosing);
			ResumeLayout(false);
		}

		public CancelAutoLoad(string name, int delay)
		{
			this.InitializeComponent();
			this.instanceName = name;
			// With a delay of 5 the label shows 5, the ticks show 4, 3, 2 and 1, and the fifth
			// tick reaches 0 and closes the dialog. A delay of 0 or less closes it on the first
			// tick, after one second.
			this.secondsLeft = delay;
			this.showCountdown();
			this.countdownTimer.Start();
		}

		private void showCountdown()
		{
			this.label1.Text = "Starting " + this.instanceName + " in " + this.secondsLeft + " seconds";
		}

		private void countdownTimer_Tick(object sender, EventArgs e)
		{
			this.secondsLeft--;
			if (this.secondsLeft > 0)
			{
				this.showCountdown();
				return;
			}
			this.countdownTimer.Stop();
			// go is set before Close so that FormClosing sees it and leaves stopped false.
			this.go = true;
			base.Close();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void CancelAutoLoad_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.countdownTimer.Stop();
			if (!this.go)
			{
				this.stopped = true;
			}
		}
	}
}
