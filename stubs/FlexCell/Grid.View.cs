// Stand-in for the FlexCell grid control: on-screen layout, scrolling, painting, mouse and keyboard, in-place editing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace FlexCell
{
    public partial class Grid
    {
        int topRow = 1, leftCol = 1, frozenRows, frozenCols;
        VScrollBar vbar;
        HScrollBar hbar;
        TextBox editor;
        System.Windows.Forms.ComboBox comboEditor;
        int editRow = -1, editCol = -1;
        // Mouse state: resizing a column (resizeCol) or a row (resizeRow), or dragging a selection.
        int resizeCol = -1, resizeRow = -1, dragStart;
        bool dragging;

        void InitView()
        {
            vbar = new VScrollBar { Visible = false };
            hbar = new HScrollBar { Visible = false };
            vbar.Scroll += (s, e) => { TopRow = e.NewValue; };
            hbar.Scroll += (s, e) => { LeftCol = e.NewValue; };
            editor = new TextBox { Visible = false, BorderStyle = System.Windows.Forms.BorderStyle.None, Multiline = true };
            editor.KeyDown += EditorKeyDown;
            editor.KeyUp += (s, e) => KeyUp?.Invoke(this, e);
            editor.Leave += (s, e) => EndEdit(true);
            Controls.AddRange(new Control[] { vbar, hbar, editor });
        }

        #region Scrolling
        public int TopRow { get { return topRow; } set { topRow = value; ClampScroll(); Redraw(); } }
        public int LeftCol { get { return leftCol; } set { leftCol = value; ClampScroll(); Redraw(); } }
        /// <summary>Rows 1..FrozenRows stay at the top with the fixed row.</summary>
        public int FrozenRows { get { return frozenRows; } set { frozenRows = value; Redraw(); } }
        /// <summary>Columns 1..FrozenCols stay at the left with the fixed column.</summary>
        public int FrozenCols { get { return frozenCols; } set { frozenCols = value; Redraw(); } }

        int FixRows { get { return Math.Min(1 + frozenRows, rows.Count); } }
        int FixCols { get { return Math.Min(1 + frozenCols, cols.Count); } }
        int Inset { get { return BorderStyle == BorderStyleEnum.FixedSingle ? 1 : 0; } }
        internal int RowH(int r) { return rows[r].Visible ? rows[r].Height : 0; }
        internal int ColW(int c) { return cols[c].Visible ? cols[c].Width : 0; }

        Rectangle View
        {
            get
            {
                int i = Inset;
                return new Rectangle(i, i, ClientSize.Width - 2 * i - (vbar.Visible ? vbar.Width : 0),
                    ClientSize.Height - 2 * i - (hbar.Visible ? hbar.Height : 0));
            }
        }

        void ClampScroll()
        {
            topRow = Math.Max(FixRows, Math.Min(topRow, rows.Count - 1));
            leftCol = Math.Max(FixCols, Math.Min(leftCol, cols.Count - 1));
        }

        int FixedHeight() { int h = 0; for (int r = 0; r < FixRows; r++) h += RowH(r); return h; }
        int FixedWidth() { int w = 0; for (int c = 0; c < FixCols; c++) w += ColW(c); return w; }

        /// <summary>Client y of the top of row r (negative or past the view when scrolled out).</summary>
        internal int RowY(int r)
        {
            int y = View.Top;
            if (r < FixRows) { for (int k = 0; k < r; k++) y += RowH(k); return y; }
            y += FixedHeight();
            for (int k = topRow; k < r; k++) y += RowH(k);
            for (int k = r; k < topRow; k++) y -= RowH(k);
            return y;
        }

        internal int ColX(int c)
        {
            int x = View.Left;
            if (c < FixCols) { for (int k = 0; k < c; k++) x += ColW(k); return x; }
            x += FixedWidth();
            for (int k = leftCol; k < c; k++) x += ColW(k);
            for (int k = c; k < leftCol; k++) x -= ColW(k);
            return x;
        }

        int LastVisibleCol() { for (int c = cols.Count - 1; c >= 0; c--) if (cols[c].Visible) return c; return -1; }

        int ShownColW(int c, int x)
        {
            int w = ColW(c);
            return ExtendLastCol && c == LastVisibleCol() ? Math.Max(w, View.Right - x) : w;
        }

        internal Rectangle CellBounds(int r, int c)
        {
            var m = MergeAt(r, c);
            int r1 = m?.R1 ?? r, c1 = m?.C1 ?? c, r2 = m?.R2 ?? r, c2 = m?.C2 ?? c;
            int x = ColX(c1), y = RowY(r1), h = 0, w = 0;
            for (int k = r1; k <= r2; k++) h += RowH(k);
            for (int k = c1; k < c2; k++) w += ColW(k);
            return new Rectangle(x, y, w + ShownColW(c2, ColX(c2)), h);
        }

        // Rows (or columns) on screen, in order, with their positions: the fixed ones, then from TopRow (LeftCol).
        List<int> ShownRows(out int fixedCount)
        {
            var list = new List<int>();
            for (int r = 0; r < FixRows; r++) if (RowH(r) > 0) list.Add(r);
            fixedCount = list.Count;
            int y = View.Top + FixedHeight(), bottom = View.Bottom;
            for (int r = topRow; r < rows.Count && y < bottom; r++) if (RowH(r) > 0) { list.Add(r); y += RowH(r); }
            return list;
        }

        List<int> ShownCols(out int fixedCount)
        {
            var list = new List<int>();
            for (int c = 0; c < FixCols; c++) if (ColW(c) > 0) list.Add(c);
            fixedCount = list.Count;
            int x = View.Left + FixedWidth(), right = View.Right;
            for (int c = leftCol; c < cols.Count && x < right; c++) if (ColW(c) > 0) { list.Add(c); x += ColW(c); }
            return list;
        }

        void UpdateScrollBars()
        {
            ClampScroll();
            int maxTop = rows.Count - 1, avail = ClientSize.Height - 2 * Inset - FixedHeight() - SystemInformation.HorizontalScrollBarHeight;
            for (int h = 0; maxTop >= FixRows && h + RowH(maxTop) <= avail; maxTop--) h += RowH(maxTop);
            maxTop = Math.Max(FixRows, maxTop + 1);
            int maxLeft = cols.Count - 1, availW = ClientSize.Width - 2 * Inset - FixedWidth() - SystemInformation.VerticalScrollBarWidth;
            for (int w = 0; maxLeft >= FixCols && w + ColW(maxLeft) <= availW; maxLeft--) w += ColW(maxLeft);
            maxLeft = Math.Max(FixCols, maxLeft + 1);
            SetBar(vbar, FixRows, maxTop, topRow);
            SetBar(hbar, FixCols, maxLeft, leftCol);
            int i = Inset;
            vbar.SetBounds(ClientSize.Width - i - vbar.Width, i, vbar.Width, ClientSize.Height - 2 * i - (hbar.Visible ? hbar.Height : 0));
            hbar.SetBounds(i, ClientSize.Height - i - hbar.Height, ClientSize.Width - 2 * i - (vbar.Visible ? vbar.Width : 0), hbar.Height);
        }

        static void SetBar(ScrollBar bar, int min, int max, int value)
        {
            bar.Visible = max > min || value > min;
            if (!bar.Visible) return;
            bar.Minimum = min;
            bar.LargeChange = 1;
            bar.Maximum = Math.Max(max, value);
            bar.Value = value;
        }

        void EnsureVisible(int r, int c)
        {
            var v = View;
            if (r >= FixRows && r < rows.Count)
            {
                if (r < topRow) topRow = r;
                while (topRow < r && RowY(r) + RowH(r) > v.Bottom) topRow++;
            }
            if (c >= FixCols && c < cols.Count)
            {
                if (c < leftCol) leftCol = c;
                while (leftCol < c && ColX(c) + ColW(c) > v.Right) leftCol++;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            TopRow = topRow - Math.Sign(e.Delta) * 3;
        }
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (!autoRedraw) return;
            UpdateScrollBars();
            var g = pe.Graphics;
            g.Clear(BackColorBkg);
            int fr, fc;
            var shownRows = ShownRows(out fr);
            var shownCols = ShownCols(out fc);
            var v = View;
            int fh = FixedHeight(), fw = FixedWidth();
            // Four panes: fixed corner, fixed rows, fixed columns, scrolling cells; each clipped to its place.
            var paneRows = new[] { shownRows.GetRange(0, fr), shownRows.GetRange(fr, shownRows.Count - fr) };
            var paneCols = new[] { shownCols.GetRange(0, fc), shownCols.GetRange(fc, shownCols.Count - fc) };
            for (int pr = 0; pr < 2; pr++)
                for (int pc = 0; pc < 2; pc++)
                {
                    var clip = Rectangle.Intersect(v, new Rectangle(pc == 0 ? v.Left : v.Left + fw, pr == 0 ? v.Top : v.Top + fh,
                        pc == 0 ? fw : v.Width, pr == 0 ? fh : v.Height));
                    if (clip.Width <= 0 || clip.Height <= 0) continue;
                    g.SetClip(clip);
                    PaintPane(g, paneRows[pr], paneCols[pc]);
                }
            g.SetClip(v);
            PaintSelection(g);
            g.ResetClip();
            if (BorderStyle == BorderStyleEnum.FixedSingle)
                using (var p = new Pen(BorderColor)) g.DrawRectangle(p, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }

        void PaintPane(Graphics g, List<int> prs, List<int> pcs)
        {
            var done = new HashSet<MergeArea>();
            var cells = new List<KeyValuePair<Point, Rectangle>>();
            foreach (int r in prs)
                foreach (int c in pcs)
                {
                    var m = MergeAt(r, c);
                    if (m != null && !done.Add(m)) continue;
                    var rc = CellBounds(r, c);
                    int r0 = m?.R1 ?? r, c0 = m?.C1 ?? c;
                    PaintCell(g, r0, c0, rc);
                    cells.Add(new KeyValuePair<Point, Rectangle>(new Point(c0, r0), rc));
                }
            // Borders go on top, after every cell's background.
            foreach (var kv in cells) PaintBorders(g, kv.Key.Y, kv.Key.X, kv.Value);
        }

        bool Selected(int r, int c) { return r >= selR1 && r <= selR2 && c >= selC1 && c <= selC2; }
        int selR1 { get { return Math.Min(selRow1, selRow2); } }
        int selR2 { get { return Math.Max(selRow1, selRow2); } }
        int selC1 { get { return Math.Min(selCol1, selCol2); } }
        int selC2 { get { return Math.Max(selCol1, selCol2); } }

        void PaintCell(Graphics g, int r, int c, Rectangle rc)
        {
            var d = Data(r, c);
            bool fixedCell = r == 0 || c == 0;
            Color back = !d.BackColor.IsEmpty ? d.BackColor
                : fixedCell ? ((r == 0 && c >= selC1 && c <= selC2) || (c == 0 && r >= selR1 && r <= selR2) ? BackColorFixedSel : BackColorFixed)
                : (r % 2 == 1 ? BackColor1 : BackColor2);
            using (var b = new SolidBrush(back)) g.FillRectangle(b, rc);
            if (!fixedCell && Selected(r, c) && !(r == actRow && c == actCol))
                using (var b = new SolidBrush(Color.FromArgb(110, BackColorSel))) g.FillRectangle(b, rc);
            Image img;
            if (d.ImageKey != "" && Images.Map.TryGetValue(d.ImageKey, out img))
                g.DrawImage(img, Rectangle.Inflate(rc, -1, -1));
            var font = d.Font ?? (fixedCell && BoldFixedCell ? boldFont ?? (boldFont = new Font(defaultFont, FontStyle.Bold)) : defaultFont);
            DrawText(g, ShownText(r, c), font, d.ForeColor.IsEmpty ? ForeColor : d.ForeColor,
                fixedCell && d.Alignment == AlignmentEnum.GeneralGeneral ? AlignmentEnum.CenterCenter : d.Alignment, d.WrapText, rc);
            using (var p = new Pen(fixedCell ? CellBorderColorFixed : GridColor))
            {
                g.DrawLine(p, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
                g.DrawLine(p, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
            }
            if (fixedCell && FixedRowColStyle == FixedRowColStyleEnum.Light3D)
            {
                g.DrawLine(Pens.White, rc.Left, rc.Top, rc.Right - 2, rc.Top);
                g.DrawLine(Pens.White, rc.Left, rc.Top, rc.Left, rc.Bottom - 2);
            }
            if (DisplayRowArrow && c == 0 && r == actRow && r > 0)
            {
                int cy = rc.Top + rc.Height / 2, x = rc.Right - 10;
                g.FillPolygon(Brushes.Black, new[] { new Point(x, cy - 4), new Point(x + 4, cy), new Point(x, cy + 4) });
            }
        }

        /// <summary>Draws text in a cell rectangle with the cell's alignment (see AlignmentEnum) and wrapping.</summary>
        internal static void DrawText(Graphics g, string text, Font font, Color color, AlignmentEnum align, bool wrap, Rectangle rc)
        {
            if (text.Length == 0) return;
            int h = (int)align / 4, v = (int)align % 4;
            double num;
            if (h == 0) h = double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out num) ? 3 : 1;
            using (var sf = new StringFormat())
            using (var b = new SolidBrush(color))
            {
                sf.Alignment = h == 1 ? StringAlignment.Near : h == 2 ? StringAlignment.Center : StringAlignment.Far;
                sf.LineAlignment = v == 1 ? StringAlignment.Near : v == 3 ? StringAlignment.Far : StringAlignment.Center;
                if (!wrap) sf.FormatFlags = StringFormatFlags.NoWrap;
                sf.Trimming = StringTrimming.None;
                g.DrawString(text, font, b, new RectangleF(rc.X + 2, rc.Y + 1, rc.Width - 4, rc.Height - 2), sf);
            }
        }

        void PaintBorders(Graphics g, int r, int c, Rectangle rc)
        {
            var m = MergeAt(r, c);
            int r1 = m?.R1 ?? r, c1 = m?.C1 ?? c, r2 = m?.R2 ?? r, c2 = m?.C2 ?? c;
            // Edges of a merged block come from the cells along its outline.
            for (int k = r1; k <= r2; k++)
            {
                int y = RowY(k), hk = RowH(k);
                Line(g, Data(k, c1).Left, rc.Left, y, rc.Left, y + hk - 1);
                Line(g, Data(k, c2).Right, rc.Right - 1, y, rc.Right - 1, y + hk - 1);
            }
            for (int k = c1; k <= c2; k++)
            {
                int x = ColX(k), wk = k == c2 ? rc.Right - x : ColW(k);
                Line(g, Data(r1, k).Top, x, rc.Top, x + wk - 1, rc.Top);
                Line(g, Data(r2, k).Bottom, x, rc.Bottom - 1, x + wk - 1, rc.Bottom - 1);
            }
            var d = Data(r1, c1);
            Line(g, d.DiagonalDown, rc.Left, rc.Top, rc.Right - 1, rc.Bottom - 1);
            Line(g, d.DiagonalUp, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Top);
        }

        void Line(Graphics g, LineStyleEnum style, int x1, int y1, int x2, int y2)
        {
            if (style == LineStyleEnum.None) return;
            using (var p = new Pen(CellBorderColor, style == LineStyleEnum.Thick ? 2 : 1))
            {
                if (style == LineStyleEnum.Dash) p.DashStyle = DashStyle.Dash;
                g.DrawLine(p, x1, y1, x2, y2);
            }
        }

        void PaintSelection(Graphics g)
        {
            var a = CellBounds(actRow, actCol);
            if (DisplayFocusRect && Focused) ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(a, -2, -2));
            var s = Rectangle.Union(CellBounds(selR1, selC1), CellBounds(selR2, selC2));
            using (var p = new Pen(SelectionBorderColor, 2)) g.DrawRectangle(p, s.X + 1, s.Y + 1, s.Width - 2, s.Height - 2);
        }
        #endregion

        #region Selection
        /// <summary>Makes (r1, c1) the active cell and (r1, c1)-(r2, c2) the selection, raising the events.</summary>
        internal void MoveTo(int r1, int c1, int r2, int c2, bool scroll)
        {
            EndEdit(true);
            EnterPending();
            if (rows.Count < 2 || cols.Count < 2) return;
            Func<int, int> cr = r => Math.Max(1, Math.Min(r, rows.Count - 1)), cc = c => Math.Max(1, Math.Min(c, cols.Count - 1));
            r1 = cr(r1); r2 = cr(r2); c1 = cc(c1); c2 = cc(c2);
            var m = MergeAt(r1, c1);
            if (m != null && r1 == r2 && c1 == c2) { r1 = m.R1; c1 = m.C1; r2 = m.R2; c2 = m.C2; }
            if (!MultiSelect) { r2 = r1; c2 = c1; }
            bool cellMoved = r1 != actRow || c1 != actCol || !actEntered, rowMoved = r1 != actRow || !actEntered;
            actEntered = true;
            bool selMoved = cellMoved || Math.Min(r1, r2) != selR1 || Math.Max(r1, r2) != selR2 || Math.Min(c1, c2) != selC1 || Math.Max(c1, c2) != selC2;
            if (cellMoved) LeaveCell?.Invoke(this, new LeaveCellEventArgs(actRow, actCol, ShownText(actRow, actCol)));
            actRow = r1; actCol = c1;
            selRow1 = r1; selCol1 = c1; selRow2 = r2; selCol2 = c2;
            if (scroll) EnsureVisible(r2, c2);
            Redraw();
            if (cellMoved) RowColChange?.Invoke(this, new RowColChangeEventArgs());
            if (rowMoved) EnterRow?.Invoke(this, new EnterRowEventArgs(r1));
            if (selMoved) SelChange?.Invoke(this, new SelChangeEventArgs(selR1));
        }

        void ExtendTo(int r, int c)
        {
            if (!MultiSelect) return;
            r = Math.Max(1, Math.Min(r, rows.Count - 1)); c = Math.Max(1, Math.Min(c, cols.Count - 1));
            int r1 = Math.Min(selRow1, r), r2 = Math.Max(selRow1, r), c1 = Math.Min(selCol1, c), c2 = Math.Max(selCol1, c);
            // Grow the block until it cuts through no merged area.
            for (bool grew = true; grew;)
            {
                grew = false;
                foreach (var m in merges)
                    if (m.R1 <= r2 && m.R2 >= r1 && m.C1 <= c2 && m.C2 >= c1 && (m.R1 < r1 || m.R2 > r2 || m.C1 < c1 || m.C2 > c2))
                    { r1 = Math.Min(r1, m.R1); r2 = Math.Max(r2, m.R2); c1 = Math.Min(c1, m.C1); c2 = Math.Max(c2, m.C2); grew = true; }
            }
            if (r1 == selR1 && r2 == selR2 && c1 == selC1 && c2 == selC2) return;
            selRow1 = r1; selRow2 = r2; selCol1 = c1; selCol2 = c2;
            EnsureVisible(r, c);
            Redraw();
            SelChange?.Invoke(this, new SelChangeEventArgs(selR1));
        }
        #endregion

        #region Mouse
        void HitTest(Point p, out int row, out int col)
        {
            int fr, fc;
            row = col = -1;
            foreach (int r in ShownRows(out fr)) { int y = RowY(r); if (p.Y >= y && p.Y < y + RowH(r)) row = r; }
            foreach (int c in ShownCols(out fc)) { int x = ColX(c); if (p.X >= x && p.X < x + ShownColW(c, x)) col = c; }
        }

        // Column whose right edge (in the fixed row) or row whose bottom edge (in the fixed column) is under p.
        void EdgeAt(Point p, out int col, out int row)
        {
            col = row = -1;
            if (AllowUserResizing == 0 || rows.Count == 0 || cols.Count == 0) return;
            int fr, fc;
            if (rows[0].Visible && p.Y >= RowY(0) && p.Y < RowY(0) + RowH(0))
                foreach (int c in ShownCols(out fc)) if (Math.Abs(ColX(c) + ColW(c) - p.X) <= 3) col = c;
            if (cols[0].Visible && p.X >= ColX(0) && p.X < ColX(0) + ColW(0))
                foreach (int r in ShownRows(out fr)) if (Math.Abs(RowY(r) + RowH(r) - p.Y) <= 3) row = r;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            EndEdit(true);
            EdgeAt(e.Location, out resizeCol, out resizeRow);
            if (resizeCol >= 0) { dragStart = e.X - cols[resizeCol].Width; return; }
            if (resizeRow >= 0) { dragStart = e.Y - rows[resizeRow].Height; return; }
            int r, c;
            HitTest(e.Location, out r, out c);
            if (r < 0 || c < 0) return;
            if (e.Button == MouseButtons.Right && Selected(r, c)) return;
            if (r == 0 && c == 0) MoveTo(1, 1, rows.Count - 1, cols.Count - 1, false);
            else if (r == 0) MoveTo(1, c, rows.Count - 1, c, false);
            else if (c == 0) MoveTo(r, 1, r, cols.Count - 1, false);
            else if ((ModifierKeys & Keys.Shift) != 0) ExtendTo(r, c);
            else
            {
                MoveTo(r, c, r, c, true);
                // A click on a list cell opens its list.
                if (e.Button == MouseButtons.Left && cols[c].CellType == CellTypeEnum.ComboBox) BeginEdit(null);
            }
            dragging = e.Button == MouseButtons.Left;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (resizeCol >= 0 && e.Button == MouseButtons.Left)
            { cols[resizeCol].Width = (short)Math.Max(0, e.X - dragStart); Invalidate(); return; }
            if (resizeRow >= 0 && e.Button == MouseButtons.Left)
            { rows[resizeRow].Height = (short)Math.Max(0, e.Y - dragStart); Invalidate(); return; }
            int ec, er, r, c;
            EdgeAt(e.Location, out ec, out er);
            Cursor = ec >= 0 ? Cursors.VSplit : er >= 0 ? Cursors.HSplit : Cursors.Default;
            if (!dragging || e.Button != MouseButtons.Left) return;
            HitTest(e.Location, out r, out c);
            if (r >= 0 && c >= 0) ExtendTo(r == 0 ? 1 : r, c == 0 ? 1 : c);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (resizeCol >= 0) ColWidthChange?.Invoke(this, new ColWidthChangeEventArgs());
            if (resizeRow >= 0) RowHeightChange?.Invoke(this, new RowHeightChangeEventArgs());
            resizeCol = resizeRow = -1;
            dragging = false;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            DoubleClick?.Invoke(this, e);
            var p = PointToClient(MousePosition);
            int r, c;
            HitTest(p, out r, out c);
            if (r > 0 && c > 0) BeginEdit(null);
        }
        #endregion

        #region Keyboard and editing
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Enter:
                case Keys.Home: case Keys.End: case Keys.PageUp: case Keys.PageDown: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            KeyDown?.Invoke(this, e);
            if (e.Handled) return;
            int dr = 0, dc = 0, page = Math.Max(1, ShownRowsCount() - 1);
            switch (e.KeyCode)
            {
                case Keys.Up: dr = -1; break;
                case Keys.Down: dr = 1; break;
                case Keys.Left: dc = -1; break;
                case Keys.Right: dc = 1; break;
                case Keys.PageUp: dr = -page; break;
                case Keys.PageDown: dr = page; break;
                case Keys.Home: dc = -cols.Count; break;
                case Keys.End: dc = cols.Count; break;
                case Keys.F2: BeginEdit(null); return;
                default: return;
            }
            e.Handled = true;
            if (e.Shift) ExtendTo(Step(selRow2, dr, true), Step(selCol2, dc, false));
            else MoveTo(Step(actRow, dr, true), Step(actCol, dc, false), Step(actRow, dr, true), Step(actCol, dc, false), true);
        }

        int ShownRowsCount() { int fr; return ShownRows(out fr).Count - fr; }

        // Next visible row (or column) d steps away, leaving the active cell's merged block.
        int Step(int i, int d, bool row)
        {
            if (d == 0) return i;
            var m = MergeAt(actRow, actCol);
            if (m != null && i == (row ? actRow : actCol)) i = d > 0 ? (row ? m.R2 : m.C2) : (row ? m.R1 : m.C1);
            int n = row ? rows.Count : cols.Count, s = Math.Sign(d), left = Math.Abs(d), last = i;
            for (int k = i + s; k >= 1 && k < n && left > 0; k += s)
                if (row ? rows[k].Visible : cols[k].Visible) { last = k; left--; }
            return last;
        }

        // Typed characters are the grid's (OnKeyPress starts editing), not the menus' mnemonics.
        protected override bool IsInputChar(char charCode)
        {
            return !char.IsControl(charCode) || base.IsInputChar(charCode);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!char.IsControl(e.KeyChar)) { BeginEdit(e.KeyChar.ToString()); e.Handled = true; }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            KeyUp?.Invoke(this, e);
        }

        bool CanEdit(int r, int c)
        {
            return !Locked && r > 0 && c > 0 && r < rows.Count && c < cols.Count && !rows[r].Locked && !cols[c].Locked;
        }

        void BeginEdit(string typed)
        {
            if (editRow >= 0 || !CanEdit(actRow, actCol)) return;
            EnsureVisible(actRow, actCol);
            editRow = actRow; editCol = actCol;
            var d = Data(actRow, actCol);
            var rc = Rectangle.Intersect(CellBounds(actRow, actCol), View);
            var col = cols[actCol];
            if (col.CellType == CellTypeEnum.ComboBox)
            {
                // A new list box each time: the style (pick only, or type too) differs between columns.
                comboEditor = new System.Windows.Forms.ComboBox
                { DropDownStyle = col.Combo.Locked ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown, Font = FontOf(d), Bounds = rc };
                comboEditor.Items.AddRange(col.Combo.Items.ToArray());
                comboEditor.KeyDown += EditorKeyDown;
                comboEditor.KeyUp += (s, e) => KeyUp?.Invoke(this, e);
                comboEditor.Leave += (s, e) => EndEdit(true);
                comboEditor.SelectionChangeCommitted += (s, e) => BeginInvoke(new Action(() => { EndEdit(true); Focus(); }));
                Controls.Add(comboEditor);
                comboEditor.SelectedIndex = comboEditor.Items.IndexOf(d.Text);
                if (!col.Combo.Locked) comboEditor.Text = typed ?? d.Text;
                comboEditor.Visible = true;
                comboEditor.Focus();
                if (col.Combo.Locked || typed == null) comboEditor.DroppedDown = true;
                else comboEditor.SelectionStart = comboEditor.Text.Length;
            }
            else
            {
                editor.Font = FontOf(d);
                editor.BackColor = d.BackColor.IsEmpty ? BackColor1 : d.BackColor;
                editor.Bounds = Rectangle.Inflate(rc, -2, -2);
                editor.Text = typed ?? d.Text;
                editor.Visible = true;
                editor.Focus();
                editor.SelectionStart = editor.Text.Length;
            }
        }

        /// <summary>Ends in-place editing; keep writes the editor's text to the cell.</summary>
        internal void EndEdit(bool keep)
        {
            if (editRow < 0) return;
            int r = editRow, c = editCol;
            Control ed = comboEditor ?? (Control)editor;
            bool hadFocus = ed.ContainsFocus;
            editRow = editCol = -1;
            string text = ed.Text;
            ed.Visible = false;
            if (hadFocus) Focus();
            if (comboEditor != null) { comboEditor = null; BeginInvoke(new Action(ed.Dispose)); }
            if (!keep || r >= rows.Count || c >= cols.Count || text == Data(r, c).Text) return;
            CellChanging?.Invoke(this, new CellChangingEventArgs());
            Data(r, c).Text = text;
            Redraw();
            CellChange?.Invoke(this, new CellChangeEventArgs());
        }

        void EditorKeyDown(object sender, KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
            if (e.Handled) return;
            bool combo = sender == comboEditor;
            switch (e.KeyCode)
            {
                case Keys.Escape: EndEdit(false); break;
                case Keys.Enter: EndEdit(true); break;
                case Keys.Tab: EndEdit(true); MoveTo(actRow, Step(actCol, 1, false), actRow, Step(actCol, 1, false), true); break;
                case Keys.Up: case Keys.Down:
                    if (combo && comboEditor.DroppedDown) return;
                    EndEdit(true);
                    int r = Step(actRow, e.KeyCode == Keys.Up ? -1 : 1, true);
                    MoveTo(r, actCol, r, actCol, true);
                    break;
                default: return;
            }
            e.Handled = e.SuppressKeyPress = true;
        }
        #endregion
    }
}
