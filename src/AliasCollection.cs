/*
 * Keeps a list of Alias objects with one entry per exact name. Repeated names are merged into a
 * counter, and the list stays ordered by count, highest first.
 */
using System;
using System.Collections;

namespace DranoTra
{
    class AliasCollection : CollectionBase
    {
        #region Public Methods

        public void Add(Alias alias)
        {
            // Matching uses case-sensitive string equality, so "Bob" and "bob" stay separate. On a
            // match only the stored count rises by one, whatever count the passed alias carries.
            Alias theAlias = GetAlias(alias.name);

            if (theAlias != null)
                theAlias.count = theAlias.count + 1;
            else
                List.Add(alias);

            // The list is re-sorted after every add, and the sort is not stable, so aliases with
            // equal counts may swap places.
            sort(new AliasCountComparer());
        }

        public Alias Item(int index)
        {
            return (Alias)List[index];
        }

        #endregion

        #region Private Methods

        private Alias GetAlias(string name)
        {
            foreach (Alias player in List)
            {
                if (player.name == name)
                    return player;

            }
            return null;
        }

        private void sort(IComparer comparer)
        {
            InnerList.Sort(comparer);
        }

        #endregion
    }

    public class AliasNameComparer : IComparer
    {
        public int Compare(object x, object y)
        {

            return ((Alias)x).name.CompareTo(((Alias)y).name);
        }
    }

    public class AliasCountComparer : IComparer
    {
        public int Compare(object x, object y)
        {

            // The arguments are swapped to sort descending: counts 3 for x and 5 for y give
            // 5.CompareTo(3) > 0, so the alias with 5 comes first.
            return ((Alias)y).count.CompareTo(((Alias)x).count);
        }
    }
}
