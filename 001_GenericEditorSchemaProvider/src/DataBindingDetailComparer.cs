using System.Collections.Generic;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Orders binding details by their position in the schema's OrderedDataBinding list.
    /// </summary>
    internal class DataBindingDetailComparer : IComparer<DataBindingDetail>
    {
        Secd _secd;

        //-------------------------------------------------------------------------------
        public DataBindingDetailComparer(Secd secd)
        {
            _secd = secd;
        }

        //-------------------------------------------------------------------------------
        public int Compare(DataBindingDetail dataBindingDetail1, DataBindingDetail dataBindingDetail2)
        {
            //Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.

            int iIndexOfDataBindingDetail1 = _secd.OrderedDataBinding.IndexOf(dataBindingDetail1);
            // A detail not in the list gets -1 and so sorts ahead of every listed one. Two
            // unlisted details compare equal.
            int iIndexOfDataBindingDetail2 = _secd.OrderedDataBinding.IndexOf(dataBindingDetail2);
            //if dataBindingDetail1 < dataBindingDetail2 then return a -ve value
            //if dataBindingDetail1 == dataBindingDetail2 then return 0
            //if dataBindingDetail1 > dataBindingDetail2 then return a +ve value

            if (iIndexOfDataBindingDetail1 > iIndexOfDataBindingDetail2)
            {
                return 1;
            }
            else if (iIndexOfDataBindingDetail2 > iIndexOfDataBindingDetail1)
            {
                return -1;
            }

            return 0;
        }
    }
}
