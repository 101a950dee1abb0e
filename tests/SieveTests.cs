/*
 * Drives the InteractiveSieve main form through its named controls and through private event
 * handlers invoked by reflection, then checks rows, counters, clipboard text and saved settings.
 * Each test gets a newly shown frmMain, which Dispose releases. The tests share the clipboard, the
 * open-forms list and the isolated-storage settings, so parallel runs are turned off for the
 * assembly.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using InteractiveSieve;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class SieveTests : System.IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test starts from a fresh form.
        /// </summary>
        frmMain form = new frmMain();

        public SieveTests()
        {
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        DataGridView Grid { get { return (DataGridView)form.Controls["dataGridView"]; } }

        /// <summary>
        /// Searches nested controls too; indexing [0] throws when no control has that name.
        /// </summary>
        Control Find(string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Visible rows over all rows, e.g. "2/5"; after a sift a bracketed part follows, which the
        /// tests match only by prefix.
        /// </summary>
        string Counter { get { return ((StatusStrip)form.Controls["statusStrip"]).Items["labelRows"].Text; } }

        /// <summary>
        /// Opens the text with the settings given through the tool strip, as a user sets them.
        /// </summary>
        void Open(string text, string separator, bool headerRow, bool automatic, string ignoreComment)
        {
            Find("textFieldSeparator").Text = separator;
            Find("textTextIndicator").Text = "\"";
            ((CheckBox)Find("checkHeaderRow")).Checked = headerRow;
            ((CheckBox)Find("checkAutomatic")).Checked = automatic;
            Find("textIgnoreComment").Text = ignoreComment;
            // OpenFile takes a path, so the text goes through a temporary file that is removed
            // once loaded.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text);
            form.OpenFile(file);
            File.Delete(file);
        }

        void OpenPeople()
        {
            // Five data rows; Dan's amount "abc" is the only value in column 2 that is not a
            // number.
            Open("name,city,amount\nAnn,Paris,10\nBob,Rome,2\nCid,Oslo,33\nDan,Lima,abc\nEve,Nice,9\n", ",", true, false, "");
        }

        /// <summary>
        /// Joins one column over visible rows with spaces, e.g. "Bob Cid" after hiding cities
        /// containing "i".
        /// </summary>
        string Visible(int column)
        {
            string names = "";
            foreach (DataGridViewRow row in Grid.Rows)
                if (row.Visible) names += row.Cells[column].Value + " ";
            return names.Trim();
        }

        [Fact]
        public void OpenReadsCommentsQuotesHeadersAndAutomatic()
        {
            // "#note" and "#Bob;Rome" are skipped as comments and "name;city" becomes the header.
            // The quoted "Paris; FR" keeps its separator, and Cid's extra field adds a column
            // headed "3", leaving two rows.
            Open("#note\nname;city\nAnn;\"Paris; FR\"\n#Bob;Rome\nCid;Oslo;x\n", ";", true, false, "#");
            Assert.Equal(new[] { "name", "city", "3" }, new[] { Grid.Columns[0].HeaderText, Grid.Columns[1].HeaderText, Grid.Columns[2].HeaderText });
            Assert.Equal(2, Grid.RowCount);
            Assert.Equal("Paris; FR", Grid.Rows[0].Cells[1].Value);
            Assert.Equal("2/2", Counter);

            // With automatic on, "|" is taken from the text in place of the typed ",", so "b,c"
            // stays one cell; without a header row, columns are numbered from "1".
            Open("a|b,c|d\ne|f|g\n", ",", false, true, "");
            Assert.Equal("1", Grid.Columns[0].HeaderText);
            Assert.Equal(3, Grid.ColumnCount);
            Assert.Equal("b,c", Grid.Rows[0].Cells[1].Value);
        }

        [Fact]
        public void EachCommandSiftsRowsAndCounts()
        {
            OpenPeople();
            // Paris, Lima and Nice contain "i", so Ann, Dan and Eve are hidden; an empty return
            // means no error.
            Assert.Equal("", form.Sift(new clsSiftCommand(clsSiftCommand.Command.hide, clsSiftCommand.Operation.contains, "i"), 1));
            Assert.Equal("Bob Cid", Visible(0));
            Assert.StartsWith("2/5 (", Counter);

            // reveal only brings back hidden rows whose city matches ^Ni, so Eve returns while Ann
            // and Dan stay hidden.
            form.Sift(new clsSiftCommand(clsSiftCommand.Command.reveal, clsSiftCommand.Operation.match, "^Ni"), 1);
            Assert.Equal("Bob Cid Eve", Visible(0));
            Assert.StartsWith("3/5 (", Counter);

            clsSiftCommand color = new clsSiftCommand(clsSiftCommand.Command.color, clsSiftCommand.Operation.equal, "Rome");
            color.color = Color.Red;
            // color paints matching rows without changing visibility; row 1 is Bob, whose city is
            // Rome.
            form.Sift(color, 1);
            Assert.Equal(Color.Red, Grid.Rows[1].DefaultCellStyle.BackColor);
            Assert.Equal(Color.Empty, Grid.Rows[0].DefaultCellStyle.BackColor);

            ((Button)Find("buttonInvert")).PerformClick();
            // Invert swaps shown and hidden rows, so the two hidden ones, Ann and Dan, remain, and
            // the counter loses its bracketed part.
            Assert.Equal("Ann Dan", Visible(0));
            Assert.Equal("2/5", Counter);

            ((Button)Find("buttonReset")).PerformClick();
            // Reset shows every row and clears the colors set by sifting.
            Assert.Equal("Ann Bob Cid Dan Eve", Visible(0));
            Assert.Equal(Color.Empty, Grid.Rows[1].DefaultCellStyle.BackColor);
            Assert.Equal("5/5", Counter);
        }

        [Fact]
        public void SuspendedGridTakesTwoChangesToOneRow()
        {
            OpenPeople();
            DataGridViewEx grid = (DataGridViewEx)Grid;
            grid.ClearSelection();
            grid.Refresh(); // Mono marks rows Displayed only once they are painted
            // While Suspended, row 1 is selected and then unselected, and the grid must end with
            // the last of the two changes.
            grid.Suspended = true;
            grid.Rows[1].Selected = true;
            grid.Rows[1].Selected = false;
            grid.Suspended = false;
            Assert.False(grid.Rows[1].Selected);
        }

        [Fact]
        public void BadRegexShowsItsMessageAndSiftsNothing()
        {
            OpenPeople();
            // "(" is not a valid pattern, so a nonempty message comes back and no row is hidden.
            Assert.NotEqual("", form.Sift(new clsSiftCommand(clsSiftCommand.Command.hide, clsSiftCommand.Operation.doesnotmatch, "("), 0));
            Assert.Equal("Ann Bob Cid Dan Eve", Visible(0));
            Assert.Equal("5/5", Counter);
        }

        [Fact]
        public void ComparesAsNumbersOnlyWhenBothSidesAreNumbers()
        {
            OpenPeople();
            // 10 and 33 are greater than 9 as numbers; "abc" is greater than "9" as text
            form.Sift(new clsSiftCommand(clsSiftCommand.Command.hide, clsSiftCommand.Operation.greater, "9"), 2);
            Assert.Equal("Bob Eve", Visible(0));
            form.Sift(new clsSiftCommand(clsSiftCommand.Command.hide, clsSiftCommand.Operation.smaller, "9"), 2);
            // Then only Bob's 2 is smaller; Eve's 9 equals the value and stays.
            Assert.Equal("Eve", Visible(0));

            ((Button)Find("buttonReset")).PerformClick();
            // Hides Ann 10, Cid 33 and Eve 9, so both ends count as between; Bob's 2 is below, and
            // Dan's "abc" sorts above "33" as text.
            form.Sift(new clsSiftCommand(clsSiftCommand.Command.hide, clsSiftCommand.Operation.between, "9", "33"), 2);
            Assert.Equal("Bob Dan", Visible(0));
        }

        /// <summary>
        /// Clicks Pivot; picks the layout in frmPivotChoice and acts on frmPivot once it shows.
        /// </summary>
        void Pivot(string layout, Action<frmPivot, DataGridView> act)
        {
            // A Windows Forms timer ticks only through this thread's message loop. It therefore
            // acts only while the Pivot click runs a nested loop, such as a modal dialog's, and
            // act has to close frmPivot for the click to return.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                frmPivotChoice choice = Application.OpenForms.OfType<frmPivotChoice>().FirstOrDefault();
                frmPivot pivot = Application.OpenForms.OfType<frmPivot>().FirstOrDefault();
                if (choice != null && choice.Visible)
                {
                    ((RadioButton)choice.Controls[layout]).Checked = true;
                    ((Button)choice.Controls["btnSelect"]).PerformClick();
                }
                else if (pivot != null && pivot.Visible)
                {
                    // Stopped before act, so a later tick can't run act again while frmPivot is
                    // still open.
                    timer.Stop();
                    act(pivot, (DataGridView)pivot.Controls["dataGridViewPivot"]);
                }
            };
            timer.Start();
            ((Button)Find("buttonPivot")).PerformClick();
            timer.Dispose();
        }

        static void Click(object form, string handler, object args)
        {
            // Invokes a private handler with a null sender and the given event arguments, as the
            // control's event would.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, args });
        }

        void OpenTeams()
        {
            // Rows are A x, A y, B x, A x, C z, and the second column box is set to role.
            Open("dept,role\nA,x\nA,y\nB,x\nA,x\nC,z\n", ",", true, false, "");
            ((ComboBox)Find("comboColumn2")).SelectedIndex = 1;
        }

        [Fact]
        public void PivotHidesTheRowsOfTheMarkedPairs()
        {
            OpenTeams();
            string title = null;
            Pivot("rbtList", (pivot, grid) =>
            {
                title = pivot.Text;
                // the Count cells of (A, x) and (B, x); a click on a key cell marks nothing
                Click(pivot, "dataGridViewPivot_CellClick", new DataGridViewCellEventArgs(2, 0));
                Click(pivot, "dataGridViewPivot_CellClick", new DataGridViewCellEventArgs(2, 2));
                Click(pivot, "dataGridViewPivot_CellClick", new DataGridViewCellEventArgs(0, 1));
                ((Button)pivot.Controls["buttonHide"]).PerformClick();
            });
            // The title names both chosen columns and the layout detected from the data.
            Assert.Equal("Pivot table: dept vs role (m:n)", title);
            // Rows 0, 2 and 3 belong to (A, x) and (B, x) and are hidden, leaving A from (A, y)
            // and C.
            Assert.Equal("A C", Visible(0));
            Assert.StartsWith("2/5 (", Counter);
        }

        [Fact]
        public void PivotTableCopiesAsCsvAndDoneChangesNothing()
        {
            OpenTeams();
            Pivot("rbtMatrix", (pivot, grid) =>
            {
                ((Button)pivot.Controls["buttonCopy"]).PerformClick();
                ((Button)pivot.Controls["buttonDone"]).PerformClick();
            });
            // The matrix puts dept across and role down, with a count per pair and an empty cell
            // for no pair, each quoted and joined by ";". Done closes without hiding, so all five
            // rows stay.
            Assert.Equal("\"\";\"A\";\"B\";\"C\"\n\"x\";\"2\";\"1\";\"\"\n\"y\";\"1\";\"\";\"\"\n\"z\";\"\";\"\";\"1\"\n",
                Clipboard.GetText().Replace("\r", ""));
            Assert.Equal("A A B A C", Visible(0));

            Pivot("rbtUniques", (pivot, grid) =>
            {
                // A's row holds the key, its 3 rows, its 2 distinct roles, then those roles.
                Assert.Equal(new object[] { "A", 3, 2, "x", "y" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Click(pivot, "dataGridViewPivot_CellClick", new DataGridViewCellEventArgs(1, 0));
                ((Button)pivot.Controls["buttonHide"]).PerformClick();
            });
            // Clicking column 1 of A's row marks A, so hiding leaves B and C.
            Assert.Equal("B C", Visible(0));
        }

        [Fact]
        public void BookmarksSortByNumberOrTextBothWays()
        {
            // Row index r holds "r" + (12 - r) % 5, so rows 1, 8 and 9 hold r1, r4 and r3, and
            // their bookmarks show 1-based numbers 2, 9 and 10.
            Open(string.Join("\n", Enumerable.Range(1, 12).Select(i => "r" + (13 - i) % 5)), ",", false, false, "");
            foreach (int row in new[] { 9, 1, 8 })
            {
                Grid.CurrentCell = Grid.Rows[row].Cells[0];
                ((Button)Find("buttonBookmark")).PerformClick();
            }
            ListView bookmarks = (ListView)Find("listViewBookmarks");
            Func<int, string> order = column => string.Join(" ", bookmarks.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text));
            Click(form, "listViewBookmarks_ColumnClick", new ColumnClickEventArgs(0));
            // Numbers sort as numbers; as text, 10 would come before 2.
            Assert.Equal("2 9 10", order(0));
            Click(form, "listViewBookmarks_ColumnClick", new ColumnClickEventArgs(0));
            Assert.Equal("10 9 2", order(0));
            Click(form, "listViewBookmarks_ColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal("r1 r3 r4", order(1));
            Click(form, "listViewBookmarks_ColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal("r4 r3 r1", order(1));

            // a double click makes the bookmarked row current
            bookmarks.Items[2].Selected = true;
            // After the descending text sort, Items[2] is r1, the bookmark of row index 1.
            Click(form, "listViewBookmarks_DoubleClick", EventArgs.Empty);
            Assert.Equal(1, Grid.CurrentCell.RowIndex);
        }

        [Fact]
        public void GenerateWritesALinePerVisibleRow()
        {
            OpenPeople();
            // Ann and Bob sort before "C" and are hidden.
            form.Sift(new clsSiftCommand(clsSiftCommand.Command.hide, clsSiftCommand.Operation.smaller, "C"), 0);
            Find("textTemplate").Text = "{row}. {1} ({3}) {x}";
            ((Button)Find("buttonGenerate")).PerformClick();
            // {row} gives the 1-based row number and {n} the n-th column counted from 1, while an
            // unknown placeholder like {x} is copied as it is.
            Assert.Equal("3. Cid (33) {x}\n4. Dan (abc) {x}\n5. Eve (9) {x}\n", Clipboard.GetText().Replace("\r", ""));
        }

        [Fact]
        public void SettingsPersistAndVersion10FilesRead()
        {
            clsConfig first = new clsConfig(',', '"', true);
            first.fieldSeparator = '|';
            first.automatic = true;
            first.ignoreComment = "//";
            first.headerRow = false;
            clsConfig next = new clsConfig(',', '"', true);
            // Setting fields saves them, so a new instance reads them back, and its constructor
            // arguments do not override them.
            Assert.Equal('|', next.fieldSeparator);
            Assert.True(next.automatic);
            Assert.Equal("//", next.ignoreComment);
            Assert.False(next.headerRow);

            next.headerRow = true;
            // the store that clsConfig's own assembly reads
            IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly,
                System.AppDomain.CurrentDomain.Evidence, null, typeof(clsConfig).Assembly.Evidence, null);
            // Replaces the saved settings with a version 1.0 file. The expected values show that
            // separator and text indicator are read from it, while headerRow and automatic come
            // back false and ignoreComment empty despite the file.
            using (StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream("InteractiveSieve.config", FileMode.Create, FileAccess.Write, store)))
                writer.Write("<config version=\"1.0\" fieldSeparator=\";\" textIndicator=\"'\" headerRow=\"True\" automatic=\"True\" />");
            clsConfig old = new clsConfig(',', '"', true);
            Assert.Equal(';', old.fieldSeparator);
            Assert.Equal('\'', old.textIndicator);
            Assert.False(old.headerRow);
            Assert.False(old.automatic);
            Assert.Equal("", old.ignoreComment);
        }
    }
}
