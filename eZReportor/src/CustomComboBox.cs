/*
 * A ComboBox subclass that draws its list items with a 4-pixel left indent in black text. After
 * each paint message it outlines the control with a one-pixel light gray (#D9D9D9) border and
 * writes the selected item's text over the box. Each time the list opens, it widens the list to
 * fit the widest item. Item painting goes through OnDrawItem because the constructor turns on
 * owner-draw mode, and UserPaint (which makes OnPaint run) is switched on only when the style
 * changes to DropDownList.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace eZReportor
{
    class CustomComboBox:ComboBox
    {
        // 定义边框颜色
        private Color borderColor = ColorTranslator.FromHtml("#D9D9D9");

        /// <summary>
        /// OwnerDrawFixed gives every row the same height and sends row painting to OnDrawItem; the
        /// style starts as the editable DropDown.
        /// </summary>
        public CustomComboBox()
        {
            // 初始化事件处理程序
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDown;
            this.DropDownStyleChanged += CustomComboBoxDropDownStyleChanged;
        }

        /// <summary>
        /// Only a change to DropDownList does anything here: it turns on UserPaint so OnPaint is
        /// called and subscribes the row handler; changes to any other style leave the settings as
        /// they were.
        /// </summary>
        private void CustomComboBoxDropDownStyleChanged(object sender, EventArgs e)
        {
            if (this.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                this.SetStyle(ControlStyles.UserPaint, true);
                this.DrawItem += CustomComboBox_DrawItem;
            }
        }

        /// <summary>
        /// Uses the same layout as OnDrawItem: background first, then the text shifted 4 pixels
        /// right and narrowed by 4 so its right edge stays put, then the focus rectangle on top.
        /// </summary>
        private void CustomComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            // Index is -1 when there is no item to draw, so only the background and the focus
            // rectangle are painted.
            if (e.Index >= 0)
            {
                string itemText = this.Items[e.Index].ToString();
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Near;
                    Rectangle textBounds = e.Bounds;
                    textBounds.X += 4;
                    textBounds.Width -= 4;
                    e.Graphics.DrawString(itemText, e.Font, Brushes.Black, textBounds, sf);
                }
            }

            e.DrawFocusRectangle();
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);

            // 在下拉框展开时，按选项文本的宽度调整下拉列表框的宽度
            AdjustComboBoxDropDownListWidth();
        }

        protected override void WndProc(ref Message m)
        {
            // The base window paints first so the border and text drawn below land on top of the
            // native painting instead of being painted over by it.
            base.WndProc(ref m);

            // 处理 WM_PAINT 消息以绘制边框
            if (m.Msg == 0x000F)
            {
                using (Graphics graphics = this.CreateGraphics())
                {
                    using (Pen pen = new Pen(borderColor, 1))
                    {
                        // The size is reduced by one because a 1-pixel pen covers one pixel beyond
                        // the rectangle's right and bottom; a 120x21 control gets an outline from
                        // 0 to 119 across and 0 to 20 down.
                        graphics.DrawRectangle(pen, new Rectangle(0, 0, Width - 1, Height - 1));
                    }

                    // 绘制选中的选项文本
                    if (this.SelectedIndex >= 0)
                    {
                        string selectedItemText = GetItemText(this.Items[this.SelectedIndex]);
                        // The text area starts at x = 4 to line up with the list indent and spans
                        // the full height so VerticalCenter places the text mid-height.
                        Rectangle textRect = new Rectangle(4, 0, this.Width - 4, this.Height);
                        TextRenderer.DrawText(graphics, selectedItemText, this.Font, textRect, this.ForeColor, TextFormatFlags.VerticalCenter);
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Runs only once UserPaint is on; the border is drawn after the base painting so it
            // stays visible.
            base.OnPaint(e);

            // 绘制边框
            using (Graphics graphics = this.CreateGraphics())
            using (Pen pen = new Pen(borderColor, 1))
            {
                graphics.DrawRectangle(pen, new Rectangle(0, 0, Width, Height));
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();

            if (e.Index >= 0)
            {
                string itemText = this.Items[e.Index].ToString();
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Near;
                    Rectangle textBounds = e.Bounds;
                    textBounds.X += 4;
                    textBounds.Width -= 4;
                    e.Graphics.DrawString(itemText, e.Font, Brushes.Black, textBounds, sf);
                }
            }

            e.DrawFocusRectangle();
        }

        /// <summary>
        /// The result starts at the control's own width, so the list is never narrower than the
        /// box. It grows to the widest trimmed item text plus any scroll bar. For example, with
        /// Width 100, 12 items, MaxDropDownItems 8, a widest text of 130 px and a 17 px scroll bar,
        /// DropDownWidth becomes 147.
        /// </summary>
        private void AdjustComboBoxDropDownListWidth()
        {
            Graphics g = null;
            Font font = null;
            try
            {
                int width = this.Width;
                g = this.CreateGraphics();
                font = this.Font;
                // A scroll bar appears only when there are more items than fit in the open list,
                // so its width is reserved only in that case.
                int vertScrollBarWidth = (this.Items.Count > this.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;
                int newWidth;

                foreach (object s in Items)
                {
                    if (s != null)
                    {
                        newWidth = (int)g.MeasureString(s.ToString().Trim(), font).Width
                                    + vertScrollBarWidth;
                        if (width < newWidth)
                        {
                            width = newWidth;
                        }
                    }
                }

                // 设置下拉列表的宽度
                this.DropDownWidth = width;
            }
            catch
            {
            }
            finally
            {
                // The graphics object is disposed even if measuring throws; the empty catch
                // swallows the error, and DropDownWidth then keeps its previous value.
                if (g != null)
                {
                    g.Dispose();
                }
            }
        }
    }
}
