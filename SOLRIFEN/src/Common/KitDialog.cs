/*
 * A borderless dialog built in code: a title bar at the top, a body panel that derived dialogs
 * fill, and a right-to-left row of OK and Cancel buttons at the bottom. Every way of closing goes
 * through Finish, which sets DialogResult: either button, Enter, Escape and the title bar's close.
 * When Cancel is hidden, the title bar's close and Escape report OK instead of Cancel. A one-pixel
 * frame is painted around the edge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOLRIFEN.Progress;

namespace SOLRIFEN.Common
{
    /// <summary>
    /// CMessageBox 和 CInputBox 共用的无边框对话框：标题栏、内容区、确定/取消按钮
    /// </summary>
    public class KitDialog : Form
    {
        internal readonly TitleBar titleBar = new TitleBar();
        internal readonly Panel body = new Panel();
        internal readonly pushButton btnOK = new pushButton();
        internal readonly pushButton btnCancel = new pushButton();
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel();

        internal KitDialog(string okText, string cancelText, bool showCancel)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            // KeyPreview lets the form's OnKeyDown see Enter and Escape even while a child control
            // has focus.
            KeyPreview = true;
            BackColor = Color.White;
            // The one-pixel padding keeps docked children off the edge where OnPaint draws the
            // frame.
            Padding = new Padding(1);
            Font = new Font("微软雅黑", 9F);

            titleBar.Dock = DockStyle.Top;
            titleBar.Height = 30;
            titleBar.Minimized = false;
            titleBar.Maximized = false;
            titleBar.CloseClick += (s, e) => Finish(showCancel ? DialogResult.Cancel : DialogResult.OK);
            // The title bar reports how far the pointer has moved from where it was pressed, and
            // the form moves by that amount.
            titleBar.WidgetMove += (s, e) => Location = new Point(Location.X + titleBar.PositionOffset.X, Location.Y + titleBar.PositionOffset.Y);

            body.Dock = DockStyle.Fill;
            body.Padding = new Padding(20, 16, 20, 8);

            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 48;
            // In a right-to-left flow the first control added sits at the right edge, so Cancel is
            // rightmost with OK to its left.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Padding = new Padding(10, 8, 10, 8);
            SetupButton(btnCancel, "btnCancel", cancelText, pushButton.ButtonType.SubButton, DialogResult.Cancel);
            SetupButton(btnOK, "btnOK", okText, pushButton.ButtonType.MainButton, DialogResult.OK);
            btnCancel.Visible = showCancel;
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);

            // Docking runs from the last-added control, so the title bar takes the top, the
            // buttons take the bottom, and the body fills what is left.
            Controls.Add(body);
            Controls.Add(buttons);
            Controls.Add(titleBar);
        }

        private void SetupButton(pushButton button, string name, string text, pushButton.ButtonType type, DialogResult result)
        {
            button.Name = name;
            button.Type = type;
            button.ButtonText = text;
            button.Size = new Size(80, 30);
            button.Padding_Padding = new Padding(0);
            button.Margin = new Padding(8, 0, 0, 0);
            // Each lambda captures its own result, OK or Cancel.
            button.Click += (s, e) => Finish(result);
        }

        internal void Finish(DialogResult result)
        {
            DialogResult = result;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                // Enter always reports OK, whichever control has focus.
                Finish(DialogResult.OK);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Finish(btnCancel.Visible ? DialogResult.Cancel : DialogResult.OK);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The window has no system border, so a one-pixel frame is drawn in the padding.
            using (Pen pen = new Pen(Color.FromArgb(217, 217, 217)))
            {
                // Width-1 and Height-1 keep the right and bottom edges of the frame inside the
                // window.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
