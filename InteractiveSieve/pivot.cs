/*
 * Shows a two-level count table (outer key, then inner key, then count) in a grid and lets the
 * user mark entries for the code that opened the form. When frmPivot loads, it first shows
 * frmPivotChoice as a modal dialog to pick one of three layouts: matrix, list or uniques. It then
 * fills its grid from pivotTable, which must be set before the form is shown, together with
 * columnHeader1 and columnHeader2. Clicking certain cells toggles a light blue mark. Hide and
 * Color collect the marked cells into command.selected, set command.command and close the form, so
 * command is the form's result. Save and Copy export the grid as quoted, semicolon-separated text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace InteractiveSieve
{
    /// <summary>
    /// Modal layout picker. If Select is clicked with no radio button checked, or the dialog is
    /// closed another way, choice stays at none, and frmPivot then builds no grid at all.
    /// </summary>
    public class frmPivotChoice: Form
    {
        /// <summary>
        /// none is the first member, so it is the default value of a fresh choice field.
        /// </summary>
        public enum PivotChoice { none,matrix,list,uniques };
        /// <summary>
        /// Set only by btnSelect_Click. frmPivot reads it after ShowDialog returns, and again on
        /// every cell click and in SetSelected.
        /// </summary>
        public PivotChoice choice;
        private System.ComponentModel.IContainer components;
        private RadioButton rbtMatrix;
        private RadioButton rbtList;
        private Button btnSelect;
        private RadioButton rbtUniques;

        public frmPivotChoice()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maps the checked radio button to choice, testing in the order matrix, list, uniques.
        /// Because btnSelect is the AcceptButton, pressing Enter also runs this handler.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (rbtMatrix.Checked) choice = PivotChoice.matrix;
            else if (rbtList.Checked) choice = PivotChoice.list;
            else if (rbtUniques.Checked) choice = PivotChoice.uniques;
            Close();
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPivotChoice));
            this.rbtMatrix = new System.Windows.Forms.RadioButton();
            this.rbtList = new System.Windows.Forms.RadioButton();
            this.btnSelect = new System.Windows.Forms.Button();
            this.rbtUniques = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rbtMatrix
            // 
            this.rbtMatrix.AutoSize = true;
            this.rbtMatrix.Location = new System.Drawing.Point(48, 12);
            this.rbtMatrix.Name = "rbtMatrix";
            this.rbtMatrix.Size = new System.Drawing.Size(53, 17);
            this.rbtMatrix.TabIndex = 0;
            this.rbtMatrix.TabStop = true;
            this.rbtMatrix.Text = "Matrix";
            this.rbtMatrix.UseVisualStyleBackColor = true;
            // 
            // rbtList
            // 
            this.rbtList.AutoSize = true;
            this.rbtList.Location = new System.Drawing.Point(48, 35);
            this.rbtList.Name = "rbtList";
            this.rbtList.Size = new System.Drawing.Size(41, 17);
            this.rbtList.TabIndex = 1;
            this.rbtList.TabStop = true;
            this.rbtList.Text = "List";
            this.rbtList.UseVisualStyleBackColor = true;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(69, 96);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // rbtUniques
            // 
            this.rbtUniques.AutoSize = true;
            this.rbtUniques.Location = new System.Drawing.Point(48, 58);
            this.rbtUniques.Name = "rbtUniques";
            this.rbtUniques.Size = new System.Drawing.Size(64, 17);
            this.rbtUniques.TabIndex = 3;
            this.rbtUniques.TabStop = true;
            this.rbtUniques.Text = "Uniques";
            this.rbtUniques.UseVisualStyleBackColor = true;
            // 
            // frmPivotChoice
            // 
            this.AcceptButton = this.btnSelect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(236, 131);
            this.Controls.Add(this.rbtUniques);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.rbtList);
            this.Controls.Add(this.rbtMatrix);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPivotChoice";
            this.Text = "Choose pivot table";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
    public class frmPivot : Form
    {
        /// <summary>
        /// Outer keys are the grid columns in matrix view and the first column in the list and
        /// uniques views. Inner keys are the row labels or the second column. This must be non-null
        /// before Load runs, because CheckMN enumerates it unconditionally.
        /// </summary>
        public Dictionary<string, Dictionary<string, int>> pivotTable;
        /// <summary>
        /// Load replaces this with a new instance, so a value set before the form is shown is
        /// discarded. The buttons then fill it in before closing.
        /// </summary>
        public clsPivotCommand command;
        /// <summary>
        /// Used in the window title, and as column names and headers in the list and uniques
        /// layouts.
        /// </summary>
        public string columnHeader1, columnHeader2;

        private System.ComponentModel.IContainer components;
        private DataGridView dataGridViewPivot;
        private Button buttonDone;
        private Button buttonHide;
        private Button buttonColor;
        private Button buttonCopy;
        private Button buttonSave;

        /// <summary>
        /// Created in Load. Its choice decides which grid layout was built, and CellClick and
        /// SetSelected both branch on it, so all three must agree on the column meanings per
        /// layout.
        /// </summary>
        frmPivotChoice fpc;

        public frmPivot()
        {
            InitializeComponent();           
        }

        /// <summary>
        /// Done reports no action: command.selected is left unset, and only Hide and Color fill it.
        /// </summary>
        private void buttonDone_Click(object sender, EventArgs e)
        {
            command.command = clsPivotCommand.Command.none;
            Close();
        }

        /// <summary>
        /// bN becomes true when any outer key has a number of inner keys other than one. bM becomes
        /// true when any inner key appears under more than one outer key, found by first building
        /// the inverted table _pivotTable_1N (inner key, then outer key). Example: {a:{x:3},
        /// b:{x:1,y:2}} gives bN true because b has two inner keys, and bM true because x inverts
        /// to {a,b}.
        /// </summary>
        private void CheckMN(ref bool bM, ref bool bN)
        {
            bM = false;
            bN = false;
            // N if there are elements in the table with more than 1 hashtag combination
            Dictionary<string, Dictionary<string, int>> _pivotTable_1N = new Dictionary<string, Dictionary<string, int>>();
            // The first key that breaks the one-to-one rule is enough, so the loop stops there.
            foreach (string k1 in pivotTable.Keys)
            {
                if (pivotTable[k1].Keys.Count != 1)
                {
                    bN = true;
                    break;
                }
            }
            // Inverts the table: each (k1,k2) pair is recorded under k2 so the outer keys per
            // inner key can be counted below.
            foreach (string k1 in pivotTable.Keys)
            {
                foreach (string k2 in pivotTable[k1].Keys)
                {
                    if (_pivotTable_1N.ContainsKey(k2))
                    {
                        if (_pivotTable_1N[k2].ContainsKey(k1)) _pivotTable_1N[k2][k1]++;
                        else _pivotTable_1N[k2].Add(k1, 1);
                    }
                    else
                    {
                        Dictionary<string, int> aux = new Dictionary<string, int>();
                        aux.Add(k1, 1);
                        _pivotTable_1N.Add(k2, aux);
                    }
                }
            }
            // M if there are more than 1 hashtag combination for the same hashtag#1
            foreach (string k2 in _pivotTable_1N.Keys)
            {
                if (_pivotTable_1N[k2].Keys.Count != 1)
                {
                    bM = true;
                    break;
                }
            }
        }

        /// <summary>
        /// The order matters: the layout picker must close before anything is built, command must
        /// exist before any button handler runs, and the title needs CheckMN's flags.
        /// </summary>
        private void frmPivot_Load(object sender, EventArgs e)
        {
            SortedSet<string> _columnHeader=new SortedSet<string>();
            SortedSet<string> _rowHeader=new SortedSet<string>();
            bool bM = false, bN = false;

            // ShowDialog blocks until the picker closes, so fpc.choice is final when the code
            // below reads it.
            fpc = new frmPivotChoice();
            fpc.ShowDialog();
            command = new clsPivotCommand();

            CheckMN(ref bM, ref bN);
            // The title ends with the key ratio. For example, bM false and bN true give "(1:n)",
            // and both true give "(m:n)".
            this.Text = string.Format("Pivot table: {0} vs {1} ({2}:{3})",columnHeader1,columnHeader2,bM?"m":"1",bN?"n":"1");

            if (fpc.choice == frmPivotChoice.PivotChoice.matrix)
            {
                // Outer keys become columns and inner keys become rows. SortedSet keeps both
                // orders stable, so column i always matches the i-th element when the cells are
                // filled below.
                foreach (string k1 in pivotTable.Keys)
                {
                    if (!_columnHeader.Contains(k1)) _columnHeader.Add(k1);
                    foreach (string k2 in pivotTable[k1].Keys)
                    {
                        if (!_rowHeader.Contains(k2)) _rowHeader.Add(k2);
                    }
                }
                bool bProceed=true;
                // Asks before building very large grids. For example, 200 outer keys and 60 inner
                // keys make 12000 cells, which triggers the prompt.
                if (_columnHeader.Count * _rowHeader.Count > 10000)
                {
                    DialogResult dr = MessageBox.Show("There are more than 10000 cells in the pivot table, are you sure you want to display it?","Warning",MessageBoxButtons.YesNo);
                    bProceed = (dr == DialogResult.Yes);
                    
                }
                if (bProceed)
                {
                    // Column 0 has an empty header and holds the row labels, so data columns start
                    // at index 1, which is why i starts at 1.
                    dataGridViewPivot.Columns.Add("", "");
                    dataGridViewPivot.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    int i = 1;
                    foreach (string col in _columnHeader)
                    {
                        // Each column's Name is the outer key itself. SetSelected reads
                        // Columns[n].Name back as the outer key of a marked cell.
                        dataGridViewPivot.Columns.Add(col, col);
                        dataGridViewPivot.Columns[i].HeaderCell.Style.Alignment=DataGridViewContentAlignment.MiddleRight;
                        dataGridViewPivot.Columns[i++].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    foreach (string row in _rowHeader)
                    {
                        int n = dataGridViewPivot.Rows.Add();
                        dataGridViewPivot.Rows[n].Cells[0].Value = row;
                        dataGridViewPivot.Rows[n].Cells[0].Style.BackColor = Color.LightGray;
                        i = 1;
                        foreach (string col in _columnHeader)
                        {
                            // A pair that is missing from the table leaves its cell null. Such a
                            // cell is shown blank and exported as "" by TableToCSV.
                            if (pivotTable[col].ContainsKey(row))
                                dataGridViewPivot.Rows[n].Cells[i].Value = pivotTable[col][row];
                            i++;
                        }
                    }
                }
                else
                {
                    // Declining the warning closes the form from inside Load, leaving
                    // command.command at its default and command.selected unset.
                    Close();
                    return;
                }
            }
            else if(fpc.choice==frmPivotChoice.PivotChoice.list)
            {
                // One row per (outer, inner) pair, in dictionary enumeration order rather than
                // sorted. The Count column at index 2 is the only one that CellClick marks.
                dataGridViewPivot.Columns.Add(columnHeader1, columnHeader1);
                dataGridViewPivot.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns.Add(columnHeader2, columnHeader2);
                dataGridViewPivot.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns.Add("Count", "Count");
                dataGridViewPivot.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                foreach (string col in pivotTable.Keys)
                {
                    foreach (string row in pivotTable[col].Keys)
                    {
                        int n = dataGridViewPivot.Rows.Add();
                        dataGridViewPivot.Rows[n].Cells[0].Value = col;
                        dataGridViewPivot.Rows[n].Cells[0].Style.BackColor = Color.LightGray;
                        dataGridViewPivot.Rows[n].Cells[1].Value = row;
                        dataGridViewPivot.Rows[n].Cells[1].Style.BackColor = Color.LightGray;
                        dataGridViewPivot.Rows[n].Cells[2].Value = pivotTable[col][row];
                    }
                }
            }
            else if (fpc.choice == frmPivotChoice.PivotChoice.uniques)
            {
                // One row per outer key, showing the total of its counts, its number of distinct
                // inner keys, and its smallest and largest inner key by string comparison.
                dataGridViewPivot.Columns.Add(columnHeader1, columnHeader1);
                dataGridViewPivot.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns.Add("Count", "Count");
                dataGridViewPivot.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns.Add("Uniques", "Uniques");
                dataGridViewPivot.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns.Add("Minimum", "Minimum");
                dataGridViewPivot.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns.Add("Maximum", "Maximum");
                dataGridViewPivot.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewPivot.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                foreach (string col in pivotTable.Keys)
                {
                    int n = dataGridViewPivot.Rows.Add();
                    int count = 0;
                    // Seeds the minimum and maximum with the first inner key. ElementAt(0) throws
                    // if an outer key has an empty inner dictionary.
                    string minRow = pivotTable[col].Keys.ElementAt(0);
                    string maxRow = minRow;
                    foreach (string row in pivotTable[col].Keys)
                    {
                        count += pivotTable[col][row];
                        // Example: inner keys "b", "a", "c" give a minimum of "a" and a maximum of
                        // "c". Count sums the values, so {b:2,a:1,c:4} gives 7, with 3 uniques.
                        if (minRow.CompareTo(row) == 1) minRow = row;
                        if (maxRow.CompareTo(row) == -1) maxRow = row;
                    }
                    dataGridViewPivot.Rows[n].Cells[0].Value = col;
                    dataGridViewPivot.Rows[n].Cells[0].Style.BackColor = Color.LightGray;
                    dataGridViewPivot.Rows[n].Cells[1].Value = count;
                    dataGridViewPivot.Rows[n].Cells[2].Value = pivotTable[col].Keys.Count;
                    dataGridViewPivot.Rows[n].Cells[3].Value = minRow;
                    dataGridViewPivot.Rows[n].Cells[4].Value = maxRow;
                }
            }

        }

        /// <summary>
        /// Marks toggle only on selectable cells: matrix data columns (index 1 and up), the list
        /// Count column (index 2) and the uniques Count column (index 1). The grey label cells are
        /// excluded by these index tests.
        /// </summary>
        private void dataGridViewPivot_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((fpc.choice == frmPivotChoice.PivotChoice.matrix && e.ColumnIndex>0) ||
                (fpc.choice == frmPivotChoice.PivotChoice.list && e.ColumnIndex>1) ||
                (fpc.choice == frmPivotChoice.PivotChoice.uniques && e.ColumnIndex==1))
            {
                // Clicking a header gives a RowIndex of -1, which has no cell to mark.
                if (e.RowIndex >= 0)
                {
                    // Color.Empty means unmarked. SetSelected uses the same test, so any other
                    // back color set on these cells would count as a mark.
                    if (dataGridViewPivot.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor == Color.Empty)
                        dataGridViewPivot.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightBlue;
                    else
                        dataGridViewPivot.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Empty;
                    // Clears the grid's own selection highlight so the toggled colour is visible
                    // right away.
                    dataGridViewPivot.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds command.selected from the marked cells. In matrix view each pair is (column
        /// Name, row label). In list view it is (outer, inner). In uniques view it is (outer key,
        /// null). Example: marking the matrix cell in column "a" and row "x" adds (a, x).
        /// </summary>
        private void SetSelected()
        {
            command.selected = new List<KeyValuePair<string, string>>();
            if (fpc.choice == frmPivotChoice.PivotChoice.matrix)
            {
                // Scans column by column, so pairs come out grouped by outer key, in the sorted
                // column order.
                for(int n=1;n<dataGridViewPivot.ColumnCount;n++)
                    for (int m = 0; m < dataGridViewPivot.RowCount; m++)
                    {
                        if (dataGridViewPivot.Rows[m].Cells[n].Style.BackColor != Color.Empty)
                        {
                            command.selected.Add(new KeyValuePair<string, string>(dataGridViewPivot.Columns[n].Name, dataGridViewPivot.Rows[m].Cells[0].Value.ToString()));
                        }
                    }
            }
            else if (fpc.choice ==frmPivotChoice.PivotChoice.list)
            {
                for (int m = 0; m < dataGridViewPivot.RowCount; m++)
                {
                    // In the list layout only column 2 can carry a mark, so only that cell is
                    // tested.
                    if (dataGridViewPivot.Rows[m].Cells[2].Style.BackColor != Color.Empty)
                    {
                        command.selected.Add(new KeyValuePair<string, string>(dataGridViewPivot.Rows[m].Cells[0].Value.ToString(),dataGridViewPivot.Rows[m].Cells[1].Value.ToString()));
                    }
                }
            }
            else if (fpc.choice == frmPivotChoice.PivotChoice.uniques)
            {
                for (int m = 0; m < dataGridViewPivot.RowCount; m++)
                {
                    if (dataGridViewPivot.Rows[m].Cells[1].Style.BackColor != Color.Empty)
                    {
                        command.selected.Add(new KeyValuePair<string, string>(dataGridViewPivot.Rows[m].Cells[0].Value.ToString(), null));
                    }
                }
            }
        }

        private void buttonHide_Click(object sender, EventArgs e)
        {
            // The command kind is set before the selection is gathered. Both must be in place
            // before Close returns control to the form's opener.
            command.command = clsPivotCommand.Command.hide;
            SetSelected();
            Close();
        }

        /// <summary>
        /// If the colour dialog is cancelled, the command becomes none, but the marked cells are
        /// still gathered and the form still closes.
        /// </summary>
        private void buttonColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            if (cd.ShowDialog() == DialogResult.OK)
            {
                command.color = cd.Color;
                command.command = clsPivotCommand.Command.color;
            }
            else
                command.command = clsPivotCommand.Command.none;
            cd.Dispose();
            SetSelected();
            Close();
        }
        /// <summary>
        /// Builds the visible grid as semicolon-separated text with every field in double quotes: a
        /// header line, then one line per row, with quotes inside a field doubled. Null cells become "".
        /// </summary>
        private string TableToCSV()
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder sbl = new StringBuilder();
            foreach (DataGridViewColumn col in dataGridViewPivot.Columns)
            {
                // Only the first field in a line is written without a leading semicolon, which
                // keeps the separators between fields. An embedded quote is doubled, so a"b
                // becomes "a""b".
                if (sbl.Length == 0)
                    sbl.AppendFormat("\"{0}\"", col.HeaderText.Replace("\"", "\"\""));
                else
                    sbl.AppendFormat(";\"{0}\"", col.HeaderText.Replace("\"", "\"\""));
            }
            sb.AppendLine(sbl.ToString());
            // Rows follow the grid's display order, and the matrix label column is written with an
            // empty header field.
            foreach (DataGridViewRow row in dataGridViewPivot.Rows)
            {
                sbl = new StringBuilder();
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (sbl.Length == 0)
                        sbl.AppendFormat("\"{0}\"", Convert.ToString(cell.Value).Replace("\"", "\"\""));
                    else
                        sbl.AppendFormat(";\"{0}\"", Convert.ToString(cell.Value).Replace("\"", "\"\""));
                }
                sb.AppendLine(sbl.ToString());
            }
            return sb.ToString();
        }
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Write failures, such as a locked file or a missing folder, are shown in a message
            // box instead of being thrown. A cancelled dialog writes nothing.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    System.IO.File.WriteAllText(sfd.FileName, TableToCSV());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("Error writing file {0}\nreason: {1}", sfd.FileName, ex.Message), "Error");
                }
            }
            sfd.Dispose();
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // The text is never empty, because TableToCSV always appends at least the header line
            // with its line break.
            Clipboard.SetText(TableToCSV());
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPivot));
            this.dataGridViewPivot = new System.Windows.Forms.DataGridView();
            this.buttonDone = new System.Windows.Forms.Button();
            this.buttonHide = new System.Windows.Forms.Button();
            this.buttonColor = new System.Windows.Forms.Button();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPivot)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewPivot
            // 
            this.dataGridViewPivot.AllowUserToAddRows = false;
            this.dataGridViewPivot.AllowUserToDeleteRows = false;
            this.dataGridViewPivot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewPivot.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPivot.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewPivot.MultiSelect = false;
            this.dataGridViewPivot.Name = "dataGridViewPivot";
            this.dataGridViewPivot.ReadOnly = true;
            this.dataGridViewPivot.Size = new System.Drawing.Size(632, 268);
            this.dataGridViewPivot.TabIndex = 0;
            this.dataGridViewPivot.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPivot_CellClick);
            // 
            // buttonDone
            // 
            this.buttonDone.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonDone.Location = new System.Drawing.Point(279, 341);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(75, 23);
            this.buttonDone.TabIndex = 1;
            this.buttonDone.Text = "Done";
            this.buttonDone.UseVisualStyleBackColor = true;
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // buttonHide
            // 
            this.buttonHide.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonHide.Location = new System.Drawing.Point(229, 283);
            this.buttonHide.Name = "buttonHide";
            this.buttonHide.Size = new System.Drawing.Size(75, 23);
            this.buttonHide.TabIndex = 2;
            this.buttonHide.Text = "Hide";
            this.buttonHide.UseVisualStyleBackColor = true;
            this.buttonHide.Click += new System.EventHandler(this.buttonHide_Click);
            // 
            // buttonColor
            // 
            this.buttonColor.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonColor.Location = new System.Drawing.Point(329, 283);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(75, 23);
            this.buttonColor.TabIndex = 3;
            this.buttonColor.Text = "Color";
            this.buttonColor.UseVisualStyleBackColor = true;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonCopy
            // 
            this.buttonCopy.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonCopy.Location = new System.Drawing.Point(329, 312);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(75, 23);
            this.buttonCopy.TabIndex = 5;
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonSave.Location = new System.Drawing.Point(229, 312);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // frmPivot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 380);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonColor);
            this.Controls.Add(this.buttonHide);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.dataGridViewPivot);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPivot";
            this.Text = "Pivot table";
            this.Load += new System.EventHandler(this.frmPivot_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPivot)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
