/*
 * Sorts players by bind warning count, highest first, because y is compared with x.
 */
using System;
using System.Collections;

namespace DranoTra
{
    public class PlayerBindWarningsComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((Player)y).BindWarningsCount().CompareTo(((Player)x).BindWarningsCount());
        }
    }
}
