using System;
using System.Collections.Generic;

namespace TeltaTro.MelsaNex.Controls
{
    public class ColumnSpreader
    {
        public List<int> ColumnBins
        {
            get { return _columnCounts; }
        }

        public void Clear()
        {
            _columnCounts.Clear();
        }

        /// <summary>
        /// Splits numItems into consecutive column bins. Each bin is at least 1, the bins sum to
        /// numItems, and they never grow from left to right. The returned list is the one
        /// ColumnBins exposes, so later calls change it. Non-positive input returns null and leaves
        /// the earlier bins in place.
        /// </summary>
        public List<int> SpreadItems(int numItems, int numColumns)
        {
            if ((numItems <= 0) || (numColumns <= 0))
            {
                return null;
            }

            // more columns than items does not make sense
            numColumns = Math.Min(numItems, numColumns);

            _columnCounts.Clear();
            for (var i = 0; i < numColumns; i++)
            {
                _columnCounts.Add(0);
            }

            int maxItemsPerColumn = numItems / numColumns;
            int remainder = numItems % numColumns;

            if (remainder > 0) // Need to spread the columns out because there is remainder in the division
            {
                // find a number of items that fits well by incrementing max items 
                // look for places where an extra column does not have to be added
                maxItemsPerColumn++;
                // If filling columns at the rounded-up size leaves exactly one shorter last
                // column, that layout is used: 11 items in 4 columns gives 3,3,3,2. Otherwise the
                // items are spread evenly: 5 items in 4 columns gives 2,1,1,1.
                if ((numItems / maxItemsPerColumn == (numColumns - 1)) && (numItems % maxItemsPerColumn != 0))
                {
                    for (var i = 0; i < numColumns - 1; i++)
                    {
                        _columnCounts[i] = maxItemsPerColumn;
                    }
                    _columnCounts[numColumns - 1] = numItems % maxItemsPerColumn;
                }
                else
                {
                    for (var i = 0; i < numColumns; i++)
                    {
                        _columnCounts[i] = maxItemsPerColumn - 1;
                    }
                    // spread the remainder out amonst the columns evenly
                    remainder = numItems % numColumns;
                    if (remainder > 0)
                    {
                        for (var i = 0; i < remainder; i++)
                        {
                            _columnCounts[i] += 1;
                        }
                    }
                }
            }
            else // allocate columns based on max items per column and be done
            {
                for (var i = 0; i < numColumns; i++)
                {
                    _columnCounts[i] = maxItemsPerColumn;
                }
            }

            return _columnCounts;
        }

        #region Instance Members
        private readonly List<int> _columnCounts = new List<int>();
        #endregion

    }
}
