// Stand-in for the FlexCell grid control: XML save/load (the stand-in's own format) and the clipboard.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace FlexCell
{
    public partial class Grid
    {
        const string ClipFormat = "FlexCell.Block";
        // The last block copied in this process, and the plain text it put on the clipboard.
        static string clipXml, clipText;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        #region XML
        /// <summary>Saves the grid's stored cells to file (an edit in progress stays open); an empty name asks for one. False when cancelled or not written.</summary>
        public bool ExportToXML(string file)
        {
            if (string.IsNullOrEmpty(file))
                using (var dlg = new SaveFileDialog { Filter = "XML (*.xml)|*.xml", DefaultExt = "xml" })
                {
                    if (dlg.ShowDialog(FindForm()) != DialogResult.OK) return false;
                    file = dlg.FileName;
                }
            try { File.WriteAllText(file, ExportToXMLString(), Encoding.UTF8); return true; }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }

        // Each picture's PNG (base64), made once per picture: the pictures never change and SOLRIFEN.Print saves the grid on every key.
        static readonly ConditionalWeakTable<Image, string> pngs = new ConditionalWeakTable<Image, string>();

        static string Png(Image img)
        {
            using (var ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public string ExportToXMLString()
        {
            var sb = new StringBuilder();
            using (var w = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("FlexCellGrid");
                w.WriteAttributeString("Rows", I(rows.Count));
                w.WriteAttributeString("Cols", I(cols.Count));
                w.WriteAttributeString("DefaultRowHeight", I(defaultRowHeight));
                w.WriteAttributeString("Locked", Locked ? "1" : "0");
                for (int c = 0; c < cols.Count; c++)
                {
                    var cd = cols[c];
                    w.WriteStartElement("Col");
                    w.WriteAttributeString("Width", I(cd.Width));
                    if (!cd.Visible) w.WriteAttributeString("Visible", "0");
                    if (cd.Locked) w.WriteAttributeString("Locked", "1");
                    if (cd.CellType != CellTypeEnum.DefaultType) w.WriteAttributeString("CellType", cd.CellType.ToString());
                    if (cd.Combo.Locked) w.WriteAttributeString("ComboLocked", "1");
                    foreach (var item in cd.Combo.Items) w.WriteElementString("Item", item);
                    w.WriteEndElement();
                }
                for (int r = 0; r < rows.Count; r++)
                {
                    var rd = rows[r];
                    w.WriteStartElement("Row");
                    w.WriteAttributeString("Height", I(rd.Height));
                    if (!rd.Visible) w.WriteAttributeString("Visible", "0");
                    if (rd.Locked) w.WriteAttributeString("Locked", "1");
                    w.WriteEndElement();
                }
                WriteCells(w, 0, 0, rows.Count - 1, cols.Count - 1);
                foreach (var kv in Images.Map)
                {
                    w.WriteStartElement("Image");
                    w.WriteAttributeString("Key", kv.Key);
                    w.WriteString(pngs.GetValue(kv.Value, Png));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        /// <summary>Loads a file written by ExportToXML; false (grid unchanged) when it is missing or unreadable.</summary>
        public bool LoadFromXML(string file)
        {
            EndEdit(false);
            var newRows = new List<RowData>();
            var newCols = new List<ColData>();
            var newMerges = new List<MergeArea>();
            var newImages = new Dictionary<string, Image>();
            bool locked;
            short defHeight;
            try
            {
                var doc = new XmlDocument();
                doc.Load(file);
                var root = doc.DocumentElement;
                if (root.Name != "FlexCellGrid") return false;
                locked = root.GetAttribute("Locked") == "1";
                defHeight = short.Parse(root.GetAttribute("DefaultRowHeight"), Inv);
                int nr = int.Parse(root.GetAttribute("Rows"), Inv), nc = int.Parse(root.GetAttribute("Cols"), Inv);
                foreach (XmlElement e in root.SelectNodes("Col"))
                {
                    var cd = new ColData
                    {
                        Width = short.Parse(e.GetAttribute("Width"), Inv), Visible = e.GetAttribute("Visible") != "0",
                        Locked = e.GetAttribute("Locked") == "1",
                        CellType = e.HasAttribute("CellType") ? (CellTypeEnum)Enum.Parse(typeof(CellTypeEnum), e.GetAttribute("CellType")) : 0
                    };
                    cd.Combo.Locked = e.GetAttribute("ComboLocked") == "1";
                    foreach (XmlElement item in e.SelectNodes("Item")) cd.Combo.Items.Add(item.InnerText);
                    newCols.Add(cd);
                }
                foreach (XmlElement e in root.SelectNodes("Row"))
                {
                    var rd = new RowData
                    {
                        Height = short.Parse(e.GetAttribute("Height"), Inv), Visible = e.GetAttribute("Visible") != "0",
                        Locked = e.GetAttribute("Locked") == "1"
                    };
                    for (int c = 0; c < nc; c++) rd.Cells.Add(new CellData());
                    newRows.Add(rd);
                }
                if (newRows.Count != nr || newCols.Count != nc) return false;
                ReadCells(root, (r, c, d) => newRows[r].Cells[c] = d, newMerges, 0, 0);
                foreach (XmlElement e in root.SelectNodes("Image"))
                    using (var ms = new MemoryStream(Convert.FromBase64String(e.InnerText)))
                    using (var img = Image.FromStream(ms))
                        newImages[e.GetAttribute("Key")] = new Bitmap(img);
            }
            catch (Exception ex) when (ex is IOException || ex is XmlException || ex is FormatException || ex is ArgumentException
                || ex is UnauthorizedAccessException || ex is NullReferenceException || ex is OverflowException)
            {
                return false;
            }
            rows.Clear(); rows.AddRange(newRows);
            cols.Clear(); cols.AddRange(newCols);
            merges.Clear(); merges.AddRange(newMerges);
            Images.Map.Clear();
            foreach (var kv in newImages) Images.Map[kv.Key] = kv.Value;
            Locked = locked;
            defaultRowHeight = defHeight;
            actRow = selRow1 = selRow2 = 1; actCol = selCol1 = selCol2 = 1;
            ClampActive();
            topRow = 1; leftCol = 1;
            Redraw();
            return true;
        }

        // Cells of the block that differ from a blank cell, and the merges inside it, with positions relative to (r1, c1).
        void WriteCells(XmlWriter w, int r1, int c1, int r2, int c2)
        {
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                {
                    var d = Data(r, c);
                    var b = new[] { d.Left, d.Top, d.Right, d.Bottom, d.DiagonalDown, d.DiagonalUp };
                    bool borders = Array.Exists(b, s => s != LineStyleEnum.None);
                    if (d.Text == "" && d.Tag == "" && d.ImageKey == "" && d.Font == null && d.ForeColor.IsEmpty && d.BackColor.IsEmpty
                        && d.Alignment == AlignmentEnum.GeneralGeneral && !d.WrapText && !borders) continue;
                    w.WriteStartElement("Cell");
                    w.WriteAttributeString("R", I(r - r1));
                    w.WriteAttributeString("C", I(c - c1));
                    if (d.Text != "") w.WriteAttributeString("Text", d.Text);
                    if (d.Tag != "") w.WriteAttributeString("Tag", d.Tag);
                    if (d.ImageKey != "") w.WriteAttributeString("Image", d.ImageKey);
                    if (d.Font != null)
                        w.WriteAttributeString("Font", d.Font.Name + "|" + d.Font.SizeInPoints.ToString(Inv) + "|" + I((int)d.Font.Style));
                    if (!d.ForeColor.IsEmpty) w.WriteAttributeString("ForeColor", I(d.ForeColor.ToArgb()));
                    if (!d.BackColor.IsEmpty) w.WriteAttributeString("BackColor", I(d.BackColor.ToArgb()));
                    if (d.Alignment != AlignmentEnum.GeneralGeneral) w.WriteAttributeString("Alignment", d.Alignment.ToString());
                    if (d.WrapText) w.WriteAttributeString("Wrap", "1");
                    if (borders) w.WriteAttributeString("Borders", string.Join(",", Array.ConvertAll(b, s => I((int)s))));
                    w.WriteEndElement();
                }
            foreach (var m in merges)
                if (m.R1 >= r1 && m.R2 <= r2 && m.C1 >= c1 && m.C2 <= c2)
                {
                    w.WriteStartElement("Merge");
                    w.WriteAttributeString("R1", I(m.R1 - r1)); w.WriteAttributeString("C1", I(m.C1 - c1));
                    w.WriteAttributeString("R2", I(m.R2 - r1)); w.WriteAttributeString("C2", I(m.C2 - c1));
                    w.WriteEndElement();
                }
        }

        static void ReadCells(XmlElement root, Action<int, int, CellData> put, List<MergeArea> mergesOut, int dr, int dc)
        {
            foreach (XmlElement e in root.SelectNodes("Cell"))
            {
                var d = new CellData { Text = e.GetAttribute("Text"), Tag = e.GetAttribute("Tag"), ImageKey = e.GetAttribute("Image") };
                if (e.HasAttribute("Font"))
                {
                    var f = e.GetAttribute("Font").Split('|');
                    d.Font = new Font(f[0], float.Parse(f[1], Inv), (FontStyle)int.Parse(f[2], Inv));
                }
                if (e.HasAttribute("ForeColor")) d.ForeColor = Color.FromArgb(int.Parse(e.GetAttribute("ForeColor"), Inv));
                if (e.HasAttribute("BackColor")) d.BackColor = Color.FromArgb(int.Parse(e.GetAttribute("BackColor"), Inv));
                if (e.HasAttribute("Alignment")) d.Alignment = (AlignmentEnum)Enum.Parse(typeof(AlignmentEnum), e.GetAttribute("Alignment"));
                d.WrapText = e.GetAttribute("Wrap") == "1";
                if (e.HasAttribute("Borders"))
                {
                    var b = Array.ConvertAll(e.GetAttribute("Borders").Split(','), s => (LineStyleEnum)int.Parse(s, Inv));
                    d.Left = b[0]; d.Top = b[1]; d.Right = b[2]; d.Bottom = b[3]; d.DiagonalDown = b[4]; d.DiagonalUp = b[5];
                }
                put(int.Parse(e.GetAttribute("R"), Inv) + dr, int.Parse(e.GetAttribute("C"), Inv) + dc, d);
            }
            foreach (XmlElement e in root.SelectNodes("Merge"))
                mergesOut.Add(new MergeArea(int.Parse(e.GetAttribute("R1"), Inv) + dr, int.Parse(e.GetAttribute("C1"), Inv) + dc,
                    int.Parse(e.GetAttribute("R2"), Inv) + dr, int.Parse(e.GetAttribute("C2"), Inv) + dc));
        }

        static string I(int i) { return i.ToString(Inv); }
        #endregion

        #region Clipboard
        /// <summary>Puts the block on the clipboard: its texts as tab-separated lines, and texts with formats and merges.</summary>
        internal void Copy(int r1, int c1, int r2, int c2)
        {
            EndEdit(true);
            var sb = new StringBuilder();
            using (var w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("Block");
                w.WriteAttributeString("Rows", I(r2 - r1 + 1));
                w.WriteAttributeString("Cols", I(c2 - c1 + 1));
                WriteCells(w, r1, c1, r2, c2);
                w.WriteEndElement();
            }
            var text = new StringBuilder();
            for (int r = r1; r <= r2; r++)
            {
                for (int c = c1; c <= c2; c++) text.Append(c > c1 ? "\t" : "").Append(Data(r, c).Text);
                text.Append("\r\n");
            }
            clipXml = sb.ToString();
            clipText = text.ToString();
            var obj = new DataObject();
            obj.SetData(DataFormats.UnicodeText, clipText);
            obj.SetData(ClipFormat, clipXml);
            try { Clipboard.SetDataObject(obj, true); } catch (ExternalException) { }
        }

        /// <summary>Writes the clipboard's block with its top-left at (row, col), clipped to the grid.</summary>
        internal void Paste(int row, int col)
        {
            EndEdit(true);
            string xml = null, text = null;
            try
            {
                var obj = Clipboard.GetDataObject();
                xml = obj?.GetData(ClipFormat) as string;
                text = obj?.GetData(DataFormats.UnicodeText) as string;
            }
            catch (ExternalException) { text = clipText; }
            // Where the clipboard kept only the text, the formats come from this process's last copy of it.
            if (xml == null && text != null && text == clipText) xml = clipXml;
            if (xml != null)
            {
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                var root = doc.DocumentElement;
                int nr = int.Parse(root.GetAttribute("Rows"), Inv), nc = int.Parse(root.GetAttribute("Cols"), Inv);
                int r2 = Math.Min(row + nr, rows.Count) - 1, c2 = Math.Min(col + nc, cols.Count) - 1;
                merges.RemoveAll(m => m.R1 <= r2 && m.R2 >= row && m.C1 <= c2 && m.C2 >= col);
                for (int r = row; r <= r2; r++)
                    for (int c = col; c <= c2; c++) rows[r].Cells[c] = new CellData();
                var pasted = new List<MergeArea>();
                ReadCells(root, (r, c, d) => { if (r < rows.Count && c < cols.Count) rows[r].Cells[c] = d; }, pasted, row, col);
                merges.AddRange(pasted.FindAll(m => m.R2 < rows.Count && m.C2 < cols.Count));
            }
            else if (text != null)
            {
                var lines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
                for (int i = 0; i < lines.Length && row + i < rows.Count; i++)
                {
                    var parts = lines[i].Split('\t');
                    for (int j = 0; j < parts.Length && col + j < cols.Count; j++) Data(row + i, col + j).Text = parts[j];
                }
            }
            Redraw();
        }
        #endregion
    }
}
