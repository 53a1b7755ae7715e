/*
 * The constructor fills the check list from DeleteInstance.listOfMonitors and stores a screen
 * position that Move keeps the dialog at. OK copies the text of the ticked items into filenames,
 * and Cancel clears it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DranoTra
{
	/// <summary>
	/// Dialog listing monitor folders with a tick box each. Both buttons only hide it, so the
	/// caller reads filenames afterwards; Cancel leaves it empty.
	/// </summary>
	public class OpenInstance : Form
	{
		private Button button1;
		private Button button2;
		private Label label1;
		private CheckedListBox checkedListBox1;
		public readonly ArrayList filenames = new ArrayList();
		private int leftAnchor { get; set; }
		private int topAnchor { get; set; }

		private void InitializeComponent()
		{
			this.button1 = new Button();
			this.button2 = new Button();
			this.label1 = new Label();
			this.checkedListBox1 = new CheckedListBox();
			SuspendLayout();
			this.button1.BackColor = SystemColors.ButtonFace;
			this.button1.DialogResult = DialogResult.Cancel;
			this.button1.Location = new Point(180, 136);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "Cancel";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.button2.BackColor = SystemColors.ButtonFace;
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(99, 136);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "OK";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new EventHandler(this.button2_Click);
			this.label1.AutoSize = true;
			this.label1.ForeColor = Color.Black;
			this.label1.Location = new Point(7, 6);
			this.label1.Name = "label1";
			this.label1.Size = new Size(226, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Select the server monitor(s) you wish to open";
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.FormattingEnabled = true;
			this.checkedListBox1.Location = new Point(10, 26);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new Size(327, 101);
			this.checkedListBox1.TabIndex = 0;
			base.AcceptButton = this.button2;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ButtonFace;
			base.CancelButton = this.button1;
			base.ClientSize = new Size(347, 170);
			base.ControlBox = false;
			base.Controls.Add(this.checkedListBox1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.button1);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "OpenInstance";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Open Monitor";
			base.Move += new EventHandler(this.OpenInstance_Move);
			ResumeLayout(false);
			PerformLayout();
		}

		public OpenInstance(int left, int top)
		{
			this.InitializeComponent();
			this.leftAnchor = left;
			this.topAnchor = top;
			this.checkedListBox1.Items.AddRange(DeleteInstance.listOfMonitors().ToArray());
		}

		private void button2_Click(object sender, EventArgs e)
		{
			// Cleared first so that a dialog shown again does not collect names left from an
			// earlier OK.
			this.filenames.Clear();
			foreach (object item in this.checkedListBox1.CheckedItems)
			{
				// Each checked item is stored as its ToString text, so filenames holds only
				// strings, in the order CheckedItems gives them.
				this.filenames.Add(item.ToString());
			}
			base.Hide();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			this.filenames.Clear();
			base.Hide();
		}

		/// <summary>
		/// Pins the dialog to the anchor from the constructor, as DeleteInstance does.
		/// </summary>
		private void OpenInstance_Move(object sender, EventArgs e)
		{
			// Setting Left and Top here undoes every move, so the dialog stays where the caller
			// placed it.
			base.Left = this.leftAnchor;
			base.Top = this.topAnchor;
		}
	}
}
