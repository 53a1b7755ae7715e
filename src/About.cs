/*
 * Shows a fixed dialog whose version line is filled from Version.value when constructed. The
 * constructor also stores a screen position, and every Move puts the window back there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DranoTra
{
	/// <summary>
	/// About box: program name, version and copyright. OK only hides it; the caller closes it.
	/// </summary>
	public class About : Form
	{
		private Button button1;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private readonly Version version = new Version();
		private int leftAnchor { get; set; }
		private int topAnchor { get; set; }

		private void InitializeComponent()
		{
			this.button1 = new Button();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			SuspendLayout();
			this.button1.BackColor = SystemColors.ButtonFace;
			this.button1.DialogResult = DialogResult.Cancel;
			this.button1.Location = new Point(158, 305);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.label1.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = Color.Black;
			this.label1.Location = new Point(10, 20);
			this.label1.Name = "label1";
			this.label1.Size = new Size(371, 40);
			this.label1.TabIndex = 1;
			this.label1.Text = "DranoTra";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			this.label2.ForeColor = Color.Black;
			this.label2.Location = new Point(10, 70);
			this.label2.Name = "label2";
			this.label2.Size = new Size(371, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Version";
			this.label2.TextAlign = ContentAlignment.MiddleCenter;
			this.label3.ForeColor = Color.Black;
			this.label3.Location = new Point(10, 110);
			this.label3.Name = "label3";
			this.label3.Size = new Size(371, 120);
			this.label3.TabIndex = 3;
			this.label3.Text = "Call Of Duty (All Versions) Language && Racism Violation Monitor\r\n\r\nWatches your game servers through PunkBuster, warns and kicks players for bad language and banned key binds, and keeps chat and kick logs for review.";
			this.label3.TextAlign = ContentAlignment.TopCenter;
			this.label4.ForeColor = Color.Black;
			this.label4.Location = new Point(10, 250);
			this.label4.Name = "label4";
			this.label4.Size = new Size(371, 40);
			this.label4.TabIndex = 4;
			this.label4.Text = "(c) Alex Carter 2008\r\nhttp://www.rconwatch.example";
			this.label4.TextAlign = ContentAlignment.MiddleCenter;
			base.AcceptButton = this.button1;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ButtonFace;
			base.CancelButton = this.button1;
			base.ClientSize = new Size(391, 342);
			base.ControlBox = false;
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.button1);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "About";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About DranoTra";
			base.Move += new EventHandler(this.About_Move);
			ResumeLayout(false);
		}

		public About(int left, int top)
		{
			this.InitializeComponent();
			this.leftAnchor = left;
			this.topAnchor = top;
			this.label2.Text = "Version " + this.version.value;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			base.Hide();
		}

		private void About_Move(object sender, EventArgs e)
		{
			// Any move resets Left and Top to the position given to the constructor, so the user
			// cannot drag the box away.
			base.Left = this.leftAnchor;
			base.Top = this.topAnchor;
		}
	}
}
