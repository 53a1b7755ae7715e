/*
 * Holds an action, a key and a time, set once by the constructor and then only readable through
 * the get-prefixed properties.
 */
using System;

namespace DranoTra
{
    public class Bind
    {
        #region Member Variables

        private string _action;
        private string _key;
        private DateTime _dateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// No argument is checked, so a null action or key is stored as given and returned by the
        /// getters.
        /// </summary>
        public Bind(string action, string key, DateTime dateTime)
        {
            _action = action;
            _key = key;
            _dateTime = dateTime;
        }

        #endregion

        #region Properties

        public string getkey
        {
            get { return _key; }
        }

        public string getaction
        {
            get { return _action; }
        }

        public DateTime getDateTime
        {
            get { return _dateTime; }
        }

        #endregion
    }
}
