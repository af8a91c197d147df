/*
 * Turns a grid report template plus a DataTable into a column layout for a lightweight preview,
 * reads model manifests into validated path/type pairs, and hosts the application entry point.
 * LightweightPreviewTemplateParser loads the template, finds the rows tagged as data rows and
 * snapshots the non-blank cells down to them. It hands these to
 * LightweightPreviewTemplateLayoutResolver, which maps field(...) placeholders to header texts,
 * and wraps the result in LightweightPreviewViewModel. ModelManifestParser validates every entry
 * before returning any. Program.Main must set the language, the resource manager and WorkPath
 * first, because GetString and AppendToLog read that shared static state.
 */
using eZReportor.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.Schema;
using System.Drawing.Drawing2D;
using System.Data;
using System.Threading;
using System.Resources;
using SOLRIFEN.Common;
using IntermediateFormat;
using FlexCell;
using SOLRIFEN.Print;
using System.Globalization;
using System.Collections;
using System.Reflection;
using Newtonsoft.Json;
using System.Data.SQLite;
using SOLRIFEN.Progress;

namespace eZReportor
{
    /// <summary>
    /// One preview column; BuildColumns fills every property, and Build then raises WidthHint to at
    /// least the template column width.
    /// </summary>
    public sealed class LightweightPreviewColumnDefinition
    {
        public string FieldName
        {
            get;
            set;
        }

        public string DisplayName
        {
            get;
            set;
        }

        public string GroupHeaderText
        {
            get;
            set;
        }

        /// <summary>
        /// Zero-based position in the order columns were added, which is template row then column
        /// of each field's first placeholder.
        /// </summary>
        public int ColumnOrder
        {
            get;
            set;
        }

        /// <summary>
        /// At least 80, taken from the placeholder cell's bounds width, and raised by Build to the
        /// grid column width when that is wider.
        /// </summary>
        public int WidthHint
        {
            get;
            set;
        }

        public bool Hidden
        {
            get;
            set;
        }

        /// <summary>
        /// Grid column of the placeholder cell; header searches look in this column and to its
        /// left.
        /// </summary>
        public int TemplateColumnIndex
        {
            get;
            set;
        }
    }

    public static class LightweightPreviewColumnSizing
    {
        /// <summary>
        /// Returns the largest of the hint, the measured header width and the minimum, with the
        /// minimum lifted to 1 so the weight is never zero or negative; e.g. (60, 95, 0) gives 95,
        /// and (0, 0, -5) gives 1.
        /// </summary>
        public static float CalculateFillWeight(int widthHint, int measuredHeaderWidth, int minimumWidth)
        {
            int safeMinimum = Math.Max(minimumWidth, 1);
            return Math.Max(Math.Max(widthHint, measuredHeaderWidth), safeMinimum);
        }
    }

    public static class LightweightPreviewTemplateLayoutResolver
    {
        /// <summary>
        /// Returns an empty list for null or empty cells, a first data row of 0 or less, or a null
        /// field set; otherwise one column per distinct field placeholder found at or below
        /// firstDataRow.
        /// </summary>
        public static List<LightweightPreviewColumnDefinition> BuildColumns(
            IList<TemplateCellSnapshot> cells,
            int firstDataRow,
            ISet<string> availableFields)
        {
            var result = new List<LightweightPreviewColumnDefinition>();
            if (cells == null || cells.Count == 0 || firstDataRow <= 0 || availableFields == null)
            {
                return result;
            }

            // Maps each row number to that row's cells sorted by column, so header lookups per row
            // are a dictionary hit with left-to-right order ready.
            var rowLookup = cells.GroupBy(cell => cell.Row)
                                 .ToDictionary(group => group.Key, group => group.OrderBy(cell => cell.Col).ToList());

            // Only cells whose text parses as a placeholder and whose name is in availableFields,
            // using that set's own comparer, become candidates; sorting by row then column fixes
            // the column order.
            var columns = cells.Where(cell => cell.Row >= firstDataRow)
                               .Select(cell => new { Cell = cell, FieldName = TryParseFieldName(cell.Text) })
                               .Where(item => !string.IsNullOrWhiteSpace(item.FieldName) && availableFields.Contains(item.FieldName))
                               .OrderBy(item => item.Cell.Row)
                               .ThenBy(item => item.Cell.Col)
                               .ToList();

            // A field placed in several cells yields one column, from its first cell in
            // row-then-column order; names differing only in case count as the same field.
            var added = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var item in columns)
            {
                if (!added.Add(item.FieldName))
                {
                    continue;
                }

                // Headers are searched upward from the row just above the first data row, even for
                // placeholders sitting in later data rows.
                var displayHeader = FindHeaderTextByColumn(rowLookup, item.Cell.Col, firstDataRow - 1, null);
                var displayHeaderText = displayHeader.Text;
                var groupHeaderText = string.Empty;
                if (!string.IsNullOrWhiteSpace(displayHeaderText))
                {
                    // The group search starts above the row where the display header was found and
                    // skips text equal to it, so the same text repeated higher up is not reported
                    // again as a group.
                    groupHeaderText = FindHeaderTextByColumn(rowLookup, item.Cell.Col, displayHeader.Row - 1, displayHeaderText).Text;
                }

                // A missing header falls back to the field name, and WidthHint is at least 80 even
                // for narrow cells.
                result.Add(new LightweightPreviewColumnDefinition
                {
                    FieldName = item.FieldName,
                    DisplayName = string.IsNullOrWhiteSpace(displayHeaderText) ? item.FieldName : displayHeaderText,
                    GroupHeaderText = groupHeaderText ?? string.Empty,
                    ColumnOrder = result.Count,
                    WidthHint = Math.Max(item.Cell.Bounds.Width, 80),
                    Hidden = false,
                    TemplateColumnIndex = item.Cell.Col,
                });
            }

            // When nearly all display names are equal, they are treated as unusable: every column
            // shows its field name and no group.
            if (LooksDegenerate(result))
            {
                foreach (var column in result)
                {
                    column.DisplayName = column.FieldName ?? string.Empty;
                    column.GroupHeaderText = string.Empty;
                }
            }

            return result;
        }

        /// <summary>
        /// True only with at least four columns and four non-blank display names, and only when the
        /// most frequent name, ignoring case, makes up at least 80% of them. Integer arithmetic
        /// avoids fractions: 5 names with 4 equal gives 4*5=20 &gt;= 5*4=20, true, while 3 equal
        /// gives 15 &lt; 20, false.
        /// </summary>
        public static bool LooksDegenerate(IList<LightweightPreviewColumnDefinition> columns)
        {
            if (columns == null || columns.Count < 4)
            {
                return false;
            }

            var names = columns.Select(column => NormalizeHeaderText(column == null ? null : column.DisplayName))
                .Where(name => !string.IsNullOrWhiteSpace(name))
                .ToList();
            if (names.Count < 4)
            {
                return false;
            }

            var maxRepeat = names.GroupBy(name => name, StringComparer.OrdinalIgnoreCase).Max(group => group.Count());
            return maxRepeat * 5 >= names.Count * 4;
        }

        /// <summary>
        /// Walks from startRow up to row 1 and returns the first row that yields a candidate,
        /// together with its row number. Rows with no cells are skipped, and a startRow below 1 or
        /// no candidate at all gives empty text with row 0.
        /// </summary>
        private static HeaderMatch FindHeaderTextByColumn(
            IDictionary<int, List<TemplateCellSnapshot>> rowLookup,
            int templateColumnIndex,
            int startRow,
            string excludedText)
        {
            for (int row = startRow; row >= 1; row--)
            {
                List<TemplateCellSnapshot> rowCells;
                if (!rowLookup.TryGetValue(row, out rowCells))
                {
                    continue;
                }

                var candidate = FindRowHeaderCandidate(rowCells, templateColumnIndex, excludedText);
                if (!string.IsNullOrWhiteSpace(candidate))
                {
                    return new HeaderMatch(candidate, row);
                }
            }

            return new HeaderMatch(string.Empty, 0);
        }

        /// <summary>
        /// Prefers the cell exactly in the column, otherwise the nearest usable cell to its left,
        /// so a header in the leftmost cell of a span also labels the columns after it. Example: a
        /// row with "Name" in column 1 and "Qty" in column 3, searched for column 4, has no exact
        /// cell, and the right-to-left scan returns "Qty".
        /// </summary>
        private static string FindRowHeaderCandidate(
            IList<TemplateCellSnapshot> rowCells,
            int templateColumnIndex,
            string excludedText)
        {
            var exactMatch = NormalizeCandidateText(
                rowCells.FirstOrDefault(cell => cell.Col == templateColumnIndex),
                excludedText);
            if (!string.IsNullOrWhiteSpace(exactMatch))
            {
                return exactMatch;
            }

            // Cells to the right of the column are skipped, so a header never comes from a later
            // column.
            foreach (var cell in rowCells.OrderByDescending(cell => cell.Col))
            {
                if (cell.Col > templateColumnIndex)
                {
                    continue;
                }

                var candidate = NormalizeCandidateText(cell, excludedText);
                if (!string.IsNullOrWhiteSpace(candidate))
                {
                    return candidate;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gives an empty result for a null cell, blank text, text that itself parses as a
        /// placeholder, or text equal, ignoring case, to excludedText.
        /// </summary>
        private static string NormalizeCandidateText(TemplateCellSnapshot cell, string excludedText)
        {
            if (cell == null)
            {
                return string.Empty;
            }

            var text = NormalizeHeaderText(cell.Text);
            if (string.IsNullOrWhiteSpace(text))
            {
                return string.Empty;
            }

            if (TryParseFieldName(text) != null)
            {
                return string.Empty;
            }

            if (!string.IsNullOrWhiteSpace(excludedText) && string.Equals(text, excludedText, StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }

            return text;
        }

        /// <summary>
        /// Line breaks become spaces before trimming, so "Unit\r\nPrice" becomes "Unit  Price" with
        /// two spaces; nothing else is collapsed.
        /// </summary>
        private static string NormalizeHeaderText(string text)
        {
            return (text ?? string.Empty).Replace("\r", " ").Replace("\n", " ").Trim();
        }

        /// <summary>
        /// Finds "field" anywhere, ignoring case, then the first "(" after it and the first ")"
        /// after that, and returns the trimmed text between them. "=Field( Qty )" gives "Qty",
        /// while "field()" or a missing bracket gives null. Any text of this shape counts, so
        /// "Fieldwork (h)" gives "h" and is never used as a header.
        /// </summary>
        private static string TryParseFieldName(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            var markerIndex = text.IndexOf("field", StringComparison.OrdinalIgnoreCase);
            if (markerIndex < 0)
            {
                return null;
            }

            var openIndex = text.IndexOf('(', markerIndex);
            if (openIndex < 0)
            {
                return null;
            }

            var closeIndex = text.IndexOf(')', openIndex + 1);
            // IndexOf returns -1 when there is no ")", which this test also rejects.
            if (closeIndex <= openIndex)
            {
                return null;
            }

            var fieldName = text.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
            return string.IsNullOrWhiteSpace(fieldName) ? null : fieldName;
        }

        /// <summary>
        /// Text is never null, and Row 0 marks that no header was found.
        /// </summary>
        private sealed class HeaderMatch
        {
            public HeaderMatch(string text, int row)
            {
                Text = text ?? string.Empty;
                Row = row;
            }

            public string Text
            {
                get;
                private set;
            }

            public int Row
            {
                get;
                private set;
            }
        }
    }

    public static class LightweightPreviewTemplateParser
    {
        /// <summary>
        /// Returns null when the path is blank or missing, data is null, the template fails to
        /// load, or no row is tagged as a data row; the using block disposes the grid on every
        /// return.
        /// </summary>
        public static LightweightPreviewViewModel Build(string templateFile, DataTable data, string guidFieldName)
        {
            if (string.IsNullOrWhiteSpace(templateFile) || !File.Exists(templateFile) || data == null)
            {
                return null;
            }

            using (var grid = new Grid())
            {
                if (!grid.LoadFromXML(templateFile))
                {
                    return null;
                }

                int firstDataRow;
                int lastDataRow;
                if (!TryGetDataRowRange(grid, out firstDataRow, out lastDataRow))
                {
                    return null;
                }

                // Only rows up to the last data row are captured, so nothing below the data block
                // affects headers or placeholders.
                var cells = CaptureSnapshots(grid, lastDataRow);
                // Data column names are compared ignoring case, so a placeholder field(qty)
                // matches a column named Qty.
                var availableFields = new HashSet<string>(data.Columns.Cast<DataColumn>().Select(column => column.ColumnName), StringComparer.OrdinalIgnoreCase);
                var columns = LightweightPreviewTemplateLayoutResolver.BuildColumns(cells, firstDataRow, availableFields);
                foreach (var column in columns)
                {
                    // Keeps the wider of the grid column width and the cell-based hint.
                    column.WidthHint = Math.Max((int)grid.Column(column.TemplateColumnIndex).Width, column.WidthHint);
                    column.Hidden = !availableFields.Contains(column.FieldName);
                }

                return new LightweightPreviewViewModel(columns, data, guidFieldName);
            }
        }

        /// <summary>
        /// A row is a data row when the tag of its column-0 cell equals "DR", ignoring case. The
        /// range runs from the first to the last such row, taking in any untagged rows between
        /// them, and row 0 is not examined.
        /// </summary>
        private static bool TryGetDataRowRange(Grid grid, out int firstDataRow, out int lastDataRow)
        {
            firstDataRow = -1;
            lastDataRow = -1;
            for (int row = 1; row < grid.Rows; row++)
            {
                if (string.Equals(grid.Cell(row, 0).Tag, "DR", StringComparison.OrdinalIgnoreCase))
                {
                    if (firstDataRow < 0)
                    {
                        firstDataRow = row;
                    }
                    lastDataRow = row;
                }
            }

            // Fails when no row is tagged, in which case firstDataRow stays -1.
            return firstDataRow > 0 && lastDataRow >= firstDataRow;
        }

        /// <summary>
        /// Collects the cells of rows 1 to lastDataRow and columns 1 to Cols-1 that have non-blank
        /// text, with their bounds; blank cells are dropped, so they can never act as headers.
        /// </summary>
        private static List<TemplateCellSnapshot> CaptureSnapshots(Grid grid, int lastDataRow)
        {
            var result = new List<TemplateCellSnapshot>();
            for (int row = 1; row <= lastDataRow; row++)
            {
                for (int col = 1; col < grid.Cols; col++)
                {
                    var text = grid.Cell(row, col).Text;
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        result.Add(new TemplateCellSnapshot(row, col, text, grid.Cell(row, col).Bounds));
                    }
                }
            }

            return result;
        }
    }

    /// <summary>
    /// A null column list becomes an empty list and a null GUID field name becomes empty; the
    /// DataTable reference is stored as passed.
    /// </summary>
    public sealed class LightweightPreviewViewModel
    {
        public LightweightPreviewViewModel(List<LightweightPreviewColumnDefinition> columns, DataTable data, string guidFieldName)
        {
            Columns = columns ?? new List<LightweightPreviewColumnDefinition>();
            Data = data;
            GuidFieldName = guidFieldName ?? string.Empty;
        }

        public List<LightweightPreviewColumnDefinition> Columns
        {
            get;
            private set;
        }

        public DataTable Data
        {
            get;
            private set;
        }

        public string GuidFieldName
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Target of JSON deserialization; Json.NET matches JSON names such as schemaVersion and models
    /// to these properties ignoring case.
    /// </summary>
    public sealed class ModelManifest
    {
        public int SchemaVersion
        {
            get;
            set;
        }

        public List<ModelManifestEntry> Models
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Both values are raw strings here; ParseModelType later checks Type against "wlkx", "wlk" and
    /// "msv".
    /// </summary>
    public sealed class ModelManifestEntry
    {
        public string Path
        {
            get;
            set;
        }

        public string Type
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A manifest entry that has passed validation; it cannot change once built.
    /// </summary>
    public sealed class ModelLoadItem
    {
        public ModelLoadItem(string path, ModelFileType type)
        {
            Path = path;
            Type = type;
        }

        public string Path
        {
            get;
            private set;
        }

        public ModelFileType Type
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// 解析 JSON 模型清单。
    /// 新版格式使用 schemaVersion + models 数组；旧版 TXT 格式仅保留为迁移兼容入口。
    /// </summary>
    public static class ModelManifestParser
    {
        /// <summary>
        /// Only this exact schemaVersion is accepted; any other value is rejected, including a
        /// missing one, which deserializes to 0.
        /// </summary>
        private const int SupportedSchemaVersion = 1;

        /// <summary>
        /// Picks the parser by file extension, ignoring case. A blank path throws
        /// ArgumentException, a missing file FileNotFoundException, and any other extension
        /// InvalidDataException. The first invalid entry throws, so callers never receive a partial
        /// list.
        /// </summary>
        public static List<ModelLoadItem> Load(string manifestPath)
        {
            if (string.IsNullOrWhiteSpace(manifestPath))
            {
                throw new ArgumentException("模型清单路径不能为空。", "manifestPath");
            }

            if (!File.Exists(manifestPath))
            {
                throw new FileNotFoundException("模型清单文件不存在。", manifestPath);
            }

            string extension = Path.GetExtension(manifestPath);
            if (string.Equals(extension, ".json", StringComparison.OrdinalIgnoreCase))
            {
                return LoadJson(manifestPath);
            }

            if (string.Equals(extension, ".txt", StringComparison.OrdinalIgnoreCase))
            {
                return LoadLegacyText(manifestPath);
            }

            throw new InvalidDataException("模型清单仅支持 .json 或 .txt 格式。");
        }

        private static List<ModelLoadItem> LoadJson(string manifestPath)
        {
            // Read as UTF-8; an empty text or the literal null deserializes to a null manifest,
            // which raises the error below.
            string json = File.ReadAllText(manifestPath, Encoding.UTF8);
            ModelManifest manifest = JsonConvert.DeserializeObject<ModelManifest>(json);
            if (manifest == null)
            {
                throw new InvalidDataException("模型清单内容为空。");
            }

            if (manifest.SchemaVersion != SupportedSchemaVersion)
            {
                throw new InvalidDataException(string.Format("不支持的模型清单版本: {0}。", manifest.SchemaVersion));
            }

            // An empty models array is an error, not an empty result.
            if (manifest.Models == null || manifest.Models.Count == 0)
            {
                throw new InvalidDataException("模型清单中没有模型记录。");
            }

            var result = new List<ModelLoadItem>();
            foreach (ModelManifestEntry entry in manifest.Models)
            {
                if (entry == null || string.IsNullOrWhiteSpace(entry.Path))
                {
                    throw new InvalidDataException("模型清单包含空路径。");
                }

                // The path is trimmed before it is validated and stored; the type is trimmed and
                // lowercased only for matching.
                string modelPath = entry.Path.Trim();
                ModelFileType modelType = ParseModelType(entry.Type);
                ValidateModelPath(modelPath, modelType);
                result.Add(new ModelLoadItem(modelPath, modelType));
            }

            return result;
        }

        /// <summary>
        /// Each non-blank trimmed line is one path. A line naming an existing directory gets Auto;
        /// any other line gets its type from its extension and must exist as a file.
        /// </summary>
        private static List<ModelLoadItem> LoadLegacyText(string manifestPath)
        {
            var result = new List<ModelLoadItem>();
            foreach (string rawLine in File.ReadLines(manifestPath))
            {
                string normalizedLine = rawLine.Trim();
                if (normalizedLine.Length == 0)
                {
                    continue;
                }

                ModelFileType modelType = GetLegacyModelType(normalizedLine);
                ValidateModelPath(normalizedLine, modelType);
                result.Add(new ModelLoadItem(normalizedLine, modelType));
            }

            if (result.Count == 0)
            {
                throw new InvalidDataException("旧版模型清单中没有模型路径。");
            }

            // The notice is logged only after every line has passed validation.
            Program.AppendToLog("正在使用旧版 TXT 模型清单，文件按扩展名识别，目录使用自动识别。");
            return result;
        }

        /// <summary>
        /// Directories are the only source of Auto, since ParseModelType returns only WLKX, WLK or
        /// MSV, so a JSON manifest cannot ask for it.
        /// </summary>
        private static ModelFileType GetLegacyModelType(string modelPath)
        {
            if (Directory.Exists(modelPath))
            {
                return ModelFileType.Auto;
            }

            return ParseModelTypeFromPath(modelPath);
        }

        /// <summary>
        /// Takes the extension without its dot, e.g. "C:\m\a.WLKX" gives "WLKX", which maps to
        /// WLKX; a file with no extension raises the empty-type error.
        /// </summary>
        private static ModelFileType ParseModelTypeFromPath(string modelPath)
        {
            string extension = Path.GetExtension(modelPath).TrimStart('.');
            return ParseModelType(extension);
        }

        /// <summary>
        /// An existing directory passes whatever type was declared. A file must exist and its
        /// extension must map to the declared type, so "a.wlk" declared as "msv" throws; an
        /// unsupported extension throws inside ParseModelType before the comparison.
        /// </summary>
        private static void ValidateModelPath(string modelPath, ModelFileType modelType)
        {
            if (Directory.Exists(modelPath))
            {
                return;
            }

            if (!File.Exists(modelPath))
            {
                throw new FileNotFoundException("模型路径不存在。", modelPath);
            }

            ModelFileType extensionType = ParseModelTypeFromPath(modelPath);
            if (extensionType != modelType)
            {
                throw new InvalidDataException(string.Format(
                    "模型类型与文件扩展名不一致: path={0}, type={1}。",
                    modelPath,
                    modelType));
            }
        }

        /// <summary>
        /// Input is trimmed and lowercased before matching, so " WLK " is accepted; blank input, or
        /// anything other than the three known names, throws.
        /// </summary>
        private static ModelFileType ParseModelType(string modelType)
        {
            if (string.IsNullOrWhiteSpace(modelType))
            {
                throw new InvalidDataException("模型清单包含空类型。");
            }

            switch (modelType.Trim().ToLowerInvariant())
            {
                case "wlkx":
                    return ModelFileType.WLKX;
                case "wlk":
                    return ModelFileType.WLK;
                case "msv":
                    return ModelFileType.MSV;
                default:
                    throw new InvalidDataException(string.Format("不支持的模型类型: {0}。", modelType));
            }
        }
    }


    public static class Program
    {// 字符串资源处理类
        /// <summary>
        /// Created only in Main's non-Chinese branch.
        /// </summary>
        static ComponentResourceManager mRes;
        // 主窗体实例
        public static frmMain myFrmMain;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        /// 

        [STAThread]
        static void Main(string[] args)
        {
            // 初始化命令行语言参数; without one, zh-CN, the kit's default.
            Common.strLanguage = args.Length > 0 ? args[0] : "zh-CN";
            // mCurLanguage starts as the argument, but anything other than zh-CN is replaced by
            // en-US below, while Common.strLanguage keeps the argument; e.g. ja-JP leads to
            // English resources.
            mCurLanguage = Common.strLanguage;
            // 检查是否为直接加载模式（传递了模型文件列表路径）
            if (args.Count() == 2)
            {
                // 直接加载模式：主程序被其它程序调用
                // eZReportor.exe C:\Data\ModelFilesList.json
                isDirectLoad = true;
                // Exactly two arguments switch to direct load. The second one is the manifest
                // path, with forward slashes turned into backslashes and double quotes removed.
                // Any other argument count leaves mModelFilesListPath at its initial value.
                mModelFilesListPath = args[1].Replace('/', '\\').Replace("\"", "");
            }

            // 设置工作目录路径
            WorkPath = Common.GetCurrentUserWorkDir();
            // 检查调试模式标志文件
            if (File.Exists (Path.Combine(WorkPath , "DEBUG.txt")))
            {
                // Debug mode depends only on DEBUG.txt being present in WorkPath, which is why
                // WorkPath is set first.
                isDebug = true;
            }

            // 初始化授权引擎事件监听
            de.Action += new SOLRIFEN.License.Get.ActionEventHandler(de_Action);

            // 检查并复制语言资源文件（兼容旧版本）
            string strResouceFileRoot = Path.GetDirectoryName(WorkPath);
            // Correspondence.xml belongs in the parent folder of WorkPath; it is copied only when
            // absent there and present under the application folder, so an existing copy is never
            // overwritten.
            if (!File.Exists(Path.Combine(strResouceFileRoot , "Correspondence.xml" )))
            {
                string strSourceFile = Path.Combine(AppPath, @"Resource\eZReportor\Correspondence.xml");
                if (File.Exists(strSourceFile))
                {
                    File.Copy(strSourceFile, Path.Combine(strResouceFileRoot, "Correspondence.xml"));
                }
            }
            
            // 设置语言环境
            if (mCurLanguage.ToLower() != "zh-cn")
            {
                mCurLanguage = "en-US";
                // GetString reads mRM only when the language is not Chinese, which is why mRM is
                // created only in this branch; the Chinese branch uses the invariant UI culture.
                mRM = new ResourceManager(typeof(ResStr));
                mRes = new ComponentResourceManager(typeof(ResStr));
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(mCurLanguage);
            }
            else
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("");
            }
            // 记录工作路径
            AppendToLog("workPath : " + WorkPath);
            // 首次使用时复制资源文件到用户目录
            if (!Directory.Exists(Path.Combine(WorkPath, "User")))
            {
                // The first-run copy is keyed on the User folder alone, and that folder is created
                // before copying, so later runs skip the copy however far it got.
                AppendToLog(" begin create workpath ");
                Directory.CreateDirectory(Path.Combine(WorkPath, "User"));
                AppendToLog("after combin workPath : " + WorkPath);
                AppendToLog(" begin copy resource folder ");
                // Copies the language folder, zh-CN or en-US after the switch above, into User;
                // CopyDirectory overwrites existing files and ignores every error.
                CopyDirectory(Path.Combine(AppPath, string.Format(@"Resource\eZReportor\{0}", mCurLanguage)), Path.Combine(WorkPath, "User"));

            }
            // 启用 Windows 视觉样式
            Application.EnableVisualStyles();
            // 创建主窗体，传入直接加载模式和模型文件列表路径
            myFrmMain = new frmMain(isDirectLoad,mModelFilesListPath);
            // 启动 Windows 消息循环
            Application.Run(myFrmMain);
        }
        #region
        //授权
        static void de_Action(object Sender, SOLRIFEN.License.Get.ActionEventArgs e)
        {
            // Shows the event's error text in a modal error box, then calls UnInitialize on the
            // same field the handler was attached to in Main.
            MessageBoxShow(e.ErrMessage , CMessageBox.MessageType.Error_OK);
            de.UnInitialize();
            return;
        }
        //授权结束

        #endregion

        #region
        private static System.Resources.ResourceManager mRM = null;
        /// <summary>
        /// GetString
        /// 获取Resource.resx中的字符串
        /// </summary>
        /// <param name="ValueKey">关键值</param>
        /// <param name="DefaultValue">默认值</param>
        /// <returns>替换后的值</returns>
        public static string GetString(string ValueKey, string DefaultValue)
        {
            string strValue = "";

            // In Chinese the built-in default text is returned directly. Otherwise the resource
            // lookup is used: a key missing there gives the default text, and an exception there
            // leaves the value empty.
            if (mCurLanguage.ToLower() == "zh-cn")
            {
                strValue = DefaultValue;
            }
            else
            {
                try
                {
                    strValue = mRM.GetString(ValueKey) ?? DefaultValue;
                }
                catch
                {
                }
            }

            // Resource text stores escapes literally, and each pair below turns them into real
            // characters, e.g. a backslash followed by n becomes a newline; this step runs in both
            // languages.
            for (int i = 0; i < strReplace.GetLength(0); i++)
            {
                strValue = strValue.Replace(strReplace[i, 0], strReplace[i, 1]);
            }

            return strValue;

        }

        /// <summary>
        /// Pairs of escape text and replacement, applied by GetString in row order.
        /// </summary>
        private static string[,] strReplace = new string[,] { { "\\n", "\n" },
                                                              { "\\t", "\t" },
                                                             { "\\\"", "\"" }};
        #endregion

        #region Variables

        #region
        /// <summary>
        /// GetLicensingData fills the user, type, mode and expiry fields with localized texts and
        /// yyyy-MM-dd dates; they stay empty until then.
        /// </summary>
        public static string mUserName = "";
        public static string mProductName = "eZWalker For PIM";
        public static string mProductVersion = "2023";
        public static string mLicType = "";
        public static string mLicMode = "";
        public static string mLicExpDate = "";
        public static string mlicSubExpDate = "";
        private static string strMsg = "";

        #endregion

        public static SOLRIFEN.License.Get.DecryptEngine de = new SOLRIFEN.License.Get.DecryptEngine();

        #region Public variables

        /// <summary>
        /// Folder of the running assembly; Main looks up its resource sources under it.
        /// </summary>
        public static string AppPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location.ToString());
     
        public static string WorkPath = "";

        /// <summary>
        /// Holds a single space until Main assigns it; GetString compares it with zh-cn.
        /// </summary>
        public static string mCurLanguage = " ";
        /// <summary>
        /// Stays a single space unless exactly two arguments were given, and Main passes it to
        /// frmMain in either case.
        /// </summary>
        public static string mModelFilesListPath = " ";

        public static bool isDebug = false;

        public static bool isDirectLoad = false; // 标记是否是被直接调用而加载Model文件

        public static string DBName = string.Empty;

        public static string eZGuid = "eZGuid";
        
        /// <summary>
        /// The values GetCreateTaskCondition returns for increasing child counts.
        /// </summary>
        public enum CreateTaskCondition
        {
            One = 10000,
            Three = 30000,
            Five = 50000,
            Ten = 100000,
            Twenty = 200000
        }

        #endregion

        #region Method

        #region
        /// <summary>
        /// Hashes the license DLL in the executing assembly's folder with GetMD5 and compares the
        /// result with the stored hash. A missing file leaves the hash empty, so it also fails to
        /// match, and any mismatch shows a message and ends the process with exit code 0.
        /// </summary>
        private static void IsLicensing()
        {
            string strFileMd5 = "";
            string strCurrentMD5 = "015b93ed46252a8a83f8bdeac3268b6b";
            string strCurrent = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Cuts the path at its last backslash to get the assembly's folder.
            strCurrent = strCurrent.Substring(0, strCurrent.LastIndexOf('\\'));
            string sour = strCurrent + "\\SOLRIFEN.License.Get.dll";
            if (File.Exists(sour))
            {
                strFileMd5 = GetMD5(sour );
            }
            if (strFileMd5 != strCurrentMD5)
            {
                MessageBoxShow(GetString("N025", "软件已损坏，请重新安装！\n"), CMessageBox.MessageType.Error_OK);
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Reads the whole file into memory and returns its MD5 as 32 lowercase hex characters.
        /// </summary>
        public static string GetMD5(string strPath)
        {
            string strMD5 = "";
            FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.Read, FileShare.Read);
            BinaryReader r = new BinaryReader(fs);
            r.BaseStream.Seek(0, SeekOrigin.Begin);
            byte[] b = r.ReadBytes((int)r.BaseStream.Length);
            r.Close();
            fs.Close();
            fs.Dispose();
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] encryptdata = md5.ComputeHash(b);
            for (int i = 0; i < encryptdata.Length; i++)
            {
                string subRst = Convert.ToString(encryptdata[i], 16);
                // Convert.ToString gives one digit for bytes below 16, so a zero is prefixed; e.g.
                // byte 10 gives "a", which becomes "0a".
                if (subRst.Length == 1)
                {
                    subRst = "0" + subRst;
                }
                strMD5 += subRst;
            }
            return strMD5;
        }

        /// <summary>
        /// Loads the license data first, which can end the process, then returns true when
        /// SubExpiredDate is the current local time or later.
        /// </summary>
        private static bool GetLicensingInfo()
        {
            bool isLicensing = false;
            GetLicensingData();

            DateTime dtCurrentDate;
            //判断是否在有效期内
            dtCurrentDate = new DateTime();
            dtCurrentDate = DateTime.Now;
            if (de.SubExpiredDate.CompareTo(dtCurrentDate) >= 0)
            {
                isLicensing = true;
            }
            else
            {
                isLicensing = false;
            }
            return isLicensing;

        }

        public static void exitApp()
        {
            System.Environment.Exit(0);        
        }

        /// <summary>
        /// Product name and version must be set before Initialize and GetLicense. Any nonzero
        /// result shows the error description and exits the process, so the code after it runs only
        /// on success.
        /// </summary>
        private static void GetLicensingData()
        {
            de.ProductName = mProductName;
            de.ProductVersion = mProductVersion;
            de.Initialize();
            SOLRIFEN.License.Get.LicenseResult lResult = de.GetLicense();
            if ((int)lResult != 0)
            {
                strMsg = GetString("N034", "获取授权出错：") + "\r\n" + de.ExceptionInfo.Description;
                MessageBoxShow(strMsg, CMessageBox.MessageType.Error_OK);
                System.Environment.Exit(0);
            }

            string strLicenseMode = "";
            if (de.LicenseMode == SOLRIFEN.License.Get.LicenseMode.Single)
            {
                strLicenseMode = GetString("N032", "单机授权");
            }
            else
            {
                strLicenseMode = GetString("N033", "网络授权");
            }

            if (lResult.ToString().Length != 0)
            {
                string strLicenseType = "";
                // A license type other than the three listed leaves strLicenseType empty.
                switch (de.LicenseType)
                {
                    case SOLRIFEN.License.Get.LicenseType.Trial:
                        strLicenseType = GetString("N043", "试用授权");
                        break;
                    case SOLRIFEN.License.Get.LicenseType.Runtime:
                        strLicenseType = GetString("N044", "正式授权");
                        break;
                    case SOLRIFEN.License.Get.LicenseType.Rent:
                        strLicenseType = GetString("N045", "租用授权");
                        break;
                }
                // Overwrites mProductName with the name the license reports.
                mUserName = de.UserName.ToString();
                mProductName = de.ProductName.ToString();
                mLicType = strLicenseType;
                mLicMode = strLicenseMode;
                mLicExpDate = de.LicenseExpiredDate.ToString("yyyy-MM-dd");
                mlicSubExpDate = de.SubExpiredDate.ToString("yyyy-MM-dd");
            }
        }

        #endregion


        /// <summary>
        /// Recursively copies files and subfolders, overwriting existing files. A missing source
        /// does nothing, and any exception ends the copy silently, leaving whatever was already
        /// copied.
        /// </summary>
        private static void CopyDirectory(string SourceDirectory, string TargetDirectory)
        {
            try
            {
                if (Directory.Exists(SourceDirectory))
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(SourceDirectory);
                    if (!Directory.Exists(TargetDirectory))
                    {
                        Directory.CreateDirectory(TargetDirectory);
                    }
                    foreach (FileInfo fileTemp in directoryInfo.GetFiles())
                    {
                        File.Copy(fileTemp.FullName, Path.Combine(TargetDirectory , fileTemp.Name), true);
                    }

                    foreach (DirectoryInfo chiDirectory in directoryInfo.GetDirectories())
                    {
                        CopyDirectory(chiDirectory.FullName, Path.Combine(TargetDirectory , chiDirectory.Name ));
                    }
                }
            }
            catch (Exception)
            {
            }
        
        }
        /// <summary>
        /// 日志写入信号量，防止多线程同时写日志
        /// </summary>
        private static System.Threading.SemaphoreSlim _semaphoreSlimAppendToLog = new System.Threading.SemaphoreSlim(1);

        /// <summary>
        /// ReleaseAppendToLog
        /// 释放日志写入信号量
        /// </summary>
        private static void ReleaseAppendToLog()
        {
            // Releasing only when the count is 0 keeps it from rising above 1; SemaphoreSlim(1)
            // has no maximum, so an extra Release would let two writers in at once.
            if (_semaphoreSlimAppendToLog.CurrentCount == 0)
            {
                _semaphoreSlimAppendToLog.Release();
            }
        }
        /// <summary>
        /// BeginAppendToLog
        /// 获取日志写入信号量
        /// </summary>
        private static void BeginAppendToLog()
        {
            // Blocks until no other thread is writing to the log.
            _semaphoreSlimAppendToLog.Wait();
        }

        /// <summary>
        /// MessageBoxShow
        /// 弹出对话窗口， 对话窗口预设了标题名称和按钮名称已提供多语言的开发支持，防止有些机器上操作系统对话窗口不能支持多语言的情况。
        /// </summary>
        /// <param name="text">字符串描述</param>
        /// <param name="type">MessageBox类别</param>
        /// <returns>返回窗口的意图</returns>
        public static DialogResult MessageBoxShow(string text, CMessageBox.MessageType type)
        {
            // The title and button captions come from GetString, so mCurLanguage, and mRM outside
            // Chinese, must already be set.
            CMessageBox dlg = new CMessageBox(text, type, Program.GetString("N197", "确定"), Program.GetString("N091", "取消"));
            dlg.TitleBarName = Program.GetString("N133", "提示信息");
            return dlg.ShowDialog();
        }

        /// <summary>
        /// LabelBoxShow
        /// 弹出输入对话框的方法，这个方法是用来提示用户输入信息使用的，对话窗口预设了标题名称和按钮名称已提供多语言的开发支持，防止有些机器上操作系统对话窗口不能支持多语言的情况。
        /// </summary>
        /// <param name="titleText">字符串描述</param>
        /// <param name="labelText">字符串描述</param>
        /// <param name="editText">用引用方式传入一个用来显示并修改的字符串变量</param>
        /// <returns>返回窗口的意图</returns>
        public static DialogResult LabelBoxShow(string titleText, string labelText, ref string editText)
        {
            // editText is overwritten with the dialog's EditText whichever button closed it, so
            // only the returned result tells whether the text was confirmed.
            CInputBox dlg = new CInputBox(titleText, labelText);
            DialogResult dr = dlg.ShowDialog();
            editText = dlg.EditText;
            return dr;
        }

        /// <summary>
        /// GetCreateTaskCondition
        /// 动态处理级获取
        /// </summary>
        /// <param name="allChildCount">T3D模型子构件数</param>
        public static uint GetCreateTaskCondition(uint allChildCount)
        {
            // Bands: 1 to 99,999 gives 10000, 100,000 to 199,999 gives 30000, 200,000 to 499,999
            // gives 50000, 500,000 to 999,999 gives 100000, and 1,000,000 or more gives 200000,
            // while 0 gives 0. E.g. 150,000 children give 30000.
            uint createTaskCondition = 0;
            if (allChildCount > 0 && allChildCount < 100000)
            {
                createTaskCondition = (uint)CreateTaskCondition.One;
            }
            else if (allChildCount >= 100000 && allChildCount < 200000)
            {
                createTaskCondition = (uint)CreateTaskCondition.Three;
            }
            else if (allChildCount >= 200000 && allChildCount < 500000)
            {
                createTaskCondition = (uint)CreateTaskCondition.Five;
            }
            else if (allChildCount >= 500000 && allChildCount < 1000000)
            {
                createTaskCondition = (uint)CreateTaskCondition.Ten;
            }
            else if (allChildCount >= 1000000)
            {
                createTaskCondition = (uint)CreateTaskCondition.Twenty;
            }
            return createTaskCondition;
        }

        /// <summary>
        /// AppendToLog
        /// 写入日志
        /// </summary>
        /// <param name="msg">显示的字符串</param>
        public static void AppendToLog(string msg)
        {
            // Taking and releasing the semaphore around the write lets one thread write at a time;
            // WorkPath is read anew at each call.
            BeginAppendToLog();
            Common.AppendToLog(WorkPath, msg);
            ReleaseAppendToLog();
        }
        #endregion


        #endregion

  
    }


}
