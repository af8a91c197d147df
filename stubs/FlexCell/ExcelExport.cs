// Stand-in for the FlexCell grid control: ExportToExcel, the grid written as an .xls workbook (through NPOI).
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using XlHAlign = NPOI.SS.UserModel.HorizontalAlignment;
using XlVAlign = NPOI.SS.UserModel.VerticalAlignment;
using XlBorder = NPOI.SS.UserModel.BorderStyle;

namespace FlexCell
{
    public partial class Grid
    {
        /// <summary>Writes the cells' texts, fonts, colours, alignment, borders and merges, the row heights and column
        /// widths to an .xls file (an empty name asks for one); row 0 and column 0 only when asked.
        /// False when the file dialog is cancelled.</summary>
        public bool ExportToExcel(string file, bool exportFixedRow, bool exportFixedCol)
        {
            EndEdit(true);
            if (string.IsNullOrEmpty(file))
                using (var dlg = new SaveFileDialog { Filter = "Excel (*.xls)|*.xls", DefaultExt = "xls" })
                {
                    if (dlg.ShowDialog(FindForm()) != DialogResult.OK) return false;
                    file = dlg.FileName;
                }
            int r0 = exportFixedRow ? 0 : 1, c0 = exportFixedCol ? 0 : 1;
            var wb = new HSSFWorkbook();
            var sheet = wb.CreateSheet("Sheet1");
            var styles = new Dictionary<string, ICellStyle>();
            var fonts = new Dictionary<string, IFont>();
            var palette = wb.GetCustomPalette();
            System.Func<Color, short> colour = col => palette.FindSimilarColor(col.R, col.G, col.B).Indexed;

            for (int c = c0; c < cols.Count; c++)
            {
                sheet.SetColumnWidth(c - c0, System.Math.Min(255 * 256, cols[c].Width * 256 / 7));
                if (!cols[c].Visible) sheet.SetColumnHidden(c - c0, true);
            }
            for (int r = r0; r < rows.Count; r++)
            {
                var row = sheet.CreateRow(r - r0);
                row.HeightInPoints = rows[r].Height * 0.75f;
                if (!rows[r].Visible) row.ZeroHeight = true;
                for (int c = c0; c < cols.Count; c++)
                {
                    var d = Data(r, c);
                    var cell = row.CreateCell(c - c0);
                    var text = ShownText(r, c);
                    if (text != "") cell.SetCellValue(text);
                    cell.CellStyle = StyleFor(wb, d, styles, fonts, colour);
                }
            }
            foreach (var m in merges)
                if (m.R1 >= r0 && m.C1 >= c0)
                    sheet.AddMergedRegion(new CellRangeAddress(m.R1 - r0, m.R2 - r0, m.C1 - c0, m.C2 - c0));
            using (var fs = File.Create(file)) wb.Write(fs);
            return true;
        }

        // One style per distinct format (an .xls holds at most about 4000).
        ICellStyle StyleFor(HSSFWorkbook wb, CellData d, Dictionary<string, ICellStyle> styles, Dictionary<string, IFont> fonts,
            System.Func<Color, short> colour)
        {
            var f = FontOf(d);
            var fore = d.ForeColor.IsEmpty ? Color.Black : d.ForeColor;
            string fontKey = f.Name + "|" + f.SizeInPoints + "|" + (int)f.Style + "|" + fore.ToArgb();
            string key = fontKey + "|" + d.BackColor.ToArgb() + "|" + (int)d.Alignment + "|" + d.WrapText + "|" + (int)d.Left + (int)d.Top
                + (int)d.Right + (int)d.Bottom + (int)d.DiagonalDown + (int)d.DiagonalUp;
            ICellStyle s;
            if (styles.TryGetValue(key, out s)) return s;
            IFont font;
            if (!fonts.TryGetValue(fontKey, out font))
            {
                font = wb.CreateFont();
                font.FontName = f.Name;
                font.FontHeight = (short)(f.SizeInPoints * 20);
                font.IsBold = f.Bold;
                font.IsItalic = f.Italic;
                font.IsStrikeout = f.Strikeout;
                if (f.Underline) font.Underline = FontUnderlineType.Single;
                font.Color = colour(fore);
                fonts[fontKey] = font;
            }
            s = wb.CreateCellStyle();
            s.SetFont(font);
            if (!d.BackColor.IsEmpty)
            {
                s.FillForegroundColor = colour(d.BackColor);
                s.FillPattern = FillPattern.SolidForeground;
            }
            int h = (int)d.Alignment / 4, v = (int)d.Alignment % 4;
            s.Alignment = h == 1 ? XlHAlign.Left : h == 2 ? XlHAlign.Center : h == 3 ? XlHAlign.Right : XlHAlign.General;
            s.VerticalAlignment = v == 1 ? XlVAlign.Top : v == 3 ? XlVAlign.Bottom : XlVAlign.Center;
            s.WrapText = d.WrapText;
            short line = colour(CellBorderColor);
            s.BorderLeft = Xl(d.Left); s.LeftBorderColor = line;
            s.BorderTop = Xl(d.Top); s.TopBorderColor = line;
            s.BorderRight = Xl(d.Right); s.RightBorderColor = line;
            s.BorderBottom = Xl(d.Bottom); s.BottomBorderColor = line;
            if (d.DiagonalDown != LineStyleEnum.None || d.DiagonalUp != LineStyleEnum.None)
            {
                s.BorderDiagonal = d.DiagonalDown == LineStyleEnum.None ? BorderDiagonal.Forward
                    : d.DiagonalUp == LineStyleEnum.None ? BorderDiagonal.Backward : BorderDiagonal.Both;
                s.BorderDiagonalLineStyle = Xl(d.DiagonalDown != LineStyleEnum.None ? d.DiagonalDown : d.DiagonalUp);
                s.BorderDiagonalColor = line;
            }
            styles[key] = s;
            return s;
        }

        static XlBorder Xl(LineStyleEnum style)
        {
            return style == LineStyleEnum.Thin ? XlBorder.Thin : style == LineStyleEnum.Thick ? XlBorder.Medium
                : style == LineStyleEnum.Dash ? XlBorder.Dashed : XlBorder.None;
        }
    }
}
