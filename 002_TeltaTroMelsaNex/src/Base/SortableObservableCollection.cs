using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TeltaTro.MelsaNex.Base
{
    public class SortableObservableCollection<T> : ObservableCollection<T>
    {
        public SortableObservableCollection()
            : base()
        {
        }
        public SortableObservableCollection(List<T> list)
            : base(list)
        {
        }
        public SortableObservableCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Sort the collection via key selector. 
        /// ONLY keyselector of type object or string (can not be enum). 
        /// Cannot be used for case insensitive string comparison. Use comparer version except for object or string.
        /// </summary>
        /// <param name="keySelector"></param>
        /// <param name="direction"></param>
        public void Sort<TKey>(Func<T, TKey> keySelector, System.ComponentModel.ListSortDirection direction)
        {
            switch (direction)
            {
                case System.ComponentModel.ListSortDirection.Ascending:
                    {
                        // OrderBy is stable, so items with equal keys keep their current relative
                        // order.
                        ApplySort(Items.OrderBy(keySelector));
                        break;
                    }
                case System.ComponentModel.ListSortDirection.Descending:
                    {
                        // Any direction value other than Ascending or Descending leaves the
                        // collection unchanged.
                        ApplySort(Items.OrderByDescending(keySelector));
                        break;
                    }
            }
        }

        /// <summary>
        /// Sort the collection via key selector and comparer. Use this to sort collections on enum types
        /// or string members case insensitively
        /// </summary>
        /// <param name="keySelector"></param>
        /// <param name="comparer"></param>
        public void Sort<TKey>(Func<T, TKey> keySelector, IComparer<TKey> comparer)
        {
            ApplySort(Items.OrderBy(keySelector, comparer));
        }

        /// <summary>
        /// Reorders through Move rather than clearing and re-adding, so bound views receive move
        /// notifications and keep the same item instances.
        /// </summary>
        private void ApplySort(IEnumerable<T> sortedItems)
        {
            var sortedItemsList = sortedItems.ToList();

            for (int i = 0; i < sortedItemsList.Count; i++)
            {
                // Positions before i already hold the sorted items, so the item is looked up from
                // i on; an equal item placed earlier is not found again. Each Move costs a linear
                // search, so a sort is quadratic in the item count.
                int from = i;
                while (!EqualityComparer<T>.Default.Equals(Items[from], sortedItemsList[i]))
                    from++;
                Move(from, i);
            }
        }
    }
}
