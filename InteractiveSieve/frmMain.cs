/*
 * Loads a delimited text file into a read-only grid and lets the user narrow it down by hiding,
 * revealing or colouring rows. OpenFile reads the lines, takes the separator from the first kept
 * line and splits each line with SplitLine, then fills the grid, both column lists and a new row
 * counter. The sift bar builds a clsSiftCommand that Sift tests against one column through
 * Satisfies and Compare. The pivot button counts the visible rows by two columns and acts on the
 * pairs chosen in frmPivot. Bookmarks keep a row's 1-based number and its joined text, and
 * Generate writes text for the visible rows from a template.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace InteractiveSieve
{
    /// <summary>
    /// Main window: opens a delimited text file into the grid with the settings held in clsConfig,
    /// hides, reveals or colours its rows with the sift bar or a pivot table, keeps bookmarks and
    /// generates text from the visible rows.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// Parsing settings, kept in step with the file panel's controls by their change handlers
        /// and read by OpenFile and SplitLine.
        /// </summary>
        clsConfig config;
        /// <summary>
        /// Replaced on each successful open with one built from the new row count; every sift,
        /// pivot, invert and reset reports its changes to it.
        /// </summary>
        cRowCounter rowCounter;
        // the separator of the file opened last
        char separator;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Every bulk change of row visibility or colour below runs with Suspended set to true and
        /// clears it afterwards.
        /// </summary>
        private DataGridViewEx dataGridView;
        private FlowLayoutPanel panelFile;
        private Button buttonOpen;
        private Label labelFieldSeparator;
        private TextBox textFieldSeparator;
        private Label labelTextIndicator;
        private TextBox textTextIndicator;
        private CheckBox checkHeaderRow;
        private CheckBox checkAutomatic;
        private Label labelIgnoreComment;
        private TextBox textIgnoreComment;
        private FlowLayoutPanel panelSift;
        private ComboBox comboColumn;
        private ComboBox comboOperation;
        private TextBox textTerm;
        private TextBox textTerm2;
        private Button buttonHide;
        private Button buttonReveal;
        private Button buttonColor;
        private Button buttonInvert;
        private Button buttonReset;
        private ComboBox comboColumn2;
        private Button buttonPivot;
        private Button buttonBookmark;
        private TextBox textTemplate;
        private Button buttonGenerate;
        private ListView listViewBookmarks;
        private ColumnHeader columnRow;
        private ColumnHeader columnText;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel labelRows;

        /// <summary>
        /// Order matters here: config must exist before the controls are filled from it, and the
        /// operation list must be filled before its index is set.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            config = new clsConfig(',', '"', true);
            // Setting these controls fires their change handlers, which write the same values back
            // into config.
            textFieldSeparator.Text = config.fieldSeparator.ToString();
            textTextIndicator.Text = config.textIndicator.ToString();
            checkHeaderRow.Checked = config.headerRow;
            checkAutomatic.Checked = config.automatic;
            textIgnoreComment.Text = config.ignoreComment;
            // The none operation is left out, so every item the user can pick is a real test.
            foreach (clsSiftCommand.Operation operation in Enum.GetValues(typeof(clsSiftCommand.Operation)))
                if (operation != clsSiftCommand.Operation.none) comboOperation.Items.Add(operation);
            comboOperation.SelectedIndex = 0;
            // Starts at zero rows because nothing is loaded until OpenFile runs.
            rowCounter = new cRowCounter(labelRows, 0);
        }

        private void textFieldSeparator_TextChanged(object sender, EventArgs e)
        {
            // Only a single character is taken; while the box is empty the previous separator
            // stays in force.
            if (textFieldSeparator.Text.Length == 1) config.fieldSeparator = textFieldSeparator.Text[0];
        }

        private void textTextIndicator_TextChanged(object sender, EventArgs e)
        {
            // As with the separator, empty text keeps the previous indicator.
            if (textTextIndicator.Text.Length == 1) config.textIndicator = textTextIndicator.Text[0];
        }

        private void checkHeaderRow_CheckedChanged(object sender, EventArgs e)
        {
            config.headerRow = checkHeaderRow.Checked;
        }

        private void checkAutomatic_CheckedChanged(object sender, EventArgs e)
        {
            config.automatic = checkAutomatic.Checked;
        }

        private void textIgnoreComment_TextChanged(object sender, EventArgs e)
        {
            config.ignoreComment = textIgnoreComment.Text;
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (ofd.ShowDialog() == DialogResult.OK)
                OpenFile(ofd.FileName);
            ofd.Dispose();
        }

        /// <summary>
        /// Reads the file into the grid: comment lines are skipped, the first line gives the headers
        /// when headerRow is set, and with automatic the separator is the most frequent of tab,
        /// comma, semicolon and pipe in the first line.
        /// </summary>
        public void OpenFile(string fileName)
        {
            List<string[]> rows = new List<string[]>();
            int columns = 0;
            // Any read error leaves the grid, bookmarks and column lists exactly as they were.
            try
            {
                foreach (string line in File.ReadAllLines(fileName))
                {
                    // The empty check is needed because every string starts with the empty prefix,
                    // so without it every line would be skipped.
                    if (config.ignoreComment != "" && line.StartsWith(config.ignoreComment)) continue;
                    // Only the first line that is not a comment sets the separator, and it must be
                    // set before SplitLine runs. When the header row is on, that is the header
                    // line.
                    if (rows.Count == 0) separator = config.automatic ? DetectSeparator(line) : config.fieldSeparator;
                    rows.Add(SplitLine(line));
                    // The grid gets as many columns as the widest line; shorter rows simply leave
                    // their trailing cells empty.
                    columns = Math.Max(columns, rows[rows.Count - 1].Length);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Error reading file {0}\nreason: {1}", fileName, ex.Message), "Error");
                return;
            }
            dataGridView.Rows.Clear();
            // For an empty file columns stays 0, so the header loop never reads rows[0].
            dataGridView.ColumnCount = columns;
            listViewBookmarks.Items.Clear();
            comboColumn.Items.Clear();
            comboColumn2.Items.Clear();
            for (int i = 0; i < columns; i++)
            {
                // A header line shorter than the data, or no header row at all, falls back to the
                // 1-based column number; for example the third column of a two-field header is
                // named "3".
                dataGridView.Columns[i].HeaderText = (config.headerRow && i < rows[0].Length) ? rows[0][i] : (i + 1).ToString();
                comboColumn.Items.Add(dataGridView.Columns[i].HeaderText);
                comboColumn2.Items.Add(dataGridView.Columns[i].HeaderText);
            }
            // The header line is removed only after it has named the columns, so it never becomes
            // a data row.
            if (config.headerRow && rows.Count > 0) rows.RemoveAt(0);
            foreach (string[] row in rows)
                dataGridView.Rows.Add(row);
            // Both column lists start on the first column so the sift and pivot buttons can act at
            // once.
            if (columns > 0) comboColumn.SelectedIndex = comboColumn2.SelectedIndex = 0;
            // A fresh counter built from the loaded row count, since every row starts out visible.
            rowCounter = new cRowCounter(labelRows, dataGridView.RowCount);
            Text = "InteractiveSieve - " + fileName;
        }

        /// <summary>
        /// Counts the fields each candidate would produce on the first line and keeps the candidate
        /// with the most.
        /// </summary>
        static char DetectSeparator(string line)
        {
            // Tab is the default and wins when no other candidate splits the line into more parts.
            char best = '\t';
            foreach (char c in new char[] { ',', ';', '|' })
                if (line.Split(c).Length > line.Split(best).Length) best = c;
            return best;
        }

        /// <summary>
        /// Splits on the separator, except inside a field enclosed in the text indicator.
        /// </summary>
        string[] SplitLine(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            foreach (char c in line)
            {
                // The indicator only toggles the quoted state and is itself dropped. For a,"b,c",d
                // this gives a, b,c and d; a doubled indicator toggles twice and adds nothing.
                if (c == config.textIndicator) quoted = !quoted;
                else if (c == separator && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else field.Append(c);
            }
            // The last field has no separator after it, so it is added here; an empty line still
            // yields one empty field.
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        private void buttonHide_Click(object sender, EventArgs e)
        {
            SiftFromBar(clsSiftCommand.Command.hide, Color.Empty);
        }

        private void buttonReveal_Click(object sender, EventArgs e)
        {
            SiftFromBar(clsSiftCommand.Command.reveal, Color.Empty);
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            if (cd.ShowDialog() == DialogResult.OK)
                SiftFromBar(clsSiftCommand.Command.color, cd.Color);
            cd.Dispose();
        }

        private void SiftFromBar(clsSiftCommand.Command command, Color color)
        {
            // Nothing happens until a file with at least one column has been opened.
            if (comboColumn.SelectedIndex < 0) return;
            clsSiftCommand.Operation operation = (clsSiftCommand.Operation)comboOperation.SelectedItem;
            // Only between uses the second term box; every other operation reads just the first.
            clsSiftCommand sc = (operation == clsSiftCommand.Operation.between)
                ? new clsSiftCommand(command, operation, textTerm.Text, textTerm2.Text)
                : new clsSiftCommand(command, operation, textTerm.Text);
            // Stays Color.Empty for hide and reveal, where Sift never reads it.
            sc.color = color;
            string message = Sift(sc, comboColumn.SelectedIndex);
            // An empty message means compile succeeded and the rows have already been changed.
            if (message != "") MessageBox.Show(message, "Error");
        }

        /// <summary>
        /// Applies the command to the rows whose cell in column satisfies its operation: hide and
        /// color act on visible rows, reveal on hidden ones. Returns compile's message, and sifts
        /// nothing when there is one.
        /// </summary>
        internal string Sift(clsSiftCommand sc, int column)
        {
            // Compile runs first so that an invalid command fails before any row has been touched.
            string message = sc.compile();
            if (message != "") return message;
            Stopwatch watch = Stopwatch.StartNew();
            dataGridView.Suspended = true;
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                bool visible = row.Visible;
                // A single test skips rows in the wrong state: reveal passes over visible rows,
                // while hide and color pass over hidden ones.
                if (visible == (sc.command == clsSiftCommand.Command.reveal)) continue;
                // A null or missing cell value becomes an empty string here, so tests still run on
                // empty cells.
                if (!Satisfies(sc, Convert.ToString(row.Cells[column].Value))) continue;
                if (sc.command == clsSiftCommand.Command.hide)
                {
                    row.Visible = false;
                    // Passes the row's earlier visibility, which is always true on this branch
                    // because hidden rows were skipped.
                    rowCounter.HideRow(visible);
                }
                else if (sc.command == clsSiftCommand.Command.reveal)
                {
                    row.Visible = true;
                    // Here the earlier visibility is always false, since visible rows were
                    // skipped.
                    rowCounter.RevealRow(visible);
                }
                else if (sc.command == clsSiftCommand.Command.color)
                    row.DefaultCellStyle.BackColor = sc.color;
            }
            dataGridView.Suspended = false;
            // a new back colour alone does not repaint the rows
            dataGridView.Invalidate();
            // The elapsed time covers only the row loop, not compile.
            rowCounter.ShowElapsed(watch.Elapsed);
            return "";
        }

        static bool Satisfies(clsSiftCommand sc, string text)
        {
            // Every operation reads terms[0], so compile must have filled it before Satisfies is
            // called.
            string term = (string)sc.terms[0];
            switch (sc.operation)
            {
                case clsSiftCommand.Operation.equal: return text == term;
                case clsSiftCommand.Operation.different: return text != term;
                // Both ordering tests go through Compare, so "10" is greater than "9" numerically,
                // while text comparison would put it first.
                case clsSiftCommand.Operation.smaller: return Compare(text, term) < 0;
                case clsSiftCommand.Operation.greater: return Compare(text, term) > 0;
                // Both ends are inclusive: between 5 and 10 accepts 5, 7.5 and 10.
                case clsSiftCommand.Operation.between: return Compare(text, term) >= 0 && Compare(text, (string)sc.terms[1]) <= 0;
                case clsSiftCommand.Operation.contains: return text.Contains(term);
                case clsSiftCommand.Operation.doesnotcontain: return !text.Contains(term);
                // The casts expect the command's regexs list to hold a compiled Regex for the
                // match operations.
                case clsSiftCommand.Operation.match: return ((Regex)sc.regexs[0]).IsMatch(text);
                case clsSiftCommand.Operation.doesnotmatch: return !((Regex)sc.regexs[0]).IsMatch(text);
            }
            // Reached only for an operation without a case, such as none, which then matches no
            // row.
            return false;
        }

        /// <summary>
        /// As numbers when both sides parse as numbers, else as text.
        /// </summary>
        static int Compare(string a, string b)
        {
            double x, y;
            // Numbers are parsed with the current culture. "2" against "10" gives -1, as 2 is less
            // than 10.
            if (double.TryParse(a, out x) && double.TryParse(b, out y)) return x.CompareTo(y);
            // If either side is not a number, both are compared as text: "abc" against "5" is a
            // text comparison.
            return string.Compare(a, b);
        }

        private void buttonInvert_Click(object sender, EventArgs e)
        {
            dataGridView.Suspended = true;
            foreach (DataGridViewRow row in dataGridView.Rows)
                row.Visible = !row.Visible;
            dataGridView.Suspended = false;
            // The counter is told to invert as a whole rather than once per row.
            rowCounter.Invert();
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            dataGridView.Suspended = true;
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                row.Visible = true;
                // Color.Empty clears the colour set by sift or pivot.
                row.DefaultCellStyle.BackColor = Color.Empty;
            }
            dataGridView.Suspended = false;
            dataGridView.Invalidate();
            rowCounter.Reset();
        }

        /// <summary>
        /// Counts the visible rows by their (first column, second column) values, shows the counts
        /// in frmPivot and then hides or colours the visible rows of the pairs selected there.
        /// </summary>
        private void buttonPivot_Click(object sender, EventArgs e)
        {
            int column1 = comboColumn.SelectedIndex, column2 = comboColumn2.SelectedIndex;
            // Both column lists must have a selection, which OpenFile makes whenever it loads a
            // file with columns.
            if (column1 < 0 || column2 < 0) return;
            frmPivot fp = new frmPivot();
            // Maps each first-column value to its own counts of second-column values.
            fp.pivotTable = new Dictionary<string, Dictionary<string, int>>();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (!row.Visible) continue;
                string key1 = Convert.ToString(row.Cells[column1].Value), key2 = Convert.ToString(row.Cells[column2].Value);
                // Rows (A,x), (A,x) and (A,y) give pivotTable["A"]["x"] = 2 and
                // pivotTable["A"]["y"] = 1.
                if (!fp.pivotTable.ContainsKey(key1)) fp.pivotTable.Add(key1, new Dictionary<string, int>());
                int count;
                // A missing key leaves count at 0, so the first sighting of a pair stores 1.
                fp.pivotTable[key1].TryGetValue(key2, out count);
                fp.pivotTable[key1][key2] = count + 1;
            }
            fp.columnHeader1 = dataGridView.Columns[column1].HeaderText;
            fp.columnHeader2 = dataGridView.Columns[column2].HeaderText;
            fp.ShowDialog();
            clsPivotCommand command = fp.command;
            fp.Dispose();
            // The dialog is modal, so the rows cannot change between counting and acting on the
            // choice.
            if (command.command == clsPivotCommand.Command.none) return;

            Stopwatch watch = Stopwatch.StartNew();
            dataGridView.Suspended = true;
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (!row.Visible) continue;
                string key1 = Convert.ToString(row.Cells[column1].Value), key2 = Convert.ToString(row.Cells[column2].Value);
                // A pair is selected either exactly or through a null second key, which selects
                // every second-column value under that first key.
                if (!command.selected.Contains(new KeyValuePair<string, string>(key1, key2)) &&
                    !command.selected.Contains(new KeyValuePair<string, string>(key1, null))) continue;
                if (command.command == clsPivotCommand.Command.hide)
                {
                    row.Visible = false;
                    // True is passed because only visible rows reach this point.
                    rowCounter.HideRow(true);
                }
                else
                    row.DefaultCellStyle.BackColor = command.color;
            }
            dataGridView.Suspended = false;
            // a new back colour alone does not repaint the rows
            dataGridView.Invalidate();
            rowCounter.ShowElapsed(watch.Elapsed);
        }

        private void buttonBookmark_Click(object sender, EventArgs e)
        {
            // With no current cell there is nothing to bookmark.
            if (dataGridView.CurrentRow == null) return;
            List<string> cells = new List<string>();
            foreach (DataGridViewCell cell in dataGridView.CurrentRow.Cells)
                cells.Add(Convert.ToString(cell.Value));
            // The first column holds the 1-based grid row number, which the double-click handler
            // turns back into an index.
            listViewBookmarks.Items.Add(new ListViewItem(new string[] {
                (dataGridView.CurrentRow.Index + 1).ToString(), string.Join(separator.ToString(), cells) }));
        }

        /// <summary>
        /// Sorts on the clicked column; a second click on the same column reverses the order.
        /// </summary>
        private void listViewBookmarks_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ColumnSorterBookmarks sorter = listViewBookmarks.ListViewItemSorter as ColumnSorterBookmarks;
            // A second click on the sorted column flips the order between ascending and
            // descending; any other column gets a new sorter.
            if (sorter != null && sorter.CurrentColumn == e.Column)
                sorter.order = (sorter.order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            else
            {
                sorter = new ColumnSorterBookmarks();
                sorter.CurrentColumn = e.Column;
                listViewBookmarks.ListViewItemSorter = sorter;
            }
            listViewBookmarks.Sort();
        }

        private void listViewBookmarks_DoubleClick(object sender, EventArgs e)
        {
            if (listViewBookmarks.SelectedItems.Count == 0) return;
            // Subtracts 1 to undo the 1-based number written by buttonBookmark_Click.
            DataGridViewRow row = dataGridView.Rows[int.Parse(listViewBookmarks.SelectedItems[0].Text) - 1];
            // Hidden rows are not selected, because a hidden row's cell cannot become the current
            // cell.
            if (row.Visible) dataGridView.CurrentCell = row.Cells[0];
        }

        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            string text = Generate(textTemplate.Text);
            // The clipboard is left untouched when no rows are visible, since SetText rejects an
            // empty string.
            if (text != "") Clipboard.SetText(text);
        }

        /// <summary>
        /// One line per visible row from the template: {row} is the row number, {N} is column N
        /// (1-based), the rest is literal text.
        /// </summary>
        internal string Generate(string template)
        {
            List<clsGenerateVariable> variables = new List<clsGenerateVariable>();
            int last = 0;
            // The template is parsed once into a list of parts that is then replayed for every
            // visible row.
            foreach (Match m in Regex.Matches(template, @"\{(row|\d+)\}"))
            {
                // Literal text before each placeholder becomes its own part, which may be empty.
                variables.Add(TextVariable(template.Substring(last, m.Index - last)));
                clsGenerateVariable variable = new clsGenerateVariable();
                if (m.Groups[1].Value == "row")
                    variable.type = clsGenerateVariable.Type.row;
                else
                {
                    variable.type = clsGenerateVariable.Type.column;
                    // The number stays 1-based here and is converted to a cell index only when the
                    // text is built.
                    variable.column = int.Parse(m.Groups[1].Value);
                }
                variables.Add(variable);
                last = m.Index + m.Length;
            }
            // Adds the text after the last placeholder, or the whole template when it has none.
            variables.Add(TextVariable(template.Substring(last)));
            StringBuilder sb = new StringBuilder();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (!row.Visible) continue;
                foreach (clsGenerateVariable variable in variables)
                {
                    // Template "{row}: {1}" on grid row index 4 with first cell "abc" gives "5:
                    // abc". A column number of 0 or beyond the row's cells adds nothing.
                    if (variable.type == clsGenerateVariable.Type.text) sb.Append(variable.text);
                    else if (variable.type == clsGenerateVariable.Type.row) sb.Append(row.Index + 1);
                    else if (variable.column >= 1 && variable.column <= row.Cells.Count) sb.Append(row.Cells[variable.column - 1].Value);
                }
                // Each visible row ends with a line break, so the result is empty only when no
                // rows are visible.
                sb.AppendLine();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Wraps literal text as a part that Generate copies unchanged into each line.
        /// </summary>
        static clsGenerateVariable TextVariable(string text)
        {
            clsGenerateVariable variable = new clsGenerateVariable();
            variable.type = clsGenerateVariable.Type.text;
            variable.text = text;
            return variable;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer's components only for an explicit dispose, then lets the base
            // class release the rest.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView = new InteractiveSieve.DataGridViewEx();
            this.panelFile = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.labelFieldSeparator = new System.Windows.Forms.Label();
            this.textFieldSeparator = new System.Windows.Forms.TextBox();
            this.labelTextIndicator = new System.Windows.Forms.Label();
            this.textTextIndicator = new System.Windows.Forms.TextBox();
            this.checkHeaderRow = new System.Windows.Forms.CheckBox();
            this.checkAutomatic = new System.Windows.Forms.CheckBox();
            this.labelIgnoreComment = new System.Windows.Forms.Label();
            this.textIgnoreComment = new System.Windows.Forms.TextBox();
            this.panelSift = new System.Windows.Forms.FlowLayoutPanel();
            this.comboColumn = new System.Windows.Forms.ComboBox();
            this.comboOperation = new System.Windows.Forms.ComboBox();
            this.textTerm = new System.Windows.Forms.TextBox();
            this.textTerm2 = new System.Windows.Forms.TextBox();
            this.buttonHide = new System.Windows.Forms.Button();
            this.buttonReveal = new System.Windows.Forms.Button();
            this.buttonColor = new System.Windows.Forms.Button();
            this.buttonInvert = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.comboColumn2 = new System.Windows.Forms.ComboBox();
            this.buttonPivot = new System.Windows.Forms.Button();
            this.buttonBookmark = new System.Windows.Forms.Button();
            this.textTemplate = new System.Windows.Forms.TextBox();
            this.buttonGenerate = new System.Windows.Forms.Button();
            this.listViewBookmarks = new System.Windows.Forms.ListView();
            this.columnRow = new System.Windows.Forms.ColumnHeader();
            this.columnText = new System.Windows.Forms.ColumnHeader();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.labelRows = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panelFile.SuspendLayout();
            this.panelSift.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.TabIndex = 0;
            // 
            // panelFile
            // 
            this.panelFile.AutoSize = true;
            this.panelFile.Controls.Add(this.buttonOpen);
            this.panelFile.Controls.Add(this.labelFieldSeparator);
            this.panelFile.Controls.Add(this.textFieldSeparator);
            this.panelFile.Controls.Add(this.labelTextIndicator);
            this.panelFile.Controls.Add(this.textTextIndicator);
            this.panelFile.Controls.Add(this.checkHeaderRow);
            this.panelFile.Controls.Add(this.checkAutomatic);
            this.panelFile.Controls.Add(this.labelIgnoreComment);
            this.panelFile.Controls.Add(this.textIgnoreComment);
            this.panelFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFile.Name = "panelFile";
            this.panelFile.TabIndex = 1;
            // 
            // buttonOpen
            // 
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Text = "Open";
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // labelFieldSeparator
            // 
            this.labelFieldSeparator.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFieldSeparator.AutoSize = true;
            this.labelFieldSeparator.Name = "labelFieldSeparator";
            this.labelFieldSeparator.Text = "Separator";
            // 
            // textFieldSeparator
            // 
            this.textFieldSeparator.MaxLength = 1;
            this.textFieldSeparator.Name = "textFieldSeparator";
            this.textFieldSeparator.Size = new System.Drawing.Size(25, 20);
            this.textFieldSeparator.TextChanged += new System.EventHandler(this.textFieldSeparator_TextChanged);
            // 
            // labelTextIndicator
            // 
            this.labelTextIndicator.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelTextIndicator.AutoSize = true;
            this.labelTextIndicator.Name = "labelTextIndicator";
            this.labelTextIndicator.Text = "Text indicator";
            // 
            // textTextIndicator
            // 
            this.textTextIndicator.MaxLength = 1;
            this.textTextIndicator.Name = "textTextIndicator";
            this.textTextIndicator.Size = new System.Drawing.Size(25, 20);
            this.textTextIndicator.TextChanged += new System.EventHandler(this.textTextIndicator_TextChanged);
            // 
            // checkHeaderRow
            // 
            this.checkHeaderRow.AutoSize = true;
            this.checkHeaderRow.Name = "checkHeaderRow";
            this.checkHeaderRow.Text = "Header row";
            this.checkHeaderRow.CheckedChanged += new System.EventHandler(this.checkHeaderRow_CheckedChanged);
            // 
            // checkAutomatic
            // 
            this.checkAutomatic.AutoSize = true;
            this.checkAutomatic.Name = "checkAutomatic";
            this.checkAutomatic.Text = "Automatic";
            this.checkAutomatic.CheckedChanged += new System.EventHandler(this.checkAutomatic_CheckedChanged);
            // 
            // labelIgnoreComment
            // 
            this.labelIgnoreComment.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelIgnoreComment.AutoSize = true;
            this.labelIgnoreComment.Name = "labelIgnoreComment";
            this.labelIgnoreComment.Text = "Ignore comment";
            // 
            // textIgnoreComment
            // 
            this.textIgnoreComment.Name = "textIgnoreComment";
            this.textIgnoreComment.Size = new System.Drawing.Size(40, 20);
            this.textIgnoreComment.TextChanged += new System.EventHandler(this.textIgnoreComment_TextChanged);
            // 
            // panelSift
            // 
            this.panelSift.AutoSize = true;
            this.panelSift.Controls.Add(this.comboColumn);
            this.panelSift.Controls.Add(this.comboOperation);
            this.panelSift.Controls.Add(this.textTerm);
            this.panelSift.Controls.Add(this.textTerm2);
            this.panelSift.Controls.Add(this.buttonHide);
            this.panelSift.Controls.Add(this.buttonReveal);
            this.panelSift.Controls.Add(this.buttonColor);
            this.panelSift.Controls.Add(this.buttonInvert);
            this.panelSift.Controls.Add(this.buttonReset);
            this.panelSift.Controls.Add(this.comboColumn2);
            this.panelSift.Controls.Add(this.buttonPivot);
            this.panelSift.Controls.Add(this.buttonBookmark);
            this.panelSift.Controls.Add(this.textTemplate);
            this.panelSift.Controls.Add(this.buttonGenerate);
            this.panelSift.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSift.Name = "panelSift";
            this.panelSift.TabIndex = 2;
            // 
            // comboColumn
            // 
            this.comboColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboColumn.Name = "comboColumn";
            // 
            // comboOperation
            // 
            this.comboOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOperation.Name = "comboOperation";
            // 
            // textTerm
            // 
            this.textTerm.Name = "textTerm";
            // 
            // textTerm2
            // 
            this.textTerm2.Name = "textTerm2";
            // 
            // buttonHide
            // 
            this.buttonHide.Name = "buttonHide";
            this.buttonHide.Text = "Hide";
            this.buttonHide.Click += new System.EventHandler(this.buttonHide_Click);
            // 
            // buttonReveal
            // 
            this.buttonReveal.Name = "buttonReveal";
            this.buttonReveal.Text = "Reveal";
            this.buttonReveal.Click += new System.EventHandler(this.buttonReveal_Click);
            // 
            // buttonColor
            // 
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Text = "Color";
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonInvert
            // 
            this.buttonInvert.Name = "buttonInvert";
            this.buttonInvert.Text = "Invert";
            this.buttonInvert.Click += new System.EventHandler(this.buttonInvert_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Text = "Reset";
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // comboColumn2
            // 
            this.comboColumn2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboColumn2.Name = "comboColumn2";
            // 
            // buttonPivot
            // 
            this.buttonPivot.Name = "buttonPivot";
            this.buttonPivot.Text = "Pivot";
            this.buttonPivot.Click += new System.EventHandler(this.buttonPivot_Click);
            // 
            // buttonBookmark
            // 
            this.buttonBookmark.Name = "buttonBookmark";
            this.buttonBookmark.Text = "Bookmark";
            this.buttonBookmark.Click += new System.EventHandler(this.buttonBookmark_Click);
            // 
            // textTemplate
            // 
            this.textTemplate.Name = "textTemplate";
            this.textTemplate.Size = new System.Drawing.Size(200, 20);
            this.textTemplate.Text = "{row}: {1}";
            // 
            // buttonGenerate
            // 
            this.buttonGenerate.Name = "buttonGenerate";
            this.buttonGenerate.Text = "Generate";
            this.buttonGenerate.Click += new System.EventHandler(this.buttonGenerate_Click);
            // 
            // listViewBookmarks
            // 
            this.listViewBookmarks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnRow,
            this.columnText});
            this.listViewBookmarks.Dock = System.Windows.Forms.DockStyle.Right;
            this.listViewBookmarks.FullRowSelect = true;
            this.listViewBookmarks.MultiSelect = false;
            this.listViewBookmarks.Name = "listViewBookmarks";
            this.listViewBookmarks.Size = new System.Drawing.Size(250, 400);
            this.listViewBookmarks.View = System.Windows.Forms.View.Details;
            this.listViewBookmarks.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewBookmarks_ColumnClick);
            this.listViewBookmarks.DoubleClick += new System.EventHandler(this.listViewBookmarks_DoubleClick);
            // 
            // columnRow
            // 
            this.columnRow.Text = "Row";
            // 
            // columnText
            // 
            this.columnText.Text = "Text";
            this.columnText.Width = 180;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelRows});
            this.statusStrip.Name = "statusStrip";
            // 
            // labelRows
            // 
            this.labelRows.Name = "labelRows";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.listViewBookmarks);
            this.Controls.Add(this.panelSift);
            this.Controls.Add(this.panelFile);
            this.Controls.Add(this.statusStrip);
            this.Name = "frmMain";
            this.Text = "InteractiveSieve";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panelFile.ResumeLayout(false);
            this.panelFile.PerformLayout();
            this.panelSift.ResumeLayout(false);
            this.panelSift.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
