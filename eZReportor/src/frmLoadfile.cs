/*
 * Lets the user pick one model file (WLKX, WLK or MSV) and loads it on a background thread while a
 * modal progress window shows status and offers cancellation. btnLoadFile_Click builds a
 * LoadAttemptContext that keeps all results of one attempt apart from the current state.
 * LoadModelInBackground loads each model into a scene handle, parses the scenes into a tree, and
 * normalizes the property names into database column names through NormalizePropertyFields and its
 * helpers. Only when every step succeeds does CommitLoadAttempt publish the new handles, fields
 * and mappings to this form and to frmLoadData, and then destroy the previous scenes. On failure
 * or cancellation the attempt's scenes are destroyed and the previous state stays in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using SOLRIFEN.Common;
using SOLRIFEN.Progress;
using System.Threading;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace eZReportor
{
    public class frmLoadFile : Form
    {
        /// <summary>
        /// Set to true only by CommitLoadAttempt and never reset in this class, so it records that
        /// at least one load has been committed.
        /// </summary>
        public static bool loadFileResult = false;
        /// <summary>
        /// Handle of the open progress window. The background thread sends its progress text and
        /// end message to it, and it is set back to zero when the progress form is disposed.
        /// </summary>
        private IntPtr ProgressWindowHandle = IntPtr.Zero;
        frmProgressBar FpbCur;
        public static List<string> nodeList;
        /// <summary>
        /// Committed same-name mappings, with keys compared ordinally. CommitLoadAttempt replaces
        /// the whole dictionary rather than editing it.
        /// </summary>
        private Dictionary<string, List<KeyValuePair<string, string>>> sameNameCorrespondence = new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.Ordinal);
        public List<string> PropertyList
        {
            get { return propertyList; }
            // A null assignment is stored as an empty list, so readers never see null.
            set { propertyList = value ?? new List<string>(); }
        }
        public Dictionary<string, List<KeyValuePair<string, string>>> SameNameCorrspondence
        {
            get { return sameNameCorrespondence; }
            set
            {
                // As with the other setters, null becomes an empty ordinal dictionary.
                sameNameCorrespondence = value ?? new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.Ordinal);
            }
        }
        /// <summary>
        /// Sorted, normalized column names from the last committed load.
        /// </summary>
        private List<string> propertyList = new List<string>();
        /// <summary>
        /// Replaced by the parsed tree of each committed attempt.
        /// </summary>
        private MulitTree mulitTree = new MulitTree();
        /// <summary>
        /// Scene handles owned by the last committed load. They are destroyed when a later load
        /// commits.
        /// </summary>
        private List<IntPtr> currentWlkxModelHandler = new List<IntPtr>();
        /// <summary>
        /// 当前 wlkx 模型句柄列表。
        /// </summary>
        public List<IntPtr> WlkxModelHandler
        {
            get { return currentWlkxModelHandler; }
            // Null becomes an empty list. The handles in the replaced list are not destroyed by
            // this setter.
            set { currentWlkxModelHandler = value ?? new List<IntPtr>(); }
        }
        /// <summary>
        /// Files to load. Browsing replaces the list with the single chosen file, and a load works
        /// on a copy of it.
        /// </summary>
        public List<ModelLoadItem> ModelList = new List<ModelLoadItem>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtWlkxDir;
        private SOLRIFEN.Progress.pushButton btnFileDir;
        private SOLRIFEN.Progress.pushButton btnLoadFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private SOLRIFEN.Progress.pushButton labelFile;

        public frmLoadFile()
        {
            InitializeComponent();
            // Button captions are set after InitializeComponent so that they replace the
            // designer's fixed texts.
            languageLoaclization();
        }

        private void languageLoaclization()
        {
            this.labelFile.ButtonText = Program.GetString("N221", "文件路径：");
            this.btnFileDir.ButtonText = Program.GetString("N222", "浏览");
            this.btnLoadFile.ButtonText = Program.GetString("N223", "加载");
        }

        public void btnClickLoadFile()
        {
            // Runs the same load path as a click on the load button, with a null sender.
            btnLoadFile_Click(null, EventArgs.Empty);
        }

        private void btnSelectWlkxFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofdBrowerFile = new OpenFileDialog())
            {
                ofdBrowerFile.Multiselect = false;
                ofdBrowerFile.Title = Program.GetString("N124", "请选择模型文件");
                // Patterns match case-sensitively on some file systems, so each names both cases.
                ofdBrowerFile.Filter = "(*.WLKX)|*.WLKX;*.wlkx|(*.WLK)|*.WLK;*.wlk|(*.MSV)|*.MSV;*.msv";
                if (ofdBrowerFile.ShowDialog() == DialogResult.OK)
                {
                    txtWlkxDir.Text = ofdBrowerFile.FileName;
                    ModelList.Clear();
                    // The type comes from the extension. GetModelFileType throws
                    // InvalidDataException for any extension other than the three accepted ones.
                    ModelList.Add(new ModelLoadItem(ofdBrowerFile.FileName, GetModelFileType(ofdBrowerFile.FileName)));
                }
            }
        }

        private void btnLoadFile_Click(object sender, EventArgs e)
        {
            // Nothing has been selected, so the user is told and no thread or progress window is
            // created.
            if (ModelList == null || ModelList.Count == 0)
            {
                var emptyPathMessage = Program.GetString("N117", "请先选择文件");
                Program.AppendToLog(emptyPathMessage);
                Program.MessageBoxShow(emptyPathMessage, CMessageBox.MessageType.Critical);
                return;
            }

            LoadAttemptContext context = null;
            Thread loadThread = null;
            EventHandler cancelRequested = null;
            try
            {
                Program.AppendToLog(Program.GetString("N138", "开始加载文件"));
                // The context takes a copy of ModelList, so changes to the list during the load do
                // not affect this attempt. The database name is built from the first model's path.
                context = new LoadAttemptContext(new List<ModelLoadItem>(ModelList), CreateDatabaseName(ModelList[0].Path));
                frmMain.UpdateStatusBar(Program.GetString("N114", "正在加载文件"));
                Program.AppendToLog(Program.GetString("N114", "正在加载文件"));
                FpbCur = new frmProgressBar();
                FpbCur.UseCooperativeCancellation = true;
                // 将进度条界面中原来的关闭按钮文案改为取消
                FpbCur.SetCloseButtonText(Program.GetString("N091", "取消"));
                FpbCur.SetProgressMessageBoxTexts(Program.GetString("N133", "提示信息"), Program.GetString("N197", "确定"), Program.GetString("N091", "取消"));
                FpbCur.QuickButtonMessage = Program.GetString("N231", "是否取消加载项目？");
                // Runs when the progress form raises CancellationRequested. It only signals the
                // token and updates the text; the background thread stops at its next cancellation
                // check, not in the middle of a native load call.
                cancelRequested = (progressSender, progressArgs) =>
                {
                    Program.AppendToLog("用户请求取消文件加载");
                    context.Cancellation.Cancel();
                    WinApi.sendStateMessage(ProgressWindowHandle, (int)WinApi.WndMsg.WM_UPDATE_MSGTEXT, Program.GetString("N233", "正在取消文件加载……"), 0);
                };
                FpbCur.CancellationRequested += cancelRequested;
                // Reading Handle creates the progress window's handle if it does not exist yet, so
                // messages can be sent to it before ShowDialog.
                ProgressWindowHandle = FpbCur.Handle;
                loadThread = new Thread(() => LoadModelInBackground(context));
                loadThread.IsBackground = true;
                // The thread is stored in the progress form's g_ThrProgess; this method does not
                // call Start on it.
                FpbCur.g_ThrProgess = loadThread;
                WinApi.sendStateMessage(ProgressWindowHandle, (int)WinApi.WndMsg.WM_START_PROGRESS, String.Empty, 1);
                // Blocks the UI thread until the progress window closes. Join then waits for the
                // background work to finish before the context flags are read.
                FpbCur.ShowDialog();
                loadThread.Join();

                // The outcomes are checked in this order: committed, cancelled, failed. An attempt
                // with none of the three set reports nothing.
                if (context.WasCommitted)
                {
                    frmMain.UpdateStatusBar(Program.GetString("N116", "加载文件成功"));
                    Program.AppendToLog(Program.GetString("N116", "加载文件成功"));
                    if (frmLoadData.isNewFile)
                    {
                        Program.myFrmMain.ActiveLoadData();
                    }
                }
                else if (context.WasCancelled)
                {
                    var cancelMessage = Program.GetString("N234", "文件加载已取消。");
                    frmMain.UpdateStatusBar(cancelMessage);
                    Program.AppendToLog(cancelMessage);
                    // For a direct load started from outside, a cancelled or failed load ends the
                    // application instead of leaving an empty window.
                    if (Program.isDirectLoad)
                    {
                        Application.Exit();
                    }
                }
                else if (context.Failure != null)
                {
                    Program.AppendToLog("文件加载失败: " + context.Failure?.ToString());
                    frmMain.UpdateStatusBar(Program.GetString("N115", "文件加载中断，请重新加载文件。"));
                    Program.MessageBoxShow(context.Failure.Message, CMessageBox.MessageType.Critical);
                    if (Program.isDirectLoad)
                    {
                        Application.Exit();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.AppendToLog("启动文件加载失败: " + ex);
                Program.MessageBoxShow(ex.Message, CMessageBox.MessageType.Critical);
                if (Program.isDirectLoad)
                {
                    Application.Exit();
                }
            }
            finally
            {
                // If an exception left the thread running, it is cancelled and joined before the
                // context is disposed, so the worker never uses a disposed token source.
                if (context != null && loadThread != null && loadThread.IsAlive)
                {
                    context.Cancellation.Cancel();
                    loadThread.Join();
                }
                if (FpbCur != null && cancelRequested != null)
                {
                    // Unsubscribing before Dispose keeps the handler, which captures this
                    // attempt's context, from outliving the attempt.
                    FpbCur.CancellationRequested -= cancelRequested;
                }
                if (FpbCur != null)
                {
                    FpbCur.Dispose();
                    FpbCur = null;
                    ProgressWindowHandle = IntPtr.Zero;
                }
                if (context != null)
                {
                    context.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs on the load thread. Each step either finishes with CommitLoadAttempt or ends in a
        /// catch that records cancellation or failure on the context for the UI thread to read
        /// after Join.
        /// </summary>
        private void LoadModelInBackground(LoadAttemptContext context)
        {
            try
            {
                var cancellationToken = context.Cancellation.Token;
                // The native library is initialized before any model is loaded.
                IntermediateFormat.IntermediateFormatAPI.If_Init();

                for (int i = 0; i < context.Models.Count; i++)
                {
                    // Checked before and after each model, so with three models a cancel during
                    // the second load stops before the third starts.
                    cancellationToken.ThrowIfCancellationRequested();
                    var modelItem = context.Models[i];
                    var modelPath = modelItem.Path;
                    var progressText = string.Format("{0}: {1} ({2}/{3})", Program.GetString("N114", "正在加载文件"), Path.GetFileName(modelPath), i + 1, context.Models.Count);
                    WinApi.sendStateMessage(ProgressWindowHandle, (int)WinApi.WndMsg.WM_UPDATE_MSGTEXT, progressText, 0);

                    // MSV files are loaded with a JSON parameter that sets IgnoreGeometry to true;
                    // the other types get no parameter.
                    string param = modelItem.Type == IntermediateFormat.ModelFileType.MSV ? "{\"IgnoreGeometry\":true}" : null;
                    IntPtr handle = IntermediateFormat.IntermediateFormatAPI.ModelLoad(modelPath, modelItem.Type, null, param);
                    if (handle == IntPtr.Zero)
                    {
                        // Throwing here sends control to the finally block, which destroys the
                        // scenes already loaded for this attempt.
                        throw new InvalidOperationException($"{Program.GetString("N115", "文件加载中断，请重新加载文件。")} {modelPath}");
                    }
                    // The handle is recorded before any further call on it, so a later exception
                    // still gets this scene destroyed.
                    context.AttemptHandles.Add(handle);
                    IntermediateFormat.IntermediateFormatAPI.If_RegenSceneGuid(handle, false);
                    cancellationToken.ThrowIfCancellationRequested();
                }

                // Reached only when Models is empty, because a zero handle throws above.
                if (context.AttemptHandles.Count == 0)
                {
                    throw new InvalidOperationException(Program.GetString("N235", "没有成功加载的模型文件。"));
                }
                WinApi.sendStateMessage(ProgressWindowHandle, (int)WinApi.WndMsg.WM_UPDATE_MSGTEXT, Program.GetString("N118", "正在导出wlkx文件树结构……"), 0);
                context.ParsedTree.ProgressWindowHandler = ProgressWindowHandle;
                // Parses every scene of the attempt into the context's own tree. The committed
                // tree is untouched until the commit.
                ModelParseResult parseResult = context.ParsedTree.Begin(context.AttemptHandles, cancellationToken);
                cancellationToken.ThrowIfCancellationRequested();
                // Parsed property names become database column names. The mapping from each
                // renamed original to its final name is kept for the same-name data.
                NormalizedPropertyResult normalizedProperties = NormalizePropertyFields(parseResult.PropertyFields);
                if (normalizedProperties.PropertyFields.Count == 0)
                {
                    // A model with no usable property fields is treated as a failed load.
                    throw new InvalidOperationException(Program.GetString("N123", "当前文件属性组个数为零") + Program.GetString("N131", "请重新选择文件"));
                }
                context.PropertyFields = normalizedProperties.PropertyFields;
                context.Correspondence = normalizedProperties.Correspondence;
                // Same-name pairs are rewritten to the final column names, so they agree with the
                // committed field list.
                context.SameNameCorrespondence = NormalizeSameNameCorrespondence(parseResult.SameNameCorrespondence, normalizedProperties.Correspondence);
                cancellationToken.ThrowIfCancellationRequested();
                // The last check before commit. Once CommitLoadAttempt runs, this attempt can no
                // longer be cancelled.
                CommitLoadAttempt(context);
            }
            catch (OperationCanceledException)
            {
                context.WasCancelled = true;
                Program.AppendToLog("文件加载已按用户请求取消");
            }
            catch (Exception ex)
            {
                context.Failure = ex;
                Program.AppendToLog("LoadModelInBackground failed: " + ex);
            }
            finally
            {
                // Only scenes of an attempt that did not commit are destroyed. After a commit,
                // AttemptHandles is already empty and the scenes belong to the form.
                if (!context.WasCommitted)
                {
                    DestroyScenes(context.AttemptHandles);
                    context.AttemptHandles.Clear();
                }
                // Sent on every path, including failure and cancellation, so the progress window
                // always gets the end message.
                WinApi.sendStateMessage(ProgressWindowHandle, (int)WinApi.WndMsg.WM_END_PROGRESS, string.Empty, 0);
            }
        }

        /// <summary>
        /// Publishes one attempt as the current state, on the load thread. Separate copies of the
        /// handles, fields and same-name mappings go to this form and to frmLoadData, so neither
        /// can change the other's lists.
        /// </summary>
        private void CommitLoadAttempt(LoadAttemptContext context)
        {
            List<IntPtr> previousHandles = currentWlkxModelHandler;
            List<IntPtr> committedHandles = new List<IntPtr>(context.AttemptHandles);
            List<IntPtr> dataModels = new List<IntPtr>(committedHandles);
            List<string> committedFields = new List<string>(context.PropertyFields);
            Dictionary<string, string> committedCorrespondence = new Dictionary<string, string>(context.Correspondence, StringComparer.Ordinal);
            Dictionary<string, List<KeyValuePair<string, string>>> committedSameName = CloneSameNameCorrespondence(context.SameNameCorrespondence);
            // A second clone, so frmLoadData and this form do not share list instances. The pairs
            // are KeyValuePair structs of strings, so copying a list copies its contents.
            Dictionary<string, List<KeyValuePair<string, string>>> dataSameName = CloneSameNameCorrespondence(committedSameName);

            Program.DBName = context.DatabaseName;
            currentWlkxModelHandler = committedHandles;
            frmLoadData.WlkxModelHandler = dataModels;
            propertyList = committedFields;
            this.sameNameCorrespondence = committedSameName;
            mulitTree = context.ParsedTree;
            frmLoadData.MyMultiTree = mulitTree;
            frmLoadData.Correspondence = committedCorrespondence;
            frmLoadData.SameNameCorrspondence = dataSameName;
            frmLoadData.WlkxPropertyKey = new List<string>(committedFields);
            frmLoadData.isNewFile = true;
            loadFileResult = true;

            // Marking the commit and clearing AttemptHandles stops the finally block in
            // LoadModelInBackground from destroying the scenes that are now current.
            context.WasCommitted = true;
            context.AttemptHandles.Clear();
            // Old scenes are destroyed last, after every reference has moved to the new handles,
            // so no published state points at a destroyed scene.
            DestroyScenes(previousHandles);
        }

        /// <summary>
        /// Destroys each distinct non-zero handle once. A failure is logged and the loop goes on
        /// with the remaining handles.
        /// </summary>
        private static void DestroyScenes(IEnumerable<IntPtr> handles)
        {
            if (handles == null)
            {
                return;
            }
            HashSet<IntPtr> destroyed = new HashSet<IntPtr>();
            foreach (IntPtr handle in handles)
            {
                // A handle listed twice, such as [h, h], is destroyed only once.
                if (handle == IntPtr.Zero || !destroyed.Add(handle))
                {
                    continue;
                }
                try
                {
                    IntermediateFormat.IntermediateFormatAPI.If_DestroyScene(handle);
                }
                catch (Exception ex)
                {
                    Program.AppendToLog(string.Format("If_DestroyScene({0}) failed: {1}", handle, ex));
                }
            }
        }

        /// <summary>
        /// Copies each list so that edits to one copy's lists do not reach the other copy. A null
        /// source gives an empty dictionary.
        /// </summary>
        private static Dictionary<string, List<KeyValuePair<string, string>>> CloneSameNameCorrespondence(Dictionary<string, List<KeyValuePair<string, string>>> source)
        {
            Dictionary<string, List<KeyValuePair<string, string>>> clone = new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.Ordinal);
            if (source == null)
            {
                return clone;
            }
            foreach (var item in source)
            {
                clone[item.Key] = new List<KeyValuePair<string, string>>(item.Value);
            }
            return clone;
        }

        /// <summary>
        /// Rewrites each pair's value through the rename map. The map holds only names that
        /// changed, so for ("X", "a b") with "a b" mapped to "a_b", the result is ("X", "a_b").
        /// </summary>
        private static Dictionary<string, List<KeyValuePair<string, string>>> NormalizeSameNameCorrespondence(Dictionary<string, List<KeyValuePair<string, string>>> source, Dictionary<string, string> correspondence)
        {
            Dictionary<string, List<KeyValuePair<string, string>>> normalized = new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.Ordinal);
            foreach (var item in source)
            {
                var mappings = new List<KeyValuePair<string, string>>();
                foreach (var pair in item.Value)
                {
                    string value;
                    // Each pair's value is translated to its final column name; values with no
                    // mapping are kept as they are.
                    if (!correspondence.TryGetValue(pair.Value, out value))
                    {
                        value = pair.Value;
                    }
                    mappings.Add(new KeyValuePair<string, string>(pair.Key, value));
                }
                normalized[item.Key] = mappings;
            }
            return normalized;
        }

        /// <summary>
        /// Matching ignores case, so "Model.WLKX" and "model.wlkx" both give WLKX.
        /// </summary>
        private static IntermediateFormat.ModelFileType GetModelFileType(string modelPath)
        {
            string extension = Path.GetExtension(modelPath);
            if (string.Equals(extension, ".wlkx", StringComparison.OrdinalIgnoreCase))
            {
                return IntermediateFormat.ModelFileType.WLKX;
            }
            if (string.Equals(extension, ".wlk", StringComparison.OrdinalIgnoreCase))
            {
                return IntermediateFormat.ModelFileType.WLK;
            }
            if (string.Equals(extension, ".msv", StringComparison.OrdinalIgnoreCase))
            {
                return IntermediateFormat.ModelFileType.MSV;
            }
            throw new InvalidDataException($"不支持的模型文件类型: {extension}。");
        }

        /// <summary>
        /// 创建本次加载专用的 SQLite 数据库名。
        /// </summary>
        private static string CreateDatabaseName(string modelPath)
        {
            // For "Tower.wlkx" at 14:03:05.123 the result is "Tower140305123.db". The millisecond
            // time of day makes the name differ between loads.
            string stem = Path.GetFileNameWithoutExtension(modelPath);
            if (string.IsNullOrWhiteSpace(stem))
            {
                // A path with no usable file name still gets a stem.
                stem = "Model";
            }
            foreach (char invalid in Path.GetInvalidFileNameChars())
            {
                // Every character Path rejects in file names becomes '_', so the name can be used
                // as a file name.
                stem = stem.Replace(invalid, '_');
            }
            return $"{stem}{DateTime.Now:HHmmssfff}.db";
        }

        /// <summary>
        /// 统一控制所有加载路径的属性字段名。
        ///
        /// 先应用 Correspondence.xml 中的映射；在字母大小写不敏感的前提下自动重命名
        /// 列名冲突；拒绝无法得到有效字段名的属性。
        /// </summary>
        private NormalizedPropertyResult NormalizePropertyFields(IEnumerable<string> parsedFields)
        {
            // The steps are: drop empty and duplicate names, apply aliases, normalize separators,
            // reject names that still hold punctuation, separate digits from non-ASCII letters,
            // and then make names unique regardless of case.
            NormalizedPropertyResult normalizedResult = new NormalizedPropertyResult();
            // Removing duplicates is ordinal, so "Name" and "name" both stay here and are told
            // apart later by MakeCaseInsensitiveNamesUnique.
            var original = parsedFields.Where(item => !string.IsNullOrEmpty(item)).Distinct(StringComparer.Ordinal).ToList();
            var originalSet = new HashSet<string>(original, StringComparer.Ordinal);
            var aliases = LoadConfiguredCorrespondence(originalSet);
            var candidateByOriginal = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (var name in original)
            {
                string candidate;
                if (!aliases.TryGetValue(name, out candidate))
                {
                    candidate = name;
                }
                candidate = NormalizeBasicPropertyName(candidate);
                // Names that are empty after normalization, or that still contain a character from
                // InvalidPropertyNameRegex, are logged and left out, so they never get a column.
                if (string.IsNullOrEmpty(candidate) || InvalidPropertyNameRegex.IsMatch(candidate))
                {
                    Program.AppendToLog("忽略无法转换为数据库字段的属性: " + name);
                    continue;
                }
                candidate = InsertSeparatorBetweenDigitAndNonAscii(candidate);
                candidateByOriginal[name] = candidate;
            }
            // Candidates are made distinct first, so two originals that normalize to the same text
            // get the same final name here.
            var uniqueMap = MakeCaseInsensitiveNamesUnique(candidateByOriginal.Values.Distinct(StringComparer.Ordinal).ToList());
            var result = new List<string>();
            var seen = new HashSet<string>(StringComparer.Ordinal);
            foreach (var item in candidateByOriginal)
            {
                var finalName = uniqueMap[item.Value];
                // For example, "a b" and "a:b" both become "a_b", so the second one throws and the
                // whole load fails rather than merging two properties into one column.
                if (!seen.Add(finalName))
                {
                    throw new InvalidOperationException($"属性 '{item.Key}' 规范化后与其他属性重复: {finalName}");
                }
                result.Add(finalName);
                // Only renamed properties are recorded, so a name that is missing from
                // Correspondence kept its original text.
                if (!string.Equals(item.Key, finalName, StringComparison.Ordinal))
                {
                    normalizedResult.Correspondence[item.Key] = finalName;
                }
            }
            // Ordinal sorting gives the same field order for the same set of names, whatever order
            // the parser reported them in.
            result.Sort(StringComparer.Ordinal);
            normalizedResult.PropertyFields = result;
            return normalizedResult;
        }

        /// <summary>
        /// Reads origin-to-new mappings from Correspondence.xml in the parent of Program.WorkPath.
        /// A missing file, or a missing parent directory, gives no aliases, while XML that cannot
        /// be loaded throws and fails the load.
        /// </summary>
        private Dictionary<string, string> LoadConfiguredCorrespondence(HashSet<string> originalFields)
        {
            var aliases = new Dictionary<string, string>(StringComparer.Ordinal);
            var workDir = Directory.GetParent(Program.WorkPath);
            if (workDir == null)
            {
                Program.AppendToLog("Correspondence.xml path error");
                return aliases;
            }
            string xmlPath = Path.Combine(workDir.FullName, "Correspondence.xml");
            if (!File.Exists(xmlPath))
            {
                return aliases;
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(xmlPath);
            // The XPath finds mapping elements under a correspondence element at any depth. Each
            // mapping needs both an origin child and a new child, or it is skipped.
            var nodes = xmlDoc.SelectNodes("//correspondence/mapping");
            if (nodes == null)
            {
                return aliases;
            }
            foreach (XmlNode node in nodes)
            {
                XmlNode originNode = node.SelectSingleNode("origin");
                XmlNode newNode = node.SelectSingleNode("new");
                if (originNode == null || newNode == null)
                {
                    continue;
                }
                string origin = originNode.InnerText;
                string target = newNode.InnerText;
                // Mappings whose origin is not among the parsed fields are logged and ignored.
                if (!originalFields.Contains(origin))
                {
                    Program.AppendToLog($"Correspondence origin '{origin}' does not exist in the model");
                    continue;
                }
                // If one origin appears more than once, the later mapping wins. The target still
                // goes through normalization afterwards.
                aliases[origin] = target;
            }
            return aliases;
        }

        /// <summary>
        /// For example, "1 st-floor" becomes "1_st_floor" and then "_1_st_floor", since a leading
        /// digit gets an underscore prefix.
        /// </summary>
        private static string NormalizeBasicPropertyName(string value)
        {
            string normalized = value.Replace(" ", "_").Replace(":", "_").Replace("-", "_").Replace("/", "_").Replace("\\", "_");
            // The loop repeats until no "__" is left, so the run that "a - b" turns into becomes a
            // single underscore in "a_b".
            while (normalized.Contains("__"))
            {
                normalized = normalized.Replace("__", "_");
            }
            if (normalized.Length > 0 && char.IsDigit(normalized[0]))
            {
                normalized = "_" + normalized;
            }
            return normalized;
        }

        /// <summary>
        /// Appends '_' after any digit that is followed by a character above code 127, so "A3楼"
        /// becomes "A3_楼". Digit-to-ASCII pairs such as "A3B" stay as they are.
        /// </summary>
        private static string InsertSeparatorBetweenDigitAndNonAscii(string value)
        {
            StringBuilder builder = new StringBuilder(value.Length);
            for (int index = 0; index < value.Length; index++)
            {
                builder.Append(value[index]);
                if (char.IsDigit(value[index]) && index + 1 < value.Length && value[index + 1] > 127)
                {
                    builder.Append('_');
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 对不区分大小写重名的字段追加稳定的数字后缀。
        /// </summary>
        private static Dictionary<string, string> MakeCaseInsensitiveNamesUnique(List<string> fields)
        {
            // Groups names that differ only by case. Names alone in their group keep their text
            // unchanged.
            var groups = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (var field in fields)
            {
                List<string> group;
                if (!groups.TryGetValue(field, out group))
                {
                    group = new List<string>();
                    groups.Add(field, group);
                }
                group.Add(field);
            }
            var renamed = new Dictionary<string, string>(StringComparer.Ordinal);
            // Names that are alone in their group are reserved first, so a generated suffix can
            // never take a name that already exists, ignoring case.
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var group in groups.Values)
            {
                if (group.Count == 1)
                {
                    used.Add(group[0]);
                }
            }
            foreach (var group in groups.Values)
            {
                // Ordinal sorting puts "NAME" before "Name", so suffixes follow the same order on
                // every run.
                group.Sort(StringComparer.Ordinal);
                if (group.Count == 1)
                {
                    renamed[group[0]] = group[0];
                    continue;
                }
                for (int i = 0; i < group.Count; i++)
                {
                    int suffix = i;
                    string candidate;
                    do
                    {
                        candidate = group[i] + suffix;
                        suffix++;
                    } while (!used.Add(candidate));
                    renamed[group[i]] = candidate;
                }
            }
            return renamed;
        }

        /// <summary>
        /// Holds everything one load attempt produces, so a failed or cancelled attempt can be
        /// dropped without touching the committed state. The UI thread reads its flags only after
        /// joining the load thread.
        /// </summary>
        private sealed class LoadAttemptContext : IDisposable
        {
            public LoadAttemptContext(List<ModelLoadItem> models, string databaseName)
            {
                Models = models;
                DatabaseName = databaseName;
                Cancellation = new CancellationTokenSource();
                AttemptHandles = new List<IntPtr>();
                ParsedTree = new MulitTree();
                PropertyFields = new List<string>();
                Correspondence = new Dictionary<string, string>(StringComparer.Ordinal);
                SameNameCorrespondence = new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.Ordinal);
            }
            public List<ModelLoadItem> Models { get; private set; }
            public string DatabaseName { get; private set; }
            public CancellationTokenSource Cancellation { get; private set; }
            public List<IntPtr> AttemptHandles { get; private set; }
            public MulitTree ParsedTree { get; private set; }
            public List<string> PropertyFields { get; set; }
            public Dictionary<string, string> Correspondence { get; set; }
            public Dictionary<string, List<KeyValuePair<string, string>>> SameNameCorrespondence { get; set; }
            public Exception Failure { get; set; }
            public bool WasCancelled { get; set; }
            public bool WasCommitted { get; set; }

            public void Dispose()
            {
                // Only the token source needs disposing. Scene handles are released by the load
                // and commit code, not here.
                Cancellation.Dispose();
            }
        }

        /// <summary>
        /// Final column names, plus a map from each renamed original name to its final name.
        /// </summary>
        private sealed class NormalizedPropertyResult
        {
            public NormalizedPropertyResult()
            {
                PropertyFields = new List<string>();
                Correspondence = new Dictionary<string, string>(StringComparer.Ordinal);
            }
            public List<string> PropertyFields { get; set; }
            public Dictionary<string, string> Correspondence { get; set; }
        }

        private void frmLoadFile_Load(object sender, EventArgs e)
        {
            try
            {
                // When the form loads, any database file named by the current Program.DBName in
                // the work folder is deleted. An error is shown with its stack trace and the form
                // still opens.
                if (File.Exists(Path.Combine(Program.WorkPath, Program.DBName)))
                {
                    File.Delete(Path.Combine(Program.WorkPath, Program.DBName));
                }
            }
            catch (Exception ex)
            {
                Program.MessageBoxShow(Program.GetString("N086", "错误：") + "\r\n" + ex.Message + "\r\n" + Program.GetString("N087", "详细信息：") + "\r\n" + ex.StackTrace, CMessageBox.MessageType.Critical);
            }
        }

        private void txtProject_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on an empty box warns and keeps focus. Otherwise Tab moves to the next control
            // and Ctrl+A selects its text.
            if (e.KeyCode == Keys.Return)
            {
                TextBox tb = sender as TextBox;
                if (tb != null && tb.Text == string.Empty)
                {
                    Program.MessageBoxShow(Program.GetString("N066", "请输入相应的参数！"), CMessageBox.MessageType.Critical);
                    tb.Focus();
                    return;
                }
                SendKeys.Send("{TAB}");
                SendKeys.Send("^{A}");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container before the base form disposes its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It also wires the browse and load buttons' Click events and the form's
        /// Load event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoadFile));
            this.txtWlkxDir = new System.Windows.Forms.TextBox();
            this.btnFileDir = new SOLRIFEN.Progress.pushButton();
            this.btnLoadFile = new SOLRIFEN.Progress.pushButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelFile = new SOLRIFEN.Progress.pushButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // txtWlkxDir
            //
            resources.ApplyResources(this.txtWlkxDir, "txtWlkxDir");
            this.txtWlkxDir.Name = "txtWlkxDir";
            //
            // btnFileDir
            //
            this.btnFileDir.BackColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.btnFileDir.BkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnFileDir.Border = new System.Windows.Forms.Padding(1);
            this.btnFileDir.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnFileDir.ButtonText = "浏览";
            this.btnFileDir.Disabled = false;
            resources.ApplyResources(this.btnFileDir, "btnFileDir");
            this.btnFileDir.Enabled1 = true;
            this.btnFileDir.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnFileDir.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnFileDir.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnFileDir.HoveredImage = null;
            this.btnFileDir.LabelChecked = false;
            this.btnFileDir.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnFileDir.LabelUnChecked = true;
            this.btnFileDir.Name = "btnFileDir";
            this.btnFileDir.NormalImage = null;
            this.btnFileDir.Padding_Padding = new System.Windows.Forms.Padding(0);
            this.btnFileDir.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnFileDir.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnFileDir.PressedImage = null;
            this.btnFileDir.Type = SOLRIFEN.Progress.pushButton.ButtonType.MainButton;
            this.btnFileDir.Click += new System.EventHandler(this.btnSelectWlkxFile_Click);
            //
            // btnLoadFile
            //
            this.btnLoadFile.BackColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.btnLoadFile.BkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLoadFile.Border = new System.Windows.Forms.Padding(1);
            this.btnLoadFile.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnLoadFile.ButtonText = "加载";
            this.btnLoadFile.Disabled = false;
            resources.ApplyResources(this.btnLoadFile, "btnLoadFile");
            this.btnLoadFile.Enabled1 = true;
            this.btnLoadFile.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnLoadFile.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLoadFile.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLoadFile.HoveredImage = null;
            this.btnLoadFile.LabelChecked = false;
            this.btnLoadFile.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnLoadFile.LabelUnChecked = true;
            this.btnLoadFile.Name = "btnLoadFile";
            this.btnLoadFile.NormalImage = null;
            this.btnLoadFile.Padding_Padding = new System.Windows.Forms.Padding(0);
            this.btnLoadFile.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLoadFile.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.btnLoadFile.PressedImage = null;
            this.btnLoadFile.Type = SOLRIFEN.Progress.pushButton.ButtonType.MainButton;
            this.btnLoadFile.Click += new System.EventHandler(this.btnLoadFile_Click);
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelFile, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnLoadFile, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtWlkxDir, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnFileDir, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            //
            // labelFile
            //
            this.labelFile.BackColor = System.Drawing.Color.Transparent;
            this.labelFile.BkColor = System.Drawing.Color.Black;
            this.labelFile.Border = new System.Windows.Forms.Padding(1);
            this.labelFile.BorderColor = System.Drawing.Color.Transparent;
            this.labelFile.ButtonText = "文件路径：";
            this.labelFile.Disabled = false;
            resources.ApplyResources(this.labelFile, "labelFile");
            this.labelFile.Enabled1 = true;
            this.labelFile.ForeColor = System.Drawing.Color.Transparent;
            this.labelFile.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.labelFile.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.labelFile.HoveredImage = null;
            this.labelFile.LabelChecked = false;
            this.labelFile.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelFile.LabelUnChecked = true;
            this.labelFile.Name = "labelFile";
            this.labelFile.NormalImage = null;
            this.labelFile.Padding_Padding = new System.Windows.Forms.Padding(0);
            this.labelFile.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.labelFile.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.labelFile.PressedImage = null;
            this.labelFile.Type = SOLRIFEN.Progress.pushButton.ButtonType.LabelText;
            //
            // frmLoadFile
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmLoadFile";
            this.Load += new System.EventHandler(this.frmLoadFile_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Rejects names that, after normalization, still contain brackets, parentheses, quotes,
        /// commas, periods, symbols such as $ % &amp; + = &lt; &gt; and their full-width forms.
        /// Compiled once and shared by every load.
        /// </summary>
        private static readonly Regex InvalidPropertyNameRegex = new Regex(
            @"[\\\[\]\^\*\×――\(\^\)\$\%\~!＠@＃#\$\…&%\￥—\+=<>《》!！??？：•`·、。，；,.;/\'\""{}`（）‘’“”]",
            RegexOptions.Compiled);
    }
}
