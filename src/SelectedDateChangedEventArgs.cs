using System;

namespace DranoTra
{
    #region Delegates
    public delegate void SelectedDateChangedEventHandler(object sender, SelectedDateChangedEventArgs e);
    #endregion

    public class SelectedDateChangedEventArgs : EventArgs
    {
        private readonly DateTime cd;

        public SelectedDateChangedEventArgs(DateTime selectedDate)
        {
            cd = selectedDate;
        }

        public DateTime SelectedDate
        {
            get { return cd; }
        }
    }
}
