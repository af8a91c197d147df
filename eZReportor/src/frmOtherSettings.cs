/*
 * Holds the report's extra settings: two check boxes plus two stacked lists of FieldControl rows,
 * one for merging data and one for sorting. Callers set the check states, SortFieldsList, DataList
 * and StrFields before the form loads. Load then fetches the display fields from frmConfig, builds
 * the merging panel (adding a count item to StrFields when the total box is unchecked), builds the
 * sort panel, and localizes the labels. Rows are added and removed through each row's OnAddState
 * and OnSubState events. Rows sit 32 pixels apart, and each list of controls is kept in step with
 * its panel's Controls. GetSortFilelPanelData and GetMergingDataPanelData read the selections
 * back. When a panel has no rows yet, they fall back to the preset lists. Checking either box
 * enables the merging rows.
 */
using SOLRIFEN.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace eZReportor
{
    public partial class frmOtherSettings : Form
    {

        /// <summary>
        /// Filled by frmConfig.GetDisplayFields during Load. The same list instance becomes the
        /// first combo box source of every sort row.
        /// </summary>
        private List<string> displayFieldsList = new List<string>(); // 输出字段

        /// <summary>
        /// These mirror the two check boxes and are updated both by the property setters and by the
        /// CheckStateChanged handlers.
        /// </summary>
        private bool ckbSubCountState;
        private bool ckbAllCountState;

        /// <summary>
        /// Rows in top-to-bottom order. A row's index here decides which rows shift up when it is
        /// removed, so the list must match the panel's Controls.
        /// </summary>
        private List<FieldControl> sortPanelfieldControls = new List<FieldControl>();
        private List<FieldControl> mergingPanelfieldControls = new List<FieldControl>();

        private frmConfig m_frmConfigObj = null;

        /// <summary>
        /// Choices for the merging combo boxes. CreateMergingDataPanel may append a count item to
        /// it.
        /// </summary>
        private string[] strFields = new string[0];
        /// <summary>
        /// Preset merging selections, one value per row.
        /// </summary>
        private List<string> dataList = new List<string>();

        /// <summary>
        /// Each inner list holds a field name at [0] and a sort order at [1]. GetSortFilelPanelData
        /// reads both, so each entry needs at least two items.
        /// </summary>
        private List<List<string>> sortFieldsList = new List<List<string>>(); //排序字段

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="frmConfigObj"></param>
        public frmOtherSettings(frmConfig frmConfigObj)
        {
            // Must be set before Load runs, because Load calls GetDisplayFields on it.
            m_frmConfigObj = frmConfigObj;
            InitializeComponent();
        }

        #region Properties
        /// <summary>
        /// 暴露给外面的复选框状态值
        /// </summary>
        public bool CkbSubCountState
        {
            get { return ckbSubCountState; }
            set
            {
                ckbSubCountState = value;
                ckbSubCount.IsChecked = value;
                //请求重绘
                this.Invalidate();
            }
        }

        /// <summary>
        /// 暴露给外面的复选框状态值
        /// </summary>
        public bool CkbAllCountState
        {
            get { return ckbAllCountState; }
            set
            {
                ckbAllCountState = value;
                ckbAllCount.IsChecked = value;
                //请求重绘
                this.Invalidate();
            }
        }

        /// <summary>
        /// 暴露给外面设置的排序字段列表
        /// </summary>
        public List<List<string>> SortFieldsList
        {
            get { return sortFieldsList; }
            set
            {
                // Rows are built from this list only in Load, so a value assigned afterwards is
                // not shown. Invalidate only repaints the form.
                sortFieldsList = value;
                //请求重绘
                this.Invalidate();
            }
        }
          /// <summary>
        /// 暴露给外面设置的输出字段列表
        /// </summary>
        public List<string> DisplayFieldsList
        {
            get { return displayFieldsList; }
            set
            {
                displayFieldsList = value;
                //请求重绘
                this.Invalidate();
            }
        }
        /// <summary>
        /// 函数计算字段列表
        /// </summary>
        public string[] StrFields
        {
            get
            {
                return strFields;
            }

            set
            {
                // Each merging row copies this array when the row is created, so a later
                // assignment affects only rows added after it.
                strFields = value;
                this.Invalidate();
            }
        }
        public List<string> DataList
        {
            get
            {
                return dataList;
            }

            set
            {
                dataList = value;
                this.Invalidate();
            }
        }

        #endregion
        #region methods   

        /// <summary>
        /// 外部获取排序面板数据
        /// </summary>
        /// <param name="selectedField"></param>
        internal void GetSortFilelPanelData(ref List<Dictionary<int, string>> selectedField)
        {
            // With rows present, it collects each row's SelectedFields and skips rows that return
            // null. With no rows, which is the case before Load has built any, it rebuilds the
            // entries from sortFieldsList instead.
            int ct = SortFieldPanel.Controls.Count;
            if (ct > 0)
            {
                for (int i = 0; i < ct; i++)
                {
                    FieldControl fc = SortFieldPanel.Controls[i] as FieldControl;
                    if (fc.SelectedFields != null)
                    {
                        selectedField.Add(fc.SelectedFields);
                    }
                }
            }
            else
            {
                foreach (var selectedFiled in sortFieldsList)
                {
                    Dictionary<int, string> filed = new Dictionary<int, string>();
                    // Uses key 0 for the field and key 1 for the order, the same shape as a row's
                    // SelectedFields.
                    filed.Add(0, selectedFiled[0]);
                    filed.Add(1, selectedFiled[1]);
                    selectedField.Add(filed);
                }
            }

        }

        /// <summary>
        /// 外部获取合并面板数据
        /// </summary>
        internal void GetMergingDataPanelData(ref List<Dictionary<int, string>> mergingData)
        {
            // Follows the same pattern as the sort panel. The fallback stores each DataList value
            // under key 0, the merging rows' only combo box.
            int ct = MergingDataPanel.Controls.Count;
            if (ct > 0)
            {
                for (int i = 0; i < ct; i++)
                {
                    FieldControl fc = MergingDataPanel.Controls[i] as FieldControl;
                    if (fc.SelectedFields != null)
                    {
                        mergingData.Add(fc.SelectedFields);
                    }
                }
            }
            else
            {
                foreach (var selectedDate in DataList)
                {
                    Dictionary<int, string> filed = new Dictionary<int, string>();
                    filed.Add(0, selectedDate);
                    mergingData.Add(filed);
                }
            }
        }

        /// <summary>
        /// The order matters: displayFieldsList must be fetched before CreateSortFieldPanel, which
        /// hands that list to each sort row. CreateMergingDataPanel reads the check boxes, so their
        /// states must be set before Load.
        /// </summary>
        private void frmOtherSettings_Load(object sender, EventArgs e)
        {
            // 主界面打开
            if (this.Visible) { gbOther.Show(); }

            //示输出字段列表
            m_frmConfigObj.GetDisplayFields(ref displayFieldsList);

            //生成合并面板
            CreateMergingDataPanel();
            //生成排序面板（默认一个排序选项）
            CreateSortFieldPanel();
            languageLocalization();
        }

        private void languageLocalization()
        {
            // Each label text comes from Program.GetString, which is given a key and the default
            // text.
            label_SubCount.Text = Program.GetString("N216", "输出小计");
            label_MergeData.Text = Program.GetString("N217", "合并数据");
            lable_Sort.Text = Program.GetString("N165", "排序：");
            gbOther.Text = Program.GetString("N218", "其他设置");
        }

        /// <summary>
        /// 生成排序面板的默认控件
        /// </summary>
        /// <param name="initSelectedItemText">初始要选择的项</param>
        /// <returns></returns>
        private FieldControl CreateSortPanelDefaultControl(List<string> initSelectedItemText = null)
        {
            // A sort row has two combo boxes: one for the display fields and one for ascending or
            // descending. Every sort row is created here, added both to sortPanelfieldControls and
            // to the panel, and wired to the add and remove handlers. Callers then set its
            // Location.
            List<List<string>> valueSets = new List<List<string>>();
            valueSets.Add(displayFieldsList);
            valueSets.Add(new List<string> { Program.GetString("C004", "顺序"),Program.GetString("C005", "反序") });

            FieldControl fc = new FieldControl();
            fc.IsAdd = true;
            fc.ValueSets = valueSets;
            if (initSelectedItemText == null)
            {
                initSelectedItemText = new List<string>();
                initSelectedItemText.Add(Program.GetString("N122", "None"));
                initSelectedItemText.Add(Program.GetString("C004", "顺序"));
            }
            fc.Location = new Point(0, 0);
            fc.InitSelectedItemText = initSelectedItemText;
            sortPanelfieldControls.Add(fc);
            SortFieldPanel.Controls.Add(fc);
            fc.OnAddState += FieldControl_OnAddState;
            fc.OnSubState += FieldControl_OnSubState;
            return fc;
        }


        /// <summary>
        /// 生成排序面板
        /// </summary>
        private void CreateSortFieldPanel()
        {
            // Row i is placed at y = 32 * i; for example, the third row sits at 64. Only the first
            // row gets IsAdd = true.
            if (sortFieldsList.Count > 0)
            {
                for (int i = 0; i < sortFieldsList.Count; i++)
                {
                   List<string> initSelectedItemText = new List<string>();
                    initSelectedItemText.Add(sortFieldsList[i][0]);
                    initSelectedItemText.Add(sortFieldsList[i][1]);

                    FieldControl control = CreateSortPanelDefaultControl(initSelectedItemText);
                    if (i == 0)
                    {
                        control.IsAdd = true;
                    }
                    else { control.IsAdd = false; }

                    control.InitSelectedItemText = initSelectedItemText;
                    control.Location = new Point(0, 32 * i);
                }
            }
            else
            {
                // With no preset, a single row selecting "None" and ascending order is placed at
                // the top.
                CreateSortPanelDefaultControl().Location = new Point(0, 0);
            }
            SortFieldPanel.Refresh();
        }

        /// <summary>
        /// 从列表中移除控件
        /// </summary>
        /// <param name="control"></param>
        private void RemoveControlFromSortPanel(FieldControl control)
        {
            // Removing from both collections keeps the list indices aligned with the panel.
            sortPanelfieldControls.Remove(control);
            SortFieldPanel.Controls.Remove(control);
        }

        /// <summary>
        /// 删除自己
        /// </summary>
        private void FieldControl_OnSubState(object sender, EventArgs e)
        {
            // The index is taken before removal. Afterwards, the rows from that index onward are
            // the ones that were below, and each moves up 32. For example, with rows at 0, 32 and
            // 64, removing index 1 moves the old row at 64 up to 32.
            FieldControl control = (FieldControl)sender;
            int index = sortPanelfieldControls.IndexOf(control);

            if (index >= 0)
            {
                RemoveControlFromSortPanel(control);

                foreach (FieldControl fieldControl in sortPanelfieldControls.Skip(index).ToList())
                {
                    fieldControl.Location = new Point(0, fieldControl.Location.Y - 32);
                }
            }
            else
            {
                Program.AppendToLog("列表中未找到该元素。");
            }
            SortFieldPanel.Refresh();
        }

        /// <summary>
        /// 增加一个
        /// </summary>
        private void FieldControl_OnAddState(object sender, EventArgs e)
        {
            // Caps the row count at one less than the number of display fields; for example, 5
            // display fields allow at most 4 sort rows.
            if (sortPanelfieldControls.Count == displayFieldsList.Count() - 1)
            {
                return;
            }
            else
            {
                //当前控件数量（当前控件数量即是新一行的索引）
                int sortPanelfieldControlsCount = sortPanelfieldControls.Count;
                //被触发的控件
                FieldControl curControl = sortPanelfieldControls[sortPanelfieldControlsCount - 1];
                //创建默认控件
                FieldControl fieldControl1 = CreateSortPanelDefaultControl();
                // The new row is placed 32 below the last row in the list, whichever row raised
                // the event.
                fieldControl1.IsAdd = false;
                fieldControl1.Location = new Point(0, curControl.Location.Y + 32);

                SortFieldPanel.Refresh();
            }
        }

        /// <summary>
        /// 生成合并面板
        /// </summary>
        private void CreateMergingDataPanel()
        {
            // Reads the check boxes as they stand at Load, which reflect any states set through
            // the properties beforehand.
            bool mergeEnabled = ckbSubCount.IsChecked || ckbAllCount.IsChecked;
            //添加一个数量项
            if (!ckbAllCount.IsChecked)
            {
                //往数组插入元素"数量"
                Array.Resize(ref strFields, strFields.Length + 1);
                // Appended only when the total box is unchecked. For example, {"A","B"} becomes
                // {"A","B", count}, and the count text is localized.
                strFields[strFields.Length - 1] = Program.GetString("N012", "数量");
            }

            if (DataList.Count > 0)
            {
                for (int i = 0; i < DataList.Count; i++)
                {
                    List<string> initSelectedItemText = new List<string>();
                    initSelectedItemText.Add(DataList[i]);

                    FieldControl control = CreateMergingPanelDefaultControl(initSelectedItemText);
                    if (i == 0)
                    {
                        control.IsAdd = true;
                    }
                    else { control.IsAdd = false; }

                    control.InitSelectedItemText = initSelectedItemText;
                    // Uses the same layout as the sort panel: y = 32 * i, and only the first row
                    // has IsAdd = true.
                    control.Location = new Point(0, 32 * i);
                }
            }
            else
            {
                //创建默认控件
                CreateMergingPanelDefaultControl().Location = new Point(0, 0);
            }
            // Lets the panel grow with its rows.
            MergingDataPanel.AutoSize = true;

            // Merging rows start disabled unless at least one of the two boxes is checked.
            UpdatePanelChildControlState(mergeEnabled);
        }

        /// <summary>
        /// 合并面板的默认控件
        /// </summary>
        /// <returns></returns>
        private FieldControl CreateMergingPanelDefaultControl(List<string> initSelectedItemText = null)
        {

            //ComboBox只有一个
            List<List<string>> valueSets = new List<List<string>>();
            // The choices are a copy of strFields taken now. A new row selects the array's first
            // entry by default.
            valueSets.Add(new List<string>(strFields));


            FieldControl fc = new FieldControl();
            fc.IsAdd = true;
            // A merging row has a single combo box.
            fc.ComboBoxCount = 1;
            fc.ValueSets = valueSets;
            if (initSelectedItemText == null)
            {
                initSelectedItemText = new List<string>();
                initSelectedItemText.Add(strFields[0]);
            }
            fc.Location = new Point(0, 0);
            fc.InitSelectedItemText = initSelectedItemText;
            mergingPanelfieldControls.Add(fc);
            MergingDataPanel.Controls.Add(fc);
            fc.OnAddState += FieldControl_OnAddState_MergingPanel;
            fc.OnSubState += FieldControl_OnSubState_MergingPanel;
            return fc;

        }

        /// <summary>
        /// 删除自己
        /// </summary>
        private void FieldControl_OnSubState_MergingPanel(object sender, EventArgs e)
        {
            // Uses the same remove-and-shift logic as the sort panel: the rows after the removed
            // index each move up 32.
            FieldControl control = (FieldControl)sender;
            int index = mergingPanelfieldControls.IndexOf(control);

            if (index >= 0)
            {
                mergingPanelfieldControls.Remove(control);
                MergingDataPanel.Controls.Remove(control);

                foreach (FieldControl fieldControl in mergingPanelfieldControls.Skip(index).ToList())
                {
                    fieldControl.Location = new Point(0, fieldControl.Location.Y - 32);
                }
            }
            else
            {
                Program.AppendToLog("列表中未找到该元素。");
            }
            MergingDataPanel.Refresh();
        }

        /// <summary>
        /// 增加一个
        /// </summary>
        private void FieldControl_OnAddState_MergingPanel(object sender, EventArgs e)
        {
            // Caps the rows at the number of strFields entries; for example, 3 entries allow at
            // most 3 merging rows.
            if (mergingPanelfieldControls.Count == strFields.Count())
            {
                return;
            }
            else
            {
                //当前控件数量（当前控件数量即是新一行的索引）
                int mergingPanelfieldControlsCount = mergingPanelfieldControls.Count;
                //被触发的控件
                FieldControl curControl = mergingPanelfieldControls[mergingPanelfieldControlsCount - 1];
                //创建默认控件
                FieldControl fieldControl1 = CreateMergingPanelDefaultControl();
                // The new row goes 32 pixels below the last merging row.
                fieldControl1.IsAdd = false;
                fieldControl1.Location = new Point(0, curControl.Location.Y + 32);

                MergingDataPanel.Refresh();
            }
        }

        /// <summary>
        /// 复选框状态改变事件
        /// </summary>
        private void ckbAllCount_CheckStateChanged(object sender, EventArgs e)
        {
            CCheckBox ck = sender as CCheckBox;

            // The merging rows stay enabled while either box is checked, so the other box's
            // current state is combined with this one.
            ckbAllCountState = ck.IsChecked;

            //刷新控件状态
            UpdatePanelChildControlState(ck.IsChecked || ckbSubCount.IsChecked);
        }

        private void ckbSubCount_CheckStateChanged(object sender, EventArgs e)
        {
            CCheckBox ck = sender as CCheckBox;
            ckbSubCountState = ck.IsChecked;

            //刷新控件状态
            UpdatePanelChildControlState(ck.IsChecked || ckbAllCount.IsChecked);
        }

        /// <summary>
        /// Every child of MergingDataPanel is cast to FieldControl. Both the control's own Enable
        /// flag and the standard Enabled property are set.
        /// </summary>
        private void UpdatePanelChildControlState(bool state)
        {
            int mergingPanelfieldControlsCount = MergingDataPanel.Controls.Count;
            for (int i = 0; i < mergingPanelfieldControlsCount; i++)
            {
                ((FieldControl)MergingDataPanel.Controls[i]).Enable = state;
                MergingDataPanel.Controls[i].Enabled = state;
            }
        }

        private void frmOtherSettings_VisibleChanged(object sender, EventArgs e)
        {
            List<string> curFieldsListInfo = new List<string>();
            m_frmConfigObj.GetDisplayFields(ref curFieldsListInfo);
        }
        #endregion

    }
}
