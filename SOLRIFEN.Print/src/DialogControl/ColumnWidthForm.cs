/*
 * Asks for a column width in a spin box limited to 0 through short.MaxValue, so the short cast
 * always fits; OK raises AfterSetColumnWidth with the width as sender, then closes with OK.
 */
using System;
using System.Windows.Forms;

namespace SOLRIFEN.Print.DialogControl
{
	/// <summary>
	/// 设置列宽：确定时以新列宽（short）作为 sender 引发 AfterSetColumnWidth
	/// </summary>
	public class ColumnWidthForm : Form
	{
		private NumericUpDown numWidth;

		public event EventHandler AfterSetColumnWidth;

		public short ColumnWidth
		{
			get { return (short)numWidth.Value; }
			// NumericUpDown throws ArgumentOutOfRangeException for a value below its minimum, so a
			// negative width is rejected.
			set { numWidth.Value = value; }
		}

		public ColumnWidthForm()
		{
			numWidth = DialogLayout.AddNumber(this, "列宽", 12, 0, short.MaxValue, 70);
			DialogLayout.AddButtons(this, 48, new EventHandler(btnOk_Click));
			this.Text = "列宽";
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (AfterSetColumnWidth != null)
			{
				// Handlers unbox sender as short; a width of 120 arrives as (short)120.
				AfterSetColumnWidth(ColumnWidth, EventArgs.Empty);
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
