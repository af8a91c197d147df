/*
 * Lets the user tick which of the caller's columns are shown. The constructor copies the
 * dictionary's keys into a list whose order matches the items of the checked list box. OK writes
 * each item's tick back into the same dictionary object the caller passed, so the caller sees the
 * result without any return value. Cancel leaves the dictionary as it was.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SOLRIFEN.Progress;

namespace eZReportor
{
    /// <summary>
    /// Lists the data columns with a tick for "shown"; OK writes the ticks back into the given
    /// dictionary.
    /// </summary>
    public class frmDisplayFields : Form
    {
        private readonly Dictionary<Column, bool> fields;
        private readonly List<Column> columns;
        private CheckedListBox checkedListBox_fields;
        private pushButton pushButton_ok;
        private pushButton pushButton_cancel;

        public frmDisplayFields(Dictionary<Column, bool> allFields)
        {
            InitializeComponent();
            fields = allFields;
            // The key order is fixed once here; index i of this list and item i of the list box
            // are the same column, which the OK handler depends on.
            columns = new List<Column>(allFields.Keys);
            this.Text = Program.GetString("N188", "显示字段");
            this.pushButton_ok.ButtonText = Program.GetString("N197", "确定");
            this.pushButton_cancel.ButtonText = Program.GetString("N091", "取消");
            foreach (Column column in columns)
            {
                this.checkedListBox_fields.Items.Add(column.Name, allFields[column]);
            }
        }

        private void pushButton_ok_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < columns.Count; i++)
            {
                fields[columns[i]] = checkedListBox_fields.GetItemChecked(i);
            }
            this.DialogResult = DialogResult.OK;
        }

        private void pushButton_cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.checkedListBox_fields = new CheckedListBox();
            this.pushButton_ok = new pushButton();
            this.pushButton_cancel = new pushButton();
            this.SuspendLayout();
            //
            // checkedListBox_fields
            //
            this.checkedListBox_fields.CheckOnClick = true;
            this.checkedListBox_fields.Location = new Point(12, 12);
            this.checkedListBox_fields.Size = new Size(296, 320);
            this.checkedListBox_fields.Name = "checkedListBox_fields";
            //
            // pushButton_ok
            //
            this.pushButton_ok.Type = pushButton.ButtonType.MainButton;
            this.pushButton_ok.Location = new Point(132, 344);
            this.pushButton_ok.Size = new Size(80, 32);
            this.pushButton_ok.Name = "pushButton_ok";
            this.pushButton_ok.Click += new System.EventHandler(this.pushButton_ok_Click);
            //
            // pushButton_cancel
            //
            this.pushButton_cancel.Type = pushButton.ButtonType.SubButton;
            this.pushButton_cancel.Location = new Point(228, 344);
            this.pushButton_cancel.Size = new Size(80, 32);
            this.pushButton_cancel.Name = "pushButton_cancel";
            this.pushButton_cancel.Click += new System.EventHandler(this.pushButton_cancel_Click);
            //
            // frmDisplayFields
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(320, 384);
            this.Controls.Add(this.checkedListBox_fields);
            this.Controls.Add(this.pushButton_ok);
            this.Controls.Add(this.pushButton_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmDisplayFields";
            this.ResumeLayout(false);
        }
    }
}
