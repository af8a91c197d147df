using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SOLRIFEN.Progress;

namespace eZReportor
{
    /// <summary>
    /// Lists the saved split rules with a tick each; OK returns the ticked names in CheckedText.
    /// </summary>
    public class frmDeleteRule : Form
    {
        private CheckedListBox checkedListBox_rules;
        private Label label_rules;
        private pushButton pushButton_ok;
        private pushButton pushButton_cancel;

        public frmDeleteRule(List<string> ruleNames, string title, string label)
        {
            InitializeComponent();
            this.Text = title;
            this.label_rules.Text = label;
            this.pushButton_ok.ButtonText = Program.GetString("N197", "确定");
            this.pushButton_cancel.ButtonText = Program.GetString("N091", "取消");
            // Duplicate names show up as separate rows.
            foreach (string ruleName in ruleNames)
            {
                this.checkedListBox_rules.Items.Add(ruleName);
            }
        }

        /// <summary>
        /// The names ticked for deletion.
        /// </summary>
        public IEnumerable<string> CheckedText
        {
            // Items were added as strings, so ToString gives back the rule names in list order.
            // ToList takes the ticks as they stand when read, and gives an empty list when nothing
            // is ticked.
            get { return checkedListBox_rules.CheckedItems.Cast<object>().Select(item => item.ToString()).ToList(); }
        }

        private void pushButton_ok_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog, which then returns OK.
            this.DialogResult = DialogResult.OK;
        }

        private void pushButton_cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.label_rules = new Label();
            this.checkedListBox_rules = new CheckedListBox();
            this.pushButton_ok = new pushButton();
            this.pushButton_cancel = new pushButton();
            this.SuspendLayout();
            //
            // label_rules
            //
            this.label_rules.Location = new Point(12, 9);
            this.label_rules.Size = new Size(296, 20);
            this.label_rules.Name = "label_rules";
            //
            // checkedListBox_rules
            //
            this.checkedListBox_rules.CheckOnClick = true;
            this.checkedListBox_rules.Location = new Point(12, 32);
            this.checkedListBox_rules.Size = new Size(296, 180);
            this.checkedListBox_rules.Name = "checkedListBox_rules";
            //
            // pushButton_ok
            //
            this.pushButton_ok.Type = pushButton.ButtonType.MainButton;
            this.pushButton_ok.Location = new Point(132, 224);
            this.pushButton_ok.Size = new Size(80, 28);
            this.pushButton_ok.Padding_Padding = new Padding(0);
            this.pushButton_ok.Name = "pushButton_ok";
            this.pushButton_ok.Click += new System.EventHandler(this.pushButton_ok_Click);
            //
            // pushButton_cancel
            //
            this.pushButton_cancel.Type = pushButton.ButtonType.SubButton;
            this.pushButton_cancel.Location = new Point(228, 224);
            this.pushButton_cancel.Size = new Size(80, 28);
            this.pushButton_cancel.Padding_Padding = new Padding(0);
            this.pushButton_cancel.Name = "pushButton_cancel";
            this.pushButton_cancel.Click += new System.EventHandler(this.pushButton_cancel_Click);
            //
            // frmDeleteRule
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(320, 264);
            this.Controls.Add(this.label_rules);
            this.Controls.Add(this.checkedListBox_rules);
            this.Controls.Add(this.pushButton_ok);
            this.Controls.Add(this.pushButton_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmDeleteRule";
            this.ResumeLayout(false);
        }
    }
}
