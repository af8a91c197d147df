using System;
namespace eZReportor
{
    partial class frmConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfig));
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnPre = new SOLRIFEN.Progress.pushButton();
            this.btnNext = new SOLRIFEN.Progress.pushButton();
            this.btnSave = new SOLRIFEN.Progress.pushButton();
            this.btnDisplayData = new SOLRIFEN.Progress.pushButton();
            this.btnCancel = new SOLRIFEN.Progress.pushButton();
            this.titleBar1 = new SOLRIFEN.Common.TitleBar();
            this.panel_bkGroup = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.titleBar1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel_bkGroup, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnPre, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnNext, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnSave, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnDisplayData, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 9, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnPre
            // 
            this.btnPre.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnPre.BkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnPre.Border = new System.Windows.Forms.Padding(1);
            this.btnPre.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnPre.ButtonText = "上一步";
            this.btnPre.Disabled = false;
            resources.ApplyResources(this.btnPre, "btnPre");
            this.btnPre.Enabled1 = true;
            this.btnPre.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnPre.HoveredBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnPre.HoveredBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnPre.HoveredImage = null;
            this.btnPre.LabelChecked = false;
            this.btnPre.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPre.LabelUnChecked = true;
            this.btnPre.Name = "btnPre";
            this.btnPre.NormalImage = null;
            this.btnPre.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnPre.PressedBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnPre.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnPre.PressedImage = null;
            this.btnPre.Type = SOLRIFEN.Progress.pushButton.ButtonType.SubButton;
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnNext.BkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnNext.Border = new System.Windows.Forms.Padding(1);
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnNext.ButtonText = "下一步";
            this.btnNext.Disabled = false;
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Enabled1 = true;
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnNext.HoveredBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnNext.HoveredBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnNext.HoveredImage = null;
            this.btnNext.LabelChecked = false;
            this.btnNext.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnNext.LabelUnChecked = true;
            this.btnNext.Name = "btnNext";
            this.btnNext.NormalImage = null;
            this.btnNext.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnNext.PressedBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnNext.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnNext.PressedImage = null;
            this.btnNext.Type = SOLRIFEN.Progress.pushButton.ButtonType.SubButton;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnSave.BkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnSave.Border = new System.Windows.Forms.Padding(1);
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnSave.ButtonText = "保存";
            this.btnSave.Disabled = false;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Enabled1 = true;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSave.HoveredBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnSave.HoveredBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnSave.HoveredImage = null;
            this.btnSave.LabelChecked = false;
            this.btnSave.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSave.LabelUnChecked = true;
            this.btnSave.Name = "btnSave";
            this.btnSave.NormalImage = null;
            this.btnSave.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnSave.PressedBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnSave.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnSave.PressedImage = null;
            this.btnSave.Type = SOLRIFEN.Progress.pushButton.ButtonType.MainButton;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDisplayData
            // 
            this.btnDisplayData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnDisplayData.BkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnDisplayData.Border = new System.Windows.Forms.Padding(1);
            this.btnDisplayData.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnDisplayData.ButtonText = "显示数据";
            this.btnDisplayData.Disabled = false;
            resources.ApplyResources(this.btnDisplayData, "btnDisplayData");
            this.btnDisplayData.Enabled1 = true;
            this.btnDisplayData.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDisplayData.HoveredBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnDisplayData.HoveredBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnDisplayData.HoveredImage = null;
            this.btnDisplayData.LabelChecked = false;
            this.btnDisplayData.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDisplayData.LabelUnChecked = true;
            this.btnDisplayData.Name = "btnDisplayData";
            this.btnDisplayData.NormalImage = null;
            this.btnDisplayData.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnDisplayData.PressedBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnDisplayData.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnDisplayData.PressedImage = null;
            this.btnDisplayData.Type = SOLRIFEN.Progress.pushButton.ButtonType.MainButton;
            this.btnDisplayData.Click += new System.EventHandler(this.btnDisplayData_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnCancel.BkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnCancel.Border = new System.Windows.Forms.Padding(1);
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.Disabled = false;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Enabled1 = true;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnCancel.HoveredBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnCancel.HoveredBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnCancel.HoveredImage = null;
            this.btnCancel.LabelChecked = false;
            this.btnCancel.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnCancel.LabelUnChecked = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = null;
            this.btnCancel.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnCancel.PressedBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnCancel.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnCancel.PressedImage = null;
            this.btnCancel.Type = SOLRIFEN.Progress.pushButton.ButtonType.SubButton;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // titleBar1
            // 
            this.titleBar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.titleBar1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.titleBar1.Close = true;
            resources.ApplyResources(this.titleBar1, "titleBar1");
            this.titleBar1.Maximized = false;
            this.titleBar1.Minimized = false;
            this.titleBar1.Name = "titleBar1";
            this.titleBar1.Text1 = "配置";
            this.titleBar1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.titleBar1.TextFontSize = 10;
            this.titleBar1.CloseClick += new System.EventHandler(this.titleBar1_CloseClick);
            this.titleBar1.WidgetMove += new System.EventHandler(this.titleBar1_WidgetMove);
            // 
            // panel_bkGroup
            // 
            resources.ApplyResources(this.panel_bkGroup, "panel_bkGroup");
            this.panel_bkGroup.Name = "panel_bkGroup";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // frmConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfig";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConfig_FormClosing);
            this.Load += new System.EventHandler(this.frmConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private SOLRIFEN.Progress.pushButton btnNext;
        private SOLRIFEN.Progress.pushButton btnSave;
        private SOLRIFEN.Progress.pushButton btnDisplayData;
        private SOLRIFEN.Common.TitleBar titleBar1;
        private System.Windows.Forms.Panel panel_bkGroup;
        private System.Windows.Forms.Panel panel1;
        private SOLRIFEN.Progress.pushButton btnCancel;
        private SOLRIFEN.Progress.pushButton btnPre;
    }
}
