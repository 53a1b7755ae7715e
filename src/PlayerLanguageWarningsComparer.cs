/*
 * Orders Player objects by LanguageWarningsCount() descending, because y is compared against x.
 */
using System;
using System.Collections;

namespace DranoTra
{
    public class PlayerLanguageWarningsComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((Player)y).LanguageWarningsCount().CompareTo(((Player)x).LanguageWarningsCount());
        }
    }
}
