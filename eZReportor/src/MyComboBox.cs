/*
 * A ComboBox subclass that paints its closed box itself through a device context for the whole
 * window. After the base window handles a paint-related message, it draws a border, fills the
 * inner area with an enabled or disabled color, optionally draws a V-shaped arrow, and writes the
 * selected item's text. Colors, border style and arrow settings are plain fields exposed as
 * designer properties; setting them does not repaint, so new values show at the next paint.
 * OnDrawItem paints the whole item list in one call, with each row placed at its index times the
 * row height.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace eZReportor
{
    class MyComboBox : ComboBox
    {
        /// <summary>
        /// These imports get and release a device context that covers the entire window, including
        /// the non-client area; WndProc must pair each GetWindowDC with a ReleaseDC.
        /// </summary>
        [DllImport("user32.dll ")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll ")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        #region 成员变量
        private Color _BorderColor = Color.FromArgb(87, 100, 108);
        private Color _BackColor = Color.FromArgb(232, 233, 237);
        private ButtonBorderStyle _BorderStyle = ButtonBorderStyle.Solid;

        /// <summary>
        /// Pen width, in pixels, for the two arrow strokes.
        /// </summary>
        private int _ArrowWidth = 2;
        private Color _ArrowColor = Color.FromArgb(87, 100, 108);
        /// <summary>
        /// When false, WndProc skips drawing the arrow.
        /// </summary>
        private bool _ArrowFlag = true;

        private Color _FontColor = Color.FromArgb(0, 0, 0);

        private Color _BoxBgEnColor = Color.FromArgb(225, 224, 224);
        /// <summary>
        /// Fills the box when the control is disabled, and OnDrawItem also uses it to highlight the
        /// selected row.
        /// </summary>
        private Color _BoxBgUnColor = Color.FromArgb(187, 187, 187);
        #endregion

        #region 属性
        /// <summary>
        /// Like the other property setters, this one only stores the value and does not invalidate
        /// the control.
        /// </summary>
        [System.ComponentModel.Description("边框颜色"), System.ComponentModel.Category("Set")]
        public Color BorderColor
        {
            get { return this._BorderColor; }
            set { this._BorderColor = value; }
        }

        [System.ComponentModel.Description("背景颜色"), System.ComponentModel.Category("Set")]
        public Color BoxBackColor
        {
            get { return this._BackColor; }
            set { this._BackColor = value; }
        }

        [System.ComponentModel.Description("边框样式"), System.ComponentModel.Category("Set")]
        public ButtonBorderStyle BoxBorderStyle
        {
            get { return this._BorderStyle; }
            set { this._BorderStyle = value; }
        }

        [System.ComponentModel.Description("下拉箭头宽度"), System.ComponentModel.Category("Set")]
        public int ArrowWidth
        {
            get { return this._ArrowWidth; }
            set { this._ArrowWidth = value; }
        }

        [System.ComponentModel.Description("下拉箭头颜色"), System.ComponentModel.Category("Set")]
        public Color ArrowColor
        {
            get { return this._ArrowColor; }
            set { this._ArrowColor = value; }
        }

        [System.ComponentModel.Description("是否绘制下拉箭头"), System.ComponentModel.Category("Set")]
        public bool ArrowEnabled
        {
            get { return this._ArrowFlag; }
            set { this._ArrowFlag = value; }
        }

        [System.ComponentModel.Description("字体颜色"), System.ComponentModel.Category("UserSet")]
        public Color FontColor
        {
            get { return this._FontColor; }
            set { this._FontColor = value; }
        }

        [System.ComponentModel.Description("下拉框可用时的背景颜色"), System.ComponentModel.Category("UserSet")]
        public Color BoxBgEnColor
        {
            get { return this._BoxBgEnColor; }
            set { this._BoxBgEnColor = value; }
        }

        [System.ComponentModel.Description("下拉框不可用时的背景颜色"), System.ComponentModel.Category("UserSet")]
        public Color BoxBgUnColor
        {
            get { return this._BoxBgUnColor; }
            set { this._BoxBgUnColor = value; }
        }
        #endregion

        #region 构造函数
        public MyComboBox()
        {
            // UpdateStyles applies these paint flags to the window that already exists.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }
        #endregion

        /// <summary>
        /// Each call repaints the entire list rather than only e.Index. It draws a background and
        /// border sized to the row height times the item count minus 2, then draws every item at y
        /// = i × row height. With 5 rows of 16 px, the frame is 78 px tall.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            int itemCount = Items.Count;
           
            Rectangle itemRect = new Rectangle(0, 0, e.Bounds.Width - 1, e.Bounds.Height * itemCount - 2);
            using (SolidBrush brush = new SolidBrush(_BackColor))
                e.Graphics.FillRectangle(brush, itemRect); //绘制背景
            using (Pen pen = new Pen(_BorderColor))
                e.Graphics.DrawRectangle(pen, itemRect); //绘制边框
            

            for (int i = 0; i < Items.Count; i++)
            {
                // The match is by text, so every item whose text equals the selection passes, but
                // the highlight is always placed at SelectedIndex's row.
                if (this.SelectedItem != null && this.SelectedItem.ToString() == Items[i].ToString()) //绘制待选中的背景色
                {
                    Rectangle selBounds = new Rectangle(1, e.Bounds.Height * this.SelectedIndex, e.Bounds.Width - 2, e.Bounds.Height - 2);
                    using (SolidBrush brush = new SolidBrush(_BoxBgUnColor))
                        e.Graphics.FillRectangle(brush, selBounds); //绘制背景
                }
                using (SolidBrush brush = new SolidBrush(_FontColor))
                    e.Graphics.DrawString(Items[i].ToString(), this.Font, brush, new PointF(0, i * (e.Bounds.Height == 0 ? 16 : e.Bounds.Height)));
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // 0xF is WM_PAINT; both it and 0x133 trigger the custom painting after the base has
            // handled the message.
            if (m.Msg == 0xf || m.Msg == 0x133)
            {
                IntPtr hDC = GetWindowDC(m.HWnd);
                // A zero handle means no device context was obtained, so nothing is drawn for this
                // message.
                if (hDC.ToInt32() == 0)
                {
                    return;
                }
                Graphics g = Graphics.FromHdc(hDC);

                Rectangle borderRect = new Rectangle(0, 0, this.Width, this.Height);
                // The fill rectangle is inset by 1 pixel on each side so it does not cover the
                // border drawn from borderRect.
                Rectangle editeRect = new Rectangle(1, 1, this.Width - 2, this.Height - 2);

                ControlPaint.DrawBorder(g, borderRect, _BorderColor, _BorderStyle);
                Color editBoxColor = this.Enabled ? _BoxBgEnColor : _BoxBgUnColor;
                string itemStr = this.SelectedItem == null ? "" : this.SelectedItem.ToString();
                // A disabled box shows only the disabled fill, with no text.
                string istemText = this.Enabled ? itemStr : "";

                using (SolidBrush brush = new SolidBrush(editBoxColor))
                    g.FillRectangle(brush, editeRect);

                if (this._ArrowFlag)
                {
                    // The points are offsets from Width − Height, which places the arrow in the
                    // right-hand square; with Width 120 and Height 21 it runs (105,6), (110,11),
                    // (115,6), making a V 10 wide and 5 deep.
                    using (Pen pen = new Pen(this._ArrowColor, this._ArrowWidth))
                        g.DrawLines(pen, new PointF[]{ 
                                new PointF(this.Width-this.Height+6, 6),
                                new PointF(this.Width-this.Height+11, 11),
                                new PointF(this.Width-this.Height+16, 6),});
                }

                using (SolidBrush brush = new SolidBrush(_FontColor))
                    g.DrawString(istemText, this.Font, brush, 1, 2);

                // The Graphics lets go of the DC first, then the DC must be handed back after each
                // paint message, or the window leaks device contexts.
                g.Dispose();
                ReleaseDC(m.HWnd, hDC);
            }
        }

        /// <summary>
        /// Suspends and then resumes layout with nothing in between; ResumeLayout(false) skips an
        /// immediate layout pass.
        /// </summary>
        void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);
        }
    }
}
