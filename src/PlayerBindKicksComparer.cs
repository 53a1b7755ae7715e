/*
 * Orders Player objects by BindKicksCount() descending, since y's count is compared against x's.
 */
using System;
using System.Collections;

namespace DranoTra
{
    public class PlayerBindKicksComparer : IComparer
    {
        public int Compare(object x, object y)
        {
                return ((Player)y).BindKicksCount().CompareTo(((Player)x).BindKicksCount());
        }
    }
}
