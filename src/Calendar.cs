/*
 * Draws the calendar itself. OnPaint and the click handler both work out positions from cellSize
 * and firstCellDate, so a click always maps to the day painted under it. The only state is
 * monthShown, which is always the first of a month, and selectedDate, which is always at midnight.
 * selectDay is the one path that changes either of them, repaints and raises the event. The arrow
 * buttons step selectedDate by a month rather than moving monthShown directly.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DranoTra
{
    /// <summary>
    /// Month view used by the chat log calendar: a title with previous/next buttons, a weekday
    /// header and a 6x7 grid of days starting on Sunday. Moving to another month sets newMonth
    /// before SelectedDateChanged is raised, so the listener can tell a month change from a day
    /// pick.
    /// </summary>
    public class Calendar : UserControl
    {
        /// <summary>
        /// Height in pixels of the month title band; the weekday header sits below it, and the day
        /// grid starts at their sum, 46.
        /// </summary>
        private const int titleHeight = 26;
        private const int headerHeight = 20;

        private Button previousButton;
        private Button nextButton;
        private DateTime monthShown;
        private DateTime selectedDate;

        /// <summary>
        /// Days to bold, matched by exact DateTime equality, so only entries at midnight can match
        /// a cell. Must not be null, because Array.IndexOf in OnPaint throws on a null array.
        /// </summary>
        public DateTime[] BoldedDates { get; set; } = new DateTime[0];
        public bool AbbreviateWeekDayHeader { get; set; }
        public Color InactiveMonthColor { get; set; } = Color.DarkGray;
        public Color ActiveMonthColor { get; set; } = Color.White;
        public Color BackgroundColor { get; set; } = Color.White;
        public Color BoldedDateFontColor { get; set; } = Color.Black;
        public Color SelectedDayColor { get; set; } = Color.DarkBlue;
        public Color SelectedDayFontColor { get; set; } = Color.White;
        public bool DisplayWeekendsDarker { get; set; }
        /// <summary>
        /// True when the last selectDay left the month shown before it; the value stays until the
        /// next selection.
        /// </summary>
        public bool newMonth;

        public event SelectedDateChangedEventHandler SelectedDateChanged;

        public Calendar()
        {
            InitializeComponent();
            // Starts on today at midnight, with the view on the first of today's month.
            selectedDate = DateTime.Today;
            monthShown = new DateTime(selectedDate.Year, selectedDate.Month, 1);
        }

        private void InitializeComponent()
        {
            this.previousButton = new Button();
            this.nextButton = new Button();
            this.SuspendLayout();
            // 
            // previousButton
            // 
            this.previousButton.Location = new Point(3, 2);
            this.previousButton.Name = "previousButton";
            this.previousButton.Size = new Size(24, 22);
            this.previousButton.TabIndex = 0;
            this.previousButton.Text = "<";
            this.previousButton.UseVisualStyleBackColor = true;
            this.previousButton.Click += new EventHandler(this.previousButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.nextButton.Location = new Point(123, 2);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new Size(24, 22);
            this.nextButton.TabIndex = 1;
            this.nextButton.Text = ">";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new EventHandler(this.nextButton_Click);
            // 
            // Calendar
            // 
            this.Controls.Add(this.previousButton);
            this.Controls.Add(this.nextButton);
            this.DoubleBuffered = true;
            this.Name = "Calendar";
            this.Size = new Size(150, 150);
            this.MouseClick += new MouseEventHandler(this.Calendar_MouseClick);
            this.ResumeLayout(false);
        }

        private DateTime firstCellDate
        {
            // The Sunday on or before the first of the shown month; DayOfWeek counts Sunday as 0.
            // A month starting on a Wednesday (3) starts the grid three days earlier. At most six
            // leading days plus 31 fit in the 42 cells, so the whole month is always shown.
            get { return monthShown.AddDays(-(int)monthShown.DayOfWeek); }
        }

        private SizeF cellSize
        {
            // Seven columns across the full width and six rows below the title and header; a 150
            // by 150 control gives cells of about 21.4 by 17.3 (104 / 6). The height is zero or
            // negative when the control is 46 pixels tall or less.
            get { return new SizeF(ClientSize.Width / 7f, (ClientSize.Height - titleHeight - headerHeight) / 6f); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackgroundColor);
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                StringFormat centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                // The month name and year follow the current culture's formatting.
                g.DrawString(monthShown.ToString("MMMM yyyy", CultureInfo.CurrentCulture), bold, Brushes.Black, new RectangleF(0, 0, ClientSize.Width, titleHeight), centre);

                SizeF cell = cellSize;
                DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
                for (int d = 0; d < 7; d++)
                {
                    // d runs from 0 to 6, Sunday to Saturday, matching the Sunday start of
                    // firstCellDate; the shortest names are used when AbbreviateWeekDayHeader is
                    // true, abbreviated ones otherwise.
                    string header = AbbreviateWeekDayHeader ? format.GetShortestDayName((DayOfWeek)d) : format.GetAbbreviatedDayName((DayOfWeek)d);
                    g.DrawString(header, Font, Brushes.Black, new RectangleF(d * cell.Width, titleHeight, cell.Width, headerHeight), centre);
                }

                DateTime day = firstCellDate;
                for (int row = 0; row < 6; row++)
                {
                    // day advances in the inner loop's increment, so the 42 cells walk through
                    // consecutive days row by row.
                    for (int col = 0; col < 7; col++, day = day.AddDays(1))
                    {
                        RectangleF bounds = new RectangleF(col * cell.Width, titleHeight + headerHeight + row * cell.Height, cell.Width, cell.Height);
                        // Comparing only the month number is enough, because 42 days from
                        // firstCellDate touch at most the previous, shown and next months, and
                        // their numbers all differ.
                        Color back = day.Month == monthShown.Month ? ActiveMonthColor : InactiveMonthColor;
                        if (DisplayWeekendsDarker && (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday))
                            back = ControlPaint.Dark(back, 0.05f);
                        Color fore = ForeColor;
                        bool isBold = Array.IndexOf(BoldedDates, day) > -1;
                        if (isBold) fore = BoldedDateFontColor;
                        // Selection colours override both the month colour and the bold colour. A
                        // selected bolded day still uses the bold font, because the font follows
                        // isBold.
                        if (day == selectedDate)
                        {
                            back = SelectedDayColor;
                            fore = SelectedDayFontColor;
                        }
                        using (Brush backBrush = new SolidBrush(back))
                        using (Brush foreBrush = new SolidBrush(fore))
                        {
                            g.FillRectangle(backBrush, bounds);
                            g.DrawRectangle(Pens.LightGray, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                            g.DrawString(day.Day.ToString(), isBold ? bold : Font, foreBrush, bounds, centre);
                        }
                    }
                }
            }
        }

        private void Calendar_MouseClick(object sender, MouseEventArgs e)
        {
            SizeF cell = cellSize;
            int top = titleHeight + headerHeight;
            // Clicks on the title or weekday header are ignored. So are clicks when the control is
            // too short for cells to have a positive size, which would otherwise mean dividing by
            // zero.
            if (e.Y < top || cell.Width <= 0 || cell.Height <= 0) return;
            // The clamps keep the column within 0 to 6 and the row within 0 to 5 whatever the
            // float division gives; for example, with 21.43-pixel cells, X = 149 gives column 6.
            int col = Math.Min(6, (int)(e.X / cell.Width));
            int row = Math.Min(5, (int)((e.Y - top) / cell.Height));
            // Clicking a grey cell of the neighbouring month selects that day and moves the view
            // to its month.
            selectDay(firstCellDate.AddDays(row * 7 + col));
        }

        private void previousButton_Click(object sender, EventArgs e)
        {
            // Steps from the selected day, not the shown month. AddMonths clamps to the end of the
            // month, so the 31st moves to the 30th of a 30-day month.
            selectDay(selectedDate.AddMonths(-1));
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            selectDay(selectedDate.AddMonths(1));
        }

        /// <summary>
        /// Selects a day; a day outside the shown month moves the view to its month first.
        /// </summary>
        private void selectDay(DateTime day)
        {
            // Computed before monthShown is replaced, so it tells whether the view is about to
            // change.
            newMonth = day.Year != monthShown.Year || day.Month != monthShown.Month;
            if (newMonth) monthShown = new DateTime(day.Year, day.Month, 1);
            // .Date drops any time of day, so the equality test in OnPaint can match a grid cell.
            selectedDate = day.Date;
            // Invalidate only queues a repaint. Anything the event listener changes, such as
            // BoldedDates, therefore appears in that same repaint.
            Invalidate();
            if (SelectedDateChanged != null)
                SelectedDateChanged(this, new SelectedDateChangedEventArgs(selectedDate));
        }
    }
}
