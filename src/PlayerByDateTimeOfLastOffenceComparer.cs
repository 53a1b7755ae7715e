/*
 * Orders Player objects by LastDateTime with the largest value first, since y is compared against
 * x.
 */
using System;
using System.Collections;

namespace DranoTra
{
    public class PlayerByDateTimeOfLastOffenceComparer : IComparer
    {
        public int Compare(object x, object y)
        {
                return ((Player)y).LastDateTime.CompareTo(((Player)x).LastDateTime);
        }
    }
}
