namespace SOLRIFEN.Print
{
    partial class PrintMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintMain));
            this.mnuStrip = new System.Windows.Forms.MenuStrip();
            this.m_File = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPageSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopoy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFind = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGoto = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Format = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuPrint = new System.Windows.Forms.ContextMenuStrip();
            this.mnuFont = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuStrechPicture = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHorizontalVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNoStrech = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBorder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertCol = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteCol = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCancelMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWordWrap = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripSeparator();
            this.toolReportType = new System.Windows.Forms.ToolStripMenuItem();
            this.toolDataSource = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Object = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuColor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBackColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem27 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuColWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRowHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLoadData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.m_View = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCommon = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCommon = new System.Windows.Forms.ToolStrip();
            this.toolSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolPageSetup = new System.Windows.Forms.ToolStripButton();
            this.toolPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.toolPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolCut = new System.Windows.Forms.ToolStripButton();
            this.toolCopy = new System.Windows.Forms.ToolStripButton();
            this.toolPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolUndo = new System.Windows.Forms.ToolStripButton();
            this.toolRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolLoadData = new System.Windows.Forms.ToolStripButton();
            this.toolReturn = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolOption = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolDate = new System.Windows.Forms.ToolStripButton();
            this.toolTime = new System.Windows.Forms.ToolStripButton();
            this.toolPicture = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolCmbZoom = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripFormat = new System.Windows.Forms.ToolStrip();
            this.toolCmbFontName = new System.Windows.Forms.ToolStripComboBox();
            this.toolCmbFontSize = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBold = new System.Windows.Forms.ToolStripButton();
            this.toolItalic = new System.Windows.Forms.ToolStripButton();
            this.toolUnderline = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBorder = new System.Windows.Forms.ToolStripSplitButton();
            this.toolBorderNone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBorderTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBorderBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBorderLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBorderRight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBorderDiagonalUp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBorderDiagonalDown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBorderCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBorderScope = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBorderThickScope = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBorderAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBorderThick = new System.Windows.Forms.ToolStripMenuItem();
            this.DashedTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DashedBottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DashedLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DashedRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DashedBordAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DashedborderScopeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DashedborderDiagonalDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DashedborderDiagonalUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolInsertRow = new System.Windows.Forms.ToolStripButton();
            this.toolDeleteRow = new System.Windows.Forms.ToolStripButton();
            this.toolInsertCol = new System.Windows.Forms.ToolStripButton();
            this.toolDeleteCol = new System.Windows.Forms.ToolStripButton();
            this.toolMerge = new System.Windows.Forms.ToolStripButton();
            this.toolCancelMerge = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolWordWrap = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolAlign = new System.Windows.Forms.ToolStripSplitButton();
            this.toolLeftTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolCenterTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolRightTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolLeftCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolCenterCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolRightCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolLeftBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolCenterBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolRightBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolColor = new System.Windows.Forms.ToolStripSplitButton();
            this.toolBackColor = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.statusPrint = new System.Windows.Forms.StatusStrip();
            this.tsbPrgBar = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssPrgBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tssCapsLock = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssNumLock = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.oPicFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.gridMain = new FlexCell.Grid();
            this.mnuStrip.SuspendLayout();
            this.contextMenuPrint.SuspendLayout();
            this.toolStripCommon.SuspendLayout();
            this.toolStripFormat.SuspendLayout();
            this.statusPrint.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuStrip
            // 
            this.mnuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_File,
            this.m_Edit,
            this.m_Format,
            this.m_Object,
            this.m_View});
            resources.ApplyResources(this.mnuStrip, "mnuStrip");
            this.mnuStrip.Name = "mnuStrip";
            // 
            // m_File
            // 
            this.m_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSave,
            this.toolStripMenuItem7,
            this.mnuPageSetup,
            this.mnuPrintPreview,
            this.mnuPrintSetup,
            this.mnuPrint,
            this.toolStripMenuItem8,
            this.mnuExit});
            this.m_File.Name = "m_File";
            resources.ApplyResources(this.m_File, "m_File");
            // 
            // mnuSave
            // 
            resources.ApplyResources(this.mnuSave, "mnuSave");
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Click += new System.EventHandler(this.toolSave_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // mnuPageSetup
            // 
            resources.ApplyResources(this.mnuPageSetup, "mnuPageSetup");
            this.mnuPageSetup.Name = "mnuPageSetup";
            this.mnuPageSetup.Click += new System.EventHandler(this.toolPageSetup_Click);
            // 
            // mnuPrintPreview
            // 
            resources.ApplyResources(this.mnuPrintPreview, "mnuPrintPreview");
            this.mnuPrintPreview.Name = "mnuPrintPreview";
            this.mnuPrintPreview.Click += new System.EventHandler(this.toolPrintPreview_Click);
            // 
            // mnuPrintSetup
            // 
            this.mnuPrintSetup.Name = "mnuPrintSetup";
            resources.ApplyResources(this.mnuPrintSetup, "mnuPrintSetup");
            this.mnuPrintSetup.Click += new System.EventHandler(this.mnuPrintSetup_Click);
            // 
            // mnuPrint
            // 
            resources.ApplyResources(this.mnuPrint, "mnuPrint");
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.Click += new System.EventHandler(this.toolPrint_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            resources.ApplyResources(this.mnuExit, "mnuExit");
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // m_Edit
            // 
            this.m_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUndo,
            this.mnuRedo,
            this.toolStripMenuItem11,
            this.mnuCut,
            this.mnuCopoy,
            this.mnuPaste,
            this.toolStripMenuItem13,
            this.mnuClear,
            this.toolStripMenuItem14,
            this.mnuInsert,
            this.mnuDelete,
            this.toolStripMenuItem16,
            this.mnuFind,
            this.mnuGoto});
            this.m_Edit.Name = "m_Edit";
            resources.ApplyResources(this.m_Edit, "m_Edit");
            // 
            // mnuUndo
            // 
            resources.ApplyResources(this.mnuUndo, "mnuUndo");
            this.mnuUndo.Name = "mnuUndo";
            this.mnuUndo.Click += new System.EventHandler(this.toolUndo_Click);
            // 
            // mnuRedo
            // 
            resources.ApplyResources(this.mnuRedo, "mnuRedo");
            this.mnuRedo.Name = "mnuRedo";
            this.mnuRedo.Click += new System.EventHandler(this.toolRedo_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            // 
            // mnuCut
            // 
            resources.ApplyResources(this.mnuCut, "mnuCut");
            this.mnuCut.Name = "mnuCut";
            this.mnuCut.Click += new System.EventHandler(this.toolCut_Click);
            // 
            // mnuCopoy
            // 
            resources.ApplyResources(this.mnuCopoy, "mnuCopoy");
            this.mnuCopoy.Name = "mnuCopoy";
            this.mnuCopoy.Click += new System.EventHandler(this.toolCopy_Click);
            // 
            // mnuPaste
            // 
            resources.ApplyResources(this.mnuPaste, "mnuPaste");
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.Click += new System.EventHandler(this.toolPaste_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
            // 
            // mnuClear
            // 
            this.mnuClear.Name = "mnuClear";
            resources.ApplyResources(this.mnuClear, "mnuClear");
            this.mnuClear.Click += new System.EventHandler(this.mnuClear_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
            // 
            // mnuInsert
            // 
            this.mnuInsert.Name = "mnuInsert";
            resources.ApplyResources(this.mnuInsert, "mnuInsert");
            this.mnuInsert.Click += new System.EventHandler(this.mnuInsert_Click);
            // 
            // mnuDelete
            // 
            resources.ApplyResources(this.mnuDelete, "mnuDelete");
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");
            // 
            // mnuFind
            // 
            resources.ApplyResources(this.mnuFind, "mnuFind");
            this.mnuFind.Name = "mnuFind";
            this.mnuFind.Click += new System.EventHandler(this.mnuFind_Click);
            // 
            // mnuGoto
            // 
            resources.ApplyResources(this.mnuGoto, "mnuGoto");
            this.mnuGoto.Name = "mnuGoto";
            this.mnuGoto.Click += new System.EventHandler(this.mnuGoto_Click);
            // 
            // m_Format
            // 
            this.m_Format.DropDown = this.contextMenuPrint;
            this.m_Format.Name = "m_Format";
            resources.ApplyResources(this.m_Format, "m_Format");
            this.m_Format.DropDownOpening += new System.EventHandler(this.m_Format_DropDownOpening);
            // 
            // contextMenuPrint
            // 
            this.contextMenuPrint.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuPrint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFont,
            this.toolStripMenuItem24,
            this.mnuStrechPicture,
            this.toolStripSeparator14,
            this.mnuBorder,
            this.mnuAlign,
            this.toolStripMenuItem19,
            this.mnuInsertRow,
            this.mnuDeleteRow,
            this.mnuInsertCol,
            this.mnuDeleteCol,
            this.toolStripMenuItem25,
            this.mnuMerge,
            this.mnuCancelMerge,
            this.mnuWordWrap,
            this.toolStripMenuItem23,
            this.toolReportType,
            this.toolDataSource});
            this.contextMenuPrint.Name = "contextMenuPrint";
            this.contextMenuPrint.OwnerItem = this.m_Format;
            resources.ApplyResources(this.contextMenuPrint, "contextMenuPrint");
            this.contextMenuPrint.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuPrint_Opening);
            // 
            // mnuFont
            // 
            resources.ApplyResources(this.mnuFont, "mnuFont");
            this.mnuFont.Name = "mnuFont";
            this.mnuFont.Click += new System.EventHandler(this.mnuFont_Click);
            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            resources.ApplyResources(this.toolStripMenuItem24, "toolStripMenuItem24");
            // 
            // mnuStrechPicture
            // 
            this.mnuStrechPicture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHorizontal,
            this.mnuVertical,
            this.mnuHorizontalVertical,
            this.mnuNoStrech});
            this.mnuStrechPicture.Name = "mnuStrechPicture";
            resources.ApplyResources(this.mnuStrechPicture, "mnuStrechPicture");
            // 
            // mnuHorizontal
            // 
            this.mnuHorizontal.Name = "mnuHorizontal";
            resources.ApplyResources(this.mnuHorizontal, "mnuHorizontal");
            this.mnuHorizontal.Click += new System.EventHandler(this.mnuHorizontal_Click);
            // 
            // mnuVertical
            // 
            this.mnuVertical.Name = "mnuVertical";
            resources.ApplyResources(this.mnuVertical, "mnuVertical");
            this.mnuVertical.Click += new System.EventHandler(this.mnuVertical_Click);
            // 
            // mnuHorizontalVertical
            // 
            this.mnuHorizontalVertical.Name = "mnuHorizontalVertical";
            resources.ApplyResources(this.mnuHorizontalVertical, "mnuHorizontalVertical");
            this.mnuHorizontalVertical.Click += new System.EventHandler(this.mnuHorizontalVertical_Click);
            // 
            // mnuNoStrech
            // 
            this.mnuNoStrech.Name = "mnuNoStrech";
            resources.ApplyResources(this.mnuNoStrech, "mnuNoStrech");
            this.mnuNoStrech.Click += new System.EventHandler(this.mnuNoStrech_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // mnuBorder
            // 
            resources.ApplyResources(this.mnuBorder, "mnuBorder");
            this.mnuBorder.Name = "mnuBorder";
            // 
            // mnuAlign
            // 
            resources.ApplyResources(this.mnuAlign, "mnuAlign");
            this.mnuAlign.Name = "mnuAlign";
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            resources.ApplyResources(this.toolStripMenuItem19, "toolStripMenuItem19");
            // 
            // mnuInsertRow
            // 
            resources.ApplyResources(this.mnuInsertRow, "mnuInsertRow");
            this.mnuInsertRow.Name = "mnuInsertRow";
            this.mnuInsertRow.Click += new System.EventHandler(this.toolInsertRow_Click);
            // 
            // mnuDeleteRow
            // 
            resources.ApplyResources(this.mnuDeleteRow, "mnuDeleteRow");
            this.mnuDeleteRow.Name = "mnuDeleteRow";
            this.mnuDeleteRow.Click += new System.EventHandler(this.toolDeleteRow_Click);
            // 
            // mnuInsertCol
            // 
            resources.ApplyResources(this.mnuInsertCol, "mnuInsertCol");
            this.mnuInsertCol.Name = "mnuInsertCol";
            this.mnuInsertCol.Click += new System.EventHandler(this.toolInsertCol_Click);
            // 
            // mnuDeleteCol
            // 
            resources.ApplyResources(this.mnuDeleteCol, "mnuDeleteCol");
            this.mnuDeleteCol.Name = "mnuDeleteCol";
            this.mnuDeleteCol.Click += new System.EventHandler(this.toolDeleteCol_Click);
            // 
            // toolStripMenuItem25
            // 
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            resources.ApplyResources(this.toolStripMenuItem25, "toolStripMenuItem25");
            // 
            // mnuMerge
            // 
            resources.ApplyResources(this.mnuMerge, "mnuMerge");
            this.mnuMerge.Name = "mnuMerge";
            this.mnuMerge.Click += new System.EventHandler(this.mnuMerge_Click);
            // 
            // mnuCancelMerge
            // 
            resources.ApplyResources(this.mnuCancelMerge, "mnuCancelMerge");
            this.mnuCancelMerge.Name = "mnuCancelMerge";
            this.mnuCancelMerge.Click += new System.EventHandler(this.mnuCancelMerge_Click);
            // 
            // mnuWordWrap
            // 
            this.mnuWordWrap.Name = "mnuWordWrap";
            resources.ApplyResources(this.mnuWordWrap, "mnuWordWrap");
            this.mnuWordWrap.Click += new System.EventHandler(this.toolWordWrap_Click);
            // 
            // toolStripMenuItem23
            // 
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            resources.ApplyResources(this.toolStripMenuItem23, "toolStripMenuItem23");
            // 
            // toolReportType
            // 
            this.toolReportType.Name = "toolReportType";
            resources.ApplyResources(this.toolReportType, "toolReportType");
            // 
            // toolDataSource
            // 
            this.toolDataSource.Name = "toolDataSource";
            resources.ApplyResources(this.toolDataSource, "toolDataSource");
            this.toolDataSource.Click += new System.EventHandler(this.toolDataSource_Click);
            // 
            // m_Object
            // 
            this.m_Object.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuColor,
            this.mnuBackColor,
            this.toolStripMenuItem27,
            this.mnuColWidth,
            this.mnuRowHeight,
            this.toolStripSeparator18,
            this.mnuLoadData,
            this.mnuRefresh});
            this.m_Object.Name = "m_Object";
            resources.ApplyResources(this.m_Object, "m_Object");
            // 
            // mnuColor
            // 
            resources.ApplyResources(this.mnuColor, "mnuColor");
            this.mnuColor.Name = "mnuColor";
            // 
            // mnuBackColor
            // 
            resources.ApplyResources(this.mnuBackColor, "mnuBackColor");
            this.mnuBackColor.Name = "mnuBackColor";
            // 
            // toolStripMenuItem27
            // 
            this.toolStripMenuItem27.Name = "toolStripMenuItem27";
            resources.ApplyResources(this.toolStripMenuItem27, "toolStripMenuItem27");
            // 
            // mnuColWidth
            // 
            this.mnuColWidth.Name = "mnuColWidth";
            resources.ApplyResources(this.mnuColWidth, "mnuColWidth");
            this.mnuColWidth.Click += new System.EventHandler(this.mnuColWidth_Click);
            // 
            // mnuRowHeight
            // 
            this.mnuRowHeight.Name = "mnuRowHeight";
            resources.ApplyResources(this.mnuRowHeight, "mnuRowHeight");
            this.mnuRowHeight.Click += new System.EventHandler(this.mnuRowHeight_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // mnuLoadData
            // 
            resources.ApplyResources(this.mnuLoadData, "mnuLoadData");
            this.mnuLoadData.Name = "mnuLoadData";
            this.mnuLoadData.Click += new System.EventHandler(this.toolLoadData_Click);
            // 
            // mnuRefresh
            // 
            resources.ApplyResources(this.mnuRefresh, "mnuRefresh");
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // m_View
            // 
            this.m_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCommon,
            this.mnuFormat});
            this.m_View.Name = "m_View";
            resources.ApplyResources(this.m_View, "m_View");
            // 
            // mnuCommon
            // 
            this.mnuCommon.Checked = true;
            this.mnuCommon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuCommon.Name = "mnuCommon";
            resources.ApplyResources(this.mnuCommon, "mnuCommon");
            this.mnuCommon.Click += new System.EventHandler(this.mnuCommon_Click);
            // 
            // mnuFormat
            // 
            this.mnuFormat.Checked = true;
            this.mnuFormat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuFormat.Name = "mnuFormat";
            resources.ApplyResources(this.mnuFormat, "mnuFormat");
            this.mnuFormat.Click += new System.EventHandler(this.mnuFormat_Click);
            // 
            // toolStripCommon
            // 
            this.toolStripCommon.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripCommon.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStripCommon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSave,
            this.toolStripSeparator1,
            this.toolPageSetup,
            this.toolPrintPreview,
            this.toolPrint,
            this.toolStripSeparator2,
            this.toolCut,
            this.toolCopy,
            this.toolPaste,
            this.toolStripSeparator3,
            this.toolUndo,
            this.toolRedo,
            this.toolStripSeparator4,
            this.toolFind,
            this.toolStripSeparator5,
            this.toolLoadData,
            this.toolReturn,
            this.toolRefresh,
            this.toolOption,
            this.toolStripSeparator7,
            this.toolDate,
            this.toolTime,
            this.toolPicture,
            this.toolStripSeparator6,
            this.toolZoomIn,
            this.toolZoomOut,
            this.toolStripSeparator13,
            this.toolCmbZoom,
            this.toolStripButton1});
            resources.ApplyResources(this.toolStripCommon, "toolStripCommon");
            this.toolStripCommon.Name = "toolStripCommon";
            // 
            // toolSave
            // 
            this.toolSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolSave, "toolSave");
            this.toolSave.Name = "toolSave";
            this.toolSave.Click += new System.EventHandler(this.toolSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolPageSetup
            // 
            this.toolPageSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolPageSetup, "toolPageSetup");
            this.toolPageSetup.Name = "toolPageSetup";
            this.toolPageSetup.Click += new System.EventHandler(this.toolPageSetup_Click);
            // 
            // toolPrintPreview
            // 
            this.toolPrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolPrintPreview, "toolPrintPreview");
            this.toolPrintPreview.Name = "toolPrintPreview";
            this.toolPrintPreview.Click += new System.EventHandler(this.toolPrintPreview_Click);
            // 
            // toolPrint
            // 
            this.toolPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolPrint, "toolPrint");
            this.toolPrint.Name = "toolPrint";
            this.toolPrint.Click += new System.EventHandler(this.toolPrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolCut
            // 
            this.toolCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolCut, "toolCut");
            this.toolCut.Name = "toolCut";
            this.toolCut.Click += new System.EventHandler(this.toolCut_Click);
            // 
            // toolCopy
            // 
            this.toolCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolCopy, "toolCopy");
            this.toolCopy.Name = "toolCopy";
            this.toolCopy.Click += new System.EventHandler(this.toolCopy_Click);
            // 
            // toolPaste
            // 
            this.toolPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolPaste, "toolPaste");
            this.toolPaste.Name = "toolPaste";
            this.toolPaste.Click += new System.EventHandler(this.toolPaste_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolUndo
            // 
            this.toolUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolUndo, "toolUndo");
            this.toolUndo.Name = "toolUndo";
            this.toolUndo.Click += new System.EventHandler(this.toolUndo_Click);
            // 
            // toolRedo
            // 
            this.toolRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolRedo, "toolRedo");
            this.toolRedo.Name = "toolRedo";
            this.toolRedo.Click += new System.EventHandler(this.toolRedo_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolFind
            // 
            this.toolFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolFind, "toolFind");
            this.toolFind.Name = "toolFind";
            this.toolFind.Click += new System.EventHandler(this.toolFind_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolLoadData
            // 
            this.toolLoadData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolLoadData, "toolLoadData");
            this.toolLoadData.Name = "toolLoadData";
            this.toolLoadData.Click += new System.EventHandler(this.toolLoadData_Click);
            // 
            // toolReturn
            // 
            this.toolReturn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolReturn, "toolReturn");
            this.toolReturn.Image = global::SOLRIFEN.Print.Properties.Resources.Return;
            this.toolReturn.Name = "toolReturn";
            this.toolReturn.Click += new System.EventHandler(this.toolReturn_Click);
            // 
            // toolRefresh
            // 
            this.toolRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolRefresh, "toolRefresh");
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // toolOption
            // 
            this.toolOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolOption, "toolOption");
            this.toolOption.Name = "toolOption";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // toolDate
            // 
            this.toolDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolDate, "toolDate");
            this.toolDate.Name = "toolDate";
            this.toolDate.Click += new System.EventHandler(this.toolDate_Click);
            // 
            // toolTime
            // 
            this.toolTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolTime, "toolTime");
            this.toolTime.Name = "toolTime";
            this.toolTime.Click += new System.EventHandler(this.toolTime_Click);
            // 
            // toolPicture
            // 
            this.toolPicture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPicture.Image = global::SOLRIFEN.Print.Properties.Resources.Picture;
            resources.ApplyResources(this.toolPicture, "toolPicture");
            this.toolPicture.Name = "toolPicture";
            this.toolPicture.Click += new System.EventHandler(this.toolPicture_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // toolZoomIn
            // 
            this.toolZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolZoomIn, "toolZoomIn");
            this.toolZoomIn.Name = "toolZoomIn";
            this.toolZoomIn.Click += new System.EventHandler(this.toolZoomIn_Click);
            // 
            // toolZoomOut
            // 
            this.toolZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolZoomOut, "toolZoomOut");
            this.toolZoomOut.Name = "toolZoomOut";
            this.toolZoomOut.Click += new System.EventHandler(this.toolZoomOut_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // toolCmbZoom
            // 
            this.toolCmbZoom.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource1"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource2"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource3"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource4"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource5"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource6"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource7"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource8"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource9"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource10"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource11"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource12"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource13"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource14"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource15"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource16"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource17"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource18"),
            resources.GetString("toolCmbZoom.AutoCompleteCustomSource19")});
            resources.ApplyResources(this.toolCmbZoom, "toolCmbZoom");
            this.toolCmbZoom.Items.AddRange(new object[] {
            resources.GetString("toolCmbZoom.Items"),
            resources.GetString("toolCmbZoom.Items1"),
            resources.GetString("toolCmbZoom.Items2"),
            resources.GetString("toolCmbZoom.Items3"),
            resources.GetString("toolCmbZoom.Items4"),
            resources.GetString("toolCmbZoom.Items5"),
            resources.GetString("toolCmbZoom.Items6"),
            resources.GetString("toolCmbZoom.Items7"),
            resources.GetString("toolCmbZoom.Items8"),
            resources.GetString("toolCmbZoom.Items9"),
            resources.GetString("toolCmbZoom.Items10"),
            resources.GetString("toolCmbZoom.Items11"),
            resources.GetString("toolCmbZoom.Items12"),
            resources.GetString("toolCmbZoom.Items13"),
            resources.GetString("toolCmbZoom.Items14"),
            resources.GetString("toolCmbZoom.Items15"),
            resources.GetString("toolCmbZoom.Items16"),
            resources.GetString("toolCmbZoom.Items17"),
            resources.GetString("toolCmbZoom.Items18"),
            resources.GetString("toolCmbZoom.Items19")});
            this.toolCmbZoom.Name = "toolCmbZoom";
            this.toolCmbZoom.SelectedIndexChanged += new System.EventHandler(this.toolCmbZoom_SelectedIndexChanged);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Name = "toolStripButton1";
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            // 
            // toolStripFormat
            // 
            this.toolStripFormat.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripFormat.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStripFormat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolCmbFontName,
            this.toolCmbFontSize,
            this.toolStripSeparator8,
            this.toolBold,
            this.toolItalic,
            this.toolUnderline,
            this.toolStripSeparator9,
            this.toolBorder,
            this.toolStripSeparator10,
            this.toolInsertRow,
            this.toolDeleteRow,
            this.toolInsertCol,
            this.toolDeleteCol,
            this.toolMerge,
            this.toolCancelMerge,
            this.toolStripSeparator15,
            this.toolWordWrap,
            this.toolStripSeparator11,
            this.toolAlign,
            this.toolColor,
            this.toolBackColor,
            this.toolStripSeparator12,
            this.toolStripButton2,
            this.toolStripButton3});
            resources.ApplyResources(this.toolStripFormat, "toolStripFormat");
            this.toolStripFormat.Name = "toolStripFormat";
            // 
            // toolCmbFontName
            // 
            resources.ApplyResources(this.toolCmbFontName, "toolCmbFontName");
            this.toolCmbFontName.Name = "toolCmbFontName";
            this.toolCmbFontName.SelectedIndexChanged += new System.EventHandler(this.toolCmbFontName_SelectedIndexChanged);
            // 
            // toolCmbFontSize
            // 
            this.toolCmbFontSize.DropDownWidth = 50;
            resources.ApplyResources(this.toolCmbFontSize, "toolCmbFontSize");
            this.toolCmbFontSize.Name = "toolCmbFontSize";
            this.toolCmbFontSize.SelectedIndexChanged += new System.EventHandler(this.toolCmbFontSize_SelectedIndexChanged);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // toolBold
            // 
            this.toolBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBold, "toolBold");
            this.toolBold.Name = "toolBold";
            this.toolBold.Click += new System.EventHandler(this.toolBold_Click);
            // 
            // toolItalic
            // 
            this.toolItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolItalic, "toolItalic");
            this.toolItalic.Name = "toolItalic";
            this.toolItalic.Click += new System.EventHandler(this.toolItalic_Click);
            // 
            // toolUnderline
            // 
            this.toolUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolUnderline, "toolUnderline");
            this.toolUnderline.Name = "toolUnderline";
            this.toolUnderline.Click += new System.EventHandler(this.toolUnderline_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // toolBorder
            // 
            this.toolBorder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBorder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBorderNone,
            this.toolBorderTop,
            this.toolBorderBottom,
            this.toolBorderLeft,
            this.toolBorderRight,
            this.toolBorderDiagonalUp,
            this.toolBorderDiagonalDown,
            this.toolBorderCenter,
            this.toolBorderScope,
            this.toolBorderThickScope,
            this.toolBorderAll,
            this.toolBorderThick,
            this.DashedTopToolStripMenuItem,
            this.DashedBottomToolStripMenuItem,
            this.DashedLeftToolStripMenuItem,
            this.DashedRightToolStripMenuItem,
            this.DashedBordAllToolStripMenuItem,
            this.DashedborderScopeToolStripMenuItem,
            this.DashedborderDiagonalDownToolStripMenuItem,
            this.DashedborderDiagonalUpToolStripMenuItem});
            resources.ApplyResources(this.toolBorder, "toolBorder");
            this.toolBorder.Name = "toolBorder";
            // 
            // toolBorderNone
            // 
            this.toolBorderNone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBorderNone, "toolBorderNone");
            this.toolBorderNone.Name = "toolBorderNone";
            this.toolBorderNone.Click += new System.EventHandler(this.toolBorderNone_Click);
            // 
            // toolBorderTop
            // 
            this.toolBorderTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBorderTop, "toolBorderTop");
            this.toolBorderTop.Name = "toolBorderTop";
            this.toolBorderTop.Click += new System.EventHandler(this.toolBorderTop_Click);
            // 
            // toolBorderBottom
            // 
            this.toolBorderBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBorderBottom, "toolBorderBottom");
            this.toolBorderBottom.Name = "toolBorderBottom";
            this.toolBorderBottom.Click += new System.EventHandler(this.toolBorderBottom_Click);
            // 
            // toolBorderLeft
            // 
            this.toolBorderLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBorderLeft, "toolBorderLeft");
            this.toolBorderLeft.Name = "toolBorderLeft";
            this.toolBorderLeft.Click += new System.EventHandler(this.toolBorderLeft_Click);
            // 
            // toolBorderRight
            // 
            this.toolBorderRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBorderRight, "toolBorderRight");
            this.toolBorderRight.Name = "toolBorderRight";
            this.toolBorderRight.Click += new System.EventHandler(this.toolBorderRight_Click);
            // 
            // toolBorderDiagonalUp
            // 
            this.toolBorderDiagonalUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBorderDiagonalUp, "toolBorderDiagonalUp");
            this.toolBorderDiagonalUp.Name = "toolBorderDiagonalUp";
            this.toolBorderDiagonalUp.Click += new System.EventHandler(this.toolBorderDiagonalUp_Click);
            // 
            // toolBorderDiagonalDown
            // 
            this.toolBorderDiagonalDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBorderDiagonalDown, "toolBorderDiagonalDown");
            this.toolBorderDiagonalDown.Name = "toolBorderDiagonalDown";
            this.toolBorderDiagonalDown.Click += new System.EventHandler(this.toolBorderDiagonalDown_Click);
            // 
            // toolBorderCenter
            // 
            this.toolBorderCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBorderCenter, "toolBorderCenter");
            this.toolBorderCenter.Name = "toolBorderCenter";
            this.toolBorderCenter.Click += new System.EventHandler(this.toolBorderCenter_Click);
            // 
            // toolBorderScope
            // 
            this.toolBorderScope.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBorderScope, "toolBorderScope");
            this.toolBorderScope.Name = "toolBorderScope";
            this.toolBorderScope.Click += new System.EventHandler(this.toolBorderScope_Click);
            // 
            // toolBorderThickScope
            // 
            this.toolBorderThickScope.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBorderThickScope.Image = global::SOLRIFEN.Print.Properties.Resources.border_thick_scope;
            this.toolBorderThickScope.Name = "toolBorderThickScope";
            resources.ApplyResources(this.toolBorderThickScope, "toolBorderThickScope");
            this.toolBorderThickScope.Click += new System.EventHandler(this.toolBorderThickScope_Click);
            // 
            // toolBorderAll
            // 
            this.toolBorderAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBorderAll, "toolBorderAll");
            this.toolBorderAll.Name = "toolBorderAll";
            this.toolBorderAll.Click += new System.EventHandler(this.toolBorderAll_Click);
            // 
            // toolBorderThick
            // 
            this.toolBorderThick.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBorderThick, "toolBorderThick");
            this.toolBorderThick.Name = "toolBorderThick";
            this.toolBorderThick.Click += new System.EventHandler(this.toolBorderThick_Click);
            // 
            // DashedTopToolStripMenuItem
            // 
            resources.ApplyResources(this.DashedTopToolStripMenuItem, "DashedTopToolStripMenuItem");
            this.DashedTopToolStripMenuItem.Name = "DashedTopToolStripMenuItem";
            this.DashedTopToolStripMenuItem.Click += new System.EventHandler(this.DashedTopToolStripMenuItem_Click);
            // 
            // DashedBottomToolStripMenuItem
            // 
            resources.ApplyResources(this.DashedBottomToolStripMenuItem, "DashedBottomToolStripMenuItem");
            this.DashedBottomToolStripMenuItem.Name = "DashedBottomToolStripMenuItem";
            this.DashedBottomToolStripMenuItem.Click += new System.EventHandler(this.DashedBottomToolStripMenuItem_Click);
            // 
            // DashedLeftToolStripMenuItem
            // 
            resources.ApplyResources(this.DashedLeftToolStripMenuItem, "DashedLeftToolStripMenuItem");
            this.DashedLeftToolStripMenuItem.Name = "DashedLeftToolStripMenuItem";
            this.DashedLeftToolStripMenuItem.Click += new System.EventHandler(this.DashedLeftToolStripMenuItem_Click);
            // 
            // DashedRightToolStripMenuItem
            // 
            resources.ApplyResources(this.DashedRightToolStripMenuItem, "DashedRightToolStripMenuItem");
            this.DashedRightToolStripMenuItem.Name = "DashedRightToolStripMenuItem";
            this.DashedRightToolStripMenuItem.Click += new System.EventHandler(this.DashedRightToolStripMenuItem_Click);
            // 
            // DashedBordAllToolStripMenuItem
            // 
            resources.ApplyResources(this.DashedBordAllToolStripMenuItem, "DashedBordAllToolStripMenuItem");
            this.DashedBordAllToolStripMenuItem.Name = "DashedBordAllToolStripMenuItem";
            this.DashedBordAllToolStripMenuItem.Click += new System.EventHandler(this.DashedBordAllToolStripMenuItem_Click);
            // 
            // DashedborderScopeToolStripMenuItem
            // 
            resources.ApplyResources(this.DashedborderScopeToolStripMenuItem, "DashedborderScopeToolStripMenuItem");
            this.DashedborderScopeToolStripMenuItem.Name = "DashedborderScopeToolStripMenuItem";
            this.DashedborderScopeToolStripMenuItem.Click += new System.EventHandler(this.DashedborderScopeToolStripMenuItem_Click);
            // 
            // DashedborderDiagonalDownToolStripMenuItem
            // 
            resources.ApplyResources(this.DashedborderDiagonalDownToolStripMenuItem, "DashedborderDiagonalDownToolStripMenuItem");
            this.DashedborderDiagonalDownToolStripMenuItem.Name = "DashedborderDiagonalDownToolStripMenuItem";
            this.DashedborderDiagonalDownToolStripMenuItem.Click += new System.EventHandler(this.DashedborderDiagonalDownToolStripMenuItem_Click);
            // 
            // DashedborderDiagonalUpToolStripMenuItem
            // 
            resources.ApplyResources(this.DashedborderDiagonalUpToolStripMenuItem, "DashedborderDiagonalUpToolStripMenuItem");
            this.DashedborderDiagonalUpToolStripMenuItem.Name = "DashedborderDiagonalUpToolStripMenuItem";
            this.DashedborderDiagonalUpToolStripMenuItem.Click += new System.EventHandler(this.DashedborderDiagonalUpToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // toolInsertRow
            // 
            this.toolInsertRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolInsertRow, "toolInsertRow");
            this.toolInsertRow.Name = "toolInsertRow";
            this.toolInsertRow.Click += new System.EventHandler(this.toolInsertRow_Click);
            // 
            // toolDeleteRow
            // 
            this.toolDeleteRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolDeleteRow, "toolDeleteRow");
            this.toolDeleteRow.Name = "toolDeleteRow";
            this.toolDeleteRow.Click += new System.EventHandler(this.toolDeleteRow_Click);
            // 
            // toolInsertCol
            // 
            this.toolInsertCol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolInsertCol, "toolInsertCol");
            this.toolInsertCol.Name = "toolInsertCol";
            this.toolInsertCol.Click += new System.EventHandler(this.toolInsertCol_Click);
            // 
            // toolDeleteCol
            // 
            this.toolDeleteCol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolDeleteCol, "toolDeleteCol");
            this.toolDeleteCol.Name = "toolDeleteCol";
            this.toolDeleteCol.Click += new System.EventHandler(this.toolDeleteCol_Click);
            // 
            // toolMerge
            // 
            this.toolMerge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolMerge, "toolMerge");
            this.toolMerge.Name = "toolMerge";
            this.toolMerge.Click += new System.EventHandler(this.toolMerge_Click);
            // 
            // toolCancelMerge
            // 
            this.toolCancelMerge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolCancelMerge, "toolCancelMerge");
            this.toolCancelMerge.Name = "toolCancelMerge";
            this.toolCancelMerge.Click += new System.EventHandler(this.toolCancelMerge_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // toolWordWrap
            // 
            this.toolWordWrap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolWordWrap.Image = global::SOLRIFEN.Print.Properties.Resources.Wrap;
            resources.ApplyResources(this.toolWordWrap, "toolWordWrap");
            this.toolWordWrap.Name = "toolWordWrap";
            this.toolWordWrap.Click += new System.EventHandler(this.toolWordWrap_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // toolAlign
            // 
            this.toolAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolLeftTop,
            this.toolCenterTop,
            this.toolRightTop,
            this.toolLeftCenter,
            this.toolCenterCenter,
            this.toolRightCenter,
            this.toolLeftBottom,
            this.toolCenterBottom,
            this.toolRightBottom});
            resources.ApplyResources(this.toolAlign, "toolAlign");
            this.toolAlign.Name = "toolAlign";
            // 
            // toolLeftTop
            // 
            resources.ApplyResources(this.toolLeftTop, "toolLeftTop");
            this.toolLeftTop.Name = "toolLeftTop";
            this.toolLeftTop.Click += new System.EventHandler(this.toolLeftTop_Click);
            // 
            // toolCenterTop
            // 
            resources.ApplyResources(this.toolCenterTop, "toolCenterTop");
            this.toolCenterTop.Name = "toolCenterTop";
            this.toolCenterTop.Click += new System.EventHandler(this.toolCenterTop_Click);
            // 
            // toolRightTop
            // 
            resources.ApplyResources(this.toolRightTop, "toolRightTop");
            this.toolRightTop.Name = "toolRightTop";
            this.toolRightTop.Click += new System.EventHandler(this.toolRightTop_Click);
            // 
            // toolLeftCenter
            // 
            resources.ApplyResources(this.toolLeftCenter, "toolLeftCenter");
            this.toolLeftCenter.Name = "toolLeftCenter";
            this.toolLeftCenter.Click += new System.EventHandler(this.toolLeftCenter_Click);
            // 
            // toolCenterCenter
            // 
            resources.ApplyResources(this.toolCenterCenter, "toolCenterCenter");
            this.toolCenterCenter.Name = "toolCenterCenter";
            this.toolCenterCenter.Click += new System.EventHandler(this.toolCenterCenter_Click);
            // 
            // toolRightCenter
            // 
            resources.ApplyResources(this.toolRightCenter, "toolRightCenter");
            this.toolRightCenter.Name = "toolRightCenter";
            this.toolRightCenter.Click += new System.EventHandler(this.toolRightCenter_Click);
            // 
            // toolLeftBottom
            // 
            resources.ApplyResources(this.toolLeftBottom, "toolLeftBottom");
            this.toolLeftBottom.Name = "toolLeftBottom";
            this.toolLeftBottom.Click += new System.EventHandler(this.toolLeftBottom_Click);
            // 
            // toolCenterBottom
            // 
            resources.ApplyResources(this.toolCenterBottom, "toolCenterBottom");
            this.toolCenterBottom.Name = "toolCenterBottom";
            this.toolCenterBottom.Click += new System.EventHandler(this.toolCenterBottom_Click);
            // 
            // toolRightBottom
            // 
            resources.ApplyResources(this.toolRightBottom, "toolRightBottom");
            this.toolRightBottom.Name = "toolRightBottom";
            this.toolRightBottom.Click += new System.EventHandler(this.toolRightBottom_Click);
            // 
            // toolColor
            // 
            this.toolColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolColor, "toolColor");
            this.toolColor.Name = "toolColor";
            this.toolColor.Click += new System.EventHandler(this.toolColor_Click);
            // 
            // toolBackColor
            // 
            this.toolBackColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBackColor, "toolBackColor");
            this.toolBackColor.Name = "toolBackColor";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Name = "toolStripButton2";
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Name = "toolStripButton3";
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            // 
            // statusPrint
            // 
            this.statusPrint.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusPrint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPrgBar,
            this.tssPrgBar,
            this.tssCapsLock,
            this.tssNumLock,
            this.statusDate,
            this.tssTime});
            resources.ApplyResources(this.statusPrint, "statusPrint");
            this.statusPrint.Name = "statusPrint";
            // 
            // tsbPrgBar
            // 
            resources.ApplyResources(this.tsbPrgBar, "tsbPrgBar");
            this.tsbPrgBar.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsbPrgBar.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsbPrgBar.Name = "tsbPrgBar";
            this.tsbPrgBar.Spring = true;
            // 
            // tssPrgBar
            // 
            resources.ApplyResources(this.tssPrgBar, "tssPrgBar");
            this.tssPrgBar.Name = "tssPrgBar";
            // 
            // tssCapsLock
            // 
            this.tssCapsLock.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssCapsLock.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            resources.ApplyResources(this.tssCapsLock, "tssCapsLock");
            this.tssCapsLock.Name = "tssCapsLock";
            // 
            // tssNumLock
            // 
            this.tssNumLock.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssNumLock.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            resources.ApplyResources(this.tssNumLock, "tssNumLock");
            this.tssNumLock.Name = "tssNumLock";
            // 
            // statusDate
            // 
            this.statusDate.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusDate.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.statusDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusDate.Name = "statusDate";
            resources.ApplyResources(this.statusDate, "statusDate");
            // 
            // tssTime
            // 
            this.tssTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssTime.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssTime.Name = "tssTime";
            resources.ApplyResources(this.tssTime, "tssTime");
            // 
            // oPicFileDlg
            // 
            resources.ApplyResources(this.oPicFileDlg, "oPicFileDlg");
            // 
            // gridMain
            // 
            this.gridMain.BackColorBkg = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridMain.BackColorSel = System.Drawing.Color.Silver;
            this.gridMain.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("gridMain.CheckedImage")));
            this.gridMain.Cols = 8;
            this.gridMain.ContextMenuStrip = this.contextMenuPrint;
            this.gridMain.DefaultFont = new System.Drawing.Font("Arial", 9F);
            this.gridMain.DefaultRowHeight = ((short)(24));
            this.gridMain.DisplayRowArrow = true;
            resources.ApplyResources(this.gridMain, "gridMain");
            this.gridMain.FixedRowColStyle = FlexCell.FixedRowColStyleEnum.Light3D;
            this.gridMain.FrozenCols = 1;
            this.gridMain.GridColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.gridMain.LeftCol = 2;
            this.gridMain.Name = "gridMain";
            this.gridMain.Rows = 20;
            this.gridMain.SelectionBorderColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.gridMain.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("gridMain.UncheckedImage")));
            this.gridMain.KeyDown += new FlexCell.Grid.KeyDownEventHandler(this.gridMain_KeyDown);
            this.gridMain.CellChange += new FlexCell.Grid.CellChangeEventHandler(this.gridMain_CellChange);
            this.gridMain.CellChanging += new FlexCell.Grid.CellChangingEventHandler(this.gridMain_CellChanging);
            this.gridMain.ColWidthChange += new FlexCell.Grid.ColWidthChangeEventHandler(this.gridMain_ColWidthChange);
            this.gridMain.RowColChange += new FlexCell.Grid.RowColChangeEventHandler(this.gridMain_RowColChange);
            this.gridMain.RowHeightChange += new FlexCell.Grid.RowHeightChangeEventHandler(this.gridMain_RowHeightChange);
            // 
            // PrintMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gridMain);
            this.Controls.Add(this.statusPrint);
            this.Controls.Add(this.toolStripFormat);
            this.Controls.Add(this.toolStripCommon);
            this.Controls.Add(this.mnuStrip);
            this.Name = "PrintMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.mnuStrip.ResumeLayout(false);
            this.mnuStrip.PerformLayout();
            this.contextMenuPrint.ResumeLayout(false);
            this.toolStripCommon.ResumeLayout(false);
            this.toolStripCommon.PerformLayout();
            this.toolStripFormat.ResumeLayout(false);
            this.toolStripFormat.PerformLayout();
            this.statusPrint.ResumeLayout(false);
            this.statusPrint.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mnuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_File;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem mnuPageSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem m_Edit;
        private System.Windows.Forms.ToolStripMenuItem mnuUndo;
        private System.Windows.Forms.ToolStripMenuItem mnuRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem mnuCut;
        private System.Windows.Forms.ToolStripMenuItem mnuCopoy;
        private System.Windows.Forms.ToolStripMenuItem mnuPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem mnuClear;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem mnuInsert;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem mnuFind;
        private System.Windows.Forms.ToolStripMenuItem mnuGoto;
        private System.Windows.Forms.ToolStripMenuItem m_Format;
        private System.Windows.Forms.ToolStripMenuItem m_Object;
        private System.Windows.Forms.ToolStripMenuItem mnuColor;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem27;
        private System.Windows.Forms.ToolStripMenuItem m_View;
        private System.Windows.Forms.ToolStripMenuItem mnuCommon;
        private System.Windows.Forms.ToolStripMenuItem mnuFormat;
        private System.Windows.Forms.ToolStrip toolStripCommon;
        private System.Windows.Forms.ToolStripButton toolSave;
        private System.Windows.Forms.ToolStripButton toolPageSetup;
        private System.Windows.Forms.ToolStripButton toolPrintPreview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolCut;
        private System.Windows.Forms.ToolStripButton toolCopy;
        private System.Windows.Forms.ToolStripButton toolPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolUndo;
        private System.Windows.Forms.ToolStripButton toolRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolFind;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolLoadData;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripButton toolOption;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolDate;
        private System.Windows.Forms.ToolStripButton toolTime;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolZoomIn;
        private System.Windows.Forms.ToolStripButton toolZoomOut;
        private System.Windows.Forms.ToolStrip toolStripFormat;
        private System.Windows.Forms.ToolStripComboBox toolCmbFontName;
        private System.Windows.Forms.ToolStripComboBox toolCmbFontSize;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolBold;
        private System.Windows.Forms.ToolStripButton toolItalic;
        private System.Windows.Forms.ToolStripButton toolUnderline;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton toolInsertRow;
        private System.Windows.Forms.ToolStripButton toolInsertCol;
        private System.Windows.Forms.ToolStripButton toolMerge;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.StatusStrip statusPrint;
        private System.Windows.Forms.ToolStripStatusLabel statusDate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripComboBox toolCmbZoom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSplitButton toolBorder;
        private System.Windows.Forms.ToolStripMenuItem toolBorderNone;
        private System.Windows.Forms.ToolStripMenuItem toolBorderTop;
        private System.Windows.Forms.ToolStripMenuItem toolBorderBottom;
        private System.Windows.Forms.ToolStripMenuItem toolBorderLeft;
        private System.Windows.Forms.ToolStripMenuItem toolBorderRight;
        private System.Windows.Forms.ToolStripMenuItem toolBorderDiagonalUp;
        private System.Windows.Forms.ToolStripMenuItem toolBorderDiagonalDown;
        private System.Windows.Forms.ToolStripMenuItem toolBorderCenter;
        private System.Windows.Forms.ToolStripMenuItem toolBorderScope;
        private System.Windows.Forms.ToolStripMenuItem toolBorderThickScope;
        private System.Windows.Forms.ToolStripMenuItem toolBorderAll;
        private System.Windows.Forms.ToolStripMenuItem toolBorderThick;
        private System.Windows.Forms.ToolStripSplitButton toolAlign;
        private System.Windows.Forms.ToolStripMenuItem toolLeftTop;
        private System.Windows.Forms.ToolStripMenuItem toolCenterTop;
        private System.Windows.Forms.ToolStripMenuItem toolRightTop;
        private System.Windows.Forms.ToolStripMenuItem toolLeftCenter;
        private System.Windows.Forms.ToolStripMenuItem toolCenterCenter;
        private System.Windows.Forms.ToolStripMenuItem toolRightCenter;
        private System.Windows.Forms.ToolStripMenuItem toolLeftBottom;
        private System.Windows.Forms.ToolStripMenuItem toolCenterBottom;
        private System.Windows.Forms.ToolStripMenuItem toolRightBottom;
        private System.Windows.Forms.ToolStripButton toolWordWrap;
        private System.Windows.Forms.ToolStripButton toolCancelMerge;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ContextMenuStrip contextMenuPrint;
        private System.Windows.Forms.ToolStripButton toolDeleteRow;
        private System.Windows.Forms.ToolStripButton toolDeleteCol;
        private System.Windows.Forms.ToolStripSplitButton toolColor;
        private System.Windows.Forms.ToolStripSplitButton toolBackColor;
        private System.Windows.Forms.ToolStripMenuItem mnuColWidth;
        private System.Windows.Forms.ToolStripMenuItem mnuRowHeight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem mnuLoadData;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
        private System.Windows.Forms.ToolStripMenuItem mnuBackColor;
        private System.Windows.Forms.ToolStripMenuItem mnuFont;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem24;
        private System.Windows.Forms.ToolStripMenuItem mnuBorder;
        private System.Windows.Forms.ToolStripMenuItem mnuAlign;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertRow;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteRow;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertCol;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteCol;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem25;
        private System.Windows.Forms.ToolStripMenuItem mnuMerge;
        private System.Windows.Forms.ToolStripMenuItem mnuCancelMerge;
        private System.Windows.Forms.ToolStripMenuItem mnuWordWrap;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem23;
        private System.Windows.Forms.ToolStripMenuItem toolReportType;
        private System.Windows.Forms.ToolStripMenuItem toolDataSource;
        private System.Windows.Forms.ToolStripStatusLabel tssCapsLock;
        private System.Windows.Forms.ToolStripStatusLabel tssNumLock;
        private System.Windows.Forms.ToolStripStatusLabel tsbPrgBar;
        private System.Windows.Forms.ToolStripStatusLabel tssTime;
        private System.Windows.Forms.ToolStripProgressBar tssPrgBar;
        public FlexCell.Grid gridMain;
        private System.Windows.Forms.ToolStripButton toolReturn;
        private System.Windows.Forms.ToolStripMenuItem DashedTopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DashedBottomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DashedLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DashedRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DashedBordAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DashedborderScopeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DashedborderDiagonalDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DashedborderDiagonalUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolPicture;
        private System.Windows.Forms.OpenFileDialog oPicFileDlg;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripMenuItem mnuStrechPicture;
        private System.Windows.Forms.ToolStripMenuItem mnuHorizontal;
        private System.Windows.Forms.ToolStripMenuItem mnuVertical;
        private System.Windows.Forms.ToolStripMenuItem mnuHorizontalVertical;
        private System.Windows.Forms.ToolStripMenuItem mnuNoStrech;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
    }
}
