/*
 * Shows the rows read from SQLite tables in a borderless window as a paged, read-only grid with a
 * filter row, a column visibility dialog and cell copy. Load reads every table into workTable and
 * copies it into tmpTable, and each filter run replaces tmpTable with the rows that match. The
 * grid stores no data: it is sized to one page (header in row 0, filter in row 1, data from row
 * 2), and grid1_GetCellText fills each cell from tmpTable using mintPageNo and mintRowsPerPage.
 * Each paging handler sets mintPageNo, resizes the grid to the rows that page holds, then calls
 * RefreshButtons. RefreshDisplay must run after tmpTable changes so that mintPageCount matches it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;

using System.Text;
using System.Windows.Forms;
using SOLRIFEN.Common;

namespace eZReportor
{
    public partial class frmDisplayData : Form
    {
        /// <summary>
        /// All rows read at load; every filter starts from this table, not from the previous
        /// result.
        /// </summary>
        DataTable workTable;
        /// <summary>
        /// Rows kept by the current filter; paging, page counts and GetCellText all read this
        /// table.
        /// </summary>
        DataTable tmpTable;
       
        /// <summary>
        /// Pages in tmpTable, rounded up, and 0 when it is empty; set only by RefreshDisplay.
        /// </summary>
        int mintPageCount;
        /// <summary>
        /// One-based current page.
        /// </summary>
        int mintPageNo;
        int mintRowsPerPage;
        /// <summary>
        /// Column-to-visibility pairs handed to frmDisplayFields; rebuilt each time the dialog
        /// opens.
        /// </summary>
        Dictionary<Column, bool> AllFields = new Dictionary<Column, bool>();
        public frmDisplayData()
        {
            InitializeComponent();
            languageLocalization();
        }
        private void languageLocalization()
        {
            titleBar1.Text1 = Program.GetString("N198", "显示数据");
            btnFirst.ButtonText = Program.GetString("N199", "第一页");
            btnPrevious.ButtonText = Program.GetString("N200", "上一页");
            btnNext.ButtonText = Program.GetString("N201", "下一页");
            btnLast.ButtonText = Program.GetString("N202", "最后一页");
            tsmiDisplayFields.Text=Program.GetString("C007", "显示字段");
            tsmiCopyData.Text = Program.GetString("N203", "复制数据");
        }
         /// <summary>
         /// With no rows, every button is disabled. Otherwise First and Previous are disabled on
         /// page 1, and Next and Last on the last page, so a single page disables all four. It
         /// reads mintPageCount, so it shows the right state only after RefreshDisplay has set that
         /// count.
         /// </summary>
         private void RefreshButtons()
        {
            if (tmpTable.Rows.Count == 0)
            {
                btnFirst.Enabled1 = false;
                btnPrevious.Enabled1 = false;
                btnNext.Enabled1 = false;
                btnLast.Enabled1 = false;

                return;
            }

            btnFirst.Enabled1 =true;

            if (mintPageNo == 1)
            {
                btnPrevious.Enabled1 = false;

                btnFirst.Enabled1 = false;
            }
            else
            {
                btnPrevious.Enabled1 = true;
                btnFirst.Enabled1 = true;
                
            }

            if (mintPageNo == mintPageCount)
            {
                btnNext.Enabled1 = false;
                btnLast.Enabled1 = false;
                
            }
            else
            {
                btnNext.Enabled1 = true;
                btnLast.Enabled1 = true;
            }

            this.Refresh();
        }
 
        private void frmDisplayData_Load(object sender, EventArgs e)
        {
            // Column 0 of row 1 labels the filter row, where the user types conditions.
            grid1.Cell(1, 0).Text = "Filter";
           
            workTable = new DataTable();
            SQLiteConnection cn = frmExportReport.GetSqliteConnection();
            // Each Fill adds rows to the same DataTable, so the rows of every listed PIPE table
            // end up in one table.
            foreach(KeyValuePair<List<string>,int> item in frmExportReport.splitedFiledSet)
            {
                using (SQLiteCommand cmd1 = new SQLiteCommand("SELECT * FROM PIPE" + item.Value.ToString(), cn))
                {
                    SQLiteDataAdapter da1 = new SQLiteDataAdapter(cmd1);
                    da1.Fill(workTable);
                }
            }
            // A copy is used so that clearing a filter can restore all rows from the untouched
            // workTable.
            tmpTable = workTable.Copy();

            cn.Close();
            cn.Dispose();
            mintRowsPerPage  = 30;
            mintPageNo =1;
            // RefreshDisplay sets mintPageCount before RefreshButtons needs it.
            RefreshDisplay();
            RefreshButtons();
            // Redraw is off while the grid is resized and header texts are written, then turned on
            // again.
            grid1.AutoRedraw = false;
            grid1.DisplayFocusRect = false; 
            
            grid1.ExtendLastCol = true;
            grid1.BoldFixedCell = false;
            grid1.AllowUserResizing = FlexCell.ResizeEnum.Both;
            // Row 0 holds headers, row 1 the filter, then 30 data rows.
            grid1.Rows = mintRowsPerPage + 2;
            // Column 0 shows row numbers, so table column k appears in grid column k+1.
            grid1.Cols = tmpTable.Columns.Count+1;
            int i = 1;
           
            foreach (DataColumn col in tmpTable.Columns)
            {
                grid1.Cell(0, i).Text = col.ColumnName;
                i++;
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();

            // Shrinks the grid to the row count of page 1 and shows the page number.
            btnFirst_Click(sender, e);
        }

        private void btnFirst_Click(object sender, EventArgs e)
        {
            mintPageNo=1;

            // Rows left after this page; a negative value means the page is short. E.g. 75 rows on
            // page 3 give 75-90 = -15, so the grid gets 30-15+2 = 17 rows, 15 of them data. With
            // no rows it gives -30, leaving only the header and filter rows.
            int rowsAfterPage=tmpTable.Rows.Count-mintPageNo*mintRowsPerPage;

            if (rowsAfterPage >= 0)
            {
                grid1.Rows=mintRowsPerPage+2;
            }
            else
            {
                grid1.Rows = mintRowsPerPage+rowsAfterPage+2;
            }
            grid1.Range(1, 1, 1, 1).SelectCells();    
            grid1.Refresh();
            RefreshButtons();
            textBox1.Text = mintPageNo.ToString();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (mintPageNo <= 1) return;
            mintPageNo--;

            int rowsAfterPage = tmpTable.Rows.Count - mintPageNo * mintRowsPerPage;

            // Each page before the last is full, so here rowsAfterPage is not negative and only
            // the full size needs restoring.
            if (rowsAfterPage >= 0)
            {
                grid1.Rows = mintRowsPerPage + 2;
            }
            grid1.Range(1, 1, 1, 1).SelectCells();    
   
            grid1.Refresh();

            RefreshButtons();
            textBox1.Text = mintPageNo.ToString();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Keeps the page from passing mintPageCount.
            if (mintPageNo >= mintPageCount) return;
            mintPageNo++;

            int rowsAfterPage = tmpTable.Rows.Count - mintPageNo * mintRowsPerPage;
            if (rowsAfterPage >= 0)
            {
                grid1.Rows = mintRowsPerPage + 2;
            }
            else
            {
                grid1.Rows = mintRowsPerPage + rowsAfterPage + 2;
            }
            grid1.Range(1, 1, 1, 1).SelectCells();    
            grid1.Refresh();
            RefreshButtons();

            textBox1.Text = mintPageNo.ToString();
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
           
            // When the row count is an exact multiple of 30, rowsAfterPage is 0 and the grid keeps
            // its current size.
            mintPageNo = mintPageCount;

            grid1.Range(1, 1, 1, 1).SelectCells();    
            int rowsAfterPage = tmpTable.Rows.Count - mintPageNo * mintRowsPerPage;
            if (rowsAfterPage<0)
            {
                grid1.Rows = mintRowsPerPage + rowsAfterPage + 2;
            }
            grid1.Refresh();
            RefreshButtons();
            textBox1.Text = mintPageNo.ToString();
        }

        private void grid1_GetCellText(object Sender, FlexCell.Grid.GetCellTextEventArgs e)
        {
            // The header and filter rows keep the text typed into them; only data rows are filled
            // here, and they are locked against editing.
            if (e.Row <= 1) return;
           
            grid1.Row(e.Row).Locked = true;

            if (e.Col == 0)
            {
                // One-based row number across pages: on page 2, grid row 2 shows 31.
                e.Text = System.Convert.ToString((mintPageNo - 1) * mintRowsPerPage + (e.Row - 1));
            }
            else if (e.Col > 0 & tmpTable != null)
            {
                // Grid row 2 is the first row of the page, so page 2, row 2 reads tmpTable row 30;
                // rows past the end of tmpTable show empty.
                int rowIndex= (mintPageNo - 1) * mintRowsPerPage + (e.Row - 2);
                if (rowIndex < tmpTable.Rows.Count)
                {
                    DataRow dr = tmpTable.Rows[rowIndex];
                    e.Text = dr[e.Col-1].ToString();
                }
                else
                {
                    e.Text = "";
                }
                
            }
            e.Changed = true;
        }

        private void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int intPageNo = mintPageNo;
                // A failed parse sets intPageNo to 0, so text that is not a number falls into the
                // reset branch below. A page above mintPageCount is ignored and the typed text
                // stays.
                int.TryParse(textBox1.Text, out intPageNo);
                if (intPageNo <= 0)
                {
                    textBox1.Text = mintPageNo.ToString();
                    return;
                }

                if (intPageNo > mintPageCount)
                    return;

                mintPageNo = intPageNo;

                int rowsAfterPage = tmpTable.Rows.Count - mintPageNo * mintRowsPerPage;
                if (rowsAfterPage >= 0)
                {
                    grid1.Rows = mintRowsPerPage + 2;
                }
                else
                {
                    grid1.Rows = mintRowsPerPage + rowsAfterPage + 2;
                }
                grid1.Range(1, 1, 1, 1).SelectCells();    
                grid1.Refresh();
                RefreshButtons();
                
            }
        }
        private void grid1_KeyUp(object Sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Enter runs the filter from the filter row, or from the first data cell.
                    if (grid1.ActiveCell.Row == 1 || (grid1.ActiveCell.Row == 2 && grid1.ActiveCell.Col == 1))
                    {
                        string Condition = "";                        
                        // Builds a DataTable.Select expression that joins each non-empty filter
                        // cell with AND; grid column i maps to workTable column i-1. E.g. "ab"
                        // under a text column Name and 5 under a number column Qty give [Name]
                        // LIKE '%ab%' AND [Qty] =5.
                        for (int i = 1; i < grid1.Cols; i++)
                        {
                            if (grid1.Cell(1, i).Text != "")
                            {
                                // Column names go into the DataTable.Select expression in
                                // brackets (\ and ] escaped), so a name with a space or a sign
                                // stays one name.
                                string column = "[" + grid1.Cell(0, i).Text.Replace("\\", "\\\\").Replace("]", "\\]") + "]";
                                if (Condition == "")
                                {
                                    // Quotes in text values are doubled so they stay inside the
                                    // LIKE literal.
                                    Condition = column + " LIKE '%" + grid1.Cell(1, i).Text.Replace("'", "''") + "%'";
                                    // Columns other than text (numbers, Booleans) use equality
                                    // with the raw text, because LIKE applies only to text.
                                    if (workTable.Columns[i - 1].DataType != System.Type.GetType("System.String"))
                                    {
                                        Condition = column + " =" + grid1.Cell(1, i).Text;
                                    }
                                }
                                else
                                {
                                    if (workTable.Columns[i - 1].DataType != System.Type.GetType("System.String"))
                                    {
                                        Condition += " AND " + column + " =" + grid1.Cell(1, i).Text; 
                                    }
                                    else
                                    {
                                        Condition += " AND " + column + " LIKE '%" + grid1.Cell(1, i).Text.Replace("'", "''") + "%'";
                                    }
                                }
                            }
                        }

                       
                        if (Condition == "")
                        {
                            // An empty filter restores all rows.
                            tmpTable = workTable.Copy();
                        }
                        else
                        {
                            // An expression that Select cannot evaluate throws, and the catch
                            // below shows its message.
                            DataRow[] dr = workTable.Select(Condition);
                            if (dr.Length != 0)
                            {
                                tmpTable = dr.CopyToDataTable();
                            }
                            else
                            {
                                // CopyToDataTable throws on an empty array; here the current table
                                // is emptied instead, which keeps its columns, and the grid
                                // shrinks to the header and filter rows.
                                tmpTable.Rows.Clear();
                                grid1.Rows = 2;
                            }
                        }
                        
                        // btnFirst_Click runs with the old mintPageCount; RefreshDisplay after it
                        // recomputes the count and the button states for the new tmpTable.
                        btnFirst_Click(Sender, e);

                        RefreshDisplay();
                    }
                }
                catch (Exception ex)
                {
                    Program.MessageBoxShow(ex.Message, CMessageBox.MessageType.Error);
                }
            }

        }
        private void RefreshDisplay()
        {
            // E.g. 75 rows / 30 = 2.5, rounded up to 3 pages; 0 rows give 0 pages.
            mintPageCount = (int)Math.Ceiling((double)tmpTable.Rows.Count / mintRowsPerPage);
            label1.Text = "/" + mintPageCount.ToString();

            textBox1.Text = mintPageNo.ToString();

            RefreshButtons();
        }

        private void grid1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Copy is enabled only when a cell is active outside the filter row and the
                // row-number column.
                if (grid1.ActiveCell != null && grid1.ActiveCell.Row != 1 && grid1.ActiveCell.Col != 0)
                {
                    tsmiCopyData.Enabled = true;
                }
                else
                {
                    tsmiCopyData.Enabled = false;
                }
                contextMenuStrip1.Show(grid1,e.X,e.Y);
            }
        }

        private void tsmiDisplayFields_Click(object sender, EventArgs e)
        {
            // Column has no Equals override, so each new instance is its own key and keys never
            // collide, even when names are equal.
            AllFields = new Dictionary<Column, bool>();
            for (int i = 1; i < grid1.Cols; i++)
            {
                Column col = new Column();
                col.Index = i;
                col.Name = grid1.Cell(0, i).Text;
               
                AllFields.Add(col, grid1.Column(i).Visible);
            }
            frmDisplayFields frm = new frmDisplayFields(AllFields);
            // The dialog receives this same dictionary instance; after OK, its values are applied
            // to the visibility of the grid columns.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                foreach (KeyValuePair<Column, bool> item in AllFields)
                {
                    if (item.Value == true)
                    {
                        grid1.Column(item.Key.Index).Visible = true;
                    }
                    else
                    {
                        grid1.Column(item.Key.Index).Visible = false;
                    }
                }
            }
        }

        private void tsmiCopyData_Click(object sender, EventArgs e)
        {
            // Copies the text of the active cell to the clipboard; grid1_MouseClick decides
            // whether this item is enabled.
            Clipboard.SetDataObject(grid1.ActiveCell.Text);
        }

        private void titleBar1_CloseClick(object sender, EventArgs e)
        {
            // Cancel tells a caller that uses ShowDialog that the window was closed from its title
            // bar.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void titleBar1_WidgetMove(object sender, EventArgs e)
        {
            // PositionOffset is added to the form's location, so the window follows the title bar
            // as it is dragged.
            TitleBar titlebar = (TitleBar)sender;
            this.Location = new Point(this.Location.X + titlebar.PositionOffset.X,
                this.Location.Y + titlebar.PositionOffset.Y);
        }

        private void frmDisplayData_MouseMove(object sender, MouseEventArgs e)
        {

            // The form has no border, so resizing happens here: with the left button down, the
            // cursor chosen on an earlier move decides which edges follow the mouse.
            if (e.Button == MouseButtons.Left)
            {
                if (this.Cursor == Cursors.SizeNWSE)
                {
                    this.Width = Control.MousePosition.X - this.Left;
                    this.Height = Control.MousePosition.Y - this.Top;

                }
                else if (this.Cursor == Cursors.SizeWE)
                {
                    this.Width = Control.MousePosition.X - this.Left;
                }
                else if (this.Cursor == Cursors.SizeNS)
                {
                    this.Height = Control.MousePosition.Y - this.Top;
                }
            }
            // Within 5 pixels of the right or bottom edge the cursor changes to a resize arrow;
            // the corner takes both directions.
            if ((e.Location.X >= this.Width - 5) & (e.Location.Y > this.Height - 5))
            {
                this.Cursor = Cursors.SizeNWSE;
            }
            else if (e.Location.X >= this.Width - 5)
            {
                this.Cursor = Cursors.SizeWE;
            }
            else if (e.Location.Y >= this.Height - 5)
            {
                this.Cursor = Cursors.SizeNS;
            }
            else this.Cursor = Cursors.Arrow;
        }

        private void tableLayoutPanel_bkGroup_MouseMove(object sender, MouseEventArgs e)
        {
             // Mouse moves over the background panel go through the form's resize logic, then the
             // form repaints.
             frmDisplayData_MouseMove(sender, e);
            this.Update();
            this.Refresh();
        }
    }
    /// <summary>
    /// Grid column index and header text, used as the keys of AllFields.
    /// </summary>
    public class Column
    {
        public int Index;
        public string Name = "";
    }
}
