/*
 * Adds Export and Preview buttons to the report page and runs both jobs for the template chosen in
 * the list. Both jobs get the template's rows from GetReportRows, which finds the template node in
 * Map.xml and builds the rows over a newly opened database connection. Both find the designed
 * layout through GetLayoutFile. Export fills that layout and writes an .xls file picked in a save
 * dialog. Preview turns the layout and rows into a model shown in a single grid window that is
 * reused, and selecting a row there sends its guid over a named pipe.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using SOLRIFEN.Common;
using SOLRIFEN.Print;
using SOLRIFEN.Progress;

namespace eZReportor
{
    /// <summary>
    /// The export page's report jobs for a chosen template: export to .xls and the lightweight
    /// preview whose selected row is located in the viewer.
    /// </summary>
    public partial class frmExportReport
    {
        private pushButton btnExport;
        private pushButton btnPreview;
        private Form previewWindow;
        private DoubleBufferedDataGridView previewGrid;
        /// <summary>
        /// Name of the model column holding each row's guid; the selection handler reads this
        /// column from the selected row.
        /// </summary>
        private string previewGuidField = "";

        /// <summary>
        /// Fills the page's partial hook, which the constructor calls before loading the templates,
        /// so both buttons follow New and Config in the flow panel.
        /// </summary>
        partial void AddReportButtons()
        {
            this.btnExport = new pushButton();
            this.btnExport.Type = pushButton.ButtonType.SubButton;
            this.btnExport.Margin = new Padding(0, 0, 12, 0);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(100, 32);
            this.btnExport.ButtonText = Program.GetString("N186", "导出");
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            this.btnPreview = new pushButton();
            this.btnPreview.Type = pushButton.ButtonType.SubButton;
            this.btnPreview.Margin = new Padding(0, 0, 12, 0);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(100, 32);
            this.btnPreview.ButtonText = ReportRows.Text("预览", "Preview");
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            this.flowLayoutPanel_buttons.Controls.Add(this.btnExport);
            this.flowLayoutPanel_buttons.Controls.Add(this.btnPreview);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (SelectedTemplateName != null)
            {
                ExportReport(SelectedTemplateName, SelectedTemplateFile);
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            if (SelectedTemplateName != null)
            {
                PreviewReport(SelectedTemplateName, SelectedTemplateFile);
            }
        }

        /// <summary>
        /// The report's rows of the named template of User\Map.xml, from the database of the
        /// current load.
        /// </summary>
        public static DataTable GetReportRows(string templateName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(MapFile);
            // Takes the first Template at any depth under CONFIG whose name equals templateName
            // and whose type is P3D; when none matches, null is passed on to Build.
            XmlNode template = xmlDoc.SelectSingleNode(@"CONFIG//Template[@name='" + templateName + @"'][@type='P3D']");
            // The connection is disposed as soon as Build returns, so the rows must be fully read
            // by then.
            using (SQLiteConnection connection = GetSqliteConnection())
            {
                connection.Open();
                // splitedFiledSet is the column grouping of the last data load, so the rows follow
                // whatever was loaded last.
                return ReportRows.Build(connection, template, splitedFiledSet.Values);
            }
        }

        /// <summary>
        /// The designed layout of a template, User\&lt;filename&gt;_P3D.xml, as frmConfig.OpenTemplate names it.
        /// </summary>
        public static string GetLayoutFile(string templateFile)
        {
            // For templateFile "Pipes" this gives WorkPath\User\Pipes_P3D.xml.
            return Path.Combine(Program.WorkPath, "User\\" + templateFile + "_P3D.xml");
        }

        /// <summary>
        /// Fills the template's layout with its rows and writes it to an .xls file; the error
        /// text, or "" when it worked.
        /// </summary>
        private static string ExportReport(string fileName, string templateName, string templateFile)
        {
            using (PrintMain pm = new PrintMain(GetReportRows(templateName)))
            {
                // The whole report is one sheet, so it is page 1 of 1.
                return pm.ExportReport(fileName, GetLayoutFile(templateFile), false, false, "1", "1");
            }
        }

        private void ExportReport(string templateName, string templateFile)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel File (*.xls)|*.xls";
            dialog.Title = Program.GetString("N177", "请选择导出位置");
            // The suggested name is the template name plus .xls, so "Piping" becomes "Piping.xls".
            dialog.FileName = templateName + ".xls";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // A non-empty error string and a thrown exception, for example from reading
                // Map.xml or the database, are both shown as an error box.
                string error = ExportReport(dialog.FileName, templateName, templateFile);
                if (error != "")
                {
                    Program.MessageBoxShow(error, CMessageBox.MessageType.Error);
                }
            }
            catch (Exception ex)
            {
                Program.MessageBoxShow(ex.Message, CMessageBox.MessageType.Error);
            }
        }

        /// <summary>
        /// Shows the template's rows in the one preview window: a new window when there is none,
        /// otherwise the open one is refilled.
        /// </summary>
        private void PreviewReport(string templateName, string templateFile)
        {
            LightweightPreviewViewModel model;
            try
            {
                // Reading the layout or the rows can throw; the message is shown and any open
                // preview window is left unchanged.
                model = LightweightPreviewTemplateParser.Build(GetLayoutFile(templateFile), GetReportRows(templateName), Program.eZGuid);
            }
            catch (Exception ex)
            {
                Program.MessageBoxShow(ex.Message, CMessageBox.MessageType.Error);
                return;
            }
            // A null model is reported as a template with no designed data rows yet, as
            // information rather than an error.
            if (model == null)
            {
                Program.MessageBoxShow(ReportRows.Text("模板还没有设计数据行", "The template has no designed data rows yet"), CMessageBox.MessageType.Information);
                return;
            }
            // The coordinator is told whether a window exists and whether it has been disposed, as
            // a closed non-modal form is; on CreateNew a new window and grid are built, otherwise
            // the open ones are refilled.
            if (LightweightPreviewWindowCoordinator.GetAction(previewWindow != null, previewWindow != null && previewWindow.IsDisposed) == PreviewWindowAction.CreateNew)
            {
                previewGrid = new DoubleBufferedDataGridView();
                previewGrid.Dock = DockStyle.Fill;
                previewGrid.ReadOnly = true;
                previewGrid.AllowUserToAddRows = false;
                previewGrid.AllowUserToDeleteRows = false;
                previewGrid.AutoGenerateColumns = false;
                previewGrid.RowHeadersVisible = false;
                previewGrid.MultiSelect = false;
                previewGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                previewGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                previewWindow = new Form();
                previewWindow.Size = new System.Drawing.Size(900, 600);
                previewWindow.StartPosition = FormStartPosition.CenterScreen;
                previewWindow.Controls.Add(previewGrid);
                // Show rather than ShowDialog, so the report page stays usable while the preview
                // is open.
                previewWindow.Show();
            }
            previewWindow.Text = templateName;
            // The handler is detached while the grid is cleared and rebound, so the selection
            // changes that causes send no guid; it is attached again only after ClearSelection.
            previewGrid.SelectionChanged -= previewGrid_SelectionChanged;
            previewGrid.DataSource = null;
            previewGrid.Columns.Clear();
            foreach (LightweightPreviewColumnDefinition column in model.Columns)
            {
                DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
                gridColumn.Name = column.FieldName;
                gridColumn.DataPropertyName = column.FieldName;
                gridColumn.HeaderText = column.DisplayName;
                gridColumn.Visible = !column.Hidden;
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                // The weight is worked out from the column's width hint and its header text width
                // plus 16 pixels, with 40 as the third argument.
                gridColumn.FillWeight = LightweightPreviewColumnSizing.CalculateFillWeight(column.WidthHint, TextRenderer.MeasureText(column.DisplayName, previewGrid.Font).Width + 16, 40);
                previewGrid.Columns.Add(gridColumn);
            }
            previewGuidField = model.GuidFieldName;
            previewGrid.DataSource = model.Data;
            // Binding selects the first row by itself; only the user's selection is sent.
            previewGrid.ClearSelection();
            previewGrid.SelectionChanged += previewGrid_SelectionChanged;
            previewWindow.Activate();
        }

        /// <summary>
        /// Sends the selected row's eZGuid to the viewer; subtotal and total rows have none.
        /// </summary>
        private void previewGrid_SelectionChanged(object sender, EventArgs e)
        {
            // With MultiSelect off and full-row selection, at most one row is selected, and none
            // once the selection has been cleared.
            if (previewGrid.SelectedRows.Count == 0)
            {
                return;
            }
            // The bound item is a DataRowView of model.Data; Convert.ToString gives "" for both
            // null and DBNull, so rows without a guid, such as subtotal and total rows, are
            // skipped below.
            string guid = Convert.ToString(((DataRowView)previewGrid.SelectedRows[0].DataBoundItem)[previewGuidField]);
            if (guid != "")
            {
                NamedPipeClient.SendGuid(guid);
            }
        }
    }
}
