/*
 * A check box drawn entirely in code. Each property setter stores its value and calls Invalidate.
 * OnPaint picks one of four bitmaps from the enabled and checked flags, draws a plain box when
 * that bitmap is null, and then draws Text1 to the right of the box. OnClick flips the checked
 * flag only while IsEnable is true, then raises CheckStateChanged. IsEnable is this control's own
 * flag, separate from Control.Enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRIFEN.Common
{
    /// <summary>
    /// 图片复选框：按状态画对应的图片（没有图片时画一个方框），点击切换选中状态
    /// </summary>
    public class CCheckBox : UserControl
    {
        /// <summary>
        /// 选中状态被用户改变时触发，sender 为本控件
        /// </summary>
        public event EventHandler CheckStateChanged;

        /// <summary>
        /// Size of the box drawn at the left edge and centred vertically.
        /// </summary>
        private Size checkButtonSize = new Size(14, 14);
        public Size CheckButtonSize
        {
            get { return checkButtonSize; }
            set { checkButtonSize = value; Invalidate(); }
        }

        private Bitmap checkedBitmap;
        public Bitmap CheckedBitmap
        {
            get { return checkedBitmap; }
            set { checkedBitmap = value; Invalidate(); }
        }

        private Bitmap checkedDisableBitmap;
        public Bitmap CheckedDisableBitmap
        {
            get { return checkedDisableBitmap; }
            set { checkedDisableBitmap = value; Invalidate(); }
        }

        private Bitmap disabelBitmap;
        public Bitmap DisabelBitmap
        {
            get { return disabelBitmap; }
            set { disabelBitmap = value; Invalidate(); }
        }

        private Bitmap normalBitmap;
        public Bitmap NormalBitmap
        {
            get { return normalBitmap; }
            set { normalBitmap = value; Invalidate(); }
        }

        private bool isChecked = false;
        public bool IsChecked
        {
            get { return isChecked; }
            // Setting IsChecked in code repaints but does not raise CheckStateChanged; only a
            // click raises it.
            set { isChecked = value; Invalidate(); }
        }

        private bool isEnable = true;
        public bool IsEnable
        {
            get { return isEnable; }
            set { isEnable = value; Invalidate(); }
        }

        private string text1 = "";
        public string Text1
        {
            get { return text1; }
            set { text1 = value; Invalidate(); }
        }

        private int textFontSize = 10;
        public int TextFontSize
        {
            get { return textFontSize; }
            set { textFontSize = value; Invalidate(); }
        }

        public CCheckBox()
        {
            // UserPaint with double buffering sends all drawing through OnPaint without flicker.
            // ResizeRedraw repaints on every resize, so the centred box follows the height.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Centres the box vertically; with Height 20 and a 14-pixel box, Y is 3. A control
            // shorter than the box gives a negative Y and clips the box.
            Rectangle box = new Rectangle(0, (Height - checkButtonSize.Height) / 2, checkButtonSize.Width, checkButtonSize.Height);
            // Enabled and checked uses CheckedBitmap, enabled and unchecked uses NormalBitmap,
            // disabled and checked uses CheckedDisableBitmap, disabled and unchecked uses
            // DisabelBitmap.
            Bitmap image = isEnable ? (isChecked ? checkedBitmap : normalBitmap) : (isChecked ? checkedDisableBitmap : disabelBitmap);
            if (image != null)
            {
                g.DrawImage(image, box);
            }
            else
            {
                // No bitmap for this state: a plain box, blue when enabled, with a tick when checked.
                Color color = isEnable ? Color.FromArgb(24, 146, 240) : Color.FromArgb(168, 209, 240);
                // DrawRectangle covers Width+1 by Height+1 pixels, so the frame is one smaller to
                // stay inside the box.
                Rectangle frame = new Rectangle(box.X, box.Y, box.Width - 1, box.Height - 1);
                using (Pen pen = new Pen(color, 1))
                {
                    g.FillRectangle(Brushes.White, frame);
                    g.DrawRectangle(pen, frame);
                }
                if (isChecked)
                {
                    using (Pen tick = new Pen(color, 2))
                    {
                        // A 14×14 box at Y 3 gives a tick through (2,10), (5,13) and (11,6).
                        g.DrawLines(tick, new[] {
                            new Point(box.X + box.Width / 5, box.Y + box.Height / 2),
                            new Point(box.X + box.Width * 2 / 5, box.Y + box.Height * 3 / 4),
                            new Point(box.X + box.Width * 4 / 5, box.Y + box.Height / 4) });
                    }
                }
            }
            if (!string.IsNullOrEmpty(text1))
            {
                // A font is created on each paint from the control's family at TextFontSize
                // points, and disposed afterwards.
                using (Font font = new Font(Font.FontFamily, textFontSize))
                {
                    // The text starts 4 pixels right of the box. Its width is kept at least 1 so a
                    // narrow control never produces a negative rectangle.
                    Rectangle textRect = new Rectangle(box.Right + 4, 0, Math.Max(Width - box.Right - 4, 1), Height);
                    TextRenderer.DrawText(g, text1, font, textRect, isEnable ? ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // base.OnClick runs first, so Click handlers still fire while IsEnable is false; only
            // the toggle is skipped.
            if (!isEnable) return;
            // The change goes through the property so the control repaints.
            IsChecked = !isChecked;
            if (CheckStateChanged != null)
            {
                CheckStateChanged(this, EventArgs.Empty);
            }
        }
    }
}
