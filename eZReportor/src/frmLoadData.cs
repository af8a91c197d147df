using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SOLRIFEN.Common;
using SOLRIFEN.Progress;
using IntermediateFormat;
using Newtonsoft.Json;
using System.Data.SQLite;

namespace eZReportor {
    public class frmLoadData : Form {

        #region 静态变量
        public static String WlkxPath = String.Empty;
        /// <summary>
        /// Set by Begine on the worker thread and read by pushButton_loadData_Click only after it
        /// has joined that thread. loadDataResult becomes true only when every stage finished with
        /// no cancellation seen. loadDataError is set when a stage failed and its message was
        /// already sent to the progress window.
        /// </summary>
        public static bool loadDataResult = false;
        public static bool loadDataError = false;
        // 中间格式文件句柄
        private static List<IntPtr> modelHandlerList = new List<IntPtr>();
        // 中间格式树的组织形式
        private static MTreeNode modelRootNode = new MTreeNode();
        private static MulitTree myMulitTree = new MulitTree();
        // Correspondence属性表的对应关系
        public static Dictionary<string, string> Correspondence = new Dictionary<string, string>();
        // Correspondence属性表中的重名属性
        public static Dictionary<string, List<KeyValuePair<string, string>>> SameNameCorrspondence { get; internal set; }
        /// <summary>
        /// Public flag. When it is true, the next Load or Activated event rebuilds the tree and the
        /// split panel once and then clears it, so later activations leave the current view alone.
        /// </summary>
        public static bool isNewFile = false;
        /// <summary>
        /// Property names of the loaded models. They are the base column list for a load and the
        /// choices each split control offers. An empty list makes the load button refuse to start.
        /// </summary>
        private static List<string> wlkxPropertyKey = new List<string>();
        private List<System.Threading.Tasks.Task<List<string>>> taskList = new List<Task<List<string>>>();
        #endregion


        /// <summary>
        /// Each handle is one loaded model. RefreshTreeView makes one tree root per handle whose
        /// scene root has children, and Begine starts one extraction task per handle.
        /// </summary>
        public static List<IntPtr> WlkxModelHandler {
            get { return modelHandlerList; }
            set { modelHandlerList = value; }
        }

        public static MTreeNode MyModelRootNode {
            get { return modelRootNode; }
            set { modelRootNode = value; }
        }

        public static MulitTree MyMultiTree {
            get { return myMulitTree; }
            set { myMulitTree = value; }
        }

        public static List<string> WlkxPropertyKey {
            get { return wlkxPropertyKey; }
            set { wlkxPropertyKey = value; }
        }


        List<TreeNode> ContainsNameTreeNodes = new List<TreeNode>();
        /// <summary>
        /// Model root that FindNodeFromModeNode searched last.
        /// </summary>
        TreeNode currentModeNode;

        // 当前节点的index
        private int curNodeIndex = -1;

        /// <summary>
        /// Number of selected nodes turned into rows so far in the current load. It is incremented
        /// with Interlocked because DoTask runs on many threads at once, and Begine resets it to 0
        /// at the start.
        /// </summary>
        private int m_iProcessedSelectedNodeCount;

        // 进度条
        SOLRIFEN.Progress.frmProgressBar FpbCur = new SOLRIFEN.Progress.frmProgressBar();
        /// <summary>
        /// Window handle of the current progress dialog. Every state message from the worker thread
        /// is sent to it, so it is set in the click handler before Begine can run.
        /// </summary>
        IntPtr ProgressWindowHandle = new IntPtr(0);

        /// <summary>
        /// Created anew for each load and cancelled after the progress dialog closes with its
        /// cancel flag set. The worker loops check both this token and FpbCur.isCancle, so a cancel
        /// seen through either one stops them.
        /// </summary>
        private CancellationTokenSource m_progressCancleToken;

        /// <summary>
        /// Static single-slot lock that Begine holds around the whole insert phase, so inserts from
        /// any instance of this form never overlap.
        /// </summary>
        private static readonly SemaphoreSlim _semaphoreSlimInsert = new SemaphoreSlim(1);

        /// <summary>
        /// Single-slot lock around mainConnect. GetSqliteConnection takes it and
        /// ReleaseSqliteConnection closes the connection and gives it back, so every Get is paired
        /// with a Release in a finally block.
        /// </summary>
        private static SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        /// <summary>
        /// Null between uses. GetSqliteConnection opens it, and ReleaseSqliteConnection closes,
        /// disposes and clears it, so each database step works on a freshly opened connection.
        /// </summary>
        private SQLiteConnection mainConnect;

        private bool isDownOver;
        private bool isUpOver;

        // 拆分的组控件
        public Dictionary<string, Dictionary<string, string>> SplitPropertyList = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Node-count threshold. In GetNodeAllChild and TaskCreate, a node whose If_GetNodeCount
        /// exceeds it is split into per-child work, and smaller nodes are handled whole. Wherever
        /// it is computed, 0 is replaced by CreateTaskCondition.One.
        /// </summary>
        private uint conditionNodeCount = 0;

        // 获取到选择的所有节点
        List<IntPtr> SelectedNodeList = new List<IntPtr>();

        // 节点与实际节点map
        Dictionary<TreeNode, IntPtr> TreeNodeWithNodeHandle = new Dictionary<TreeNode, IntPtr>();

        // 实际节点与树节点map
        Dictionary<IntPtr, TreeNode> NodeHandleWithTreeNode = new Dictionary<IntPtr, TreeNode>();

        // 节点句柄与选择状态map
        private Dictionary<IntPtr, TreeNodeInfo> TreeNodeInfoUseNodeHandle = new Dictionary<IntPtr, TreeNodeInfo>();

        struct TreeNodeInfo {
            public bool isChecked;
            public bool isExpended;
            public TreeNodeInfo(bool cheked, bool expended) {
                isChecked = cheked;
                isExpended = expended;
            }
        }

        // 节点与是否打开状态map
        Dictionary<TreeNode, bool> TreeNodeState = new Dictionary<TreeNode, bool>();

        // 全部中间格式树节点数目
        private uint AllChildCount;

        /// <summary>
        /// Guards the throttle fields below, because the Publish methods are called from many
        /// extraction tasks at once.
        /// </summary>
        private readonly object m_progressUpdateLock = new object();
        /// <summary>
        /// Minimum gap between two progress messages. The first message of a phase and the one that
        /// reaches the maximum are exempt.
        /// </summary>
        private const int ProgressUpdateIntervalMilliseconds = 100;
        private readonly Stopwatch m_progressUpdateStopwatch = new Stopwatch();
        private long m_lLastProgressUpdateMilliseconds;
        /// <summary>
        /// -1 means nothing has been published since the last reset, so the next value always
        /// passes the throttle.
        /// </summary>
        private int m_iLastPublishedProgressValue = -1;

        #region  分隔类
        // 分隔成UI后的获取数据与配置
        List<Dictionary<string, string>> SplitField = new List<Dictionary<string, string>>();
        List<Dictionary<string, string>> SplitConfigure = new List<Dictionary<string, string>>();
        private Dictionary<string, string> SignalControlSplitData = new Dictionary<string, string>();
        List<string> result = new List<string>();
        /// <summary>
        /// Upper-cased text of the last search. A different text, or no selected node, starts a new
        /// search from the top instead of moving to the next match.
        /// </summary>
        private string currentSearchText = string.Empty;
        #endregion

        #region 左边的树
        /// <summary>
        /// Snapshot of the tree's root nodes taken by UpdatePanel. The next-match search uses it to
        /// stop climbing at a model root and to wrap around to the first root.
        /// </summary>
        private List<TreeNode> m_ModelRootNode = new List<TreeNode>();
        #endregion

        /// <summary>
        /// Column list of one PIPE table, in insert order. The constructor copies the list and
        /// rejects a negative index, an empty list or an empty name, so later code can index it
        /// without further checks.
        /// </summary>
        private sealed class TablePlan {
            private readonly int m_iTableIndex;
            private readonly string[] m_vOrderedFields;

            public TablePlan(int tableIndex, IList<string> orderedFields) {
                if (tableIndex < 0) {
                    throw new ArgumentOutOfRangeException(nameof(tableIndex));
                }
                if (orderedFields == null || orderedFields.Count == 0) {
                    throw new ArgumentException("字段列表不能为空", nameof(orderedFields));
                }
                this.m_iTableIndex = tableIndex;
                this.m_vOrderedFields = new string[orderedFields.Count];
                for (int i = 0; i < orderedFields.Count; i++) {
                    if (string.IsNullOrEmpty(orderedFields[i])) {
                        throw new ArgumentException("字段名不能为空", nameof(orderedFields));
                    }
                    this.m_vOrderedFields[i] = orderedFields[i];
                }
            }

            public int TableIndex {
                get { return this.m_iTableIndex; }
            }

            public int FieldCount {
                get { return this.m_vOrderedFields.Length; }
            }

            public string GetField(int index) {
                return this.m_vOrderedFields[index];
            }
        }

        /// <summary>
        /// One row for one PIPE table, with the values in the same order as that table's TablePlan
        /// fields. The array is kept as given, not copied.
        /// </summary>
        private sealed class InsertRowData {
            private readonly int m_iTableIndex;
            private readonly string[] m_vValues;

            public InsertRowData(int tableIndex, string[] values) {
                if (values == null || values.Length == 0) {
                    throw new ArgumentException("行数据不能为空", nameof(values));
                }
                this.m_iTableIndex = tableIndex;
                this.m_vValues = values;
            }

            public int TableIndex {
                get { return this.m_iTableIndex; }
            }

            public int ValueCount {
                get { return this.m_vValues.Length; }
            }

            public string GetValue(int index) {
                return this.m_vValues[index];
            }
        }

        private sealed class PreparedInsert : IDisposable {
            private readonly TablePlan m_pPlan;
            private readonly SQLiteCommand m_pCommand;
            private readonly SQLiteParameter[] m_vParameters;

            public PreparedInsert(TablePlan plan, SQLiteConnection connection, SQLiteTransaction transaction) {
                this.m_pPlan = plan;
                string[] fields = new string[plan.FieldCount];
                string[] parameterNames = new string[plan.FieldCount];
                this.m_vParameters = new SQLiteParameter[plan.FieldCount];
                for (int i = 0; i < plan.FieldCount; i++) {
                    fields[i] = QuoteIdentifier(plan.GetField(i));
                    parameterNames[i] = "@p" + i.ToString();
                }
                string sqlstr = string.Format("INSERT INTO PIPE{0} ({1}) VALUES ({2})", plan.TableIndex, string.Join(",", fields), string.Join(",", parameterNames));
                this.m_pCommand = new SQLiteCommand(sqlstr, connection, transaction);
                // If adding a parameter or preparing fails, the command is disposed here, because
                // the constructor never finishes and the owner has no object to dispose.
                try {
                    for (int i = 0; i < plan.FieldCount; i++) {
                        this.m_vParameters[i] = this.m_pCommand.Parameters.Add(parameterNames[i], DbType.String);
                    }
                    this.m_pCommand.Prepare();
                } catch {
                    this.m_pCommand.Dispose();
                    throw;
                }
            }

            public int TableIndex {
                get { return this.m_pPlan.TableIndex; }
            }

            public void Execute(InsertRowData row) {
                // Rejects a row built for another table or with a different value count, so values
                // are never bound to the wrong columns.
                if (row.TableIndex != this.m_pPlan.TableIndex || row.ValueCount != this.m_pPlan.FieldCount) {
                    throw new InvalidOperationException(string.Format("PIPE{0} 行数据字段数不匹配，期望 {1}，实际 {2}", this.m_pPlan.TableIndex, this.m_pPlan.FieldCount, row.ValueCount));
                }
                for (int i = 0; i < this.m_vParameters.Length; i++) {
                    // Parameter i receives value i, and a null value is stored as an empty string.
                    this.m_vParameters[i].Value = row.GetValue(i) ?? string.Empty;
                }
                this.m_pCommand.ExecuteNonQuery();
            }

            public void Dispose() {
                if (this.m_pCommand != null) {
                    this.m_pCommand.Dispose();
                }
            }
        }

        /// <summary>
        /// Snapshot of everything the extraction tasks read. The constructor copies every list and
        /// dictionary, so edits made on the UI thread during a load don't change what the worker
        /// threads see. It also builds hash sets and dictionaries for fast per-property lookups.
        /// </summary>
        private sealed class LoadContext {
            public List<string> FinalSqlField { get; private set; }

            public HashSet<string> FinalSqlFieldSet { get; private set; }

            public HashSet<IntPtr> SelectedNodeSet { get; private set; }

            public Dictionary<string, string> CorrespondenceByProperty { get; private set; }

            public Dictionary<string, List<KeyValuePair<string, string>>> SameNameCorrespondenceByProperty { get; private set; }

            public HashSet<string> SplitPropertySet { get; private set; }

            public Dictionary<string, Dictionary<string, string>> SplitFieldsByProperty { get; private set; }

            public List<Dictionary<string, string>> SplitFields { get; private set; }

            public TablePlan[] TablePlans { get; private set; }

            public LoadContext(
                List<string> finalSqlField,
                List<IntPtr> selectedNodeList,
                Dictionary<string, string> correspondence,
                Dictionary<string, List<KeyValuePair<string, string>>> sameNameCorrespondence,
                List<Dictionary<string, string>> splitFields,
                TablePlan[] tablePlans) {
                this.FinalSqlField = new List<string>(finalSqlField);
                this.FinalSqlFieldSet = new HashSet<string>(this.FinalSqlField);
                this.SelectedNodeSet = new HashSet<IntPtr>(selectedNodeList);
                this.SplitPropertySet = new HashSet<string>();
                this.CorrespondenceByProperty = new Dictionary<string, string>(correspondence);
                this.SameNameCorrespondenceByProperty = new Dictionary<string, List<KeyValuePair<string, string>>>();
                if (sameNameCorrespondence != null) {
                    foreach (var pair in sameNameCorrespondence) {
                        this.SameNameCorrespondenceByProperty.Add(pair.Key, new List<KeyValuePair<string, string>>(pair.Value));
                    }
                }
                this.SplitFields = new List<Dictionary<string, string>>();
                this.SplitFieldsByProperty = new Dictionary<string, Dictionary<string, string>>();
                // Each split configuration is indexed by its SplitProperty. An entry without one
                // is kept in SplitFields but not indexed, and when a property repeats, only its
                // first configuration is used.
                foreach (var splitField in splitFields) {
                    var splitData = new Dictionary<string, string>(splitField);
                    this.SplitFields.Add(splitData);
                    string splitProperty;
                    splitData.TryGetValue("SplitProperty", out splitProperty);
                    if (!string.IsNullOrEmpty(splitProperty)) {
                        this.SplitPropertySet.Add(splitProperty);
                        if (!this.SplitFieldsByProperty.ContainsKey(splitProperty)) {
                            this.SplitFieldsByProperty.Add(splitProperty, splitData);
                        }
                    }
                }
                this.TablePlans = new TablePlan[tablePlans.Length];
                Array.Copy(tablePlans, this.TablePlans, tablePlans.Length);
            }
        }

        /// <summary>
        /// One split row of a rule, serialized to JSON: the property to split and its first and
        /// second delimiters.
        /// </summary>
        public class ControlData {
            public ControlData() {
                this.SplitProperty = String.Empty;
                this.FirstDelimiter = String.Empty;
                this.SecondDelimiter = String.Empty;
            }
            public string SplitProperty { get; set; }

            public string FirstDelimiter { get; set; }

            public string SecondDelimiter { get; set; }
        }

        /// <summary>
        /// A named split rule. It is also the entire content of an exported or imported rule file.
        /// </summary>
        public class ControlsDatas {
            public ControlsDatas() {
                this.ruleName = string.Empty;
                this.ControlData = new List<ControlData>();
            }
            public string ruleName { get; set; }

            public List<ControlData> ControlData { get; set; }
        }

        /// <summary>
        /// Content of the splitConfig file: all saved rules plus the name of the rule that was
        /// selected last.
        /// </summary>
        public class SplitConfig {
            public SplitConfig() {
                this.SelectedRuleName = string.Empty;
                this.ControlsDatas = new List<ControlsDatas>();
            }

            public string SelectedRuleName { get; set; }

            public List<ControlsDatas> ControlsDatas { get; set; }
        }

        private SplitConfig rootObject;

        /// <summary>
        /// Set by GetRootObjectByFile. SaveRootRuleToFile writes to this path, so the file location
        /// must have been worked out before any save.
        /// </summary>
        string spiltConfigFilePath = string.Empty;

        /// <summary>
        /// Split rows in display order, kept alongside the panel's Controls collection. Layout
        /// relies on this order: row i sits at y = i * 32.
        /// </summary>
        private List<SplitControl> splitControls = new List<SplitControl>();
        public frmLoadData() {
            frmMain.UpdateStatusBar(Program.GetString("N083", "加载数据"));
            InitializeComponent();
            TreeNodeWithNodeHandle = new Dictionary<TreeNode, IntPtr>();
            NodeHandleWithTreeNode = new Dictionary<IntPtr, TreeNode>();
            languageLocalization();
            this.KeyPreview = true;
            // Clears the form's active control when the mouse leaves the rules combo box, so the
            // box no longer holds focus.
            this.comboBox_rules.MouseLeave += new System.EventHandler(this.ComboBox_rules_MouseLeave);
        }

        private void ComboBox_rules_MouseLeave(object sender, EventArgs e) {
            this.ActiveControl = null;
        }

        /// <summary>
        /// For en-US, three layout columns get fixed widths. Every button caption is then read from
        /// the localized strings, with the Chinese text as the fallback.
        /// </summary>
        private void languageLocalization() {
            if (Program.mCurLanguage == "en-US") {
                this.tableLayoutPanel_splitButtonGroup.ColumnStyles[1] = new ColumnStyle(SizeType.Absolute, 65F);
                this.tableLayoutPanel_funcButton.ColumnStyles[0] = new ColumnStyle(SizeType.Absolute, 492F);
                this.tableLayoutPanel_funcButton.ColumnStyles[3] = new ColumnStyle(SizeType.Absolute, 85F);
            }
            searchButton1.BackGroundText = Program.GetString("N183", "检索");
            pushButton_search.ButtonText = Program.GetString("N183", "检索");
            pushButton_splitConfigSave.ButtonText = Program.GetString("N184", "保存");
            pushButton_splitConfigInport.ButtonText = Program.GetString("N185", "导入");
            pushButton_splitConfigExport.ButtonText = Program.GetString("N186", "导出");
            pushButton_deleteRule.ButtonText = Program.GetString("N187", "删除");
            pushButton_cancle.ButtonText = Program.GetString("N091", "取消");
            pushButton_loadData.ButtonText = Program.GetString("N127", "加载数据");
            pushButton1.ButtonText = Program.GetString("N189", "分隔符");
        }

        /// <summary>
        /// 根据splitConfigure内容来刷新面板
        /// </summary>
        /// <param name="splitConfigure"></param>
        private void UpdatePanel(List<Dictionary<string, string>> splitConfigure) {
            //更新左侧树
            RefreshTreeView();
            // 更新分隔面板
            RefreshSplitControls();
            // 记录最底层的节点不需要后面再重新遍历
            this.m_ModelRootNode.Clear();
            // Stored after the rebuild so the search code works with the current roots.
            foreach (TreeNode treeNode in this.treeView1.Nodes) {
                this.m_ModelRootNode.Add(treeNode);
            }
        }

        /// <summary>
        /// 刷新treeview
        /// </summary>
        private void RefreshTreeView() {
            // Rebuilds the roots from scratch. Each model gets one root holding a single
            // Loading... placeholder, and treeView1_BeforeExpand adds the real children on first
            // expansion.
            this.treeView1.Nodes.Clear();
            foreach (IntPtr ptr in WlkxModelHandler) {
                try {
                    IntPtr pSceneRoot = IntermediateFormatAPI.If_GetSceneRoot(ptr);
                    if (IntermediateFormatAPI.If_GetChildCount(pSceneRoot) <= 0) {
                        // A model whose root has no children gets no root node; the models after
                        // it still do.
                        continue;
                    }
                    TreeNode tNode = new TreeNode(IntermediateFormatAPI.If_GetNodeName(pSceneRoot));
                    //获取最外层节点个数，判断条件的节点数
                    uint nodeCount = IntermediateFormatAPI.If_GetChildCount(pSceneRoot);
                    // The threshold here comes from this model's top-level child count.
                    // pushButton_loadData_Click computes it again from the selected node count
                    // before each load.
                    this.conditionNodeCount = Program.GetCreateTaskCondition(nodeCount);
                    if (this.conditionNodeCount == 0) {
                        this.conditionNodeCount = (uint)Program.CreateTaskCondition.One;
                    }
                    // The two maps link tree node and model handle in both directions. Later
                    // handlers look nodes up from either side.
                    TreeNodeWithNodeHandle.Add(tNode, pSceneRoot);
                    NodeHandleWithTreeNode.Add(pSceneRoot, tNode);
                    //添加loading节点
                    tNode.Nodes.Add("Loading...");
                    this.treeView1.Nodes.Add(tNode);
                } catch (Exception ex) {
                    // A model that fails is reported and skipped, and the loop goes on with the
                    // next handle.
                    Program.MessageBoxShow(ex.Message, CMessageBox.MessageType.Error);
                }
            }
        }

        /// <summary>
        /// 获取所有节点信息，如果节点可扩张添加空节点
        /// </summary>
        /// <param name="tNode"></param>
        /// <param name="pNode"></param>
        private void GetSubNode(TreeNode tNode, MTreeNode myModelRootNode) {
            // Builds TreeNodes for a whole MTreeNode subtree at once, depth first and in child
            // order. An error is shown in a message box and ends the walk of that branch.
            try {
                uint childCount = myModelRootNode.ChildrenCount;
                if (childCount == 0) {
                    return;
                }
                for (uint i = 0; i < childCount; i++) {
                    MTreeNode tempMyModelRootNode = myModelRootNode.Children[(int)i];
                    TreeNode myTNode = new TreeNode(tempMyModelRootNode.Name);
                    tNode.Nodes.Add(myTNode);
                    GetSubNode(myTNode, tempMyModelRootNode);
                }
            } catch (Exception ex) {
                Program.MessageBoxShow(ex.Message, CMessageBox.MessageType.Error);
            }

        }

        /// <summary>
        /// 遍历所有选中节点
        /// </summary>
        /// <param name="tNode"></param>
        private bool TreeChecked(TreeNodeCollection nodeCollection) {
            // True if any node in the collection is checked, or if a checked node is found inside
            // an expanded, unchecked node. Collapsed unchecked nodes are not looked into.
            bool currentChecked = false;
            foreach (TreeNode treeNode in nodeCollection) {
                if (treeNode.Checked) {
                    currentChecked = true;
                    break;//只要有一个是选中了的，就可以返回true
                } else if (!treeNode.Checked && treeNode.IsExpanded) {
                    currentChecked |= TreeChecked(treeNode.Nodes);
                }
            }
            return currentChecked;
        }

        /// <summary>
        /// 记录每个节点的选中和打开状态
        /// </summary>
        private void GetTreeViewInfo(TreeNode node) {
            // Records the checked and expanded state per model handle, recursing only into
            // expanded nodes. These are exactly the nodes GetSelectedNodeList reads later. A
            // handle recorded twice makes Add throw, which is why the click handler starts from a
            // new dictionary.
            try {
                IntPtr handle = TreeNodeWithNodeHandle[node];
                TreeNodeInfo info = new TreeNodeInfo(node.Checked, node.IsExpanded);
                TreeNodeInfoUseNodeHandle.Add(handle, info);
                if (node.IsExpanded) {
                    foreach (TreeNode child in node.Nodes) {
                        GetTreeViewInfo(child);
                    }
                }
            } catch (Exception) {

                throw;
            }

        }

        /// <summary>
        /// 给定字段按照约定大小拆分成多个组
        /// </summary>
        /// <param name="fields">原始字段列表</param>
        /// <param name="groupSize">每组最大字段数</param>
        /// <param name="ensureGuidForSingleGroup">单组时是否补充Guid字段</param>
        /// <returns></returns>
        private Dictionary<List<string>, int> CreateFieldGroups(List<string> fields, int groupSize, bool ensureGuidForSingleGroup) {
            if (fields == null || fields.Count == 0) {
                throw new ArgumentException("数据库字段集合不能为空", nameof(fields));
            }

            if (groupSize <= 0) {
                throw new ArgumentOutOfRangeException(nameof(groupSize));
            }

            var fieldGroups = new Dictionary<List<string>, int>();
            bool containsGuidField = this.ContainsGuidField(fields);

            // One group only when the list is shorter than groupSize, or exactly groupSize long
            // and either already holding the Guid or not required to hold it. The Guid is then
            // appended to the caller's own list, so with ensureGuidForSingleGroup a list of 1499
            // fields becomes 1500.
            if (fields.Count < groupSize || (fields.Count == groupSize && (containsGuidField || !ensureGuidForSingleGroup))) {
                if (ensureGuidForSingleGroup && !containsGuidField) {
                    fields.Add(Program.eZGuid);
                }
                fieldGroups.Add(fields, 0);
                return fieldGroups;
            }

            int groupIndex = 0;
            // Chunking example with groupSize 1500 and 3000 fields, the Guid last (where
            // NormalizeGuidField puts it when no name matched). Chunk 0 takes fields 0-1498 plus
            // the Guid, and i moves to 1499. Chunk 1 takes fields 1499-2997 plus the Guid, and i
            // moves to 2998. Chunk 2 takes fields 2998 and 2999, which is the Guid itself. Every
            // chunk ends up with the Guid.
            for (int i = 0; i < fields.Count;) {
                int groupCount = Math.Min(groupSize, fields.Count - i);
                var currentGroup = fields.GetRange(i, groupCount);

                // A full chunk without the Guid gives up its last field to make room for it, so no
                // group grows past groupSize.
                if (!this.ContainsGuidField(currentGroup) && currentGroup.Count == groupSize) {
                    currentGroup.RemoveAt(currentGroup.Count - 1);
                    groupCount--;
                }

                if (!this.ContainsGuidField(currentGroup)) {
                    currentGroup.Add(Program.eZGuid);
                }

                fieldGroups.Add(currentGroup, groupIndex++);
                // i advances by the number of original fields actually consumed, so a field
                // dropped above starts the next chunk.
                i += groupCount;
            }

            return fieldGroups;
        }

        /// <summary>
        /// Case-insensitive match against the whole name; a name that merely contains the Guid name
        /// does not count.
        /// </summary>
        private bool ContainsGuidField(List<string> fields) {
            return fields.Any(field => string.Equals(field, Program.eZGuid, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Removes every case-insensitive Guid entry and inserts one Program.eZGuid where the first
        /// one stood, or at the end if there was none. Example: [A, Guid, B, GUID] becomes [A,
        /// Guid, B], and [A, B] becomes [A, B, Guid].
        /// </summary>
        private List<string> NormalizeGuidField(List<string> fields) {
            var normalizedFields = new List<string>();
            int guidInsertIndex = -1;
            foreach (string field in fields) {
                if (string.Equals(field, Program.eZGuid, StringComparison.OrdinalIgnoreCase)) {
                    if (guidInsertIndex < 0) {
                        guidInsertIndex = normalizedFields.Count;
                    }
                    continue;
                }
                normalizedFields.Add(field);
            }
            if (guidInsertIndex < 0 || guidInsertIndex > normalizedFields.Count) {
                guidInsertIndex = normalizedFields.Count;
            }
            normalizedFields.Insert(guidInsertIndex, Program.eZGuid);
            return normalizedFields;
        }

        /// <summary>
        /// Copy with the Guid moved to the front. Remove deletes only the first exactly equal
        /// entry, and NormalizeGuidField has already left a single one.
        /// </summary>
        private List<string> CreateTraversalFields(List<string> fields) {
            var traversalFields = new List<string>(fields);
            traversalFields.Remove(Program.eZGuid);
            traversalFields.Insert(0, Program.eZGuid);
            return traversalFields;
        }

        /// <summary>
        /// Plans come out in group-index order, so with indexes 0, 1, 2 the entry TablePlans[i]
        /// describes PIPEi. The group lists themselves are the dictionary keys, so groups are told
        /// apart by instance, not by content.
        /// </summary>
        private TablePlan[] CreateTablePlans(Dictionary<List<string>, int> fieldGroups) {
            var tablePlans = new List<TablePlan>();
            foreach (var pair in fieldGroups.OrderBy(item => item.Value)) {
                tablePlans.Add(new TablePlan(pair.Value, pair.Key));
            }
            return tablePlans.ToArray();
        }

        /// <summary>
        /// Flattens the groups in index order, keeping the first occurrence of each name, then
        /// reduces the Guid to a single entry. This is needed because CreateSqliteTable may have
        /// shortened names in place, which can make two names equal, and because each chunked group
        /// carries its own Guid.
        /// </summary>
        private List<string> CreateValidatedFieldList(Dictionary<List<string>, int> fieldGroups) {
            var validatedFields = new List<string>();
            var existingFields = new HashSet<string>();
            foreach (var pair in fieldGroups.OrderBy(item => item.Value)) {
                foreach (string field in pair.Key) {
                    if (existingFields.Add(field)) {
                        validatedFields.Add(field);
                    }
                }
            }
            return this.NormalizeGuidField(validatedFields);
        }

        /// <summary>
        /// Called at the start of each phase, so the phase's first value is published at once and
        /// the interval is measured from the phase start.
        /// </summary>
        private void ResetProgressUpdateThrottle() {
            lock (this.m_progressUpdateLock) {
                this.m_progressUpdateStopwatch.Restart();
                this.m_lLastProgressUpdateMilliseconds = 0;
                this.m_iLastPublishedProgressValue = -1;
            }
        }

        /// <summary>
        /// Publishes only increasing values, and at most one every 100 ms, except for the first
        /// value and the maximum. Example with maximum 1000: 10 is published at 50 ms; 11 at 120 ms
        /// is skipped (70 &lt; 100); 40 at 160 ms is published (110 ms later); 1000 at 170 ms is
        /// published because it reaches the maximum. Callers hold m_progressUpdateLock.
        /// </summary>
        private bool ShouldPublishProgress(int currentValue, int maximumValue) {
            if (currentValue <= this.m_iLastPublishedProgressValue) {
                return false;
            }

            long lElapsedMilliseconds = this.m_progressUpdateStopwatch.ElapsedMilliseconds;
            if (this.m_iLastPublishedProgressValue >= 0 && currentValue < maximumValue &&
                lElapsedMilliseconds - this.m_lLastProgressUpdateMilliseconds < ProgressUpdateIntervalMilliseconds) {
                return false;
            }

            this.m_lLastProgressUpdateMilliseconds = lElapsedMilliseconds;
            this.m_iLastPublishedProgressValue = currentValue;
            return true;
        }

        /// <summary>
        /// The maximum is the selected node count, at least 1, so the last node always gets past
        /// the throttle. Both messages are sent under the lock, so the detail text and the bar move
        /// together.
        /// </summary>
        private void PublishNodeProgress(int currentValue, string nodeName) {
            lock (this.m_progressUpdateLock) {
                int iMaximumValue = Math.Max((int)this.AllChildCount, 1);
                if (!this.ShouldPublishProgress(currentValue, iMaximumValue)) {
                    return;
                }

                // The two localized templates are joined with ';' and filled with the total, the
                // current count and the node name.
                string sProgressMessage = string.Format(
                    Program.GetString("N110", "总共有{0}个节点") + ";" + Program.GetString("N121", "当前正在处理{1}:{2}"),
                    this.AllChildCount, currentValue, nodeName);
                SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetDetailText, sProgressMessage, 1);
                SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetProgress, " ", currentValue);
            }
        }

        /// <summary>
        /// Same throttle as for nodes, but counting inserted rows against the row total; only the
        /// bar is moved.
        /// </summary>
        private void PublishInsertProgress(int currentValue, int maximumValue) {
            lock (this.m_progressUpdateLock) {
                if (!this.ShouldPublishProgress(currentValue, Math.Max(maximumValue, 1))) {
                    return;
                }

                SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetProgress, " ", currentValue);
            }
        }

        /// <summary>
        /// Logs a stage's elapsed time and the managed heap size without forcing a collection. A
        /// logging failure is swallowed so that it can't abort the load.
        /// </summary>
        private void AppendPerformanceLog(string stage, Stopwatch stopwatch, string details) {
            try {
                Program.AppendToLog(string.Format(
                    "[LoadDataPerformance] {0}: {1} ms, Memory={2} bytes{3}",
                    stage,
                    stopwatch.ElapsedMilliseconds,
                    GC.GetTotalMemory(false),
                    string.IsNullOrEmpty(details) ? string.Empty : ", " + details));
            } catch {
            }
        }

        /// <summary>
        /// Runs on the progress dialog's worker thread and performs the whole load. The order
        /// matters: column names are checked before any table exists, all existing tables are
        /// dropped before the new ones are created, all rows are built in memory before the first
        /// insert, and loadDataResult is set only at the very end. A failure is reported through
        /// the progress window and leaves loadDataResult false.
        /// </summary>
        private void Begine() {
            LoadContext loadContext = null;
            var performanceStopwatch = Stopwatch.StartNew();
            bool insertTableLockHeld = false;
            try {

                SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetText, Program.GetString("N105", "正在将数据加载到数据库"), 0);
                SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetDetailText, Program.GetString("N102", "正在获取选中节点...."), 1);
                Program.AppendToLog(Program.GetString("N102", "正在获取选中节点...."));
                SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetDetailText, Program.GetString("N103", "获取选中节点完毕！"), 1);
                Program.AppendToLog(Program.GetString("N103", "获取选中节点完毕！"));
                Program.AppendToLog(String.Format(Program.GetString("N104", "选中了{0}个节点"), SelectedNodeList.Count));
                Program.AppendToLog(Program.GetString("N105", "正在将数据加载到数据库...."));
                this.m_iProcessedSelectedNodeCount = 0;
                // Progress maximum for the extraction phase: one step per selected node.
                this.AllChildCount = (uint)SelectedNodeList.Count;
                this.ResetProgressUpdateThrottle();
                // Cancellation is checked between phases here, and the worker loops check it
                // themselves inside each phase.
                if (this.m_progressCancleToken.Token.IsCancellationRequested || FpbCur.isCancle) {
                    return;
                }

                var prepareFieldsStopwatch = Stopwatch.StartNew();
                int sqlFieldCount = wlkxPropertyKey.Count;
                var tmpwlkxPropertyKey = new List<string>(wlkxPropertyKey);
                Program.AppendToLog(Program.GetString("N141", "检测创建数据库表的字段"));
                // Base columns plus ten numbered columns per split property, with the Guid reduced
                // to one entry.
                var finalSqlField = NormalizeGuidField(GetAllField(tmpwlkxPropertyKey));
                // This first grouping is only a preview for validation. The Guid is not required
                // per group yet; the final grouping below regroups with it.
                var tmpSplitedFiledSet = CreateFieldGroups(finalSqlField, 1500, false);
                this.AppendPerformanceLog("PrepareFields", prepareFieldsStopwatch, string.Format("Fields={0}, PreviewGroups={1}", finalSqlField.Count, tmpSplitedFiledSet.Count));
                List<string> removedField = new List<string>();
                string errorMessage = "";
                var validateDatabaseFieldsStopwatch = Stopwatch.StartNew();
                // Trial-creates the preview groups in an in-memory database. Names that SQLite
                // rejects are removed from, or shortened inside, the lists of tmpSplitedFiledSet,
                // which the code below reads again. Whole names that were dropped are collected in
                // removedField.
                if (!CreateSqliteTable(ref tmpSplitedFiledSet, ref removedField, ref errorMessage)) {
                    loadDataError = true;
                    SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetErrmsg, errorMessage, 0);
                    return;
                }
                this.AppendPerformanceLog("ValidateDatabaseFields", validateDatabaseFieldsStopwatch, string.Format("RemovedFields={0}", removedField.Count));
                //筛选条件改变刷新数据源
                int newSqlFieldCount = tmpwlkxPropertyKey.Count;
                if (sqlFieldCount != newSqlFieldCount) {
                    this.ModifyDataSource(tmpwlkxPropertyKey);
                }
                // Rebuilt from the lists CreateSqliteTable just edited, so from here on only names
                // that SQLite accepted are used.
                finalSqlField = this.CreateValidatedFieldList(tmpSplitedFiledSet);
                if (finalSqlField.Count == 0) {
                    throw new InvalidOperationException("字段校验后没有可用字段");
                }
                // Final grouping, in which every table carries the Guid column. DoTask writes the
                // node's Guid into every table's row for that node, which links a node's rows
                // across tables. With fewer than 1500 fields there is a single table, PIPE0.
                var splitedFiledSet = this.CreateFieldGroups(finalSqlField, 1500, true);
                var tablePlans = this.CreateTablePlans(splitedFiledSet);
                // The final column list and groups are handed to the other forms through their
                // static fields.
                frmConfig.SplitField = finalSqlField;
                frmExportReport.wlkxPropertyKey = finalSqlField;
                frmExportReport.splitedFiledSet = splitedFiledSet;
                frmConfig.splitedFiledSet = splitedFiledSet;
                frmSelectionClass.splitedFiledSet = splitedFiledSet;
                // 创建表
                var createDatabaseTablesStopwatch = Stopwatch.StartNew();
                // Drops every table in the work database, so data from an earlier load never mixes
                // with this one.
                this.ClearAllTablesData();
                this.CreateDBTable(tablePlans);
                this.AppendPerformanceLog("CreateDatabaseTables", createDatabaseTablesStopwatch, string.Format("Tables={0}", splitedFiledSet.Count));
                // reset 进度条
                var traversalFields = this.CreateTraversalFields(finalSqlField);
                // Snapshot taken after all column decisions are made. The tasks below read only
                // this context, with the Guid first in its field list.
                loadContext = new LoadContext(traversalFields, SelectedNodeList, Correspondence, SameNameCorrspondence, SplitField, tablePlans);
                var extractNodesStopwatch = Stopwatch.StartNew();
                this.ResetProgressUpdateThrottle();
                //获取数据
                List<Task<List<InsertRowData>>> lstTask = new List<Task<List<InsertRowData>>>();
                if (WlkxModelHandler.Count == 0) {
                    throw new InvalidOperationException("没有可加载的模型数据");
                }
                foreach (IntPtr pModel in WlkxModelHandler) {
                    IntPtr hCurModel = pModel;
                    // One task per model. Each walks its model from the scene root and returns
                    // that model's rows.
                    lstTask.Add(Task.Factory.StartNew(() => TraversalNodelist(hCurModel, loadContext)));
                }
                // Blocks this worker thread until every model is finished. A faulted task makes
                // WaitAll throw an AggregateException, which reaches the general handler at the
                // end of this method.
                Task.WaitAll(lstTask.ToArray());
                if (this.m_progressCancleToken.Token.IsCancellationRequested || FpbCur.isCancle) {
                    Program.AppendToLog(Program.GetString("N144", "获取数据中断，请重新加载数据"));
                    return;
                }
                var insertRows = new List<InsertRowData>();
                if (!this.m_progressCancleToken.Token.IsCancellationRequested && !FpbCur.isCancle) {
                    foreach (var task in lstTask) {
                        if (task.Status != TaskStatus.RanToCompletion) {
                            throw new InvalidOperationException("模型数据处理任务未正常完成");
                        }
                        insertRows.AddRange(task.Result);
                    }
                }
                this.AppendPerformanceLog("ExtractNodesAndBuildRows", extractNodesStopwatch, string.Format("Nodes={0}, Models={1}, Rows={2}, Tables={3}", SelectedNodeList.Count, WlkxModelHandler.Count, insertRows.Count, tablePlans.Length));
                // Selected nodes that produced no rows count as a failure, not as a successful
                // empty load.
                if (SelectedNodeList.Count > 0 && insertRows.Count == 0) {
                    throw new InvalidOperationException("未生成可写入数据库的行数据");
                }
                //插入数据
                SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetText, Program.GetString("N111", "正在将数据写入数据库"), 0);
                Program.AppendToLog(Program.GetString("N111", "正在将数据写入数据库"));
                SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetCustomizetext, " ", 0);
                // Insert progress counts rows, not nodes. Each node adds one row per table, so 200
                // nodes and 3 tables give a maximum of 600.
                SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetProgressMax, " ", Math.Max(insertRows.Count, 1));
                SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetDetailText, Program.GetString("N111", "正在将数据写入数据库") + ";", 1);
                this.ResetProgressUpdateThrottle();
                var insertDatabaseStopwatch = Stopwatch.StartNew();
                // Takes the static insert lock. The flag records ownership so that exactly one of
                // the finally block or the catch handlers releases it.
                this.BeginInsertTable();
                insertTableLockHeld = true;
                try {
                    this.InsertData(insertRows, tablePlans);
                } finally {
                    if (insertTableLockHeld) {
                        this.ReleaseInsertTable();
                        insertTableLockHeld = false;
                    }
                }
                this.AppendPerformanceLog("InsertDatabase", insertDatabaseStopwatch, string.Format("Rows={0}, PreparedCommands={1}", insertRows.Count, tablePlans.Length));
                if (this.m_progressCancleToken.Token.IsCancellationRequested || FpbCur.isCancle) {
                    return;
                }
                Program.AppendToLog(Program.GetString("N143", "写入数据完毕"));
                Program.AppendToLog(Program.GetString("N113", "加载数据完成"));
                this.AppendPerformanceLog("Total", performanceStopwatch, string.Format("Nodes={0}, Fields={1}, Tables={2}, Rows={3}", SelectedNodeList.Count, finalSqlField.Count, tablePlans.Length, insertRows.Count));
                if (this.m_progressCancleToken.Token.IsCancellationRequested || FpbCur.isCancle) {
                    return;
                }
                // Reached only when every stage completed and no cancellation was seen.
                loadDataResult = true;
                SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetErrmsg, Program.GetString("N013", "提示") + ";" + Program.GetString("N136", "加载数据到数据库已完成"), 0);
            } catch (ThreadAbortException) {
                if (insertTableLockHeld) {
                    this.ReleaseInsertTable();
                    insertTableLockHeld = false;
                }
            } catch (OperationCanceledException) {
                if (insertTableLockHeld) {
                    this.ReleaseInsertTable();
                    insertTableLockHeld = false;
                }
                Program.AppendToLog(Program.GetString("N144", "获取数据中断，请重新加载数据"));
            } catch (Exception ex) {
                loadDataError = true;
                if (insertTableLockHeld) {
                    this.ReleaseInsertTable();
                    insertTableLockHeld = false;
                }
                Program.AppendToLog(String.Format("Load data failed: {0}", ex));
                SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetErrmsg, ex.Message, 0);
            }
        }

        /// <summary>
        /// Creates table pipeN for each plan, with every column varchar(256) in plan order. SQLite
        /// matches table names case-insensitively, so these are the same tables PreparedInsert
        /// fills as PIPEN.
        /// </summary>
        private void CreateDBTable(TablePlan[] tablePlans) {
            this.GetSqliteConnection();
            try {
                foreach (var tablePlan in tablePlans) {
                    string[] fields = new string[tablePlan.FieldCount];
                    for (int i = 0; i < tablePlan.FieldCount; i++) {
                        fields[i] = QuoteIdentifier(tablePlan.GetField(i)) + " varchar(256)";
                    }
                    string sqlstr = string.Format("create table if not exists pipe{0}( {1} )", tablePlan.TableIndex, string.Join(",", fields));
                    using (SQLiteCommand insertcmd = new SQLiteCommand(sqlstr, mainConnect)) {
                        insertcmd.ExecuteNonQuery();
                    }
                    Program.AppendToLog(string.Format("Create Table Str {0}", sqlstr));
                }
            } finally {
                this.ReleaseSqliteConnection();
            }
        }


        /// <summary>
        /// 切文件属性按钮也需要改过来
        /// </summary>
        /// <param name="finalSqlFieldTmp"></param>
        private void ModifyDataSource(List<String> finalSqlFieldTmp) {
            // Treats the panel's controls as groups of three and replaces the property list of the
            // second control in each group. With 7 controls, indexes 1 and 4 are updated, and the
            // seventh control is left alone.
            int countTmp = this.panel_splitControlGroup.Controls.Count;
            for (int i = 0; i < countTmp / 3; i++) {
                SplitControl splitControlTmp = (SplitControl)this.panel_splitControlGroup.Controls[1 + i * 3];
                splitControlTmp.PropertyList.Clear();
                foreach (string str in finalSqlFieldTmp) {
                    splitControlTmp.PropertyList.Add(str);
                }
            }
        }
        /// <summary>
        /// Trial-creates each group's table in a throwaway in-memory database. When SQLite rejects
        /// a column, the text starting two characters after the first ':' in the error message (the
        /// name follows ": ") is taken as the offending name. That name is removed, or cut out of any
        /// field containing it, and the attempt is repeated.
        /// </summary>
        private bool CreateSqliteTable(ref Dictionary<List<string>, int> tmpSplitedFiledSet, ref List<string> removedField, ref string errorMsg) {
            // Counts failed attempts over all groups together. The seventh failure ends the whole
            // check, with errorMsg set to that error's message.
            int count = 0;
            // Name taken from the last error. It is not reset between groups, so a name rejected
            // in one group is also removed from the next group before that group's first attempt.
            string subString = String.Empty;
            // The in-memory database disappears with its connection, so these trial tables never
            // reach the work database.
            SQLiteConnectionStringBuilder sqlStringBuilder = new SQLiteConnectionStringBuilder { DataSource = ":memory:" };
            using (SQLiteConnection sqliteTmpDBconnect = new SQLiteConnection(sqlStringBuilder.ConnectionString)) {
                sqliteTmpDBconnect.Open();
                foreach (var filed in tmpSplitedFiledSet) {
                    List<string> finalSqlFieldTmp = filed.Key;
                    while (true) {
                        // An exact match is dropped from the group and recorded in removedField.
                        if (finalSqlFieldTmp.Contains(subString)) {
                            finalSqlFieldTmp.Remove(subString);
                            removedField.Add(subString);
                        }
                        // Any other field that contains the rejected text has that text cut out
                        // and keeps the rest of its name.
                        if (subString != String.Empty) {
                            // A for loop, since List.ForEach throws once an item is replaced.
                            for (int fieldIndex = 0; fieldIndex < finalSqlFieldTmp.Count; fieldIndex++) {
                                if (finalSqlFieldTmp[fieldIndex].Contains(subString)) {
                                    finalSqlFieldTmp[fieldIndex] = finalSqlFieldTmp[fieldIndex].Replace(subString, "");
                                }
                            }
                        }
                        string singleTablecreatesql = String.Empty;
                        // Here a field counts as a Guid field if it contains the Guid name
                        // anywhere, ignoring case. This is looser than the whole-name match in
                        // ContainsGuidField.
                        List<string> guidFields = finalSqlFieldTmp.FindAll(delegate (string str) {
                            return str.IndexOf(Program.eZGuid, StringComparison.CurrentCultureIgnoreCase) >= 0;
                        });
                        // When a Guid-like field is present, the columns are exactly the group's
                        // fields; otherwise a Guid column is put first. Either way the group needs
                        // at least one field for finalSqlFieldTmp[0].
                        if (guidFields.Count != 0) {
                            Program.AppendToLog(String.Format(Program.GetString("N153", "创建表时匹配的Guid个数：{0}"), guidFields.Count));
                            foreach (string f in guidFields) {
                                Program.AppendToLog(String.Format(Program.GetString("N154", "匹配的字符串：{0}"), f));
                            }
                            Program.AppendToLog(Program.GetString("N155", "开始创建表..."));
                            singleTablecreatesql = "create table if not exists pipe" + filed.Value.ToString() + "(" + QuoteIdentifier(finalSqlFieldTmp[0]) + " varchar(256)";
                        } else {
                            Program.AppendToLog(Program.GetString("N155", "开始创建表..."));
                            singleTablecreatesql = "create table if not exists pipe" + filed.Value.ToString() + " ( " + QuoteIdentifier(Program.eZGuid) + " varchar(256)," + QuoteIdentifier(finalSqlFieldTmp[0]) + " varchar(256)";
                        }
                        for (int i = 1; i < finalSqlFieldTmp.Count; i++) {
                            if (i == finalSqlFieldTmp.Count - 1) {
                                singleTablecreatesql = singleTablecreatesql + "," + QuoteIdentifier(finalSqlFieldTmp[i]) + " varchar(256)";
                            } else {
                                singleTablecreatesql = singleTablecreatesql + "," + QuoteIdentifier(finalSqlFieldTmp[i]) + " varchar(256) ";
                            }
                        }
                        singleTablecreatesql += " )";
                        try {
                            using (SQLiteCommand createtablecmd = new SQLiteCommand(singleTablecreatesql, sqliteTmpDBconnect)) {
                                createtablecmd.ExecuteNonQuery();
                            }
                            Program.AppendToLog(Program.GetString("N107", "在临时数据库中创建表完成"));
                            break;
                        } catch (Exception ex) {
                            string errorMessage = ex.Message;
                            Program.AppendToLog("errorMessage " + errorMessage);
                            Program.AppendToLog("sql " + singleTablecreatesql);
                            int index = errorMessage.IndexOf(":");
                            // The text from two characters after the first ':' is taken as the
                            // name to remove, skipping the ': ' itself. If the message has no ':',
                            // IndexOf gives -1 and the message from its second character on is
                            // used.
                            subString = errorMessage.Substring(index + 2);
                            if (count++ > 5) {
                                errorMsg = errorMessage;
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 获取所有字段，包含原来与新增字段
        /// </summary>
        /// <param name="wlkxPropertyKey"></param>
        /// <returns></returns>
        private List<string> GetAllField(List<string> wlkxPropertyKey) {
            // For each split property P in SplitField, P1 through P10 are appended unless already
            // present, matching the at most ten values SplitPropertyValue writes. Example: base
            // [A, B] with split property C gives [A, B, C1, ..., C10].
            List<String> correspondedPropertyKey = new List<String>(wlkxPropertyKey);
            for (int i = 0; i < SplitField.Count; i++) {
                string splitPropertyTmp;
                SplitField[i].TryGetValue("SplitProperty", out splitPropertyTmp);
                for (int j = 1; j <= 10; j++) {
                    if (!correspondedPropertyKey.Contains(splitPropertyTmp + j.ToString())) {
                        //这样判断当出现回头线时避免插入重复字段
                        correspondedPropertyKey.Add(splitPropertyTmp + j.ToString());
                    }
                }
            }
            return correspondedPropertyKey;
        }

        /// <summary>
        /// 获取集合内节点的子节点中间格式句柄
        /// </summary>
        /// <param name="nodeHandle"></param>
        /// <returns></returns>
        private Task<List<IntPtr>> GetNodeAllChild(IntPtr nodeHandle) {
            // Collects a node and all of its descendants. A node above conditionNodeCount
            // contributes itself and then merges the results of one call per child once all of
            // them finish; a smaller node is collected whole by GetSelectedNode. The first faulted
            // child fails the whole result.
            var tcs = new TaskCompletionSource<List<IntPtr>>();
            try {
                var tasks = new List<Task<List<IntPtr>>>();
                var nodeList = new List<IntPtr>();
                if (IntermediateFormatAPI.If_GetNodeCount(nodeHandle) > conditionNodeCount) {
                    uint nodeChildCount = IntermediateFormatAPI.If_GetChildCount(nodeHandle);
                    nodeList.Add(nodeHandle);

                    for (uint i = 0; i < nodeChildCount; i++) {
                        IntPtr ptr = IntermediateFormatAPI.If_GetChildNode(nodeHandle, i);
                        tasks.Add(this.GetNodeAllChild(ptr));
                    }
                    if (tasks.Count > 0) {
                        Task.Factory.ContinueWhenAll(tasks.ToArray(), tArry => {
                            foreach (var t in tArry) {
                                if (t.Status == TaskStatus.RanToCompletion && !t.IsFaulted) {
                                    nodeList.AddRange(t.Result);
                                } else if (t.IsFaulted) {
                                    var ex = t.Exception?.GetBaseException() ?? new Exception("获取选中节点失败");
                                    tcs.SetException(ex);
                                    return;
                                }
                            }
                            tcs.SetResult(nodeList);
                        });
                    }
                } else {
                    this.GetSelectedNode(nodeHandle).ContinueWith(t => {
                        if (t.Status == TaskStatus.RanToCompletion && !t.IsFaulted) {
                            nodeList.AddRange(t.Result);
                            tcs.SetResult(nodeList);
                        } else {
                            var ex = t.Exception?.GetBaseException() ?? new Exception("获取选中节点失败");
                            tcs.SetException(ex);
                        }
                    });
                }
            } catch (Exception e) {
                tcs.SetException(e);
            }
            return tcs.Task;
        }

        /// <summary>
        /// Breadth-first collection of nodeHandle and its whole subtree. A leaf returns a list
        /// holding only itself.
        /// </summary>
        private Task<List<IntPtr>> GetSelectedNode(IntPtr nodeHandle) {
            // Runs synchronously; the returned Task only wraps the finished list or the exception.
            var tcs = new TaskCompletionSource<List<IntPtr>>();
            var nodeList = new List<IntPtr>();
            if (IntermediateFormatAPI.If_GetChildCount(nodeHandle) <= 0) {
                nodeList.Add(nodeHandle);
                tcs.SetResult(nodeList);
                return tcs.Task;
            }
            var nodeQueue = new Queue<IntPtr>();
            nodeQueue.Enqueue(nodeHandle);
            try {
                while (nodeQueue.Count > 0) {
                    var currentNode = nodeQueue.Dequeue();
                    nodeList.Add(currentNode);

                    var childCount = IntermediateFormatAPI.If_GetChildCount(currentNode);
                    for (uint i = 0; i < childCount; i++) {
                        nodeQueue.Enqueue(IntermediateFormatAPI.If_GetChildNode(currentNode, i));
                    }
                }
                tcs.SetResult(nodeList);
            } catch (Exception e) {
                tcs.SetException(e);
            }

            return tcs.Task;
        }
        /// <summary>
        /// 遍历整个tree,得到所有选中节点
        /// </summary>
        /// <param name="nodeHandle"></param>
        /// <returns></returns>
        private Task<List<IntPtr>> GetSelectedNodeList(IntPtr nodeHandle) {
            // Walks the snapshot in TreeNodeInfoUseNodeHandle. A checked node selects its entire
            // model subtree through GetNodeAllChild, and its descendants' own check boxes are not
            // consulted. An unchecked, expanded node with children is searched child by child, and
            // any other node selects nothing. The first fault fails the whole result.
            var tcs = new TaskCompletionSource<List<IntPtr>>();
            try {
                var tasks = new List<Task<List<IntPtr>>>();
                var selectedNode = new List<IntPtr>();
                if (TreeNodeInfoUseNodeHandle[nodeHandle].isChecked) {
                    tasks.Add(this.GetNodeAllChild(nodeHandle));
                    Task.Factory.ContinueWhenAll(tasks.ToArray(), tArry => {
                        foreach (var t in tArry) {
                            if (t.Status == TaskStatus.RanToCompletion && !t.IsFaulted) {
                                selectedNode.AddRange(t.Result);
                            } else if (t.IsFaulted) {
                                var ex = t.Exception?.GetBaseException() ?? new Exception("获取选中节点失败");
                                tcs.SetException(ex);
                                return;
                            }
                        }
                        tcs.SetResult(selectedNode);
                    });
                } else if (!TreeNodeInfoUseNodeHandle[nodeHandle].isChecked && TreeNodeInfoUseNodeHandle[nodeHandle].isExpended && IntermediateFormatAPI.If_GetChildCount(nodeHandle) > 0) {
                    uint nodeChildCount = IntermediateFormatAPI.If_GetChildCount(nodeHandle);
                    for (uint i = 0; i < nodeChildCount; i++) {
                        IntPtr ptr = IntermediateFormatAPI.If_GetChildNode(nodeHandle, i);
                        tasks.Add(this.GetSelectedNodeList(ptr));
                    }
                    Task.Factory.ContinueWhenAll(tasks.ToArray(), tArry => {
                        foreach (var t in tArry) {
                            if (t.Status == TaskStatus.RanToCompletion && !t.IsFaulted) {
                                selectedNode.AddRange(t.Result);
                            } else if (t.IsFaulted) {
                                var ex = t.Exception?.GetBaseException() ?? new Exception("获取选中节点失败");
                                tcs.SetException(ex);
                                return;
                            }
                        }
                        tcs.SetResult(selectedNode);
                    });
                } else {
                    tcs.SetResult(selectedNode);
                }
            } catch (Exception ex) {
                tcs.SetException(ex);
            }
            return tcs.Task;
        }

        /// <summary>
        /// 控件数据项, 以及上限值的默认设置
        /// </summary>
        public List<Dictionary<string, string>> GetControlData(bool saveConfigure = false) {
            // Returns the split settings of every row whose property isn't None.
            // HasSecondDelimiter is written into each row's own dictionary as the strings "true"
            // or "false", and these same dictionary instances are returned, so LoadContext copies
            // them before a load.
            List<Dictionary<string, string>> splitConfigure = new List<Dictionary<string, string>>();
            foreach (SplitControl splitControl in this.panel_splitControlGroup.Controls) {
                if (splitControl.MySplitData["SplitProperty"] != Program.GetString("N122", "None")) {
                    if (splitControl.MySplitData["SecondDelimiter"] == Program.GetString("N122", "None")) {
                        splitControl.MySplitData["HasSecondDelimiter"] = "false";
                    } else {
                        splitControl.MySplitData["HasSecondDelimiter"] = "true";
                    }
                    splitConfigure.Add(splitControl.MySplitData);
                }
            }
            return splitConfigure;
        }

        /// <summary>
        /// Blocks its thread-pool thread until the model's rows are ready; exceptions from the
        /// tasks surface as an AggregateException through Result.
        /// </summary>
        List<InsertRowData> TraversalNodelist(IntPtr currentModelHandler, LoadContext loadContext) {
            Program.AppendToLog(Program.GetString("N142", "开始遍历wlxk文件获取选中节点数据"));
            IntPtr pRoot = IntermediateFormatAPI.If_GetSceneRoot(currentModelHandler);
            return TaskCreate(pRoot, loadContext).Result;
        }

        Task<List<InsertRowData>> TaskCreate(IntPtr nodeHandler, LoadContext loadContext) {
            // Splits one model into tasks, using a stack of node handles.
            Stack<IntPtr> nodeStack = new Stack<IntPtr>();
            nodeStack.Push(nodeHandler);
            List<InsertRowData> insertRows = new List<InsertRowData>();

            var tcs = new TaskCompletionSource<List<InsertRowData>>();
            try {
                var tasks = new List<Task<List<InsertRowData>>>();
                while (nodeStack.Count > 0) {
                    if (this.m_progressCancleToken.Token.IsCancellationRequested || FpbCur.isCancle) {
                        break;
                    }

                    var currentNodeHandle = nodeStack.Pop();
                    //获取当前节点的节点数
                    uint nodeCount = IntermediateFormatAPI.If_GetNodeCount(currentNodeHandle);

                    // A node whose If_GetNodeCount is above the threshold is worked on alone, and
                    // its children are examined separately. This keeps any single task from
                    // walking a very large subtree.
                    if (nodeCount > conditionNodeCount) {
                        uint childCount = IntermediateFormatAPI.If_GetChildCount(currentNodeHandle);
                        // A large node gets a task for itself only, and its children go onto the
                        // stack to be looked at on their own.
                        var task = Task.Factory.StartNew(() => DoTask(currentNodeHandle, false, loadContext));
                        tasks.Add(task);
                        for (uint i = 0; i < childCount; i++) {
                            var child = IntermediateFormatAPI.If_GetChildNode(currentNodeHandle, i);
                            nodeStack.Push(child);
                        }
                    } else {
                        // A small subtree gets one task that walks the node and all of its
                        // descendants.
                        var task = Task.Factory.StartNew(() => DoTask(currentNodeHandle, true, loadContext));
                        tasks.Add(task);
                    }
                }
                // The list is empty only when cancellation was seen before the root was examined.
                if (tasks.Count == 0) {
                    tcs.SetResult(insertRows);
                } else {
                    Task.Factory.ContinueWhenAll(tasks.ToArray(), tArry => {
                        try {
                            var rows = new List<InsertRowData>();
                            foreach (var t in tArry) {
                                // Results of tasks that neither ran to completion nor faulted are
                                // skipped. The first faulted task fails the whole model and is
                                // logged with its id.
                                if (t.Status == TaskStatus.RanToCompletion) {
                                    rows.AddRange(t.Result);
                                } else if (t.Status == TaskStatus.Faulted) {
                                    var ex = t.Exception?.GetBaseException() ?? new Exception("节点数据处理任务失败");
                                    Program.AppendToLog($"Task {t.Id} Faulted with Exception: {ex}");
                                    tcs.SetException(ex);
                                    return;
                                }
                            }
                            tcs.SetResult(rows);
                        } catch (Exception ex) {
                            tcs.SetException(ex);
                        }
                    });
                }
            } catch (Exception e) {
                tcs.SetException(e);
            }

            return tcs.Task;
        }

        /// <summary>
        /// Breadth-first walk from rootHandler, covering only the root itself when traverseChild is
        /// false. Each visited node in the selected set produces one InsertRowData per table plan.
        /// Unselected nodes are passed through only to reach their children.
        /// </summary>
        private List<InsertRowData> DoTask(
            IntPtr rootHandler,
            bool traverseChild,
            LoadContext loadContext) {
            Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
            Queue<IntPtr> nodeQueue = new Queue<IntPtr>();
            var insertRows = new List<InsertRowData>();
            nodeQueue.Enqueue(rootHandler);
            while (nodeQueue.Count > 0) {
                if (this.m_progressCancleToken.Token.IsCancellationRequested || FpbCur.isCancle) {
                    break;
                }

                // A fresh dictionary for each node, with every column starting as the empty
                // string, so values never carry over from one node to the next.
                keyValuePairs = CreateFieldKeyValue(loadContext.FinalSqlField);
                // Peek instead of Dequeue: the node is removed at the end of the iteration, and a
                // cancel break leaves it in the queue, which is then dropped.
                IntPtr nodeHandler = nodeQueue.Peek();
                uint childCurrentNodeCount = IntermediateFormatAPI.If_GetChildCount(nodeHandler);
                string name = IntermediateFormatAPI.If_GetNodeName(nodeHandler);

                //记下当前节点的guid
                string currentGuid = IntermediateFormatAPI.If_GetNodeGuid(nodeHandler);
                // The Guid column is filled for every row of this node, in every table.
                keyValuePairs[Program.eZGuid] = currentGuid;
                if (loadContext.SelectedNodeSet.Contains(nodeHandler)) {
                    uint groupCount = IntermediateFormatAPI.If_GetNodePropertyGroupCount(nodeHandler);
                    for (uint groupIndex = 0; groupIndex < groupCount; groupIndex++) {
                        IntPtr currentPropertyGroupHandler = IntermediateFormatAPI.If_GetNodePropertyGroup(nodeHandler, groupIndex);
                        int propertyCount = IntermediateFormatAPI.If_GetPropertyGroupKeyValueCount(currentPropertyGroupHandler);
                        string currentPropertyGroupName = IntermediateFormatAPI.If_GetPropertyGroupName(currentPropertyGroupHandler);
                        for (int j = 0; j < propertyCount; j++) {
                            if (this.m_progressCancleToken.Token.IsCancellationRequested || FpbCur.isCancle) {
                                break;
                            }

                            string keyTemp = null, valueTemp = null;
                            IntermediateFormatAPI.If_GetPropertyGroupKeyValue(currentPropertyGroupHandler, j, out keyTemp, out valueTemp);
                            string propertyCorrespodence;
                            //Correspondence属性对应
                            if (loadContext.CorrespondenceByProperty.TryGetValue(keyTemp, out propertyCorrespodence)) {
                                keyTemp = propertyCorrespodence;
                            }
                            // SameProperties属性对应
                            List<KeyValuePair<string, string>> tmpSameProperties;
                            if (loadContext.SameNameCorrespondenceByProperty.TryGetValue(keyTemp, out tmpSameProperties)) {
                                foreach (var item in tmpSameProperties) {
                                    if (item.Key.CompareTo(currentPropertyGroupName) == 0) {
                                        keyTemp = item.Value;
                                        break;
                                    }
                                }
                            }
                            if (loadContext.SplitFields.Count != 0) {
                                // A split property fills P1 through P10 through SplitPropertyValue
                                // and also keeps the unsplit value under P itself. A later
                                // occurrence of the same property overwrites both.
                                if (loadContext.SplitPropertySet.Contains(keyTemp)) {
                                    Dictionary<string, string> splitData;
                                    if (loadContext.SplitFieldsByProperty.TryGetValue(keyTemp, out splitData)) {
                                        SplitPropertyValue(keyTemp, valueTemp, splitData, ref keyValuePairs);
                                        keyValuePairs[keyTemp] = valueTemp;
                                    }
                                } else {

                                    // Ordinary columns keep only the first value found. A column
                                    // is written only while it still holds the empty string, so an
                                    // empty value leaves it open for later ones. Properties
                                    // outside the column set are dropped.
                                    if (loadContext.FinalSqlFieldSet.Contains(keyTemp) && keyValuePairs[keyTemp] == string.Empty) {
                                        keyValuePairs[keyTemp] = valueTemp;
                                    }
                                }
                            } else {
                                if (loadContext.FinalSqlFieldSet.Contains(keyTemp) && keyValuePairs[keyTemp] == string.Empty) {
                                    keyValuePairs[keyTemp] = valueTemp;
                                }
                            }
                        }
                    }
                    if (this.m_progressCancleToken.Token.IsCancellationRequested || FpbCur.isCancle) {
                        break;
                    }

                    var singleNodeValues = new List<InsertRowData>();
                    foreach (var tablePlan in loadContext.TablePlans) {
                        string[] orderedValues = new string[tablePlan.FieldCount];
                        for (int i = 0; i < tablePlan.FieldCount; i++) {
                            // Values are taken in each plan's field order. Every field exists in
                            // keyValuePairs because the plans and the traversal fields come from
                            // the same column list.
                            orderedValues[i] = NormalizeInsertValue(keyValuePairs[tablePlan.GetField(i)]);
                        }
                        singleNodeValues.Add(new InsertRowData(tablePlan.TableIndex, orderedValues));
                    }
                    insertRows.AddRange(singleNodeValues);
                    // Clamped to the node total (at least 1), so the bar never passes its maximum.
                    int iProcessedCount = Math.Min(Interlocked.Increment(ref this.m_iProcessedSelectedNodeCount), Math.Max((int)AllChildCount, 1));
                    this.PublishNodeProgress(iProcessedCount, name);
                }
                if (traverseChild) {
                    for (uint i = 0; i < childCurrentNodeCount; i++) {
                        var child = IntermediateFormatAPI.If_GetChildNode(nodeHandler, i);
                        nodeQueue.Enqueue(child);
                    }
                }
                // Removes the node that was peeked at the top of this iteration.
                nodeQueue.Dequeue();
            }

            return insertRows;
        }

        /// <summary>
        /// Writes the pieces of one property value into the numbered columns propertyKey1 through
        /// propertyKey10. Example with first delimiter "," and second ";" on value "a, b;c": the
        /// pieces are "a" and "b;c", giving C1=a, C2=b, C3=c. Without a second delimiter the result
        /// is C1=a, C2=b;c. A stored " (space)" label stands for a single space.
        /// </summary>
        private void SplitPropertyValue(string propertyKey, string propertyValue, Dictionary<string, string> splitData,
            ref Dictionary<string, string> keyValuePairs) {
            string firstDelimiter;
            splitData.TryGetValue("FirstDelimiter", out firstDelimiter);
            if (firstDelimiter.CompareTo(Program.GetString("N170", " (space)")) == 0) {
                firstDelimiter = " ";
            }
            string hasSecondDelimiter;
            splitData.TryGetValue("HasSecondDelimiter", out hasSecondDelimiter);
            string secondDelimiter;
            splitData.TryGetValue("SecondDelimiter", out secondDelimiter);
            // The first delimiter is one whole string, escaped for Regex; the second delimiter
            // splits on each of its characters separately.
            string[] strPropertys = Regex.Split(propertyValue, Regex.Escape(firstDelimiter));
            int valueCount = 1;
            for (int i = 0; i < strPropertys.Length; i++) {
                string subValue = strPropertys[i].TrimStart().TrimEnd();
                // At most ten values, P1 through P10, matching the columns GetAllField added.
                if (valueCount > 10) {
                    break;
                }
                if (hasSecondDelimiter.Equals("true")) {
                    if (secondDelimiter.CompareTo(Program.GetString("N170", " (space)")) == 0) {
                        secondDelimiter = " ";
                    }
                    // With a second delimiter, an empty first-level piece still takes a slot, but
                    // empty pieces produced by the second split are skipped.
                    if (subValue == string.Empty) {
                        keyValuePairs[propertyKey + valueCount.ToString()] = subValue;
                        valueCount++;
                    } else {
                        string[] subValues = subValue.Split(secondDelimiter.ToCharArray());
                        foreach (string secondPropertyValue in subValues) {
                            string tempSecondPropertyValue = secondPropertyValue.TrimStart().TrimEnd();
                            if (!tempSecondPropertyValue.Equals("")) {
                                if (valueCount > 10) {
                                    break;
                                }
                                keyValuePairs[propertyKey + valueCount.ToString()] = tempSecondPropertyValue;
                                valueCount++;
                            }
                        }
                    }
                } else {
                    // Without a second delimiter, every first-level piece takes one slot, empty
                    // ones included.
                    keyValuePairs[propertyKey + valueCount.ToString()] = subValue;
                    valueCount++;
                }
            }
        }

        /// <summary>
        /// Writes all rows in one transaction, with one prepared command per table, and commits
        /// only after the last row. Any exception, cancellation included, rolls the transaction
        /// back and is rethrown, so the tables receive either all rows of this load or none of
        /// them.
        /// </summary>
        private void InsertData(IList<InsertRowData> rows, TablePlan[] tablePlans) {
            this.GetSqliteConnection();
            try {
                // GetSqliteConnection only logs a failure to open, so the state is checked here.
                if (mainConnect == null || mainConnect.State != ConnectionState.Open) {
                    throw new InvalidOperationException("数据库连接不可用");
                }
                if (rows == null) {
                    throw new ArgumentNullException(nameof(rows));
                }
                if (tablePlans == null || tablePlans.Length == 0) {
                    throw new ArgumentException("写入计划不能为空", nameof(tablePlans));
                }
                if (this.m_progressCancleToken.Token.IsCancellationRequested || FpbCur.isCancle) {
                    throw new OperationCanceledException("数据加载已取消");
                }
                SOLRIFEN.Progress.WinApi.sendStateMessage(this.ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetCustomizetext, " ", 1);
                using (SQLiteTransaction transaction = mainConnect.BeginTransaction()) {
                    var preparedInserts = new Dictionary<int, PreparedInsert>();
                    try {
                        foreach (TablePlan tablePlan in tablePlans) {
                            if (this.m_progressCancleToken.Token.IsCancellationRequested || FpbCur.isCancle) {
                                throw new OperationCanceledException("数据加载已取消");
                            }
                            // Two plans for the same table index would make rows ambiguous, so
                            // that case is rejected.
                            if (preparedInserts.ContainsKey(tablePlan.TableIndex)) {
                                throw new InvalidOperationException(string.Format("存在重复的 PIPE 表写入计划: PIPE{0}", tablePlan.TableIndex));
                            }
                            preparedInserts.Add(tablePlan.TableIndex, new PreparedInsert(tablePlan, mainConnect, transaction));
                        }

                        int iInsertedRows = 0;
                        foreach (InsertRowData row in rows) {
                            if (this.m_progressCancleToken.Token.IsCancellationRequested || FpbCur.isCancle) {
                                throw new OperationCanceledException("数据加载已取消");
                            }
                            if (mainConnect.State != ConnectionState.Open) {
                                throw new InvalidOperationException("数据库连接已关闭");
                            }
                            PreparedInsert preparedInsert;
                            // Each row goes to the command of its own table.
                            if (!preparedInserts.TryGetValue(row.TableIndex, out preparedInsert)) {
                                throw new InvalidOperationException(string.Format("未找到 PIPE{0} 的写入计划", row.TableIndex));
                            }
                            preparedInsert.Execute(row);
                            iInsertedRows++;
                            this.PublishInsertProgress(iInsertedRows, rows.Count);
                        }

                        if (this.m_progressCancleToken.Token.IsCancellationRequested || FpbCur.isCancle) {
                            throw new OperationCanceledException("数据加载已取消");
                        }

                        transaction.Commit();
                        Program.AppendToLog(Program.GetString("N112", "写入数据库完毕"));
                    } catch (Exception e) {
                        Program.AppendToLog(string.Format("Insert Error message {0}", e.Message));
                        try {
                            transaction.Rollback();
                        } catch (Exception rollbackError) {
                            Program.AppendToLog(string.Format("Rollback Error message {0}", rollbackError.Message));
                        }
                        throw;
                    } finally {
                        // The commands are disposed here, before the using block disposes the
                        // transaction.
                        foreach (PreparedInsert preparedInsert in preparedInserts.Values) {
                            preparedInsert.Dispose();
                        }
                    }
                }
            } finally {
                this.ReleaseSqliteConnection();
            }
        }

        /// <summary>
        /// Drops every table listed in sqlite_master except SQLite's internal sqlite_sequence.
        /// Table names are quoted, with embedded quotes doubled.
        /// </summary>
        private void ClearAllTablesData() {
            this.GetSqliteConnection();
            try {
                // 查询所有表
                var tableNames = new List<string>();
                string queryTables = "SELECT name FROM sqlite_master WHERE type='table';";
                using (SQLiteCommand cmd = new SQLiteCommand(queryTables, mainConnect)) {
                    using (SQLiteDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            var tableName = reader["name"].ToString();
                            if (tableName != "sqlite_sequence") // 过滤内部表
                                tableNames.Add(tableName);
                        }
                    }
                }

                // 删除表
                foreach (var tableName in tableNames) {
                    using (SQLiteCommand cmd = new SQLiteCommand(mainConnect)) {
                        cmd.CommandText = $"DROP TABLE IF EXISTS \"{tableName.Replace("\"", "\"\"")}\";";
                        cmd.ExecuteNonQuery();
                    }
                }
            } finally {
                this.ReleaseSqliteConnection(); // 关闭数据库连接
            }

        }

        /// <summary>
        /// Pairs with BeginInsertTable; Begine calls it exactly once per successful Begin.
        /// </summary>
        private void ReleaseInsertTable() {
            _semaphoreSlimInsert.Release();
        }

        private void BeginInsertTable() {
            _semaphoreSlimInsert.Wait();
        }

        /// <summary>
        /// Does nothing unless the connection lock is taken. Otherwise it closes, disposes and
        /// clears mainConnect, and releases the lock even if closing throws.
        /// </summary>
        private void ReleaseSqliteConnection() {
            if (_semaphoreSlim.CurrentCount == 0) {
                try {
                    if (mainConnect != null) {
                        mainConnect.Close();
                        mainConnect.Dispose();
                        mainConnect = null;
                    }
                } finally {
                    _semaphoreSlim.Release();
                }
            }
        }

        /// <summary>
        /// Blocks until the single slot is free, then opens a connection to the database file at
        /// Program.WorkPath/Program.DBName when none exists. A failure to open is only logged, so
        /// callers check the connection state themselves.
        /// </summary>
        private void GetSqliteConnection() {
            _semaphoreSlim.Wait();
            if (mainConnect == null) {
                try {
                    SQLiteConnectionStringBuilder sqlStringBuilder = new SQLiteConnectionStringBuilder {
                        DataSource = Path.Combine(Program.WorkPath, Program.DBName),
                        Password = "DB_PASSWORD_PLACEHOLDER",
                        BinaryGUID = true
                    };
                    mainConnect = new SQLiteConnection(sqlStringBuilder.ConnectionString);
                    mainConnect.Open();
                } catch (Exception e) {
                    Program.AppendToLog("GetSqliteConneton ERROR!" + e.Message);
                }
            } else if (mainConnect.State != System.Data.ConnectionState.Open) {
                mainConnect.Open();
            }
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any quote inside it; null becomes "". Example:
        /// a"b becomes "a""b".
        /// </summary>
        private static string QuoteIdentifier(string name) {
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Any value containing "unset" is stored as a single space, and null is stored as an empty
        /// string.
        /// </summary>
        private static string NormalizeInsertValue(string value) {
            if (value != null && value.Contains("unset")) {
                return " ";
            }
            return value ?? string.Empty;
        }

        /// <summary>
        /// The empty string is the "not filled yet" marker that DoTask relies on. Add throws on a
        /// repeated name, so the list must contain no duplicates.
        /// </summary>
        private Dictionary<string, string> CreateFieldKeyValue(List<String> wlkxPropertyKey) {
            Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
            foreach (string key in wlkxPropertyKey) {
                keyValuePairs.Add(key, "");
            }
            return keyValuePairs;
        }

        /// <summary>
        /// Setting Checked in code raises AfterCheck with action Unknown, which
        /// treeView1_AfterCheck ignores, so this recursion is not started a second time.
        /// Placeholder nodes are set too.
        /// </summary>
        private void SetChildNodeCheckedState(TreeNode currNode, bool isCheckedOrNot) {
            if (currNode.Nodes == null) return;
            foreach (TreeNode tn in currNode.Nodes) {
                tn.Checked = isCheckedOrNot;
                SetChildNodeCheckedState(tn, isCheckedOrNot);
            }
        }

        /// <summary>
        /// Checking a node checks every ancestor. Unchecking leaves a parent checked only while one
        /// of its children is still checked, and that result is passed on up to the root.
        /// </summary>
        private void SetParentNodeCheckedState(TreeNode currNode, bool isCheckedOrNot) {
            if (currNode.Parent == null) return;
            if (isCheckedOrNot) {
                currNode.Parent.Checked = isCheckedOrNot;
                SetParentNodeCheckedState(currNode.Parent, isCheckedOrNot);
            } else {
                bool currentChildSelected = false;
                foreach (var childNode in currNode.Parent.Nodes) {
                    if (((TreeNode)childNode).Checked) {
                        currentChildSelected = true;
                        break;
                    }
                }
                currNode.Parent.Checked = currentChildSelected;
                SetParentNodeCheckedState(currNode.Parent, currentChildSelected);
            }
        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e) {
            // Only user clicks and keystrokes spread down, which keeps the code-driven changes in
            // SetChildNodeCheckedState from triggering this handler again.
            if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard) {
                //子节点checked状态等于当前节点checked
                SetChildNodeCheckedState(e.Node, e.Node.Checked);
            }
        }

        /// <summary>
        /// If the tree holds all of the model's children, each child gets the parent's state when
        /// TreeNodeState marked it "same", and the opposite state otherwise. If not, all
        /// descendants take the parent's state.
        /// </summary>
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e) {
            if (e.Action == TreeViewAction.Expand) {
                //如果子节点的数量和我们生成的实际子节点符合，根据我们之前保存的选中状态来赋值
                uint childCount = IntermediateFormatAPI.If_GetChildCount(TreeNodeWithNodeHandle[e.Node]);
                if (e.Node.Nodes.Count == childCount) {
                    foreach (TreeNode child in e.Node.Nodes) {
                        if (TreeNodeState[child]) {
                            child.Checked = e.Node.Checked;
                        } else {
                            child.Checked = !e.Node.Checked;
                        }
                    }
                } else {
                    SetChildNodeCheckedState(e.Node, e.Node.Checked);
                }
            }
        }

        /// <summary>
        /// Lazy loading. On first expansion the Loading... placeholder is replaced by the model's
        /// children, each with its own placeholder, each recorded in both handle maps and marked
        /// "same as parent", after which all of them take the parent's state. When the children are
        /// already present, a fresh TreeNodeState records for each child whether its box currently
        /// equals the parent's, for AfterExpand to use.
        /// </summary>
        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text == "Loading...") {
                e.Node.Nodes.Clear();
            }
            IntPtr handle = TreeNodeWithNodeHandle[e.Node];
            uint childCount = IntermediateFormatAPI.If_GetChildCount(handle);
            if (childCount == 0 || e.Node.Nodes.Count >= childCount) {
                TreeNodeState = new Dictionary<TreeNode, bool>();
                foreach (TreeNode child in e.Node.Nodes) {
                    if (child.Checked.Equals(e.Node.Checked)) {
                        TreeNodeState.Add(child, true);
                    } else {
                        TreeNodeState.Add(child, false);
                    }
                }
            } else {
                //初始化节点句柄-选择状态
                //先生成新节点
                for (uint i = 0; i < childCount; i++) {
                    IntPtr child = IntermediateFormatAPI.If_GetChildNode(handle, i);
                    TreeNode tn = new TreeNode(IntermediateFormatAPI.If_GetNodeName(child));
                    tn.Nodes.Add("Loading...");
                    e.Node.Nodes.Add(tn);
                    TreeNodeState.Add(tn, true);
                    TreeNodeWithNodeHandle.Add(tn, child);
                    NodeHandleWithTreeNode.Add(child, tn);
                }
                //然后赋Checked状态
                SetChildNodeCheckedState(e.Node, e.Node.Checked);
            }
        }

        /// <summary>
        /// Same work as the Load handler, so a new file is picked up whichever of the two events
        /// comes first; isNewFile makes sure it happens only once.
        /// </summary>
        private void frmLoadData_Activated(object sender, EventArgs e) {
            try {
                if (isNewFile) {
                    // 生成分隔面板
                    RemoveControl();
                    isNewFile = false;
                    UpdatePanel(SplitConfigure);
                }
                this.Refresh();
            } catch (Exception ex) {
                Program.MessageBoxShow(ex.Message, CMessageBox.MessageType.Error);
            }
        }

        private void frmLoadData_Load(object sender, EventArgs e) {
            try {
                if (isNewFile) {
                    // 生成分隔面板
                    RemoveControl();
                    isNewFile = false;
                    UpdatePanel(SplitConfigure);
                }
                this.Refresh();
            } catch (Exception ex) {
                Program.MessageBoxShow(ex.Message, CMessageBox.MessageType.Error);
            }
        }

        /// <summary>
        /// Null is ignored. The tree gets focus so the selection is shown, and the node is scrolled
        /// into view.
        /// </summary>
        private void setTreeViewSelectedNode(TreeNode selectedNode) {
            if (selectedNode != null) {
                this.treeView1.Focus();
                treeView1.SelectedNode = selectedNode;
                selectedNode.EnsureVisible();
            }
        }

        /// <summary>
        /// Case-insensitive search: the root itself matches first, otherwise the first matching
        /// descendant in depth-first order is returned.
        /// </summary>
        private TreeNode FindNodeFromModeNode(TreeNode tNode, string searchText) {
            currentModeNode = tNode;
            if (tNode.Text.ToUpper().Contains(searchText.ToUpper())) {
                return tNode;
            }
            return SearchTreeNodes(searchText, tNode, ContainsNameTreeNodes);
        }

        private void btnSearch_Click(object sender, EventArgs e) {
            ContainsNameTreeNodes = new List<TreeNode>();
            TreeNode selectedNode = default;
            string searchText = searchButton1.SearchText.ToUpper();
            // A new search text (or no node selected) looks for the first match from the top,
            // model by model. Otherwise the search moves once to the next match. Decided once
            // per click, so later model roots neither skip matches nor recurse.
            bool isNewSearch = searchText != currentSearchText || treeView1.SelectedNode == null;
            foreach (TreeNode tNode in treeView1.Nodes) {
                if (isNewSearch && selectedNode == null) {
                    selectedNode = FindNodeFromModeNode(tNode, searchText);
                    currentSearchText = searchText;
                    setTreeViewSelectedNode(selectedNode);
                } else if (!isNewSearch) {
                    // A repeated search hands over to the next-match search once and then stops.
                    this.searchButton1_ClickDown(sender, e);
                    break;
                }
            }
        }

        /// <summary>
        /// Depth-first, pre-order search for the first matching descendant; ParentNode itself is
        /// not tested. Expanding and collapsing a node that holds the placeholder makes
        /// BeforeExpand load its real children, so unloaded branches are searched too.
        /// </summary>
        private TreeNode SearchTreeNodes(string ContainsName, TreeNode ParentNode, List<TreeNode> ContainsNameTreeNodes) {
            TreeNode foundTreeNode = null;
            if (ParentNode.Nodes.Count == 1 && ParentNode.Nodes[0].Text == "Loading...") {
                //需要加载子节点
                ParentNode.Expand();
                ParentNode.Collapse();
            }
            foreach (TreeNode tn in ParentNode.Nodes) {
                if (tn.Text.ToUpper().Contains(ContainsName.ToUpper())) {
                    foundTreeNode = tn;
                    break;
                }
                foundTreeNode = this.SearchTreeNodes(ContainsName, tn, ContainsNameTreeNodes);
                if (foundTreeNode != null) break;
            }
            return foundTreeNode;
        }

        /// <summary>
        /// Unchecks each checked root together with all of its descendants. Unchecked roots are
        /// left alone, including any checked nodes beneath them.
        /// </summary>
        private void btnUnSelectAll_Click(object sender, EventArgs e) {
            foreach (TreeNode tn in treeView1.Nodes) {
                if (tn.Checked) {
                    tn.Checked = false;
                    SetChildNodeCheckedState(tn, tn.Checked);
                }
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
        }

        /// <summary>
        /// Also clears all split rows. The file is named splitConfig and sits in the parent
        /// directory of WorkPath: for a WorkPath of X\Y it is X\splitConfig. When no backslash is
        /// found, nothing is loaded and the path stays unset. A missing file gives an empty
        /// configuration.
        /// </summary>
        private void GetRootObjectByFile(ref SplitConfig rootObject) {
            //处理文件路径，查看路径下是否存在配置文件
            this.RemoveControl();
            int charIndex = Program.WorkPath.LastIndexOf("\\");
            string textPath = "";
            if (charIndex != -1) {
                //获取上一层目录
                textPath = Program.WorkPath.Substring(0, charIndex);
            } else {
                Program.AppendToLog("splitConfig path error");
                return;
            }
            spiltConfigFilePath = Path.Combine(textPath, "splitConfig");
            // 文件夹里没有配置文件，则创建空配置
            if (File.Exists(spiltConfigFilePath)) {
                string jsonText = File.ReadAllText(spiltConfigFilePath);
                rootObject = new SplitConfig();
                rootObject = JsonConvert.DeserializeObject<SplitConfig>(jsonText);
            } else {
                rootObject = new SplitConfig();
            }
        }

        /// <summary>
        /// Appends one entry per panel row, None rows included, to ruleObject's list, so callers
        /// pass in a new object.
        /// </summary>
        private void GetSelectControlObjectByUI(ref ControlsDatas ruleObject) {
            ruleObject.ruleName = this.comboBox_rules.Text;
            //从UI收集规则
            foreach (SplitControl control in this.panel_splitControlGroup.Controls) {
                ControlData data = new ControlData();
                data.SplitProperty = control.MySplitData["SplitProperty"];
                data.FirstDelimiter = control.MySplitData["FirstDelimiter"];
                data.SecondDelimiter = control.MySplitData["SecondDelimiter"];
                ruleObject.ControlData.Add(data);
            }
        }

        /// <summary>
        /// Creates one row per entry, then lays the rows out at 32-pixel steps, with only the first
        /// row marked IsAdd.
        /// </summary>
        private void UpdateSplitGroupUIByJson(ref List<ControlData> controlData) {
            foreach (ControlData control in controlData) {
                var data = new Dictionary<string, string>();
                data["SplitProperty"] = control.SplitProperty;
                data["FirstDelimiter"] = control.FirstDelimiter;
                data["SecondDelimiter"] = control.SecondDelimiter;
                CreateDefaultSplitControl(data);
            }
            var tmpSplitControls = this.splitControls.Take(this.splitControls.Count).ToList();
            for (int i = 0; i < tmpSplitControls.Count; i++) {
                SplitControl s = tmpSplitControls[i];
                s.Location = new Point(1, i * 32);
                s.IsAdd = false;
                if (i == 0) {
                    s.IsAdd = true;
                }
            }
            this.panel_splitControlGroup.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Adds an imported rule. If the name already exists, the user confirms replacing it, the
        /// old rule is removed from rootObject, and the name is not added to the combo box a second
        /// time. The file is not written here.
        /// </summary>
        private void UpdateSplitGroupUIByJson(ControlsDatas ruleObject) {
            //添加新规则，
            if (ruleObject != null) {
                bool isOver = false;
                string rulename = ruleObject.ruleName;
                if (this.comboBox_rules.Items.Contains(rulename)) {
                    // 判断是否是存在的规则名称弹出相应提示
                    if (Program.MessageBoxShow(
                        Program.GetString("N073", "已存在同名文件，是否覆盖？"), CMessageBox.MessageType.OKCancel) == DialogResult.Cancel) {
                        return;
                    } else {
                        isOver = true;
                    }
                }

                if (isOver) {
                    this.rootObject.ControlsDatas.RemoveAll(data => data.ruleName == ruleObject.ruleName);
                }
                this.rootObject.ControlsDatas.Add(ruleObject);
                List<ControlData> tmpControlsData = ruleObject.ControlData;
                UpdateSplitGroupUIByJson(ref tmpControlsData);
                // 将规则名称添加到选择框中
                if (!isOver) {
                    this.comboBox_rules.Items.Add(ruleObject.ruleName);
                }
                this.comboBox_rules.Text = ruleObject.ruleName;
                this.panel_splitControlGroup.Refresh();
            }
        }

        /// <summary>
        /// 更新界面配置
        /// </summary>
        private void RefreshSplitControls() {
            // 规则选择表，获取文件夹下的文件名，在规则选择下拉框中显示
            GetRootObjectByFile(ref rootObject);

            // The custom entry is offered alongside the saved rules.
            this.comboBox_rules.Items.Add(Program.GetString("N174", "自定义"));
            // 判断是否当前有配置文件
            if (rootObject.ControlsDatas.Count != 0) {
                string selectedItem = rootObject.SelectedRuleName;
                if (selectedItem != string.Empty) {
                    // One blank row per saved rule is created first; setting SelectedIndex then
                    // raises SelectedIndexChanged, which replaces the rows with those of the
                    // chosen rule.
                    CreateSplitControlByJson(rootObject);
                    this.comboBox_rules.SelectedIndex = comboBox_rules.Items.IndexOf(selectedItem);
                }
            } else {
                CreateDefaultSplitControl();
                this.panel_splitControlGroup.AutoScrollPosition = new Point(0, 700);
                this.comboBox_rules.Text = Program.GetString("N174", "自定义");
            }
            this.panel_splitControlGroup.Refresh();
        }

        /// <summary>
        /// With an argument, removes that one row; without, clears every row from both the list and
        /// the panel.
        /// </summary>
        private void RemoveControl(SplitControl splitControl = null) {
            if (splitControl != null) {
                this.splitControls.Remove(splitControl);
                this.panel_splitControlGroup.Controls.Remove(splitControl);
            } else {
                this.splitControls.Clear();
                this.panel_splitControlGroup.Controls.Clear();
            }
        }

        /// <summary>
        /// Removes the row that raised the event and moves every later row up by 32 pixels. After
        /// the removal, Skip(index) starts at the row that used to follow it.
        /// </summary>
        private void Control_OnSubState(object sender, EventArgs e) {
            // 从列表中移除该元素
            SplitControl splitControlTmp = (SplitControl)sender;
            int index = this.splitControls.IndexOf(splitControlTmp);

            if (index != -1) {
                // 移除指定位置的元素
                RemoveControl(splitControlTmp);
                // 遍历index之后的元素控件集合，并将它们的vertical位置提前
                foreach (var splitControl in this.splitControls.Skip(index).ToList()) {
                    splitControl.Location = new Point(1, splitControl.Location.Y - 32);
                }
            } else {
                Program.AppendToLog("列表中未找到该元素。");
            }
            this.panel_splitControlGroup.Refresh();
        }

        /// <summary>
        /// The new row is already the last in splitControls, so Count - 1 is its row index: with 3
        /// rows before the add, it lands at y = 96.
        /// </summary>
        private void Control_OnAddState(object sender, EventArgs e) {
            SplitControl splitControl = this.CreateDefaultSplitControl();
            splitControl.IsAdd = false;
            splitControl.Location = new Point(1, (this.splitControls.Count - 1) * 32);
            this.panel_splitControlGroup.Refresh();
        }

        /// <summary>
        /// Adds each saved rule's name to the combo box and one blank row per rule. These rows are
        /// replaced once a rule is selected.
        /// </summary>
        private void CreateSplitControlByJson(SplitConfig rootObject) {
            int index = 1;
            foreach (ControlsDatas rootData in rootObject.ControlsDatas) {
                this.comboBox_rules.Items.Add(rootData.ruleName);
                SplitControl splitControl = this.CreateDefaultSplitControl();
                splitControl.Location = new Point(1, (index++ - 1) * 32);
            }
        }

        /// <summary>
        /// A new row starts with its own copy of wlkxPropertyKey, is placed at y = 0, and is
        /// registered in both splitControls and the panel; callers move it afterwards.
        /// </summary>
        private SplitControl CreateDefaultSplitControl(Dictionary<string, string> splitData = null) {
            SplitControl splitControl = null;
            try {
                //已经选中的属性组不让二次选择
                splitControl = new SplitControl(this) {
                    IsAdd = true,
                    PropertyList = new List<string>(wlkxPropertyKey)
                };
                splitControl.OnAddState += this.Control_OnAddState;
                splitControl.OnSubState += this.Control_OnSubState; ;
                if (splitData != null) {
                    splitControl.MySplitData = splitData;
                }
                splitControl.Location = new Point(1, 0);
                this.splitControls.Add(splitControl);
                this.panel_splitControlGroup.Controls.Add(splitControl);
            } catch (Exception) {
                throw;
            }
            return splitControl;
        }

        /// <summary>
        /// Properties chosen in the rows, excluding rows set to None.
        /// </summary>
        public List<string> GetCurrentSelectedSplitProperty() {
            List<string> currentSpliteProperty = this.splitControls.Select(splitControl => splitControl.MySplitData["SplitProperty"]).ToList();
            currentSpliteProperty.RemoveAll(s => s == Program.GetString("N122", "None"));
            return currentSpliteProperty;
        }

        /// <summary>
        /// 保存规则到配置文件中
        /// </summary>
        public void SaveRootRuleToFile() {
            // Records the selected combo entry as the last-used rule, then writes all rules as
            // indented JSON to spiltConfigFilePath.
            int index = this.comboBox_rules.SelectedIndex;
            if (index >= 0) {
                string selectedItem = this.comboBox_rules.Items[index].ToString();
                this.rootObject.SelectedRuleName = selectedItem;
            }
            string jsonText = JsonConvert.SerializeObject(rootObject, Formatting.Indented);
            File.WriteAllText(spiltConfigFilePath, jsonText);
        }

        /// <summary>
        /// A custom rule must first get a non-empty name that doesn't exist yet; otherwise the
        /// current combo text is used as the name. An existing rule with that name has its rows
        /// replaced, and a new name is appended and selected. The whole configuration is then
        /// written to the file.
        /// </summary>
        private bool SaveRuleFunc() {
            //自定义规则需要命名
            string ruleName = string.Empty;
            if (comboBox_rules.Text == Program.GetString("N174", "自定义")) {
                // 弹出对话框添加规则名称，确定可以添加弹出规则不允许相同
                CInputBox input = new CInputBox(Program.GetString("N179", "设置规则名称"), Program.GetString("N180", "名称"), Program.GetString("N197", "确定"), Program.GetString("N091", "取消"));
                input.LabelText = Program.GetString("N180", "名称");
                input.TitleText = Program.GetString("N179", "设置规则名称");
                if (input.ShowDialog() != DialogResult.OK) {
                    return false;
                }
                ruleName = input.EditText;
                if (ruleName == string.Empty) {
                    //提示未添加规则名称
                    Program.MessageBoxShow(Program.GetString("N224", "规则名称为空。"), CMessageBox.MessageType.Error);
                    return false;
                }
                if (this.comboBox_rules.Items.Contains(ruleName)) {
                    Program.MessageBoxShow(Program.GetString("N225", "该名称已存在。"), CMessageBox.MessageType.Error);
                    return false;
                }
                if (rootObject == null) {
                    rootObject = new SplitConfig();
                }
            } else {
                ruleName = this.comboBox_rules.Text;
            }
            ControlsDatas ruleObject = new ControlsDatas();
            GetSelectControlObjectByUI(ref ruleObject);
            ruleObject.ruleName = ruleName;
            // 保存新规则名称
            bool isReplaceRule = false;
            foreach (var ruleData in rootObject.ControlsDatas) {
                if (ruleData.ruleName == ruleName) {
                    isReplaceRule = true;
                    ruleData.ControlData = ruleObject.ControlData;
                }
            }
            if (!isReplaceRule) {
                rootObject.ControlsDatas.Add(ruleObject);
            }
            rootObject.SelectedRuleName = ruleObject.ruleName;
            // 保存新规则名称
            if (!isReplaceRule) {
                int index = this.comboBox_rules.Items.Add(ruleName);
                this.comboBox_rules.SelectedIndex = index;
            }
            // 需要将内容写入文件
            SaveRootRuleToFile();
            return true;
        }

        private void pushButton_splitConfigSave_Click(object sender, EventArgs e) {
            SaveRuleFunc();
        }

        /// <summary>
        /// When the custom entry is selected and has rows with a property, the user is offered a
        /// save first, and a failed or cancelled save stops the import. The file must hold one
        /// rule, the same shape Export writes. A file with no rows is refused, and JSON errors and
        /// I/O errors get separate messages.
        /// </summary>
        private void pushButton_splitConfigInport_Click(object sender, EventArgs e) {
            int index = this.comboBox_rules.SelectedIndex;
            if (index >= 0) {
                if (this.comboBox_rules.Items[index].ToString() == Program.GetString("N174", "自定义")) {
                    // 询问是否保存自定义的规则
                    if (this.GetCurrentSelectedSplitProperty().Count() > 0) {
                        if (Program.MessageBoxShow(Program.GetString("N227", "是否保存当前规则？"), CMessageBox.MessageType.OKCancel) == DialogResult.OK) {
                            if (!this.SaveRuleFunc()) {
                                return;
                            }
                        }
                    }
                }
            }
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // 设置打开对话框
            openFileDialog.Multiselect = false;
            openFileDialog.Title = Program.GetString("N229", "请选择规则文件");// 规则文件路径
            openFileDialog.Filter = "(*.json)|*.json";
            // 显示该对话框
            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                string filePath = openFileDialog.FileName;
                // 读取选定的路径中的规则，写入到当前的控件中
                try {
                    string jsonContent = File.ReadAllText(filePath);
                    var importedData = JsonConvert.DeserializeObject<ControlsDatas>(jsonContent);

                    // 新增判断：如果导入的数据为 null 或者 ControlData 列表为空
                    if (importedData == null || importedData.ControlData.Count == 0) {
                        Program.MessageBoxShow(Program.GetString("Err_FileEmpty", "导入失败，文件内容为空或无法识别。"), CMessageBox.MessageType.Error);
                        return;
                    }

                    this.RemoveControl();
                    this.UpdateSplitGroupUIByJson(importedData);
                } catch (JsonException) {
                    // 捕获 JSON 解析异常（文件损坏、非 JSON 格式等）
                    Program.MessageBoxShow(Program.GetString("Err_InvalidFormat", "导入失败，文件格式不正确或不是有效的规则文件。"), CMessageBox.MessageType.Error);
                } catch (Exception ex) {
                    // 捕获文件读写异常（权限不足、文件不存在等）
                    Program.MessageBoxShow(Program.GetString("Err_ReadFailed", "读取文件时发生系统错误：") + ex.Message, CMessageBox.MessageType.Error);
                }
            }
        }

        private void pushButton_splitConfigExport_Click(object sender, EventArgs e) {
            // 将此时的规则导出保存
            int index = this.comboBox_rules.SelectedIndex;
            if (index >= 0) {
                // 规则名字是自定义时不允许导出
                if (this.comboBox_rules.Items[index].ToString() == Program.GetString("N174", "自定义")) {
                    // When the custom entry is selected, a message is shown and nothing is
                    // exported.
                    if (this.GetCurrentSelectedSplitProperty().Count() >= 0) {
                        Program.MessageBoxShow(Program.GetString("N228", "无效的规则名称。"), CMessageBox.MessageType.OKCancel);
                        return;
                    }
                }
            }
            // Exports only the rows currently on screen, as a single rule.
            ControlsDatas controlsInfo = new ControlsDatas();
            this.GetSelectControlObjectByUI(ref controlsInfo);
            //导出保存对话框
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = Program.GetString("N177", "请选择导出位置");// 导出文件路径
            saveFileDialog.Filter = "(*.json)|*.json";
            saveFileDialog.DefaultExt = ".json";
            saveFileDialog.FileName = "SplitConfig.json";
            if (DialogResult.OK == saveFileDialog.ShowDialog()) {
                string filePath = saveFileDialog.FileName;
                //将配置json写入文件
                string jsonText = JsonConvert.SerializeObject(controlsInfo, Formatting.Indented);
                File.WriteAllText(filePath, jsonText);
            }
        }
        /// <summary>
        /// Choosing the custom entry leaves one blank row. Any other entry rebuilds the rows from
        /// the rule of that name in the in-memory rootObject, and records it as the last-used rule.
        /// </summary>
        private void comboBox_rules_SelectedIndexChanged(object sender, EventArgs e) {
            int index = comboBox_rules.SelectedIndex;
            if (index < 0) {
                return;
            }
            string selectedItem = comboBox_rules.Items[index].ToString();
            if (selectedItem == Program.GetString("N174", "自定义")) {
                RemoveControl();
                CreateDefaultSplitControl();
                this.panel_splitControlGroup.Refresh();
                return;
            }
            SplitConfig jsonObject = new SplitConfig();
            GetRootObjectByFile(ref jsonObject);
            // 记录规则
            List<ControlData> controlData = new List<ControlData>();
            foreach (ControlsDatas controlsData in rootObject.ControlsDatas) {
                if (controlsData.ruleName == selectedItem) {
                    foreach (var data in controlsData.ControlData) {
                        controlData.Add(data);
                    }
                }
            }
            RemoveControl();
            UpdateSplitGroupUIByJson(ref controlData);
            rootObject.SelectedRuleName = selectedItem;
        }

        /// <summary>
        /// Flow of a load: save the rules, check that something is ticked, take the split settings,
        /// snapshot the tree state, collect the selected handles, derive the task threshold, then
        /// run Begine behind a modal progress dialog and inspect its result flags.
        /// </summary>
        private void pushButton_loadData_Click(object sender, EventArgs e) {
            try {
                if (wlkxPropertyKey.Count == 0) {
                    Program.MessageBoxShow(Program.GetString("N123", "当前文件属性组个数为零") + Program.GetString("N131", "请重新选择文件"), CMessageBox.MessageType.Error);
                    frmMain.UpdateStatusBar(Program.GetString("N131", "请重新选择文件"));
                    return;
                }
                //切换界面时保存配置文件
                SaveRootRuleToFile();
                loadDataResult = false;
                loadDataError = false;
                // Rebuilt for every load, because GetTreeViewInfo adds entries and would throw on
                // handles left from the previous run.
                TreeNodeInfoUseNodeHandle = new Dictionary<IntPtr, TreeNodeInfo>();

                if (!TreeChecked(this.treeView1.Nodes)) {
                    Program.AppendToLog(Program.GetString("N178", "请先选择需要输出的节点"));
                    // Thrown so that the catch below shows it as an error message.
                    throw new Exception(Program.GetString("N178", "请先选择需要输出的节点"));
                }
                Program.AppendToLog(Program.GetString("N139", "开始获取分隔属性组数据"));
                SplitField = GetControlData(false);
                // 从根节点开始查找被选中的节点
                SelectedNodeList = new List<IntPtr>();

                foreach (TreeNode node in this.treeView1.Nodes) {
                    GetTreeViewInfo(node);
                }

                taskList = new List<Task<List<string>>>();
                foreach (TreeNode node in this.treeView1.Nodes) {
                    // Blocks the UI thread until this model's selected handles are gathered.
                    var task = GetSelectedNodeList(TreeNodeWithNodeHandle[node]);
                    ////获取选中节点的总个数
                    SelectedNodeList.AddRange(task.Result);
                }
                // 之前conditionNodeCount的赋值是在获取模型节点时进行的赋值，
                // //但每次节点勾选或反勾选后该值都会发生变化（比如 之前不选 Device下所有子节点下子节点个数都大于1000，创建了多个异步，勾选后该节点下子节点个数都小于1000，这时仍然使用之前的异步无需所有子节点个数都会大于1500）。
                // 所以将conditionNodeCount放在此处进行赋值也解除了if_NodeExport中的faild错误。
                conditionNodeCount = Program.GetCreateTaskCondition((uint)SelectedNodeList.Count);
                if (conditionNodeCount == 0) {
                    conditionNodeCount = (uint)Program.CreateTaskCondition.One;
                }
                Program.AppendToLog(Program.GetString("N140", "分隔属性组数据获取完毕"));
                // A new progress dialog per load; its handle is the target of every message the
                // worker sends.
                FpbCur = new SOLRIFEN.Progress.frmProgressBar();
                ProgressWindowHandle = FpbCur.Handle;
                this.m_progressCancleToken = new CancellationTokenSource();
                GetSelectedNode getNodeDel = new GetSelectedNode(Begine);
                FpbCur.SetCloseButtonText(Program.GetString("N091", "取消"));
                FpbCur.SetProgressMessageBoxTexts(
                    Program.GetString("N133", "提示信息"), //标题
                    Program.GetString("N197", "确定"),
                    Program.GetString("N091", "取消"));
                FpbCur.QuickButtonMessage = Program.GetString("N232", "是否取消加载数据?");
                // The thread that runs Begine is handed to the progress dialog; this method does
                // not start it.
                FpbCur.g_ThrProgess = new Thread(new ThreadStart(getNodeDel));
                SOLRIFEN.Progress.WinApi.sendStateMessage(ProgressWindowHandle, (int)SOLRIFEN.Progress.Common.ST.SetText, Program.GetString("N101", "正在获取选中节点数据.."), 0);
                FpbCur.SetProgressValue(1, SelectedNodeList.Count);
                // Modal call that returns when the progress dialog closes.
                FpbCur.ShowDialog();
                if (FpbCur.isCancle) {
                    this.m_progressCancleToken.Cancel();
                }
                // Waits for Begine to finish before its flags are read.
                FpbCur.g_ThrProgess.Join();

                if (FpbCur.isCancle) {
                    Program.AppendToLog(Program.GetString("N144", "获取数据中断，请重新加载数据"));
                    Program.MessageBoxShow(Program.GetString("N144", "获取数据中断，请重新加载数据"), CMessageBox.MessageType.Error);
                    return;
                }
                // Begine has already shown the error in the progress window.
                if (loadDataError) {
                    return;
                }
                // Success needs both the flag and the database file on disk.
                if (!loadDataResult || !File.Exists(Path.Combine(Program.WorkPath, Program.DBName))) {
                    Program.AppendToLog(Program.GetString("N106", "写入数据库失败，请重新加载"));
                    frmMain.UpdateStatusBar(Program.GetString("N106", "写入数据库失败，请重新加载"));
                    Program.MessageBoxShow(Program.GetString("N106", "写入数据库失败，请重新加载"), CMessageBox.MessageType.Error);
                    return;
                }
                Program.myFrmMain.ActiveExportReport();
            } catch (ThreadAbortException) {
                if (FpbCur.isCancle) {
                    this.m_progressCancleToken.Cancel();
                    Program.AppendToLog(Program.GetString("N144", "获取数据中断，请重新加载数据"));
                    Program.MessageBoxShow(Program.GetString("N144", "获取数据中断，请重新加载数据"), CMessageBox.MessageType.Error);
                }
            } catch (Exception ex) {
                Program.MessageBoxShow(ex.Message, CMessageBox.MessageType.Error);
            }

        }

        /// <summary>
        /// Exits the whole application, not just this form.
        /// </summary>
        private void pushButton_cancle_Click(object sender, EventArgs e) {
            Application.Exit();
        }
        /// <summary>
        /// Climbs from currentNode's parent until some ancestor has a following sibling, and
        /// returns that sibling. At a model root the climb stops and the root's next sibling is
        /// returned, which is null for the last root. The tmpParents argument is overwritten at
        /// once.
        /// </summary>
        private TreeNode GetParentNextSlibingsNode(TreeNode tmpParents, TreeNode currentNode, string searchText) {
            TreeNode tmpNodes = new TreeNode();
            tmpParents = currentNode.Parent;//循环往上层找，如果后一个节点为空则回溯到上一层
            bool hasFindCurrentModeNode = false;
            do {
                tmpNodes = tmpParents.NextNode;
                if (this.m_ModelRootNode.Contains(tmpParents)) {
                    hasFindCurrentModeNode = true;
                    tmpNodes = tmpParents.NextNode;
                } else {
                    tmpParents = tmpParents.Parent;
                }
            } while (null == tmpNodes && !hasFindCurrentModeNode);
            return tmpNodes;
        }



        /// <summary>
        /// Moves the selection to the next match in display order. An unchanged text continues from
        /// the selected node; a new text first runs a fresh search. If nothing matches after one
        /// wrap, the selection stays where it is.
        /// </summary>
        private void SearchDownClickFunc(object sender, EventArgs e) {
            TreeNode currentSearchNode = treeView1.SelectedNode;
            string searchText = searchButton1.SearchText.ToUpper();
            //检索文字没有变化说明再向下搜索，无需再进行初始化
            if (searchText != currentSearchText || currentSearchNode == null) {
                btnSearch_Click(sender, e);
            }
            bool hasSearch = false;
            currentSearchNode = treeView1.SelectedNode;
            if (currentSearchNode != null) {
                TreeNode crrentMatchNode = null;
                // The search goes depth-first into the children first, then through the siblings,
                // then into an ancestor's next sibling. When nothing is left it wraps to the first
                // model root, once: a second wrap means no node matches and the search ends.
                bool wrapped = false;
                while (true) {//先深度遍历子节点，子节点没有在深度循环兄弟节点，子节点和兄弟节点搜索完了再去搜索父节点的兄弟节点
                    TreeNode nextSlibingsNode = null;
                    crrentMatchNode = null;
                    TreeNode currentSearchTreeNode = null;
                    do {
                        // Each pass tests one node, then its descendants through FindNextNode,
                        // then moves on to its next sibling.
                        currentSearchTreeNode = nextSlibingsNode == null ? currentSearchNode : nextSlibingsNode;

                        // hasSearch is false only for the starting node, so the node that is
                        // already selected is not matched again.
                        if (currentSearchTreeNode.Text.ToUpper().Contains(searchText.ToUpper()) & hasSearch) {
                            crrentMatchNode = currentSearchTreeNode;
                            break;
                        }
                        crrentMatchNode = FindNextNode(currentSearchTreeNode, searchText);

                        nextSlibingsNode = currentSearchTreeNode.NextNode;
                        hasSearch = true;
                    } while (crrentMatchNode == null && nextSlibingsNode != null);

                    if (null != nextSlibingsNode || crrentMatchNode != null) {
                        break;
                    } else {
                        //父节点的后一个节点
                        TreeNode parentNextSlibingsNode = null;
                        TreeNode parentNode = currentSearchNode.Parent;
                        parentNextSlibingsNode = currentSearchNode.NextNode;
                        if (parentNextSlibingsNode == null && parentNode != null) {
                            parentNextSlibingsNode = GetParentNextSlibingsNode(parentNode, currentSearchNode, searchText);
                        }
                        if (null == parentNextSlibingsNode)//如果还找不到除了第一个点，其他的点都搜过了，这时候回归到第一个点，注意，这里的搜索对象是NodeCollection
                        {
                            if (wrapped) break;
                            wrapped = true;
                            currentSearchNode = this.m_ModelRootNode[0];
                        } else if (this.treeView1.Nodes.Contains(parentNextSlibingsNode)) {
                            currentSearchNode = parentNextSlibingsNode;
                        } else {
                            currentSearchNode = parentNextSlibingsNode;
                            hasSearch = true;//说明还是原来那个位置，不能四号
                        }
                    }
                }
                if (null != crrentMatchNode) {
                    setTreeViewSelectedNode(crrentMatchNode);
                }
            }
        }

        /// <summary>
        /// Starts a search toward the next match.
        /// </summary>
        private void searchButton1_ClickDown(object sender, EventArgs e) {
            isUpOver = false;
            SearchDownClickFunc(sender, e);
        }

        /// <summary>
        /// Searches only the descendants of currentNode, loading unexpanded branches as needed.
        /// </summary>
        private TreeNode FindNextNode(TreeNode currentNode, string searchText) {
            return SearchTreeNodes(searchText, currentNode, ContainsNameTreeNodes);
        }
        /// <summary>
        /// Moves the selection to the previous match. A new text, or no selection, runs a fresh
        /// search and stops there.
        /// </summary>
        private void searchUpClickFunc(object sender, EventArgs e) {
            TreeNode currentSearchNode = treeView1.SelectedNode;
            string searchText = searchButton1.SearchText.ToUpper();
            if (searchText != currentSearchText || currentSearchNode == null) {
                btnSearch_Click(sender, e);
                return;
            }
            currentSearchText = searchText;
            TreeNode targetNode = FindPreviousMatchingNode(currentSearchNode, searchText);
            if (targetNode != null) {
                setTreeViewSelectedNode(targetNode);
            }
        }

        /// <summary>
        /// Walks backward in display order: for each earlier sibling, its last matching descendant
        /// comes first, then the sibling itself, then the siblings before it. After that the parent
        /// is tested, and the climb continues upward. If nothing comes before the start node, the
        /// last match in the whole tree is used, which wraps the search around.
        /// </summary>
        private TreeNode FindPreviousMatchingNode(TreeNode startNode, string searchText) {
            //如果搜索到当前节点的子节点就退出了，返回该节点，如果没有则给到父节点处理
            Func<TreeNode, TreeNode> findPrevOrParent = null;
            findPrevOrParent = node => {
                if (node == null) { return null; }
                // 如果需要加载子节点，先加载
                if (node.Nodes.Count == 1 && node.Nodes[0].Text == "Loading...") {
                    node.Expand();
                    node.Collapse();
                }
                if (node.Nodes.Count > 0) {
                    TreeNode childResult = FindLastMatchingChild(node, searchText);
                    if (childResult != null) return childResult;
                }
                if (node.Text.ToUpper().Contains(searchText)) {
                    return node;
                }
                TreeNode parentResult = findPrevOrParent(node.PrevNode);
                if (parentResult != null) return parentResult;
                return null;
            };

            TreeNode result = findPrevOrParent(startNode.PrevNode);

            while (result == null && startNode.Parent != null) {
                if (startNode.Parent.Text.ToUpper().Contains(searchText)) {
                    result = startNode.Parent;
                } else {
                    result = findPrevOrParent(startNode.Parent.PrevNode);
                }

                if (result == null) {
                    startNode = startNode.Parent;
                }
            }
            if (result == null) {
                result = this.GetLastSearchNode(searchText);
            }
            return result;
        }

        /// <summary>
        /// Children are visited in reverse order, and a child's own text is tested before its
        /// descendants. Placeholder children are not loaded here.
        /// </summary>
        private TreeNode FindLastMatchingChild(TreeNode parentNode, string searchText) {
            if (parentNode.Nodes.Count == 0) { return null; }

            for (int i = parentNode.Nodes.Count - 1; i >= 0; i--) {
                var child = parentNode.Nodes[i];
                if (child.Text.ToUpper().Contains(searchText)) return child;

                // 递归检查子节点的子节点
                if (child.Nodes.Count > 0) {
                    TreeNode recursiveResult = FindLastMatchingChild(child, searchText);
                    if (recursiveResult != null) return recursiveResult;
                }
            }
            return null;
        }

        /// <summary>
        /// Reverse depth-first search: for each node from the last one, its descendants are
        /// searched before the node itself, which gives the last match in display order.
        /// Placeholder branches are loaded first.
        /// </summary>
        private TreeNode GetLastSearchNode(string searchText) {
            TreeNode lastMatch = null;
            bool found = false;

            // 递归搜索方法
            void SearchNodes(TreeNodeCollection nodes) {
                // 倒序遍历
                for (int i = nodes.Count - 1; i >= 0 && !found; i--) {
                    var node = nodes[i];
                    // 如果需要加载子节点，先加载
                    if (node.Nodes.Count == 1 && node.Nodes[0].Text == "Loading...") {
                        node.Expand();
                        node.Collapse();
                    }

                    // 递归子节点
                    if (node.Nodes.Count > 0) {
                        SearchNodes(node.Nodes);
                    }

                    // 匹配当前节点
                    if (!found && node.Text.ToUpper().Contains(searchText.ToUpper())) {
                        lastMatch = node;
                        found = true;
                        return;
                    }
                }
            }

            SearchNodes(this.treeView1.Nodes);
            return lastMatch;
        }

        // 辅助方法：递归搜索节点
        private TreeNode SearchNodes(TreeNodeCollection nodes, string text) {
            foreach (TreeNode node in nodes) {
                if (node.Text.Contains(text)) {
                    return node;
                }

                if (node.Nodes.Count > 0) {
                    TreeNode found = SearchNodes(node.Nodes, text);
                    if (found != null) {
                        return found;
                    }
                }
            }
            return null;
        }

        private void searchButton1_ClickUp(object sender, EventArgs e) {
            isDownOver = false;
            searchUpClickFunc(sender, e);
        }

        /// <summary>
        /// An empty search text is ignored.
        /// </summary>
        private void searchButton1_ClickSearch(object sender, EventArgs e) {
            if (searchButton1.SearchText != "") {
                btnSearch_Click(sender, e);
            }
        }

        private void pushButton_search_Click(object sender, EventArgs e) {
            btnSearch_Click(sender, e);
        }

        /// <summary>
        /// Offers every saved rule except the custom entry for deletion. Each checked name is
        /// removed from the combo box and from the saved rules, and the last-used rule falls back
        /// to the custom entry. The file is rewritten even when the dialog is cancelled.
        /// </summary>
        private void pushButton_deleteRule_Click_1(object sender, EventArgs e) {
            List<string> currentComboxTexts = new List<string>();
            foreach (var item in this.comboBox_rules.Items) {
                currentComboxTexts.Add(item.ToString());
            }
            currentComboxTexts.Remove(Program.GetString("N174", "自定义"));
            frmDeleteRule FDeleteRule = new frmDeleteRule(currentComboxTexts, "title", "label");
            if (FDeleteRule.ShowDialog() == DialogResult.OK) {
                foreach (string item in FDeleteRule.CheckedText) {
                    if (this.comboBox_rules.Items.Contains(item)) {
                        this.comboBox_rules.Items.Remove(item);
                        this.rootObject.ControlsDatas = this.rootObject.ControlsDatas.Where(controlData => controlData.ruleName != item).ToList();
                        this.rootObject.SelectedRuleName = Program.GetString("N174", "自定义");
                    }
                }
            }
            if (comboBox_rules.Text == string.Empty) {
                this.comboBox_rules.SelectedIndex = comboBox_rules.Items.IndexOf(Program.GetString("N174", "自定义"));
            }
            // 需要将内容写入文件
            this.SaveRootRuleToFile();
        }

        /// <summary>
        /// Owner-drawn items: black text, left-aligned, with a 4-pixel left margin inside the item
        /// bounds.
        /// </summary>
        private void comboBox_rules_DrawItem_1(object sender, DrawItemEventArgs e) {
            e.DrawBackground();
            if (e.Index >= 0) {
                string text = this.comboBox_rules.Items[e.Index].ToString(); // 获取文本

                using (StringFormat sf = new StringFormat()) {
                    sf.Alignment = StringAlignment.Near; // 文本左对齐

                    Rectangle rect = e.Bounds;
                    rect.X += 4; // 左侧留白
                    rect.Width -= 4; // 保留给文本宽度

                    e.Graphics.DrawString(text, e.Font, Brushes.Black, rect, sf);
                }
            }
            e.DrawFocusRectangle();
        }

        private void searchButton1_Paint(object sender, PaintEventArgs e) {
        }

        private void tableLayoutPanel_searchButton_container_CellPaint(object sender, TableLayoutCellPaintEventArgs e) {

        }
        /// <summary>
        /// Draws a 1-pixel border around cell (0,0).
        /// </summary>
        private void tableLayoutPanel1_CellPaint(object sender, TableLayoutCellPaintEventArgs e) {
            var BORDER_COLOR = System.Drawing.ColorTranslator.FromHtml("#D9D9D9");
            if (e.Row == 0 && e.Column == 0)//第三行第一列
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds, BORDER_COLOR, 1, ButtonBorderStyle.Solid,//左边
                    BORDER_COLOR, 1, ButtonBorderStyle.Solid,//上边
                    BORDER_COLOR, 1, ButtonBorderStyle.Solid,//右边
                    BORDER_COLOR, 1, ButtonBorderStyle.Solid);//底边
            }
        }

        /// <summary>
        /// The top cell is drawn without a bottom edge and the cell below with all four, so the two
        /// share one dividing line.
        /// </summary>
        private void tableLayoutPanel_splitProperty_CellPaint(object sender, TableLayoutCellPaintEventArgs e) {
            var BORDER_COLOR = System.Drawing.ColorTranslator.FromHtml("#D9D9D9");
            if (e.Row == 0 && e.Column == 0)//第三行第一列
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds, BORDER_COLOR, 1, ButtonBorderStyle.Solid,//左边
                    BORDER_COLOR, 1, ButtonBorderStyle.Solid,//上边
                    BORDER_COLOR, 1, ButtonBorderStyle.Solid,//右边
                    BORDER_COLOR, 0, ButtonBorderStyle.Solid);//底边
            }
            if (e.Row == 1 && e.Column == 0)//第四行第一列
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds, BORDER_COLOR, 1, ButtonBorderStyle.Solid,//左边
                    BORDER_COLOR, 1, ButtonBorderStyle.Solid,//上边
                    BORDER_COLOR, 1, ButtonBorderStyle.Solid,//右边
                    BORDER_COLOR, 1, ButtonBorderStyle.Solid);//底边
            }
        }

        /// <summary>
        /// The top cell has no bottom edge and the cell below no top edge, so the two cells look
        /// like one framed area.
        /// </summary>
        private void tableLayoutPanel1_CellPaint_1(object sender, TableLayoutCellPaintEventArgs e) {
            var BORDER_COLOR = System.Drawing.ColorTranslator.FromHtml("#D9D9D9");
            if (e.Row == 0 && e.Column == 0)//第三行第一列
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds, BORDER_COLOR, 1, ButtonBorderStyle.Solid,//左边
                    BORDER_COLOR, 1, ButtonBorderStyle.Solid,//上边
                    BORDER_COLOR, 1, ButtonBorderStyle.Solid,//右边
                    BORDER_COLOR, 0, ButtonBorderStyle.Solid);//底边
            }
            if (e.Row == 1 && e.Column == 0)//第四行第一列
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds, BORDER_COLOR, 1, ButtonBorderStyle.Solid,//左边
                    BORDER_COLOR, 0, ButtonBorderStyle.Solid,//上边
                    BORDER_COLOR, 1, ButtonBorderStyle.Solid,//右边
                    BORDER_COLOR, 1, ButtonBorderStyle.Solid);//底边
            }
        }

        /// <summary>
        /// Enter with a non-empty search text runs a search.
        /// </summary>
        private void searchButton1_KeyDown(object sender, EventArgs e) {
            if (((SOLRIFEN.Common.SearchButton)sender).currentKeys == Keys.Return) {
                if (this.searchButton1.SearchText != "") {
                    this.btnSearch_Click(sender, e);
                }
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_group;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_search;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_funcButton;
        private SOLRIFEN.Progress.pushButton pushButton_loadData;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_splitProperty;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_splitButtonGroup;
        private SOLRIFEN.Progress.pushButton pushButton1;
        private System.Windows.Forms.Panel panel_splitControlGroup;
        private SOLRIFEN.Progress.pushButton pushButton_cancle;
        private SOLRIFEN.Progress.pushButton pushButton_search;
        private CustomComboBox comboBox_rules;
        private SOLRIFEN.Progress.pushButton pushButton_splitConfigSave;
        private SOLRIFEN.Progress.pushButton pushButton_splitConfigInport;
        private SOLRIFEN.Progress.pushButton pushButton_splitConfigExport;
        private SOLRIFEN.Progress.pushButton pushButton_deleteRule;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_searchButton_container;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private SOLRIFEN.Common.SearchButton searchButton1;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout of tableLayoutPanel_group: the search bar in row 0, the check-box tree
        /// in row 1, the split-rule panel in row 2 and the action buttons in row 3. It also wires
        /// the tree, search, combo box and button handlers defined above.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoadData));
            this.tableLayoutPanel_group = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_search = new System.Windows.Forms.TableLayoutPanel();
            this.pushButton_search = new SOLRIFEN.Progress.pushButton();
            this.tableLayoutPanel_searchButton_container = new System.Windows.Forms.TableLayoutPanel();
            this.searchButton1 = new SOLRIFEN.Common.SearchButton();
            this.tableLayoutPanel_funcButton = new System.Windows.Forms.TableLayoutPanel();
            this.pushButton_loadData = new SOLRIFEN.Progress.pushButton();
            this.pushButton_cancle = new SOLRIFEN.Progress.pushButton();
            this.tableLayoutPanel_splitProperty = new System.Windows.Forms.TableLayoutPanel();
            this.panel_splitControlGroup = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_splitButtonGroup = new System.Windows.Forms.TableLayoutPanel();
            this.pushButton1 = new SOLRIFEN.Progress.pushButton();
            this.comboBox_rules = new CustomComboBox();
            this.pushButton_splitConfigSave = new SOLRIFEN.Progress.pushButton();
            this.pushButton_splitConfigInport = new SOLRIFEN.Progress.pushButton();
            this.pushButton_splitConfigExport = new SOLRIFEN.Progress.pushButton();
            this.pushButton_deleteRule = new SOLRIFEN.Progress.pushButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.tableLayoutPanel_group.SuspendLayout();
            this.tableLayoutPanel_search.SuspendLayout();
            this.tableLayoutPanel_searchButton_container.SuspendLayout();
            this.tableLayoutPanel_funcButton.SuspendLayout();
            this.tableLayoutPanel_splitProperty.SuspendLayout();
            this.tableLayoutPanel_splitButtonGroup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_group
            // 
            resources.ApplyResources(this.tableLayoutPanel_group, "tableLayoutPanel_group");
            this.tableLayoutPanel_group.Controls.Add(this.tableLayoutPanel_search, 0, 0);
            this.tableLayoutPanel_group.Controls.Add(this.tableLayoutPanel_funcButton, 0, 3);
            this.tableLayoutPanel_group.Controls.Add(this.tableLayoutPanel_splitProperty, 0, 2);
            this.tableLayoutPanel_group.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanel_group.Name = "tableLayoutPanel_group";
            // 
            // tableLayoutPanel_search
            // 
            resources.ApplyResources(this.tableLayoutPanel_search, "tableLayoutPanel_search");
            this.tableLayoutPanel_search.Controls.Add(this.pushButton_search, 2, 0);
            this.tableLayoutPanel_search.Controls.Add(this.tableLayoutPanel_searchButton_container, 0, 0);
            this.tableLayoutPanel_search.Name = "tableLayoutPanel_search";
            // 
            // pushButton_search
            // 
            this.pushButton_search.BackColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.pushButton_search.BkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_search.Border = new System.Windows.Forms.Padding(1);
            this.pushButton_search.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.pushButton_search.ButtonText = "检索";
            this.pushButton_search.Disabled = false;
            this.pushButton_search.Enabled1 = true;
            resources.ApplyResources(this.pushButton_search, "pushButton_search");
            this.pushButton_search.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pushButton_search.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_search.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_search.HoveredImage = null;
            this.pushButton_search.LabelChecked = true;
            this.pushButton_search.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.pushButton_search.LabelUnChecked = false;
            this.pushButton_search.Name = "pushButton_search";
            this.pushButton_search.NormalImage = null;
            this.pushButton_search.Padding_Padding = new System.Windows.Forms.Padding(0, 3, 0, 2);
            this.pushButton_search.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_search.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_search.PressedImage = null;
            this.pushButton_search.Type = SOLRIFEN.Progress.pushButton.ButtonType.MainButton;
            this.pushButton_search.Click += new System.EventHandler(this.pushButton_search_Click);
            // 
            // tableLayoutPanel_searchButton_container
            // 
            resources.ApplyResources(this.tableLayoutPanel_searchButton_container, "tableLayoutPanel_searchButton_container");
            this.tableLayoutPanel_searchButton_container.Controls.Add(this.searchButton1, 0, 0);
            this.tableLayoutPanel_searchButton_container.Name = "tableLayoutPanel_searchButton_container";
            this.tableLayoutPanel_searchButton_container.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanel_searchButton_container_CellPaint);
            // 
            // searchButton1
            // 
            this.searchButton1.BackColor = System.Drawing.Color.White;
            this.searchButton1.BackGroundText = "检索";
            resources.ApplyResources(this.searchButton1, "searchButton1");
            this.searchButton1.Name = "searchButton1";
            this.searchButton1.ClickUp += new System.EventHandler(this.searchButton1_ClickUp);
            this.searchButton1.ClickDown += new System.EventHandler(this.searchButton1_ClickDown);
            this.searchButton1.ClickSearch += new System.EventHandler(this.searchButton1_ClickSearch);
            this.searchButton1.TextBoxKeyDown += new System.EventHandler(this.searchButton1_KeyDown);
            // 
            // tableLayoutPanel_funcButton
            // 
            resources.ApplyResources(this.tableLayoutPanel_funcButton, "tableLayoutPanel_funcButton");
            this.tableLayoutPanel_funcButton.Controls.Add(this.pushButton_loadData, 3, 0);
            this.tableLayoutPanel_funcButton.Controls.Add(this.pushButton_cancle, 1, 0);
            this.tableLayoutPanel_funcButton.Name = "tableLayoutPanel_funcButton";
            // 
            // pushButton_loadData
            // 
            this.pushButton_loadData.BackColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.pushButton_loadData.BkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_loadData.Border = new System.Windows.Forms.Padding(1);
            this.pushButton_loadData.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.pushButton_loadData.ButtonText = "数据加载";
            this.pushButton_loadData.Disabled = false;
            resources.ApplyResources(this.pushButton_loadData, "pushButton_loadData");
            this.pushButton_loadData.Enabled1 = true;
            this.pushButton_loadData.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pushButton_loadData.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_loadData.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_loadData.HoveredImage = null;
            this.pushButton_loadData.LabelChecked = false;
            this.pushButton_loadData.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.pushButton_loadData.LabelUnChecked = true;
            this.pushButton_loadData.Name = "pushButton_loadData";
            this.pushButton_loadData.NormalImage = null;
            this.pushButton_loadData.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pushButton_loadData.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_loadData.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_loadData.PressedImage = null;
            this.pushButton_loadData.Type = SOLRIFEN.Progress.pushButton.ButtonType.MainButton;
            this.pushButton_loadData.Click += new System.EventHandler(this.pushButton_loadData_Click);
            // 
            // pushButton_cancle
            // 
            this.pushButton_cancle.BackColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.pushButton_cancle.BkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_cancle.Border = new System.Windows.Forms.Padding(1);
            this.pushButton_cancle.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.pushButton_cancle.ButtonText = "取消";
            this.pushButton_cancle.Disabled = false;
            resources.ApplyResources(this.pushButton_cancle, "pushButton_cancle");
            this.pushButton_cancle.Enabled1 = true;
            this.pushButton_cancle.ForeColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.pushButton_cancle.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_cancle.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_cancle.HoveredImage = null;
            this.pushButton_cancle.LabelChecked = false;
            this.pushButton_cancle.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.pushButton_cancle.LabelUnChecked = true;
            this.pushButton_cancle.Name = "pushButton_cancle";
            this.pushButton_cancle.NormalImage = null;
            this.pushButton_cancle.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pushButton_cancle.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_cancle.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_cancle.PressedImage = null;
            this.pushButton_cancle.Type = SOLRIFEN.Progress.pushButton.ButtonType.SubButton;
            this.pushButton_cancle.Click += new System.EventHandler(this.pushButton_cancle_Click);
            // 
            // tableLayoutPanel_splitProperty
            // 
            resources.ApplyResources(this.tableLayoutPanel_splitProperty, "tableLayoutPanel_splitProperty");
            this.tableLayoutPanel_splitProperty.Controls.Add(this.panel_splitControlGroup, 0, 1);
            this.tableLayoutPanel_splitProperty.Controls.Add(this.tableLayoutPanel_splitButtonGroup, 0, 0);
            this.tableLayoutPanel_splitProperty.Name = "tableLayoutPanel_splitProperty";
            this.tableLayoutPanel_splitProperty.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanel_splitProperty_CellPaint);
            // 
            // panel_splitControlGroup
            // 
            resources.ApplyResources(this.panel_splitControlGroup, "panel_splitControlGroup");
            this.panel_splitControlGroup.Name = "panel_splitControlGroup";
            // 
            // tableLayoutPanel_splitButtonGroup
            // 
            resources.ApplyResources(this.tableLayoutPanel_splitButtonGroup, "tableLayoutPanel_splitButtonGroup");
            this.tableLayoutPanel_splitButtonGroup.Controls.Add(this.pushButton1, 1, 0);
            this.tableLayoutPanel_splitButtonGroup.Controls.Add(this.comboBox_rules, 2, 0);
            this.tableLayoutPanel_splitButtonGroup.Controls.Add(this.pushButton_splitConfigSave, 4, 0);
            this.tableLayoutPanel_splitButtonGroup.Controls.Add(this.pushButton_splitConfigInport, 6, 0);
            this.tableLayoutPanel_splitButtonGroup.Controls.Add(this.pushButton_splitConfigExport, 8, 0);
            this.tableLayoutPanel_splitButtonGroup.Controls.Add(this.pushButton_deleteRule, 10, 0);
            this.tableLayoutPanel_splitButtonGroup.Name = "tableLayoutPanel_splitButtonGroup";
            // 
            // pushButton1
            // 
            this.pushButton1.BackColor = System.Drawing.Color.White;
            this.pushButton1.BkColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.pushButton1.Border = new System.Windows.Forms.Padding(0);
            this.pushButton1.BorderColor = System.Drawing.Color.White;
            this.pushButton1.ButtonText = "分隔符";
            this.pushButton1.Disabled = false;
            resources.ApplyResources(this.pushButton1, "pushButton1");
            this.pushButton1.Enabled1 = true;
            this.pushButton1.ForeColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.pushButton1.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton1.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton1.HoveredImage = null;
            this.pushButton1.LabelChecked = false;
            this.pushButton1.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.pushButton1.LabelUnChecked = true;
            this.pushButton1.Name = "pushButton1";
            this.pushButton1.NormalImage = null;
            this.pushButton1.Padding_Padding = new System.Windows.Forms.Padding(0);
            this.pushButton1.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton1.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton1.PressedImage = null;
            this.pushButton1.Type = SOLRIFEN.Progress.pushButton.ButtonType.LabelText;
            // 
            // comboBox_rules
            // 
            this.comboBox_rules.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.comboBox_rules, "comboBox_rules");
            this.comboBox_rules.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_rules.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_rules.FormattingEnabled = true;
            this.comboBox_rules.Name = "comboBox_rules";
            this.comboBox_rules.SelectedIndexChanged += new System.EventHandler(this.comboBox_rules_SelectedIndexChanged);
            // 
            // pushButton_splitConfigSave
            // 
            this.pushButton_splitConfigSave.BackColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.pushButton_splitConfigSave.BkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigSave.Border = new System.Windows.Forms.Padding(1);
            this.pushButton_splitConfigSave.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.pushButton_splitConfigSave.ButtonText = "保存";
            this.pushButton_splitConfigSave.Disabled = false;
            resources.ApplyResources(this.pushButton_splitConfigSave, "pushButton_splitConfigSave");
            this.pushButton_splitConfigSave.Enabled1 = true;
            this.pushButton_splitConfigSave.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pushButton_splitConfigSave.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigSave.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigSave.HoveredImage = null;
            this.pushButton_splitConfigSave.LabelChecked = false;
            this.pushButton_splitConfigSave.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.pushButton_splitConfigSave.LabelUnChecked = true;
            this.pushButton_splitConfigSave.Name = "pushButton_splitConfigSave";
            this.pushButton_splitConfigSave.NormalImage = null;
            this.pushButton_splitConfigSave.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pushButton_splitConfigSave.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigSave.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigSave.PressedImage = null;
            this.pushButton_splitConfigSave.Type = SOLRIFEN.Progress.pushButton.ButtonType.MainButton;
            this.pushButton_splitConfigSave.Click += new System.EventHandler(this.pushButton_splitConfigSave_Click);
            // 
            // pushButton_splitConfigInport
            // 
            this.pushButton_splitConfigInport.BackColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.pushButton_splitConfigInport.BkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigInport.Border = new System.Windows.Forms.Padding(1);
            this.pushButton_splitConfigInport.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.pushButton_splitConfigInport.ButtonText = "导入";
            this.pushButton_splitConfigInport.Disabled = false;
            resources.ApplyResources(this.pushButton_splitConfigInport, "pushButton_splitConfigInport");
            this.pushButton_splitConfigInport.Enabled1 = true;
            this.pushButton_splitConfigInport.ForeColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.pushButton_splitConfigInport.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigInport.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigInport.HoveredImage = null;
            this.pushButton_splitConfigInport.LabelChecked = false;
            this.pushButton_splitConfigInport.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.pushButton_splitConfigInport.LabelUnChecked = true;
            this.pushButton_splitConfigInport.Name = "pushButton_splitConfigInport";
            this.pushButton_splitConfigInport.NormalImage = null;
            this.pushButton_splitConfigInport.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pushButton_splitConfigInport.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigInport.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigInport.PressedImage = null;
            this.pushButton_splitConfigInport.Type = SOLRIFEN.Progress.pushButton.ButtonType.SubButton;
            this.pushButton_splitConfigInport.Click += new System.EventHandler(this.pushButton_splitConfigInport_Click);
            // 
            // pushButton_splitConfigExport
            // 
            this.pushButton_splitConfigExport.BackColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.pushButton_splitConfigExport.BkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigExport.Border = new System.Windows.Forms.Padding(1);
            this.pushButton_splitConfigExport.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.pushButton_splitConfigExport.ButtonText = "导出";
            this.pushButton_splitConfigExport.Disabled = false;
            resources.ApplyResources(this.pushButton_splitConfigExport, "pushButton_splitConfigExport");
            this.pushButton_splitConfigExport.Enabled1 = true;
            this.pushButton_splitConfigExport.ForeColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.pushButton_splitConfigExport.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigExport.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigExport.HoveredImage = null;
            this.pushButton_splitConfigExport.LabelChecked = false;
            this.pushButton_splitConfigExport.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.pushButton_splitConfigExport.LabelUnChecked = true;
            this.pushButton_splitConfigExport.Name = "pushButton_splitConfigExport";
            this.pushButton_splitConfigExport.NormalImage = null;
            this.pushButton_splitConfigExport.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pushButton_splitConfigExport.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigExport.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_splitConfigExport.PressedImage = null;
            this.pushButton_splitConfigExport.Type = SOLRIFEN.Progress.pushButton.ButtonType.SubButton;
            this.pushButton_splitConfigExport.Click += new System.EventHandler(this.pushButton_splitConfigExport_Click);
            // 
            // pushButton_deleteRule
            // 
            this.pushButton_deleteRule.BackColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.pushButton_deleteRule.BkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_deleteRule.Border = new System.Windows.Forms.Padding(1);
            this.pushButton_deleteRule.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.pushButton_deleteRule.ButtonText = "删除";
            this.pushButton_deleteRule.Disabled = false;
            resources.ApplyResources(this.pushButton_deleteRule, "pushButton_deleteRule");
            this.pushButton_deleteRule.Enabled1 = true;
            this.pushButton_deleteRule.ForeColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.pushButton_deleteRule.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_deleteRule.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_deleteRule.HoveredImage = null;
            this.pushButton_deleteRule.LabelChecked = false;
            this.pushButton_deleteRule.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.pushButton_deleteRule.LabelUnChecked = true;
            this.pushButton_deleteRule.Name = "pushButton_deleteRule";
            this.pushButton_deleteRule.NormalImage = null;
            this.pushButton_deleteRule.Padding_Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pushButton_deleteRule.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_deleteRule.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.pushButton_deleteRule.PressedImage = null;
            this.pushButton_deleteRule.Type = SOLRIFEN.Progress.pushButton.ButtonType.SubButton;
            this.pushButton_deleteRule.Click += new System.EventHandler(this.pushButton_deleteRule_Click_1);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.treeView1, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanel1_CellPaint_1);
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.CheckBoxes = true;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterExpand);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // frmLoadData
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel_group);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmLoadData";
            this.Activated += new System.EventHandler(this.frmLoadData_Activated);
            this.Load += new System.EventHandler(this.frmLoadData_Load);
            this.tableLayoutPanel_group.ResumeLayout(false);
            this.tableLayoutPanel_search.ResumeLayout(false);
            this.tableLayoutPanel_searchButton_container.ResumeLayout(false);
            this.tableLayoutPanel_funcButton.ResumeLayout(false);
            this.tableLayoutPanel_splitProperty.ResumeLayout(false);
            this.tableLayoutPanel_splitButtonGroup.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
