/*
 * Asks for a row height in a spin box limited to 0 through short.MaxValue, starting at 24; OK
 * raises AfterSetRowHeight with the height as sender, then closes with OK.
 */
using System;
using System.Windows.Forms;

namespace SOLRIFEN.Print.DialogControl
{
	/// <summary>
	/// 设置行高：确定时以新行高（short）作为 sender 引发 AfterSetRowHeight
	/// </summary>
	public class RowHeightForm : Form
	{
		private NumericUpDown numHeight;

		public event EventHandler AfterSetRowHeight;

		public short RowHeight
		{
			get { return (short)numHeight.Value; }
			set { numHeight.Value = value; }
		}

		public RowHeightForm()
		{
			numHeight = DialogLayout.AddNumber(this, "行高", 12, 0, short.MaxValue, 24);
			DialogLayout.AddButtons(this, 48, new EventHandler(btnOk_Click));
			this.Text = "行高";
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (AfterSetRowHeight != null)
			{
				// The sender is a boxed short, so a height of 30 arrives as (short)30.
				AfterSetRowHeight(RowHeight, EventArgs.Empty);
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
