/*
 * Shows a calendar whose bolded days are the dates parsed from file names in the instance's
 * folder, and opens that day's chat log in Notepad when such a day is clicked. The constructor
 * reads the folder once through getLogDates, gives the dates to the calendar, then places and
 * wires it. The selection handler matches the clicked day against the same array and starts the
 * one reused Process. A set newMonth flag stops a selection from opening anything, and the handler
 * clears it after every selection.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DranoTra
{
    public class ChatLogCalendar : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Button button1;
        private readonly string instanceName;
        private readonly DateTime[] boldedDates;
        private IContainer components = null;
        /// <summary>
        /// One Process object is reused for every Notepad launch and is disposed with the form.
        /// </summary>
        private readonly Process plog = new Process();
        private readonly Calendar calendar = new Calendar();


        public ChatLogCalendar(string i)
        {
            InitializeComponent();
            instanceName = i;
            // InitializeComponent has already set the designer title, so the instance name is put
            // in front of it; the call order matters here.
            Text = instanceName + " Server " + Text;
            boldedDates = getLogDates();
            calendar.BoldedDates = boldedDates;
            setupCalendar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing) plog.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 28);
            this.label1.Name = "label1";
            this.label1.Size = new Size(183, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Available chat log dates are shown in";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.LightBlue;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Maroon;
            this.label2.Location = new Point(191, 28);
            this.label2.Name = "label2";
            this.label2.Size = new Size(31, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "bold";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(9, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(298, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Click on a date to review the chat log for that date in Notepad";
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.Cancel;
            this.button1.Location = new Point(119, 363);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // ChatLogCalendar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button1;
            this.ClientSize = new Size(313, 394);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChatLogCalendar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Chat Log Calendar";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Methods
        private void setupCalendar()
        {
            calendar.Width = 289;
            calendar.Height = 290;
            calendar.AutoScaleMode = AutoScaleMode.Font;
            calendar.AbbreviateWeekDayHeader = true;
            calendar.BorderStyle = BorderStyle.FixedSingle;
            calendar.InactiveMonthColor = Color.DarkGray;
            calendar.ActiveMonthColor = Color.White;
            calendar.BackgroundColor = Color.White;
            calendar.DisplayWeekendsDarker = false;
            calendar.Left = 12;
            calendar.Top = 53;
            calendar.BoldedDateFontColor = Color.DarkRed;
            calendar.BackColor = Color.White;
            calendar.SelectedDayColor = Color.DarkBlue;
            calendar.SelectedDayFontColor = Color.Black;
            calendar.SelectedDateChanged += calendar_DateSelected;
            calendar.newMonth = false;
            Controls.Add(calendar);
        }

        /// <summary>
        /// Expects file names starting "yyyy-MM-dd" in the instance folder; files that do not parse
        /// are skipped. The array has a slot for every file; unfilled slots stay DateTime.MinValue.
        /// </summary>
        private DateTime[] getLogDates()
        {
            var n = 0;
            var path = Application.StartupPath + Path.DirectorySeparatorChar + instanceName;
            // Directory.GetFiles throws if the instance folder is missing, and that exception
            // leaves the constructor.
            var files = Directory.GetFiles(path);
            var arr = new DateTime[files.Length];
            foreach (var file in files)
            {
                // GetFiles returns full paths, so removing the folder prefix leaves the bare file
                // name to parse.
                var f = file.Replace(Application.StartupPath + Path.DirectorySeparatorChar + instanceName + Path.DirectorySeparatorChar, "");
                try
                {
                    // Only characters 0-3, 5-6 and 8-9 are read, and the separators at positions 4
                    // and 7 are not checked. A short name, a non-digit or an impossible day
                    // throws, the empty catch skips the file and n stays put, so parsed dates fill
                    // the front of the array.
                    var year = Convert.ToInt32(f.Substring(0, 4));
                    var month = Convert.ToInt32(f.Substring(5, 2));
                    var day = Convert.ToInt32(f.Substring(8, 2));
                    arr[n] = new DateTime(year, month, day);
                    n++;
                }
                catch { }
            }
            return arr;
        }

        private void calendar_DateSelected(object sender, SelectedDateChangedEventArgs e)
        {

            DateTime date = e.SelectedDate;
            foreach (DateTime cdate in boldedDates)
            {
                // Dates are compared as short-date strings, so any time part is ignored, and a set
                // newMonth flag blocks the match.
                if (date.ToShortDateString() == cdate.ToShortDateString() &&
                    calendar.newMonth == false)
                {
                    string mn, dd;
                    int day = cdate.Day;
                    int month = cdate.Month;
                    int year = cdate.Year;
                    mn = month.ToString();

                    // Zero-pads month and day so the name matches the yyyy-MM-dd prefix; for
                    // example, month 3 becomes "03" and day 7 becomes "07".
                    if (month < 10)
                        mn = "0" + month;
                    dd = day.ToString();
                    if (day < 10)
                        dd = "0" + day;
                    // A bolded day may come from any file in the folder, so the expected name
                    // "<date> <instance>_chat.log" is checked before launching.
                    if (File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + instanceName + Path.DirectorySeparatorChar + year + "-" + mn + "-" + dd + " " + instanceName + "_chat.log"))
                    {
                        // No Exited event is raised; the form does not track the Notepad process
                        // after Start.
                        plog.EnableRaisingEvents = false;
                        plog.StartInfo.FileName = "notepad";
                        plog.StartInfo.Arguments = Application.StartupPath + Path.DirectorySeparatorChar + instanceName + Path.DirectorySeparatorChar + year + "-" + mn + "-" + dd + " " + instanceName + "_chat.log";
                        plog.Start();
                    }
                    else
                    {
                        MessageBox.Show("Unable to find chat.log for " + year + "-" + mn + "-" + dd);
                    }
                }
            }
            calendar.newMonth = false;
        }
        #endregion
    }
}
