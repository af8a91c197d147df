/*
 * Adds a hint string to a TextBox. After the native control paints, and only while it lacks focus,
 * the hint is drawn in TipForeColor, right-aligned and vertically centered.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eZReportor
{
    public class TextBoxEx : TextBox
    {
        private Color borderColor = System.Drawing.ColorTranslator.FromHtml("#D9D9D9");
        private Color tipForeColor = System.Drawing.ColorTranslator.FromHtml("#999999");
        private Color foreColor = System.Drawing.Color.Black;

        /// <summary>
        /// Win32 WM_PAINT message number.
        /// </summary>
        private const int WM_PAINT = 0xF;
        private string backGroundText = "";

        #region 属性
        [Description("BackGround Text")]
        [Bindable(true)]
        [Localizable(true)]
        public string BackGroundText
        {
            // The setter does not invalidate, so a new hint appears on the next repaint, whereas
            // TipForeColor's setter repaints at once.
            get { return backGroundText; }
            set { backGroundText = value; }
        }

        public Color TipForeColor
        {
            get { return tipForeColor; }
            set
            {
                tipForeColor = value;
                this.Invalidate();
            }
        }

        public Color ForeColor1
        {
            get { return foreColor; }
            set { foreColor = value; }
        }
        #endregion
        #region Private

        /// <summary>
        /// The hint is drawn with CreateGraphics over what the native paint left. Example: a
        /// control 200 wide and 24 high with a hint measuring 60 by 18 places the hint at (140, 3).
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // let the textbox draw itself first.
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = this.CreateGraphics())
                {
                    // While the box has focus, nothing is drawn beyond the native paint.
                    if (!this.Focused)
                    {
                        // The brush is disposed explicitly after drawing, and the Graphics object
                        // is disposed by the using block.
                        SolidBrush brStr = new SolidBrush(TipForeColor);
                        SizeF strSize = g.MeasureString(backGroundText, this.Font);
                        g.DrawString(
                            backGroundText, 
                            this.Font,
                            brStr,
                            new PointF(this.Width - strSize.Width, (this.Height - strSize.Height) / 2));
                        brStr.Dispose();
                    }
                }
            }
        }
        #endregion

        #region CODE
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
