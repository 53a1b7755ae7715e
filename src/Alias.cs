/*
 * Holds one name recorded for a player and how many times it was recorded. The name is fixed at
 * construction. The count starts at 1 and AliasCollection.Add raises it on repeats.
 */
namespace DranoTra
{
    public class Alias
    {
        #region Member Variables

        private int _count;
        private string _name;

        #endregion

        #region Constructors

        public Alias(string a)
        {
            name = a;
            count = 1;
        }

        #endregion

        #region Properties

        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

            public string name
        {
            get { return _name; }
            private set { _name = value; }
        }
        
        #endregion
    }
}
