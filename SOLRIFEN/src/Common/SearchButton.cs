/*
 * A composite search box: a magnifier image on the left, a hint-showing text box in the middle and
 * two stacked up/down images on the right, all laid out by the designer code. Clicks on the three
 * images are relayed as ClickSearch, ClickUp and ClickDown, and key presses in the box as
 * TextBoxKeyDown after the key is recorded in currentKeys. The hover and press handlers swap
 * images and cell background colours, then force an immediate repaint. The two CellPaint handlers
 * draw the grey outline. Callers read the typed text through SearchText and set the hint through
 * BackGroundText.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRIFEN.Common
{
    public partial class SearchButton : UserControl
    {
        /// <summary>
        /// Raised with the up image box as sender, not this control, together with that image's
        /// click arguments; ClickDown and ClickSearch pass their image boxes the same way.
        /// </summary>
        public event EventHandler ClickUp;
        public event EventHandler ClickDown;
        public event EventHandler ClickSearch;
        /// <summary>
        /// Unlike the click events, this is raised with this control as sender, but with the inner
        /// box's own KeyEventArgs object, so a subscriber that sets Handled or SuppressKeyPress
        /// acts on the box's key.
        /// </summary>
        public event EventHandler TextBoxKeyDown;
        /// <summary>
        /// 检索文本框中的文本
        /// </summary>
        public string SearchText
        {
            get
            {
                // This returns the inner box's raw Text; the hint is only drawn, never put in Text.
                return this.cTextBox.Text;
            }
        }

        Color ForeColor1 = ColorTranslator.FromHtml("#999999");

        /// <summary>
        /// Matches the hint the designer gives the inner box, so the getter agrees with what is
        /// drawn before any caller sets it.
        /// </summary>
        private string backGroundText = "检索";

        public string BackGroundText
        {
            get
            {
                return backGroundText;
            }
            set
            {
                this.backGroundText = value;
                // The hint is pushed to the inner box, which draws it while it is empty and
                // unfocused.
                this.cTextBox.BackGroundText = this.BackGroundText;
                this.Invalidate();
            }
        }

        bool isFocus = false;
        public SearchButton()
        {
            InitializeComponent();

            // Double buffering, together with painting everything in WM_PAINT, keeps the
            // Invalidate and Refresh pairs in the hover handlers from flickering. ResizeRedraw
            // repaints the whole surface on resize, and Selectable lets the control take focus.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            this.cTextBox.MouseLeave += new EventHandler(CTextBox_MouseLeave);
            // The find image is replaced by Common.ResizeImage's result for a square whose side is
            // the image box height. The designer gives the box 22 by 16, so the square is 16 by
            // 16, and Zoom mode then centres it.
            this.pushButton_find.Image = Common.ResizeImage(new Size(this.pushButton_find.Height, this.pushButton_find.Height), SOLRIFEN.Common.Properties.Resources.find);
            // The designer leaves a single space in the box; clearing it here makes SearchText
            // start as an empty string rather than " ".
            this.cTextBox.Text = string.Empty;
        }

        void CTextBox_MouseLeave(object sender, EventArgs e)
        {
            // ActiveControl is cleared when the pointer leaves the box only while the box is not
            // focused, so a user typing in it keeps the focus.
            if (!this.cTextBox.Focused)
            {
                this.ActiveControl = null;
            }
        }

        /// <summary>
        /// Public and overwritten on every key down in the box before TextBoxKeyDown fires, so
        /// subscribers can read it. It keeps the last key until the next one arrives.
        /// </summary>
        public Keys currentKeys = Keys.None;

        /// <summary>
        /// 向上跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pushButton_up_Click(object sender, EventArgs e)
        {
            // Each relay checks for subscribers first, because invoking a null event delegate
            // throws NullReferenceException.
            if (this.ClickUp != null)
            {
                this.ClickUp(sender, e);
            }
        }

        /// <summary>
        /// 向下跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pushButton_down_Click(object sender, EventArgs e)
        {
            if (this.ClickDown != null)
            {
                this.ClickDown(sender, e);
            }
        }

        /// <summary>
        /// 执行检索事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pushButton_find_Click(object sender, EventArgs e)
        {
            if (this.ClickSearch != null)
            {
                this.ClickSearch(sender, e);
            }
        }

        /// <summary>
        /// 获取焦点时，文本框取消背景文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cTextBox_Enter(object sender, EventArgs e)
        {
            // The Graphics object created here is only disposed. The focus check (the focus is
            // on the inner box, not on this control) decides whether the box shows the hint or is
            // emptied.
            using (Graphics g = this.CreateGraphics())
            {
                if (!this.ContainsFocus)
                {
                    // The hint goes to the box, which draws it while it is empty and unfocused; it
                    // is never put in Text, so SearchText does not return it.
                    this.cTextBox.BackGroundText = this.BackGroundText;
                    // Copies this control's ForeColor into the box, so the box's text colour
                    // follows the host's setting when focus is outside.
                    this.cTextBox.ForeColor = this.ForeColor;
                    this.isFocus = false;
                }
                else
                {
                    this.isFocus = true;
                    // The box is emptied whenever it is entered while focus is inside, so any
                    // earlier search text is discarded and SearchText returns "".
                    this.cTextBox.Text = "";
                }
            }
        }

        private void pushButton_down_MouseEnter(object sender, EventArgs e)
        {
            // Hover shows the highlighted image and a light blue cell. Refresh after Invalidate
            // repaints at once instead of waiting for the next paint message.
            this.pushButton_down.Image = SOLRIFEN.Common.Properties.Resources._7_1图标_16__下减_划入;

            this.panel_Button_down.BackColor = System.Drawing.ColorTranslator.FromHtml("#EBF6FF");
            this.Invalidate();
            this.Refresh();
        }

        private void pushButton_down_MouseLeave(object sender, EventArgs e)
        {
            this.pushButton_down.Image = SOLRIFEN.Common.Properties.Resources._7_1图标_16__下减;
            // The cell colour is restored from Parent.BackColor rather than a fixed colour, so it
            // blends with the host; this needs the control to have a parent when the pointer
            // leaves.
            this.panel_Button_down.BackColor = this.Parent.BackColor;

            this.Invalidate();
            this.Refresh();
        }

        private void pushButton_up_MouseEnter(object sender, EventArgs e)
        {
            this.pushButton_up.Image = SOLRIFEN.Common.Properties.Resources._7_1图标_16__上加_划入;
            this.panel_Button_up.BackColor = System.Drawing.ColorTranslator.FromHtml("#EBF6FF");

            this.Invalidate();
            this.Refresh();
        }

        private void pushButton_up_MouseLeave(object sender, EventArgs e)
        {
            this.pushButton_up.Image = SOLRIFEN.Common.Properties.Resources._7_1图标_16__上加;
            this.panel_Button_up.BackColor = this.Parent.BackColor;
            this.Invalidate();
            this.Refresh();
        }

        private void pushButton_find_MouseEnter(object sender, EventArgs e)
        {
            this.panel1.BackColor = System.Drawing.ColorTranslator.FromHtml("#EBF6FF");

            this.Invalidate();
            this.Refresh();
        }

        private void pushButton_find_MouseLeave(object sender, EventArgs e)
        {
            this.panel1.BackColor = this.Parent.BackColor;

            this.Invalidate();
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        private void tableLayoutPanel2_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            // DrawBorder takes its edges in the order left, top, right, bottom. The top cell draws
            // every edge but the bottom, and the bottom cell draws all four, so the line between
            // up and down is drawn only once, by the bottom cell's top edge.
            Color borderColor = ColorTranslator.FromHtml("#D9D9D9");
            if (e.Row == 0 && e.Column == 0)
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds, borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 0, ButtonBorderStyle.Solid);
            }
            if (e.Row == 1 && e.Column == 0)
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds, borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid);
            }
        }

        private void tableLayoutPanel1_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            Color borderColor = ColorTranslator.FromHtml("#D9D9D9");
            // The magnifier cell omits its right edge and the text cell omits its left, so the two
            // read as one outlined field without a divider. Column 2 is not drawn here; its inner
            // table draws its own borders.
            if (e.Row == 0 && e.Column == 0)
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds, borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 0, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid);
            }
            if (e.Row == 0 && e.Column == 1)
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds, borderColor, 0, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid);
            }
        }

        private void pushButton_up_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing shows the clicked image until the button is released.
            this.pushButton_up.Image = SOLRIFEN.Common.Properties.Resources._7_1图标_16__上加_点击;

            this.Invalidate();
            this.Refresh();
        }

        private void pushButton_down_MouseDown(object sender, MouseEventArgs e)
        {
            this.pushButton_down.Image = SOLRIFEN.Common.Properties.Resources._7_1图标_16__下减_点击;

            this.Invalidate();
            this.Refresh();
        }

        private void pushButton_up_MouseUp(object sender, MouseEventArgs e)
        {
            // Release restores the normal image, not the hover one, even while the pointer is
            // still over the button; the hover image returns only on the next MouseEnter.
            this.pushButton_up.Image = SOLRIFEN.Common.Properties.Resources._7_1图标_16__上加;

            this.Invalidate();
            this.Refresh();
        }

        private void pushButton_down_MouseUp(object sender, MouseEventArgs e)
        {
            this.pushButton_down.Image = SOLRIFEN.Common.Properties.Resources._7_1图标_16__下减;

            this.Invalidate();
            this.Refresh();
        }

        private void cTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The key is stored before the event is raised, so currentKeys already holds it inside
            // the subscribers.
            this.currentKeys = e.KeyCode;
            if (this.TextBoxKeyDown != null)
            {
                this.TextBoxKeyDown(this, e);
            }
        }
    }
}
