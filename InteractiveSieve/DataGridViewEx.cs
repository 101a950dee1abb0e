/*
 * A DataGridView that can hold back row-state-change handling while Suspended is true. Changes to
 * displayed rows are stored by row index and passed to the base handler when Suspended changes
 * value. For rows not on screen, only a change that makes the row visible goes through at once,
 * and other changes are dropped.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace InteractiveSieve
{
    //-----------------------------
    // suspend/resume events
    //-----------------------------
    public class DataGridViewEx : DataGridView
    {
        Dictionary<int, DataGridViewRowStateChangedEventArgs>
            displayedRowsToRedraw = new Dictionary<int, DataGridViewRowStateChangedEventArgs>();

        public bool Suspended
        {
            get { return m_Suspended; }
            set
            {
                // Assigning the current value again does nothing. A real change in either
                // direction replays the stored events in dictionary order and then empties the
                // store.
                if (m_Suspended != value)
                {
                    m_Suspended = value;
                    foreach (var pair in displayedRowsToRedraw)
                    {
                        base.OnRowStateChanged(pair.Key, pair.Value);
                    }
                    displayedRowsToRedraw.Clear();
                }
            }
        }
        private bool m_Suspended;

        protected override void OnRowStateChanged(int rowIndex, DataGridViewRowStateChangedEventArgs e)
        {
            if (!this.m_Suspended)
            {
                base.OnRowStateChanged(rowIndex, e);
            }
            else if (this.Rows[rowIndex].Displayed)
            {
                this.displayedRowsToRedraw[rowIndex] = e; // save for later redraw; a later change replaces an earlier one
            }
            else if (e.StateChanged == DataGridViewElementStates.Visible && e.Row.Visible)
            {
                base.OnRowStateChanged(rowIndex, e);
            }
        }
    }
}
