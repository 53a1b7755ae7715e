using System;

namespace DranoTra
{
    public class Bind
    {
        #region Member Variables

        private string ca;
        private string ck;
        private DateTime cd;

        #endregion

        #region Constructors

        public Bind(string action, string key, DateTime dateTime)
        {
            ca = action;
            ck = key;
            cd = dateTime;
        }

        #endregion

        #region Properties

        public string getkey
        {
            get { return ck; }
        }

        public string getaction
        {
            get { return ca; }
        }

        public DateTime getDateTime
        {
            get { return cd; }
        }

        #endregion
    }
}
