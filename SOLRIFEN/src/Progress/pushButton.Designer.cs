namespace SOLRIFEN.Progress
{
    partial class pushButton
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
            this.Text = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Text
            // 
            this.Text.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Text.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Text.Location = new System.Drawing.Point(1, 1);
            this.Text.Margin = new System.Windows.Forms.Padding(0);
            this.Text.Name = "Text";
            this.Text.Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.Text.Size = new System.Drawing.Size(69, 54);
            this.Text.TabIndex = 1;
            this.Text.Text = "Text";
            this.Text.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Text.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Text_MouseDown);
            this.Text.MouseEnter += new System.EventHandler(this.Text_MouseEnter);
            this.Text.MouseLeave += new System.EventHandler(this.Text_MouseLeave);
            this.Text.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Text_MouseUp);
            // 
            // pushButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Controls.Add(this.Text);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "pushButton";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(71, 56);
            this.EnabledChanged += new System.EventHandler(this.pushButton_EnabledChanged);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label Text;
    }
}
