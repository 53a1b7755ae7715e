/*
 * Orders Player objects by GUID string, ascending.
 */
using System;
using System.Collections;

namespace DranoTra
{
    public class PlayerGUIDComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((Player)x).GUID.CompareTo(((Player)y).GUID);
        }
    }
}
