using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using SOLRIFEN.Progress;

namespace eZReportor
{
    /// <summary>
    /// The third page of the main window: report templates, export and preview over the loaded
    /// data. The templates are the P3D templates of User\Map.xml under the work folder.
    /// </summary>
    public partial class frmExportReport : Form
    {
        /// <summary>
        /// The final column names of the last data load.
        /// </summary>
        public static List<string> wlkxPropertyKey = new List<string>();

        /// <summary>
        /// The column groups of the last data load; each value is the number appended to "PIPE"
        /// to form the group's table name.
        /// </summary>
        public static Dictionary<List<string>, int> splitedFiledSet = new Dictionary<List<string>, int>();

        // The filename attribute of each listed template, in list order.
        private readonly List<string> templateFiles = new List<string>();

        private ListBox listBox_templates;
        private FlowLayoutPanel flowLayoutPanel_buttons;
        private pushButton btnNewTemplate;
        private pushButton btnConfigTemplate;

        public frmExportReport()
        {
            InitializeComponent();
            this.btnNewTemplate.ButtonText = Program.GetString("N230", "新建模板");
            this.btnConfigTemplate.ButtonText = Program.GetString("N191", "配置");
            AddReportButtons();
            LoadTemplates();
        }

        /// <summary>
        /// Where the report jobs add their buttons to flowLayoutPanel_buttons.
        /// </summary>
        partial void AddReportButtons();

        /// <summary>
        /// A new, unopened connection to the database of the current load; the caller opens and
        /// disposes it.
        /// </summary>
        public static SQLiteConnection GetSqliteConnection()
        {
            SQLiteConnectionStringBuilder sqlStringBuilder = new SQLiteConnectionStringBuilder {
                DataSource = Path.Combine(Program.WorkPath, Program.DBName),
                Password = "DB_PASSWORD_PLACEHOLDER",
                BinaryGUID = true
            };
            return new SQLiteConnection(sqlStringBuilder.ConnectionString);
        }

        /// <summary>
        /// The name of the chosen template, or null when none is chosen.
        /// </summary>
        internal string SelectedTemplateName
        {
            get { return listBox_templates.SelectedIndex < 0 ? null : (string)listBox_templates.SelectedItem; }
        }

        /// <summary>
        /// The filename attribute of the chosen template, or null when none is chosen.
        /// </summary>
        internal string SelectedTemplateFile
        {
            get { return listBox_templates.SelectedIndex < 0 ? null : templateFiles[listBox_templates.SelectedIndex]; }
        }

        private static string MapFile
        {
            get { return Path.Combine(Program.WorkPath, "User\\Map.xml"); }
        }

        /// <summary>
        /// Appends a template node as frmConfig reads and rewrites it (name, type P3D, filename)
        /// and saves Map.xml. The layout file is named after the template.
        /// </summary>
        public static void AddTemplate(string templateName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(MapFile);
            XmlElement template = xmlDoc.CreateElement("Template");
            template.SetAttribute("name", templateName);
            template.SetAttribute("type", "P3D");
            template.SetAttribute("filename", templateName);
            xmlDoc.DocumentElement.AppendChild(template);
            xmlDoc.Save(MapFile);
        }

        private void LoadTemplates()
        {
            listBox_templates.Items.Clear();
            templateFiles.Clear();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(MapFile);
            foreach (XmlNode template in xmlDoc.SelectNodes("CONFIG//Template[@type='P3D']"))
            {
                listBox_templates.Items.Add(template.Attributes["name"].Value);
                templateFiles.Add(template.Attributes["filename"].Value);
            }
        }

        private void btnNewTemplate_Click(object sender, System.EventArgs e)
        {
            string templateName = "";
            if (Program.LabelBoxShow(Program.GetString("N230", "新建模板"), Program.GetString("N180", "名称"), ref templateName) != DialogResult.OK)
            {
                return;
            }
            templateName = templateName.Trim();
            if (templateName == "")
            {
                return;
            }
            if (listBox_templates.Items.Contains(templateName))
            {
                Program.MessageBoxShow(Program.GetString("N225", "该名称已存在。"), SOLRIFEN.Common.CMessageBox.MessageType.Information);
                return;
            }
            AddTemplate(templateName);
            LoadTemplates();
            listBox_templates.SelectedItem = templateName;
        }

        private void btnConfigTemplate_Click(object sender, System.EventArgs e)
        {
            if (SelectedTemplateName == null)
            {
                return;
            }
            using (frmConfig config = new frmConfig(GetSqliteConnection(), SelectedTemplateName, SelectedTemplateFile))
            {
                // Mono disables every other open form when a modal loop starts, the wizard's own
                // page forms included; they are enabled again once its loop runs.
                config.Shown += (s, a) => config.BeginInvoke(new System.Action(() => EnablePages(config)));
                config.ShowDialog();
            }
        }

        private static void EnablePages(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is Form)
                {
                    child.Enabled = true;
                }
                EnablePages(child);
            }
        }

        private void InitializeComponent()
        {
            this.flowLayoutPanel_buttons = new FlowLayoutPanel();
            this.btnNewTemplate = new pushButton();
            this.btnConfigTemplate = new pushButton();
            this.listBox_templates = new ListBox();
            this.flowLayoutPanel_buttons.SuspendLayout();
            this.SuspendLayout();
            //
            // flowLayoutPanel_buttons
            //
            this.flowLayoutPanel_buttons.Controls.Add(this.btnNewTemplate);
            this.flowLayoutPanel_buttons.Controls.Add(this.btnConfigTemplate);
            this.flowLayoutPanel_buttons.Dock = DockStyle.Top;
            this.flowLayoutPanel_buttons.Name = "flowLayoutPanel_buttons";
            this.flowLayoutPanel_buttons.Padding = new Padding(0, 12, 0, 12);
            this.flowLayoutPanel_buttons.Size = new Size(800, 56);
            //
            // btnNewTemplate
            //
            this.btnNewTemplate.Type = pushButton.ButtonType.MainButton;
            this.btnNewTemplate.Margin = new Padding(0, 0, 12, 0);
            this.btnNewTemplate.Name = "btnNewTemplate";
            this.btnNewTemplate.Size = new Size(100, 32);
            this.btnNewTemplate.Click += new System.EventHandler(this.btnNewTemplate_Click);
            //
            // btnConfigTemplate
            //
            this.btnConfigTemplate.Type = pushButton.ButtonType.SubButton;
            this.btnConfigTemplate.Margin = new Padding(0, 0, 12, 0);
            this.btnConfigTemplate.Name = "btnConfigTemplate";
            this.btnConfigTemplate.Size = new Size(100, 32);
            this.btnConfigTemplate.Click += new System.EventHandler(this.btnConfigTemplate_Click);
            //
            // listBox_templates
            //
            this.listBox_templates.BorderStyle = BorderStyle.FixedSingle;
            this.listBox_templates.Dock = DockStyle.Fill;
            this.listBox_templates.Font = new Font("微软雅黑", 10F);
            this.listBox_templates.IntegralHeight = false;
            this.listBox_templates.ItemHeight = 24;
            this.listBox_templates.Name = "listBox_templates";
            //
            // frmExportReport
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(800, 560);
            this.Controls.Add(this.listBox_templates);
            this.Controls.Add(this.flowLayoutPanel_buttons);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmExportReport";
            this.Padding = new Padding(20, 0, 20, 20);
            this.flowLayoutPanel_buttons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
