/*
 * Declares the handler delegate and event arguments for a selected-date change. The DateTime is
 * set once in the constructor and can only be read afterwards.
 */
using System;

namespace DranoTra
{
    #region Delegates
    public delegate void SelectedDateChangedEventHandler(object sender, SelectedDateChangedEventArgs e);
    #endregion

    public class SelectedDateChangedEventArgs : EventArgs
    {
        private readonly DateTime _selectedDate;

        public SelectedDateChangedEventArgs(DateTime selectedDate)
        {
            _selectedDate = selectedDate;
        }

        public DateTime SelectedDate
        {
            get { return _selectedDate; }
        }
    }
}
