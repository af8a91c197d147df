/*
 * A title bar drawn in code, with up to three buttons at its right edge and the title text at its
 * left. A left press outside every button starts a drag; while dragging, mouse moves only update
 * PositionOffset and raise WidgetMove so the form can move itself. Otherwise moves track which
 * button is under the pointer for hover shading. A click on close only raises CloseClick, while
 * maximize and minimize change the containing form's WindowState directly. ButtonRect, Shown and
 * HitButton share one button index, used by both painting and hit testing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRIFEN.Common
{
    /// <summary>
    /// 无边框窗体的标题栏：标题文本、最小化/最大化/关闭按钮，拖动时报告移动偏移
    /// </summary>
    public class TitleBar : UserControl
    {
        public event EventHandler CloseClick;
        public event EventHandler WidgetMove;

        /// <summary>
        /// Each button is 30 pixels wide and as tall as the bar.
        /// </summary>
        private const int ButtonWidth = 30;
        /// <summary>
        /// The press point in control coordinates; it is meaningful only while dragging is true.
        /// </summary>
        private Point mouseDownPoint;
        private bool dragging = false;
        /// <summary>
        /// Index of the button under the pointer, or -1 for none; OnMouseMove sets it and
        /// OnMouseLeave clears it.
        /// </summary>
        private int hotButton = -1;

        private Color backgroundColor = Color.FromArgb(240, 240, 240);
        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; Invalidate(); }
        }

        private Color textColor = Color.FromArgb(34, 34, 34);
        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; Invalidate(); }
        }

        private bool close = true;
        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public bool Close
        {
            get { return close; }
            // A hidden button takes no space, so the buttons after it move one slot to the right.
            set { close = value; Invalidate(); }
        }

        private bool maximized = true;
        /// <summary>
        /// 是否显示最大化按钮
        /// </summary>
        public bool Maximized
        {
            get { return maximized; }
            set { maximized = value; Invalidate(); }
        }

        private bool minimized = true;
        /// <summary>
        /// 是否显示最小化按钮
        /// </summary>
        public bool Minimized
        {
            get { return minimized; }
            set { minimized = value; Invalidate(); }
        }

        private string text1 = "";
        /// <summary>
        /// 标题文本
        /// </summary>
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

        /// <summary>
        /// 拖动时鼠标相对按下位置的偏移，窗体据此移动
        /// </summary>
        public Point PositionOffset { get; private set; }

        public TitleBar()
        {
            // Double buffering with UserPaint sends all drawing through OnPaint without flicker;
            // ResizeRedraw keeps the buttons at the right edge after a resize.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Size = new Size(300, 30);
        }

        /// <summary>
        /// 按钮从右到左排列：关闭、最大化、最小化；0 关闭，1 最大化，2 最小化
        /// </summary>
        private Rectangle ButtonRect(int button)
        {
            // The slot counts the shown buttons with a lower index. With close hidden and Width
            // 300, maximize gets slot 0 at X 270 and minimize slot 1 at X 240. A hidden button
            // still gets a rectangle, so callers check Shown first.
            int index = 0;
            for (int i = 0; i < button; i++)
            {
                if (Shown(i)) index++;
            }
            return new Rectangle(Width - ButtonWidth * (index + 1), 0, ButtonWidth, Height);
        }

        private bool Shown(int button)
        {
            // Any index other than 0 or 1 is treated as the minimize button.
            return button == 0 ? close : button == 1 ? maximized : minimized;
        }

        private int HitButton(Point p)
        {
            for (int i = 0; i < 3; i++)
            {
                // Shown is checked first because a hidden button's rectangle can overlap a shown
                // one.
                if (Shown(i) && ButtonRect(i).Contains(p)) return i;
            }
            return -1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (SolidBrush bk = new SolidBrush(backgroundColor))
            {
                g.FillRectangle(bk, ClientRectangle);
            }
            using (Font font = new Font(Font.FontFamily, textFontSize))
            {
                // The text area always leaves room for three buttons, even when fewer are shown; a
                // Width of 300 gives 200 pixels. Long titles end in an ellipsis, and the width is
                // kept at least 1.
                Rectangle textRect = new Rectangle(10, 0, Math.Max(Width - 10 - ButtonWidth * 3, 1), Height);
                TextRenderer.DrawText(g, text1, font, textRect, textColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            using (Pen pen = new Pen(textColor, 1))
            {
                for (int i = 0; i < 3; i++)
                {
                    if (!Shown(i)) continue;
                    Rectangle r = ButtonRect(i);
                    if (i == hotButton)
                    {
                        // A hovered close button is shaded red; the other buttons are shaded grey.
                        using (SolidBrush hot = new SolidBrush(i == 0 ? Color.FromArgb(232, 17, 35) : Color.FromArgb(218, 218, 218)))
                        {
                            g.FillRectangle(hot, r);
                        }
                    }
                    // Each glyph spans 10 pixels around the button's centre: a cross for close, a
                    // square for maximize, a line for minimize.
                    int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
                    if (i == 0)
                    {
                        g.DrawLine(pen, cx - 5, cy - 5, cx + 5, cy + 5);
                        g.DrawLine(pen, cx - 5, cy + 5, cx + 5, cy - 5);
                    }
                    else if (i == 1)
                    {
                        g.DrawRectangle(pen, cx - 5, cy - 5, 10, 10);
                    }
                    else
                    {
                        g.DrawLine(pen, cx - 5, cy, cx + 5, cy);
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A press on a button starts no drag, so the click reaches OnMouseClick without moving
            // the form.
            if (e.Button == MouseButtons.Left && HitButton(e.Location) < 0)
            {
                dragging = true;
                mouseDownPoint = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                // The bar moves with its form, so the pointer's distance from where it was pressed
                // is the amount the form still has to move.
                PositionOffset = new Point(e.X - mouseDownPoint.X, e.Y - mouseDownPoint.Y);
                // WidgetMove is raised only for a non-zero offset.
                if (PositionOffset != Point.Empty && WidgetMove != null)
                {
                    WidgetMove(this, EventArgs.Empty);
                }
                // Hover tracking is skipped during a drag, so hotButton keeps its old value until
                // the drag ends.
                return;
            }
            int hit = HitButton(e.Location);
            if (hit != hotButton)
            {
                hotButton = hit;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing any mouse button ends the drag.
            dragging = false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hotButton != -1)
            {
                hotButton = -1;
                Invalidate();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left) return;
            Form form = FindForm();
            // A click outside every shown button gives -1 and does nothing.
            switch (HitButton(e.Location))
            {
                case 0:
                    // Only the event is raised; the bar does not close the form itself.
                    if (CloseClick != null) CloseClick(this, EventArgs.Empty);
                    break;
                case 1:
                    // Toggles between maximized and normal; FindForm returns null when the bar is
                    // not on a form, and then nothing happens.
                    if (form != null) form.WindowState = form.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
                    break;
                case 2:
                    if (form != null) form.WindowState = FormWindowState.Minimized;
                    break;
            }
        }
    }
}
