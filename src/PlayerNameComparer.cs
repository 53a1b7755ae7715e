/*
 * Orders Player objects by name ascending; PlayerCollection re-sorts with it after each change.
 */
using System;
using System.Collections;

namespace DranoTra
{
    public class PlayerNameComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((Player)x).name.CompareTo(((Player)y).name);
        }
    }
}
