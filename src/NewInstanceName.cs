/*
 * Asks for a name for a new monitor, turns it into a folder-safe form, and accepts it only if no
 * "<name>/<name>.xml" exists under the startup path. With the first radio button the name alone is
 * accepted. With the second, a folder is created and a user-picked XML file is copied into it as
 * "<name>.xml", and a folder this creates is removed again if the copy fails. The caller reads
 * instanceName, which stays null until a name is accepted, and the OK button closes the dialog
 * only then. The window is held at the coordinates passed to the constructor.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace DranoTra
{
    public class NewInstanceName : Form
    {
        private Button button1;
        private Button button2;
        private TextBox textBox1;
        private Label label1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        /// <summary>
        /// These are the screen coordinates the Move handler keeps the form at.
        /// </summary>
        private int leftAnchor {get; set;}
        private int topAnchor {get; set;}
        private string _instanceName;

        public NewInstanceName(int left, int top)
        {
            InitializeComponent();
            leftAnchor = left;
            topAnchor = top;
            instanceName = null;
        }

        #region Properties
        public string instanceName
        {
            get { return _instanceName; }
            set { _instanceName = value; }
        }
        #endregion
        
        #region Methods
        private void button2_Click(object sender, EventArgs e)
        {
            // The result is compared with the raw text, so any space in it triggers the notice
            // below.
            string clean = FolderNameFromText(textBox1.Text.Replace(" ", "_"));
            if (clean != textBox1.Text)
                MessageBox.Show("Your monitor name contained illegal characters.\r\n" + textBox1.Text + "\r\n...has been truncated to...\r\n" + clean, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            textBox1.Text = clean;
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                MessageBox.Show("Nothing was entered into the name box!!!", "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // Only the settings XML marks a name as taken; a folder without it does not.
                if (File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + textBox1.Text + Path.DirectorySeparatorChar + textBox1.Text + ".xml"))
                {
                    MessageBox.Show("The name '" + textBox1.Text + "' already exists !!! \r\n\r\nPlease try again.", "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    textBox1.Text = "";
                }
                else
                {
                    if (radioButton1.Checked)
                        instanceName = textBox1.Text;
                    else
                    {
                        // This is read before moveFile, which creates the folder.
                        bool folderExisted = Directory.Exists(Application.StartupPath + Path.DirectorySeparatorChar + textBox1.Text);
                        if (moveFile())
                            instanceName = textBox1.Text;
                        else
                        {
                            // moveFile created this folder before the file dialog, so a cancelled
                            // or failed import removes it again, unless it was there before.
                            if (!folderExisted)
                                Directory.Delete(Application.StartupPath + Path.DirectorySeparatorChar + textBox1.Text); 
                            MessageBox.Show("Failed to copy XML file.", "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
            // Only an accepted name closes the dialog; otherwise the user can try again.
            if (instanceName != null)
                DialogResult = DialogResult.OK;
        }

        private bool moveFile()
        {
            Directory.CreateDirectory(Application.StartupPath + Path.DirectorySeparatorChar + textBox1.Text);
            string xmlfile = selectXMLFile();
            if (!string.IsNullOrEmpty(xmlfile))
            {
                string file = xmlfile;
                // The copy overwrites any existing file of that name, and the result is whether
                // the target exists afterwards.
                File.Copy(file, Application.StartupPath + Path.DirectorySeparatorChar + textBox1.Text + Path.DirectorySeparatorChar + textBox1.Text + ".xml", true);
                return File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + textBox1.Text + Path.DirectorySeparatorChar + textBox1.Text + ".xml");
            }
            return false;
        }

        private string selectXMLFile()
        {
            // Returns the chosen path, or null when the dialog is cancelled; the dialog is
            // disposed either way.
            using (OpenFileDialog xmlfile = new OpenFileDialog
                                         {
                                             Filter = "*.xml (*.xml)|*.xml",
                                             InitialDirectory = Application.StartupPath,
                                             RestoreDirectory = true,
                                             CheckFileExists = true,
                                             CheckPathExists = true,
                                             Title = "Please select the XML file to use for  " + textBox1.Text
                                         })
                return xmlfile.ShowDialog() == DialogResult.OK ? xmlfile.FileName : null;
        }

        private void NewInstanceName_Move(object sender, EventArgs e)
        {
            // Any move of the form is undone by setting it back to the anchor coordinates.
            Left = leftAnchor;
            Top = topAnchor;
        }

        public static string FolderNameFromText(string name) 
        {
            // For example, "  my  server.1 " is trimmed to "my  server.1", its spaces become
            // "my__server.1", runs of underscores collapse to "my_server.1", and the regex drops
            // non-word characters, giving "my_server1".
            string folderName = name.Trim();
            folderName = folderName.Replace(" ", "_");
            // The loop repeats Replace until no double underscore is left, because one pass turns
            // "___" into "__".
            if (folderName.IndexOf("__") > -1)
                for (; folderName.IndexOf("__") > -1; folderName = folderName.Replace("__", "_"))
                {}
            // \W matches everything except letters, digits and underscore, so hyphens and dots are
            // removed here too.
            folderName = Regex.Replace(folderName, @"\W*", "");
            // Names longer than 50 characters are cut to their first 49.
            if (folderName.Length > 50)
                folderName = folderName.Substring(0, 49);
            char[] remove = new char[] { '-', '.'};
            folderName = folderName.TrimStart(remove);
            folderName = folderName.TrimEnd(remove);
            return folderName;
        }
        #endregion

        private void InitializeComponent()
        {
            this.button1 = new Button();
            this.button2 = new Button();
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = SystemColors.ButtonFace;
            this.button1.DialogResult = DialogResult.Cancel;
            this.button1.Location = new Point(145, 102);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // button2
            // 
            this.button2.BackColor = SystemColors.ButtonFace;
            this.button2.DialogResult = DialogResult.None;
            this.button2.Location = new Point(64, 102);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "OK";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(10, 27);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(258, 20);
            this.textBox1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(7, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(263, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Please enter a unique name for this DranoTra monitor";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.ForeColor = Color.Black;
            this.radioButton1.Location = new Point(78, 53);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(119, 17);
            this.radioButton1.TabIndex = 4;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "New Server Monitor";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.ForeColor = Color.Black;
            this.radioButton2.Location = new Point(78, 75);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(120, 17);
            this.radioButton2.TabIndex = 5;
            this.radioButton2.Text = "Import XML Settings";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // NewInstanceName
            // 
            this.AcceptButton = this.button2;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ButtonFace;
            this.CancelButton = this.button1;
            this.ClientSize = new Size(278, 134);
            this.ControlBox = false;
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "NewInstanceName";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "NewInstanceName";
            this.Move += new EventHandler(this.NewInstanceName_Move);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
