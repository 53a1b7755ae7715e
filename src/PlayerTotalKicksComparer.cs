/*
 * Orders players by BindKicksCount() plus LanguageKicksCount(), highest first: totals of 2 for x
 * and 5 for y give 5.CompareTo(2) > 0, so y sorts first.
 */
using System;
using System.Collections;

namespace DranoTra
{
    public class PlayerTotalKicksComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            int totalX = ((Player)x).BindKicksCount() + ((Player)x).LanguageKicksCount();

                return ((((Player)y).BindKicksCount() + ((Player)y).LanguageKicksCount())).CompareTo(totalX);
        }
    }
}
