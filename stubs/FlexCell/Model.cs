// Stand-in for the FlexCell grid: the stored cell model the Grid paints, saves and (part 2) prints.
using System.Collections.Generic;
using System.Drawing;

namespace FlexCell
{
    /// <summary>One cell's content and format. Empty colours and a null font mean the grid's defaults.</summary>
    internal sealed class CellData
    {
        public string Text = "", Tag = "", ImageKey = "";
        public Font Font;
        public Color ForeColor = Color.Empty, BackColor = Color.Empty;
        public AlignmentEnum Alignment = AlignmentEnum.GeneralGeneral;
        public bool WrapText;
        // Borders are kept per edge of each cell; a line shared by two cells is drawn with the stronger style.
        public LineStyleEnum Left, Top, Right, Bottom, DiagonalDown, DiagonalUp;

        public CellData Clone() { return (CellData)MemberwiseClone(); }
    }

    internal sealed class RowData
    {
        public short Height;
        public bool Visible = true, Locked;
        public List<CellData> Cells = new List<CellData>();
    }

    internal sealed class ColData
    {
        public short Width;
        public bool Visible = true, Locked;
        public CellTypeEnum CellType;
        public ComboBox Combo = new ComboBox();
    }

    /// <summary>A merged block, inclusive; painted as one cell with the top-left cell's content and format.</summary>
    internal sealed class MergeArea
    {
        public int R1, C1, R2, C2;
        public MergeArea(int r1, int c1, int r2, int c2) { R1 = r1; C1 = c1; R2 = r2; C2 = c2; }
        public bool Contains(int r, int c) { return r >= R1 && r <= R2 && c >= C1 && c <= C2; }
    }

    /// <summary>The list a ComboBox column offers; Locked: the user picks from the list and cannot type.</summary>
    public class ComboBox
    {
        public List<string> Items { get; } = new List<string>();
        public bool Locked { get; set; }
    }

    /// <summary>Pictures the cells show by key.</summary>
    public class Images
    {
        internal readonly Dictionary<string, Image> Map = new Dictionary<string, Image>();

        public void Add(string fileName, string key)
        {
            using (var img = Image.FromFile(fileName)) Map[key] = new Bitmap(img);
        }
    }
}
