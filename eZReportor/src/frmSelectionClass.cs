/*
 * A WinForms panel for building report class selections. Picking a field set in the combo box
 * loads that field set's class values into the tree in pages of 200, on a background task. Each
 * finished page is sent back to the UI thread, and a query version number drops results that
 * belong to an older request. Values moved from the tree become rows in gridSelectedClass, each
 * with WHERE text and a hidden serialized map of output field to source field. KeyValuePairs
 * records which grid row each selected value sits in, and the add, remove, up and down handlers
 * keep those row numbers in step with the grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using SOLRIFEN.Common;
using FlexCell;

namespace eZReportor
{
    public class frmSelectionClass : Form
    {
        /// <summary>
        /// Shared by every instance of this form. It maps a list of field-set names to a
        /// temporary-table index, and TryGetTableIndex scans it to find the table for the chosen
        /// field set.
        /// </summary>
        public static Dictionary<List<string>, int> splitedFiledSet = new Dictionary<List<string>, int>();
        
        #region 内部变量
        private List<string> fieldSets = new List<string>();
        private string selectClassName = string.Empty;
        private string txtOutputFieldsText = string.Empty;
        /// <summary>
        /// The first selected row reported by SelChange. The up, down, copy and field-grid write
        /// handlers all act on this row, not on the current cell.
        /// </summary>
        private int gridSelectedClassIndex;
        private int gridSelectedClassRows;
        private SQLiteConnection odTmp = new SQLiteConnection();
        /// <summary>
        /// Collects every bracketed source column name ever passed to SetGridFieldSets. It is not
        /// cleared between calls.
        /// </summary>
        private StringCollection FieldColl = new StringCollection();
        /// <summary>
        /// 类名，WHERE语句，字段集合
        /// </summary>
        private Dictionary<string, List<frmConfig.selectedData>> keyValuePairs = new Dictionary<string, List<frmConfig.selectedData>>();
        private readonly ClassValuePageProvider m_classValuePageProvider = new ClassValuePageProvider();
        /// <summary>
        /// Holds one key per page load still running, built by GetClassValuePageRequestKey from
        /// (query version, page). It stops the scroll handlers from starting a second load of the
        /// same page.
        /// </summary>
        private readonly HashSet<long> m_setInFlightClassValuePages = new HashSet<long>();
        private frmConfig m_frmConfigObj;
        /// <summary>
        /// A page with fewer values than this is taken as the last page, which ends paging for the
        /// query.
        /// </summary>
        private const int ClassValuePageSize = 200;
        /// <summary>
        /// Paging starts once the last visible tree node is within this many nodes of the end of
        /// the loaded list.
        /// </summary>
        private const int ClassValueLoadThreshold = 5;
        /// <summary>
        /// The query that results are currently being collected for. It is null after a reset, and
        /// it stays null when no temporary table matches the chosen field set, so no page is
        /// requested.
        /// </summary>
        private ClassValueQuerySpec m_currentClassValueQuery;
        /// <summary>
        /// Increased on every new query and on dispose. A page result whose version differs from
        /// this value is thrown away.
        /// </summary>
        private int m_iClassQueryVersion;
        /// <summary>
        /// Index of the next page to request. It only moves forward when a page completes, so a
        /// page that fails or arrives stale is never skipped.
        /// </summary>
        private int m_iNextClassValuePage;
        private bool m_bSelectionClassLoaded;
        /// <summary>
        /// Set only on dispose. After that, SafeBeginInvoke and IsCurrentClassValueQuery refuse any
        /// further page work.
        /// </summary>
        private bool m_bClassValueClosing;
        /// <summary>
        /// Keeps a failing query to one message box. Every failure is still written to the log.
        /// </summary>
        private bool m_bClassValueErrorShown;
        /// <summary>
        /// Set when a page arrives empty or short, or when a load fails. After that, no further
        /// pages are requested until the next reset.
        /// </summary>
        private bool m_bAllClassValuesLoaded;
        private string curOutputFields = "";
        private string strFieldsOrder = "";
        #endregion

        #region 构造函数
        /// <summary>
        /// frmConfig is stored before InitializeComponent because the TxtOutputFieldsText setter
        /// writes through it. The wheel, mouse-up and key-up tree handlers are attached here
        /// because the designer wires only AfterSelect.
        /// </summary>
        public frmSelectionClass(frmConfig frmConfigObj, SQLiteConnection odTmp)
        {
            this.m_frmConfigObj = frmConfigObj;
            this.odTmp = odTmp;
            InitializeComponent();
            this.Disposed += frmSelectionClass_Disposed;
            tvClass.MouseWheel += tvClass_MouseWheel;
            tvClass.MouseUp += tvClass_MouseUp;
            tvClass.KeyUp += tvClass_KeyUp;
            btnDown.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            btnSelectClass.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            btnUnSelectClass.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            btnUp.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            Invalidate();
            languageLocalization();
            // selectClassName still holds its initial empty value here, so unless the combo has an
            // empty item this clears the selection and shows the prompt text. A combo change event
            // raised here does not load values, because RequestCanSelectClass waits for Load.
            comboBox_fieldSets.SelectedIndex = comboBox_fieldSets.Items.IndexOf(SelectClassName);
            if (comboBox_fieldSets.SelectedIndex == -1)
            {
                comboBox_fieldSets.Text = Program.GetString("N175", "重新选择类");
            }
        }
        #endregion

        #region 多语言
        private void languageLocalization()
        {
            // For English, the label column grows from the designer's 77 to 96 pixels and the
            // text-box column shrinks from 450 to 434.
            if (Program.mCurLanguage == "en-US")
            {
                tableLayoutPanel_inputGroup.ColumnStyles[0] = new ColumnStyle(SizeType.Absolute, 96F);
                tableLayoutPanel_inputGroup.ColumnStyles[1] = new ColumnStyle(SizeType.Absolute, 434F);
            }
            gbClass.Text = Program.GetString("N210", "选择类");
            label_OutputField.Text = Program.GetString("N211", "输出字段");
            pushButton_outputFieldOK.ButtonText = Program.GetString("N197", "确定");
            label_OptionalClass.Text = Program.GetString("N212", "可选择类");
            label_SelectedCalss.Text = Program.GetString("N213", "已选择类");
            txtOutputFields.BackGroundText = Program.GetString("N219", "回车确认！");
        }
        #endregion

        #region 公共属性/接口
        public List<string> FieldSets
        {
            get { return fieldSets; }
            set
            {
                fieldSets = value;
                // Appends the new names to the combo's existing items; entries already in the
                // combo are kept.
                comboBox_fieldSets.Items.AddRange(fieldSets.ToArray());
                Invalidate();
            }
        }
        public string SelectClassName
        {
            get
            {
                return selectClassName;
            }
            set
            {
                // Changing the combo index below raises SelectedIndexChanged. That handler
                // re-enters this setter with the same name, which causes no further change, and
                // then requests that field set's class values.
                selectClassName = value;
                // If a stored name is not among the loaded field sets, this shows an error; an
                // empty name (a new template) shows none. The field is still set to the new name.
                comboBox_fieldSets.SelectedIndex = comboBox_fieldSets.Items.IndexOf(selectClassName);
                if (comboBox_fieldSets.SelectedIndex == -1 && selectClassName != string.Empty)
                {
                    Program.MessageBoxShow(Program.GetString("N175","请重新选择类"), SOLRIFEN.Common.CMessageBox.MessageType.Error);
                }
                Invalidate();
            }
        }
        public string TxtOutputFieldsText
        {
            get { return txtOutputFieldsText; }
            // The output-field handlers compare this stored value with the text box to decide
            // whether anything changed. Setting it updates both, and also frmConfig's copy.
            set { txtOutputFieldsText = value;
            txtOutputFields.Text = value;
            m_frmConfigObj.curOutputFieldsText = value;
            Invalidate();
            }
        }
        public int GridSelectedClassRows
        {
            // Includes the fixed header row 0, so a grid with no selections reports 1.
            get { return gridSelectedClass.Rows; }
        }
        /// <summary>
        /// 类名，WHERE语句，字段集合
        /// </summary>
        public Dictionary<string, List<frmConfig.selectedData>> KeyValuePairs { get => keyValuePairs; set => keyValuePairs = value; }
        #endregion

        #region 获取已选择的类列表
        public Grid GetGridSelectedClass()
        {
            return gridSelectedClass;
        }
        #endregion

        #region 字段集下拉框
        /// <summary>
        /// 字段集下拉框选择改变处理
        /// </summary>
        private void comboBox_fieldSets_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A null item is reported while the combo has no selection, for example after the
                // constructor sets the index to -1.
                if (comboBox_fieldSets.SelectedItem == null)
                    return;
                SelectClassName = comboBox_fieldSets.SelectedItem.ToString();
                RequestCanSelectClass();
            }
            catch (Exception ex)
            {
                Program.MessageBoxShow(Program.GetString("N014", "无法获取可选字段列表！") + ex.Message, SOLRIFEN.Common.CMessageBox.MessageType.Error);
            }
        }

        private void RequestCanSelectClass()
        {
            // Before Load, requests are ignored. Load sets the flag and then calls this method
            // itself, so a field set chosen earlier is still loaded.
            if (!m_bSelectionClassLoaded || string.IsNullOrEmpty(SelectClassName))
            {
                return;
            }
            // The new version makes every page still in flight stale, so their results are dropped
            // when they arrive.
            int queryVersion = ++m_iClassQueryVersion;
            string queryClassName = SelectClassName;
            // The tree is cleared and paging state reset before the table lookup, so a field set
            // with no table leaves an empty tree instead of the previous field set's values.
            ResetClassValueDataSet();

            if (!TryGetTableIndex(queryClassName, out int tableIndex))
            {
                Program.AppendToLog(string.Format("Cannot find temporary table for class field: {0}", queryClassName));
                return;
            }

            m_currentClassValueQuery = new ClassValueQuerySpec(queryVersion, tableIndex, queryClassName, ClassValuePageSize);
            RequestNextClassValuePage();
        }

        private bool TryGetTableIndex(string className, out int tableIndex)
        {
            bool bFound = false;
            tableIndex = 0;
            // Every entry is checked. If several name lists contain the class, the last one
            // enumerated sets tableIndex.
            foreach (KeyValuePair<List<string>, int> item in frmSelectionClass.splitedFiledSet)
            {
                if (item.Key.Contains(className))
                {
                    tableIndex = item.Value;
                    bFound = true;
                }
            }
            return bFound;
        }

        private void RequestNextClassValuePage()
        {
            if (m_currentClassValueQuery == null || m_bAllClassValuesLoaded)
            {
                return;
            }

            ClassValueQuerySpec query = m_currentClassValueQuery;
            // The page index is read now. The lambda below captures this copy, so later changes to
            // m_iNextClassValuePage cannot change which page this task loads.
            int pageIndex = m_iNextClassValuePage;
            long requestKey = GetClassValuePageRequestKey(query.Version, pageIndex);
            // HashSet.Add returns false when the key is already present. Repeated scroll events
            // while a page is loading therefore start no second load of that page.
            if (!m_setInFlightClassValuePages.Add(requestKey))
            {
                return;
            }

            // LoadPage runs on the thread pool. The continuation also runs there and only collects
            // the outcome; all control access is handed to the UI thread.
            Task.Factory.StartNew(() => m_classValuePageProvider.LoadPage(query, pageIndex), CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default)
                .ContinueWith(task =>
                {
                    Exception queryException = task.IsFaulted ? task.Exception.GetBaseException() : null;
                    // Only a task that finished normally yields a page. A faulted or cancelled
                    // task passes null, together with the base exception when there is one.
                    ClassValuePage page = task.Status == TaskStatus.RanToCompletion ? task.Result : null;

                    // If the form is closing or its handle is gone, SafeBeginInvoke drops the
                    // call. In that case the in-flight key is never removed, but a reset has made
                    // that version obsolete anyway.
                    SafeBeginInvoke(new Action(() => CompleteClassValuePage(query, pageIndex, page, queryException)));
                }, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.Default);
        }

        private void CompleteClassValuePage(ClassValueQuerySpec query, int pageIndex, ClassValuePage page, Exception queryException)
        {
            // The key is removed before the staleness check, so a page from an old query does not
            // leave its key behind in the set.
            m_setInFlightClassValuePages.Remove(GetClassValuePageRequestKey(query.Version, pageIndex));

            if (!IsCurrentClassValueQuery(query))
            {
                return;
            }

            if (queryException != null)
            {
                // An error ends paging for this query. Scrolling does not retry; only choosing a
                // field set again, which resets state, starts over.
                m_bAllClassValuesLoaded = true;
                ShowClassValueError(queryException);
                return;
            }

            // An empty page means the previous page was exactly full. For example, 400 values give
            // pages of 200, 200 and then 0.
            if (page == null || page.Values.Length == 0)
            {
                m_bAllClassValuesLoaded = true;
                return;
            }

            // Checked before the nodes are added. Once nodes are added, the view would no longer
            // count as near the bottom.
            bool wasNearBottom = IsClassValueViewNearBottom();
            // The index of the first new node is the old node count, because AddRange appends to
            // the end.
            int firstNewNodeIndex = tvClass.Nodes.Count;
            TreeNode[] nodes = new TreeNode[page.Values.Length];
            for (int i = 0; i < page.Values.Length; i++)
            {
                nodes[i] = new TreeNode(page.Values[i]);
                nodes[i].Tag = page.Values[i];
            }

            tvClass.BeginUpdate();
            try
            {
                tvClass.Nodes.AddRange(nodes);
            }
            finally
            {
                tvClass.EndUpdate();
            }

            // When the user had scrolled to the end, the first new node is brought into view so
            // that scrolling continues into the new values.
            if (wasNearBottom && firstNewNodeIndex < tvClass.Nodes.Count)
            {
                tvClass.Nodes[firstNewNodeIndex].EnsureVisible();
            }

            tvClass.Invalidate();
            tvClass.Update();

            // Example with 450 values: pages 0 and 1 return 200 each; page 2 returns 50, and since
            // 50 < 200 the query is marked fully loaded.
            m_iNextClassValuePage = pageIndex + 1;
            m_bAllClassValuesLoaded = page.Values.Length < query.PageSize;
        }

        private void tvClass_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RequestNextClassValuePageIfNearBottom();
        }

        private void tvClass_MouseWheel(object sender, MouseEventArgs e)
        {
            // Queued with BeginInvoke, so the bottom check reads TopNode after the wheel message
            // has been processed.
            BeginInvoke(new Action(RequestNextClassValuePageIfNearBottom));
        }

        private void tvClass_MouseUp(object sender, MouseEventArgs e)
        {
            RequestNextClassValuePageIfNearBottom();
        }

        private void tvClass_KeyUp(object sender, KeyEventArgs e)
        {
            RequestNextClassValuePageIfNearBottom();
        }

        private void RequestNextClassValuePageIfNearBottom()
        {
            // Once the query is fully loaded, this returns at once, so the frequent mouse and key
            // events cost nothing.
            if (m_bAllClassValuesLoaded)
            {
                return;
            }

            if (IsClassValueViewNearBottom())
            {
                RequestNextClassValuePage();
            }
        }

        private bool IsClassValueViewNearBottom()
        {
            if (tvClass.Nodes.Count == 0 || tvClass.TopNode == null)
            {
                return false;
            }

            // Counts how many rows fit in the tree, with at least 1 row and no division by zero.
            // For example, a height of 432 with ItemHeight 18 fits 24 rows. With 200 nodes the
            // threshold is 195: a TopNode index of 172 gives 196, which loads the next page, while
            // 170 gives 194, which does not.
            int visibleNodeCount = Math.Max(1, tvClass.ClientSize.Height / Math.Max(1, tvClass.ItemHeight));
            int visibleLastNodeIndex = tvClass.TopNode.Index + visibleNodeCount;
            int loadThresholdNodeIndex = Math.Max(0, tvClass.Nodes.Count - ClassValueLoadThreshold);
            return visibleLastNodeIndex >= loadThresholdNodeIndex;
        }

        private static long GetClassValuePageRequestKey(int version, int pageIndex)
        {
            // Packs the version into the high 32 bits and the page into the low 32 bits. The uint
            // casts stop a negative value from spreading sign bits into the other half. Example:
            // version 3, page 2 gives 3·2^32 + 2 = 12884901890.
            return ((long)(uint)version << 32) | (uint)pageIndex;
        }

        private bool IsCurrentClassValueQuery(ClassValueQuerySpec query)
        {
            // A result is current only when the form is still open and the version matches both
            // the counter and the current query. The class name must also still equal
            // SelectClassName, compared ordinally.
            return query != null && !m_bClassValueClosing && !IsDisposed && !Disposing &&
                m_currentClassValueQuery != null &&
                query.Version == m_iClassQueryVersion &&
                query.Version == m_currentClassValueQuery.Version &&
                string.Equals(query.ClassName, SelectClassName, StringComparison.Ordinal);
        }

        private void ResetClassValueDataSet()
        {
            // Clearing the current query makes RequestNextClassValuePage do nothing until
            // RequestCanSelectClass installs a new one.
            m_currentClassValueQuery = null;
            m_iNextClassValuePage = 0;
            m_bAllClassValuesLoaded = false;
            m_bClassValueErrorShown = false;
            tvClass.Nodes.Clear();
        }

        private void SafeBeginInvoke(Action action)
        {
            try
            {
                // These checks run on the thread-pool thread. The handle can still be destroyed
                // between the check and BeginInvoke, which is why the two exceptions below are
                // ignored.
                if (m_bClassValueClosing || IsDisposed || Disposing || !IsHandleCreated)
                {
                    return;
                }

                BeginInvoke(action);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void ShowClassValueError(Exception exception)
        {
            Program.AppendToLog(exception.ToString());
            // The exception is logged before this check, so repeated failures still reach the log
            // even after the first message box.
            if (m_bClassValueErrorShown)
            {
                return;
            }

            m_bClassValueErrorShown = true;
            Program.MessageBoxShow(Program.GetString("N014", "无法获取可选字段列表！") + exception.Message, SOLRIFEN.Common.CMessageBox.MessageType.Error);
        }

        private void frmSelectionClass_Disposed(object sender, EventArgs e)
        {
            // Clearing the loaded flag, setting the closing flag and bumping the version together
            // make every later page completion and request do nothing.
            m_bSelectionClassLoaded = false;
            m_bClassValueClosing = true;
            m_iClassQueryVersion++;
            ResetClassValueDataSet();
        }
        #endregion

        #region 输出字段回车键按下事件
        private void txtOutputFields_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typing '&' is blocked outright. Only a changed text confirmed with Enter goes on to
            // the checks below.
            if (e.KeyChar == '&')
            {
                e.Handled = true;
                Program.MessageBoxShow(Program.GetString("N098", "输出字段中不能输入&！"), SOLRIFEN.Common.CMessageBox.MessageType.Error);
                txtOutputFields.Focus();
                return;
            }
            if (e.KeyChar == '\r' && TxtOutputFieldsText != txtOutputFields.Text)
            {
                if (txtOutputFields.Text == "")
                {
                    Program.MessageBoxShow(Program.GetString("N069", "输出字段不能为空，请输入字段名！"), SOLRIFEN.Common.CMessageBox.MessageType.Error);
                    txtOutputFields.Focus();
                    return;
                }
                // A substring test. Any field name that merely contains the localized system field
                // name is rejected too.
                if (txtOutputFields.Text.Contains(Program.GetString("N012", "数量")))
                {
                    Program.MessageBoxShow(Program.GetString("N067", "包含系统字段：数量，请删除后继续！"), SOLRIFEN.Common.CMessageBox.MessageType.Error);
                    txtOutputFields.Focus();
                    return;
                }
                // Split on commas with no trimming, so "a,b,a" is rejected as a duplicate while
                // "a, a" is not, because " a" differs from "a".
                string[] strInput = txtOutputFields.Text.Split(',');
                StringCollection strTemp = new StringCollection();
                foreach (var item in strInput)
                {
                    if (strTemp.Contains(item))
                    {
                        Program.MessageBoxShow(Program.GetString("N068", "存在重复的字段，请删除后继续！"), SOLRIFEN.Common.CMessageBox.MessageType.Error);
                        txtOutputFields.Focus();
                        return;
                    }
                    strTemp.Add(item);
                }
                // Rebuilds each selected row's hidden map in the new field order, starting from
                // row 1 to skip the header. Fields that are kept keep their source, new fields get
                // an empty FieldSet, and removed fields are dropped. Example: {A:src1, B:src2}
                // with new text "B,C" becomes {B:src2, C:empty}.
                for (int i = 1; i < gridSelectedClass.Rows; i++)
                {
                    //修改排序
                    Dictionary<string, FieldSet> dic = Serializer.DeserializeObject(gridSelectedClass.Cell(i, 0).Text) as Dictionary<string, FieldSet>;
                    Dictionary<string, FieldSet> temp = new Dictionary<string, FieldSet>();
                    foreach (string key in strTemp)
                    {
                        if (dic.ContainsKey(key))
                        {
                            temp.Add(key, dic[key]);
                        }
                        else
                        {
                            temp.Add(key, new FieldSet());
                        }
                    }
                    gridSelectedClass.Cell(i, 0).Text = Serializer.SerializeObject(temp);
                }
                // Clears the field grid down to its header, because its rows came from a map that
                // has just been rebuilt. The text is committed last, after all rows have been
                // rewritten.
                gridFieldSet.Rows = 1;
                TxtOutputFieldsText = txtOutputFields.Text;
            }
        }
        #endregion

        #region gridSelectedClass事件
        private void gridSelectedClass_EnterRow(object Sender, FlexCell.Grid.EnterRowEventArgs e)
        {
            // Row 0 is the header. The field grid is rebuilt from the entered row's map: column 1
            // holds the output field and column 2 its source.
            gridFieldSet.Rows = 1;
            Dictionary<string, FieldSet> dic = Serializer.DeserializeObject(gridSelectedClass.Cell(e.Row, 0).Text) as Dictionary<string, FieldSet>;
            foreach (KeyValuePair<string, FieldSet> item in dic)
            {
                gridFieldSet.AddItem(item.Key, true);
                gridFieldSet.Cell(gridFieldSet.Rows - 1, 2).Text = item.Value.Source;
            }
        }

        private void gridSelectedClass_SelChange(object Sender, FlexCell.Grid.SelChangeEventArgs e)
        {
            // Only the first selected row is kept. The up and down buttons move one row even when
            // several are selected.
            gridSelectedClassIndex = e.FirstRow;
        }
        #endregion

        #region OK按钮点击事件
        private void pushButton_outputFieldOK_Click(object sender, EventArgs e)
        {
            // Runs the same checks and reorder as pressing Enter in the text box. The '&' check is
            // not repeated here, because it only applies to typed keys.
            if (TxtOutputFieldsText != txtOutputFields.Text)
            {
                if (txtOutputFields.Text == "")
                {
                    Program.MessageBoxShow(Program.GetString("N069", "输出字段不能为空，请输入字段名！"), SOLRIFEN.Common.CMessageBox.MessageType.Error);
                    txtOutputFields.Focus();
                    return;
                }
                if (txtOutputFields.Text.Contains(Program.GetString("N012", "数量")))
                {
                    Program.MessageBoxShow(Program.GetString("N067", "包含系统字段：数量，请删除后继续！"), SOLRIFEN.Common.CMessageBox.MessageType.Error);
                    txtOutputFields.Focus();
                    return;
                }
                string[] strInput = txtOutputFields.Text.Split(',');
                StringCollection strTemp = new StringCollection();
                foreach (var item in strInput)
                {
                    if (strTemp.Contains(item))
                    {
                        Program.MessageBoxShow(Program.GetString("N068", "存在重复的字段，请删除后继续！"), SOLRIFEN.Common.CMessageBox.MessageType.Error);
                        txtOutputFields.Focus();
                        return;
                    }
                    strTemp.Add(item);
                }
                for (int i = 1; i < gridSelectedClass.Rows; i++)
                {
                    //修改排序
                    Dictionary<string, FieldSet> dic = Serializer.DeserializeObject(gridSelectedClass.Cell(i, 0).Text) as Dictionary<string, FieldSet>;
                    Dictionary<string, FieldSet> temp = new Dictionary<string, FieldSet>();
                    foreach (string key in strTemp)
                    {
                        if (dic.ContainsKey(key))
                        {
                            temp.Add(key, dic[key]);
                        }
                        else
                        {
                            temp.Add(key, new FieldSet());
                        }
                    }
                    gridSelectedClass.Cell(i, 0).Text = Serializer.SerializeObject(temp);
                }
                gridFieldSet.Rows = 1;
                TxtOutputFieldsText = txtOutputFields.Text;
            }
        }
        #endregion

        #region 窗体加载,外部提供接口
        private void frmSelectionClass_Load(object sender, EventArgs e)
        {
            tvClass.DrawMode = TreeViewDrawMode.OwnerDrawText;//指定自绘树节点
            // The tree's nodes are drawn by frmConfig's handler, which this form shares.
            tvClass.DrawNode += m_frmConfigObj.tvClass_DrawNode;

            gridSelectedClass.Cell(0, 1).Text = Program.GetString("C009", "类名");
            gridSelectedClass.Cell(0, 2).Text = Program.GetString("C010", "Where语句");
            gridSelectedClass.Column(1).Width = 92;
            gridSelectedClass.Column(2).Width = 190;
            gridSelectedClass.Column(1).Locked = true;
            gridSelectedClass.Rows = 1;
            // Column 0 is hidden and holds the row's serialized field map. Column 1 is the class
            // value, locked against editing, and column 2 is the editable WHERE text.
            gridSelectedClass.Column(0).Visible = false;
            frmConfig.SetGridColor(gridSelectedClass);

            gridFieldSet.Cell(0, 1).Text = Program.GetString("C001", "目标字段");
            gridFieldSet.Cell(0, 2).Text = Program.GetString("C002", "源字段");
            gridFieldSet.Column(2).Width = 200;
            gridFieldSet.Column(1).Locked = true;
            gridFieldSet.Rows = 1;
            gridFieldSet.Column(0).Visible = false;
            // The source column is a combo whose items come from SetGridFieldSets.
            gridFieldSet.Column(2).CellType = FlexCell.CellTypeEnum.ComboBox;
            frmConfig.SetGridColor(gridFieldSet);
            // The flag must be set before the request, because RequestCanSelectClass returns early
            // while it is false.
            m_bSelectionClassLoaded = true;
            RequestCanSelectClass();
        }

        public void SetSelectedCalss(string strClass, string strWhere, XmlNode subNode)
        {
            // Appends a row for a saved selection. This path fills only the grid; KeyValuePairs is
            // left untouched.
            gridSelectedClass.AddItem(strClass, true);
            gridSelectedClass.Cell(gridSelectedClass.Rows - 1, 2).Text = strWhere;
            Dictionary<string, FieldSet> dic = new Dictionary<string, FieldSet>();
            foreach (XmlNode x in subNode.ChildNodes)
            {
                FieldSet fieldSet = new FieldSet();
                fieldSet.Source = x.Attributes["name"].Value;
                // Each child's "text" attribute becomes the output-field key and its "name"
                // attribute the source. A repeated "text" value makes Dictionary.Add throw.
                dic.Add(x.Attributes["text"].Value, fieldSet);
            }
            gridSelectedClass.Cell(gridSelectedClass.Rows - 1, 0).Text = Serializer.SerializeObject(dic);
        }
        public void SetGridFieldSets(DataTable dt)
        {
            // The source combo is cleared and refilled on every call, with each kept column name
            // wrapped in brackets, such as Qty becoming [Qty].
            FlexCell.ComboBox comboBox = gridFieldSet.ComboBox(2);
            comboBox.Locked = false;
            comboBox.Items.Clear();
            foreach (DataColumn dc in dt.Columns)
            {
                // Columns whose names contain "_INCH" are left out of both the combo and
                // FieldColl.
                if (!dc.ColumnName.Contains("_INCH"))
                {
                    FieldColl.Add("[" + dc.ColumnName + "]");
                    comboBox.Items.Add("[" + dc.ColumnName + "]");
                }
            }
        }

        #endregion

        #region 右键菜单事件
        private void menuCopySet_Click(object sender, EventArgs e)
        {
            try
            {
                WhereAndTag whereAndTag = m_frmConfigObj.wat;
                whereAndTag = new WhereAndTag();
                // Copies the WHERE text and the hidden map of the row last reported by SelChange
                // into a new object that frmConfig holds.
                whereAndTag.Where = gridSelectedClass.Cell(gridSelectedClassIndex, 2).Text;
                whereAndTag.Tag = gridSelectedClass.Cell(gridSelectedClassIndex, 0).Text;
                m_frmConfigObj.wat = whereAndTag;
            }
            catch (Exception ex)
            {
                Program.MessageBoxShow(ex.Message, SOLRIFEN.Common.CMessageBox.MessageType.Error);
            }
        }

        private void menuPasteSet_Click(object sender, EventArgs e)
        {
            try
            {
                // The copy lives in frmConfig, so it survives across pastes. Setting the local to
                // null below leaves frmConfig.wat as it is, so the same settings can be pasted
                // again.
                WhereAndTag whereAndTag = m_frmConfigObj.wat;
                if (whereAndTag != null && Program.MessageBoxShow(Program.GetString("C008", "是否粘贴类设置？"), SOLRIFEN.Common.CMessageBox.MessageType.Question) == DialogResult.OK)
                {
                    // Pastes into every row from the first to the last selected row, overwriting
                    // both the WHERE text and the field map.
                    for (int i = gridSelectedClass.Selection.FirstRow; i <= gridSelectedClass.Selection.LastRow; i++)
                    {
                        gridSelectedClass.Cell(i, 2).Text = whereAndTag.Where;
                        gridSelectedClass.Cell(i, 0).Text = whereAndTag.Tag;
                    }
                    whereAndTag = null;
                }
            }
            catch (Exception ex)
            {
                Program.MessageBoxShow(ex.Message, SOLRIFEN.Common.CMessageBox.MessageType.Error);
            }
        }

        #endregion

        #region 表格重绘

        private void tableLayoutPanel_selectionGroup_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            Color lineColor = ColorTranslator.FromHtml("#D9D9D9");
            // The panel's columns 0 and 1 get no right edge, and column 2 gets all four edges.
            // Shared edges are therefore drawn once, by the cell to their right. The panel has
            // only row 0.
            if (e.Row == 0 && e.Column == 0)
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds,
                    lineColor, 1, ButtonBorderStyle.Solid,
                    lineColor, 1, ButtonBorderStyle.Solid,
                    lineColor, 0, ButtonBorderStyle.Solid,
                    lineColor, 1, ButtonBorderStyle.Solid);
            }
            if (e.Row == 0 && e.Column == 1)
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds,
                    lineColor, 1, ButtonBorderStyle.Solid,
                    lineColor, 1, ButtonBorderStyle.Solid,
                    lineColor, 0, ButtonBorderStyle.Solid,
                    lineColor, 1, ButtonBorderStyle.Solid);
            }
            if (e.Row == 0 && e.Column == 2)
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds,
                    lineColor, 1, ButtonBorderStyle.Solid,
                    lineColor, 1, ButtonBorderStyle.Solid,
                    lineColor, 1, ButtonBorderStyle.Solid,
                    lineColor, 1, ButtonBorderStyle.Solid);
            }
        }

        private void gridSelectedClass_OwnerDrawCell(object Sender, FlexCell.Grid.OwnerDrawCellEventArgs e)
        {
            // Only data cells in the class and WHERE columns are drawn here, inset 10 pixels from
            // the left and 2 from the top. All other cells fall through to the grid's own drawing.
            if (e.Col == 1 || e.Col == 2)
            {
                if (e.Row != 0)
                {
                    Rectangle recv = e.Bounds;
                    int intLeftPad = 10;
                    Rectangle recLeft = new Rectangle(recv.X + intLeftPad, recv.Y + 2, recv.Width - intLeftPad, recv.Height);
                    Brush brush = new SolidBrush(Color.Black);
                    Font font = this.gridSelectedClass.Font;
                    string strText = this.gridSelectedClass.Cell(e.Row, e.Col).Text;
                    e.Graphics.DrawString(strText, font, brush, recLeft);
                    e.Handled = true;
                    return;
                }
            }
            e.Handled = false;
        }

        private void tableLayoutPanel1_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            Color lineColor = ColorTranslator.FromHtml("#D9D9D9");
            // The left cell drops its right edge and the right cell drops its left edge. Together
            // they draw one box around the text-box area.
            if (e.Row == 0 && e.Column == 0)
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds,
                    lineColor, 1, ButtonBorderStyle.Solid,
                    lineColor, 1, ButtonBorderStyle.Solid,
                    lineColor, 0, ButtonBorderStyle.Solid,
                    lineColor, 1, ButtonBorderStyle.Solid);
            }
            if (e.Row == 0 && e.Column == 1)
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds,
                   lineColor, 0, ButtonBorderStyle.Solid,
                    lineColor, 1, ButtonBorderStyle.Solid,
                    lineColor, 1, ButtonBorderStyle.Solid,
                    lineColor, 1, ButtonBorderStyle.Solid);
            }
        }

        private void gridSelectedClass_Load(object sender, EventArgs e)
        {

        }

        private void gridFieldSet_Leave(object sender, EventArgs e)
        {
            // Writes the field grid back into the hidden map of the SelChange row, skipping the
            // header. A repeated output-field name in column 1 would make Add throw.
            Dictionary<string, FieldSet> dic = new Dictionary<string, FieldSet>();
            for (int i = 1; i < gridFieldSet.Rows; i++)
            {
                FieldSet fieldSet = new FieldSet();
                fieldSet.Source = gridFieldSet.Cell(i, 2).Text;
                dic.Add(gridFieldSet.Cell(i, 1).Text, fieldSet);
            }
            gridSelectedClass.Cell(gridSelectedClassIndex, 0).Text = Serializer.SerializeObject(dic);

        }

        private void gridFieldSet_LeaveCell(object Sender, FlexCell.Grid.LeaveCellEventArgs e)
        {
            // Does the same write-back as Leave, on every cell exit, so edits reach the hidden map
            // before the user switches rows.
            Dictionary<string, FieldSet> dic = new Dictionary<string, FieldSet>();
            for (int i = 1; i < gridFieldSet.Rows; i++)
            {
                FieldSet fieldSet = new FieldSet();
                fieldSet.Source = gridFieldSet.Cell(i, 2).Text;
                dic.Add(gridFieldSet.Cell(i, 1).Text, fieldSet);
            }
            gridSelectedClass.Cell(gridSelectedClassIndex, 0).Text = Serializer.SerializeObject(dic);

        }
        #endregion

        #region 点击已选类设置移动按钮事件

        private void btnSelectClass_Click(object sender, EventArgs e)
        {
            btnSelectClass.Invalidate(); //选择可选类中的类，点击选中按钮，按钮为选中蓝色背景（与未点击白色文字悬浮为蓝色形成区分）
            try
            {
                // The exception is caught at the end of this method and shown as a message box.
                if (tvClass.SelectedNode == null)
                {
                    throw new Exception(Program.GetString("N135", "请先选择可选类"));
                }
                string text = tvClass.SelectedNode.Text;
                // AddItem appends the row, so its index is Rows - 1, and that index is stored in
                // KeyValuePairs below.
                gridSelectedClass.AddItem(text, true);
                if (KeyValuePairs.ContainsKey(text))
                {
                    List<frmConfig.selectedData> selectedDataList = new List<frmConfig.selectedData>();
                    // This is the live list from the dictionary, so Add updates KeyValuePairs in
                    // place. Selecting value X twice gives X → [(field set, 1), (field set, 2)].
                    selectedDataList = KeyValuePairs[text];
                    frmConfig.selectedData selectedData = new frmConfig.selectedData(comboBox_fieldSets.Text, gridSelectedClass.Rows - 1);
                    selectedDataList.Add(selectedData);
                }
                else
                {
                    List<frmConfig.selectedData> selectedDataList = new List<frmConfig.selectedData>();
                    frmConfig.selectedData selectedData = new frmConfig.selectedData(comboBox_fieldSets.Text, gridSelectedClass.Rows - 1);
                    selectedDataList.Add(selectedData);
                    KeyValuePairs.Add(text, selectedDataList);
                }

                // A new row starts with empty WHERE text. Its map lists every current output field
                // with no source.
                gridSelectedClass.Cell(gridSelectedClass.Rows - 1, 2).Text = "";
                string[] strs = txtOutputFields.Text.Split(',');
                Dictionary<string, FieldSet> dic = new Dictionary<string, FieldSet>();
                foreach (string item in strs)
                {
                    // Every output field starts with an empty source. A repeated name in the text
                    // keeps one entry, so the new row always gets its field map.
                    dic[item] = new FieldSet();
                }
                // Split always returns at least one element, so dic holds at least one key and the
                // map is always written.
                if (dic.Count > 0)
                {
                    gridSelectedClass.Cell(gridSelectedClass.Rows - 1, 0).Text = Serializer.SerializeObject(dic);
                }
            }
            catch (Exception ex)
            {
                Program.MessageBoxShow(ex.Message, SOLRIFEN.Common.CMessageBox.MessageType.Error);
            }
        }

        private void btnUnSelectClass_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the first selected cell. Unless that cell holds a class name that is a key
                // in KeyValuePairs, nothing is removed and the row stays.
                string text = gridSelectedClass.Cell(gridSelectedClass.Selection.FirstRow, gridSelectedClass.Selection.FirstCol).Text;
                if (KeyValuePairs.ContainsKey(text))
                {
                    List<frmConfig.selectedData> selectedDataList1 = new List<frmConfig.selectedData>(KeyValuePairs[text]);
                    for (int i = 0; i < selectedDataList1.Count; i++)
                    {
                        // Removes this class's entry for the deleted row from the live list, while
                        // the loop walks a copy.
                        if (selectedDataList1[i].index == gridSelectedClass.Selection.FirstRow)
                        {
                            KeyValuePairs[text].RemoveAt(i);
                        }
                    }

                    // Every stored row index after the deleted row is shifted down by one, so the
                    // map stays aligned with grid rows once that row, the first selected one, is
                    // deleted.
                    Dictionary<string, List<frmConfig.selectedData>> valuePairs = new Dictionary<string, List<frmConfig.selectedData>>(KeyValuePairs);
                    List<string> keys = new List<string>(valuePairs.Keys);
                    for (int i = 0; i < valuePairs.Count; i++)
                    {
                        List<frmConfig.selectedData> selectedData = new List<frmConfig.selectedData>(valuePairs[keys[i]]);
                        for (int j = 0; j < selectedData.Count; j++)
                        {
                            if (selectedData[j].index > gridSelectedClass.Selection.FirstRow)
                            {
                                List<frmConfig.selectedData> selectedDataList = KeyValuePairs[keys[i]];
                                frmConfig.selectedData selectedData1 = new frmConfig.selectedData(selectedData[j]);
                                // Replaced in place, so entry j of the live list stays the one
                                // the copy's entry j names.
                                selectedData1.index--;
                                selectedDataList[j] = selectedData1;
                            }
                        }
                    }
                    // A class with no rows left is removed from the map, so a later select starts
                    // a fresh list for it. Example: rows 1 X, 2 Y, 3 X; deleting row 2 turns X's
                    // indices into 1, 2 and removes key Y.
                    if (KeyValuePairs[text].Count == 0)
                    {
                        KeyValuePairs.Remove(text);
                    }

                    // The grid row is deleted last, after all indices have been adjusted against
                    // the row's old number.
                    gridSelectedClass.Row(gridSelectedClass.Selection.FirstRow).Delete();
                }
            }
            catch
            {

            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Row 1 is the first data row and cannot move up. Row 0 is the header.
                if (gridSelectedClassIndex <= 1)
                {
                    return;
                }
                string classNameCur = gridSelectedClass.Cell(gridSelectedClassIndex, 1).Text;
                string classNamePre = gridSelectedClass.Cell(gridSelectedClassIndex - 1, 1).Text;
                // Both lists are copied before any edit, and each entry is replaced rather than
                // changed. When both rows hold the same class, the second loop therefore still
                // finds the neighbour by its old index, not the entry just moved. A class missing
                // from KeyValuePairs throws, which the empty catch absorbs.
                List<frmConfig.selectedData> selectedDataListCur = new List<frmConfig.selectedData>(KeyValuePairs[classNameCur]);
                List<frmConfig.selectedData> selectedDataListPre = new List<frmConfig.selectedData>(KeyValuePairs[classNamePre]);
                for (int i = 0; i < selectedDataListCur.Count; i++)
                {
                    if (selectedDataListCur[i].index == gridSelectedClassIndex)
                    {
                        frmConfig.selectedData selectedData = new frmConfig.selectedData(KeyValuePairs[classNameCur][i]);
                        selectedData.index = gridSelectedClassIndex - 1;
                        KeyValuePairs[classNameCur][i] = selectedData;
                    }
                }
                for (int i = 0; i < selectedDataListPre.Count; i++)
                {
                    if (selectedDataListPre[i].index == gridSelectedClassIndex - 1)
                    {
                        frmConfig.selectedData selectedData = new frmConfig.selectedData(KeyValuePairs[classNamePre][i]);
                        selectedData.index = gridSelectedClassIndex;
                        KeyValuePairs[classNamePre][i] = selectedData;
                    }
                }
                // Inserts a blank row above the previous row, so the moving row shifts to index+1.
                // Example with index 3: a blank row goes in at 2, old row 2 moves to 3, and old
                // row 3 moves to 4. Row 4 is copied into 2, then row 4 is deleted.
                gridSelectedClass.InsertRow(gridSelectedClassIndex - 1, 1);
                gridSelectedClass.Cell(gridSelectedClassIndex - 1, 0).Text = gridSelectedClass.Cell(gridSelectedClassIndex + 1, 0).Text;
                Program.AppendToLog(gridSelectedClass.Cell(gridSelectedClassIndex + 1, 0).Text);
                gridSelectedClass.Cell(gridSelectedClassIndex - 1, 1).Text = gridSelectedClass.Cell(gridSelectedClassIndex + 1, 1).Text;
                gridSelectedClass.Cell(gridSelectedClassIndex - 1, 2).Text = gridSelectedClass.Cell(gridSelectedClassIndex + 1, 2).Text;
                gridSelectedClass.Row(gridSelectedClassIndex + 1).Delete();
                // gridSelectedClassIndex is not updated by the move. It changes only when
                // SelChange fires again.
                gridSelectedClass.Cell(gridSelectedClassIndex - 1, 1).SetFocus();
            }
            catch
            {
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                // The last row cannot move down, and row 0 is the header.
                if (gridSelectedClassIndex == gridSelectedClass.Rows - 1 || gridSelectedClassIndex == 0)
                {
                    return;
                }
                string classNameCur = gridSelectedClass.Cell(gridSelectedClassIndex, 1).Text;
                string classNameNext = gridSelectedClass.Cell(gridSelectedClassIndex + 1, 1).Text;
                List<frmConfig.selectedData> selectedDataListCur = new List<frmConfig.selectedData>(KeyValuePairs[classNameCur]);
                List<frmConfig.selectedData> selectedDataListNext = new List<frmConfig.selectedData>(KeyValuePairs[classNameNext]);
                for (int i = 0; i < selectedDataListCur.Count; i++)
                {
                    if (selectedDataListCur[i].index == gridSelectedClassIndex)
                    {
                        frmConfig.selectedData selectedData = new frmConfig.selectedData(KeyValuePairs[classNameCur][i]);
                        selectedData.index = gridSelectedClassIndex + 1;
                        KeyValuePairs[classNameCur][i] = selectedData;
                    }
                }
                for (int i = 0; i < selectedDataListNext.Count; i++)
                {
                    if (selectedDataListNext[i].index == gridSelectedClassIndex + 1)
                    {
                        frmConfig.selectedData selectedData = new frmConfig.selectedData(KeyValuePairs[classNameNext][i]);
                        selectedData.index = gridSelectedClassIndex;
                        KeyValuePairs[classNameNext][i] = selectedData;
                    }
                }
                // Inserts a blank row below the next row, at position index+2.
                gridSelectedClass.InsertRow(gridSelectedClassIndex + 2, 1);
                // When Rows still equals index+2 here, no row exists at index+2 yet. AddItem then
                // appends one so that the copy below has a target.
                if (gridSelectedClassIndex == gridSelectedClass.Rows - 2)
                {
                    gridSelectedClass.AddItem(gridSelectedClass.Cell(gridSelectedClassIndex, 1).Text, true);
                }
                // Copies all three columns, including the hidden map, into the new row. Deleting
                // the original then moves the old next row up to index and the copied row to
                // index+1. Example with index 2: old row 3 ends at 2 and old row 2 at 3.
                gridSelectedClass.Cell(gridSelectedClassIndex + 2, 0).Text = gridSelectedClass.Cell(gridSelectedClassIndex, 0).Text;
                gridSelectedClass.Cell(gridSelectedClassIndex + 2, 1).Text = gridSelectedClass.Cell(gridSelectedClassIndex, 1).Text;
                gridSelectedClass.Cell(gridSelectedClassIndex + 2, 2).Text = gridSelectedClass.Cell(gridSelectedClassIndex, 2).Text;
                gridSelectedClass.Row(gridSelectedClassIndex).Delete();
                gridSelectedClass.Cell(gridSelectedClassIndex + 1, 1).SetFocus();
            }
            catch
            {
            }
        }
        #endregion

        #region 设计窗口代码
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. Page loads still running are handled by
            // frmSelectionClass_Disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectionClass));
            this.gbClass = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_bkGroup = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_inputGroup = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtOutputFields = new TextBoxEx();
            this.label_OutputField = new System.Windows.Forms.Label();
            this.pushButton_outputFieldOK = new SOLRIFEN.Progress.pushButton();
            this.panel_selectionGroup = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_selectionGroup = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_moveBtGroup = new System.Windows.Forms.TableLayoutPanel();
            this.btnSelectClass = new SOLRIFEN.Progress.pushButton();
            this.btnUnSelectClass = new SOLRIFEN.Progress.pushButton();
            this.btnUp = new SOLRIFEN.Progress.pushButton();
            this.btnDown = new SOLRIFEN.Progress.pushButton();
            this.panel_selectedCalssConfig = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_selectedCalssConfig = new System.Windows.Forms.TableLayoutPanel();
            this.label_SelectedCalss = new System.Windows.Forms.Label();
            this.gridFieldSet = new FlexCell.Grid();
            this.gridSelectedClass = new FlexCell.Grid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCopySet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPasteSet = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_calssGroup = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_calssGroup = new System.Windows.Forms.TableLayoutPanel();
            this.tvClass = new System.Windows.Forms.TreeView();
            this.tableLayoutPanel_class = new System.Windows.Forms.TableLayoutPanel();
            this.label_OptionalClass = new System.Windows.Forms.Label();
            this.comboBox_fieldSets = new CustomComboBox();
            this.gbClass.SuspendLayout();
            this.tableLayoutPanel_bkGroup.SuspendLayout();
            this.tableLayoutPanel_inputGroup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel_selectionGroup.SuspendLayout();
            this.tableLayoutPanel_selectionGroup.SuspendLayout();
            this.tableLayoutPanel_moveBtGroup.SuspendLayout();
            this.panel_selectedCalssConfig.SuspendLayout();
            this.tableLayoutPanel_selectedCalssConfig.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panel_calssGroup.SuspendLayout();
            this.tableLayoutPanel_calssGroup.SuspendLayout();
            this.tableLayoutPanel_class.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbClass
            // 
            this.gbClass.Controls.Add(this.tableLayoutPanel_bkGroup);
            this.gbClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClass.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gbClass.Location = new System.Drawing.Point(15, 15);
            this.gbClass.Margin = new System.Windows.Forms.Padding(0);
            this.gbClass.Name = "gbClass";
            this.gbClass.Padding = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.gbClass.Size = new System.Drawing.Size(650, 563);
            this.gbClass.TabIndex = 1;
            this.gbClass.TabStop = false;
            this.gbClass.Text = "选择类";
            // 
            // tableLayoutPanel_bkGroup
            // 
            this.tableLayoutPanel_bkGroup.ColumnCount = 1;
            this.tableLayoutPanel_bkGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.8882F));
            this.tableLayoutPanel_bkGroup.Controls.Add(this.tableLayoutPanel_inputGroup, 0, 0);
            this.tableLayoutPanel_bkGroup.Controls.Add(this.panel_selectionGroup, 0, 1);
            this.tableLayoutPanel_bkGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_bkGroup.Location = new System.Drawing.Point(1, 23);
            this.tableLayoutPanel_bkGroup.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_bkGroup.Name = "tableLayoutPanel_bkGroup";
            this.tableLayoutPanel_bkGroup.RowCount = 2;
            this.tableLayoutPanel_bkGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_bkGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 485F));
            this.tableLayoutPanel_bkGroup.Size = new System.Drawing.Size(648, 538);
            this.tableLayoutPanel_bkGroup.TabIndex = 61;
            // 
            // tableLayoutPanel_inputGroup
            // 
            this.tableLayoutPanel_inputGroup.ColumnCount = 4;
            this.tableLayoutPanel_inputGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tableLayoutPanel_inputGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 450F));
            this.tableLayoutPanel_inputGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel_inputGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel_inputGroup.Controls.Add(this.tableLayoutPanel1, 1, 0);
            this.tableLayoutPanel_inputGroup.Controls.Add(this.label_OutputField, 0, 0);
            this.tableLayoutPanel_inputGroup.Controls.Add(this.pushButton_outputFieldOK, 3, 0);
            this.tableLayoutPanel_inputGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_inputGroup.Location = new System.Drawing.Point(16, 16);
            this.tableLayoutPanel_inputGroup.Margin = new System.Windows.Forms.Padding(16);
            this.tableLayoutPanel_inputGroup.Name = "tableLayoutPanel_inputGroup";
            this.tableLayoutPanel_inputGroup.RowCount = 1;
            this.tableLayoutPanel_inputGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_inputGroup.Size = new System.Drawing.Size(616, 21);
            this.tableLayoutPanel_inputGroup.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.txtOutputFields, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(77, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(450, 21);
            this.tableLayoutPanel1.TabIndex = 62;
            this.tableLayoutPanel1.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanel1_CellPaint);
            // 
            // txtOutputFields
            // 
            this.txtOutputFields.BackColor = System.Drawing.Color.White;
            this.txtOutputFields.BackGroundText = "回车确认！";
            this.txtOutputFields.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtOutputFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOutputFields.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOutputFields.ForeColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.txtOutputFields.Location = new System.Drawing.Point(9, 4);
            this.txtOutputFields.Margin = new System.Windows.Forms.Padding(1, 2, 1, 1);
            this.txtOutputFields.MaximumSize = new System.Drawing.Size(0, 24);
            this.txtOutputFields.Name = "txtOutputFields";
            this.txtOutputFields.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtOutputFields.Size = new System.Drawing.Size(440, 20);
            this.txtOutputFields.TabIndex = 0;
            this.txtOutputFields.TipForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.txtOutputFields.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOutputFields_KeyPress);
            // 
            // label_OutputField
            // 
            this.label_OutputField.AutoSize = true;
            this.label_OutputField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_OutputField.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_OutputField.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_OutputField.Location = new System.Drawing.Point(0, 0);
            this.label_OutputField.Margin = new System.Windows.Forms.Padding(0);
            this.label_OutputField.Name = "label_OutputField";
            this.label_OutputField.Size = new System.Drawing.Size(77, 21);
            this.label_OutputField.TabIndex = 58;
            this.label_OutputField.Text = "输出字段";
            this.label_OutputField.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pushButton_outputFieldOK
            // 
            this.pushButton_outputFieldOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.pushButton_outputFieldOK.BkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.pushButton_outputFieldOK.Border = new System.Windows.Forms.Padding(1);
            this.pushButton_outputFieldOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pushButton_outputFieldOK.ButtonText = "确认";
            this.pushButton_outputFieldOK.Disabled = false;
            this.pushButton_outputFieldOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pushButton_outputFieldOK.Enabled1 = true;
            this.pushButton_outputFieldOK.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.pushButton_outputFieldOK.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.pushButton_outputFieldOK.HoveredBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.pushButton_outputFieldOK.HoveredBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.pushButton_outputFieldOK.HoveredImage = null;
            this.pushButton_outputFieldOK.LabelChecked = false;
            this.pushButton_outputFieldOK.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.pushButton_outputFieldOK.LabelUnChecked = true;
            this.pushButton_outputFieldOK.Location = new System.Drawing.Point(536, 2);
            this.pushButton_outputFieldOK.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pushButton_outputFieldOK.Name = "pushButton_outputFieldOK";
            this.pushButton_outputFieldOK.NormalImage = null;
            this.pushButton_outputFieldOK.Padding = new System.Windows.Forms.Padding(1);
            this.pushButton_outputFieldOK.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pushButton_outputFieldOK.PressedBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.pushButton_outputFieldOK.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.pushButton_outputFieldOK.PressedImage = null;
            this.pushButton_outputFieldOK.Size = new System.Drawing.Size(80, 19);
            this.pushButton_outputFieldOK.TabIndex = 63;
            this.pushButton_outputFieldOK.Type = SOLRIFEN.Progress.pushButton.ButtonType.MainButton;
            this.pushButton_outputFieldOK.Click += new System.EventHandler(this.pushButton_outputFieldOK_Click);
            // 
            // panel_selectionGroup
            // 
            this.panel_selectionGroup.Controls.Add(this.tableLayoutPanel_selectionGroup);
            this.panel_selectionGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_selectionGroup.Location = new System.Drawing.Point(16, 53);
            this.panel_selectionGroup.Margin = new System.Windows.Forms.Padding(16, 0, 16, 16);
            this.panel_selectionGroup.Name = "panel_selectionGroup";
            this.panel_selectionGroup.Size = new System.Drawing.Size(616, 469);
            this.panel_selectionGroup.TabIndex = 1;
            // 
            // tableLayoutPanel_selectionGroup
            // 
            this.tableLayoutPanel_selectionGroup.ColumnCount = 3;
            this.tableLayoutPanel_selectionGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_selectionGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tableLayoutPanel_selectionGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 376F));
            this.tableLayoutPanel_selectionGroup.Controls.Add(this.tableLayoutPanel_moveBtGroup, 1, 0);
            this.tableLayoutPanel_selectionGroup.Controls.Add(this.panel_selectedCalssConfig, 2, 0);
            this.tableLayoutPanel_selectionGroup.Controls.Add(this.panel_calssGroup, 0, 0);
            this.tableLayoutPanel_selectionGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_selectionGroup.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_selectionGroup.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.tableLayoutPanel_selectionGroup.Name = "tableLayoutPanel_selectionGroup";
            this.tableLayoutPanel_selectionGroup.RowCount = 1;
            this.tableLayoutPanel_selectionGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_selectionGroup.Size = new System.Drawing.Size(616, 469);
            this.tableLayoutPanel_selectionGroup.TabIndex = 1;
            this.tableLayoutPanel_selectionGroup.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanel_selectionGroup_CellPaint);
            // 
            // tableLayoutPanel_moveBtGroup
            // 
            this.tableLayoutPanel_moveBtGroup.ColumnCount = 1;
            this.tableLayoutPanel_moveBtGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_moveBtGroup.Controls.Add(this.btnSelectClass, 0, 1);
            this.tableLayoutPanel_moveBtGroup.Controls.Add(this.btnUnSelectClass, 0, 3);
            this.tableLayoutPanel_moveBtGroup.Controls.Add(this.btnUp, 0, 5);
            this.tableLayoutPanel_moveBtGroup.Controls.Add(this.btnDown, 0, 7);
            this.tableLayoutPanel_moveBtGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_moveBtGroup.Location = new System.Drawing.Point(192, 1);
            this.tableLayoutPanel_moveBtGroup.Margin = new System.Windows.Forms.Padding(8, 1, 8, 2);
            this.tableLayoutPanel_moveBtGroup.Name = "tableLayoutPanel_moveBtGroup";
            this.tableLayoutPanel_moveBtGroup.RowCount = 9;
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel_moveBtGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 340F));
            this.tableLayoutPanel_moveBtGroup.Size = new System.Drawing.Size(40, 466);
            this.tableLayoutPanel_moveBtGroup.TabIndex = 1;
            // 
            // btnSelectClass
            // 
            this.btnSelectClass.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnSelectClass.BkColor = System.Drawing.Color.White;
            this.btnSelectClass.Border = new System.Windows.Forms.Padding(1);
            this.btnSelectClass.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.btnSelectClass.ButtonText = "";
            this.btnSelectClass.Disabled = false;
            this.btnSelectClass.Enabled1 = true;
            this.btnSelectClass.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnSelectClass.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnSelectClass.HoveredBkColor = System.Drawing.Color.White;
            this.btnSelectClass.HoveredBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnSelectClass.HoveredImage = global::eZReportor.Properties.Resources.Add;
            this.btnSelectClass.LabelChecked = false;
            this.btnSelectClass.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSelectClass.LabelUnChecked = true;
            this.btnSelectClass.Location = new System.Drawing.Point(0, 8);
            this.btnSelectClass.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelectClass.Name = "btnSelectClass";
            this.btnSelectClass.NormalImage = global::eZReportor.Properties.Resources.Add;
            this.btnSelectClass.Padding = new System.Windows.Forms.Padding(1);
            this.btnSelectClass.Padding_Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.btnSelectClass.PressedBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnSelectClass.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnSelectClass.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnSelectClass.PressedImage")));
            this.btnSelectClass.Size = new System.Drawing.Size(40, 24);
            this.btnSelectClass.TabIndex = 0;
            this.btnSelectClass.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            this.btnSelectClass.Click += new System.EventHandler(this.btnSelectClass_Click);
            // 
            // btnUnSelectClass
            // 
            this.btnUnSelectClass.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnUnSelectClass.BkColor = System.Drawing.Color.White;
            this.btnUnSelectClass.Border = new System.Windows.Forms.Padding(1);
            this.btnUnSelectClass.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.btnUnSelectClass.ButtonText = "";
            this.btnUnSelectClass.Disabled = false;
            this.btnUnSelectClass.Enabled1 = true;
            this.btnUnSelectClass.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnUnSelectClass.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnUnSelectClass.HoveredBkColor = System.Drawing.Color.White;
            this.btnUnSelectClass.HoveredBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnUnSelectClass.HoveredImage = global::eZReportor.Properties.Resources.Delete;
            this.btnUnSelectClass.LabelChecked = false;
            this.btnUnSelectClass.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnUnSelectClass.LabelUnChecked = true;
            this.btnUnSelectClass.Location = new System.Drawing.Point(0, 40);
            this.btnUnSelectClass.Margin = new System.Windows.Forms.Padding(0);
            this.btnUnSelectClass.Name = "btnUnSelectClass";
            this.btnUnSelectClass.NormalImage = global::eZReportor.Properties.Resources.Delete;
            this.btnUnSelectClass.Padding = new System.Windows.Forms.Padding(1);
            this.btnUnSelectClass.Padding_Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.btnUnSelectClass.PressedBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnUnSelectClass.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnUnSelectClass.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnUnSelectClass.PressedImage")));
            this.btnUnSelectClass.Size = new System.Drawing.Size(40, 24);
            this.btnUnSelectClass.TabIndex = 1;
            this.btnUnSelectClass.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            this.btnUnSelectClass.Click += new System.EventHandler(this.btnUnSelectClass_Click);
            // 
            // btnUp
            // 
            this.btnUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnUp.BkColor = System.Drawing.Color.White;
            this.btnUp.Border = new System.Windows.Forms.Padding(1);
            this.btnUp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.btnUp.ButtonText = "";
            this.btnUp.Disabled = false;
            this.btnUp.Enabled1 = true;
            this.btnUp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnUp.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnUp.HoveredBkColor = System.Drawing.Color.White;
            this.btnUp.HoveredBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnUp.HoveredImage = global::eZReportor.Properties.Resources.RUp;
            this.btnUp.LabelChecked = false;
            this.btnUp.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnUp.LabelUnChecked = true;
            this.btnUp.Location = new System.Drawing.Point(0, 72);
            this.btnUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnUp.Name = "btnUp";
            this.btnUp.NormalImage = global::eZReportor.Properties.Resources.RUp;
            this.btnUp.Padding = new System.Windows.Forms.Padding(1);
            this.btnUp.Padding_Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.btnUp.PressedBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnUp.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnUp.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnUp.PressedImage")));
            this.btnUp.Size = new System.Drawing.Size(40, 24);
            this.btnUp.TabIndex = 2;
            this.btnUp.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(146)))), ((int)(((byte)(240)))));
            this.btnDown.BkColor = System.Drawing.Color.White;
            this.btnDown.Border = new System.Windows.Forms.Padding(1);
            this.btnDown.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.btnDown.ButtonText = "";
            this.btnDown.Disabled = false;
            this.btnDown.Enabled1 = true;
            this.btnDown.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnDown.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDown.HoveredBkColor = System.Drawing.Color.White;
            this.btnDown.HoveredBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnDown.HoveredImage = global::eZReportor.Properties.Resources.RDown;
            this.btnDown.LabelChecked = false;
            this.btnDown.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDown.LabelUnChecked = true;
            this.btnDown.Location = new System.Drawing.Point(0, 104);
            this.btnDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnDown.Name = "btnDown";
            this.btnDown.NormalImage = global::eZReportor.Properties.Resources.RDown;
            this.btnDown.Padding = new System.Windows.Forms.Padding(1);
            this.btnDown.Padding_Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.btnDown.PressedBkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnDown.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.btnDown.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnDown.PressedImage")));
            this.btnDown.Size = new System.Drawing.Size(40, 24);
            this.btnDown.TabIndex = 3;
            this.btnDown.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // panel_selectedCalssConfig
            // 
            this.panel_selectedCalssConfig.Controls.Add(this.tableLayoutPanel_selectedCalssConfig);
            this.panel_selectedCalssConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_selectedCalssConfig.Location = new System.Drawing.Point(241, 1);
            this.panel_selectedCalssConfig.Margin = new System.Windows.Forms.Padding(1);
            this.panel_selectedCalssConfig.Name = "panel_selectedCalssConfig";
            this.panel_selectedCalssConfig.Size = new System.Drawing.Size(374, 467);
            this.panel_selectedCalssConfig.TabIndex = 2;
            // 
            // tableLayoutPanel_selectedCalssConfig
            // 
            this.tableLayoutPanel_selectedCalssConfig.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel_selectedCalssConfig.ColumnCount = 1;
            this.tableLayoutPanel_selectedCalssConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_selectedCalssConfig.Controls.Add(this.label_SelectedCalss, 0, 0);
            this.tableLayoutPanel_selectedCalssConfig.Controls.Add(this.gridFieldSet, 0, 2);
            this.tableLayoutPanel_selectedCalssConfig.Controls.Add(this.gridSelectedClass, 0, 1);
            this.tableLayoutPanel_selectedCalssConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_selectedCalssConfig.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_selectedCalssConfig.Margin = new System.Windows.Forms.Padding(1, 1, 2, 2);
            this.tableLayoutPanel_selectedCalssConfig.Name = "tableLayoutPanel_selectedCalssConfig";
            this.tableLayoutPanel_selectedCalssConfig.Padding = new System.Windows.Forms.Padding(16, 8, 16, 0);
            this.tableLayoutPanel_selectedCalssConfig.RowCount = 3;
            this.tableLayoutPanel_selectedCalssConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.64646F));
            this.tableLayoutPanel_selectedCalssConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 85.35354F));
            this.tableLayoutPanel_selectedCalssConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tableLayoutPanel_selectedCalssConfig.Size = new System.Drawing.Size(374, 467);
            this.tableLayoutPanel_selectedCalssConfig.TabIndex = 2;
            // 
            // label_SelectedCalss
            // 
            this.label_SelectedCalss.AutoSize = true;
            this.label_SelectedCalss.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_SelectedCalss.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_SelectedCalss.Location = new System.Drawing.Point(16, 8);
            this.label_SelectedCalss.Margin = new System.Windows.Forms.Padding(0);
            this.label_SelectedCalss.Name = "label_SelectedCalss";
            this.label_SelectedCalss.Size = new System.Drawing.Size(342, 30);
            this.label_SelectedCalss.TabIndex = 54;
            this.label_SelectedCalss.Text = "已选类：";
            this.label_SelectedCalss.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gridFieldSet
            // 
            this.gridFieldSet.BackColorBkg = System.Drawing.Color.White;
            this.gridFieldSet.BackColorFixed = System.Drawing.Color.WhiteSmoke;
            this.gridFieldSet.BackColorFixedSel = System.Drawing.Color.WhiteSmoke;
            this.gridFieldSet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridFieldSet.BorderStyle = FlexCell.BorderStyleEnum.FixedSingle;
            this.gridFieldSet.CellBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridFieldSet.CellBorderColorFixed = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridFieldSet.CheckedImage = null;
            this.gridFieldSet.Cols = 3;
            this.gridFieldSet.DefaultFont = new System.Drawing.Font("微软雅黑", 9F);
            this.gridFieldSet.DefaultRowHeight = ((short)(24));
            this.gridFieldSet.DisplayFocusRect = false;
            this.gridFieldSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFieldSet.ExtendLastCol = true;
            this.gridFieldSet.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFieldSet.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridFieldSet.Location = new System.Drawing.Point(16, 220);
            this.gridFieldSet.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.gridFieldSet.MultiSelect = false;
            this.gridFieldSet.Name = "gridFieldSet";
            this.gridFieldSet.Rows = 10;
            this.gridFieldSet.Size = new System.Drawing.Size(342, 247);
            this.gridFieldSet.TabIndex = 57;
            this.gridFieldSet.UncheckedImage = null;
            this.gridFieldSet.LeaveCell += new FlexCell.Grid.LeaveCellEventHandler(this.gridFieldSet_LeaveCell);
            this.gridFieldSet.Leave += new System.EventHandler(this.gridFieldSet_Leave);
            // 
            // gridSelectedClass
            // 
            this.gridSelectedClass.BackColorBkg = System.Drawing.Color.White;
            this.gridSelectedClass.BackColorFixed = System.Drawing.Color.WhiteSmoke;
            this.gridSelectedClass.BackColorFixedSel = System.Drawing.Color.WhiteSmoke;
            this.gridSelectedClass.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridSelectedClass.BorderStyle = FlexCell.BorderStyleEnum.FixedSingle;
            this.gridSelectedClass.CellBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridSelectedClass.CellBorderColorFixed = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridSelectedClass.CheckedImage = null;
            this.gridSelectedClass.Cols = 3;
            this.gridSelectedClass.ContextMenuStrip = this.contextMenuStrip1;
            this.gridSelectedClass.DefaultFont = new System.Drawing.Font("微软雅黑", 9F);
            this.gridSelectedClass.DefaultRowHeight = ((short)(24));
            this.gridSelectedClass.DisplayFocusRect = false;
            this.gridSelectedClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSelectedClass.DrawMode = FlexCell.DrawModeEnum.OwnerDrawCell;
            this.gridSelectedClass.ExtendLastCol = true;
            this.gridSelectedClass.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridSelectedClass.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.gridSelectedClass.Location = new System.Drawing.Point(16, 42);
            this.gridSelectedClass.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.gridSelectedClass.Name = "gridSelectedClass";
            this.gridSelectedClass.Rows = 2;
            this.gridSelectedClass.Size = new System.Drawing.Size(342, 170);
            this.gridSelectedClass.TabIndex = 57;
            this.gridSelectedClass.UncheckedImage = null;
            this.gridSelectedClass.EnterRow += new FlexCell.Grid.EnterRowEventHandler(this.gridSelectedClass_EnterRow);
            this.gridSelectedClass.SelChange += new FlexCell.Grid.SelChangeEventHandler(this.gridSelectedClass_SelChange);
            this.gridSelectedClass.Load += new System.EventHandler(this.gridSelectedClass_Load);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = System.Drawing.Color.White;
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCopySet,
            this.menuPasteSet});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(159, 52);
            // 
            // menuCopySet
            // 
            this.menuCopySet.BackColor = System.Drawing.Color.White;
            this.menuCopySet.Name = "menuCopySet";
            this.menuCopySet.Size = new System.Drawing.Size(158, 24);
            this.menuCopySet.Text = "复制配置(&C)";
            this.menuCopySet.Click += new System.EventHandler(this.menuCopySet_Click);
            // 
            // menuPasteSet
            // 
            this.menuPasteSet.BackColor = System.Drawing.Color.White;
            this.menuPasteSet.Name = "menuPasteSet";
            this.menuPasteSet.Size = new System.Drawing.Size(158, 24);
            this.menuPasteSet.Text = "粘贴配置(&P)";
            this.menuPasteSet.Click += new System.EventHandler(this.menuPasteSet_Click);
            // 
            // panel_calssGroup
            // 
            this.panel_calssGroup.Controls.Add(this.tableLayoutPanel_calssGroup);
            this.panel_calssGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_calssGroup.Location = new System.Drawing.Point(1, 1);
            this.panel_calssGroup.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.panel_calssGroup.Name = "panel_calssGroup";
            this.panel_calssGroup.Size = new System.Drawing.Size(182, 466);
            this.panel_calssGroup.TabIndex = 3;
            // 
            // tableLayoutPanel_calssGroup
            // 
            this.tableLayoutPanel_calssGroup.ColumnCount = 1;
            this.tableLayoutPanel_calssGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_calssGroup.Controls.Add(this.tvClass, 0, 1);
            this.tableLayoutPanel_calssGroup.Controls.Add(this.tableLayoutPanel_class, 0, 0);
            this.tableLayoutPanel_calssGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_calssGroup.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_calssGroup.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_calssGroup.Name = "tableLayoutPanel_calssGroup";
            this.tableLayoutPanel_calssGroup.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.tableLayoutPanel_calssGroup.RowCount = 2;
            this.tableLayoutPanel_calssGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 99.99999F));
            this.tableLayoutPanel_calssGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 432F));
            this.tableLayoutPanel_calssGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_calssGroup.Size = new System.Drawing.Size(182, 466);
            this.tableLayoutPanel_calssGroup.TabIndex = 0;
            // 
            // tvClass
            // 
            this.tvClass.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvClass.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tvClass.HideSelection = false;
            this.tvClass.Location = new System.Drawing.Point(0, 34);
            this.tvClass.Margin = new System.Windows.Forms.Padding(0);
            this.tvClass.Name = "tvClass";
            this.tvClass.ShowNodeToolTips = true;
            this.tvClass.Size = new System.Drawing.Size(182, 432);
            this.tvClass.TabIndex = 1;
            this.tvClass.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvClass_AfterSelect);
            // 
            // tableLayoutPanel_class
            // 
            this.tableLayoutPanel_class.ColumnCount = 2;
            this.tableLayoutPanel_class.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_class.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tableLayoutPanel_class.Controls.Add(this.label_OptionalClass, 0, 0);
            this.tableLayoutPanel_class.Controls.Add(this.comboBox_fieldSets, 1, 0);
            this.tableLayoutPanel_class.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_class.Location = new System.Drawing.Point(0, 8);
            this.tableLayoutPanel_class.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_class.Name = "tableLayoutPanel_class";
            this.tableLayoutPanel_class.RowCount = 1;
            this.tableLayoutPanel_class.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_class.Size = new System.Drawing.Size(182, 26);
            this.tableLayoutPanel_class.TabIndex = 0;
            // 
            // label_OptionalClass
            // 
            this.label_OptionalClass.AutoSize = true;
            this.label_OptionalClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_OptionalClass.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_OptionalClass.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_OptionalClass.Location = new System.Drawing.Point(0, 0);
            this.label_OptionalClass.Margin = new System.Windows.Forms.Padding(0);
            this.label_OptionalClass.Name = "label_OptionalClass";
            this.label_OptionalClass.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.label_OptionalClass.Size = new System.Drawing.Size(61, 26);
            this.label_OptionalClass.TabIndex = 54;
            this.label_OptionalClass.Text = "可选类";
            this.label_OptionalClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox_fieldSets
            // 
            this.comboBox_fieldSets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBox_fieldSets.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_fieldSets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_fieldSets.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_fieldSets.FormattingEnabled = true;
            this.comboBox_fieldSets.Location = new System.Drawing.Point(61, 0);
            this.comboBox_fieldSets.Margin = new System.Windows.Forms.Padding(0);
            this.comboBox_fieldSets.Name = "comboBox_fieldSets";
            this.comboBox_fieldSets.Size = new System.Drawing.Size(121, 28);
            this.comboBox_fieldSets.TabIndex = 55;
            this.comboBox_fieldSets.SelectedIndexChanged += new System.EventHandler(this.comboBox_fieldSets_SelectedIndexChanged);
            // 
            // frmSelectionClass
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(680, 594);
            this.Controls.Add(this.gbClass);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(680, 594);
            this.Name = "frmSelectionClass";
            this.Padding = new System.Windows.Forms.Padding(15, 15, 15, 16);
            this.Text = "frmSelectionClass";
            this.Load += new System.EventHandler(this.frmSelectionClass_Load);
            this.gbClass.ResumeLayout(false);
            this.tableLayoutPanel_bkGroup.ResumeLayout(false);
            this.tableLayoutPanel_inputGroup.ResumeLayout(false);
            this.tableLayoutPanel_inputGroup.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel_selectionGroup.ResumeLayout(false);
            this.tableLayoutPanel_selectionGroup.ResumeLayout(false);
            this.tableLayoutPanel_moveBtGroup.ResumeLayout(false);
            this.panel_selectedCalssConfig.ResumeLayout(false);
            this.tableLayoutPanel_selectedCalssConfig.ResumeLayout(false);
            this.tableLayoutPanel_selectedCalssConfig.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel_calssGroup.ResumeLayout(false);
            this.tableLayoutPanel_calssGroup.ResumeLayout(false);
            this.tableLayoutPanel_class.ResumeLayout(false);
            this.tableLayoutPanel_class.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region 设计器变量
        private System.Windows.Forms.GroupBox gbClass;
        /// <summary>
        /// The field grid for the selected row. Column 1 is the output field and column 2 the
        /// source column chosen from the combo.
        /// </summary>
        private FlexCell.Grid gridFieldSet;
        private TextBoxEx txtOutputFields;
        private System.Windows.Forms.Label label_OutputField;
        /// <summary>
        /// Holds the loaded class values as a flat list of root nodes, so a node's Index is also
        /// its position in the list.
        /// </summary>
        private System.Windows.Forms.TreeView tvClass;
        private System.Windows.Forms.Label label_SelectedCalss;
        private System.Windows.Forms.Label label_OptionalClass;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_bkGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_inputGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_selectionGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_calssGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_class;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_moveBtGroup;
        private CustomComboBox comboBox_fieldSets;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_selectedCalssConfig;
        private System.Windows.Forms.Panel panel_selectedCalssConfig;
        private System.Windows.Forms.Panel panel_selectionGroup;
        private System.Windows.Forms.Panel panel_calssGroup;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuCopySet;
        private System.Windows.Forms.ToolStripMenuItem menuPasteSet;
        /// <summary>
        /// Row 0 is the header. Column 0 is hidden and holds the serialized field map, column 1 the
        /// class value and column 2 the WHERE text.
        /// </summary>
        private FlexCell.Grid gridSelectedClass;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private SOLRIFEN.Progress.pushButton pushButton_outputFieldOK;
        private SOLRIFEN.Progress.pushButton btnSelectClass;
        private SOLRIFEN.Progress.pushButton btnUnSelectClass;
        private SOLRIFEN.Progress.pushButton btnUp;
        private SOLRIFEN.Progress.pushButton btnDown;
        #endregion
    }
}
