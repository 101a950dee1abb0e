/*
 * Keeps a visible/total row count and shows it on a tool-strip label as "visible/total", e.g.
 * "7/10". HideRow and RevealRow take the row's visibility before the change, so the count moves
 * only when the row really changes state. Invert swaps the hidden and visible counts.
 */
using System;
using System.Windows.Forms;

namespace InteractiveSieve
{
    public class cRowCounter
    {
        private int cntTotalRows;
        private int cntVisibleRows;
        private ToolStripLabel labelRows;

        public cRowCounter(ToolStripLabel label, int rows)
        {
            labelRows = label;
            cntVisibleRows = cntTotalRows = rows;
            ShowCounters();
        }

        public void ShowCounters()
        {
            labelRows.Text = String.Format("{0}/{1}", cntVisibleRows, cntTotalRows);
        }

        public void Reset()
        {
            cntVisibleRows = cntTotalRows;
            ShowCounters();
        }

        public void HideRow(bool visible)
        {
            // Only a row that was visible lowers the count, so hiding an already hidden row leaves
            // it unchanged.
            if (visible)
            {
                cntVisibleRows--;
                ShowCounters();
            }
        }

        public void RevealRow(bool visible)
        {
            if (!visible)
            {
                cntVisibleRows++;
                ShowCounters();
            }
        }

        public void ShowElapsed(TimeSpan elapsed)
        {
            ShowCounters();
            // Adds seconds with at most one decimal, e.g. 1.5 s gives "7/10 (1.5s)" and 3 s gives
            // "7/10 (3s)".
            labelRows.Text += String.Format(" ({0:0.#}s)", elapsed.TotalSeconds);
        }

        public void Invert()
        {
            // With 10 rows and 7 visible, inverting leaves 3 visible.
            cntVisibleRows = cntTotalRows - cntVisibleRows;
            ShowCounters();
        }
    }
}
