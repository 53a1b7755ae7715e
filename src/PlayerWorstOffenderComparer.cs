/*
 * Orders players by the sum of their language and bind kicks and warnings, highest first. Equal
 * totals fall back to reverse name order, so "Al" and "Bob" with the same total sort as "Bob",
 * then "Al".
 */
using System;
using System.Collections;

namespace DranoTra
{
    public class PlayerWorstOffenderComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            int totalX = ((Player)x).LanguageKicksCount() + ((Player)x).BindKicksCount() + ((Player)x).LanguageWarningsCount() + ((Player)x).BindWarningsCount();
            int totalY = ((Player)y).LanguageKicksCount() + ((Player)y).BindKicksCount() + ((Player)y).LanguageWarningsCount() + ((Player)y).BindWarningsCount();
                return (totalY != totalX) ? totalY.CompareTo(totalX) : ((Player)y).name.CompareTo(((Player)x).name);
        }
    }
}
