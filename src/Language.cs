/*
 * Holds two strings, a bad word and a bad phrase, plus a DateTime, all set once by the constructor
 * and exposed read-only.
 */
using System;

namespace DranoTra
{
    public class Language
    {
        #region Member Variables

        private string _badWord;
        private string _badPhrase;
        private DateTime _dateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Nothing is checked or copied here, so null strings are stored as given and returned by
        /// the getters.
        /// </summary>
        public Language(string badWord, string badPhrase, DateTime dateTime)
        {
            _badWord = badWord;
            _badPhrase = badPhrase;
            _dateTime = dateTime;
        }

        #endregion

        #region Properties

        public string getBadWord
        {
            get { return _badWord; }
        }

        public string getBadPhrase
        {
            get { return _badPhrase; }
        }

        public DateTime getDateTime
        {
            get { return _dateTime; }
        }

        #endregion
    }
}
