/*
 * Orders Player objects by AliasCount() descending, since y's count is compared against x's.
 */
using System;
using System.Collections;

namespace DranoTra
{
    public class PlayerAliasCountComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((Player)y).AliasCount().CompareTo(((Player)x).AliasCount());
        }
    }
}
