/*
 * Typed list of Bind objects in insertion order, with no duplicate check or sorting; Item throws
 * for an out-of-range index.
 */
using System.Collections;

namespace DranoTra
{
    class BindCollection : CollectionBase
    {

        #region Public Methods

        public void Add(Bind bind)
        {            
                List.Add(bind);           
        }

        public Bind Item(int index)
        {
            return (Bind)List[index];
        }

        #endregion

    }
}
