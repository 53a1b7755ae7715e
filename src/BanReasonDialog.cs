/*
 * Shows a small fixed dialog asking for a ban reason, with the player's name added to the title
 * and a drop-down prefilled from that player's recorded language and bind kicks and warnings. The
 * caller reads the public reason field after the OK button sets DialogResult to OK, which closes a
 * dialog shown with ShowDialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DranoTra
{
	/// <summary>
	/// Modal-style form that lets an admin type a ban reason or pick one built from the player's
	/// recorded kicks and warnings; the result is read from the public reason field after OK ends
	/// ShowDialog.
	/// </summary>
	public class BanReasonDialog : Form
	{
		private Label label1;
		private ComboBox comboBox;
		private Button button1;
		public Player player;
        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(202, 26);
            this.label1.TabIndex = 2;
            this.label1.Text = "Please enter a reason in the box below or\r\nselect a reason from the drop down li" +
                "st.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBox
            // 
            this.comboBox.Location = new System.Drawing.Point(15, 45);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(223, 21);
            this.comboBox.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(88, 72);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // BanReasonDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(251, 105);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BanReasonDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reason For Banning ";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		/// <summary>
		/// Used as the initial combo text, and again whenever the box is left empty on OK.
		/// </summary>
		public string reason = "Admin Decision";
		public BanReasonDialog(Player p)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			player = p;
			Text += p.name;
			GetReasonsAndPopulateComboList();
		}

		private void GetReasonsAndPopulateComboList ()
		{
			string[] temp = player.GetPlayerLanguageKicks();
			comboBox.Text= reason;
			// Each record spans three array entries, so the index steps by three. With two
			// language kicks it reads temp[0] and temp[3]. Identical reason strings are added only
			// once.
			for(int i=0; i<player.LanguageKicksCount()*3; i+=3)
			{
				string s = "For saying the word - " + temp[i];
				if (!comboBox.Items.Contains(s))
					comboBox.Items.Add(s);
			}
			temp = player.GetPlayerLanguageWarnings();
			for(int i=0; i<player.LanguageWarningsCount()*3; i+=3)
			{
				string s = "For saying the word - " + temp[i];
				if (!comboBox.Items.Contains(s))
					comboBox.Items.Add(s);
			}
			temp = player.GetPlayerBindKicks();
			for(int i=0; i<player.BindKicksCount()*3; i+=3)
			{
				string s = "For binding " + temp[i] + " to " + temp[i+1];
				if (!comboBox.Items.Contains(s))
					comboBox.Items.Add(s);
			}
			temp = player.GetPlayerBindWarnings();
			for(int i=0; i<player.BindWarningsCount()*3; i+=3)
			{
				string s = "For binding " + temp[i] + " to " + temp[i+1];
				if (!comboBox.Items.Contains(s))
					comboBox.Items.Add(s);
			}
			// Summary lines are offered only when the matching count is above one.
			if (player.LanguageKicksCount()>1) comboBox.Items.Add ("For accumulating " + player.LanguageKicksCount() + " kicks for bad language.");
			if (player.LanguageWarningsCount()>1) comboBox.Items.Add ("For accumulating " + player.LanguageWarningsCount() + " warnings for bad language.");
			if (player.BindKicksCount()>1) comboBox.Items.Add ("For accumulating " + player.BindKicksCount() + " kicks for disallowed binds.");
			comboBox.Refresh();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			reason = (!String.IsNullOrEmpty(comboBox.Text)) ? comboBox.Text : "Admin Decision";
			DialogResult = DialogResult.OK;
		}
	}
}
