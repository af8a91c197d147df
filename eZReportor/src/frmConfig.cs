/*
 * Runs a three-step wizard that edits one template, chosen by name with type P3D, in User\Map.xml.
 * The constructor opens the SQLite connection, loads the XML and places three child forms (class
 * selection, group fields, other settings) in panel_bkGroup; which page is showing is tracked only
 * through their Visible flags. On Load, the pages are filled from the template's XML nodes and
 * from one sample row of each PIPE<n> table. Next validates the current page and moves forward; on
 * the last page it saves the template and then opens the PrintMain designer with a one-row table
 * of column headers. Save runs the same checks and writes the XML without opening the designer,
 * and closing the form closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using SOLRIFEN.Print;
using SOLRIFEN.Common;
using FlexCell;
using System.Collections.Concurrent;

namespace eZReportor
{
    public partial class frmConfig : Form
    {
        /// <summary>
        /// Links a class's type string to the 1-based position of its Class element.
        /// GetSelectedClass assigns these positions, and SaveTemplate finds an entry by comparing
        /// index with the selected-class grid row.
        /// </summary>
        public struct selectedData
        {
            public string selectedType;
            public int index;
            /// <summary>
            /// Copy constructor; because this is a struct, the copy is independent of tmp.
            /// </summary>
            public selectedData(selectedData tmp)
            {
                this.index = tmp.index;
                this.selectedType = tmp.selectedType;
            }
            public selectedData(string selectedType, int index)
            {
                this.index = index;
                this.selectedType = selectedType;
            }
        }
        #region 全局变量定义
        int gridSelectedClassIndex;
        private string xmlFile;
        /// <summary>
        /// Holds all of Map.xml, not only this template. btnNext_Click reloads it from disk on
        /// every click, so SaveTemplate always edits a fresh copy of the file.
        /// </summary>
        XmlDocument xmlDoc = new XmlDocument();
        private frmSelectionClass frmSelectionClassPage;
        private frmSelectionGroupField frmSelectionGroupFieldPage;
        private frmOtherSettings frmOtherSettingsPage;
        /// <summary>
        /// Names read from the template's MergingData node and passed to the settings page.
        /// </summary>
        List<string> DataList = new List<string>();
        public WhereAndTag wat;

        /// <summary>
        /// Static, so every frmConfig shares these. The class page receives the same SplitField
        /// list object in the constructor.
        /// </summary>
        public static List<string> SplitField = new List<string>();
        /// <summary>
        /// Each value is appended to "PIPE" to form a table name in frmConfig_Load. The keys are
        /// List objects, which compare by reference, so two lists with equal contents are still
        /// separate keys.
        /// </summary>
        public static Dictionary<List<string>, int> splitedFiledSet = new Dictionary<List<string>, int>();
        string CurrentTemplate = "Default";
        string CurrentTemplateFile = "Default.xml";

        /// <summary>
        /// Replaced by the connection passed to the constructor and opened there. It is closed in
        /// frmConfig_FormClosing, and also in OpenTemplate when the designer throws.
        /// </summary>
        SQLiteConnection odTmp = new SQLiteConnection();
        StringCollection FieldColl = new StringCollection();
        /// <summary>
        /// GetDisplayGroupFields splits this on commas to decide which saved GroupField rows are
        /// restored. While it is empty, the split gives a single empty string.
        /// </summary>
        public string curOutputFieldsText = "";

        /// <summary>
        /// The data window, which is recreated by btnDisplayData_Click once it has been closed.
        /// </summary>
        frmDisplayData fdd = new frmDisplayData();

        /// <summary>
        /// Comes from the FieldsOrder node, or from the class page's output fields when that node
        /// is missing. SaveTemplate rebuilds it from the group page before writing.
        /// </summary>
        public string strFieldsOrder = "";

        public string SelectClassName = string.Empty;

        /// <summary>
        /// Each inner list holds a field name followed by the localized order label (C004 or C005)
        /// that matches the saved order attribute.
        /// </summary>
        private List<List<string>> SortFieldList = new List<List<string>>();
        #endregion

        #region 构造函数
        /// <summary>
        /// The connection is opened before any control is built, so if Open throws, the form is
        /// never created. A missing or malformed Map.xml also throws out of the constructor,
        /// because xmlDoc.Load has no catch.
        /// </summary>
        public frmConfig(SQLiteConnection sqConn, string TemplateName,string TemplateFile)
        {
            CurrentTemplate = TemplateName;
            CurrentTemplateFile = TemplateFile;
            odTmp = sqConn;
            odTmp.Open();
            InitializeComponent();
            // Localised first, so the template name appended to the title below is kept.
            languageLocalization();
            // An empty template name leaves the title as just the localized "配置" text.
            if (TemplateName != "")
            {
                titleBar1.Text1 = titleBar1.Text1 + " - " + TemplateName;
            }
            xmlFile = Path.Combine(Program.WorkPath, "User\\Map.xml");
            xmlDoc.Load(xmlFile);
            // The pages need their owner (this) and, for the class page, the already-open
            // connection. They must be created after xmlDoc is loaded and before frmConfig_Load
            // fills them.
            frmSelectionClassPage = new frmSelectionClass(this, odTmp);
            frmSelectionGroupFieldPage = new frmSelectionGroupField(this);
            frmOtherSettingsPage = new frmOtherSettings(this);
            // A Form is a top-level control by default, and WinForms refuses to add a top-level
            // control to another control. Clearing TopLevel lets the pages sit inside
            // panel_bkGroup.
            frmSelectionClassPage.TopLevel = false;
            frmSelectionGroupFieldPage.TopLevel = false;
            frmOtherSettingsPage.TopLevel = false;
            // Starts on the class page. btnNext_Click and btnPre_Click tell which page is current
            // only from these Visible flags, so exactly one page should be visible at a time.
            frmSelectionClassPage.Visible = true;
            frmSelectionGroupFieldPage.Visible = false;
            frmOtherSettingsPage.Visible = false;
            panel_bkGroup.Controls.Add(frmSelectionClassPage);
            panel_bkGroup.Controls.Add(frmSelectionGroupFieldPage);
            panel_bkGroup.Controls.Add(frmOtherSettingsPage);
            frmSelectionClassPage.FieldSets = SplitField;
            // No page comes before the class page, so Previous stays hidden until the user moves
            // forward.
            this.btnPre.Visible = false;

            try
            {
                // If the template or its SelectedClass node is missing, SelectSingleNode returns
                // null and reading InnerText throws. The catch then leaves the name empty.
                XmlNode xmlnode = xmlDoc.SelectSingleNode(@"CONFIG//Template[@name='" + CurrentTemplate + @"'][@type='P3D']//SelectedClass");
                SelectClassName = xmlnode.InnerText;
            }
            catch (Exception)
            {
                SelectClassName = string.Empty;
            }
            frmSelectionClassPage.SelectClassName = SelectClassName;
        }
        #endregion
        #region 多语言
        /// <summary>
        /// For en-US, columns 1 and 2 of the button row are set to fixed widths of 100 and 206
        /// pixels. Every caption is then taken from Program.GetString with a key and the Chinese
        /// text.
        /// </summary>
        private void languageLocalization()
        {
            if (Program.mCurLanguage == "en-US")
            {
                //设置第二列的宽度
                this.tableLayoutPanel2.ColumnStyles[1] = new ColumnStyle(SizeType.Absolute, 100);
                this.tableLayoutPanel2.ColumnStyles[2] = new ColumnStyle(SizeType.Absolute, 206);
            }
            //窗体标题
            this.titleBar1.Text1 = Program.GetString("N191", "配置");
            //按钮
            this.btnDisplayData.ButtonText= Program.GetString("N198", "显示数据");
            this.btnPre.ButtonText = Program.GetString("N207", "上一步");
            this.btnNext.ButtonText = Program.GetString("N208", "下一步");
            this.btnSave.ButtonText = Program.GetString("N184", "保存");
            this.btnCancel.ButtonText = Program.GetString("N091", "取消");
        }
        #endregion
        #region 取消按钮
        /// <summary>
        /// Gives the caller DialogResult.Cancel. Closing also runs frmConfig_FormClosing, which
        /// closes the connection.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion
        #region 根据节点数据查找类树节点
        /// <summary>
        /// Looks only at direct children of curNode and compares their Tag strings. Because the
        /// loop breaks on a match, Result is true exactly when some child matches; a node with no
        /// children gives false. A child with a null Tag makes ToString throw.
        /// </summary>
        private bool NodeExist(TreeNode curNode, string NodeTag)
        {
            bool Result = false;
            foreach (TreeNode childNode in curNode.Nodes)
            {
                if (childNode.Tag.ToString() == NodeTag)
                {
                    Result = true;
                    break;
                }
                else
                {
                    Result = false;
                }
            }
            return Result;
        }
        #endregion

        #region 窗口载入事件
        /// <summary>
        /// GetSelectedClass must run first, because it sets the class page's output fields text,
        /// which is the fallback for strFieldsOrder below. Any exception from these steps shows a
        /// message and skips the rest of the loading.
        /// </summary>
        private void frmConfig_Load(object sender, EventArgs e)
        {
            try
            {
                GetSelectedClass();

                FieldColl = new StringCollection();
                DataTable dt = new DataTable();
                //根据切割分类来得到字段集合
                foreach (KeyValuePair<List<string>, int> splitFiledWithSet in splitedFiledSet)
                {
                    // Reads at most one row from each PIPE<n> table into the same DataTable. Fill
                    // adds any columns that are missing, so dt ends up with the union of all those
                    // tables' columns. For example, values 1 and 2 read PIPE1 and PIPE2 and leave
                    // up to two rows.
                    SQLiteCommand sqlCmd = new SQLiteCommand("SELECT * FROM PIPE" + splitFiledWithSet.Value.ToString() + " LIMIT 1", odTmp);
                    try
                    {
                        SQLiteDataAdapter da = new SQLiteDataAdapter(sqlCmd);
                        da.Fill(dt);
                    }
                    finally
                    {
                        if (sqlCmd != null)
                            sqlCmd.Dispose();
                    }
                }
                frmSelectionClassPage.SetGridFieldSets(dt);

                // A template saved without a FieldsOrder node falls back to the class page's
                // current output fields.
                XmlNode lstFieldNode = xmlDoc.SelectSingleNode(@"CONFIG//Template[@name='" + CurrentTemplate + @"'][@type='P3D']//FieldsOrder");
                if (lstFieldNode == null)
                {
                    strFieldsOrder = frmSelectionClassPage.TxtOutputFieldsText;
                }
                else
                {
                    strFieldsOrder = lstFieldNode.InnerText;
                }
                GetDisplayGroupFields(strFieldsOrder);
                GetOtherSetting();
                
            }
            catch (Exception Err)
            {
                Program.MessageBoxShow(Err.Message,CMessageBox.MessageType.Information);
            }
        }
        #endregion
        #region 设置Grid控件的颜色
        /// <summary>
        /// Static so the pages can style their grids the same way: white backgrounds, no focus
        /// rectangle, and #D9D9D9 for grid lines and fixed-cell borders.
        /// </summary>
        public static void SetGridColor(Grid grid)
        {
            grid.DisplayFocusRect = false;
            grid.BackColor1 = Color.White;
            grid.BackColor2 = Color.White;
            grid.CellBorderColorFixed = System.Drawing.ColorTranslator.FromHtml("#D9D9D9");
            grid.GridColor = System.Drawing.ColorTranslator.FromHtml("#D9D9D9");
            grid.BackColorBkg = Color.White;
        }
        #endregion
        #region 设置树控件的颜色
        /// <summary>
        /// Owner-draw handler for a class tree. A selected node is painted by hand in white text on
        /// dark blue, and every other node is left to default drawing.
        /// </summary>
        public void tvClass_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            ////选中节点的颜色设置
            e.DrawDefault = false;
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                e.Graphics.FillRectangle(Brushes.DarkBlue, e.Node.Bounds);
                Font nodeFont = e.Node.NodeFont;
                // A node with no font of its own uses the tree's font.
                if (nodeFont == null)
                {
                    nodeFont = ((TreeView)sender).Font;
                }
                // The text rectangle is widened by 2 pixels on each side horizontally, with the
                // same height.
                e.Graphics.DrawString(e.Node.Text, nodeFont, Brushes.White,
                    Rectangle.Inflate(e.Bounds, 2, 0));
            }
            else
            {
                e.DrawDefault = true;
            }
            //// Draw the node focus indicator.
            if ((e.State & TreeNodeStates.Focused) != 0)
            {
                using (Pen focusPen = new Pen(Color.Black))
                {
                    focusPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    // The rectangle is made 1 pixel smaller in each direction so that
                    // DrawRectangle's right and bottom edges fall inside the node's bounds.
                    Rectangle focusBounds = e.Node.Bounds;
                    focusBounds.Size = new Size(focusBounds.Width - 1, focusBounds.Height - 1);
                    e.Graphics.DrawRectangle(focusPen, focusBounds);
                }
            }
        }
        #endregion

        #region 读取XML配置文件的已有选择内容
        /// <summary>
        /// Restores the class page from the template's Fields and Classes nodes. Any missing node
        /// or attribute ends the reading silently through the empty catch, so classes after a
        /// faulty Class element are not loaded.
        /// </summary>
        private void GetSelectedClass()
        {
            try
            {
                XmlNode tmpNode = xmlDoc.SelectSingleNode(@"CONFIG//Template[@name='" + CurrentTemplate + @"'][@type='P3D']//Fields");
                frmSelectionClassPage.TxtOutputFieldsText = tmpNode.InnerText;
                tmpNode = xmlDoc.SelectSingleNode(@"CONFIG//Template[@name='" + CurrentTemplate + @"'][@type='P3D']//Classes");
                // Numbers the Class elements 1, 2, 3 in document order, across all class names.
                // For example, classes A, B, A give A → [1, 3] and B → [2].
                int tmpIndex = 1;
                foreach (XmlNode childNode1 in tmpNode.ChildNodes)
                {
                    // The name attribute is required; a Class element without one throws and stops
                    // the loop.
                    string tmpClass = childNode1.Attributes["name"].Value;
                    string tmpWhere = "";
                    try
                    {
                        // A missing where attribute leaves an empty condition.
                        tmpWhere = childNode1.Attributes["where"].Value;
                    }
                    catch { }

                    // A missing classType attribute leaves a single space rather than an empty
                    // string.
                    string tmpClassType = " ";
                    try
                    {
                        tmpClassType = childNode1.Attributes["classType"].Value;
                    }
                    catch { }

                        
                    // A name seen again gets a second entry in the same list rather than replacing
                    // the first one.
                    if (frmSelectionClassPage.KeyValuePairs.ContainsKey(tmpClass))
                    {
                        frmSelectionClassPage.KeyValuePairs[tmpClass].Add(new selectedData() { selectedType = tmpClassType, index = tmpIndex++ });
                    }
                    else
                    {
                        List<selectedData> temp = new List<selectedData>();
                        selectedData selectedType;
                        selectedType.selectedType = tmpClassType;
                        selectedType.index = tmpIndex++;
                        temp.Add(selectedType);
                        frmSelectionClassPage.KeyValuePairs.Add(tmpClass, temp);
                    }
                    frmSelectionClassPage.SetSelectedCalss(tmpClass, tmpWhere, childNode1);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reads the template's Setting, MergingData and SortFieldData nodes into the settings
        /// page. A missing template node throws here, and frmConfig_Load reports it, but the later
        /// two sections have their own silent catches.
        /// </summary>
        private void GetOtherSetting()
        {
            XmlNode xmlnode = xmlDoc.SelectSingleNode(@"CONFIG//Template[@name='" + CurrentTemplate + @"'][@type='P3D']");
            XmlNodeList childList = xmlnode.ChildNodes;
            if (childList.Count > 0)
            {
                for (int i = 0; i < childList.Count; i++)
                {
                    if (childList.Item(i).Name == "Setting")
                    {
                        // Only the settings named SubCount and AllCount are used. The text "1"
                        // means checked, and any other text means unchecked.
                        switch (childList.Item(i).Attributes["name"].Value.ToString())
                        {
                            case "SubCount":
                                if (childList.Item(i).Attributes["text"].Value.ToString() == "1")
                                {
                                    frmOtherSettingsPage.CkbSubCountState = true;
                                }
                                else
                                {
                                    frmOtherSettingsPage.CkbSubCountState = false;
                                }
                                break;
                            case "AllCount":
                                if (childList.Item(i).Attributes["text"].Value.ToString() == "1")
                                {
                                    frmOtherSettingsPage.CkbAllCountState = true;
                                }
                                else
                                {
                                    frmOtherSettingsPage.CkbAllCountState = false;
                                }
                                break;
                        }
                    }
                }

            }

            try
            {
                xmlnode = xmlDoc.SelectSingleNode(@"CONFIG//Template[@name='" + CurrentTemplate + @"'][@type='P3D']//MergingData");
                childList = xmlnode.ChildNodes;
                // DataList is replaced and passed on only when the node has children, so an empty
                // MergingData node leaves the page's previous list in place.
                if (childList.Count > 0)
                {
                    DataList = new List<string>();
                    foreach (XmlNode tempNode in xmlnode.ChildNodes)
                    {
                        DataList.Add(tempNode.Attributes["name"].Value);
                    }
                    frmOtherSettingsPage.DataList = DataList;
                }
            }
            catch { }

            try
            {
                xmlnode = xmlDoc.SelectSingleNode(@"CONFIG//Template[@name='" + CurrentTemplate + @"'][@type='P3D']//SortFieldData");
                childList = xmlnode.ChildNodes;
                if (childList.Count > 0)
                {
                    SortFieldList = new List<List<string>>();
                    foreach (XmlNode tempNode in xmlnode.ChildNodes)
                    {
                        List<string> SortData = new List<string>();
                        SortData.Add(tempNode.Attributes["name"].Value.ToString());
                        // An order of "0" becomes the C004 label and any other value becomes C005;
                        // SaveTemplate applies the reverse mapping when writing.
                        SortData.Add((tempNode.Attributes["order"].Value.ToString().CompareTo("0") == 0) ? Program.GetString("C004", "顺序") : Program.GetString("C005", "反序"));
                        SortFieldList.Add(SortData);
                    }
                    frmOtherSettingsPage.SortFieldsList = SortFieldList;
                }
            }
            catch { }
        }
        /// <summary>
        /// Restores the group page: first the display field order, then each saved GroupField row
        /// whose text attribute matches a field in curOutputFieldsText. For example, with fields
        /// "A,B", a GroupField text of "C" is skipped. Every exception is swallowed.
        /// </summary>
        private void GetDisplayGroupFields(string DisplayFields)
        {
            try
            {
                string[] CurrentSelectField = curOutputFieldsText.Split(',');
                frmSelectionGroupFieldPage.SetDisplayFields(DisplayFields, CurrentSelectField);
                XmlNodeList childList = (xmlDoc.SelectSingleNode(@"CONFIG//Template[@name='" + CurrentTemplate + @"'][@type='P3D']//GroupField")).ChildNodes;
                if (childList.Count > 0)
                {
                    for (int i = 0; i < childList.Count; i++)
                    {
                        bool containFlag = false;
                        foreach (string selectField in CurrentSelectField)
                        {
                            if (selectField == childList.Item(i).Attributes["text"].Value)
                            {
                                containFlag = true;
                                break;
                            }
                        }
                        if (containFlag)
                        {
                            // Passes the whole node list together with the index, so the page
                            // reads the row at position i.
                            frmSelectionGroupFieldPage.SetGridGroupData(childList, i);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 按钮事件

        /// <summary>
        /// Moves the wizard one step forward, or on the last page saves and opens the designer.
        /// Each branch validates before leaving its page, and a failed check keeps the same page
        /// showing.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            panel_bkGroup.Refresh();
            // Reloading discards any in-memory XML changes from an earlier save attempt that
            // threw, so SaveTemplate starts from what is on disk.
            xmlDoc.Load(xmlFile);
            if (frmSelectionClassPage.Visible)
            {


                // Row 0 of the grid is the header, so more than one row means at least one class
                // has been selected.
                if (frmSelectionClassPage.GridSelectedClassRows > 1)
                {
                    frmSelectionClassPage.Hide();
                    frmSelectionClassPage.Visible = false;
                    frmSelectionGroupFieldPage.Show();
                    frmSelectionGroupFieldPage.Visible = true;

                    GetDisplayGroupFields(strFieldsOrder);
                    this.btnPre.Visible = true;
                }
                else
                {
                    Program.MessageBoxShow(Program.GetString("N010", "请选择需要输出的类别！"), CMessageBox.MessageType.Information);
                }
            }
            else if (frmSelectionGroupFieldPage.Visible)
            {

                bool bReturn = false;

                Grid gridDisplay = frmSelectionGroupFieldPage.GetGridGroup();
                // Every data row's column 2 must be non-empty and equal to row 1's value. For
                // example, "X","X" passes, while "X","Y" or "X","" shows N090 and stays on the
                // page.
                if (gridDisplay.Rows > 1)
                {
                    string sTempValue;
                    sTempValue = gridDisplay.Cell(1, 2).Text;
                    for (int i = 1; i < gridDisplay.Rows; i++)
                    {
                        if (gridDisplay.Cell(i, 2).Text == "" || sTempValue !=  gridDisplay.Cell(i, 2).Text)
                        {
                            bReturn = true;
                            break;
                        }
                    }
                }

                if (bReturn)
                {
                    Program.MessageBoxShow(Program.GetString("N090", "分组字段对应的显示字段不能为空且必须统一！"), CMessageBox.MessageType.Information);
                    return;
                }

                if (!CheckGroupCustomOrder())
                {
                    return;
                }

                if (frmSelectionClassPage.GridSelectedClassRows > 1)
                {
                    frmSelectionGroupFieldPage.Hide();
                    frmSelectionGroupFieldPage.Visible = false;

                    List<string> DisplayField = new List<string>();
                    DisplayField.Add(Program.GetString("N122", "None"));
                    for (int z = 1; z < frmSelectionGroupFieldPage.GetDisplayGroup().Rows; z++)
                    {
                        DisplayField.Add(frmSelectionGroupFieldPage.GetDisplayGroup().Cell(z, 1).Text);
                    }

                    // Gives the settings page the output fields, split on commas.
                    strFields = frmSelectionClassPage.TxtOutputFieldsText.Split(',');
                    frmOtherSettingsPage.StrFields = strFields;

                    frmOtherSettingsPage.Visible = true;
                    frmOtherSettingsPage.Show();
                }
            }
            else if (frmOtherSettingsPage.Visible)
            {
                //完成操作
                if (!CheckState())
                { return; }

                if(!CheckSortFieldState())
                { return;}
                DataRow dr;
                // SaveTemplate returns null when saving failed, after showing why, so the
                // designer opens only on a saved template.
                DataTable dt = SaveTemplate(out dr);
                if (dt != null)
                {
                    OpenTemplate(dt, dr);
                }
            }
            panel_bkGroup.Refresh();
            this.Refresh();
        }

        /// <summary>
        /// Checks the sort field rows from the settings page; key 0 of each dictionary is the field
        /// name. The None entry is allowed only in the first or last position, and all names must
        /// be different. Any failure shows the message and returns false.
        /// </summary>
        private bool CheckSortFieldState()
        {
            try
            {
                List<Dictionary<int, string>> SortFieldList = new List<Dictionary<int, string>>();
                frmOtherSettingsPage.GetSortFilelPanelData(ref SortFieldList);
                List<string> SortFieldNameList = new List<string>();
                foreach(Dictionary<int,string> tempData in SortFieldList)
                {
                    string FieldName = tempData[0];
                    SortFieldNameList.Add(FieldName);
                    // IndexOf compares dictionary references, so each row finds its own position.
                    // For example, [A, None, B] fails here, while [None, None] passes this check
                    // (the second None is last) but fails the distinct check below.
                    if(FieldName.CompareTo(Program.GetString("N122", "None"))==0 && SortFieldList.IndexOf(tempData)!=0&& SortFieldList.IndexOf(tempData) != SortFieldList.Count-1 )
                    { 
                        throw new Exception(Program.GetString("N163","排序字段中间不能有“None“"));
                    }
                }
                if(SortFieldNameList.Distinct<string>().ToList<string>().Count!=SortFieldList.Count)
                {
                    throw new Exception(Program.GetString("N166", "排序字段下拉列表不能存在相同的字段！"));
                }
            }
            catch(Exception Err)
            {
                Program.MessageBoxShow(Err.Message, CMessageBox.MessageType.Information);
                return false;
            }
            return true;
        }

        private string[] strFields = { };
        private string initialValue = "管道,弯头,三通,异径管,支管台,管帽,法兰,垫片,螺栓螺母,阀门,其他";
        #endregion

        /// <summary>
        /// Checks the merging data rows. Which N159–N161 message checkCustomBoxState throws depends
        /// on which of the two checkboxes are ticked; with neither ticked, None rows are not
        /// checked. Null rows are ignored, and repeated field names are rejected.
        /// </summary>
        private bool CheckState()
        {
            List<string> tmpCheckList = new List<string>();
            try
            {
                bool SubCountState = frmOtherSettingsPage.CkbSubCountState;
                bool AllCountState = frmOtherSettingsPage.CkbAllCountState;
                if (SubCountState && !AllCountState)
                {
                    checkCustomBoxState(Program.GetString("N159", "请选择输出小计的对象"));
                }
                else if (SubCountState & AllCountState)
                {
                    checkCustomBoxState(Program.GetString("N160", "请选择小计/合并数据的对象"));
                }
                else if (!SubCountState & AllCountState)
                {
                    checkCustomBoxState(Program.GetString("N161", "请选择合并数据的对象"));
                }

                List<Dictionary<int, string>> ls = new List<Dictionary<int, string>>();
                frmOtherSettingsPage.GetMergingDataPanelData(ref ls);
                
                for (int i = 0; i < ls.Count;i++)
                {
                    if (ls[i]!=null)
                    {
                        tmpCheckList.Add(ls[i][0]);
                    }
                }
                if (tmpCheckList.Distinct().Count() != tmpCheckList.Count())
                { throw new Exception(Program.GetString("N164", "合并字段下拉列表不能存在相同的字段!")); }
                
            }
            catch (Exception ex)
            {
                Program.MessageBoxShow(ex.Message,CMessageBox.MessageType.Information);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 状态选择选定的合并/小计对象是否存在None值
        /// </summary>
        /// <param name="message">信息</param>
        private void checkCustomBoxState(string message)
        {
            
            // Throws on the first non-null row whose field is the localized None text. The
            // caller's catch shows the message.
            List<Dictionary<int, string>> ls = new List<Dictionary<int, string>>();
            frmOtherSettingsPage.GetMergingDataPanelData(ref ls);
            for (int i = 0; i < ls.Count; i++)
            {
                if (ls[i] != null )
                {
                    if (ls[i][0] == Program.GetString("N122", "None"))
                    {
                        throw new Exception(message);
                    }
                }
            }
        }

        #region 保存为模板
        /// <summary>
        /// Rewrites this template's node from the current page state and saves Map.xml. It returns
        /// a one-row header table for the designer, or null after showing the error.
        /// </summary>
        private DataTable SaveTemplate(out DataRow dr)
        {
            DataTable dt = new DataTable();
            // The header row is filled while columns are being added. Columns are named with
            // lowercased field keys, and dr[key] still finds them because DataTable column lookup
            // falls back to a case-insensitive match. For example, field "Size" gives column
            // "size" with the value "Size".
            dr = dt.NewRow();
            try
            {
                strFieldsOrder = "";
                frmSelectionGroupFieldPage.GetSerFieldOrder(ref strFieldsOrder);
                XmlNode xmlnode = xmlDoc.SelectSingleNode(@"CONFIG//Template[@name='" + CurrentTemplate + @"'][@type='P3D']");
                // Read before RemoveAll, which strips attributes as well as children. That is why
                // name, type and filename are added back below.
                string TempFileName = xmlnode.Attributes["filename"].Value;
                xmlnode.RemoveAll();
                //添加一个属性 name=templatename
                XmlAttribute xmlattr = xmlDoc.CreateAttribute("name");
                xmlattr.Value = CurrentTemplate;
                xmlnode.Attributes.SetNamedItem(xmlattr);
                //添加一个属性 type=p3d
                xmlattr = xmlDoc.CreateAttribute("type");
                xmlattr.Value = "P3D";
                xmlnode.Attributes.SetNamedItem(xmlattr);


                //添加一个属性 filename
                xmlattr = xmlDoc.CreateAttribute("filename");
                xmlattr.Value = TempFileName;
                xmlnode.Attributes.SetNamedItem(xmlattr);

                // Children are written in this order: SelectedClass, Fields, FieldsOrder, Classes,
                // two Setting elements, SortFieldData, MergingData, GroupField.
                XmlElement tempElement = xmlDoc.CreateElement("SelectedClass");
                tempElement.InnerText = frmSelectionClassPage.SelectClassName;
                xmlnode.AppendChild(tempElement);


                XmlElement OutputFieldsElement = xmlDoc.CreateElement("Fields");
                OutputFieldsElement.InnerText = frmSelectionClassPage.TxtOutputFieldsText;
                xmlnode.AppendChild(OutputFieldsElement);
                XmlElement OutputFieldsOrderElement = xmlDoc.CreateElement("FieldsOrder");
                OutputFieldsOrderElement.InnerText = strFieldsOrder;
                xmlnode.AppendChild(OutputFieldsOrderElement);

                XmlElement classesElement = xmlDoc.CreateElement("Classes");

                Grid gridSelectedClass = frmSelectionClassPage.GetGridSelectedClass();
                for (int i = 1; i < gridSelectedClass.Rows; i++)
                {
                    string tmpClass = gridSelectedClass.Cell(i, 1).Text;
                    XmlElement classElement = xmlDoc.CreateElement("Class");
                    classElement.SetAttribute("name", tmpClass);
                    classElement.SetAttribute("where", gridSelectedClass.Cell(i, 2).Text);
                    //获取map中的指定class的classType和tableType
                    string tmpClassType = string.Empty;
                    // Uses the type of this row's entry for the class name (the entry whose index
                    // is the row). A class missing from KeyValuePairs throws, and the catch below
                    // then skips the save.
                    tmpClassType = frmSelectionClassPage.KeyValuePairs[tmpClass].Find(d => d.index == i).selectedType;
                    classElement.SetAttribute("classType", tmpClassType);

                    // Column 0 of each row holds a serialized Dictionary<string, FieldSet>. If it
                    // deserializes to anything else, the as-cast gives null and the foreach throws
                    // into the catch below.
                    Dictionary<string, FieldSet> fieldsDic = Serializer.DeserializeObject(gridSelectedClass.Cell(i, 0).Text) as Dictionary<string, FieldSet>;
                    foreach (KeyValuePair<string, FieldSet> keyValuePair in fieldsDic)
                    {
                        string fieldName = "''";
                        // A blank Source is written as the two-character text '' in the name
                        // attribute.
                        if (keyValuePair.Value.Source.Trim() != "")
                            fieldName = keyValuePair.Value.Source;
                        XmlElement fieldElement = xmlDoc.CreateElement("Field");
                        fieldElement.SetAttribute("text", keyValuePair.Key);
                        fieldElement.SetAttribute("name", fieldName);
                        classElement.AppendChild(fieldElement);

                        //获取datatable的基本信息
                        if (!dt.Columns.Contains(keyValuePair.Key.ToLower()))
                        {
                            dt.Columns.Add(keyValuePair.Key.ToLower());
                            dr[keyValuePair.Key] = keyValuePair.Key;
                        }
                    }
                    classesElement.AppendChild(classElement);   
                }
                xmlnode.AppendChild(classesElement);

                XmlElement SettingSubCount = xmlDoc.CreateElement("Setting");
                SettingSubCount = xmlDoc.CreateElement("Setting");
                SettingSubCount.SetAttribute("name", "SubCount");
                if (frmOtherSettingsPage.CkbSubCountState)
                {
                    SettingSubCount.SetAttribute("text", "1");
                }
                else
                {
                    SettingSubCount.SetAttribute("text", "0");
                }
                xmlnode.AppendChild(SettingSubCount);

                SettingSubCount = xmlDoc.CreateElement("Setting");
                SettingSubCount.SetAttribute("name", "AllCount");
                if (frmOtherSettingsPage.CkbAllCountState)
                {
                    SettingSubCount.SetAttribute("text", "1");
                }
                else
                {
                    SettingSubCount.SetAttribute("text", "0");
                }
                xmlnode.AppendChild(SettingSubCount);

                XmlElement SortFieldData = xmlDoc.CreateElement("SortFieldData");

                List<Dictionary<int, string>> tmpSortFieldList = new List<Dictionary<int, string>>();
                frmOtherSettingsPage.GetSortFilelPanelData(ref tmpSortFieldList);
                foreach (Dictionary<int, string> tmpData in tmpSortFieldList)
                {
                    XmlElement tmpXmlElement = xmlDoc.CreateElement("Data");
                    tmpXmlElement.SetAttribute("name", tmpData[0].ToString());
                    // Writes "0" when the label equals the C004 text and "1" otherwise, which
                    // matches how GetOtherSetting reads it back.
                    tmpXmlElement.SetAttribute("order", (tmpData[1].ToString().CompareTo(Program.GetString("C004", "顺序")) == 0) ? "0" : "1");
                    SortFieldData.AppendChild(tmpXmlElement);
                }
                xmlnode.AppendChild(SortFieldData);


                XmlElement MergingDataElement = xmlDoc.CreateElement("MergingData");
                List<Dictionary<int, string>> TmpMergingData = new List<Dictionary<int, string>>();
                frmOtherSettingsPage.GetMergingDataPanelData(ref TmpMergingData);
                foreach (Dictionary<int,string> MergingData in TmpMergingData)
                {
                    XmlElement tmpMergingElement = xmlDoc.CreateElement("Data");
                    
                    // Null rows from the panel produce no Data element.
                    if (MergingData != null)
                    {
                        tmpMergingElement.SetAttribute("name", MergingData[0].ToString());
                        MergingDataElement.AppendChild(tmpMergingElement);
                    }
                }
                xmlnode.AppendChild(MergingDataElement);

                XmlElement GroupFieldElement = xmlDoc.CreateElement("GroupField");
                // The group page appends its rows to GroupFieldElement, creating them from the
                // same document.
                frmSelectionGroupFieldPage.GetXmlGroupData(ref xmlDoc, ref GroupFieldElement);
                xmlnode.AppendChild(GroupFieldElement);
                // The whole file is written, including other templates loaded with it. Nothing is
                // saved if any step above threw; the catch below shows the error.
                xmlDoc.Save(xmlFile);

            }
            catch (Exception ex)
            {
                Program.MessageBoxShow(ex.Message, CMessageBox.MessageType.Error);
                return null;
            }
            return dt;      
        }
        #endregion

        #region 保存报表工作表
        /// <summary>
        /// Completes the header table with localized quantity and serial-number columns and adds
        /// the row. It then opens PrintMain on the layout file
        /// User\&lt;CurrentTemplateFile&gt;_P3D.xml; for example, "Default.xml" gives
        /// User\Default.xml_P3D.xml.
        /// </summary>
        private void OpenTemplate(DataTable dt,DataRow dr)
        {
            // If a selected field already has this name, Columns.Add throws before the designer
            // opens, and btnNext_Click has no catch around this call.
            dt.Columns.Add(Program.GetString("N012", "数量").ToLower());
            dr[Program.GetString("N012", "数量")] = Program.GetString("N012", "数量");
            dt.Columns.Add(Program.GetString("N017", "序号").ToLower());
            dr[Program.GetString("N017", "序号")] = Program.GetString("N017", "序号");
            dt.Rows.Add(dr);
            PrintMain pm = new PrintMain(dt);
            string filestr = "";
            filestr = Path.Combine(Program.WorkPath, "User\\" + CurrentTemplateFile + "_P3D.xml");
            pm.LoadXML(filestr);
            try
            {
                // Errors from the dialog are shown after the connection is closed. The form closes
                // in either case, which runs frmConfig_FormClosing and closes the connection
                // again.
                pm.ShowDialog();
                pm.Dispose();
            }
            catch (Exception Err)
            {
                odTmp.Close();
                Program.MessageBoxShow(Err.Message, CMessageBox.MessageType.Information);
            }
            this.Close();
        }
        #endregion

        /// <summary>
        /// Moves back one page by switching Visible flags only. Previous is hidden again once the
        /// class page is showing.
        /// </summary>
        private void btnPre_Click(object sender, EventArgs e)
        {
            if (frmSelectionGroupFieldPage.Visible)
            {
                frmSelectionClassPage.Visible = true;
                frmSelectionGroupFieldPage.Visible = false;
                btnPre.Visible = false;
            }
            else if (frmOtherSettingsPage.Visible)
            {
                frmSelectionClassPage.Visible = false;
                frmSelectionGroupFieldPage.Visible = true;
                frmOtherSettingsPage.Visible = false;
            }
        }
        #region IntershipFuntion
        //递归方法：从树节点的最后一层依次向上遍历
        private string GetParent(TreeNode curNode, string ParentTag)
        {
            // Builds a comma-joined list of ancestor Tags, from the root down to the direct
            // parent; the node's own Tag is left out. For example, for root R > A > B,
            // GetParent(B, "") gives "A" and then returns "R,A". A root node returns ParentTag
            // unchanged.
            if (curNode.Level != 0)
            {
                if (ParentTag == "")
                {
                    ParentTag = curNode.Parent.Tag.ToString();
                }
                else
                {
                    ParentTag = curNode.Parent.Tag.ToString() + ',' + ParentTag;
                }
                ParentTag = GetParent(curNode.Parent, ParentTag);
            }
            return ParentTag;
        }
        #endregion
        #region 显示数据按钮

        private void btnDisplayData_Click(object sender, EventArgs e)
        {
            // Created becomes false once the window has been closed and disposed, so a fresh one
            // is made instead of showing a disposed form.
            if (!fdd.Created)
            {
                fdd = new frmDisplayData();
            }
            fdd.Show();
        }
        #endregion

        /// <summary>
        /// Runs on every way the form closes (Cancel, the title bar close button, or OpenTemplate),
        /// so the connection and the data window always end with this form.
        /// </summary>
        private void frmConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            odTmp.Close();
            if (fdd.Created)
            {
                fdd.Close();
            }
        }

        /// <summary>
        /// Saves without opening the designer. It runs the same group-column, custom-order, merging
        /// and sort checks as the wizard, using whatever state the pages hold, from any page. The
        /// null result from a failed save needs no handling here, because SaveTemplate has already
        /// shown the error.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            bool bReturn = false;

            Grid gridDisplay = frmSelectionGroupFieldPage.GetGridGroup();
            if (gridDisplay.Rows > 1)
            {
                string sTempValue;
                sTempValue = gridDisplay.Cell(1, 2).Text;
                for (int i = 1; i < gridDisplay.Rows; i++)
                {
                    if (gridDisplay.Cell(i, 2).Text == "" || sTempValue != gridDisplay.Cell(i, 2).Text)
                    {
                        bReturn = true;
                        break;
                    }
                }
            }

            if (bReturn)
            {
                Program.MessageBoxShow(Program.GetString("N090", "分组字段对应的显示字段不能为空且必须统一！"), CMessageBox.MessageType.Information);
                return;
            }

            DataRow dr = null;

            if (!CheckGroupCustomOrder())
            {
                return;
            }

            if (!CheckState())
            {
                return;
            }
            if(!CheckSortFieldState())
            {    
                return;
            }

            SaveTemplate(out dr);
        }

        /// <summary>
        /// Column 4 of each group row holds a comma-separated custom order, and repeated entries
        /// are rejected. For example, "a,b,a" fails, and so does ",," (two empty entries). An empty
        /// cell splits to one empty entry and passes.
        /// </summary>
        private bool CheckGroupCustomOrder()
        {
            Grid gridDisplay = frmSelectionGroupFieldPage.GetGridGroup();
            int CountRow = gridDisplay.Rows;
            for (int i = 1; i < CountRow; i++)
            {
                try
                {
                    string temp = gridDisplay.Cell(i, 4).Text.ToString();
                    string[] strSets = temp.Split(',');
                    List<string> CustomOrderSet = new List<string>();
                    foreach (string strTemp in strSets)
                    {
                        CustomOrderSet.Add(strTemp);
                    }
                    if (CustomOrderSet.Distinct().ToList().Count!=CustomOrderSet.Count)
                    {
                        throw new Exception(Program.GetString("N168", "自定义排序字段不能重复"));
                    }
                }
                catch(Exception ex)
                {
                    Program.MessageBoxShow(ex.Message,CMessageBox.MessageType.Information);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it: first the None text, then column 1 of
        /// every data row in the display grid.
        /// </summary>
        public void GetDisplayFields(ref  List<string> DisplayField)
        {
            DisplayField.Add(Program.GetString("N122", "None"));
            Grid tmpGrid = frmSelectionGroupFieldPage.GetDisplayGroup();
            for (int z = 1; z < tmpGrid.Rows; z++)
            {
                DisplayField.Add(tmpGrid.Cell(z, 1).Text);
            }
        }

        private void titleBar1_WidgetMove(object sender, EventArgs e)
        {
            TitleBar titleBar = (TitleBar)sender;
            // The form has no system border, so dragging the custom title bar moves the form by
            // the offset the bar reports.
            this.Location = new Point(Location.X + titleBar.PositionOffset.X, Location.Y + titleBar.PositionOffset.Y);
        }

        /// <summary>
        /// Same result as the Cancel button.
        /// </summary>
        private void titleBar1_CloseClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
