namespace eZReportor
{
    partial class FieldControl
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

        private void InitializeComponent()
        {
            this.pushButton_func = new SOLRIFEN.Progress.pushButton();
            this.SuspendLayout();
            // 
            // pushButton_func
            // 
            this.pushButton_func.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.pushButton_func.BkColor = System.Drawing.Color.White;
            this.pushButton_func.Border = new System.Windows.Forms.Padding(1);
            this.pushButton_func.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.pushButton_func.ButtonText = "";
            this.pushButton_func.Disabled = false;
            this.pushButton_func.Enabled1 = true;
            this.pushButton_func.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.pushButton_func.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.pushButton_func.HoveredBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.pushButton_func.HoveredBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.pushButton_func.HoveredImage = global::eZReportor.Properties.Resources.加;
            this.pushButton_func.LabelChecked = false;
            this.pushButton_func.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.pushButton_func.LabelUnChecked = true;
            this.pushButton_func.Location = new System.Drawing.Point(376, 5);
            this.pushButton_func.Margin = new System.Windows.Forms.Padding(0);
            this.pushButton_func.Name = "pushButton_func";
            this.pushButton_func.NormalImage = global::eZReportor.Properties.Resources.加;
            this.pushButton_func.Padding = new System.Windows.Forms.Padding(1);
            this.pushButton_func.Padding_Padding = new System.Windows.Forms.Padding(0);
            this.pushButton_func.PressedBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.pushButton_func.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.pushButton_func.PressedImage = global::eZReportor.Properties.Resources.加;
            this.pushButton_func.Size = new System.Drawing.Size(24, 24);
            this.pushButton_func.TabIndex = 20;
            this.pushButton_func.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            this.pushButton_func.Click += new System.EventHandler(this.pushButton_func_Click);
            // 
            // FieldControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pushButton_func);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MinimumSize = new System.Drawing.Size(0, 32);
            this.Name = "FieldControl";
            this.Size = new System.Drawing.Size(416, 32);
            this.Load += new System.EventHandler(this.SortFieldControl_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private SOLRIFEN.Progress.pushButton pushButton_func;
    }
}
