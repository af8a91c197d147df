namespace SOLRIFEN.Print
{
	partial class PrintDataSource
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintDataSource));
			this.tvwDataSource = new System.Windows.Forms.TreeView();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkAuto = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// tvwDataSource
			// 
			resources.ApplyResources(this.tvwDataSource, "tvwDataSource");
			this.tvwDataSource.Name = "tvwDataSource";
			this.tvwDataSource.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwDataSource_AfterSelect);
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// chkAuto
			// 
			resources.ApplyResources(this.chkAuto, "chkAuto");
			this.chkAuto.Checked = true;
			this.chkAuto.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAuto.ForeColor = System.Drawing.Color.Green;
			this.chkAuto.Name = "chkAuto";
			this.chkAuto.UseVisualStyleBackColor = true;
			// 
			// PrintDataSource
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.chkAuto);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.tvwDataSource);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintDataSource";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintDataSource_FormClosing);
			this.Load += new System.EventHandler(this.frmDataSource_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
    }
}
