using System;
using System.Drawing;
using System.Windows.Forms;
using SOLRIFEN.Common;

namespace eZReportor
{
    /// <summary>
    /// The main window: a page bar (load file, load data, report), the current page and a status
    /// bar. The pages are borderless forms shown one at a time inside the window.
    /// </summary>
    public class frmMain : Form
    {
        // Set before any page is built, so pages that report status while they are being built
        // (frmLoadData's constructor) reach the bar; null until a main window exists.
        private static ToolStripStatusLabel statusLabel;

        private readonly bool isDirectLoad;
        private readonly string modelFilesListPath;

        // One load page for the whole run: it owns the loaded scenes and frees them at the next
        // load.
        private frmLoadFile loadFilePage;
        private frmLoadData loadDataPage;
        private frmExportReport exportReportPage;
        private Form currentPage;

        private ToolStrip toolStrip_pages;
        private ToolStripButton tsbLoadFile;
        private ToolStripButton tsbLoadData;
        private ToolStripButton tsbExportReport;
        private Panel panel_page;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tsslStatus;

        public frmMain(bool isDirectLoad, string modelFilesListPath)
        {
            this.isDirectLoad = isDirectLoad;
            this.modelFilesListPath = modelFilesListPath;
            InitializeComponent();
            statusLabel = tsslStatus;
            this.tsbLoadFile.Text = Program.GetString("M001", "加载文件");
            this.tsbLoadData.Text = Program.GetString("N083", "加载数据");
            this.tsbExportReport.Text = Program.GetString("M002", "输出报表");
            loadFilePage = new frmLoadFile();
            ShowPage(loadFilePage);
        }

        /// <summary>
        /// Shows text in the status bar of the main window, if there is one yet.
        /// </summary>
        public static void UpdateStatusBar(string text)
        {
            if (statusLabel != null)
            {
                statusLabel.Text = text;
            }
        }

        /// <summary>
        /// After a model load: a new load-data page is built, so that its Load handler rebuilds
        /// the tree for the new model, and shown.
        /// </summary>
        public void ActiveLoadData()
        {
            if (loadDataPage != null)
            {
                if (currentPage == loadDataPage)
                {
                    currentPage = null;
                }
                loadDataPage.Dispose();
            }
            loadDataPage = new frmLoadData();
            ShowPage(loadDataPage);
        }

        /// <summary>
        /// After a data load: a new report page is built over the new data and shown.
        /// </summary>
        public void ActiveExportReport()
        {
            if (exportReportPage != null)
            {
                if (currentPage == exportReportPage)
                {
                    currentPage = null;
                }
                exportReportPage.Dispose();
            }
            exportReportPage = new frmExportReport();
            ShowPage(exportReportPage);
        }

        private void ShowPage(Form page)
        {
            if (currentPage != null && currentPage != page)
            {
                currentPage.Hide();
            }
            if (page.Parent != panel_page)
            {
                page.TopLevel = false;
                page.FormBorderStyle = FormBorderStyle.None;
                page.Dock = DockStyle.Fill;
                panel_page.Controls.Add(page);
            }
            currentPage = page;
            page.Show();
            page.BringToFront();
            UpdatePageButtons();
        }

        /// <summary>
        /// A page can be reached once the step before it has succeeded.
        /// </summary>
        private void UpdatePageButtons()
        {
            tsbLoadData.Enabled = frmLoadFile.loadFileResult && loadDataPage != null;
            tsbExportReport.Enabled = frmLoadData.loadDataResult && exportReportPage != null;
            tsbLoadFile.Checked = currentPage == loadFilePage;
            tsbLoadData.Checked = currentPage != null && currentPage == loadDataPage;
            tsbExportReport.Checked = currentPage != null && currentPage == exportReportPage;
        }

        private void tsbLoadFile_Click(object sender, EventArgs e)
        {
            ShowPage(loadFilePage);
        }

        private void tsbLoadData_Click(object sender, EventArgs e)
        {
            ShowPage(loadDataPage);
        }

        private void tsbExportReport_Click(object sender, EventArgs e)
        {
            ShowPage(exportReportPage);
        }

        /// <summary>
        /// Direct load: the models listed in the manifest are loaded once the window is shown; a
        /// manifest that cannot be read ends the program, as a failed direct load does.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            if (!isDirectLoad)
            {
                return;
            }
            try
            {
                loadFilePage.ModelList = ModelManifestParser.Load(modelFilesListPath);
            }
            catch (Exception ex)
            {
                Program.AppendToLog("模型清单读取失败: " + ex);
                Program.MessageBoxShow(ex.Message, CMessageBox.MessageType.Critical);
                Application.Exit();
                return;
            }
            loadFilePage.btnClickLoadFile();
        }

        private void InitializeComponent()
        {
            this.toolStrip_pages = new ToolStrip();
            this.tsbLoadFile = new ToolStripButton();
            this.tsbLoadData = new ToolStripButton();
            this.tsbExportReport = new ToolStripButton();
            this.panel_page = new Panel();
            this.statusStrip1 = new StatusStrip();
            this.tsslStatus = new ToolStripStatusLabel();
            this.toolStrip_pages.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // toolStrip_pages
            //
            this.toolStrip_pages.BackColor = Color.White;
            this.toolStrip_pages.Font = new Font("微软雅黑", 10F);
            this.toolStrip_pages.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip_pages.Items.AddRange(new ToolStripItem[] { this.tsbLoadFile, this.tsbLoadData, this.tsbExportReport });
            this.toolStrip_pages.Name = "toolStrip_pages";
            this.toolStrip_pages.Padding = new Padding(8, 4, 8, 4);
            //
            // tsbLoadFile
            //
            this.tsbLoadFile.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbLoadFile.Name = "tsbLoadFile";
            this.tsbLoadFile.Padding = new Padding(12, 4, 12, 4);
            this.tsbLoadFile.Click += new EventHandler(this.tsbLoadFile_Click);
            //
            // tsbLoadData
            //
            this.tsbLoadData.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbLoadData.Name = "tsbLoadData";
            this.tsbLoadData.Padding = new Padding(12, 4, 12, 4);
            this.tsbLoadData.Click += new EventHandler(this.tsbLoadData_Click);
            //
            // tsbExportReport
            //
            this.tsbExportReport.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbExportReport.Name = "tsbExportReport";
            this.tsbExportReport.Padding = new Padding(12, 4, 12, 4);
            this.tsbExportReport.Click += new EventHandler(this.tsbExportReport_Click);
            //
            // panel_page
            //
            this.panel_page.BackColor = Color.White;
            this.panel_page.Dock = DockStyle.Fill;
            this.panel_page.Name = "panel_page";
            //
            // statusStrip1
            //
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.tsslStatus });
            this.statusStrip1.Name = "statusStrip1";
            //
            // tsslStatus
            //
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Spring = true;
            this.tsslStatus.TextAlign = ContentAlignment.MiddleLeft;
            //
            // frmMain
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1100, 720);
            this.Controls.Add(this.panel_page);
            this.Controls.Add(this.toolStrip_pages);
            this.Controls.Add(this.statusStrip1);
            this.MinimumSize = new Size(800, 560);
            this.Name = "frmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "eZReportor";
            this.Shown += new EventHandler(this.frmMain_Shown);
            this.toolStrip_pages.ResumeLayout(false);
            this.toolStrip_pages.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
