namespace eZReportor
{
    partial class frmOtherSettings
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOtherSettings));
            this.gbOther = new System.Windows.Forms.GroupBox();
            this.panel_bkGroup = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_bkGroup = new System.Windows.Forms.TableLayoutPanel();
            this.MergingDataPanel = new System.Windows.Forms.Panel();
            this.SortFieldPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_checkBtGroup = new System.Windows.Forms.TableLayoutPanel();
            this.panel_SubCount = new System.Windows.Forms.Panel();
            this.ckbSubCount = new SOLRIFEN.Common.CCheckBox();
            this.panel_AllCount = new System.Windows.Forms.Panel();
            this.ckbAllCount = new SOLRIFEN.Common.CCheckBox();
            this.label_SubCount = new System.Windows.Forms.Label();
            this.label_MergeData = new System.Windows.Forms.Label();
            this.lable_Sort = new System.Windows.Forms.Label();
            this.gbOther.SuspendLayout();
            this.panel_bkGroup.SuspendLayout();
            this.tableLayoutPanel_bkGroup.SuspendLayout();
            this.tableLayoutPanel_checkBtGroup.SuspendLayout();
            this.panel_SubCount.SuspendLayout();
            this.panel_AllCount.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.panel_bkGroup);
            this.gbOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOther.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gbOther.Location = new System.Drawing.Point(16, 16);
            this.gbOther.Margin = new System.Windows.Forms.Padding(0);
            this.gbOther.Name = "gbOther";
            this.gbOther.Padding = new System.Windows.Forms.Padding(16);
            this.gbOther.Size = new System.Drawing.Size(648, 562);
            this.gbOther.TabIndex = 1;
            this.gbOther.TabStop = false;
            this.gbOther.Text = "其它设置";
            this.gbOther.Visible = false;
            // 
            // panel_bkGroup
            // 
            this.panel_bkGroup.Controls.Add(this.tableLayoutPanel_bkGroup);
            this.panel_bkGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_bkGroup.Location = new System.Drawing.Point(16, 34);
            this.panel_bkGroup.Margin = new System.Windows.Forms.Padding(0);
            this.panel_bkGroup.Name = "panel_bkGroup";
            this.panel_bkGroup.Size = new System.Drawing.Size(616, 512);
            this.panel_bkGroup.TabIndex = 2;
            // 
            // tableLayoutPanel_bkGroup
            // 
            this.tableLayoutPanel_bkGroup.ColumnCount = 3;
            this.tableLayoutPanel_bkGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 96F));
            this.tableLayoutPanel_bkGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4F));
            this.tableLayoutPanel_bkGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 364F));
            this.tableLayoutPanel_bkGroup.Controls.Add(this.MergingDataPanel, 0, 1);
            this.tableLayoutPanel_bkGroup.Controls.Add(this.SortFieldPanel, 2, 1);
            this.tableLayoutPanel_bkGroup.Controls.Add(this.tableLayoutPanel_checkBtGroup, 0, 0);
            this.tableLayoutPanel_bkGroup.Controls.Add(this.lable_Sort, 2, 0);
            this.tableLayoutPanel_bkGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_bkGroup.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_bkGroup.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_bkGroup.Name = "tableLayoutPanel_bkGroup";
            this.tableLayoutPanel_bkGroup.RowCount = 2;
            this.tableLayoutPanel_bkGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_bkGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 481F));
            this.tableLayoutPanel_bkGroup.Size = new System.Drawing.Size(616, 512);
            this.tableLayoutPanel_bkGroup.TabIndex = 3;
            // 
            // MergingDataPanel
            // 
            this.MergingDataPanel.AutoScroll = true;
            this.MergingDataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MergingDataPanel.Location = new System.Drawing.Point(0, 31);
            this.MergingDataPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MergingDataPanel.Name = "MergingDataPanel";
            this.MergingDataPanel.Size = new System.Drawing.Size(241, 481);
            this.MergingDataPanel.TabIndex = 2;
            // 
            // SortFieldPanel
            // 
            this.SortFieldPanel.AutoScroll = true;
            this.SortFieldPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SortFieldPanel.Location = new System.Drawing.Point(251, 31);
            this.SortFieldPanel.Margin = new System.Windows.Forms.Padding(0);
            this.SortFieldPanel.Name = "SortFieldPanel";
            this.SortFieldPanel.Size = new System.Drawing.Size(365, 481);
            this.SortFieldPanel.TabIndex = 7;
            // 
            // tableLayoutPanel_checkBtGroup
            // 
            this.tableLayoutPanel_checkBtGroup.ColumnCount = 4;
            this.tableLayoutPanel_checkBtGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_checkBtGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_checkBtGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_checkBtGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_checkBtGroup.Controls.Add(this.panel_SubCount, 0, 0);
            this.tableLayoutPanel_checkBtGroup.Controls.Add(this.panel_AllCount, 2, 0);
            this.tableLayoutPanel_checkBtGroup.Controls.Add(this.label_SubCount, 1, 0);
            this.tableLayoutPanel_checkBtGroup.Controls.Add(this.label_MergeData, 3, 0);
            this.tableLayoutPanel_checkBtGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_checkBtGroup.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_checkBtGroup.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_checkBtGroup.Name = "tableLayoutPanel_checkBtGroup";
            this.tableLayoutPanel_checkBtGroup.RowCount = 1;
            this.tableLayoutPanel_checkBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_checkBtGroup.Size = new System.Drawing.Size(241, 31);
            this.tableLayoutPanel_checkBtGroup.TabIndex = 0;
            // 
            // panel_SubCount
            // 
            this.panel_SubCount.Controls.Add(this.ckbSubCount);
            this.panel_SubCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_SubCount.Location = new System.Drawing.Point(0, 0);
            this.panel_SubCount.Margin = new System.Windows.Forms.Padding(0);
            this.panel_SubCount.Name = "panel_SubCount";
            this.panel_SubCount.Size = new System.Drawing.Size(14, 31);
            this.panel_SubCount.TabIndex = 0;
            // 
            // ckbSubCount
            // 
            this.ckbSubCount.BackColor = System.Drawing.Color.Transparent;
            this.ckbSubCount.CheckButtonSize = new System.Drawing.Size(14, 14);
            this.ckbSubCount.CheckedBitmap = ((System.Drawing.Bitmap)(resources.GetObject("ckbSubCount.CheckedBitmap")));
            this.ckbSubCount.CheckedDisableBitmap = ((System.Drawing.Bitmap)(resources.GetObject("ckbSubCount.CheckedDisableBitmap")));
            this.ckbSubCount.DisabelBitmap = ((System.Drawing.Bitmap)(resources.GetObject("ckbSubCount.DisabelBitmap")));
            this.ckbSubCount.IsChecked = false;
            this.ckbSubCount.IsEnable = true;
            this.ckbSubCount.Location = new System.Drawing.Point(0, 8);
            this.ckbSubCount.Margin = new System.Windows.Forms.Padding(0);
            this.ckbSubCount.Name = "ckbSubCount";
            this.ckbSubCount.NormalBitmap = ((System.Drawing.Bitmap)(resources.GetObject("ckbSubCount.NormalBitmap")));
            this.ckbSubCount.Size = new System.Drawing.Size(14, 14);
            this.ckbSubCount.TabIndex = 0;
            this.ckbSubCount.Text1 = "";
            this.ckbSubCount.TextFontSize = 10;
            this.ckbSubCount.CheckStateChanged += new System.EventHandler(this.ckbSubCount_CheckStateChanged);
            // 
            // panel_AllCount
            // 
            this.panel_AllCount.Controls.Add(this.ckbAllCount);
            this.panel_AllCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_AllCount.Location = new System.Drawing.Point(85, 0);
            this.panel_AllCount.Margin = new System.Windows.Forms.Padding(0);
            this.panel_AllCount.Name = "panel_AllCount";
            this.panel_AllCount.Size = new System.Drawing.Size(14, 31);
            this.panel_AllCount.TabIndex = 1;
            // 
            // ckbAllCount
            // 
            this.ckbAllCount.BackColor = System.Drawing.Color.Transparent;
            this.ckbAllCount.CheckButtonSize = new System.Drawing.Size(14, 14);
            this.ckbAllCount.CheckedBitmap = ((System.Drawing.Bitmap)(resources.GetObject("ckbAllCount.CheckedBitmap")));
            this.ckbAllCount.CheckedDisableBitmap = ((System.Drawing.Bitmap)(resources.GetObject("ckbAllCount.CheckedDisableBitmap")));
            this.ckbAllCount.DisabelBitmap = ((System.Drawing.Bitmap)(resources.GetObject("ckbAllCount.DisabelBitmap")));
            this.ckbAllCount.IsChecked = false;
            this.ckbAllCount.IsEnable = true;
            this.ckbAllCount.Location = new System.Drawing.Point(0, 8);
            this.ckbAllCount.Margin = new System.Windows.Forms.Padding(0);
            this.ckbAllCount.Name = "ckbAllCount";
            this.ckbAllCount.NormalBitmap = ((System.Drawing.Bitmap)(resources.GetObject("ckbAllCount.NormalBitmap")));
            this.ckbAllCount.Size = new System.Drawing.Size(14, 14);
            this.ckbAllCount.TabIndex = 0;
            this.ckbAllCount.Text1 = "";
            this.ckbAllCount.TextFontSize = 10;
            this.ckbAllCount.CheckStateChanged += new System.EventHandler(this.ckbAllCount_CheckStateChanged);
            // 
            // label_SubCount
            // 
            this.label_SubCount.AutoSize = true;
            this.label_SubCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_SubCount.Location = new System.Drawing.Point(17, 0);
            this.label_SubCount.Name = "label_SubCount";
            this.label_SubCount.Size = new System.Drawing.Size(65, 31);
            this.label_SubCount.TabIndex = 2;
            this.label_SubCount.Text = "输出小计";
            this.label_SubCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_MergeData
            // 
            this.label_MergeData.AutoSize = true;
            this.label_MergeData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_MergeData.Location = new System.Drawing.Point(102, 0);
            this.label_MergeData.Name = "label_MergeData";
            this.label_MergeData.Size = new System.Drawing.Size(136, 31);
            this.label_MergeData.TabIndex = 3;
            this.label_MergeData.Text = "合并数据";
            this.label_MergeData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lable_Sort
            // 
            this.lable_Sort.AutoSize = true;
            this.lable_Sort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lable_Sort.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lable_Sort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lable_Sort.Location = new System.Drawing.Point(251, 0);
            this.lable_Sort.Margin = new System.Windows.Forms.Padding(0);
            this.lable_Sort.Name = "lable_Sort";
            this.lable_Sort.Size = new System.Drawing.Size(365, 31);
            this.lable_Sort.TabIndex = 3;
            this.lable_Sort.Text = "排序：";
            this.lable_Sort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmOtherSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(680, 594);
            this.Controls.Add(this.gbOther);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(680, 594);
            this.Name = "frmOtherSettings";
            this.Padding = new System.Windows.Forms.Padding(16);
            this.Text = "frmOtherSetting";
            this.Load += new System.EventHandler(this.frmOtherSettings_Load);
            this.VisibleChanged += new System.EventHandler(this.frmOtherSettings_VisibleChanged);
            this.gbOther.ResumeLayout(false);
            this.panel_bkGroup.ResumeLayout(false);
            this.tableLayoutPanel_bkGroup.ResumeLayout(false);
            this.tableLayoutPanel_bkGroup.PerformLayout();
            this.tableLayoutPanel_checkBtGroup.ResumeLayout(false);
            this.tableLayoutPanel_checkBtGroup.PerformLayout();
            this.panel_SubCount.ResumeLayout(false);
            this.panel_AllCount.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private SOLRIFEN.Common.CCheckBox ckbAllCount;
        private SOLRIFEN.Common.CCheckBox ckbSubCount;
        private System.Windows.Forms.GroupBox gbOther;
        private System.Windows.Forms.Panel SortFieldPanel;
        private System.Windows.Forms.Label lable_Sort;
        private System.Windows.Forms.Panel MergingDataPanel;
        private System.Windows.Forms.Panel panel_bkGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_bkGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_checkBtGroup;
        private System.Windows.Forms.Panel panel_SubCount;
        private System.Windows.Forms.Panel panel_AllCount;
        private System.Windows.Forms.Label label_SubCount;
        private System.Windows.Forms.Label label_MergeData;
    }
}
