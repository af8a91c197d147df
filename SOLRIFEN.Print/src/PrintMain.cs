/*
 * Turns a FlexCell grid into a report template designer and uses the same grid to fill a template
 * with data. Column 0 of each row holds a band tag, one of TH, PH, DR, PF or TF. GridDivision lays
 * these bands out from the m_*RowCount counters, and ResetRowNumber recounts the counters from the
 * tags whenever a layout is reloaded. Formatting handlers set CellChanged before they touch the
 * selection, and its setter writes the grid to an "undo" XML file; undo and redo swap between that
 * file and a "redo" file. toolLoadData_Click saves the layout to a "style" file, repeats the DR
 * block once per record, fills field cells and locks the grid; toolReturn_Click reloads the style
 * file so editing can resume. The public entry points (LoadXML, PrintPreview, PrepareDataPreview
 * and the ExportReport overloads) load a template, run the same data load, and then preview it,
 * return XML or write Excel.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.ComponentModel;
using FlexCell;
using SOLRIFEN.Print.Resources;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Drawing.Text;
using System.Text.RegularExpressions;
using SOLRIFEN.Print.DialogControl;

namespace SOLRIFEN.Print
{
    /// <summary>
    /// 制作/读取表格Form
    /// </summary>
    public partial class PrintMain : System.Windows.Forms.Form
    {
        #region private variable
        /// <summary>
        /// Records used in design mode. The design-mode load reads the "KeyNum" and "Name" columns
        /// of each entry and builds one record block per entry. Both constructors start it empty.
        /// </summary>
        private List<DataRow> DocTreeList { get; set; }
        /// <summary>
        /// Backing field for CellChanged. Code assigns it directly, not through the property, when
        /// it must clear or set the flag without writing an undo snapshot, for example after a save
        /// or at the end of frmMain_Load.
        /// </summary>
        private bool cellChanged = false;
        /// <summary>
        /// Only LoadXML sets this. frmMain_Load loads the file whenever the value is anything other
        /// than the empty string, and toolSave_Click writes the grid back to this same path.
        /// </summary>
        string CurrentTemplateFile;
        
        /// <summary>
        /// Text that replaces every "&amp;P" marker in PH rows during a data load. The default
        /// "&amp;P" keeps the marker in place, except that a lower-case "&amp;p" becomes "&amp;P"
        /// because the replace ignores case.
        /// </summary>
        private string curPage;
        /// <summary>
        /// Text that replaces "&amp;N" markers in PH rows during a data load. It follows the same
        /// rule as curPage. ExportReport's string overload changes both values, and the new values
        /// stay in effect for later loads.
        /// </summary>
        private string totalPage;

        /// <summary>
        /// First flag of the "a|b|c" string in gridMain.Tag, parsed by NewEmptyReport. When true,
        /// the data load adds one horizontal page break at the first row of each record.
        /// </summary>
        private bool OnePageOneRecord = false;

        /// <summary>
        /// Second flag of gridMain.Tag. When false, UpdateUPCellText returns at once, so choosing a
        /// field never writes a caption into a neighbouring cell.
        /// </summary>
        private bool AutoFillPH = true;
        /// <summary>
        /// Third flag of gridMain.Tag. It selects whether the field caption goes into the cell to
        /// the left (true) or the cell above (false), and toolDataSource_Click checks that same
        /// neighbour.
        /// </summary>
        private bool AutoFillLeft = false;

        /// <summary>
        /// True while frmMain_Load runs and while UpdateToolBar writes the font combos. The font,
        /// column-width and row-height handlers test it, so programmatic changes neither restyle
        /// the selection nor mark the grid changed.
        /// </summary>
        private bool initFlag;      // 系统初始化时不检查
        /// <summary>
        /// True for the length of a data load. It stops the width, height and font handlers from
        /// treating the load's own row and column changes as user edits.
        /// </summary>
        private bool loadFlag;      // 系统初始化时不检查

        /// <summary>
        /// Record source for non-design loads. Its row count is the number of record blocks, and
        /// its column captions form the list of allowed field names. It stays empty unless the
        /// DataTable constructor supplied it.
        /// </summary>
        private System.Data.DataTable dataTableInput = new System.Data.DataTable();
        /// <summary>
        /// Maps each zoom text to its position in the combo list. When the same text appears twice,
        /// ContainsKey keeps the first index.
        /// </summary>
        Dictionary<String, int> ZoomDic = new Dictionary<string, int>();
        /// <summary>
        /// Zoom texts in combo order. Zoom in moves to the previous entry (index − 1) and zoom out
        /// to the next entry (index + 1).
        /// </summary>
        List<string> ZoomList = new List<string>();

        /// <summary>
        /// Band sizes used by GridDivision. Each starts at 1, so a new grid has 5 band rows plus
        /// header row 0. InsertRow and DeleteRow adjust them, and ResetRowNumber recounts them from
        /// the tags.
        /// </summary>
        private int m_TableHeadRowCount = 1;
        private int m_PageHeadRowCount = 1;
        private int m_RecordRowCount = 1;
        private int m_PageFootRowCount = 1;
        private int m_TableFootRowCount = 1;

        /// <summary>
        /// Supplies the field title string and function string that toolDataSource_Click passes to
        /// the field picker.
        /// </summary>
        private PrintMainFace PrintMainFace = new PrintMainFace();
        PrintForm printForm = null;

        private IPrintMainFace iPrintMainFace;

        //电子资料打印数据
        public DataRow eSOLRIFENSelfPrintBase = null;

        /// <summary>
        /// Band row counts, taken from the column-0 tags at the start of every data load.
        /// GridMainPrintPreview reads them afterwards to find title rows and to size the print
        /// title areas.
        /// </summary>
        private int THRows = 0;
        private int PHRows = 0;
        private int DRRows = 0;
        /// <summary>
        /// Number of records after the last load: dataTableInput's row count in non-design mode,
        /// and DocTreeList.Count − 1 in design mode.
        /// </summary>
        private int RecordCount = 0;
        private int PFRows = 0;
        private int TFRows = 0;
        #endregion

        #region public variable
		//默认是设计器
        public int SystemFlag { get; set; }
        #endregion

        #region public enum
        /// <summary>
        /// Setting this to true also calls SetUndoXml, which exports the grid to the undo file.
        /// Edit handlers therefore set it before they change the grid, so the snapshot holds the
        /// state from just before the edit.
        /// </summary>
        public bool CellChanged 
        { 
            get
            {
                return cellChanged;
            } 
            set
            {
                cellChanged = value;
                // Only a true value writes a snapshot. Assigning false only clears the flag.
                if (cellChanged) SetUndoXml();
            }
        }

        public string FullPath { get; set; }
        public string DocName { get; set; }
        public int DocID { get; set; }
        public string KeyNum { get; set; }

        public void SetPrintManFace(IPrintMainFace iPrintMainFace)
        {
            this.iPrintMainFace = iPrintMainFace;
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Designer-mode constructor. It builds the controls, switches the grid's own text to
        /// another language when needed, starts in design mode with undo and redo disabled, and
        /// builds the zoom lookup tables from the combo items.
        /// </summary>
        public PrintMain()
            : base()
        {
            InitializeComponent();

            // When Utility.StrCmp reports that Utility.Language differs from "zh-CN", the grid's
            // built-in texts are loaded from the FlexCell.xml path that Utility.AppCombine
            // returns, but only if that file exists.
            if (Utility.StrCmp(Utility.Language, "zh-CN") != 0)
            {
                string flxmlFilePath = Utility.AppCombine("FlexCell.xml");

                if (File.Exists(flxmlFilePath))
                    gridMain.LoadLanguageConfig(flxmlFilePath);
            }

            DocTreeList = new List<DataRow>();
            // Design mode is the default. Callers change SystemFlag before the form loads to open
            // a template in System or Borrow mode.
            SystemFlag = (int)ReportFlagEnum.Design;
			//以下是初始化undo标志
            gridMain.Tag = "1|1|1";
            // No snapshot exists yet, so undo and redo start disabled. The first CellChanged =
            // true enables undo.
            this.toolRedo.Enabled = false;
            this.mnuRedo.Enabled = false;
            this.toolUndo.Enabled = false;
            this.mnuUndo.Enabled = false;

            //特殊变量添加初值。--- curPage/totalPage
            curPage = "&P";
            totalPage = "&N";

            //初始化报表缩放比例
            for (int i = 0; i < toolCmbZoom.Items.Count; i++)
            {
                string ZoomStr = (string)toolCmbZoom.Items[i];
                ZoomList.Add(ZoomStr);
                if (!ZoomDic.ContainsKey(ZoomStr))
                {
                    ZoomDic.Add(ZoomStr, i);
                }
            }
            // The zoom buttons act only when the combo text is one of the combo's items, because
            // both look it up in ZoomDic first.
            toolCmbZoom.Text = "100%";

            //缩放功能暂时未能实现，暂时设为不可见
            toolCmbZoom.Visible = false;
        }

        /// <summary>
        /// Same setup as the parameterless constructor, with one difference: it keeps the given
        /// table as the record source. Each of the table's rows later fills one DR block, and its
        /// column captions are the field names that templates may reference.
        /// </summary>
        public PrintMain(DataTable dt)
            : base()
        {
            this.InitializeComponent();
            OpUser.MoveTo();

            ///判断是否是英文版
            if (Utility.StrCmp(Utility.Language, "zh-CN") != 0)
            {
                string flxmlFilePath = Utility.AppCombine("FlexCell.xml");

                if (File.Exists(flxmlFilePath))
                    gridMain.LoadLanguageConfig(flxmlFilePath);
            }

            DocTreeList = new List<DataRow>();
            SystemFlag = (int)ReportFlagEnum.Design;
            gridMain.Tag = "1|1|1";
            this.toolRedo.Enabled = false;
            this.mnuRedo.Enabled = false;
            this.toolUndo.Enabled = false;
            this.mnuUndo.Enabled = false;

            //特殊变量添加初值。--- curPage/totalPage
            curPage = "&P";
            totalPage = "&N";

            for (int i = 0; i < toolCmbZoom.Items.Count; i++)
            {
                string ZoomStr = (string)toolCmbZoom.Items[i];
                ZoomList.Add(ZoomStr);
                if (!ZoomDic.ContainsKey(ZoomStr))
                {
                    ZoomDic.Add(ZoomStr, i);
                }
            }
            this.toolCmbZoom.Text = "100%";
            toolCmbZoom.Visible = false;

            //用来保存打印数据
            this.dataTableInput=dt;
        }


        #endregion
        #region Method
        /// <summary>
        /// Startup order matters. The culture is set first, then the toolbars and the default
        /// five-band grid, then the mode-specific opening, then the font lists. The template named
        /// through LoadXML is loaded last, and its band counts are recounted from its tags.
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            // From here on, this thread's UI culture follows Utility.Language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Utility.Language);
            // Keeps the font combo updates below from applying a font to the selection or marking
            // the grid changed.
            initFlag = true;

            SetupToolStips();

            // Column 0 shows the band captions that GridDivision writes, so it gets a fixed width.
            gridMain.Column(0).Width = 70;
            // Sizes the grid to the five default bands and tags their rows. Every later step
            // depends on these tags.
            GridDivision();

            if (SystemFlag == (int)ReportFlagEnum.Design)//新制表
            {
                NewEmptyReport(sender, e);
            }
            else if (SystemFlag == (int)ReportFlagEnum.System)//调范本
            {
                mnuOpenSystem();
            }
            else if (SystemFlag == (int)ReportFlagEnum.Borrow) 
            {
                mnuOpenBorrow();
            }

            //combo with the font list
            InstalledFontCollection allFonts = new InstalledFontCollection();
           
            // Binding the installed font families fills the name combo. Any selection events this
            // raises are ignored because initFlag is still true.
            toolCmbFontName.ComboBox.DataSource = allFonts.Families;
            toolCmbFontName.ComboBox.DisplayMember="Name";
            toolCmbFontName.Text = ResStrs.DPrint28;

            toolCmbFontSize.Items.AddRange(new object[] {"6","8","9","10","11","12","14","16","18","20","22","24","26","28","36","48","72"});
            // Starting size shown in the combo. It matches the 9-point default font given to the
            // grid in the designer.
            toolCmbFontSize.Text = "9";

            statusDate.Text = System.DateTime.Today.ToLongDateString();

            //这里是在程序启动时，判断状态，其他状态通过 gridMain_KeyDown()事件 实时改变
            UpdateColName();
            CheckLockKeys();
            initFlag = false;
            // Assigned through the field so that no undo snapshot is taken for the startup state.
            cellChanged = false;
            if (CurrentTemplateFile != "")
            {
                gridMain.LoadFromXML(CurrentTemplateFile);
                // The loaded XML can have different band sizes from the default layout, so the
                // counters are rebuilt from its row tags.
                ResetRowNumber();
                cellChanged = false;
            }
        }

        /// <summary>
        /// 填充颜色对话框
        /// </summary>
        /// <param name="dd"></param>
        private void PopulateDropDown(ToolStripDropDown dd)
        {
            // Lists every public property of Color and reads each one from a
            // ProfessionalColorTable instance. Static named colours ignore that target and return
            // a value. Instance properties such as R or Name throw because the target is not a
            // Color, and the empty catch skips them, so only the static Color properties become
            // items.
            PropertyInfo[] colorPropertys = typeof(Color).GetProperties();
            foreach (PropertyInfo pi in colorPropertys)
            {
                try
                {
                    Color c = (Color)pi.GetValue(new ProfessionalColorTable(), null);
                    // Draws the swatch: the bitmap is cleared to the colour, then a one-pixel
                    // ControlText border goes around its edge.
                    Bitmap im = new Bitmap(16, 16);
                    ToolStripItem tsi;
                    using (Graphics g = Graphics.FromImage(im))
                    {
                        g.Clear(c);
                        g.DrawRectangle(SystemPens.ControlText, 0, 0, im.Width - 1, im.Height - 1);
                    }
                    tsi = new ToolStripMenuItem();
                    tsi.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    tsi.Image = im;
                    tsi.Text = pi.Name;
                    tsi.ToolTipText = pi.Name;
                    tsi.Tag = c;
                    dd.Items.Add(tsi);
                }
                catch {}
            }
        }

        
        /// <summary>
        /// Shares drop-down lists between toolbar buttons and menu items. The alignment list is
        /// shared by the Align button and menu item. The border list is rebuilt as a 4-column table
        /// for the Border button and menu item. A single 15-column colour table serves both colour
        /// buttons and both colour menu items.
        /// </summary>
        private void SetupToolStips()
        {

            mnuAlign.DropDown = toolAlign.DropDown;

            ToolStripDropDown ddBorder = new ToolStripDropDown();
            // The designer put the border items in toolBorder's own list. They are cleared there
            // so the same item objects can move into the table drop-down below.
            toolBorder.DropDownItems.Clear();
            ddBorder.LayoutStyle = ToolStripLayoutStyle.Table;
            TableLayoutSettings tls = (TableLayoutSettings)ddBorder.LayoutSettings;

            tls.ColumnCount = 4;
            ddBorder.Items.AddRange(new ToolStripItem[]
			{
				toolBorderNone,
				toolBorderTop,
				toolBorderBottom,
				toolBorderLeft,
				toolBorderRight,
				toolBorderDiagonalUp,
				toolBorderDiagonalDown,
				toolBorderCenter,
				toolBorderScope,
				toolBorderThickScope,
				toolBorderAll,
                toolBorderThick,
                DashedTopToolStripMenuItem,
                DashedBottomToolStripMenuItem,
                DashedLeftToolStripMenuItem,
                DashedRightToolStripMenuItem,
                DashedBordAllToolStripMenuItem,
                DashedborderScopeToolStripMenuItem,
                DashedborderDiagonalDownToolStripMenuItem,
                DashedborderDiagonalUpToolStripMenuItem
			});
            toolBorder.DropDown = ddBorder;
            mnuBorder.DropDown = ddBorder;
            // DefaultItem is the item that a click on the button part of a split button runs
            // again. The border and alignment click handlers update it to the last choice.
            toolBorder.DefaultItem = toolBorderNone;
            toolAlign.DefaultItem = toolLeftTop;

            ToolStripDropDown ddTool = new ToolStripDropDown();
            this.PopulateDropDown(ddTool);
            ddTool.LayoutStyle = ToolStripLayoutStyle.Table;
            TableLayoutSettings tls2 = (TableLayoutSettings)ddTool.LayoutSettings;
            // The colour drop-down is laid out as a table of 15 swatches per row.
            tls2.ColumnCount = 15;
            toolColor.DropDown = ddTool;
            toolBackColor.DropDown = ddTool;

            mnuColor.DropDown = ddTool;
            mnuBackColor.DropDown = ddTool;
            // A list set through DropDown raises no DropDownItemClicked under Mono, so the shared
            // list itself hands each click to the handler of the item that opened it.
            ToolStripItemClickedEventHandler colorClicked = null;
            toolColor.DropDownOpening += (s, e) => colorClicked = toolColor_DropDownItemClicked;
            toolBackColor.DropDownOpening += (s, e) => colorClicked = toolBackColor_DropDownItemClicked;
            mnuColor.DropDownOpening += (s, e) => colorClicked = mnuColor_DropDownItemClicked;
            mnuBackColor.DropDownOpening += (s, e) => colorClicked = mnuBackColor_DropDownItemClicked;
            ddTool.ItemClicked += (s, e) => colorClicked(s, e);
        }

        #region Excel操作
        //导出为Excel
        public void ExportReport()
        {
            SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
            SaveFileDialog1.Filter = "Excel File (*.xls)|*.xls";
            SaveFileDialog1.Title = ResStrs.DPrint55;
            SaveFileDialog1.ShowDialog();
            if (SaveFileDialog1.FileName.Length > 0)
            {
                gridMain.ExportToExcel(SaveFileDialog1.FileName, true, true);
            }
        }

        //导出为Excel【要求传入模版文件路径】
        public void ExportReport(string TemplateFile, string strInitialDirectory = "")
        {
            //从XML文件载入数据
            if (gridMain.LoadFromXML(TemplateFile))
            {
                // Going through the property writes the freshly loaded template to the undo file
                // and enables undo.
                CellChanged = true;
            }

            //重新加载数据
            toolLoadData_Click(null, null);

            //弹出 保存文件对话框
            SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
            SaveFileDialog1.Filter = "Excel File (*.xls)|*.xls";
            SaveFileDialog1.Title = ResStrs.DPrint55;
            // An empty string leaves the dialog's starting folder at its default.
            if (strInitialDirectory.Length > 0)
            {
                SaveFileDialog1.InitialDirectory = strInitialDirectory;
            }

            DialogResult ret = SaveFileDialog1.ShowDialog();
            if (ret == DialogResult.OK && SaveFileDialog1.FileName.Length > 0)
            {
                //导出文件
                gridMain.ExportToExcel(SaveFileDialog1.FileName, true, true);
            }
        }

        /// <summary>
        /// 导出为Excel【要求传入模版文件路径】
        /// ret   "" -- 成功/非空字符-- 错误信息
        /// </summary>
        /// <param name="FileName">导出的Excel文件名</param>
        /// <param name="TemplateFile">模版文件名（本类已经提供了创建模版文件的功能）</param>
        /// <param name="ExportFixedRow">ExportFixedRow</param>
        /// <param name="ExportFixedCol">ExportFixedCol</param>
        /// <returns></returns>
        public string ExportReport(string FileName, string TemplateFile, bool ExportFixedRow , bool ExportFixedCol , string _curPage , string _totalPage)
        {
            //检查参数有效性
            FileName = Utility.StrTrim(FileName);
            if (FileName.Length==0)
            {
                return "File name exception.";
            }
            TemplateFile = Utility.StrTrim(TemplateFile);
            if (TemplateFile.Length == 0 || !File.Exists(TemplateFile))
            {
                return "Template file exception.";
            }

            //文件载入并且导出Excel
            try
            {
                //从XML文件载入数据
                if (gridMain.LoadFromXML(TemplateFile))
                    cellChanged = true;
                // The page texts are stored in the fields, not just used for this call, so they
                // also apply to any later load.
                curPage = _curPage;
                totalPage = _totalPage;

                //重新加载数据
                toolLoadData_Click(null, null);
                // Load data still offered: the load was refused and has said why, nothing to write.
                if (toolLoadData.Enabled) return "";

                //导出文件
                gridMain.ExportToExcel(FileName, ExportFixedRow, ExportFixedCol);
                return "";
            }
            catch(Exception ex)
            {
                return ex.Message;               
            }
        }
        #endregion

        #region 电子资料打印（暂时用不到）
        /// <summary>
        /// 选中电子资料模块后的响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printControl_EndSelectEDMSSelfPrint(object sender, System.EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// 制作表格，按照当前格式进行电子资料打印的预览
        /// </summary>
        private void GridMainPrintPreview()
        {
            Font fTitle = new Font("Arial", 18, FontStyle.Bold);
            Color titleColor = new Color();
            StringBuilder TitleStr = new StringBuilder();
            string imgName = "";
            short height = 0;
            //数据表格标题行的处理，并将这些行删除
            for (int i = 1; i < THRows + PHRows + 1; i++)
            {
                if (gridMain.Cell(i, 0).Tag == "TH" && gridMain.Row(i).Visible)
                {
                    fTitle = gridMain.Cell(i, 1).Font;
                    titleColor = gridMain.Cell(i, 1).ForeColor;
                    for (int j = 1; j < gridMain.Cols; j++)
                    {
                        // All cells of every TH row are joined with single spaces. The font and
                        // colour come from column 1 of the last TH row found. If several TH cells
                        // hold images, the last one wins.
                        TitleStr.Append ( gridMain.Cell(i, j).Text + " " );
                        if (gridMain.Cell(i, j).ImageKey.Trim() != "")
                        {
                            imgName = gridMain.Cell(i, j).ImageKey;
                            height = gridMain.Row(i).Height;
                        }
                        
                    }
                    gridMain.Row(i).Delete();
                    i--;
                }
            }
            //处理表格脚注行，设置footer字体
            Font fFooter = new Font("Arial", 18, FontStyle.Bold);
            Color footerColor = new Color();
            // Starts with a tab, and every cell is added trimmed and followed by a tab. A cell
            // that is exactly "&N" therefore appears as "\t&N\t".
            StringBuilder footerStr = new StringBuilder("\t");
            for (int i = RecordCount + 1; i < gridMain.Rows; i++)
            {
                if (gridMain.Cell(i, 0).Tag == "TF" && gridMain.Row(i).Visible)
                {
                    fFooter = gridMain.Cell(i, 1).Font;
                    footerColor = gridMain.Cell(i, 1).ForeColor;
                    for (int j = 1; j < gridMain.Cols; j++)
                    {
                        footerStr.Append(gridMain.Cell(i, j).Text.Trim() + "\t");
                    }
                }
            }

            //因为打印预览的默认footer为： （subTitle）第 &p页         共 &n页 （title），所以要关闭，才能将本级脚注输出
            if (footerStr.ToString().Contains("\t&N\t"))
            {
                gridMain.AutoRedraw = false;
            }

            //打印输出
            if (TitleStr.Length > 0)
            {
                // Existing titles are cleared first, so running the preview again does not stack
                // earlier titles.
                gridMain.ReportTitles.Clear();
                gridMain.ReportTitles.Add(new ReportTitle(TitleStr.ToString(), fTitle, HorizontalAlignment.Center, titleColor, false, 0));
                if (imgName.Length > 0)
                {
                    // ReportTitles is indexed here by Count(), which is taken as the position of
                    // the title just added.
                    gridMain.ReportTitles.Item(gridMain.ReportTitles.Count()).ImageKey = imgName;
                    gridMain.ReportTitles.Item(gridMain.ReportTitles.Count()).Height = height;
                }
            }
            else if (imgName.Length>0)
            {
                gridMain.ReportTitles.Add(new ReportTitle());
                gridMain.ReportTitles.Item(gridMain.ReportTitles.Count()).ImageKey = imgName;
                gridMain.ReportTitles.Item(gridMain.ReportTitles.Count()).Height = height;
            }
            gridMain.PageSetup.PrintTitleRows = PHRows;
            // Worked example, after a load of one row per band with 3 records: the TH row is
            // already deleted, so Rows is 7 (header, PH, 3 DR, TF, PF). This gives 7 − 1×3 − 1 − 1
            // − 1 = 1, and the single bottom title row is the PF row that the load appended.
            gridMain.PageSetup.PrintBottomTitleRows = gridMain.Rows - DRRows * RecordCount - PHRows - TFRows - 1 ;
            gridMain.PageSetup.CenterFooterFont = fFooter;
            gridMain.AutoRedraw = true;
            
            try
            {
                // Any exception from the preview is turned into a message box instead of escaping
                // the click handler.
                gridMain.PrintPreview(ResStrs.DPrint54, true, true, true, true, false, (float)gridMain.PageSetup.Zoom, 0, 0, 0, 0);
            }
            catch
            {
                MessageBox.Show(ResStrs.DPrint17, ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
        #region 求积、平均、最大、最小
        #region 数字统计
        /// <summary>
        /// 20110925 数据统计(求总) 网上的项目要求在表格项加｜（int）
        /// </summary>
        /// <param name="ColIndex"></param>
        /// <param name="keyNum"></param>
        /// <returns>返回值</returns>
        private String GetSum(int ColIndex, string keyNum)
        {
            return GetAVGMAXMIN(ColIndex, keyNum, "sum");
        }

        /// <summary>
        /// 20110925 数据统计(求总) 网上的项目要求在表格项加｜（int）
        /// </summary>
        /// <param name="ColIndex"></param>
        /// <returns>返回值</returns>
        private String GetSum(int ColIndex)
        {
            int resultValue = 0;

            for (int i = 0; i < DocTreeList.Count; i++)
            {
                SetProgress(0, DocTreeList.Count, i + 1);

                string middleValue = GetAVGMAXMIN(ColIndex, (string)DocTreeList[i]["KeyNum"] + "%", "sum");
                try
                {
                    int MidV = System.Convert.ToInt32(middleValue);
                    resultValue += MidV;
                }
                catch
                {
                }
            }
            return resultValue.ToString();
        }


        /// <summary>
        /// 20110925 数据统计（求算术平均值） 网上的项目要求在表格项加｜（int）
        /// </summary>
        /// <param name="ColIndex"></param>
        /// <returns>返回值</returns>
        private String GetAverage(int ColIndex)
        {
            int resultValue = 0;

            for (int i = 0; i < DocTreeList.Count; i++)
            {
                SetProgress(0, DocTreeList.Count, i + 1);

                string middleValue = GetAVGMAXMIN(ColIndex, (string)DocTreeList[i]["KeyNum"] + "%", "sum");
                try
                {
                    int MidV = System.Convert.ToInt32(middleValue);
                    resultValue += MidV;
                }
                catch
                {
                }
            }
            resultValue = resultValue / DocTreeList.Count;
            return resultValue.ToString();
        }

        /// <summary>
        /// 20110925 数据统计（找最大） 网上的项目要求在表格项加｜（int）
        /// </summary>
        /// <param name="ColIndex"></param>
        /// <returns>返回值</returns>
        private String GetMax(int ColIndex)
        {
            int resultValue = 0;

            for (int i = 0; i < DocTreeList.Count; i++)
            {
                SetProgress(0, DocTreeList.Count, i + 1);

                string middleValue = GetAVGMAXMIN(ColIndex, (string)DocTreeList[i]["KeyNum"] + "%", "sum");
                try
                {
                    int MidV = System.Convert.ToInt32(middleValue);
                    if (resultValue < MidV)
                    {
                        resultValue = MidV;
                    }
                }
                catch
                {
                }
            }
            return resultValue.ToString();
        }

        /// <summary>
        /// 20110925 数据统计（找最小） 网上的项目要求在表格项加｜（int）
        /// </summary>
        /// <param name="ColIndex"></param>
        /// <returns>返回值</returns>
        private String GetMin(int ColIndex)
        {
            int resultValue = 0;
            int minIndex = 0;

            for (int i = 0; i < DocTreeList.Count; i++)
            {
                SetProgress(0, DocTreeList.Count, minIndex + 1);

                string middleValue = GetAVGMAXMIN(ColIndex, (string)DocTreeList[i]["KeyNum"] + "%", "sum");
                try
                {
                    int MidV = System.Convert.ToInt32(middleValue);
                    if (minIndex == 0)
                    {
                        resultValue = MidV;
                    }
                    if (resultValue > MidV)
                    {
                        resultValue = MidV;
                    }

                }
                catch
                {
                }
                minIndex = minIndex + 1;
            }
            return resultValue.ToString();
        }


        /// <summary>
        /// 统计数字（总、平均、最大、最小）
        /// </summary>
        /// <param name="ColIndex">数据源（情况参考09年规范版定义）</param>
        /// <param name="keyNum">关键号（文件夹中的某个关键号串）</param>
        /// <param name="MathKey">统计方式（固定字符串：sum、avg、max、min）</param>
        /// <returns>返回统计数字</returns>
        private String GetAVGMAXMIN(int ColIndex, string keyNum, string MathKey)
        {
            string tableName;
            string whereStr;

            switch (ColIndex)
            {
                case 1:
                    tableName = "EDMSPROJECT";
                    whereStr = " where DelFlag = 0";
                    break;
                case 2:
                    tableName = "EDMSSUBPRJ";
                    whereStr = " where DelFlag = 0";
                    break;
                case 3:
                    tableName = "EDMSFOLDER";
                    whereStr = " where DelFlag = 0";
                    break;
                case 4:
                    tableName = "EDMSDOCUMENT" + keyNum.Substring(0, 8);
                    whereStr = " where DelFlag = 0 and preAttrib = 3";
                    break;
                case 5:
                    tableName = "EDMSDOCUMENT" + keyNum.Substring(0, 8);
                    whereStr = " where DelFlag = 0 and  preAttrib != 3";
                    break;
                case 6:
                    tableName = "EDMSDCTSOURCE" + keyNum.Substring(0, 8);
                    whereStr = " where preAttrib = 1";
                    break;
                case 7:
                    tableName = "EDMSDCTSOURCE" + keyNum.Substring(0, 8);
                    whereStr = " where preAttrib = 2";
                    break;
                case 8:
                    tableName = "EDMSDCTSOURCE" + keyNum.Substring(0, 8);
                    whereStr = " where preAttrib = 3";
                    break;
                case 9:
                    tableName = "EDMSTBLSOURCE" + keyNum.Substring(0, 8);
                    whereStr = "";
                    break;
                case 10:
                    tableName = "EDMSPRETBLSOURCE" + keyNum.Substring(0, 8);
                    whereStr = "";
                    break;
                default:
                    tableName = "";
                    whereStr = "";
                    break;

            }


            // Example: ColIndex 3, keyNum "AB%" and "sum" give "select sum(b.myCount) from (select
            // a.keynum ,count(a.id) as myCount from (select keynum ,id from EDMSFOLDER  where
            // DelFlag = 0) a where a.keynum like 'AB%' group by a.keynum) b".
            string getSqlCommandText = string.Format("select {0}(b.myCount) from (select a.keynum ,count(a.id) as myCount from (select keynum ,id from {1} {2}) a where a.keynum like '{3}' group by a.keynum) b"
                , MathKey, tableName, whereStr, keyNum);
            return GetFieldValueBySql(getSqlCommandText);
        }


        private String GetConvert(string ColIndex)
        {
            return null;
        }
        #endregion


        #region 数据库操作
        private String GetFieldValueBySql(string sql)
        {
            return null;
        }
        #endregion
        #endregion
        #region 进度条
        /// <summary>
        /// Maximum is set before Minimum and Value, so when a larger range replaces the 0–100 reset
        /// range the value always fits. Refresh repaints the bar at once, because the long loops
        /// that call this run on the UI thread without handling messages.
        /// </summary>
        private void SetProgress(int minimum, int maximum, int value)
        {
            tssPrgBar.Maximum = maximum;
            tssPrgBar.Minimum = minimum;
            tssPrgBar.Value = value;
            tssPrgBar.Visible = true;
            tssPrgBar.ProgressBar.Refresh();
        }

        /// <summary>
        /// Hides the bar and restores the 0–100 range, so the next SetProgress starts from a known
        /// state.
        /// </summary>
        private void ResetProgress()
        {
            tssPrgBar.Visible = false;
            tssPrgBar.Maximum = 100;
            tssPrgBar.Minimum = 0;
            tssPrgBar.Value = 0;
        }
        #endregion
        #region 设置工具栏和菜单栏状态
        private void SetLabel(string value)
        {
            // The leading spaces indent the text inside the sunken, springing status label. The
            // owner is refreshed right away so that the text shows during the blocking load.
            tsbPrgBar.Text = "       " + value;
            if (tsbPrgBar.Owner != null)
            {
                tsbPrgBar.Owner.Refresh();
            }
        }

        #endregion
        #region Event Procedure
        /// <summary>
        /// Resets the designer to an empty template. With a non-null sender it also makes a new
        /// self-print record named "eZReportor", built from AddTableColumns' schema, and uses that
        /// name as the window caption. The record is created with NewRow and never added to the
        /// table.
        /// </summary>
        private void NewEmptyReport(object sender, System.EventArgs e)
        {
            if (sender != null)
            {
                DataTable DataTableSource = new DataTable("EDMSSelfPrintBase");
                AddTableColumns(DataTableSource);
                eSOLRIFENSelfPrintBase = DataTableSource.NewRow();
                // DataRow column lookups fall back to a case-insensitive match, so "ID" and "Name"
                // reach the "id" and "NAME" columns defined in AddTableColumns.
                eSOLRIFENSelfPrintBase["ID"] = 0;
                eSOLRIFENSelfPrintBase["Name"] = "eZReportor";
                this.Text = eSOLRIFENSelfPrintBase["Name"].ToString();
            }

            ///清空Cell区的内容
            gridMain.Range(1, 1, gridMain.Rows - 1, gridMain.Cols - 1).ClearAll();
            ///将打印定义导出为XML到undoFile文件
            gridMain.ExportToXML(OpUser.UserCombine("undo"));
            ///将打印定义导出为XML到emptyFile文件
            gridMain.ExportToXML(OpUser.UserCombine("empty"));

            toolUndo.Enabled = false;
            mnuUndo.Enabled = false;
            toolRedo.Enabled = false;
            mnuRedo.Enabled = false;
            toolCmbZoom.Text = "100%";

            // "0|1|0" gives OnePageOneRecord = false, AutoFillPH = true and AutoFillLeft = false.
            // A tag with fewer than three parts would leave all three flags as they were.
            gridMain.Tag = "0|1|0";
            string flagsText = (string)gridMain.Tag;
            string[] flags = flagsText.Split(new char[] { '|' });
            if (flags.Length > 2)
            {
                if (flags[0] == "1")
                {
                    OnePageOneRecord = true;
                }
                else
                {
                    OnePageOneRecord = false;
                }

                if (flags[1] == "1")
                {
                    AutoFillPH = true;
                }
                else
                {
                    AutoFillPH = false;
                }

                if (flags[2] == "1")
                {
                    AutoFillLeft = true;
                }
                else
                {
                    AutoFillLeft = false;
                }
            }

            gridMain.Cell(1, 1).SetFocus();
        }

        /// <summary>
        /// 保存当前打印表格定义到当前模版文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolSave_Click(object sender, System.EventArgs e)
        {
            if (gridMain.ExportToXML(CurrentTemplateFile))
            {
                MessageBox.Show(ResStrs.DPrint4, ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cellChanged = false;
            }
        }

        #region 工具栏上的按钮事件
        private void toolPageSetup_Click(object sender, System.EventArgs e)
        {

            // The wait cursor is reset in finally, so the cursor recovers even when the dialog
            // throws.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                //根据经验，如果设置不同PageSetup的时候，预定义 PageSetup.Pages数与 实际输出的 Pages数可能不一致（大多数时候是较少）
                //导致在模版设计的时候，不一致，可能仍然看不到 底部总页数 区域。例如：当 pages = 4 时可能正常设计，页面设置为 pages = 3 （假设实际情况 pages = 3 时，需要4页） 打印预览可能会导致看不到底部总页数
                //所以建议在页面设置后，注意观察打印预览，有时需要调整PageSetup.Pages
                gridMain.ShowPageSetupDialog();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "eZReportor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void toolPrintPreview_Click(object sender, System.EventArgs e)
        {
            GridMainPrintPreview();
        }

        private void toolPrint_Click(object sender, System.EventArgs e)
        {
            gridMain.Print();
        }

        /// <summary>
        /// UpdateToolBar sets cellChanged through the field, so cut, copy and paste mark the grid
        /// changed without taking a new undo snapshot.
        /// </summary>
        private void toolCopy_Click(object sender, System.EventArgs e)
        {
            gridMain.Selection.CopyData();
            UpdateToolBar();
        }

        private void toolCut_Click(object sender, System.EventArgs e)
        {
            gridMain.Selection.CutData();
            UpdateToolBar();
        }

        private void toolPaste_Click(object sender, System.EventArgs e)
        {
            gridMain.Selection.PasteData();
            UpdateToolBar();
        }

        /// <summary>
        /// Undo has a single level. The current grid goes to the redo file, the undo file (the
        /// state before the last change) is loaded, and undo is disabled until the next edit writes
        /// a new snapshot.
        /// </summary>
        private void toolUndo_Click(object sender, System.EventArgs e)
        {
            toolRedo.Enabled = true;
            mnuRedo.Enabled = true;
            toolUndo.Enabled = false;
            mnuUndo.Enabled = false;

            //将打印定义导出到一个名为redoFile的文件
            gridMain.ExportToXML(OpUser.UserCombine("redo"));

            //LoadFromXML  读取undoFile文件
            gridMain.LoadFromXML(OpUser.UserCombine("undo"));

            // Undo can restore a layout with different band sizes, so the counters must be
            // recounted before InsertRow, DeleteRow or GridDivision runs again.
            ResetRowNumber();//重新定位多区域（如：标题行、表体行等）的Caption的初始行数，为重新计算多区域的起始结束行数奠定基础！

            gridMain.Refresh();
        }

        /// <summary>
        /// Loads the redo file written by the last undo. The undo file is not touched, so undo is
        /// available again and swaps back to the earlier state.
        /// </summary>
        private void toolRedo_Click(object sender, System.EventArgs e)
        {
            toolRedo.Enabled = false;
            mnuRedo.Enabled = false;
            toolUndo.Enabled = true;
            mnuUndo.Enabled = true;

            //读取文件
            gridMain.LoadFromXML(OpUser.UserCombine("redo"));

            ResetRowNumber();//重新定位多区域（如：标题行、表体行等）的Caption的初始行数，为重新计算多区域的起始结束行数奠定基础！

            gridMain.Refresh();
        }

        private void toolFind_Click(object sender, System.EventArgs e)
        {
            // Control.FindForm returns the form that contains the grid, and that form is shown
            // here.
            Form myForm = gridMain.FindForm();
            myForm.Show();
        }

        /// <summary>
        /// Only records the path. frmMain_Load does the actual load, so call this before the form
        /// is first shown.
        /// </summary>
        public void LoadXML(string TemplateFile)
        {
            CurrentTemplateFile = TemplateFile;
        }


        /// <summary>
        /// Loads the template, fills it and opens the preview. If the template fails to load,
        /// nothing else happens.
        /// </summary>
        public void PrintPreview(string TemplateFile)
        {
            //从XML文件载入数据
            if (gridMain.LoadFromXML(TemplateFile))
            {
                //重新加载数据
                toolLoadData_Click(new object(), new EventArgs());

                //打印视图
                GridMainPrintPreview();
            }
        }

        /// <summary>
        /// Fills a template without showing the form and returns the filled grid as an XML string,
        /// or null when the template does not load. The handle is created first because the data
        /// load copies and pastes through the grid and the clipboard.
        /// </summary>
        public string PrepareDataPreview(string TemplateFile)
        {
            if (!IsHandleCreated)
            {
                CreateHandle();

            }
            //从XML文件载入数据
            if (gridMain.LoadFromXML(TemplateFile))
            {
                //重新加载数据
                toolLoadData_Click(new object(), new EventArgs());
                //返回带有数据信息的 gridMain的xml

                return gridMain.ExportToXMLString();
            }
            else
                return null;
        }
       
        #region toolLoadData_Click
        /// <summary>
        /// 加载工程列表中制作好的打印模块定义，以表格的形式展现出来【主要的两种方式：设计器(制单形式)、管理器(范本形式)】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolLoadData_Click(object sender, System.EventArgs e)
        {
            // Keeps the font, width and height handlers from counting the load's own changes as
            // edits.
            loadFlag = true;

            //版本信息源
            int dataSourceCount = dataTableInput.Rows.Count;
            // A designer given a DataTable fills from that table, as the field picker does; an
            // empty one is a report without data.
            if (SystemFlag == (int)ReportFlagEnum.Design && dataTableInput.Columns.Count > 0) SystemFlag = (int)ReportFlagEnum.System;
            // A non-design load with no input rows is refused before anything changes. The Load
            // button stays enabled, which ExportReport's string overload uses to detect the
            // refusal.
            if (SystemFlag != (int)ReportFlagEnum.Design && dataSourceCount == 0)
            {
                System.Windows.Forms.MessageBox.Show(ResStrs.DPrint18, ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Cursor = System.Windows.Forms.Cursors.Default;
                loadFlag = false;
                return;

            }

            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            //存储当前打印定义
            bool isCellChanged = CellChanged;
            //将打印定义导出到一个名为styleFile的文件
            gridMain.ExportToXML(OpUser.UserCombine("style"));

            SetLabel(ResStrs.DPrint36);
            // Redraw is paused during the row and cell work and resumed near the end.
            gridMain.AutoRedraw = false;

            THRows = 0;
            PHRows = 0;
            DRRows = 0;
            PFRows = 0;
            TFRows = 0;

            //行类型统计
            for (int nRowIndex = 1; nRowIndex < gridMain.Rows; nRowIndex++)
            {
                string RowHeader = gridMain.Cell(nRowIndex, 0).Tag;
                switch (RowHeader.ToUpper())
                {
                    case ("TH"):
                        THRows++;
                        break;
                    case ("PH"):
                        PHRows++;
                        break;
                    case ("DR"):
                        DRRows++;
                        break;
                    case ("PF"):
                        PFRows++;
                        break;
                    case ("TF"):
                        TFRows++;
                        break;
                    default:
                        break;
                }
            }

            //循环字段编辑
            //[Field(0@a, 1b,2 c,34 d,5e,6 f,)4651231]
            StringBuilder Columns = new StringBuilder(",");
            if (SystemFlag != (int)ReportFlagEnum.Design)      //不是制单形式，而是管理器范本形式，因此每行显示一个文件夹
            {
                //根据版本列表为Columns赋值
                foreach (DataColumn columnDataSource in dataTableInput.Columns)
                {
                    Columns.Append(columnDataSource.Caption.ToString() + ",");
                }

            }

            
            int headRowCount = 0;
            #region 格式判断  //判断字段是否符合Field格式
            //格式判断
            List<StringBuilder> adList = new List<StringBuilder>();
            List<StringBuilder> asList = new List<StringBuilder>();
            // Checks field references in the TH, PH, PF and TF rows against the input captions,
            // and collects the PF and TF text. In design mode no check runs.
            for (int i = 1; i < gridMain.Rows; i++)
            {

                if (gridMain.Cell(i, 0).Tag == "TH")
                {
                    headRowCount++;
                    for (int j = 1; j < gridMain.Cols; j++)
                    {
                        string sCell = gridMain.Cell(i, j).Text;
                        if (SystemFlag != (int)ReportFlagEnum.Design)//不是制单形式
                        {
                            //表格Cell内容包含Field、"(",")"
                            if (sCell.Contains("|") && sCell.Contains("(") && sCell.Contains(")"))
                            {
                                //1|
                                int IndexTemp = sCell.IndexOf("|") + 1;
                                //(a)
                                int lTemp = sCell.IndexOf(")") - IndexTemp;

                                if (!Columns.ToString().ToUpper().Contains("," + sCell.Substring(IndexTemp, lTemp).ToUpper() + ","))
                                {
                                    // The load stops after a message. toolReturn_Click reloads the
                                    // saved layout and resets loadFlag, so the grid is back in its
                                    // editing state.
                                    MessageBox.Show(ResStrs.DPrint29, ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.Cursor = Cursors.Default;
                                    toolReturn_Click(null, null);
                                    return;

                                }
                            }
                        }
                    }


                }
                else if (gridMain.Cell(i, 0).Tag == "PH")
                {
                    //增加标题行数
                    headRowCount++;

                    for (int j = 1; j < gridMain.Cols; j++)
                    {
                        //读取当前格“当前页次”内容
                        string sCell = gridMain.Cell(i, j).Text;

                        // The markers match in any case; the rest of the cell keeps its text, and
                        // the &N replace works on the cell as the &P replace left it.
                        if (sCell.ToUpper().Contains("&P"))
                        {
                            
                            // The replace runs on the cell as it currently is, so marker text such
                            // as "Page &P" keeps its surrounding words.
                            gridMain.Cell(i, j).Text = Regex.Replace(gridMain.Cell(i, j).Text, "&P", curPage, RegexOptions.IgnoreCase);
                        }
                        if (sCell.ToUpper().Contains("&N"))
                        {
                            gridMain.Cell(i, j).Text = Regex.Replace(gridMain.Cell(i, j).Text, "&N", totalPage, RegexOptions.IgnoreCase);
                        }

                        if (SystemFlag != (int)ReportFlagEnum.Design)//不是制单形式
                        {
                            //判断字段存在
                            if (sCell.Contains("|") && sCell.Contains("(") && sCell.Contains(")"))
                            {
                                int IndexTemp = sCell.IndexOf("|") + 1;
                                int lTemp = sCell.IndexOf(")") - IndexTemp;

                                if (!Columns.ToString().ToUpper().Contains("," + sCell.Substring(IndexTemp, lTemp).ToUpper() + ","))
                                {
                                    MessageBox.Show(ResStrs.DPrint29, ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.Cursor = Cursors.Default;
                                    toolReturn_Click(null, null);
                                    return;

                                }
                            }

                        }
                    }
                }

                else if (gridMain.Cell(i, 0).Tag == "PF")
                {
                    // One tab-separated line per PF row, with one entry per column from 1 onward.
                    // It is later re-added below the data through AddItem.
                    StringBuilder adItem = new StringBuilder();
                    for (int j = 1; j < gridMain.Cols; j++)
                    {
                        string sCell = gridMain.Cell(i, j).Text;
                        if (SystemFlag != (int)ReportFlagEnum.Design)//不是制单形式
                        {
                            if (sCell.Contains("|") && sCell.Contains("(") && sCell.Contains(")"))
                            {
                                int IndexTemp = sCell.IndexOf("|") + 1;
                                int lTemp = sCell.IndexOf(")") - IndexTemp;

                                if (!Columns.ToString().ToUpper().Contains("," + sCell.Substring(IndexTemp, lTemp).ToUpper() + ","))
                                {
                                    MessageBox.Show(ResStrs.DPrint29, ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.Cursor = Cursors.Default;
                                    toolReturn_Click(null, null);
                                    return;

                                }
                            }

                        }

                        // A cell that holds only "&p" is left empty in the collected footer text,
                        // so later cells keep their columns. Other cells, including "&N", are kept
                        // tab-separated.
                        if (gridMain.Cell(i, j).Text.Trim().ToLower() != "&p")
                            adItem.Append(gridMain.Cell(i, j).Text + "\t");
                        else
                            adItem.Append("\t");

                    }
                    // The PF rows are deleted below, so this list is the only copy of their text
                    // that carries into the filled report.
                    adList.Add(adItem);
                }
                else if (gridMain.Cell(i, 0).Tag == "TF")
                {
                    StringBuilder asItem = new StringBuilder();
                    for (int j = 1; j < gridMain.Cols; j++)
                    {
                        string sCell = gridMain.Cell(i, j).Text;
                        if (SystemFlag != (int)ReportFlagEnum.Design)//不是制单形式
                        {
                            if (sCell.Contains("|") && sCell.Contains("(") && sCell.Contains(")"))
                            {
                                int IndexTemp = sCell.IndexOf("|") + 1;
                                int lTemp = sCell.IndexOf(")") - IndexTemp;

                                if (!Columns.ToString().ToUpper().Contains("," + sCell.Substring(IndexTemp, lTemp).ToUpper() + ","))
                                {
                                    MessageBox.Show(ResStrs.DPrint29, ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.Cursor = Cursors.Default;
                                    toolReturn_Click(null, null);
                                    return;
                                }
                            }
                        }
                        asItem.Append(gridMain.Cell(i, j).Text + "\t");
                    }
                    asList.Add(asItem);
                }
            }
            #endregion
            #region 删除尾部行
            // The page-foot rows are removed now and re-added after the last record. i-- keeps the
            // loop on the same index after each delete, so neighbouring PF rows are all removed.
            for (int i = 1; i < gridMain.Rows; i++)
            {
                string fRowTag = Utility.StrTRIM(gridMain.Cell(i, 0).Tag);
                if (fRowTag == "PF")
                {
                    gridMain.Row(i).Delete();
                    i--;
                }

            }
            #endregion
            //记录位置和值
            Dictionary<string, string> FormulaCell = new Dictionary<string, string>();
            // Heights of the template DR rows, keyed by their grid row. They are repeated over the
            // inserted record rows below.
            Dictionary<int, short> rowHeightCell = new Dictionary<int, short>();//行高数值，保存数据行的行高

            // The key row for the k-th DR row is THRows + PHRows + k. With one TH and one PH row,
            // the first DR row is keyed as row 3, which matches its grid row only when the TH and
            // PH rows all sit above the DR rows.
            int i_rowbegin = THRows + PHRows;
            int firstRecordRow = 0; //数据部分 表头 的开始列
            // Copy and paste start at column 0, so the band-caption column is part of the copied
            // block.
            int i_cellbegin = 0;
            bool firstFlag = true; //表头行的开始列  
            // Only DR rows are recorded. firstRecordRow keeps the grid index of the first DR row, which
            // is where the template block is copied from and where pasting starts.
            for (int row = 1; row < gridMain.Rows; row++)
            {
                if (gridMain.Cell(row, 0).Tag == "DR")
                {

                    //行高 保存在 rowHeightCell
                    rowHeightCell.Add(row, gridMain.Row(row).Height);

                    i_rowbegin++;
                    for (int j = 1; j < gridMain.Cols; j++)
                    {
                        if (firstFlag)
                        {
                            firstFlag = false; //数据部分 表头 的开始列
                            firstRecordRow = row;
                        }
                        string curCell = gridMain.Cell(row, j).Text;
                        if (curCell != "" && curCell != null)
                        {
                            // This key must match the "n,k" keys built later from headRowCount +
                            // DRRows * m. If the row base changes here, it must change there too,
                            // or no cell gets filled.
                            string TempStr = i_rowbegin.ToString() + "," + j.ToString();
                            if (!FormulaCell.ContainsKey(TempStr))//存放需要填写的变量数据和 对应位置，例如<i_rowbegin,j>  <DocName|keynum,Field(1@b)|keynum,"字符串">
                            {

                                if (SystemFlag == (int)ReportFlagEnum.Design)//制单形式，把第一号key作为附加数据
                                {
                                    // Design mode appends "|" and the first entry's KeyNum. The
                                    // per-entry copies below replace everything after the first
                                    // "|" with their own KeyNum.
                                    curCell = curCell + "|" + (string)DocTreeList[0]["KeyNum"];
                                }
                                FormulaCell.Add(TempStr, curCell);
                            }

                        }
                    }
                }

            }


            // Copies the template DR block to the clipboard. It is pasted once into each inserted
            // record position, and the clipboard is cleared after the pastes.
            gridMain.Range(firstRecordRow, i_cellbegin, firstRecordRow + DRRows - 1, gridMain.Cols - 1).CopyData();

            if (SystemFlag != (int)ReportFlagEnum.Design)
            {
                // A template whose DR rows hold no text has nothing to fill, so the load is
                // refused and the layout restored.
                if (FormulaCell.Keys.Count == 0)
                {
                    MessageBox.Show(ResStrs.DPrint5, ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.Cursor = Cursors.Default;
                    toolReturn_Click(null, null);
                    return;
                }
                else
                {
                    foreach (string jobKey in FormulaCell.Keys)
                    {

                        string tempValue = FormulaCell[jobKey];
                        if (tempValue.ToLower().IndexOf("field") > -1)
                        {
                            // Here the field name is the text between the first "(" and the first
                            // ")". This extraction differs from the "|" based one used for the
                            // header rows.
                            int IndexTemp = tempValue.IndexOf("(") + 1;
                            int lTemp = tempValue.IndexOf(")") - IndexTemp;
                            if (!Columns.ToString().ToUpper().Contains("," + tempValue.Substring(IndexTemp, lTemp).ToUpper() + ","))//不包含
                            {
                                MessageBox.Show(ResStrs.DPrint29, ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                this.Cursor = Cursors.Default;
                                toolReturn_Click(null, null);
                                return;

                            }
                        }
                    }

                }
            }

            if (SystemFlag != (int)ReportFlagEnum.Design)
            {



                // Each further record copies its keys from the rows DRRows above it, so the
                // template chain spreads forward. Example: THRows = 1, PHRows = 1, DRRows = 2 and
                // 3 records: record 1 keys rows 5 and 6 from rows 3 and 4, and record 2 keys rows
                // 7 and 8 from rows 5 and 6.
                for (int tl = 1; tl < dataSourceCount; tl++)
                {

                    int Irow = THRows + PHRows + 1 + DRRows * tl;
                    for (int si = Irow + DRRows, j = Irow; j < si; j++)
                        for (int k = 1; k < gridMain.Cols; k++)
                        {
                            string relCell = j.ToString() + "," + k.ToString();
                            if (!FormulaCell.ContainsKey(relCell))
                            {
                                string relCell_for = Convert.ToString(j - DRRows) + "," + k.ToString();
                                if (FormulaCell.ContainsKey(relCell_for))
                                {
                                    FormulaCell.Add(relCell, FormulaCell[relCell_for]);
                                }

                            }

                        }
                }
            }
            else
            {
                // Entry 0 already has its keys from the template rows. Every later entry copies
                // the key of the row DRRows above and swaps the KeyNum suffix for its own.
                for (int u = 0; u < DocTreeList.Count; u++)
                {
                    int Irow = THRows + PHRows + 1 + DRRows * u;
                    for (int si = Irow + DRRows, j = Irow; j < si; j++)
                        for (int k = 1; k < gridMain.Cols; k++)
                        {
                            string relCell = j.ToString() + "," + k.ToString();
                            if (!FormulaCell.ContainsKey(relCell))
                            {
                                if (u > 0)
                                {
                                    // j为这一行，寻找上一行的数据
                                    string relCell_for = Convert.ToString(j - DRRows) + "," + k.ToString();
                                    if (FormulaCell.ContainsKey(relCell_for))
                                    {
                                        //上一行的内容为：若是DocName（Keynum）/Field(1@u)(Keynum) + 具体的DocName/Keynumde这一行之后，新构建的专门定位该行的Keynum
                                        string Str = FormulaCell[relCell_for];
                                        // Keeps the text before the first "|", so a "|" inside the
                                        // cell text itself would cut the copy there.
                                        string subStr = Str.Substring(0, Str.IndexOf('|'));
                                        subStr = subStr + "|" + (string)DocTreeList[u]["KeyNum"];

                                        FormulaCell.Add(relCell, subStr);
                                    }

                                }
                            }

                        }
                }
            }

            int tempRow = 0;
            if (SystemFlag != (int)ReportFlagEnum.Design)
            {
                RecordCount = dataSourceCount;
                // The template block already serves as one record, so only the remaining ones need
                // rows. Example: 2 DR rows and 3 records insert 4 rows.
                tempRow = DRRows * (dataSourceCount - 1);
            }
            else
            {
                RecordCount = DocTreeList.Count - 1;
                tempRow = DRRows * (DocTreeList.Count - 1);
            }
            // Inserts before the first DR row, which pushes the template block down to the last
            // record's position. The pastes below then fill the inserted rows.
            gridMain.InsertRow(THRows + PHRows + 1, tempRow);
            // Both branches paste one copy for every record except the last, because that record
            // is the template block itself. Non-design pastes RecordCount − 1 copies, and design
            // pastes DocTreeList.Count − 1 copies, which equals RecordCount.
            if (SystemFlag != (int)ReportFlagEnum.Design)
                for (int i = 0; i < RecordCount - 1; i++)
                {

                    gridMain.Cell(firstRecordRow + i * DRRows, i_cellbegin).PasteData();
                }
            else
                for (int i = 0; i < RecordCount; i++)
                {

                    gridMain.Cell(firstRecordRow + i * DRRows, i_cellbegin).PasteData();
                }
            System.Windows.Forms.Clipboard.Clear();

            // Cycles through the template heights. Example: template rows 3 and 4 with heights 24
            // and 30, and tempRow = 4, give rows 3 to 6 the heights 24, 30, 24, 30. The cycle
            // wraps when firstRecordRow + rowTemplate is not a saved key.
            int rowTemplate = 0;//样本行区位置
            for (int x = 0; x < tempRow; x++)//设置数据表体行的行高
            {
                if (!rowHeightCell.ContainsKey(firstRecordRow + rowTemplate))
                {
                    rowTemplate = 0;
                }
                gridMain.Row(firstRecordRow + x).Height = rowHeightCell[firstRecordRow + rowTemplate];

                rowTemplate = rowTemplate + 1;

            }
            //清除所有空行属性，整个表格可能最初就没有定义，则认为表单形式为 数据行体，统一属性
            for (int l = 1; l < gridMain.Rows; l++)
            {
                // Rows with an empty band tag are treated as data rows, so the later tag checks
                // and GetColumnTotals include them.
                if (gridMain.Cell(l, 0).Tag == "")
                {
                    gridMain.Cell(l, 0).Tag = "DR";
                    gridMain.Cell(l, 0).Text = ResStrs.DPrint26;

                }
            }
            #region 重要逻辑
            //处理
            SetLabel(ResStrs.DPrint40);
            SetProgress(0, 100, 10);
            // headRowCount counted the TH and PH rows. The +1 turns it into the grid row of the
            // first DR row, matching the FormulaCell key base.
            headRowCount++;
            if (SystemFlag != (int)ReportFlagEnum.Design)
            {
                // Fills record m from dataTableInput row m. Field cells take the named column's
                // value. Other text is written only into empty cells, because pasted cells already
                // hold it.
                for (int m = 0; m < dataSourceCount; m++)
                {
                    // mindex is the first row of record m. For example, headRowCount = 3 and
                    // DRRows = 2 give rows 3, 5, 7, ...
                    int mindex = headRowCount + DRRows * m;
                    // ln makes sure each record gets only one page break, at its first row.
                    for (int si2 = mindex + DRRows, ln = 0, n = mindex; n < si2; n++)
                    {
                        //添加所有Cell的值
                        for (int k = 1; k < gridMain.Cols; k++)
                        {
                            string relCell = n.ToString() + "," + k.ToString();

                            //当Cell定义了内容
                            if (FormulaCell.ContainsKey(relCell))
                            {
                                string formulaCellString = FormulaCell[relCell];
                                if (formulaCellString.ToLower().IndexOf("field") > -1)//数据字段，是公式，则直接为其赋值
                                {
                                    int IndexTemp = formulaCellString.IndexOf("(") + 1;
                                    int lTemp = formulaCellString.IndexOf(")") - IndexTemp;
                                    string fieldName = formulaCellString.Substring(IndexTemp, lTemp);
                                    // The name between the parentheses must be a column of
                                    // dataTableInput, which the checks above have already
                                    // confirmed.
                                    gridMain.Cell(n, k).Text = dataTableInput.Rows[m][fieldName].ToString();
                                }
                                else
                                {
                                    if (gridMain.Cell(n, k).Text == "")
                                    {
                                        gridMain.Cell(n, k).Text = formulaCellString;
                                    }
                                }
                            }
                        }

                        //只输出一页，插入p页
                        if (OnePageOneRecord)
                        {
                            if (ln == 0)
                            {
                                ln++;
                                gridMain.HPageBreaks.Add(n);
                            }
                        }
                    }
                }
            }
            else
            {
                // Design mode takes its values from statistics, not from the input table. Take
                // "Field(3)|K1" as an example: it reads source index 3 and the pattern "K1%", and
                // the cell gets GetSum for that source. Index 0 writes the entry's Name instead.
                for (int m = 0; m < DocTreeList.Count; m++)
                {
                    SetProgress(0, DocTreeList.Count, m + 1);

                    for (int si2 = headRowCount + DRRows * m + DRRows, ln = 0, n = headRowCount + DRRows * m; n < si2; n++)
                    {
                        for (int k = 1; k < gridMain.Cols; k++)
                        {
                            string relCell = n.ToString() + "," + k.ToString();

                            //当Cell定义了内容
                            if (FormulaCell.ContainsKey(relCell))
                            {
                                string fc = FormulaCell[relCell];
                                if (fc.ToLower().IndexOf("field") > -1)//数据字段
                                {
                                    int IndexTemp = fc.IndexOf("(") + 1;
                                    int lTemp = fc.IndexOf(")") - IndexTemp;
                                    string keyNumPattern = fc.Substring(fc.IndexOf('|') + 1) + "%";//关键号
                                    //数据统计
                                    int sourceIndex = Convert.ToInt32(fc.Substring(IndexTemp, lTemp));//取得数据源（Col）
                                    if (sourceIndex == 0)
                                    {
                                        gridMain.Cell(n, k).Text = ((string)DocTreeList[m]["Name"]);
                                        continue;
                                    }
                                    gridMain.Cell(n, k).Text = (GetSum(sourceIndex, keyNumPattern));//计算出这就是求一个和。
                                }
                                else
                                {//非数据字段
                                    if (gridMain.Cell(n, k).Text == "")
                                    {
                                        gridMain.Cell(n, k).Text = fc;
                                    }
                                }
                            }
                        }


                        if (OnePageOneRecord)
                        {
                            if (ln == 0)
                            {
                                ln++;
                                gridMain.HPageBreaks.Add(n);
                            }
                        }
                    }
                }
            }

            //设置页次标题
            foreach (StringBuilder item in adList)
            {
                if (SystemFlag != (int)ReportFlagEnum.Design)
                    gridMain.AddItem(item.ToString(), false);
                else
                {
                    // In form mode a page-footer item is passed through GetColumnTotals. Cells
                    // there that contain ResStrs.DPrint41 become the sum of that column over the
                    // DR rows.
                    gridMain.AddItem(GetColumnTotals(item), false);
                }
                gridMain.Cell(gridMain.Rows - 1, 0).Tag = "PF";
            }

            SetLabel(ResStrs.DPrint39);

            // Hides the band-caption column and the letter header, so only report content shows
            // and prints.
            gridMain.Row(0).Visible = false;
            gridMain.Column(0).Visible = false;
            SetLabel("");
            ResetProgress();
            #endregion

            // Locking prevents editing of the filled grid until toolReturn_Click unlocks it.
            gridMain.Locked = true;
            gridMain.Refresh();
            this.gridMain.AutoRedraw = true;

            #region 控制工具栏
            //恢复原样
            this.toolSave.Enabled = false;
            this.mnuSave.Enabled = false;
            this.mnuLoadData.Enabled = false;
            this.toolLoadData.Enabled = false;
            this.toolReportType.Enabled = false;
            this.toolDataSource.Enabled = false;

            this.mnuInsertRow.Enabled = false;
            this.mnuDeleteRow.Enabled = false;
            this.mnuInsertCol.Enabled = false;
            this.mnuDeleteCol.Enabled = false;

            this.mnuPrintPreview.Enabled = true;
            this.mnuPrint.Enabled = true;

            this.toolPrint.Enabled = true;
            this.toolPrintPreview.Enabled = true;
            this.toolReturn.Enabled = true;
            #endregion
             // If the flag was true before the load, setting it again also writes the filled grid
             // to the undo file.
             CellChanged = isCellChanged;

            this.Cursor = System.Windows.Forms.Cursors.Default;
            loadFlag = false;
        }

        /// <summary>
        /// 根据列的数据 将此列的统计值作为返回字符串 Excel中的数据的逻辑类似
        /// </summary>
        /// <param name="p"></param>
        private String GetColumnTotals(StringBuilder p)
        {
            string[] pStr = p.ToString().Split(new char[] { '\t' });

            //去掉不属于域名的域
            for (int i = 0; i < pStr.Length; i++)
            {
                if (pStr[i].Contains(ResStrs.DPrint41))
                {
                    int sum = 0;
                    //处理每个域
                    for (int j = 1; j < gridMain.Rows; j++)//rows不能0行
                    {
                        if (gridMain.Cell(j, 0).Tag == "DR")
                        {
                            if (gridMain.Cell(j, i + 1).Text.Trim() != "") sum += System.Convert.ToInt32(gridMain.Cell(j, i + 1).Text.Trim());
                        }
                    }

                    pStr[i] = sum.ToString();
                }
            }

            StringBuilder returnStr = new StringBuilder();
            // Split keeps the empty piece after the trailing tab, and every piece is rejoined with
            // a tab after it. "a\tb\t" therefore comes back as "a\tb\t\t".
            for (int i = 0; i < pStr.Length; i++)
            {
                returnStr.Append(pStr[i] + "\t");
            }

            return returnStr.ToString();
        }
        #endregion


        /// <summary>
        /// 还原表格样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolReturn_Click(object sender, EventArgs e)
        {
            //读取加载数据前保存的表格样式，回到制表状态
            gridMain.LoadFromXML(OpUser.UserCombine("style"));
            this.toolPrint.Enabled = false;
            this.toolPrintPreview.Enabled = false;
            this.mnuPrintPreview.Enabled = false;
            this.mnuPrint.Enabled = false;
            toolReturn.Enabled = false;
            this.toolLoadData.Enabled = true;
            this.mnuLoadData.Enabled = true;
            this.toolSave.Enabled = true;
            this.mnuSave.Enabled = true;
            this.toolReportType.Enabled = true;
            this.toolDataSource.Enabled = true;
            this.mnuInsertRow.Enabled = true;
            this.mnuDeleteRow.Enabled = true;
            this.mnuInsertCol.Enabled = true;
            this.mnuDeleteCol.Enabled = true;
                
            // The restored layout has the template's band sizes, not the expanded ones, so the
            // counters are recounted from its tags.
            ResetRowNumber();//重新定位多区域的起始行数，为重新计算多区域的起始结束行数奠定基础
            gridMain.Locked = false;
            // A load refused part-way left these as a load sets them.
            gridMain.AutoRedraw = true;
            loadFlag = false;
            SetLabel("");
        }

        private void toolRefresh_Click(object sender, System.EventArgs e)
        {
            gridMain.Refresh();
        }

        private void toolDate_Click(object sender, System.EventArgs e)
        {
            gridMain.ActiveCell.Text = System.DateTime.Now.ToLongDateString();
        }

        private void toolTime_Click(object sender, System.EventArgs e)
        {
            gridMain.ActiveCell.Text = System.DateTime.Now.ToLongTimeString();
        }

        /// <summary>
        /// 扩大打印表格，即放大
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolZoomIn_Click(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            string key = toolCmbZoom.Text;
            if (ZoomDic.ContainsKey(key))
            {
                int current = ZoomDic[key];

                string max = "";//取缩放列表中的上一项，作为新的缩放比率
                try
                {
                    max = ZoomList[current - 1];
                }
                catch
                {
                    max = "400%";
                }
                // Zoom texts must end with a single "%". The number before it is read with
                // Convert.ToInt32.
                max = max.Substring(0, max.Length - 1);//去掉百分号
                int zoomMax = Convert.ToInt32(max);
                double zoomMaxValue = ((double)zoomMax) / 100;

                #region 调整行高列宽参数

                key = key.Substring(0, key.Length - 1);//去掉百分号
                int zoomtmp = Convert.ToInt32(key);
                double zoomtmpValue = ((double)zoomtmp) / 100;//现在单位是百分比
                // 调整行高（缩放比）
                for (int i = 1; i < gridMain.Rows; i++)
                {
                    gridMain.Row(i).Height = (short)((gridMain.Row(i).Height / zoomtmpValue) * zoomMaxValue);
                }
                //调整列宽（缩放比）
                for (int i = 1; i < gridMain.Cols; i++)
                {
                    gridMain.Column(i).Width = (short)((gridMain.Column(i).Width / zoomtmpValue) * zoomMaxValue);
                }
                #endregion
                toolCmbZoom.Text = max + "%";//更改缩放界面控件的显示

                CellChanged = true;
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// 缩小表格打印区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolZoomOut_Click(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            string key = toolCmbZoom.Text;
            if (ZoomDic.ContainsKey(key))
            {
                int current = ZoomDic[key];

                string max = "";
                try
                {
                    max = ZoomList[current + 1];
                }
                catch
                {
                    max = "25%";
                }
                max = max.Substring(0, max.Length - 1);//去掉百分号
                int zoomMax = Convert.ToInt32(max);
                double zoomMaxValue = ((double)zoomMax) / 100;

                #region 调整行高列宽参数
                key = key.Substring(0, key.Length - 1);//去掉百分号
                int zoomtmp = Convert.ToInt32(key);
                double zoomtmpValue = ((double)zoomtmp) / 100;

                // 调整行高
                for (int i = 1; i < gridMain.Rows; i++)
                {
                    gridMain.Row(i).Height = (short)((gridMain.Row(i).Height / zoomtmpValue) * zoomMaxValue);
                }
                //调整列宽
                for (int i = 1; i < gridMain.Cols; i++)
                {
                    gridMain.Column(i).Width = (short)((gridMain.Column(i).Width / zoomtmpValue) * zoomMaxValue);
                }
                #endregion

                toolCmbZoom.Text = max + "%";

                CellChanged = true;
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void toolCmbZoom_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Applies the chosen family to the selection at the active cell's size. It does nothing
        /// while initFlag or loadFlag is set, which is how programmatic combo updates avoid
        /// restyling.
        /// </summary>
        private void toolCmbFontName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!initFlag && !loadFlag)
            {
                CellChanged = true;
                gridMain.Selection.Font = new System.Drawing.Font(toolCmbFontName.Text, gridMain.ActiveCell.FontSize);
            }
        }

        private void toolCmbFontSize_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!initFlag && !loadFlag)
            {
                CellChanged = true;
                // The typed size must parse as a 16-bit integer, so text such as "10.5" throws.
                gridMain.Selection.Font = new System.Drawing.Font(gridMain.ActiveCell.FontName, Convert.ToInt16(toolCmbFontSize.Text));
            }
        }

        /// <summary>
        /// Toggles from the button's state, not from each cell. UpdateToolBar keeps the button in
        /// step with the active cell as the cursor moves.
        /// </summary>
        private void toolBold_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.FontBold = !toolBold.Checked;
            toolBold.Checked = !toolBold.Checked;
        }

        private void toolItalic_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.FontItalic = !toolItalic.Checked;
            toolItalic.Checked = !toolItalic.Checked;
        }

        private void toolUnderline_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.FontUnderline = !toolUnderline.Checked;
            toolUnderline.Checked = !toolUnderline.Checked;
        }




        /// <summary>
        /// Clears every outer edge, inner line and diagonal of the selection. The split button
        /// takes this item's image and default, so a click on the button part repeats the last
        /// border choice.
        /// </summary>
        private void toolBorderNone_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(EdgeEnum.Left | EdgeEnum.Top | EdgeEnum.Right | EdgeEnum.Bottom | EdgeEnum.DiagonalDown | EdgeEnum.DiagonalUp | EdgeEnum.Vertical | EdgeEnum.Horizontal, FlexCell.LineStyleEnum.None);
            this.toolBorder.DefaultItem = this.toolBorderNone;
            this.toolBorder.Image = this.toolBorderNone.Image;
        }

        private void toolBorderTop_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;

            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Top, FlexCell.LineStyleEnum.Thin);

            this.toolBorder.DefaultItem = this.toolBorderTop;
            this.toolBorder.Image = this.toolBorderTop.Image;
        }

        private void toolBorderBottom_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Bottom, FlexCell.LineStyleEnum.Thin);
            this.toolBorder.DefaultItem = this.toolBorderBottom;
            this.toolBorder.Image = this.toolBorderBottom.Image;
        }

        private void toolBorderLeft_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Left, FlexCell.LineStyleEnum.Thin);
            this.toolBorder.DefaultItem = this.toolBorderLeft;
            this.toolBorder.Image = this.toolBorderLeft.Image;
        }

        private void toolBorderRight_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Right, FlexCell.LineStyleEnum.Thin);
            this.toolBorder.DefaultItem = this.toolBorderRight;
            this.toolBorder.Image = this.toolBorderRight.Image;
        }

        private void toolBorderDiagonalUp_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.DiagonalUp, FlexCell.LineStyleEnum.Thin);
            this.toolBorder.DefaultItem = this.toolBorderDiagonalUp;
            this.toolBorder.Image = this.toolBorderDiagonalUp.Image;
        }

        private void toolBorderDiagonalDown_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.DiagonalDown, FlexCell.LineStyleEnum.Thin);
            this.toolBorder.DefaultItem = this.toolBorderDiagonalDown;
            this.toolBorder.Image = this.toolBorderDiagonalDown.Image;
        }

        private void toolBorderCenter_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            // Horizontal and Vertical are the lines between cells inside the selection. The outer
            // edges are left as they are.
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Horizontal | FlexCell.EdgeEnum.Vertical, FlexCell.LineStyleEnum.Thin);
            this.toolBorder.DefaultItem = this.toolBorderCenter;
            this.toolBorder.Image = this.toolBorderCenter.Image;
        }

        private void toolBorderScope_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Left | FlexCell.EdgeEnum.Top | FlexCell.EdgeEnum.Right | FlexCell.EdgeEnum.Bottom, FlexCell.LineStyleEnum.Thin);
            this.toolBorder.DefaultItem = this.toolBorderScope;
            this.toolBorder.Image = this.toolBorderScope.Image;
        }

        private void toolBorderThickScope_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Left | FlexCell.EdgeEnum.Top | FlexCell.EdgeEnum.Right | FlexCell.EdgeEnum.Bottom, FlexCell.LineStyleEnum.Thick);
            this.toolBorder.DefaultItem = this.toolBorderThickScope;
            this.toolBorder.Image = this.toolBorderThickScope.Image;
        }

        private void toolBorderAll_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Left | FlexCell.EdgeEnum.Top | FlexCell.EdgeEnum.Right | FlexCell.EdgeEnum.Bottom | FlexCell.EdgeEnum.Horizontal | FlexCell.EdgeEnum.Vertical, FlexCell.LineStyleEnum.Thin);
            this.toolBorder.DefaultItem = this.toolBorderAll;
            this.toolBorder.Image = this.toolBorderAll.Image;
        }

        private void toolBorderThick_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;

            // Outer edges are drawn thick and inner lines thin.
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Left | FlexCell.EdgeEnum.Top | FlexCell.EdgeEnum.Right | FlexCell.EdgeEnum.Bottom, FlexCell.LineStyleEnum.Thick);
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Horizontal | FlexCell.EdgeEnum.Vertical, FlexCell.LineStyleEnum.Thin);

            this.toolBorder.DefaultItem = this.toolBorderThick;
            this.toolBorder.Image = this.toolBorderThick.Image;
        }


        private void DashedTopToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Top, FlexCell.LineStyleEnum.Dash);
            this.toolBorder.DefaultItem = this.DashedTopToolStripMenuItem;
            this.toolBorder.Image = this.DashedTopToolStripMenuItem.Image;
        }
        private void DashedBottomToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Bottom, FlexCell.LineStyleEnum.Dash);
            this.toolBorder.DefaultItem = this.DashedBottomToolStripMenuItem;
            this.toolBorder.Image = this.DashedBottomToolStripMenuItem.Image;
        }
        private void DashedLeftToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Left, FlexCell.LineStyleEnum.Dash);
            this.toolBorder.DefaultItem = this.DashedLeftToolStripMenuItem;
            this.toolBorder.Image = this.DashedLeftToolStripMenuItem.Image;
        }
        private void DashedRightToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Right, FlexCell.LineStyleEnum.Dash);
            this.toolBorder.DefaultItem = this.DashedRightToolStripMenuItem;
            this.toolBorder.Image = this.DashedRightToolStripMenuItem.Image;
        }
        private void DashedBordAllToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Left | FlexCell.EdgeEnum.Top | FlexCell.EdgeEnum.Right | FlexCell.EdgeEnum.Bottom | FlexCell.EdgeEnum.Horizontal | FlexCell.EdgeEnum.Vertical, FlexCell.LineStyleEnum.Dash);
            this.toolBorder.DefaultItem = this.DashedBordAllToolStripMenuItem;
            this.toolBorder.Image = this.DashedBordAllToolStripMenuItem.Image;
        }
        private void DashedborderScopeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.Left | FlexCell.EdgeEnum.Top | FlexCell.EdgeEnum.Right | FlexCell.EdgeEnum.Bottom, FlexCell.LineStyleEnum.Dash);
            this.toolBorder.DefaultItem = this.DashedborderScopeToolStripMenuItem;
            this.toolBorder.Image = this.DashedborderScopeToolStripMenuItem.Image;
        }
        private void DashedborderDiagonalDownToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.DiagonalDown, FlexCell.LineStyleEnum.Dash);
            this.toolBorder.DefaultItem = this.DashedborderDiagonalDownToolStripMenuItem;
            this.toolBorder.Image = this.DashedborderDiagonalDownToolStripMenuItem.Image;
        }
        private void DashedborderDiagonalUpToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.set_Borders(FlexCell.EdgeEnum.DiagonalUp, FlexCell.LineStyleEnum.Dash);
            this.toolBorder.DefaultItem = this.DashedborderDiagonalUpToolStripMenuItem;
            this.toolBorder.Image = this.DashedborderDiagonalUpToolStripMenuItem.Image;
        }

        private void toolInsertRow_Click(object sender, System.EventArgs e)
        {
            InsertRow();
        }

        private void toolDeleteRow_Click(object sender, System.EventArgs e)
        {
            DeleteRow();
        }

        private void toolInsertCol_Click(object sender, System.EventArgs e)
        {
            InsertCol();
        }

        private void toolDeleteCol_Click(object sender, System.EventArgs e)
        {
            DeleteCol();
        }

        private void toolMerge_Click(object sender, System.EventArgs e)
        {
            // The flag is set first, so the undo snapshot shows the cells before merging.
            CellChanged = true;
            gridMain.Selection.MergeCells = true;
        }

        private void toolCancelMerge_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.MergeCells = false;
        }

        private void toolWordWrap_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            // Wrap follows the button state. The menu check is toggled separately rather than
            // copied from the button.
            gridMain.Selection.WrapText = !toolWordWrap.Checked;
            toolWordWrap.Checked = !toolWordWrap.Checked;
            mnuWordWrap.Checked = !mnuWordWrap.Checked;
        }

        private void toolLeftTop_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.Alignment = FlexCell.AlignmentEnum.LeftTop;
            this.toolAlign.DefaultItem = this.toolLeftTop;
            this.toolAlign.Image = this.toolLeftTop.Image;
        }

        private void toolCenterTop_Click(object sender, System.EventArgs e)
        {

            CellChanged = true;
            gridMain.Selection.Alignment = FlexCell.AlignmentEnum.CenterTop;
            this.toolAlign.DefaultItem = this.toolCenterTop;
            this.toolAlign.Image = this.toolCenterTop.Image;
        }

        private void toolRightTop_Click(object sender, System.EventArgs e)
        {

            CellChanged = true;
            gridMain.Selection.Alignment = FlexCell.AlignmentEnum.RightTop;
            this.toolAlign.DefaultItem = this.toolRightTop;
            this.toolAlign.Image = this.toolRightTop.Image;
        }

        private void toolLeftCenter_Click(object sender, System.EventArgs e)
        {

            CellChanged = true;
            gridMain.Selection.Alignment = FlexCell.AlignmentEnum.LeftCenter;
            this.toolAlign.DefaultItem = this.toolLeftCenter;
            this.toolAlign.Image = this.toolLeftCenter.Image;
        }

        private void toolCenterCenter_Click(object sender, System.EventArgs e)
        {

            CellChanged = true;
            gridMain.Selection.Alignment = FlexCell.AlignmentEnum.CenterCenter;
            this.toolAlign.DefaultItem = this.toolCenterCenter;
            this.toolAlign.Image = this.toolCenterCenter.Image;
        }

        private void toolRightCenter_Click(object sender, System.EventArgs e)
        {

            CellChanged = true;
            gridMain.Selection.Alignment = FlexCell.AlignmentEnum.RightCenter;
            this.toolAlign.DefaultItem = this.toolRightCenter;
            this.toolAlign.Image = this.toolRightCenter.Image;
        }

        private void toolLeftBottom_Click(object sender, System.EventArgs e)
        {

            CellChanged = true;
            gridMain.Selection.Alignment = FlexCell.AlignmentEnum.LeftBottom;
            this.toolAlign.DefaultItem = this.toolLeftBottom;
            this.toolAlign.Image = this.toolLeftBottom.Image;
        }

        private void toolCenterBottom_Click(object sender, System.EventArgs e)
        {

            CellChanged = true;
            gridMain.Selection.Alignment = FlexCell.AlignmentEnum.CenterBottom;
            this.toolAlign.DefaultItem = this.toolCenterBottom;
            this.toolAlign.Image = this.toolCenterBottom.Image;
        }

        private void toolRightBottom_Click(object sender, System.EventArgs e)
        {

            CellChanged = true;
            gridMain.Selection.Alignment = FlexCell.AlignmentEnum.RightBottom;
            this.toolAlign.DefaultItem = this.toolRightBottom;
            this.toolAlign.Image = this.toolRightBottom.Image;
        }

        /// <summary>
        /// The swatch's Tag holds the Color set by PopulateDropDown. The swatch becomes the split
        /// button's default, so toolColor_Click can apply it again.
        /// </summary>
        private void toolColor_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.ForeColor = (Color)e.ClickedItem.Tag;
            this.toolColor.DefaultItem = e.ClickedItem;
            cellChanged = true;
        }

        /// <summary>
        /// A click on the colour button part applies the last swatch chosen from the list. Before
        /// any swatch has been chosen, DefaultItem is null and nothing happens.
        /// </summary>
        private void toolColor_Click(object sender, System.EventArgs e)
        {
            if (this.toolColor.DefaultItem != null)
            {
                CellChanged = true;
                gridMain.Selection.ForeColor = (Color)this.toolColor.DefaultItem.Tag;
            }
        }

        private void toolBackColor_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.BackColor = (Color)e.ClickedItem.Tag;
        }





        /// <summary>
        /// 增加表格头
        /// </summary>
        /// <param name="DataTableSource"></param>
        private static void AddTableColumns(DataTable DataTableSource)
        {
            //ID
            DataTableSource.Columns.Add("id", System.Type.GetType("System.Int32"));
            //打印定义名称
            DataTableSource.Columns.Add("NAME", System.Type.GetType("System.String"));
            //内容

            DataTableSource.Columns.Add("Content", System.Type.GetType("System.Byte[]"));
            //父ID
            DataTableSource.Columns.Add("DocID", System.Type.GetType("System.Int32"));
            //关键号
            DataTableSource.Columns.Add("Keynum", System.Type.GetType("System.String"));
            //属性
            DataTableSource.Columns.Add("Attrib", System.Type.GetType("System.Int32"));
            //报表类型
            DataTableSource.Columns.Add("ReportType", System.Type.GetType("System.Int32"));
            //用于区分：电子资料？自制资料？（System:0 表示电子资料，1表示自制资料）
            DataTableSource.Columns.Add("System", System.Type.GetType("System.Int32"));
            //用户ID
            DataTableSource.Columns.Add("UserID", System.Type.GetType("System.Int32"));
            //建立日期
            DataTableSource.Columns.Add("CDate", System.Type.GetType("System.DateTime"));
            //修改次数
            DataTableSource.Columns.Add("updatecount", System.Type.GetType("System.Int32"));
        }



        //用于管理器范本形式，打开
        private void mnuOpenSystem()
        {
            //将grid中的所有内容存储到undoFile文件中
            gridMain.ExportToXML(OpUser.UserCombine("undo"));
            toolUndo.Enabled = false;
            mnuUndo.Enabled = false;
            toolRedo.Enabled = false;
            mnuRedo.Enabled = false;
            toolCmbZoom.Text = "100%";

            if (eSOLRIFENSelfPrintBase != null)
            {
                // eSOLRIFENSelfPrintBase is passed as the sender. The handler body is empty.
                printControl_EndSelectEDMSSelfPrint(eSOLRIFENSelfPrintBase, null);
                toolLoadData_Click(null, null);


                //重新开始计算行包设置
                ResetRowNumber();
            }
        }

        /// <summary>
        /// Same as the System opening, except that it calls the handler and runs the load even when
        /// no record has been set.
        /// </summary>
        private void mnuOpenBorrow() 
        {
            gridMain.ExportToXML(OpUser.UserCombine("undo"));
            toolUndo.Enabled = false;
            mnuUndo.Enabled = false;
            toolRedo.Enabled = false;
            mnuRedo.Enabled = false;
            toolCmbZoom.Text = "100%";
            printControl_EndSelectEDMSSelfPrint(eSOLRIFENSelfPrintBase, null);
            toolLoadData_Click(null, null);
        }

        //保存当前打印表格定义为一个新的内容的打印表格
        private void mnuSaveAs_Click(object sender, System.EventArgs e)
        {
            if (gridMain.ExportToXML(""))
            {
                MessageBox.Show(ResStrs.DPrint4, ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                CellChanged = false;
            }
        }

        //直接导出到EXCEL
        private void mnuExportReport_Click(object sender, System.EventArgs e)
        {
            //加载数据用来展示   toolLoadData == ture  还没有加载
            if (toolLoadData.Enabled)
                toolLoadData_Click(sender, e);
            //导出
            gridMain.ExportToExcel("", true, true);
            //返回到制作界面
            toolReturn_Click(null, null);
        }

        private void mnuDeleteTemplet_Click(object sender, System.EventArgs e)
        {
            printForm.ShowDialog(this);
        }

        private void mnuPrintSetup_Click(object sender, EventArgs e)
        {
            gridMain.Print();
        }

        private void mnuExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The flag is set first, so the cleared contents can be undone.
        /// </summary>
        private void mnuClear_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.ClearAll();
        }

        /// <summary>
        /// Inserts columns at the selection, then relabels header row 0 so the letters stay in
        /// order.
        /// </summary>
        private void mnuInsert_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.InsertCols();

            UpdateColName();
        }

        private void mnuDelete_Click(object sender, System.EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.DeleteByCol();
            UpdateColName();
        }

        private void mnuFind_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Moves the focus to the row and column entered in the dialog. An invalid position throws
        /// inside the try and is ignored.
        /// </summary>
        private void mnuGoto_Click(object sender, System.EventArgs e)
        {
            ChangeFocusCellForm changeFocusCellForm = new ChangeFocusCellForm();
            changeFocusCellForm.ShowDialog(this);

            try
            {
                gridMain.Cell(changeFocusCellForm.RowNum, changeFocusCellForm.ColNum).SetFocus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The dialog starts from the active cell's font. On OK the whole selection takes the
        /// chosen font, and the combos show its name and its size cut to an integer, so 10.5 shows
        /// as "10".
        /// </summary>
        private void mnuFont_Click(object sender, System.EventArgs e)
        {
            FontDialog fontDialog = new FontDialog();
            fontDialog.Font = gridMain.ActiveCell.Font;
            if (fontDialog.ShowDialog(this) == DialogResult.OK)
            {
                CellChanged = true;
                gridMain.Selection.Font = fontDialog.Font;
                toolCmbFontName.Text = fontDialog.Font.Name;
                toolCmbFontSize.Text = ((int)fontDialog.Font.Size).ToString();

            }
            fontDialog.Dispose();
        }

        private void mnuMerge_Click(object sender, EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.MergeCells = true;
        }

        private void mnuCancelMerge_Click(object sender, EventArgs e)
        {
            CellChanged = true;
            gridMain.Selection.MergeCells = false;
        }

        /// <summary>
        /// 设置数据绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolDataSource_Click(object sender, EventArgs e)
        {
            PrintDataSource printDataSource=null;
            // SystemFlag is forced to 1 here, so the picker is built on the input table's fields.
            SystemFlag = (int)ReportFlagEnum.System;
            if (SystemFlag == (int)ReportFlagEnum.System)
            {
                printDataSource = new PrintDataSource(this.PrintMainFace.GetTitleString(this.dataTableInput));
                printDataSource.RecordDefineList = this.dataTableInput;
                printDataSource.FunctionString = this.PrintMainFace.GetFunctionString();
            }
            if (AutoFillLeft)
            {
                // For a cell in column 1 the left neighbour is the band-caption column, which is
                // never empty after GridDivision, so PreOrTopRowIsNull comes out false.
                Cell curCell = gridMain.Cell(gridMain.ActiveCell.Row, gridMain.ActiveCell.Col - 1);
                if (curCell.Text.Trim() == "")
                {
                    printDataSource.PreOrTopRowIsNull = true;
                }
                else
                {
                    printDataSource.PreOrTopRowIsNull = false;
                }
            }
            else
            {
                // For a cell in row 1 the cell above is the header letter, so the upper neighbour
                // does not count as empty.
                Cell curCell = gridMain.Cell(gridMain.ActiveCell.Row - 1, gridMain.ActiveCell.Col);
                if (curCell.Text == null || curCell.Text.Trim() == "")
                {
                    printDataSource.PreOrTopRowIsNull = true;
                }
                else
                {
                    printDataSource.PreOrTopRowIsNull = false;
                }
            }

            printDataSource.SystemFlag = SystemFlag;
            printDataSource.RowHead = gridMain.Cell(gridMain.ActiveCell.Row, 0).Tag;
            printDataSource.FieldSelected += new EventSelectHandler(UpdateCellText);
            printDataSource.AfterWaitStatField += new EventHandler(printDataSource_AfterWaitStatField);
            printDataSource.AfterWaitConvertField += new EventHandler(printDataSource_AfterWaitConvertField);

            printDataSource.Location = gridMain.PointToScreen(gridMain.ActiveCell.Bounds.Location);
            printDataSource.Top = printDataSource.Top + gridMain.ActiveCell.Bounds.Height;
            // If the picker would reach past the bottom of the working area, it moves above the
            // cell instead. Example: a picker bottom at 800 on a 768-pixel area is raised by the
            // cell height plus its own height.
            if (printDataSource.Bottom > Screen.PrimaryScreen.WorkingArea.Height)
            {
                printDataSource.Top = printDataSource.Top - gridMain.ActiveCell.Bounds.Height - printDataSource.Height;
            }
            // The picker is shown modeless with this form as owner, so the grid stays usable while
            // it is open.
            printDataSource.Show(this);

        }

        /// <summary>
        /// Stores the chosen field text in both Text and Tag and colours it blue. Later steps read
        /// the Tag, so the two must be set together.
        /// </summary>
        private void UpdateCellText(Object sender, string strFieldSelected, bool UpCellText)
        {
            PrintDataSource printDataSource = (PrintDataSource)sender;
            int row = gridMain.ActiveCell.Row;
            int col = gridMain.ActiveCell.Col;

            gridMain.ActiveCell.Text = strFieldSelected;
            gridMain.ActiveCell.Tag = strFieldSelected;
            gridMain.ActiveCell.ForeColor = Color.Blue;
            if (UpCellText)
            {
                UpdateUPCellText(row, col, printDataSource);
            }
        }

        /// <summary>
        /// The sender carries the extra text as a string. It is appended to both Text and Tag
        /// inside parentheses.
        /// </summary>
        private void printDataSource_AfterWaitStatField(Object sender, EventArgs e)
        {
            string additionStr = (string)sender;
            gridMain.ActiveCell.Text = gridMain.ActiveCell.Text + "(" + additionStr + ")";
            gridMain.ActiveCell.Tag = gridMain.ActiveCell.Tag + "(" + additionStr + ")";
        }

        /// <summary>
        /// Like the statistic case, but the string is appended without parentheses.
        /// </summary>
        private void printDataSource_AfterWaitConvertField(Object sender, EventArgs e)
        {
            string additionStr = (string)sender;
            gridMain.ActiveCell.Text = gridMain.ActiveCell.Text + additionStr ;
            gridMain.ActiveCell.Tag = gridMain.ActiveCell.Tag  + additionStr ;
        }


        /// <summary>
        /// 在数据行的上方（或左侧）单元格自动填入所选字段的名称
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="printDataSource"></param>
        private void UpdateUPCellText(int row, int col, PrintDataSource printDataSource)
        {
            if (!AutoFillPH)
                return;
            if (gridMain.Cell(row,0).Tag !="DR")
                return;

            if (AutoFillLeft)
            {
                try
                {
                    string curText = gridMain.Cell(row, col).Tag;
                    if (curText.ToLower().IndexOf("field") > -1)
                    {
                        if (printDataSource.PreOrTopRowIsNull)
                        {
                            string fieldNameTemp = curText.Substring(1, (curText.IndexOf("@") - 1));

                            gridMain.Cell(row, col - 1).Text = fieldNameTemp;//此处只在左侧加入了域名 没有办法找相应资源表，故非域部分加入单元格内容应手工实现
                        }
                    }
                    // If the caption cell was empty and the picker was cancelled, the neighbour is
                    // blanked again.
                    if (printDataSource.PreOrTopRowIsNull && printDataSource.Canceled)
                    {
                        gridMain.Cell(row, col - 1).Text = "";
                    }
                }
                catch
                {
                    gridMain.Cell(row, col - 1).Text = "";
                }

            }
            else
            {
                try
                {
                    string curText = gridMain.Cell(row, col).Tag;
                    if (curText.ToLower().IndexOf("field") > -1)
                    {
                        if (printDataSource.PreOrTopRowIsNull)
                        {
                            string fieldNameTemp = curText.Substring(1, (curText.IndexOf("@") - 1));

                            gridMain.Cell(row - 1, col).Text = fieldNameTemp;//此处只在上方加入了域名 没有办法找相应资源表，故非域部分加入单元格内容应手工实现
                        }
                    }
                    if (printDataSource.PreOrTopRowIsNull && printDataSource.Canceled)
                    {
                        gridMain.Cell(row - 1, col).Text = "";
                    }
                }
                catch
                {
                    gridMain.Cell(row - 1, col).Text = "";
                }

            }
        }



        /// <summary>
        /// Menu colour choice for the text colour of the whole selection, sent here through the
        /// shared colour list's routing.
        /// </summary>
        private void mnuColor_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            gridMain.Selection.ForeColor = (Color)e.ClickedItem.Tag;
        }

        private void mnuBackColor_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            gridMain.Selection.BackColor = (Color)e.ClickedItem.Tag;

        }

      

        /// <summary>
        /// Opens the width dialog pre-filled with the active column's width. The dialog's event
        /// applies the value to every selected column.
        /// </summary>
        private void mnuColWidth_Click(object sender, System.EventArgs e)
        {
            if (gridMain.ActiveCell == null)
            {
                return;
            }
            ColumnWidthForm columnWidthForm = new ColumnWidthForm();
            columnWidthForm.ColumnWidth = gridMain.Column(gridMain.ActiveCell.Col).Width;
            columnWidthForm.AfterSetColumnWidth += new EventHandler(columnWidthForm_AfterSetColumnWidth);
            columnWidthForm.ShowDialog(this);


        }

        private void columnWidthForm_AfterSetColumnWidth(Object sender, EventArgs e)
        {
            if (gridMain.ActiveCell == null)
            {
                return;
            }

            for (int iCol = gridMain.Selection.FirstCol; iCol <= gridMain.Selection.LastCol; iCol++)
            {
                // The sender carries the new width as a boxed short, and the unboxing cast needs
                // exactly that type.
                gridMain.Column(iCol).Width = (short)sender;
            }
        }

        /// <summary>
        /// Row-height counterpart of mnuColWidth_Click. The dialog's value is applied to every
        /// selected row.
        /// </summary>
        private void mnuRowHeight_Click(object sender, System.EventArgs e)
        {
            if (gridMain.ActiveCell == null)
            {
                return;
            }
            RowHeightForm rowHeightForm = new RowHeightForm();
            rowHeightForm.RowHeight = gridMain.Row(gridMain.ActiveCell.Row).Height;
            rowHeightForm.AfterSetRowHeight += new EventHandler(rowHeightForm_AfterSetRowHeight);
            rowHeightForm.ShowDialog(this);
        }

        private void rowHeightForm_AfterSetRowHeight(Object sender, EventArgs e)
        {
            if (gridMain.ActiveCell == null)
            {
                return;
            }

            for (int iRow = gridMain.Selection.FirstRow; iRow <= gridMain.Selection.LastRow; iRow++)
            {
                gridMain.Row(iRow).Height = (short)sender;
            }
        }

        /// <summary>
        /// Toggles the check mark, and the common toolbar's visibility follows it.
        /// </summary>
        private void mnuCommon_Click(object sender, System.EventArgs e)
        {
            mnuCommon.Checked = !mnuCommon.Checked;
            toolStripCommon.Visible = mnuCommon.Checked;
        }

        private void mnuFormat_Click(object sender, System.EventArgs e)
        {
            mnuFormat.Checked = !mnuFormat.Checked;
            toolStripFormat.Visible = mnuFormat.Checked;
        }

        /// <summary>
        /// Syncs the font combos, style buttons, wrap state and zoom text with the active cell. The
        /// combo writes are wrapped in initFlag, so their change events do not restyle the
        /// selection.
        /// </summary>
        private void UpdateToolBar()
        {
            initFlag = true;

            toolCmbFontName.Text = gridMain.ActiveCell.FontName;
            toolCmbFontSize.Text = ((int)gridMain.ActiveCell.Font.Size).ToString();

            initFlag = false;

            toolBold.Checked = gridMain.ActiveCell.Font.Bold;
            toolItalic.Checked = gridMain.ActiveCell.Font.Italic;
            toolUnderline.Checked = gridMain.ActiveCell.Font.Underline;
            toolWordWrap.Checked = gridMain.ActiveCell.WrapText;
            mnuWordWrap.Checked = toolWordWrap.Checked;
            toolCmbZoom.Text = Convert.ToString(gridMain.PageSetup.Zoom)+"%";
            // Set through the field, so refreshing the toolbar marks the grid changed without an
            // undo snapshot.
            cellChanged = true;

            // Pictures can only be inserted while the active row is a PH or DR row.
            if (gridMain.Cell(gridMain.ActiveCell.Row, 0).Tag == "PH" || gridMain.Cell(gridMain.ActiveCell.Row, 0).Tag == "DR")
            {
                toolPicture.Enabled = true;
            }
            else
            {
                toolPicture.Enabled = false;
            }
        }

        /// <summary>
        /// Labels each data column in header row 0 with the character offset i − 1 from "A",
        /// computed through PublicClass.Asc and Chr. Column 1 shows A and column 2 shows B.
        /// </summary>
        private void UpdateColName()
        {
            PublicClass publicClass = new PublicClass();
            for (int i = 1; i < gridMain.Cols; i++)
            {
                gridMain.Cell(0, i).Text = publicClass.Chr(publicClass.Asc(Convert.ToChar("A")) + i-1).ToString();
            }
        }

        /// <summary>
        /// Resizes the grid to the total of the five band counts plus header row 0, then paints and
        /// tags column 0 in a fixed order: TH, PH, DR, PF, TF. Example: counts 2, 1, 3, 1, 1 give
        /// TH in rows 1–2, PH in row 3, DR in rows 4–6, PF in row 7, TF in row 8, and Rows = 9.
        /// </summary>
        private void GridDivision()
        {
            int i = 1;
            this.Cursor = Cursors.WaitCursor;
            int RowT = m_TableHeadRowCount + m_PageHeadRowCount + m_RecordRowCount + m_PageFootRowCount + m_TableFootRowCount;
            gridMain.Rows = RowT + 1;

            //Table Head
            for (; i <= m_TableHeadRowCount; i++)
            {
                gridMain.Cell(i, 0).BackColor = Color.Yellow;
                gridMain.Cell(i, 0).Alignment = FlexCell.AlignmentEnum.CenterCenter;
                gridMain.Cell(i, 0).Text = ResStrs.DPrint6;
                gridMain.Cell(i, 0).Tag = "TH";   //标记本行为表格标题区
            }
            //Page Head
            for (; i <= (m_TableHeadRowCount + m_PageHeadRowCount); i++)
            {
                gridMain.Cell(i, 0).BackColor = Color.Lime;
                gridMain.Cell(i, 0).Alignment = FlexCell.AlignmentEnum.CenterCenter;
                gridMain.Cell(i, 0).Text = ResStrs.DPrint34;
                gridMain.Cell(i, 0).Tag = "PH";   //标记本行为页面标题区
            }
            //Record Block Body
            for (; i <= (m_TableHeadRowCount + m_PageHeadRowCount + m_RecordRowCount); i++)
            {
                gridMain.Cell(i, 0).BackColor = Color.RoyalBlue;
                gridMain.Cell(i, 0).Alignment = FlexCell.AlignmentEnum.CenterCenter;
                gridMain.Cell(i, 0).Text = ResStrs.DPrint26;
                gridMain.Cell(i, 0).Tag = "DR";   //标记本行为记录区
            }
            //Page Foot
            for (; i <= (m_TableHeadRowCount + m_PageHeadRowCount + m_RecordRowCount + m_PageFootRowCount); i++)
            {
                gridMain.Cell(i, 0).BackColor = Color.Lime;
                gridMain.Cell(i, 0).Alignment = FlexCell.AlignmentEnum.CenterCenter;
                gridMain.Cell(i, 0).Text = ResStrs.DPrint35;
                gridMain.Cell(i, 0).Tag = "PF";   //标记本区为页面底脚区
            }
            //Table Foot
            for (; i <= (RowT); i++)
            {
                gridMain.Cell(i, 0).BackColor = Color.Yellow;
                gridMain.Cell(i, 0).Alignment = FlexCell.AlignmentEnum.CenterCenter;
                gridMain.Cell(i, 0).Text = ResStrs.DPrint8;
                gridMain.Cell(i, 0).Tag = "TF";   //标记本区为表格底脚区
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Adds as many rows as are selected to the band of the selection, then relabels every band
        /// through GridDivision. Example: selecting DR rows 4–5 while the DR count is 3 raises it
        /// to 5. A selection that spans different bands does nothing, although the undo snapshot
        /// has already been taken.
        /// </summary>
        private void InsertRow()
        {
            CellChanged = true;
            //获取所有选中的行，据最最上面、最下面的行
            int firstRow = gridMain.Selection.FirstRow;
            int lastRow = gridMain.Selection.LastRow;



            string firstRowTag = gridMain.Cell(firstRow, 0).Tag;
            for (int i = firstRow; i <= lastRow; i++)
            {
                if (firstRowTag != gridMain.Cell(i, 0).Tag)
                    return;

            }

            if ((gridMain.Cell(firstRow, 0).Tag == "PH") || (gridMain.Cell(firstRow, 0).Tag == "DR") || (gridMain.Cell(firstRow, 0).Tag == "TH") || (gridMain.Cell(firstRow, 0).Tag == "PF") || (gridMain.Cell(firstRow, 0).Tag == "TF"))
            {
                //区间行递增
                if (gridMain.Cell(firstRow, 0).Tag == "PH")
                    m_PageHeadRowCount = m_PageHeadRowCount + lastRow - firstRow + 1;
                else if (gridMain.Cell(firstRow, 0).Tag == "DR")
                    m_RecordRowCount = m_RecordRowCount + lastRow - firstRow + 1;
                else if (gridMain.Cell(firstRow, 0).Tag == "TH")
                    m_TableHeadRowCount = m_TableHeadRowCount + lastRow - firstRow + 1;
                else if (gridMain.Cell(firstRow, 0).Tag == "PF")
                    m_PageFootRowCount = m_PageFootRowCount + lastRow - firstRow + 1;
                else if (gridMain.Cell(firstRow, 0).Tag == "TF")
                    m_TableFootRowCount = m_TableFootRowCount + lastRow - firstRow + 1;

                //在选中的行前插入行
                gridMain.Selection.InsertRows();

                // Inserted rows are unhidden, so they show even when the copied rows were hidden.
                for (int i = firstRow; i <= lastRow; i++)
                {
                    gridMain.Row(i).Visible = true;
                }
                //重新划分区间
                GridDivision();
            }
        }

        private void InsertCol()
        {
            CellChanged = true;
            gridMain.Selection.InsertCols();
            UpdateColName();
        }

        /// <summary>
        /// Deletes selected rows within a single band. It keeps the band's counter in step and
        /// relabels the bands afterwards. A band never drops below one row.
        /// </summary>
        private void DeleteRow()
        {
            CellChanged = true;

            int firstRow = gridMain.Selection.FirstRow;
            int lastRow = gridMain.Selection.LastRow;

            string firstRowTag = gridMain.Cell(firstRow, 0).Tag;
            for (int i = firstRow; i <= lastRow; i++)
            {
                if (firstRowTag != gridMain.Cell(i, 0).Tag)
                    return;

            }


            if ((gridMain.Cell(firstRow, 0).Tag == "PH") || (gridMain.Cell(firstRow, 0).Tag == "DR") || (gridMain.Cell(firstRow, 0).Tag == "TH") || (gridMain.Cell(firstRow, 0).Tag == "PF") || (gridMain.Cell(firstRow, 0).Tag == "TF"))
            {
                //区间行递减
                if (gridMain.Cell(firstRow, 0).Tag == "PH")
                {
                    // Every band keeps at least one row. Deleting would bring it below 1, so the
                    // count is clamped to 1 and the first selected row is not deleted.
                    if (m_PageHeadRowCount == 1)
                        return;
                    // Example: a PH band of 2 rows at rows 3–4, with both selected: 2 − 4 − 1 + 3
                    // = 0, which is below 1. The count becomes 1 and firstRow becomes 4, so only
                    // row 4 is deleted.
                    if ((m_PageHeadRowCount - lastRow - 1 + firstRow) < 1)
                    {
                        m_PageHeadRowCount = 1;
                        firstRow++;
                    }
                    else
                        m_PageHeadRowCount = m_PageHeadRowCount - lastRow + firstRow - 1;
                }
                else if (gridMain.Cell(firstRow, 0).Tag == "DR")
                {
                    if (m_RecordRowCount == 1)
                        return;
                    if ((m_RecordRowCount - lastRow - 1 + firstRow) < 1)
                    {
                        m_RecordRowCount = 1;
                        firstRow++;
                    }
                    else
                        m_RecordRowCount = m_RecordRowCount - lastRow + firstRow - 1;
                }
                else if (gridMain.Cell(firstRow, 0).Tag == "TH")
                {
                    if (m_TableHeadRowCount == 1)
                        return;
                    if ((m_TableHeadRowCount - lastRow - 1 + firstRow) < 1)
                    {
                        m_TableHeadRowCount = 1;
                        firstRow++;
                    }
                    else
                        m_TableHeadRowCount = m_TableHeadRowCount - lastRow + firstRow - 1;
                }
                else if (gridMain.Cell(firstRow, 0).Tag == "PF")
                {
                    if (m_PageFootRowCount == 1)
                        return;
                    if ((m_PageFootRowCount - lastRow - 1 + firstRow) < 1)
                    {
                        m_PageFootRowCount = 1;
                        firstRow++;
                    }
                    else
                        m_PageFootRowCount = m_PageFootRowCount - lastRow + firstRow - 1;
                }
                else if (gridMain.Cell(firstRow, 0).Tag == "TF")
                {
                    if (m_TableFootRowCount == 1)
                        return;
                    if ((m_TableFootRowCount - lastRow - 1 + firstRow) < 1)
                    {
                        m_TableFootRowCount = 1;
                        firstRow++;
                    }
                    else
                        m_TableFootRowCount = m_TableFootRowCount - lastRow + firstRow - 1;
                }

                //删除当前所选中的范围
                gridMain.Range(firstRow, 1, lastRow, gridMain.Cols - 1).SelectCells();
                gridMain.Selection.DeleteByRow();

                //重新划分区间
                GridDivision();
            }
        }

        /// <summary>
        /// Keeps column 0 and at least one data column. Example: with Cols = 5, deleting 3 columns
        /// passes (3 + 2 ≤ 5) and leaves 2 columns, while deleting 4 is refused.
        /// </summary>
        private void DeleteCol()
        {
            
            if (gridMain.Cols > 2)
            {
                CellChanged = true;
                int firstCol = gridMain.Selection.FirstCol;
                int lastCol = gridMain.Selection.LastCol;
                int colT = lastCol - firstCol + 1;

                if ((colT + 2) <= gridMain.Cols)
                {
                    gridMain.Selection.DeleteByCol();
                    UpdateColName();
                }
            }
        }

        private void gridMain_RowColChange(object Sender, FlexCell.Grid.RowColChangeEventArgs e)
        {
            UpdateToolBar();
        }



        /// <summary>
        /// 检查“大写”、“小键盘”键盘锁定状态
        /// 在app启动时检查 锁定状态，其余状态 通过事件捕获以后 检查 
        /// </summary>
        private void CheckLockKeys()
        {
            if (System.Console.CapsLock)
            {
                this.tssCapsLock.Enabled = true;
            }
            else
            {
                this.tssCapsLock.Enabled = false;
            }

            if (System.Console.NumberLock)
            {
                this.tssNumLock.Enabled = true;
            }
            else
            {
                this.tssNumLock.Enabled = false;
            }
        }


        /// <summary>
        /// 监控 大写、小键盘 按键事件（捕获事件） 检查锁定键状态
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void gridMain_KeyDown(object Sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Capital || e.KeyCode == Keys.NumLock)
            {
                CheckLockKeys();
            }
            CellChanged = true;
            UpdateToolBar();
        }

        private void gridMain_CellChange(object Sender, FlexCell.Grid.CellChangeEventArgs e)
        {

        }

        private void gridMain_CellChanging(object Sender, FlexCell.Grid.CellChangingEventArgs e)
        {
        }

        /// <summary>
        /// 用于定位右键菜单的位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuPrint_Opening(object sender, CancelEventArgs e)
        {

        }

        private void m_Format_DropDownOpening(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 关闭Form前检查资料是否保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cellChanged && gridMain.Visible)
            {
                DialogResult Result = MessageBox.Show(ResStrs.DPrint10, ResStrs.DPrint30, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                switch (Result)
                {
                    case (DialogResult.Yes):
                        {
                            //回到制表界面
                            if (toolReturn.Enabled)
                            {
                                toolReturn_Click(null, null);//制表
                            }
                            toolSave_Click(sender, e);
                            break;
                        }
                    case (DialogResult.Cancel):
                        {
                            e.Cancel = true;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Width and height changes made by the user count as edits. Changes made during startup or
        /// a data load do not.
        /// </summary>
        private void gridMain_ColWidthChange(object Sender, FlexCell.Grid.ColWidthChangeEventArgs e)
        {
            if (!initFlag && !loadFlag)
                CellChanged = true;
        }

        private void gridMain_RowHeightChange(object Sender, FlexCell.Grid.RowHeightChangeEventArgs e)
        {
            if (!initFlag && !loadFlag)
                CellChanged = true;
        }

        #region 其他辅助方法
        //重新计算 行数
        //Caption的初始行数，为重新计算多区域的起始结束行数奠定基础！
        private void ResetRowNumber()
        {
            m_TableHeadRowCount = 0;
            m_PageHeadRowCount = 0;
            m_RecordRowCount = 0;
            m_PageFootRowCount = 0;
            m_TableFootRowCount = 0;

            for (int i = 1; i < gridMain.Rows; i++)
            {
                if (gridMain.Cell(i, 0).Tag == "TH")
                    m_TableHeadRowCount++;
                else if (gridMain.Cell(i, 0).Tag == "PH")
                    m_PageHeadRowCount++;
                else if (gridMain.Cell(i, 0).Tag == "DR")
                    m_RecordRowCount++;
                else if (gridMain.Cell(i, 0).Tag == "PF")
                    m_PageFootRowCount++;
                else if (gridMain.Cell(i, 0).Tag == "TF")
                    m_TableFootRowCount++;
            }
        }


        /// <summary>
        /// Overwrites the single undo file with the current grid and disables redo, since a new
        /// edit replaces whatever the last undo had made redoable.
        /// </summary>
        private void SetUndoXml()
        {
            this.toolRedo.Enabled = false;
            this.mnuRedo.Enabled = false;
            this.toolUndo.Enabled = true;
            this.mnuUndo.Enabled = true;
            gridMain.ExportToXML(OpUser.UserCombine("undo"));
        }
        #endregion
        #endregion

        /// <summary>
        /// Adds a picture to the active cell and merges the selection. Only one image is allowed in
        /// the TH rows: if one exists, OK on the question clears it, while Cancel keeps it and
        /// still adds the new picture. The cell's Tag then records "Right" or "Left" relative to
        /// the first column of TH text.
        /// </summary>
        private void toolPicture_Click(object sender, EventArgs e)
        {

            oPicFileDlg.Filter = "Bmp files(*.bmp)|*.bmp|Jpeg files(*.jpg)|*.jpg|PNG files(*.png)|*.png|All files(*.*)|*.*";
            if (oPicFileDlg.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            //每个区只能存在一个Image
            bool textExist = false;
            int i = 0;
            int j = 0;
            // Stops at the first TH cell with an image. i and j stay on that cell so it can be
            // cleared below.
            for (i = 0; i < gridMain.Rows; i++)
            {
                if (gridMain.Cell(i, 0).Tag == "TH")
                {
                    for (j = 0; j < gridMain.Cols; j++)
                    {
                        if (gridMain.Cell(i, j).ImageKey != "")
                        {
                            textExist = true;
                            break;
                        }
                    }
                }
                if (textExist)
                {
                    break;
                }
            }

            if (textExist)
            {
                DialogResult tResult = MessageBox.Show(ResStrs.DPrint7, ResStrs.DPrint30, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (tResult == DialogResult.OK)
                {
                    gridMain.Cell(i, j).SetImage("");
                }
            }

            // The picture is stored under its bare file name, which then acts as the cell's image
            // key.
            gridMain.Images.Add(oPicFileDlg.FileName, oPicFileDlg.SafeFileName);

            gridMain.ActiveCell.SetImage(oPicFileDlg.SafeFileName);
            gridMain.Selection.Merge();

            //判断：右对齐？左对齐？
            textExist = false;
            for (i = 0; i < gridMain.Rows; i++)
            {
                if (gridMain.Cell(i, 0).Tag == "TH")
                {
                    for (j = 0; j < gridMain.Cols; j++)
                    {
                        if (gridMain.Cell(i, j).Text.Trim() != "")
                        {
                            textExist = true;
                            break;
                        }
                    }
                }
                if (textExist)
                {
                    break;
                }
            }
            // j is the column of the first TH cell with text. Example: title text in column 2 and
            // the picture in column 5 give "Right".
            if (gridMain.ActiveCell.Col > j)
            {
                gridMain.ActiveCell.Tag = "Right";
            }
            else
            {
                gridMain.ActiveCell.Tag = "Left";
            }
        }

        /// <summary>
        /// For each image cell, the horizontal part of its alignment becomes General and the
        /// vertical part stays. For example, RightTop becomes GeneralTop. Values whose horizontal
        /// part is already General are not matched and stay as they are.
        /// </summary>
        private void mnuHorizontal_Click(object sender, EventArgs e)
        {
            for (int i = gridMain.Selection.FirstRow; i <= gridMain.Selection.LastRow; i++)
            {
                for (int j = gridMain.Selection.FirstCol; j <= gridMain.Selection.LastCol; j++)
                {
                    if (gridMain.Cell(i, j).ImageKey != "")
                    {
                        switch (gridMain.Cell(i, j).Alignment)
                        {
                            case AlignmentEnum.LeftGeneral:
                            case AlignmentEnum.CenterGeneral:
                            case AlignmentEnum.RightGeneral:
                                gridMain.Cell(i, j).Alignment = AlignmentEnum.GeneralGeneral;
                                break;
                            case AlignmentEnum.LeftTop:
                            case AlignmentEnum.CenterTop:
                            case AlignmentEnum.RightTop:
                                gridMain.Cell(i, j).Alignment = AlignmentEnum.GeneralTop;
                                break;
                            case AlignmentEnum.LeftCenter:
                            case AlignmentEnum.CenterCenter:
                            case AlignmentEnum.RightCenter:
                                gridMain.Cell(i, j).Alignment = AlignmentEnum.GeneralCenter;
                                break;
                            case AlignmentEnum.LeftBottom:
                            case AlignmentEnum.CenterBottom:
                            case AlignmentEnum.RightBottom:
                                gridMain.Cell(i, j).Alignment = AlignmentEnum.GeneralBottom;
                                break;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// For each image cell, the vertical part of its alignment becomes General and the
        /// horizontal part stays. For example, CenterBottom becomes CenterGeneral.
        /// </summary>
        private void mnuVertical_Click(object sender, EventArgs e)
        {
            for (int i = gridMain.Selection.FirstRow; i <= gridMain.Selection.LastRow; i++)
            {
                for (int j = gridMain.Selection.FirstCol; j <= gridMain.Selection.LastCol; j++)
                {
                    if (gridMain.Cell(i, j).ImageKey != "")
                    {
                        switch (gridMain.Cell(i, j).Alignment)
                        {
                            case AlignmentEnum.GeneralTop:
                            case AlignmentEnum.GeneralCenter:
                            case AlignmentEnum.GeneralBottom:
                                gridMain.Cell(i, j).Alignment = AlignmentEnum.GeneralGeneral;
                                break;
                            case AlignmentEnum.LeftTop:
                            case AlignmentEnum.LeftCenter:
                            case AlignmentEnum.LeftBottom:
                                gridMain.Cell(i, j).Alignment = AlignmentEnum.LeftGeneral;
                                break;
                            case AlignmentEnum.CenterTop:
                            case AlignmentEnum.CenterCenter:
                            case AlignmentEnum.CenterBottom:
                                gridMain.Cell(i, j).Alignment = AlignmentEnum.CenterGeneral;
                                break;
                            case AlignmentEnum.RightTop:
                            case AlignmentEnum.RightCenter:
                            case AlignmentEnum.RightBottom:
                                gridMain.Cell(i, j).Alignment = AlignmentEnum.RightGeneral;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets every image cell in the selection to GeneralGeneral in both directions.
        /// </summary>
        private void mnuHorizontalVertical_Click(object sender, EventArgs e)
        {
            for (int i = gridMain.Selection.FirstRow; i <= gridMain.Selection.LastRow; i++)
            {
                for (int j = gridMain.Selection.FirstCol; j <= gridMain.Selection.LastCol; j++)
                {
                    if (gridMain.Cell(i, j).ImageKey != "")
                    {
                        gridMain.Cell(i, j).Alignment = AlignmentEnum.GeneralGeneral;
                    }
                }
            }
        }

        /// <summary>
        /// Resets every image cell in the selection to CenterCenter.
        /// </summary>
        private void mnuNoStrech_Click(object sender, EventArgs e)
        {
            for (int i = gridMain.Selection.FirstRow; i <= gridMain.Selection.LastRow; i++)
            {
                for (int j = gridMain.Selection.FirstCol; j <= gridMain.Selection.LastCol; j++)
                {
                    if (gridMain.Cell(i, j).ImageKey != "")
                    {
                        gridMain.Cell(i, j).Alignment = AlignmentEnum.CenterCenter;
                    }
                }
            }
        }

        #endregion
    }
}
