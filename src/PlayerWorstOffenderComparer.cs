using System;
using System.Collections;

namespace DranoTra
{
    public class PlayerWorstOffenderComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            string xValue = ((Player)x).LanguageKicksCount() + ((Player)x).BindKicksCount() + ((Player)x).LanguageWarningsCount() + ((Player)x).BindWarningsCount() + ((Player)x).name;
            string yValue = ((Player)y).LanguageKicksCount() + ((Player)y).BindKicksCount() + ((Player)y).LanguageWarningsCount() + ((Player)y).BindWarningsCount() + ((Player)y).name;
                return (yValue).CompareTo(xValue);
        }
    }
}
