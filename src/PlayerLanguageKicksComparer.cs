/*
 * Orders Player objects by LanguageKicksCount() descending, because y is compared against x.
 */
using System;
using System.Collections;

namespace DranoTra
{
    public class PlayerLanguageKicksComparer : IComparer
    {
        public int Compare(object x, object y)
        {
                return ((Player)y).LanguageKicksCount().CompareTo(((Player)x).LanguageKicksCount());
        }
    }
}
