namespace DranoTra
{
    #region Delegates
    public delegate void SelectedDateChangedEventHandler(object sender, SelectedDateChangedEventArgs e);
    #endregion
}
