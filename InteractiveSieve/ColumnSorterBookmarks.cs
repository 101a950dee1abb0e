/*
 * Orders ListView rows by one column for a list sorter: column 0 is compared as integers, all
 * other columns as text, and the sign of the result is flipped for descending order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace InteractiveSieve
{
    public class ColumnSorterBookmarks : IComparer
    {
        public int CurrentColumn;
        public SortOrder order = SortOrder.Ascending;

        public ColumnSorterBookmarks()
        {
        }

        // Compare the items in the column for sorting the form view
        public int Compare(object x, object y)
        {
            ListViewItem firstItem = (ListViewItem)x;
            ListViewItem secondItem = (ListViewItem)y;

            int result = 0;

            if (CurrentColumn == 0)
            {
                // Int32.Parse throws unless both column-0 texts are whole numbers.
                Int32 firstInt = Int32.Parse(firstItem.SubItems[CurrentColumn].Text);
                result = firstInt.CompareTo(Int32.Parse(secondItem.SubItems[CurrentColumn].Text));
            }
            else
            {
                result = String.Compare(firstItem.SubItems[CurrentColumn].Text, secondItem.SubItems[CurrentColumn].Text);
            }

            // Any order other than Ascending gives -1, so a result of 1 becomes -1 and the rows
            // come out reversed.
            return result * ((order == SortOrder.Ascending) ? 1 : -1);
        }
    }
}
