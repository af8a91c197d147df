/*
 * Holds one template cell's row, column, text and rectangle. Everything is set once in the
 * constructor and the setters are private, so a snapshot never changes after creation.
 */
using System.Drawing;

namespace eZReportor
{
    /// <summary>
    /// 模板中某个单元格的行列、文本与矩形。
    /// </summary>
    public sealed class TemplateCellSnapshot
    {
        public TemplateCellSnapshot(int row, int col, string text, Rectangle bounds)
        {
            Row = row;
            Col = col;
            Text = text ?? string.Empty;
            Bounds = bounds;
        }

        public int Row { get; private set; }

        public int Col { get; private set; }

        /// <summary>单元格文本，为 null 时取空字符串。</summary>
        public string Text { get; private set; }

        /// <summary>单元格的矩形。</summary>
        public Rectangle Bounds { get; private set; }
    }
}
