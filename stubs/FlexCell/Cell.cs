// Stand-in for the FlexCell grid's Cell, Row and Column objects: handles onto the Grid's stored model.
using System.Drawing;

namespace FlexCell
{
    public class Cell
    {
        readonly Grid g;
        readonly int row, col;
        internal Cell(Grid grid, int r, int c) { g = grid; row = r; col = c; }
        internal CellData D { get { return g.Data(row, col); } }

        public int Row { get { return row; } }
        public int Col { get { return col; } }

        /// <summary>The text shown: a GetCellText handler may supply it.</summary>
        public string Text
        {
            get { return g.ShownText(row, col); }
            set { D.Text = value ?? ""; g.Redraw(); }
        }
        public string Tag { get { return D.Tag; } set { D.Tag = value ?? ""; } }
        public Font Font { get { return g.FontOf(D); } set { D.Font = value; g.Redraw(); } }
        public string FontName { get { return Font.Name; } }
        public float FontSize { get { return Font.Size; } }
        public Color ForeColor { get { return D.ForeColor.IsEmpty ? g.ForeColor : D.ForeColor; } set { D.ForeColor = value; g.Redraw(); } }
        public Color BackColor { get { return D.BackColor; } set { D.BackColor = value; g.Redraw(); } }
        public AlignmentEnum Alignment { get { return D.Alignment; } set { D.Alignment = value; g.Redraw(); } }
        public bool WrapText { get { return D.WrapText; } set { D.WrapText = value; g.Redraw(); } }
        public string ImageKey { get { return D.ImageKey; } }
        public void SetImage(string key) { D.ImageKey = key ?? ""; g.Redraw(); }

        /// <summary>Client rectangle of the cell (of its merged block), whether or not the grid is shown.</summary>
        public Rectangle Bounds { get { return g.CellBounds(row, col); } }

        public void SetFocus() { g.MoveTo(row, col, row, col, true); g.Focus(); }
        public void PasteData() { g.Paste(row, col); }
    }

    public class Row
    {
        readonly Grid g; readonly int r;
        internal Row(Grid grid, int row) { g = grid; r = row; }
        public short Height { get { return g.rows[r].Height; } set { g.rows[r].Height = value; g.Redraw(); } }
        public bool Visible { get { return g.rows[r].Visible; } set { g.rows[r].Visible = value; g.Redraw(); } }
        public bool Locked { get { return g.rows[r].Locked; } set { g.rows[r].Locked = value; } }
        public void Delete() { g.DeleteRows(r, 1); }
    }

    public class Column
    {
        readonly Grid g; readonly int c;
        internal Column(Grid grid, int col) { g = grid; c = col; }
        public short Width { get { return g.cols[c].Width; } set { g.cols[c].Width = value; g.Redraw(); } }
        public bool Visible { get { return g.cols[c].Visible; } set { g.cols[c].Visible = value; g.Redraw(); } }
        public bool Locked { get { return g.cols[c].Locked; } set { g.cols[c].Locked = value; } }
        public CellTypeEnum CellType { get { return g.cols[c].CellType; } set { g.cols[c].CellType = value; } }
    }
}
