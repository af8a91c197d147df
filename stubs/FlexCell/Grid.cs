// Stand-in for the FlexCell grid control (FlexCell.Grid, not available): the members the report program calls.
// Row 0 and column 0 are the fixed header row and column. The cell model (rows, cols, merges, Images) is kept
// internal so the other parts of this partial class (painting, XML, clipboard, part 2's printing) read it directly.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FlexCell
{
    public partial class Grid : UserControl
    {
        internal readonly List<RowData> rows = new List<RowData>();
        internal readonly List<ColData> cols = new List<ColData>();
        internal readonly List<MergeArea> merges = new List<MergeArea>();
        // Active cell and the selection's anchor and far corner.
        internal bool actEntered = true;
        internal int actRow = 1, actCol = 1, selRow1 = 1, selCol1 = 1, selRow2 = 1, selCol2 = 1;
        short defaultRowHeight = 24;
        Font defaultFont = new Font("Arial", 9F);
        // The default font in bold, for the fixed cells' painting; made again after DefaultFont changes.
        Font boldFont;
        bool autoRedraw = true;
        internal Dictionary<string, string> languageStrings = new Dictionary<string, string>();

        public Grid()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            // Not a focus container: Mono would hand the grid's focus back to its hidden editor.
            SetStyle(ControlStyles.ContainerControl, false);
            InitView();
            Cols = 5;
            Rows = 10;
        }

        #region Look
        public Color BackColorBkg { get; set; } = Color.FromArgb(128, 128, 128);
        public Color BackColor1 { get; set; } = Color.White;
        public Color BackColor2 { get; set; } = Color.White;
        public Color BackColorFixed { get; set; } = SystemColors.Control;
        public Color BackColorFixedSel { get; set; } = Color.FromArgb(200, 200, 200);
        public Color BackColorSel { get; set; } = Color.FromArgb(210, 225, 245);
        public Color BorderColor { get; set; } = Color.Gray;
        public new BorderStyleEnum BorderStyle { get; set; }
        /// <summary>Colour of the borders set with set_Borders.</summary>
        public Color CellBorderColor { get; set; } = Color.Black;
        /// <summary>Colour of the lines between fixed cells.</summary>
        public Color CellBorderColorFixed { get; set; } = Color.Gray;
        /// <summary>Colour of the lines between the other cells.</summary>
        public Color GridColor { get; set; } = Color.FromArgb(192, 192, 192);
        public Color SelectionBorderColor { get; set; } = Color.Black;
        public Image CheckedImage { get; set; }
        public Image UncheckedImage { get; set; }
        public bool BoldFixedCell { get; set; } = true;
        public bool DisplayFocusRect { get; set; } = true;
        public bool DisplayRowArrow { get; set; }
        public bool ExtendLastCol { get; set; }
        public FixedRowColStyleEnum FixedRowColStyle { get; set; }
        public DrawModeEnum DrawMode { get; set; }
        public ResizeEnum AllowUserResizing { get; set; } = ResizeEnum.Both;
        public SelectionModeEnum SelectionMode { get; set; }
        public bool MultiSelect { get; set; } = true;
        /// <summary>No editing by the user.</summary>
        public bool Locked { get; set; }

        /// <summary>Font of cells that have none of their own.</summary>
        public new Font DefaultFont { get { return defaultFont; } set { defaultFont = value; boldFont = null; Redraw(); } }

        public short DefaultRowHeight
        {
            get { return defaultRowHeight; }
            set { foreach (var r in rows) if (r.Height == defaultRowHeight) r.Height = value; defaultRowHeight = value; Redraw(); }
        }

        /// <summary>False stops painting until set true again.</summary>
        public bool AutoRedraw { get { return autoRedraw; } set { autoRedraw = value; if (value) Invalidate(); } }
        #endregion

        #region Size and access
        public int Rows
        {
            get { return rows.Count; }
            set
            {
                if (value < 1) value = 1;
                if (value < rows.Count) DeleteRows(value, rows.Count - value);
                while (rows.Count < value) rows.Add(NewRow());
                ClampActive();
                Redraw();
            }
        }

        public int Cols
        {
            get { return cols.Count; }
            set
            {
                if (value < 1) value = 1;
                if (value < cols.Count) DeleteCols(value, cols.Count - value);
                else if (value > cols.Count) InsertCols(cols.Count, value - cols.Count);
            }
        }

        public Cell Cell(int row, int col) { return new Cell(this, row, col); }
        public Row Row(int row) { return new Row(this, row); }
        public Column Column(int col) { return new Column(this, col); }
        public ComboBox ComboBox(int col) { return cols[col].Combo; }
        public Range Range(int row1, int col1, int row2, int col2) { return new Range(this, row1, col1, row2, col2); }
        public Selection Selection { get { return new Selection(this, selRow1, selCol1, selRow2, selCol2); } }
        public Cell ActiveCell { get { return new Cell(this, actRow, actCol); } }
        public Images Images { get; } = new Images();

        internal CellData Data(int row, int col) { return rows[row].Cells[col]; }
        internal Font FontOf(CellData d) { return d.Font ?? defaultFont; }

        internal string ShownText(int row, int col)
        {
            var text = Data(row, col).Text;
            if (GetCellText == null) return text;
            var e = new GetCellTextEventArgs(row, col, text);
            GetCellText(this, e);
            return e.Changed ? e.Text ?? "" : text;
        }

        /// <summary>Appends a row; the tab-separated texts fill columns 1, 2, ...</summary>
        public void AddItem(string tabText, bool redraw)
        {
            rows.Add(NewRow());
            var parts = (tabText ?? "").Split('\t');
            for (int i = 0; i < parts.Length && i + 1 < cols.Count; i++) rows[rows.Count - 1].Cells[i + 1].Text = parts[i];
            ClampActive();
            if (redraw) Redraw();
        }

        /// <summary>Inserts count rows before row (nothing when row is past the last row).</summary>
        public void InsertRow(int row, int count) { InsertRows(row, count); }

        /// <summary>Reads an XML file of strings (any element with a name and text) for the grid's own captions.</summary>
        public void LoadLanguageConfig(string file)
        {
            var doc = new System.Xml.XmlDocument();
            doc.Load(file);
            foreach (System.Xml.XmlElement e in doc.GetElementsByTagName("*"))
                if (!e.HasChildNodes || e.FirstChild is System.Xml.XmlText) languageStrings[e.Name] = e.InnerText;
        }
        #endregion

        #region Structure
        RowData NewRow()
        {
            var r = new RowData { Height = defaultRowHeight };
            for (int c = 0; c < cols.Count; c++) r.Cells.Add(new CellData());
            return r;
        }

        internal void InsertRows(int at, int count)
        {
            if (at < 1 || at >= rows.Count || count <= 0) return;
            for (int i = 0; i < count; i++) rows.Insert(at, NewRow());
            foreach (var m in merges) { if (m.R1 >= at) m.R1 += count; if (m.R2 >= at) m.R2 += count; }
            if (actRow >= at) { actRow += count; selRow1 += count; selRow2 += count; }
            Redraw();
        }

        internal void DeleteRows(int at, int count)
        {
            count = Math.Min(count, rows.Count - at);
            if (at < 1 || count <= 0) return;
            bool actGone = actEntered && actRow >= at && actRow < at + count;
            rows.RemoveRange(at, count);
            merges.RemoveAll(m => m.R1 >= at && m.R2 < at + count);
            foreach (var m in merges) { m.R1 = Shrink(m.R1, at, count); m.R2 = Shrink(m.R2 + 1, at, count) - 1; }
            merges.RemoveAll(m => m.R1 == m.R2 && m.C1 == m.C2);
            ClampActive();
            Redraw();
            if (!actGone) return;
            // The active row went with them. The row that holds the active cell now is entered, as a move to it would be,
            // once the code that deleted them is done: it may still read its row index or move the active cell itself.
            selRow1 = selRow2 = actRow; selCol1 = selCol2 = actCol;
            if (actRow < 1) SelChange?.Invoke(this, new SelChangeEventArgs(0));
            else if (!enterPending && IsHandleCreated) { enterPending = true; BeginInvoke((Action)EnterPending); }
        }

        bool enterPending;

        /// <summary>Enters the active row that a deletion gave the active cell: from the message loop, or first thing in the next move.</summary>
        void EnterPending()
        {
            if (!enterPending) return;
            enterPending = false;
            if (IsDisposed || !actEntered || actRow < 1) return;
            EnterRow?.Invoke(this, new EnterRowEventArgs(actRow));
            SelChange?.Invoke(this, new SelChangeEventArgs(selR1));
        }

        internal void InsertCols(int at, int count)
        {
            if (at < 0 || at > cols.Count || count <= 0) return;
            for (int i = 0; i < count; i++)
            {
                cols.Insert(at + i, new ColData { Width = (short)(at + i == 0 ? 40 : 80) });
                foreach (var r in rows) r.Cells.Insert(at + i, new CellData());
            }
            foreach (var m in merges) { if (m.C1 >= at) m.C1 += count; if (m.C2 >= at) m.C2 += count; }
            if (at > 0 && actCol >= at) { actCol += count; selCol1 += count; selCol2 += count; }
            ClampActive();
            Redraw();
        }

        internal void DeleteCols(int at, int count)
        {
            count = Math.Min(count, cols.Count - at);
            if (at < 1 || count <= 0) return;
            cols.RemoveRange(at, count);
            foreach (var r in rows) r.Cells.RemoveRange(at, count);
            merges.RemoveAll(m => m.C1 >= at && m.C2 < at + count);
            foreach (var m in merges) { m.C1 = Shrink(m.C1, at, count); m.C2 = Shrink(m.C2 + 1, at, count) - 1; }
            merges.RemoveAll(m => m.R1 == m.R2 && m.C1 == m.C2);
            ClampActive();
            Redraw();
        }

        static int Shrink(int i, int at, int count) { return i < at ? i : Math.Max(at, i - count); }

        void ClampActive()
        {
            int maxR = rows.Count - 1, maxC = cols.Count - 1;
            // A grid that had no data row gets its active cell without the user entering it: the first move enters it.
            if (actRow < 1 && maxR >= 1) actEntered = false;
            actRow = Math.Max(Math.Min(actRow, maxR), Math.Min(1, maxR));
            actCol = Math.Max(Math.Min(actCol, maxC), Math.Min(1, maxC));
            selRow1 = Math.Min(selRow1, maxR); selRow2 = Math.Min(selRow2, maxR);
            selCol1 = Math.Min(selCol1, maxC); selCol2 = Math.Min(selCol2, maxC);
            if (selRow1 < 1 || selRow2 < 1 || selCol1 < 1 || selCol2 < 1) { selRow1 = selRow2 = actRow; selCol1 = selCol2 = actCol; }
        }

        internal MergeArea MergeAt(int row, int col)
        {
            foreach (var m in merges) if (m.Contains(row, col)) return m;
            return null;
        }

        internal void SetMerge(int r1, int c1, int r2, int c2, bool merge)
        {
            merges.RemoveAll(m => m.R1 <= r2 && m.R2 >= r1 && m.C1 <= c2 && m.C2 >= c1);
            if (merge && (r1 != r2 || c1 != c2)) merges.Add(new MergeArea(r1, c1, r2, c2));
            Redraw();
        }

        internal void Clear(int r1, int c1, int r2, int c2)
        {
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++) rows[r].Cells[c] = new CellData();
            merges.RemoveAll(m => m.R1 >= r1 && m.R2 <= r2 && m.C1 >= c1 && m.C2 <= c2);
            Redraw();
        }

        internal void Redraw() { if (autoRedraw) Invalidate(); }
        #endregion

        #region Events
        public delegate void RowColChangeEventHandler(object Sender, RowColChangeEventArgs e);
        public delegate void CellChangeEventHandler(object Sender, CellChangeEventArgs e);
        public delegate void CellChangingEventHandler(object Sender, CellChangingEventArgs e);
        public delegate void ColWidthChangeEventHandler(object Sender, ColWidthChangeEventArgs e);
        public delegate void RowHeightChangeEventHandler(object Sender, RowHeightChangeEventArgs e);
        public delegate void SelChangeEventHandler(object Sender, SelChangeEventArgs e);
        public delegate void LeaveCellEventHandler(object Sender, LeaveCellEventArgs e);
        public delegate void EnterRowEventHandler(object Sender, EnterRowEventArgs e);
        public delegate void GetCellTextEventHandler(object Sender, GetCellTextEventArgs e);
        public delegate void KeyDownEventHandler(object Sender, KeyEventArgs e);
        public delegate void KeyUpEventHandler(object Sender, KeyEventArgs e);
        public delegate void DoubleClickEventHandler(object Sender, EventArgs e);

        /// <summary>The active cell moved.</summary>
        public event RowColChangeEventHandler RowColChange;
        /// <summary>The user's edit was written to a cell.</summary>
        public event CellChangeEventHandler CellChange;
        /// <summary>The user's edit is about to be written to a cell.</summary>
        public event CellChangingEventHandler CellChanging;
        public event ColWidthChangeEventHandler ColWidthChange;
        public event RowHeightChangeEventHandler RowHeightChange;
        public event SelChangeEventHandler SelChange;
        /// <summary>The active cell is about to move away.</summary>
        public event LeaveCellEventHandler LeaveCell;
        /// <summary>The active cell moved to another row.</summary>
        public event EnterRowEventHandler EnterRow;
        /// <summary>Asked for each cell's text as it is shown or read.</summary>
        public event GetCellTextEventHandler GetCellText;
        public new event KeyDownEventHandler KeyDown;
        public new event KeyUpEventHandler KeyUp;
        public new event DoubleClickEventHandler DoubleClick;

        public class RowColChangeEventArgs : EventArgs { }
        public class CellChangeEventArgs : EventArgs { }
        public class CellChangingEventArgs : EventArgs { }
        public class ColWidthChangeEventArgs : EventArgs { }
        public class RowHeightChangeEventArgs : EventArgs { }

        public class SelChangeEventArgs : EventArgs
        {
            internal SelChangeEventArgs(int firstRow) { FirstRow = firstRow; }
            public int FirstRow { get; }
        }

        public class LeaveCellEventArgs : EventArgs
        {
            internal LeaveCellEventArgs(int row, int col, string text) { Row = row; Col = col; Text = text; }
            public int Row { get; }
            public int Col { get; }
            public string Text { get; }
        }

        public class EnterRowEventArgs : EventArgs
        {
            internal EnterRowEventArgs(int row) { Row = row; }
            public int Row { get; }
        }

        public class GetCellTextEventArgs : EventArgs
        {
            internal GetCellTextEventArgs(int row, int col, string text) { Row = row; Col = col; Text = text; }
            public int Row { get; }
            public int Col { get; }
            /// <summary>The text to show; used when Changed is set.</summary>
            public string Text { get; set; }
            public bool Changed { get; set; }
        }

        public class OwnerDrawCellEventArgs : EventArgs
        {
            internal OwnerDrawCellEventArgs(int row, int col, Rectangle bounds, Graphics graphics) { Row = row; Col = col; Bounds = bounds; Graphics = graphics; }
            public int Row { get; }
            public int Col { get; }
            public Rectangle Bounds { get; }
            public Graphics Graphics { get; }
            /// <summary>Set by the handler when it drew the cell itself.</summary>
            public bool Handled { get; set; }
        }
        #endregion
    }
}
