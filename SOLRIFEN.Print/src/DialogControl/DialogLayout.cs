/*
 * Lays out the small dialogs by hand. AddNumber places a caption label and a spin box on one row
 * at a given top. AddButtons adds OK and Cancel on a row below, makes the form a fixed dialog
 * centred on its parent, and sizes the client area from that row's top. The button row's top
 * therefore has to lie below every number row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRIFEN.Print.DialogControl
{
	/// <summary>
	/// 三个小对话框共用的布局：标签 + 数字框，确定/取消按钮
	/// </summary>
	internal static class DialogLayout
	{
		public static NumericUpDown AddNumber(Form form, string caption, int top, int min, int max, int value)
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point(12, top + 3);
			label.Size = new Size(60, 20);

			NumericUpDown num = new NumericUpDown();
			// Minimum and Maximum are set before Value because Value must already lie within the
			// range, and the default maximum of 100 would reject a starting value above it.
			num.Minimum = min;
			num.Maximum = max;
			num.Value = value;
			num.Location = new Point(80, top);
			num.Size = new Size(120, 22);

			form.Controls.Add(label);
			form.Controls.Add(num);
			return num;
		}

		public static void AddButtons(Form form, int top, EventHandler okClick)
		{
			Button btnOk = new Button();
			btnOk.Text = "确定";
			btnOk.Location = new Point(40, top);
			btnOk.Size = new Size(75, 25);
			btnOk.Click += okClick;

			Button btnCancel = new Button();
			btnCancel.Text = "取消";
			btnCancel.Location = new Point(125, top);
			btnCancel.Size = new Size(75, 25);
			// Cancel closes the dialog through its own DialogResult; OK only runs okClick, which
			// has to set DialogResult itself.
			btnCancel.DialogResult = DialogResult.Cancel;

			form.Controls.Add(btnOk);
			form.Controls.Add(btnCancel);
			form.AcceptButton = btnOk;
			form.CancelButton = btnCancel;
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MaximizeBox = false;
			form.MinimizeBox = false;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterParent;
			// The height is the row top plus 25 for the buttons and 12 of margin; a top of 80
			// gives 215×117.
			form.ClientSize = new Size(215, top + 37);
		}
	}
}
