namespace eZReportor
{
    partial class frmSelectionGroupField
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbGroupFields;
        private FlexCell.Grid gridDisplay;
        private System.Windows.Forms.Label label_DisplayField;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_bkGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_fieldGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_moveBtGroup;
        private System.Windows.Forms.Panel panel_fieldGroup;
        private System.Windows.Forms.Panel panel_bkGroup;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel panel_SelectedFiledConfigGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_SelectedFiledConfigGroup;
        private FlexCell.Grid gridGroup;
        private System.Windows.Forms.Label label_GroupField;
        private SOLRIFEN.Progress.pushButton btnLUp;
        private SOLRIFEN.Progress.pushButton btnLDown;
        private SOLRIFEN.Progress.pushButton btnAdd;
        private SOLRIFEN.Progress.pushButton btnDel;
        private SOLRIFEN.Progress.pushButton btnRUp;
        private SOLRIFEN.Progress.pushButton btnRDown;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectionGroupField));
            this.gbGroupFields = new System.Windows.Forms.GroupBox();
            this.panel_bkGroup = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_bkGroup = new System.Windows.Forms.TableLayoutPanel();
            this.panel_SelectedFiledConfigGroup = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_SelectedFiledConfigGroup = new System.Windows.Forms.TableLayoutPanel();
            this.gridGroup = new FlexCell.Grid();
            this.label_GroupField = new System.Windows.Forms.Label();
            this.panel_fieldGroup = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_fieldGroup = new System.Windows.Forms.TableLayoutPanel();
            this.label_DisplayField = new System.Windows.Forms.Label();
            this.gridDisplay = new FlexCell.Grid();
            this.tableLayoutPanel_moveBtGroup = new System.Windows.Forms.TableLayoutPanel();
            this.btnLUp = new SOLRIFEN.Progress.pushButton();
            this.btnLDown = new SOLRIFEN.Progress.pushButton();
            this.btnAdd = new SOLRIFEN.Progress.pushButton();
            this.btnDel = new SOLRIFEN.Progress.pushButton();
            this.btnRUp = new SOLRIFEN.Progress.pushButton();
            this.btnRDown = new SOLRIFEN.Progress.pushButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.gbGroupFields.SuspendLayout();
            this.panel_bkGroup.SuspendLayout();
            this.tableLayoutPanel_bkGroup.SuspendLayout();
            this.panel_SelectedFiledConfigGroup.SuspendLayout();
            this.tableLayoutPanel_SelectedFiledConfigGroup.SuspendLayout();
            this.panel_fieldGroup.SuspendLayout();
            this.tableLayoutPanel_fieldGroup.SuspendLayout();
            this.tableLayoutPanel_moveBtGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbGroupFields
            // 
            this.gbGroupFields.Controls.Add(this.panel_bkGroup);
            this.gbGroupFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGroupFields.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gbGroupFields.Location = new System.Drawing.Point(16, 16);
            this.gbGroupFields.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbGroupFields.Name = "gbGroupFields";
            this.gbGroupFields.Padding = new System.Windows.Forms.Padding(16, 16, 16, 1);
            this.gbGroupFields.Size = new System.Drawing.Size(648, 562);
            this.gbGroupFields.TabIndex = 1;
            this.gbGroupFields.TabStop = false;
            this.gbGroupFields.Text = "选择分组字段";
            this.gbGroupFields.Visible = false;
            // 
            // panel_bkGroup
            // 
            this.panel_bkGroup.Controls.Add(this.tableLayoutPanel_bkGroup);
            this.panel_bkGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_bkGroup.Location = new System.Drawing.Point(16, 34);
            this.panel_bkGroup.Margin = new System.Windows.Forms.Padding(0);
            this.panel_bkGroup.Name = "panel_bkGroup";
            this.panel_bkGroup.Size = new System.Drawing.Size(616, 527);
            this.panel_bkGroup.TabIndex = 2;
            // 
            // tableLayoutPanel_bkGroup
            // 
            this.tableLayoutPanel_bkGroup.ColumnCount = 3;
            this.tableLayoutPanel_bkGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_bkGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel_bkGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 369F));
            this.tableLayoutPanel_bkGroup.Controls.Add(this.panel_SelectedFiledConfigGroup, 2, 0);
            this.tableLayoutPanel_bkGroup.Controls.Add(this.panel_fieldGroup, 0, 0);
            this.tableLayoutPanel_bkGroup.Controls.Add(this.tableLayoutPanel_moveBtGroup, 1, 0);
            this.tableLayoutPanel_bkGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_bkGroup.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_bkGroup.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_bkGroup.Name = "tableLayoutPanel_bkGroup";
            this.tableLayoutPanel_bkGroup.RowCount = 1;
            this.tableLayoutPanel_bkGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_bkGroup.Size = new System.Drawing.Size(616, 527);
            this.tableLayoutPanel_bkGroup.TabIndex = 2;
            this.tableLayoutPanel_bkGroup.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanel_bkGroup_CellPaint);
            // 
            // panel_SelectedFiledConfigGroup
            // 
            this.panel_SelectedFiledConfigGroup.Controls.Add(this.tableLayoutPanel_SelectedFiledConfigGroup);
            this.panel_SelectedFiledConfigGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_SelectedFiledConfigGroup.Location = new System.Drawing.Point(255, 1);
            this.panel_SelectedFiledConfigGroup.Margin = new System.Windows.Forms.Padding(8, 1, 8, 1);
            this.panel_SelectedFiledConfigGroup.Name = "panel_SelectedFiledConfigGroup";
            this.panel_SelectedFiledConfigGroup.Size = new System.Drawing.Size(353, 525);
            this.panel_SelectedFiledConfigGroup.TabIndex = 3;
            // 
            // tableLayoutPanel_SelectedFiledConfigGroup
            // 
            this.tableLayoutPanel_SelectedFiledConfigGroup.ColumnCount = 1;
            this.tableLayoutPanel_SelectedFiledConfigGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_SelectedFiledConfigGroup.Controls.Add(this.gridGroup, 0, 1);
            this.tableLayoutPanel_SelectedFiledConfigGroup.Controls.Add(this.label_GroupField, 0, 0);
            this.tableLayoutPanel_SelectedFiledConfigGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_SelectedFiledConfigGroup.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_SelectedFiledConfigGroup.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_SelectedFiledConfigGroup.Name = "tableLayoutPanel_SelectedFiledConfigGroup";
            this.tableLayoutPanel_SelectedFiledConfigGroup.RowCount = 2;
            this.tableLayoutPanel_SelectedFiledConfigGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.228916F));
            this.tableLayoutPanel_SelectedFiledConfigGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 92.77109F));
            this.tableLayoutPanel_SelectedFiledConfigGroup.Size = new System.Drawing.Size(353, 525);
            this.tableLayoutPanel_SelectedFiledConfigGroup.TabIndex = 2;
            // 
            // gridGroup
            // 
            this.gridGroup.BackColorBkg = System.Drawing.Color.White;
            this.gridGroup.BackColorFixed = System.Drawing.Color.WhiteSmoke;
            this.gridGroup.BackColorFixedSel = System.Drawing.Color.WhiteSmoke;
            this.gridGroup.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridGroup.BorderStyle = FlexCell.BorderStyleEnum.FixedSingle;
            this.gridGroup.CellBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridGroup.CellBorderColorFixed = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridGroup.CheckedImage = null;
            this.gridGroup.Cols = 5;
            this.gridGroup.DefaultFont = new System.Drawing.Font("微软雅黑", 9F);
            this.gridGroup.DefaultRowHeight = ((short)(24));
            this.gridGroup.DisplayFocusRect = false;
            this.gridGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGroup.ExtendLastCol = true;
            this.gridGroup.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridGroup.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridGroup.Location = new System.Drawing.Point(3, 40);
            this.gridGroup.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.gridGroup.MultiSelect = false;
            this.gridGroup.Name = "gridGroup";
            this.gridGroup.Rows = 10;
            this.gridGroup.Size = new System.Drawing.Size(347, 485);
            this.gridGroup.TabIndex = 56;
            this.gridGroup.UncheckedImage = null;
            this.gridGroup.DoubleClick += new FlexCell.Grid.DoubleClickEventHandler(this.gridGroup_DoubleClick);
            this.gridGroup.LeaveCell += new FlexCell.Grid.LeaveCellEventHandler(this.gridGroup_LeaveCell);
            this.gridGroup.SelChange += new FlexCell.Grid.SelChangeEventHandler(this.gridGroup_SelChange);
            // 
            // label_GroupField
            // 
            this.label_GroupField.AutoSize = true;
            this.label_GroupField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_GroupField.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_GroupField.Location = new System.Drawing.Point(0, 0);
            this.label_GroupField.Margin = new System.Windows.Forms.Padding(0);
            this.label_GroupField.Name = "label_GroupField";
            this.label_GroupField.Size = new System.Drawing.Size(353, 37);
            this.label_GroupField.TabIndex = 55;
            this.label_GroupField.Text = "分组字段";
            this.label_GroupField.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel_fieldGroup
            // 
            this.panel_fieldGroup.Controls.Add(this.tableLayoutPanel_fieldGroup);
            this.panel_fieldGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_fieldGroup.Location = new System.Drawing.Point(1, 1);
            this.panel_fieldGroup.Margin = new System.Windows.Forms.Padding(1, 1, 0, 1);
            this.panel_fieldGroup.Name = "panel_fieldGroup";
            this.panel_fieldGroup.Size = new System.Drawing.Size(189, 525);
            this.panel_fieldGroup.TabIndex = 2;
            // 
            // tableLayoutPanel_fieldGroup
            // 
            this.tableLayoutPanel_fieldGroup.ColumnCount = 1;
            this.tableLayoutPanel_fieldGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_fieldGroup.Controls.Add(this.label_DisplayField, 0, 0);
            this.tableLayoutPanel_fieldGroup.Controls.Add(this.gridDisplay, 0, 1);
            this.tableLayoutPanel_fieldGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_fieldGroup.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_fieldGroup.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_fieldGroup.Name = "tableLayoutPanel_fieldGroup";
            this.tableLayoutPanel_fieldGroup.RowCount = 2;
            this.tableLayoutPanel_fieldGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_fieldGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 484F));
            this.tableLayoutPanel_fieldGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_fieldGroup.Size = new System.Drawing.Size(189, 525);
            this.tableLayoutPanel_fieldGroup.TabIndex = 0;
            // 
            // label_DisplayField
            // 
            this.label_DisplayField.AutoSize = true;
            this.label_DisplayField.BackColor = System.Drawing.Color.White;
            this.label_DisplayField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_DisplayField.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_DisplayField.Location = new System.Drawing.Point(0, 0);
            this.label_DisplayField.Margin = new System.Windows.Forms.Padding(0);
            this.label_DisplayField.Name = "label_DisplayField";
            this.label_DisplayField.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.label_DisplayField.Size = new System.Drawing.Size(189, 41);
            this.label_DisplayField.TabIndex = 53;
            this.label_DisplayField.Text = "显示字段";
            this.label_DisplayField.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gridDisplay
            // 
            this.gridDisplay.BackColorBkg = System.Drawing.Color.White;
            this.gridDisplay.BackColorFixed = System.Drawing.Color.WhiteSmoke;
            this.gridDisplay.BackColorFixedSel = System.Drawing.Color.WhiteSmoke;
            this.gridDisplay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridDisplay.BorderStyle = FlexCell.BorderStyleEnum.FixedSingle;
            this.gridDisplay.CellBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridDisplay.CellBorderColorFixed = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridDisplay.CheckedImage = null;
            this.gridDisplay.Cols = 2;
            this.gridDisplay.DefaultFont = new System.Drawing.Font("微软雅黑", 9F);
            this.gridDisplay.DefaultRowHeight = ((short)(24));
            this.gridDisplay.DisplayFocusRect = false;
            this.gridDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDisplay.ExtendLastCol = true;
            this.gridDisplay.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridDisplay.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridDisplay.Location = new System.Drawing.Point(8, 41);
            this.gridDisplay.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.gridDisplay.MultiSelect = false;
            this.gridDisplay.Name = "gridDisplay";
            this.gridDisplay.Rows = 10;
            this.gridDisplay.Size = new System.Drawing.Size(173, 484);
            this.gridDisplay.TabIndex = 56;
            this.gridDisplay.UncheckedImage = null;
            this.gridDisplay.DoubleClick += new FlexCell.Grid.DoubleClickEventHandler(this.gridDisplay_DoubleClick);
            this.gridDisplay.SelChange += new FlexCell.Grid.SelChangeEventHandler(this.gridDisplay_SelChange);
            // 
            // tableLayoutPanel_moveBtGroup
            // 
            this.tableLayoutPanel_moveBtGroup.ColumnCount = 1;
            this.tableLayoutPanel_moveBtGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_moveBtGroup.Controls.Add(this.btnLUp, 0, 1);
            this.tableLayoutPanel_moveBtGroup.Controls.Add(this.btnLDown, 0, 3);
            this.tableLayoutPanel_moveBtGroup.Controls.Add(this.btnAdd, 0, 5);
            this.tableLayoutPanel_moveBtGroup.Controls.Add(this.btnDel, 0, 7);
            this.tableLayoutPanel_moveBtGroup.Controls.Add(this.btnRUp, 0, 9);
            this.tableLayoutPanel_moveBtGroup.Controls.Add(this.btnRDown, 0, 11);
            this.tableLayoutPanel_moveBtGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_moveBtGroup.Location = new System.Drawing.Point(198, 1);
            this.tableLayoutPanel_moveBtGroup.Margin = new System.Windows.Forms.Padding(8, 1, 8, 2);
            this.tableLayoutPanel_moveBtGroup.Name = "tableLayoutPanel_moveBtGroup";
            this.tableLayoutPanel_moveBtGroup.RowCount = 13;
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 134F));
            this.tableLayoutPanel_moveBtGroup.Size = new System.Drawing.Size(41, 524);
            this.tableLayoutPanel_moveBtGroup.TabIndex = 1;
            // 
            // btnLUp
            // 
            this.btnLUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnLUp.BkColor = System.Drawing.Color.White;
            this.btnLUp.Border = new System.Windows.Forms.Padding(1);
            this.btnLUp.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.btnLUp.ButtonText = "";
            this.btnLUp.Disabled = false;
            this.btnLUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLUp.Enabled1 = true;
            this.btnLUp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnLUp.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnLUp.HoveredBkColor = System.Drawing.Color.White;
            this.btnLUp.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLUp.HoveredImage = eZReportor.Properties.Resources.LUp;
            this.btnLUp.LabelChecked = false;
            this.btnLUp.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnLUp.LabelUnChecked = true;
            this.btnLUp.Location = new System.Drawing.Point(0, 8);
            this.btnLUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnLUp.Name = "btnLUp";
            this.btnLUp.NormalImage = eZReportor.Properties.Resources.LUp;
            this.btnLUp.Padding = new System.Windows.Forms.Padding(1);
            this.btnLUp.Padding_Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.btnLUp.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLUp.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLUp.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnLUp.PressedImage")));
            this.btnLUp.Size = new System.Drawing.Size(41, 24);
            this.btnLUp.TabIndex = 0;
            this.btnLUp.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            this.btnLUp.Click += new System.EventHandler(this.btnLUp_Click);
            // 
            // btnLDown
            // 
            this.btnLDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnLDown.BkColor = System.Drawing.Color.White;
            this.btnLDown.Border = new System.Windows.Forms.Padding(1);
            this.btnLDown.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.btnLDown.ButtonText = "";
            this.btnLDown.Disabled = false;
            this.btnLDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLDown.Enabled1 = true;
            this.btnLDown.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnLDown.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnLDown.HoveredBkColor = System.Drawing.Color.White;
            this.btnLDown.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLDown.HoveredImage = eZReportor.Properties.Resources.LDown;
            this.btnLDown.LabelChecked = false;
            this.btnLDown.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnLDown.LabelUnChecked = true;
            this.btnLDown.Location = new System.Drawing.Point(0, 40);
            this.btnLDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnLDown.Name = "btnLDown";
            this.btnLDown.NormalImage = eZReportor.Properties.Resources.LDown;
            this.btnLDown.Padding = new System.Windows.Forms.Padding(1);
            this.btnLDown.Padding_Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.btnLDown.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLDown.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLDown.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnLDown.PressedImage")));
            this.btnLDown.Size = new System.Drawing.Size(41, 24);
            this.btnLDown.TabIndex = 1;
            this.btnLDown.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            this.btnLDown.Click += new System.EventHandler(this.btnLDown_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnAdd.BkColor = System.Drawing.Color.White;
            this.btnAdd.Border = new System.Windows.Forms.Padding(1);
            this.btnAdd.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.btnAdd.ButtonText = "";
            this.btnAdd.Disabled = false;
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAdd.Enabled1 = true;
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnAdd.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAdd.HoveredBkColor = System.Drawing.Color.White;
            this.btnAdd.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnAdd.HoveredImage = eZReportor.Properties.Resources.Add;
            this.btnAdd.LabelChecked = false;
            this.btnAdd.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnAdd.LabelUnChecked = true;
            this.btnAdd.Location = new System.Drawing.Point(0, 72);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.NormalImage = eZReportor.Properties.Resources.Add;
            this.btnAdd.Padding = new System.Windows.Forms.Padding(1);
            this.btnAdd.Padding_Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.btnAdd.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnAdd.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnAdd.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.PressedImage")));
            this.btnAdd.Size = new System.Drawing.Size(41, 24);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnDel.BkColor = System.Drawing.Color.White;
            this.btnDel.Border = new System.Windows.Forms.Padding(1);
            this.btnDel.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.btnDel.ButtonText = "";
            this.btnDel.Disabled = false;
            this.btnDel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDel.Enabled1 = true;
            this.btnDel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnDel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDel.HoveredBkColor = System.Drawing.Color.White;
            this.btnDel.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnDel.HoveredImage = eZReportor.Properties.Resources.Delete;
            this.btnDel.LabelChecked = false;
            this.btnDel.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDel.LabelUnChecked = true;
            this.btnDel.Location = new System.Drawing.Point(0, 104);
            this.btnDel.Margin = new System.Windows.Forms.Padding(0);
            this.btnDel.Name = "btnDel";
            this.btnDel.NormalImage = eZReportor.Properties.Resources.Delete;
            this.btnDel.Padding = new System.Windows.Forms.Padding(1);
            this.btnDel.Padding_Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.btnDel.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnDel.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnDel.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnDel.PressedImage")));
            this.btnDel.Size = new System.Drawing.Size(41, 24);
            this.btnDel.TabIndex = 3;
            this.btnDel.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnRUp
            // 
            this.btnRUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnRUp.BkColor = System.Drawing.Color.White;
            this.btnRUp.Border = new System.Windows.Forms.Padding(1);
            this.btnRUp.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.btnRUp.ButtonText = "";
            this.btnRUp.Disabled = false;
            this.btnRUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRUp.Enabled1 = true;
            this.btnRUp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnRUp.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnRUp.HoveredBkColor = System.Drawing.Color.White;
            this.btnRUp.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnRUp.HoveredImage = eZReportor.Properties.Resources.RUp;
            this.btnRUp.LabelChecked = false;
            this.btnRUp.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnRUp.LabelUnChecked = true;
            this.btnRUp.Location = new System.Drawing.Point(0, 136);
            this.btnRUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnRUp.Name = "btnRUp";
            this.btnRUp.NormalImage = eZReportor.Properties.Resources.RUp;
            this.btnRUp.Padding = new System.Windows.Forms.Padding(1);
            this.btnRUp.Padding_Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.btnRUp.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnRUp.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnRUp.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnRUp.PressedImage")));
            this.btnRUp.Size = new System.Drawing.Size(41, 24);
            this.btnRUp.TabIndex = 4;
            this.btnRUp.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            this.btnRUp.Click += new System.EventHandler(this.btnRUp_Click);
            // 
            // btnRDown
            // 
            this.btnRDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnRDown.BkColor = System.Drawing.Color.White;
            this.btnRDown.Border = new System.Windows.Forms.Padding(1);
            this.btnRDown.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.btnRDown.ButtonText = "";
            this.btnRDown.Disabled = false;
            this.btnRDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRDown.Enabled1 = true;
            this.btnRDown.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnRDown.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnRDown.HoveredBkColor = System.Drawing.Color.White;
            this.btnRDown.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnRDown.HoveredImage = eZReportor.Properties.Resources.RDown;
            this.btnRDown.LabelChecked = false;
            this.btnRDown.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnRDown.LabelUnChecked = true;
            this.btnRDown.Location = new System.Drawing.Point(0, 168);
            this.btnRDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnRDown.Name = "btnRDown";
            this.btnRDown.NormalImage = eZReportor.Properties.Resources.RDown;
            this.btnRDown.Padding = new System.Windows.Forms.Padding(1);
            this.btnRDown.Padding_Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.btnRDown.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnRDown.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnRDown.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnRDown.PressedImage")));
            this.btnRDown.Size = new System.Drawing.Size(41, 24);
            this.btnRDown.TabIndex = 5;
            this.btnRDown.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            this.btnRDown.Click += new System.EventHandler(this.btnRDown_Click);
            // 
            // frmSelectionGroupField
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(680, 594);
            this.Controls.Add(this.gbGroupFields);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(680, 594);
            this.Name = "frmSelectionGroupField";
            this.Padding = new System.Windows.Forms.Padding(16);
            this.Text = "frmSelectionGroupField";
            this.Load += new System.EventHandler(this.frmSelectionGroupField_Load);
            this.gbGroupFields.ResumeLayout(false);
            this.panel_bkGroup.ResumeLayout(false);
            this.tableLayoutPanel_bkGroup.ResumeLayout(false);
            this.panel_SelectedFiledConfigGroup.ResumeLayout(false);
            this.tableLayoutPanel_SelectedFiledConfigGroup.ResumeLayout(false);
            this.tableLayoutPanel_SelectedFiledConfigGroup.PerformLayout();
            this.panel_fieldGroup.ResumeLayout(false);
            this.tableLayoutPanel_fieldGroup.ResumeLayout(false);
            this.tableLayoutPanel_fieldGroup.PerformLayout();
            this.tableLayoutPanel_moveBtGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
