namespace SOLRIFEN.Common
{
    partial class SearchButton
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Button_up = new System.Windows.Forms.Panel();
            this.pushButton_up = new System.Windows.Forms.PictureBox();
            this.panel_Button_down = new System.Windows.Forms.Panel();
            this.pushButton_down = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pushButton_find = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cTextBox = new SOLRIFEN.Common.CTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel_Button_up.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pushButton_up)).BeginInit();
            this.panel_Button_down.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pushButton_down)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pushButton_find)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 95.09658F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4.903418F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(590, 24);
            this.tableLayoutPanel1.TabIndex = 0;
            this.tableLayoutPanel1.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanel1_CellPaint);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.panel_Button_up, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel_Button_down, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(571, 1);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(9, 1, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(18, 22);
            this.tableLayoutPanel2.TabIndex = 0;
            this.tableLayoutPanel2.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanel2_CellPaint);
            // 
            // panel_Button_up
            // 
            this.panel_Button_up.Controls.Add(this.pushButton_up);
            this.panel_Button_up.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Button_up.Location = new System.Drawing.Point(1, 1);
            this.panel_Button_up.Margin = new System.Windows.Forms.Padding(1);
            this.panel_Button_up.Name = "panel_Button_up";
            this.panel_Button_up.Padding = new System.Windows.Forms.Padding(4, 0, 4, 1);
            this.panel_Button_up.Size = new System.Drawing.Size(16, 9);
            this.panel_Button_up.TabIndex = 4;
            // 
            // pushButton_up
            // 
            this.pushButton_up.BackColor = System.Drawing.Color.Transparent;
            this.pushButton_up.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pushButton_up.Image = global::SOLRIFEN.Common.Properties.Resources._7_1图标_16__上加;
            this.pushButton_up.Location = new System.Drawing.Point(4, 0);
            this.pushButton_up.Margin = new System.Windows.Forms.Padding(0);
            this.pushButton_up.Name = "pushButton_up";
            this.pushButton_up.Size = new System.Drawing.Size(8, 8);
            this.pushButton_up.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pushButton_up.TabIndex = 2;
            this.pushButton_up.TabStop = false;
            this.pushButton_up.Click += new System.EventHandler(this.pushButton_up_Click);
            this.pushButton_up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pushButton_up_MouseDown);
            this.pushButton_up.MouseEnter += new System.EventHandler(this.pushButton_up_MouseEnter);
            this.pushButton_up.MouseLeave += new System.EventHandler(this.pushButton_up_MouseLeave);
            this.pushButton_up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pushButton_up_MouseUp);
            // 
            // panel_Button_down
            // 
            this.panel_Button_down.Controls.Add(this.pushButton_down);
            this.panel_Button_down.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Button_down.Location = new System.Drawing.Point(1, 12);
            this.panel_Button_down.Margin = new System.Windows.Forms.Padding(1);
            this.panel_Button_down.Name = "panel_Button_down";
            this.panel_Button_down.Padding = new System.Windows.Forms.Padding(4, 0, 4, 1);
            this.panel_Button_down.Size = new System.Drawing.Size(16, 9);
            this.panel_Button_down.TabIndex = 5;
            // 
            // pushButton_down
            // 
            this.pushButton_down.BackColor = System.Drawing.Color.Transparent;
            this.pushButton_down.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pushButton_down.Image = global::SOLRIFEN.Common.Properties.Resources._7_1图标_16__下减;
            this.pushButton_down.Location = new System.Drawing.Point(4, 0);
            this.pushButton_down.Margin = new System.Windows.Forms.Padding(0);
            this.pushButton_down.Name = "pushButton_down";
            this.pushButton_down.Size = new System.Drawing.Size(8, 8);
            this.pushButton_down.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pushButton_down.TabIndex = 3;
            this.pushButton_down.TabStop = false;
            this.pushButton_down.Click += new System.EventHandler(this.pushButton_down_Click);
            this.pushButton_down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pushButton_down_MouseDown);
            this.pushButton_down.MouseEnter += new System.EventHandler(this.pushButton_down_MouseEnter);
            this.pushButton_down.MouseLeave += new System.EventHandler(this.pushButton_down_MouseLeave);
            this.pushButton_down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pushButton_down_MouseUp);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pushButton_find);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(1);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(28, 22);
            this.panel1.TabIndex = 3;
            // 
            // pushButton_find
            // 
            this.pushButton_find.BackColor = System.Drawing.Color.Transparent;
            this.pushButton_find.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pushButton_find.Image = global::SOLRIFEN.Common.Properties.Resources.find;
            this.pushButton_find.Location = new System.Drawing.Point(3, 3);
            this.pushButton_find.Margin = new System.Windows.Forms.Padding(0);
            this.pushButton_find.Name = "pushButton_find";
            this.pushButton_find.Size = new System.Drawing.Size(22, 16);
            this.pushButton_find.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pushButton_find.TabIndex = 3;
            this.pushButton_find.TabStop = false;
            this.pushButton_find.Click += new System.EventHandler(this.pushButton_find_Click);
            this.pushButton_find.MouseEnter += new System.EventHandler(this.pushButton_find_MouseEnter);
            this.pushButton_find.MouseLeave += new System.EventHandler(this.pushButton_find_MouseLeave);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.cTextBox, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(31, 1);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.58242F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 82.41758F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(530, 22);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // cTextBox
            // 
            this.cTextBox.BackGroundText = "检索";
            this.cTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTextBox.ForeColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.cTextBox.Location = new System.Drawing.Point(0, 4);
            this.cTextBox.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.cTextBox.Name = "cTextBox";
            this.cTextBox.Size = new System.Drawing.Size(530, 14);
            this.cTextBox.TabIndex = 2;
            this.cTextBox.Text = " ";
            this.cTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cTextBox_KeyDown);
            // 
            // SearchButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(590, 24);
            this.Name = "SearchButton";
            this.Size = new System.Drawing.Size(590, 24);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel_Button_up.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pushButton_up)).EndInit();
            this.panel_Button_down.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pushButton_down)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pushButton_find)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CTextBox cTextBox;
        private System.Windows.Forms.PictureBox pushButton_find;
        private System.Windows.Forms.PictureBox pushButton_up;
        private System.Windows.Forms.PictureBox pushButton_down;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel_Button_up;
        private System.Windows.Forms.Panel panel_Button_down;
    }
}
