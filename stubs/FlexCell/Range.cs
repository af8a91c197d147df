// Stand-in for the FlexCell grid's Range and Selection objects: a block of cells of the Grid.
using System;
using System.Drawing;

namespace FlexCell
{
    public class Range
    {
        internal readonly Grid g;
        internal readonly int r1, c1, r2, c2;
        internal Range(Grid grid, int row1, int col1, int row2, int col2)
        {
            g = grid;
            r1 = Math.Min(row1, row2); r2 = Math.Max(row1, row2);
            c1 = Math.Min(col1, col2); c2 = Math.Max(col1, col2);
        }

        public int FirstRow { get { return r1; } }
        public int LastRow { get { return r2; } }
        public int FirstCol { get { return c1; } }
        public int LastCol { get { return c2; } }

        /// <summary>Texts, tags, formats, borders, images and merges of the block.</summary>
        public void ClearAll() { g.Clear(r1, c1, r2, c2); }
        public void CopyData() { g.Copy(r1, c1, r2, c2); }
        public void SelectCells() { g.MoveTo(r1, c1, r2, c2, true); }

        internal void Each(Action<CellData> act)
        {
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++) act(g.Data(r, c));
            g.Redraw();
        }
    }

    public class Selection : Range
    {
        internal Selection(Grid grid, int row1, int col1, int row2, int col2) : base(grid, row1, col1, row2, col2) { }

        public void CutData() { CopyData(); ClearAll(); }
        public void PasteData() { g.Paste(r1, c1); }
        public void InsertRows() { g.InsertRows(r1, r2 - r1 + 1); }
        public void DeleteByRow() { g.DeleteRows(r1, r2 - r1 + 1); }
        public void InsertCols() { g.InsertCols(c1, c2 - c1 + 1); }
        public void DeleteByCol() { g.DeleteCols(c1, c2 - c1 + 1); }
        public void Merge() { MergeCells = true; }

        /// <summary>True when the block is one merged area; setting false splits every merge touching it.</summary>
        public bool MergeCells
        {
            get { var m = g.MergeAt(r1, c1); return m != null && m.R1 == r1 && m.C1 == c1 && m.R2 == r2 && m.C2 == c2; }
            set { g.SetMerge(r1, c1, r2, c2, value); }
        }

        public Font Font { get { return g.FontOf(g.Data(r1, c1)); } set { Each(d => d.Font = value); } }
        public bool FontBold { get { return Font.Bold; } set { Style(FontStyle.Bold, value); } }
        public bool FontItalic { get { return Font.Italic; } set { Style(FontStyle.Italic, value); } }
        public bool FontUnderline { get { return Font.Underline; } set { Style(FontStyle.Underline, value); } }
        public Color ForeColor { get { return g.Data(r1, c1).ForeColor; } set { Each(d => d.ForeColor = value); } }
        public Color BackColor { get { return g.Data(r1, c1).BackColor; } set { Each(d => d.BackColor = value); } }
        public AlignmentEnum Alignment { get { return g.Data(r1, c1).Alignment; } set { Each(d => d.Alignment = value); } }
        public bool WrapText { get { return g.Data(r1, c1).WrapText; } set { Each(d => d.WrapText = value); } }

        void Style(FontStyle s, bool on)
        {
            Each(d => { var f = g.FontOf(d); d.Font = new Font(f, on ? f.Style | s : f.Style & ~s); });
        }

        /// <summary>Left/Top/Right/Bottom: the block's outer edges; Horizontal/Vertical: its inner lines;
        /// diagonals: every cell.</summary>
        public void set_Borders(EdgeEnum edges, LineStyleEnum style)
        {
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                {
                    var d = g.Data(r, c);
                    if ((edges & (c == c1 ? EdgeEnum.Left : EdgeEnum.Vertical)) != 0) d.Left = style;
                    if ((edges & (c == c2 ? EdgeEnum.Right : EdgeEnum.Vertical)) != 0) d.Right = style;
                    if ((edges & (r == r1 ? EdgeEnum.Top : EdgeEnum.Horizontal)) != 0) d.Top = style;
                    if ((edges & (r == r2 ? EdgeEnum.Bottom : EdgeEnum.Horizontal)) != 0) d.Bottom = style;
                    if ((edges & EdgeEnum.DiagonalDown) != 0) d.DiagonalDown = style;
                    if ((edges & EdgeEnum.DiagonalUp) != 0) d.DiagonalUp = style;
                }
            // The neighbours' facing edges follow, so a shared line has one style.
            for (int r = r1; r <= r2; r++)
            {
                if ((edges & EdgeEnum.Left) != 0 && c1 > 0) g.Data(r, c1 - 1).Right = style;
                if ((edges & EdgeEnum.Right) != 0 && c2 + 1 < g.Cols) g.Data(r, c2 + 1).Left = style;
            }
            for (int c = c1; c <= c2; c++)
            {
                if ((edges & EdgeEnum.Top) != 0 && r1 > 0) g.Data(r1 - 1, c).Bottom = style;
                if ((edges & EdgeEnum.Bottom) != 0 && r2 + 1 < g.Rows) g.Data(r2 + 1, c).Top = style;
            }
            g.Redraw();
        }
    }
}
