/*
 * The constructor swaps the placeholder label for a message with newVersion and the running
 * Version.value. OK carries DialogResult Cancel, so it simply ends a modal showing, and disable
 * reports the check box's current state whenever it is read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DranoTra
{
	/// <summary>
	/// Tells the user that the web site reports another version. disable holds the state of the
	/// "don't show" box for the caller to read after the dialog closes.
	/// </summary>
	public class NewVersionNotice : Form
	{
		private Button button1;
		private Label label1;
		private CheckBox checkBox1;
		private readonly Version version = new Version();

		private void InitializeComponent()
		{
			this.button1 = new Button();
			this.label1 = new Label();
			this.checkBox1 = new CheckBox();
			SuspendLayout();
			this.button1.BackColor = SystemColors.ButtonFace;
			this.button1.DialogResult = DialogResult.Cancel;
			this.button1.Location = new Point(102, 88);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = false;
			this.label1.ForeColor = Color.Black;
			this.label1.Location = new Point(7, 9);
			this.label1.Name = "label1";
			this.label1.Size = new Size(264, 50);
			this.label1.TabIndex = 2;
			this.label1.Text = "A new version of DranoTra is available.";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			this.checkBox1.AutoSize = true;
			this.checkBox1.ForeColor = Color.Black;
			this.checkBox1.Location = new Point(60, 63);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new Size(168, 17);
			this.checkBox1.TabIndex = 1;
			this.checkBox1.Text = "Don't show this message again";
			this.checkBox1.UseVisualStyleBackColor = true;
			base.AcceptButton = this.button1;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ButtonFace;
			base.CancelButton = this.button1;
			base.ClientSize = new Size(278, 120);
			base.Controls.Add(this.checkBox1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.button1);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "NewVersionNotice";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "New Version";
			ResumeLayout(false);
			PerformLayout();
		}

		public bool disable
		{
			get
			{
				return this.checkBox1.Checked;
			}
		}

		public NewVersionNotice(string newVersion)
		{
			this.InitializeComponent();
			this.label1.Text = "DranoTra version " + newVersion + " is now available from http://www.rconwatch.example\r\nYou are running version " + this.version.value + ".";
		}
	}
}
