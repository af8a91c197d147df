namespace eZReportor
{
    partial class frmDisplayData
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisplayData));
            this.grid1 = new FlexCell.Grid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDisplayFields = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopyData = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel_bkGroup = new System.Windows.Forms.TableLayoutPanel();
            this.titleBar1 = new SOLRIFEN.Common.TitleBar();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnFirst = new SOLRIFEN.Progress.pushButton();
            this.btnPrevious = new SOLRIFEN.Progress.pushButton();
            this.btnNext = new SOLRIFEN.Progress.pushButton();
            this.btnLast = new SOLRIFEN.Progress.pushButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.contextMenuStrip1.SuspendLayout();
            this.tableLayoutPanel_bkGroup.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.BackColorBkg = System.Drawing.Color.White;
            this.grid1.BackColorFixed = System.Drawing.Color.WhiteSmoke;
            this.grid1.BackColorFixedSel = System.Drawing.Color.WhiteSmoke;
            this.grid1.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.grid1.BorderStyle = FlexCell.BorderStyleEnum.FixedSingle;
            this.grid1.CellBorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.grid1.CellBorderColorFixed = System.Drawing.Color.FromArgb(217, 217, 217);
            this.grid1.CheckedImage = null;
            this.grid1.DefaultFont = new System.Drawing.Font("微软雅黑", 9F);
            this.grid1.DefaultRowHeight = ((short)(24));
            resources.ApplyResources(this.grid1, "grid1");
            this.grid1.FrozenRows = 1;
            this.grid1.GridColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.grid1.MultiSelect = false;
            this.grid1.Name = "grid1";
            this.grid1.SelectionMode = FlexCell.SelectionModeEnum.ByCell;
            this.grid1.TopRow = 2;
            this.grid1.UncheckedImage = null;
            this.grid1.KeyUp += new FlexCell.Grid.KeyUpEventHandler(this.grid1_KeyUp);
            this.grid1.GetCellText += new FlexCell.Grid.GetCellTextEventHandler(this.grid1_GetCellText);
            ((System.Windows.Forms.Control)this.grid1).MouseClick += new System.Windows.Forms.MouseEventHandler(this.grid1_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = System.Drawing.Color.White;
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDisplayFields,
            this.tsmiCopyData});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // tsmiDisplayFields
            // 
            this.tsmiDisplayFields.BackColor = System.Drawing.Color.White;
            this.tsmiDisplayFields.Name = "tsmiDisplayFields";
            resources.ApplyResources(this.tsmiDisplayFields, "tsmiDisplayFields");
            this.tsmiDisplayFields.Click += new System.EventHandler(this.tsmiDisplayFields_Click);
            // 
            // tsmiCopyData
            // 
            this.tsmiCopyData.BackColor = System.Drawing.Color.White;
            this.tsmiCopyData.Name = "tsmiCopyData";
            resources.ApplyResources(this.tsmiCopyData, "tsmiCopyData");
            this.tsmiCopyData.Click += new System.EventHandler(this.tsmiCopyData_Click);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyUp);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tableLayoutPanel_bkGroup
            // 
            this.tableLayoutPanel_bkGroup.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanel_bkGroup, "tableLayoutPanel_bkGroup");
            this.tableLayoutPanel_bkGroup.Controls.Add(this.titleBar1, 0, 0);
            this.tableLayoutPanel_bkGroup.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel_bkGroup.Controls.Add(this.grid1, 0, 1);
            this.tableLayoutPanel_bkGroup.Name = "tableLayoutPanel_bkGroup";
            this.tableLayoutPanel_bkGroup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel_bkGroup_MouseMove);
            // 
            // titleBar1
            // 
            this.titleBar1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.titleBar1.BackgroundColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.titleBar1.Close = true;
            resources.ApplyResources(this.titleBar1, "titleBar1");
            this.titleBar1.Maximized = false;
            this.titleBar1.Minimized = false;
            this.titleBar1.Name = "titleBar1";
            this.titleBar1.Text1 = "显示数据";
            this.titleBar1.TextColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.titleBar1.TextFontSize = 10;
            this.titleBar1.CloseClick += new System.EventHandler(this.titleBar1_CloseClick);
            this.titleBar1.WidgetMove += new System.EventHandler(this.titleBar1_WidgetMove);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.textBox1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnFirst, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnPrevious, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnNext, 9, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnLast, 11, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnFirst
            // 
            resources.ApplyResources(this.btnFirst, "btnFirst");
            this.btnFirst.BackColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.btnFirst.BkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnFirst.Border = new System.Windows.Forms.Padding(1);
            this.btnFirst.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnFirst.ButtonText = "第一页";
            this.btnFirst.Disabled = false;
            this.btnFirst.Enabled1 = true;
            this.btnFirst.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFirst.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnFirst.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnFirst.HoveredImage = null;
            this.btnFirst.LabelChecked = false;
            this.btnFirst.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnFirst.LabelUnChecked = true;
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.NormalImage = null;
            this.btnFirst.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnFirst.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnFirst.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnFirst.PressedImage = null;
            this.btnFirst.Type = SOLRIFEN.Progress.pushButton.ButtonType.MainButton;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnPrevious
            // 
            resources.ApplyResources(this.btnPrevious, "btnPrevious");
            this.btnPrevious.BackColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.btnPrevious.BkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnPrevious.Border = new System.Windows.Forms.Padding(1);
            this.btnPrevious.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnPrevious.ButtonText = "上一页";
            this.btnPrevious.Disabled = false;
            this.btnPrevious.Enabled1 = true;
            this.btnPrevious.ForeColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.btnPrevious.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnPrevious.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnPrevious.HoveredImage = null;
            this.btnPrevious.LabelChecked = false;
            this.btnPrevious.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPrevious.LabelUnChecked = true;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.NormalImage = null;
            this.btnPrevious.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnPrevious.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnPrevious.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnPrevious.PressedImage = null;
            this.btnPrevious.Type = SOLRIFEN.Progress.pushButton.ButtonType.SubButton;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.btnNext.BkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnNext.Border = new System.Windows.Forms.Padding(1);
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnNext.ButtonText = "下一页";
            this.btnNext.Disabled = false;
            this.btnNext.Enabled1 = true;
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.btnNext.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnNext.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnNext.HoveredImage = null;
            this.btnNext.LabelChecked = false;
            this.btnNext.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnNext.LabelUnChecked = true;
            this.btnNext.Name = "btnNext";
            this.btnNext.NormalImage = null;
            this.btnNext.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnNext.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnNext.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnNext.PressedImage = null;
            this.btnNext.Type = SOLRIFEN.Progress.pushButton.ButtonType.SubButton;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.BackColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.btnLast.BkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLast.Border = new System.Windows.Forms.Padding(1);
            this.btnLast.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnLast.ButtonText = "最后页";
            this.btnLast.Disabled = false;
            this.btnLast.Enabled1 = true;
            resources.ApplyResources(this.btnLast, "btnLast");
            this.btnLast.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLast.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLast.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLast.HoveredImage = null;
            this.btnLast.LabelChecked = false;
            this.btnLast.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnLast.LabelUnChecked = true;
            this.btnLast.Name = "btnLast";
            this.btnLast.NormalImage = null;
            this.btnLast.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnLast.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLast.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLast.PressedImage = null;
            this.btnLast.Type = SOLRIFEN.Progress.pushButton.ButtonType.MainButton;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.tableLayoutPanel_bkGroup);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // frmDisplayData
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmDisplayData";
            this.Load += new System.EventHandler(this.frmDisplayData_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmDisplayData_MouseMove);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanel_bkGroup.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal FlexCell.Grid grid1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiDisplayFields;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyData;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_bkGroup;
        private SOLRIFEN.Common.TitleBar titleBar1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private SOLRIFEN.Progress.pushButton btnFirst;
        private SOLRIFEN.Progress.pushButton btnPrevious;
        private SOLRIFEN.Progress.pushButton btnNext;
        private SOLRIFEN.Progress.pushButton btnLast;
        private System.Windows.Forms.Panel panel1;
    }
}
