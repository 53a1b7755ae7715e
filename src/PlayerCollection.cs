/*
 * Keeps Player objects unique by GUID and sorted by name. Adding a player whose GUID is already
 * present records its name as an alias on the existing entry instead of adding a second entry.
 * Every method swallows all exceptions, so a failure leaves the call without effect and lookups
 * return null.
 */
using System;
using System.Collections;

namespace DranoTra
{
    class PlayerCollection : CollectionBase
    {
        public void Add(Player player)
        {
            try
            {
                Player existingPlayer = GetPlayerFromGUID(player.GUID);
                if (existingPlayer == null)
                {
                    List.Add(player);
                }
                else
                {
                    existingPlayer.AddAlias(new Alias(player.name));
                }

                // Name order is restored after every Add and Remove, which undoes any order set
                // earlier through the public sort.
                sort(new PlayerNameComparer());
            }
            catch
            {
            }
        }

        public void Remove(string guid)
        {
            try
            {
                Player player = GetPlayerFromGUID(guid);
                if (player != null)
                    List.Remove(player);

                // This sort runs even when no player matched the GUID.
                sort(new PlayerNameComparer());
            }
            catch
            {
            }
        }

        public Player GetPlayerFromGUID(string guid)
        {
            try
            {
                foreach (Player player in List)
                {
                    if (player.GUID == guid)
                        return player;
                }
            }
            catch
            {
            }
            return null;
        }

        public Player GetPlayerFromIndex(int index)
        {
            try
            {
                // A negative index returns null here, and an index past the end throws inside the
                // try and also yields null.
                if (index > -1)
                    return (Player)List[index];
            }
            catch
            {
            }
            return null;
        }

        public void sort(IComparer comparer)
        {
            InnerList.Sort(comparer);
        }

    }
}
