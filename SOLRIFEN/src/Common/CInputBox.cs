/*
 * A KitDialog with one label and one text box in its body panel and Cancel shown; the caller reads
 * EditText after the dialog closes. The two-argument constructor uses the zh-CN captions when
 * Common.strLanguage is "zh-CN" and the English ones for any other value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRIFEN.Common
{
    /// <summary>
    /// 多语言输入框：一个标签和一个文本框，确定/取消
    /// </summary>
    public class CInputBox : KitDialog
    {
        private readonly Label label = new Label();
        private readonly TextBox textBox = new TextBox();

        /// <summary>
        /// 用户输入的文本
        /// </summary>
        public string EditText
        {
            get { return textBox.Text; }
        }

        public string LabelText
        {
            set { label.Text = value; }
        }

        public string TitleText
        {
            // Sets both the drawn title bar and Form.Text.
            set { titleBar.Text1 = value; Text = value; }
        }

        public CInputBox(string title, string label)
            : this(title, label, Common.strLanguage == "zh-CN" ? "确定" : "OK", Common.strLanguage == "zh-CN" ? "取消" : "Cancel")
        {
        }

        public CInputBox(string title, string label, string okText, string cancelText)
            : base(okText, cancelText, true)
        {
            TitleText = title;
            LabelText = label;
            // The parameter label hides the field, so the field is reached through this.label.
            this.label.AutoSize = true;
            this.label.Location = new Point(20, 22);
            textBox.Name = "textBox";
            textBox.Location = new Point(110, 18);
            textBox.Width = 220;
            body.Controls.Add(this.label);
            body.Controls.Add(textBox);
            // 30 for the title bar, 64 for the body, 48 for the button row and 2 for the one-pixel
            // padding on each side gives 360×144.
            ClientSize = new Size(360, 30 + 64 + 48 + 2);
            // Focus is given once the form is shown, so typing goes straight into the text box.
            Shown += (s, e) => textBox.Focus();
        }
    }
}
