using System.Drawing;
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

        Control Find(string name)
        {
            return form.Controls.Find(name, true)[0];
        }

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
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text);
            form.OpenFile(file);
            File.Delete(file);
        }

        void OpenPeople()
        {
            Open("name,city,amount\nAnn,Paris,10\nBob,Rome,2\nCid,Oslo,33\nDan,Lima,abc\nEve,Nice,9\n", ",", true, false, "");
        }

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
            Open("#note\nname;city\nAnn;\"Paris; FR\"\n#Bob;Rome\nCid;Oslo;x\n", ";", true, false, "#");
            Assert.Equal(new[] { "name", "city", "3" }, new[] { Grid.Columns[0].HeaderText, Grid.Columns[1].HeaderText, Grid.Columns[2].HeaderText });
            Assert.Equal(2, Grid.RowCount);
            Assert.Equal("Paris; FR", Grid.Rows[0].Cells[1].Value);
            Assert.Equal("2/2", Counter);

            Open("a|b,c|d\ne|f|g\n", ",", false, true, "");
            Assert.Equal("1", Grid.Columns[0].HeaderText);
            Assert.Equal(3, Grid.ColumnCount);
            Assert.Equal("b,c", Grid.Rows[0].Cells[1].Value);
        }

        [Fact]
        public void EachCommandSiftsRowsAndCounts()
        {
            OpenPeople();
            Assert.Equal("", form.Sift(new clsSiftCommand(clsSiftCommand.Command.hide, clsSiftCommand.Operation.contains, "i"), 1));
            Assert.Equal("Bob Cid", Visible(0));
            Assert.StartsWith("2/5 (", Counter);

            form.Sift(new clsSiftCommand(clsSiftCommand.Command.reveal, clsSiftCommand.Operation.match, "^Ni"), 1);
            Assert.Equal("Bob Cid Eve", Visible(0));
            Assert.StartsWith("3/5 (", Counter);

            clsSiftCommand color = new clsSiftCommand(clsSiftCommand.Command.color, clsSiftCommand.Operation.equal, "Rome");
            color.color = Color.Red;
            form.Sift(color, 1);
            Assert.Equal(Color.Red, Grid.Rows[1].DefaultCellStyle.BackColor);
            Assert.Equal(Color.Empty, Grid.Rows[0].DefaultCellStyle.BackColor);

            ((Button)Find("buttonInvert")).PerformClick();
            Assert.Equal("Ann Dan", Visible(0));
            Assert.Equal("2/5", Counter);

            ((Button)Find("buttonReset")).PerformClick();
            Assert.Equal("Ann Bob Cid Dan Eve", Visible(0));
            Assert.Equal(Color.Empty, Grid.Rows[1].DefaultCellStyle.BackColor);
            Assert.Equal("5/5", Counter);
        }

        [Fact]
        public void BadRegexShowsItsMessageAndSiftsNothing()
        {
            OpenPeople();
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
            Assert.Equal("Eve", Visible(0));

            ((Button)Find("buttonReset")).PerformClick();
            form.Sift(new clsSiftCommand(clsSiftCommand.Command.hide, clsSiftCommand.Operation.between, "9", "33"), 2);
            Assert.Equal("Bob Dan", Visible(0));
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
            Assert.Equal('|', next.fieldSeparator);
            Assert.True(next.automatic);
            Assert.Equal("//", next.ignoreComment);
            Assert.False(next.headerRow);

            next.headerRow = true;
            // the store that clsConfig's own assembly reads
            IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly,
                System.AppDomain.CurrentDomain.Evidence, null, typeof(clsConfig).Assembly.Evidence, null);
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
