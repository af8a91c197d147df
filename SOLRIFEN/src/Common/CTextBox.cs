/*
 * A TextBox that paints a grey hint over itself after the native paint. The hint shows while the
 * box is empty and unfocused and has a hint set. Focus changes and the hint property setters
 * invalidate the control, so the hint appears and disappears as those conditions change.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SOLRIFEN.Common
{
    /// <summary>
    /// 带背景提示文本的文本框：文本为空且没有焦点时显示 BackGroundText
    /// </summary>
    public class CTextBox : TextBox
    {
        private string backGroundText = "";
        /// <summary>
        /// 背景提示文本
        /// </summary>
        public string BackGroundText
        {
            get { return backGroundText; }
            set { backGroundText = value; Invalidate(); }
        }

        private Color foreColor1 = Color.FromArgb(153, 153, 153);
        /// <summary>
        /// 提示文本颜色
        /// </summary>
        public Color ForeColor1
        {
            get { return foreColor1; }
            set { foreColor1 = value; Invalidate(); }
        }

        protected override void WndProc(ref Message m)
        {
            // Base processing runs first, so the native paint is finished before the hint is drawn
            // over it.
            base.WndProc(ref m);
            // WM_PAINT: the hint is drawn over the finished box, so it is never part of Text.
            if (m.Msg == 0x000F && Text.Length == 0 && !Focused && !string.IsNullOrEmpty(backGroundText))
            {
                // The native control does its own painting, so the hint is drawn through
                // CreateGraphics after WM_PAINT instead of in OnPaint.
                using (Graphics g = CreateGraphics())
                {
                    TextRenderer.DrawText(g, backGroundText, Font, ClientRectangle, foreColor1, BackColor,
                        TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.NoPadding);
                }
            }
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            // The repaint drops the hint, because the Focused test now fails.
            Invalidate();
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            // The repaint brings the hint back if the box is still empty.
            Invalidate();
        }
    }
}
