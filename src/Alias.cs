namespace DranoTra
{
    public class Alias
    {
        #region Member Variables

        private int cb;
        private string cc;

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
            get { return cb; }
            set { cb = value; }
        }

            public string name
        {
            get { return cc; }
            private set { cc = value; }
        }
        
        #endregion
    }
}
