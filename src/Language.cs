using System;

namespace DranoTra
{
    public class Language
    {
        #region Member Variables

        private string cw;
        private string cp;
        private DateTime cd;

        #endregion

        #region Constructors

        public Language(string badWord, string badPhrase, DateTime dateTime)
        {
            cw = badWord;
            cp = badPhrase;
            cd = dateTime;
        }

        #endregion

        #region Properties

        public string getBadWord
        {
            get { return cw; }
        }

        public string getBadPhrase
        {
            get { return cp; }
        }

        public DateTime getDateTime
        {
            get { return cd; }
        }

        #endregion
    }
}
