/*
 * A KitDialog that shows a system icon beside a message. MessageType chooses the icon and, through
 * the base constructor, whether Cancel is shown; only Question and OKCancel show it. The window
 * size comes from measuring the text, so long messages wrap at about 420 pixels and the dialog
 * grows to fit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRIFEN.Common
{
    /// <summary>
    /// 多语言消息框：按钮文本由调用者给出；Question 和 OKCancel 显示确定和取消，其余只显示确定
    /// </summary>
    public class CMessageBox : KitDialog
    {
        public enum MessageType
        {
            Critical,
            Error,
            Error_OK,
            Information,
            OKCancel,
            Question,
            Warning
        }

        /// <summary>
        /// 标题栏文本
        /// </summary>
        public string TitleBarName
        {
            set { titleBar.Text1 = value; Text = value; }
        }

        public CMessageBox(string text, MessageType type, string okText, string cancelText)
            : base(okText, cancelText, type == MessageType.Question || type == MessageType.OKCancel)
        {
            Icon icon;
            // Critical, Error and Error_OK use the error icon; Information and any other value
            // fall through to the information icon.
            switch (type)
            {
                case MessageType.Critical:
                case MessageType.Error:
                case MessageType.Error_OK:
                    icon = SystemIcons.Error;
                    break;
                case MessageType.Warning:
                    icon = SystemIcons.Warning;
                    break;
                case MessageType.Question:
                case MessageType.OKCancel:
                    icon = SystemIcons.Question;
                    break;
                default:
                    icon = SystemIcons.Information;
                    break;
            }
            PictureBox picture = new PictureBox();
            picture.Image = icon.ToBitmap();
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.Size = new Size(32, 32);
            picture.Dock = DockStyle.Left;

            Label label = new Label();
            label.Name = "labelText";
            label.Text = text;
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(12, 0, 0, 0);
            label.TextAlign = ContentAlignment.MiddleLeft;
            // Docking runs from the last-added control, so the picture takes the left edge first
            // and the Fill label takes the rest.
            body.Controls.Add(label);
            body.Controls.Add(picture);

            // Measured with a 420-pixel width and word breaks; a null text is measured as empty.
            Size textSize = TextRenderer.MeasureText(text ?? "", Font, new Size(420, 0), TextFormatFlags.WordBreak);
            // Text measuring 200×20 gives a width of max(320, 300) = 320 and a height of max(40,
            // 30) + 104 = 144. The 104 is 24 of body padding, 30 for the title bar, 48 for the
            // button row and 2 for the border.
            ClientSize = new Size(Math.Max(320, textSize.Width + 100), Math.Max(40, textSize.Height + 10) + 24 + 30 + 48 + 2);
        }
    }
}
