/*
 * Builds a two-field dialog with DialogLayout; clicking OK copies the row and column spin boxes
 * into RowNum and ColNum and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;

namespace SOLRIFEN.Print.DialogControl
{
	/// <summary>
	/// 定位单元格：输入行号、列号
	/// </summary>
	public class ChangeFocusCellForm : Form
	{
		private NumericUpDown numRow;
		private NumericUpDown numCol;

		public int RowNum { get; set; }
		public int ColNum { get; set; }

		public ChangeFocusCellForm()
		{
			numRow = DialogLayout.AddNumber(this, "行号", 12, 1, 9999, 1);
			numCol = DialogLayout.AddNumber(this, "列号", 44, 1, 999, 1);
			DialogLayout.AddButtons(this, 80, new EventHandler(btnOk_Click));
			this.Text = "定位";
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Values are copied only here, so after Cancel RowNum and ColNum keep their earlier
			// values (0 on a new form).
			RowNum = (int)numRow.Value;
			ColNum = (int)numCol.Value;
			this.DialogResult = DialogResult.OK;
		}
	}
}
