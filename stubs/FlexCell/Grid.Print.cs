// Stand-in for the FlexCell grid control: page layout, printing, print preview and page setup (part 2).
// Pages are laid out in grid pixels (1/96 inch) scaled by PageSetup.Zoom: the visible cells (row 0 and column 0,
// the fixed ones, are not printed) split by the page height and HPageBreaks, the title rows at the top and the
// bottom title rows at the foot of every page, the report titles above the first pages, and a footer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FlexCell
{
    public partial class Grid
    {
        public PageSetup PageSetup { get; } = new PageSetup();
        public ReportTitles ReportTitles { get; } = new ReportTitles();
        public HPageBreaks HPageBreaks { get; } = new HPageBreaks();

        /// <summary>Shows the laid-out pages in a preview window, opened at zoom percent.</summary>
        public void PrintPreview(string caption, bool a1, bool a2, bool a3, bool a4, bool a5, float zoom, int v1, int v2, int v3, int v4)
        {
            using (var doc = NewDocument())
            using (var dlg = new PrintPreviewDialog { Document = doc, Text = caption, Width = 900, Height = 700, StartPosition = FormStartPosition.CenterScreen })
            {
                dlg.PrintPreviewControl.Zoom = zoom / 100;
                dlg.ShowDialog(FindForm());
            }
        }

        /// <summary>Prints the pages on the page setup's printer (the default one until the page setup changes it).</summary>
        public void Print()
        {
            using (var doc = NewDocument()) doc.Print();
        }

        /// <summary>Paper, orientation and margins for the following previews and prints.</summary>
        public void ShowPageSetupDialog()
        {
            var settings = (PageSettings)PageSetup.Settings.Clone();
            using (var dlg = new PageSetupDialog { PageSettings = settings, PrinterSettings = settings.PrinterSettings })
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK) PageSetup.Settings = settings;
        }

        #region Layout
        // One printed page: its rows (title rows, body rows, bottom rows) and the columns of its band.
        sealed class PrintedPage
        {
            public List<int> Top = new List<int>(), Body = new List<int>(), Bottom = new List<int>();
            public List<int> Cols;
            public bool Titles;
        }

        PrintDocument NewDocument()
        {
            EndEdit(true);
            var doc = new PrintDocument();
            doc.DefaultPageSettings = (PageSettings)PageSetup.Settings.Clone();
            doc.PrinterSettings = doc.DefaultPageSettings.PrinterSettings;
            List<PrintedPage> pages = null;
            int index = 0;
            doc.BeginPrint += (s, e) => { pages = null; index = 0; };
            doc.PrintPage += (s, e) =>
            {
                float zoom = PageSetup.Zoom / 100f;
                var mb = e.MarginBounds;
                if (pages == null) pages = Paginate((int)(mb.Width * 0.96f / zoom), (int)(mb.Height * 0.96f / zoom));
                DrawPage(e.Graphics, pages[index], index + 1, pages.Count, mb, zoom, doc.PrintController.IsPreview);
                e.HasMorePages = ++index < pages.Count;
            };
            return doc;
        }

        int TitlesHeight()
        {
            int h = 0;
            foreach (var t in ReportTitles.List) h += TitleHeight(t);
            return h;
        }

        int TitleHeight(ReportTitle t)
        {
            return t.Height > 0 ? t.Height : (int)Math.Ceiling((t.Font ?? defaultFont).GetHeight(96f) * 1.5f);
        }

        /// <summary>Pages down the rows, then across the column bands; width and height in grid pixels.</summary>
        List<PrintedPage> Paginate(int width, int height)
        {
            int last = rows.Count - 1;
            int topEnd = Math.Min(Math.Max(PageSetup.PrintTitleRows, 0), last);
            int bottomStart = Math.Max(topEnd + 1, rows.Count - Math.Max(PageSetup.PrintBottomTitleRows, 0));
            var top = new List<int>();
            var bottom = new List<int>();
            int fixedH = 0;
            for (int r = 1; r <= topEnd; r++) if (RowH(r) > 0) { top.Add(r); fixedH += RowH(r); }
            for (int r = bottomStart; r <= last; r++) if (RowH(r) > 0) { bottom.Add(r); fixedH += RowH(r); }

            var bodies = new List<List<int>> { new List<int>() };
            int used = TitlesHeight();
            for (int r = topEnd + 1; r < bottomStart; r++)
            {
                if (RowH(r) == 0) continue;
                var cur = bodies[bodies.Count - 1];
                if (cur.Count > 0 && (HPageBreaks.Rows.Contains(r) || used + RowH(r) + fixedH > height))
                {
                    bodies.Add(cur = new List<int>());
                    used = 0;
                }
                cur.Add(r);
                used += RowH(r);
            }

            var bands = new List<List<int>> { new List<int>() };
            int w = 0;
            for (int c = 1; c < cols.Count; c++)
            {
                if (ColW(c) == 0) continue;
                if (bands[bands.Count - 1].Count > 0 && w + ColW(c) > width) { bands.Add(new List<int>()); w = 0; }
                bands[bands.Count - 1].Add(c);
                w += ColW(c);
            }

            var pages = new List<PrintedPage>();
            foreach (var band in bands)
                for (int i = 0; i < bodies.Count; i++)
                    pages.Add(new PrintedPage { Top = top, Body = bodies[i], Bottom = bottom, Cols = band, Titles = i == 0 });
            return pages;
        }
        #endregion

        #region Drawing
        // Grid pixels (1/96 inch) are scaled by hand. Under Mono's printing only the point unit places and clips
        // text where lines and boxes go, while its preview pages need the page unit (1/100 inch) for that.
        void DrawPage(Graphics g, PrintedPage page, int number, int count, Rectangle margins, float zoom, bool preview)
        {
            float u = preview ? 1f : 0.72f, k = u * 100 / 96 * zoom;
            Func<int, int> P = v => (int)Math.Round(v * k);
            var state = g.Save();
            g.PageUnit = preview ? GraphicsUnit.Display : GraphicsUnit.Point;
            g.TranslateTransform(margins.Left * u, margins.Top * u);
            int pageH = (int)(margins.Height * u), pageW = (int)(margins.Width * u);
            var footerFont = PageSetup.CenterFooterFont ?? defaultFont;
            DrawText(g, PageText(PageSetup.CenterFooter, number, count), footerFont, Color.Black, AlignmentEnum.CenterTop, false,
                new Rectangle(0, pageH + 4, pageW, (int)footerFont.GetHeight(100 * u) + 4));

            // Left and right (top and bottom) edges of the page's columns (rows), in page units.
            var xs = new Dictionary<int, int>();
            var xe = new Dictionary<int, int>();
            int x = 0;
            foreach (int c in page.Cols) { xs[c] = P(x); x += ColW(c); xe[c] = P(x); }
            var ys = new Dictionary<int, int>();
            var ye = new Dictionary<int, int>();
            int y = 0;
            if (page.Titles)
                foreach (var t in ReportTitles.List)
                {
                    DrawTitle(g, t, new Rectangle(0, P(y), P(x), P(y + TitleHeight(t)) - P(y)), zoom);
                    y += TitleHeight(t);
                }
            foreach (int r in page.Top) { ys[r] = P(y); y += RowH(r); ye[r] = P(y); }
            foreach (int r in page.Body) { ys[r] = P(y); y += RowH(r); ye[r] = P(y); }
            int bottomH = 0;
            foreach (int r in page.Bottom) bottomH += RowH(r);
            y = Math.Max(y, (int)(pageH / k) - bottomH);
            foreach (int r in page.Bottom) { ys[r] = P(y); y += RowH(r); ye[r] = P(y); }

            // Each cell, or merged block, once: its part on this page, content from its top-left cell.
            var blocks = new List<Rectangle[]>();
            var done = new HashSet<MergeArea>();
            foreach (var r in ys.Keys)
                foreach (int c in page.Cols)
                {
                    var m = MergeAt(r, c);
                    if (m != null && !done.Add(m)) continue;
                    int r1 = m?.R1 ?? r, c1 = m?.C1 ?? c, r2 = m?.R2 ?? r, c2 = m?.C2 ?? c;
                    int left = int.MaxValue, right = 0, top = int.MaxValue, bottom = 0;
                    for (int i = c1; i <= c2; i++) if (xs.ContainsKey(i)) { left = Math.Min(left, xs[i]); right = Math.Max(right, xe[i]); }
                    for (int i = r1; i <= r2; i++) if (ys.ContainsKey(i)) { top = Math.Min(top, ys[i]); bottom = Math.Max(bottom, ye[i]); }
                    var rc = new Rectangle(left, top, right - left, bottom - top);
                    DrawPrintedCell(g, r1, c1, rc, number, count, zoom);
                    blocks.Add(new[] { rc, new Rectangle(r1, c1, r2, c2) });
                }
            foreach (var b in blocks) DrawPrintedBorders(g, b[0], b[1], xs, xe, ys, ye);
            g.Restore(state);
        }

        // The font scaled by the zoom.
        readonly Dictionary<Font, Font> zoomFonts = new Dictionary<Font, Font>();
        Font ZoomFont(Font f, float zoom)
        {
            if (zoom == 1) return f;
            Font z;
            if (!zoomFonts.TryGetValue(f, out z) || z.SizeInPoints != f.SizeInPoints * zoom)
                zoomFonts[f] = z = new Font(f.FontFamily, f.SizeInPoints * zoom, f.Style);
            return z;
        }

        static string PageText(string text, int number, int count)
        {
            text = Regex.Replace(text, "&P", number.ToString(), RegexOptions.IgnoreCase);
            return Regex.Replace(text, "&N", count.ToString(), RegexOptions.IgnoreCase);
        }

        void DrawTitle(Graphics g, ReportTitle t, Rectangle rc, float zoom)
        {
            int h = t.Alignment == HorizontalAlignment.Center ? 2 : t.Alignment == HorizontalAlignment.Right ? 3 : 1;
            Image img;
            if (t.ImageKey != "" && Images.Map.TryGetValue(t.ImageKey, out img))
            {
                int iw = img.Height > 0 ? img.Width * rc.Height / img.Height : 0;
                int ix = t.Text.Trim() != "" || h == 1 ? rc.Left : h == 2 ? rc.Left + (rc.Width - iw) / 2 : rc.Right - iw;
                g.DrawImage(img, new Rectangle(ix, rc.Top, iw, rc.Height));
            }
            DrawText(g, t.Text.TrimEnd(), ZoomFont(t.Font ?? defaultFont, zoom), t.Color.IsEmpty ? Color.Black : t.Color, (AlignmentEnum)(h * 4 + 2), false, rc);
        }

        void DrawPrintedCell(Graphics g, int r, int c, Rectangle rc, int number, int count, float zoom)
        {
            var d = Data(r, c);
            if (!d.BackColor.IsEmpty) using (var b = new SolidBrush(d.BackColor)) g.FillRectangle(b, rc);
            Image img;
            if (d.ImageKey != "" && Images.Map.TryGetValue(d.ImageKey, out img)) g.DrawImage(img, Rectangle.Inflate(rc, -1, -1));
            DrawText(g, PageText(ShownText(r, c), number, count), ZoomFont(FontOf(d), zoom), d.ForeColor.IsEmpty ? Color.Black : d.ForeColor,
                d.Alignment, d.WrapText, rc);
        }

        // Edges of a block (cells r1..r2 x c1..c2 packed in a Rectangle) from the cells along its outline on this page.
        void DrawPrintedBorders(Graphics g, Rectangle rc, Rectangle cells, Dictionary<int, int> xs, Dictionary<int, int> xe,
            Dictionary<int, int> ys, Dictionary<int, int> ye)
        {
            int r1 = cells.X, c1 = cells.Y, r2 = cells.Width, c2 = cells.Height;
            for (int i = r1; i <= r2; i++)
            {
                if (!ys.ContainsKey(i)) continue;
                if (xs.ContainsKey(c1)) Line(g, Data(i, c1).Left, rc.Left, ys[i], rc.Left, ye[i]);
                if (xs.ContainsKey(c2)) Line(g, Data(i, c2).Right, rc.Right, ys[i], rc.Right, ye[i]);
            }
            for (int i = c1; i <= c2; i++)
            {
                if (!xs.ContainsKey(i)) continue;
                if (ys.ContainsKey(r1)) Line(g, Data(r1, i).Top, xs[i], rc.Top, xe[i], rc.Top);
                if (ys.ContainsKey(r2)) Line(g, Data(r2, i).Bottom, xs[i], rc.Bottom, xe[i], rc.Bottom);
            }
            var d = Data(r1, c1);
            Line(g, d.DiagonalDown, rc.Left, rc.Top, rc.Right, rc.Bottom);
            Line(g, d.DiagonalUp, rc.Left, rc.Bottom, rc.Right, rc.Top);
        }
        #endregion
    }

    /// <summary>Print settings: title rows, bottom title rows, footer font, zoom, and the paper chosen in the page setup.</summary>
    public class PageSetup
    {
        PageSettings settings;

        /// <summary>Rows 1..n repeated at the top of every page.</summary>
        public int PrintTitleRows { get; set; }
        /// <summary>The last n rows, repeated at the bottom of every page.</summary>
        public int PrintBottomTitleRows { get; set; }
        public Font CenterFooterFont { get; set; }
        /// <summary>Percent.</summary>
        public int Zoom { get; set; } = 100;

        /// <summary>The footer under every page; &amp;P and &amp;N become the page number and the page count.</summary>
        internal string CenterFooter = "&P / &N";

        internal PageSettings Settings
        {
            get { return settings ?? (settings = new PageSettings()); }
            set { settings = value; }
        }
    }

    /// <summary>Titles printed above the report; Item is 1-based.</summary>
    public class ReportTitles
    {
        internal readonly List<ReportTitle> List = new List<ReportTitle>();
        public void Clear() { List.Clear(); }
        public void Add(ReportTitle title) { List.Add(title); }
        public int Count() { return List.Count; }
        public ReportTitle Item(int index) { return List[index - 1]; }
    }

    public class ReportTitle
    {
        internal string Text = "";
        internal Font Font;
        internal HorizontalAlignment Alignment;
        internal Color Color;
        internal bool Option;
        internal int Value;

        public ReportTitle() { }
        public ReportTitle(string text, Font font, HorizontalAlignment alignment, Color color, bool option, int value)
        {
            Text = text ?? ""; Font = font; Alignment = alignment; Color = color; Option = option; Value = value;
        }

        /// <summary>Height in grid pixels; 0: from the font.</summary>
        public short Height { get; set; }
        public string ImageKey { get; set; } = "";
    }

    /// <summary>Rows before which a printed page breaks.</summary>
    public class HPageBreaks
    {
        internal readonly List<int> Rows = new List<int>();
        public void Add(int row) { Rows.Add(row); }
    }
}
