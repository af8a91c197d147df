/*
 * Lays out a row of ComboBoxCount custom combo boxes followed by one image button, and records the
 * text each box selects. The boxes are created and filled only once, in the Load handler, so
 * callers must set ComboBoxCount, ValueSets and InitSelectedItemText before the control loads.
 * Each box's Tag holds its column index, and the selection handler uses it as the key in
 * SelectedFields. IsAdd swaps the button image between two resources and decides whether a click
 * raises OnAddState or OnSubState.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace eZReportor
{
    /// <summary>
    /// 排序字段控件类
    /// </summary>
    public partial class FieldControl : UserControl
    {

        #region 自定义事件
        /// <summary>
        /// 触发添加按钮事件
        /// </summary>
        public event EventHandler OnAddState;
        /// <summary>
        /// 触发减少按钮事件
        /// </summary>
        public event EventHandler OnSubState;
        #endregion 自定义事件
        #region 属性
        /// <summary>
        /// Starts true to match the image the designer assigns to the button.
        /// </summary>
        private bool isAdd = true;
        /// <summary>
        /// 添加按钮标识
        /// </summary>
        public bool IsAdd
        {
            get { return isAdd; }
            set 
            { 
                // The setter swaps the images on every assignment, even when the value does not
                // change.
                isAdd = value;
                OnButtonStateChanged(isAdd);
            }
        }
        #endregion

        #region 字段
        

        /// <summary>
        /// 用于标识空值转换的语言
        /// </summary>
        string sapceLauguage = string.Empty;
        /// <summary>
        /// 显示转换时的空白值
        /// </summary>
        string nullValue = string.Empty;
        /// <summary>
        /// 组合控件选项值集合
        /// </summary>
        List<List<string>> valueSets = new List<List<string>>();

        /// <summary>
        /// comboBox控件选项值集合
        /// </summary>
        public List<List<string>> ValueSets
        {
            get { return valueSets; }
            set
            {
                valueSets = value;
                // Invalidate only repaints; boxes already built on Load are not refilled with the
                // new sets.
                this.Invalidate();
            }
        }


        /// <summary>
        /// 存储字段选择项
        /// </summary>
        List<string> initSelectedItemText = new List<string>();

        /// <summary>
        /// 存储字段选择项
        /// </summary>
        public List<string> InitSelectedItemText
        {
            get { return initSelectedItemText; }
            set 
            { 
                initSelectedItemText = value;
                // Refresh only repaints; the initial selection is read only during Load.
                this.Refresh();
            }
        }

        /// <summary>
        /// 用于存储自定义ComboBox
        /// </summary>
        List<CustomComboBox> comboBoxSets = new List<CustomComboBox>();

        /// <summary>
        /// comboBox选项数
        /// </summary>
        int comboBoxCount = 2;

        /// <summary>
        /// combox个数
        /// </summary>
        public int ComboBoxCount
        {
            get { return comboBoxCount; }
            set
            {
                comboBoxCount = value;
                // After Load this neither adds or removes boxes nor resizes the control.
                this.Invalidate();
            }
        }



        /// <summary>
        /// 控件集合大小
        /// </summary>
        public Size ControlSize;


        /// <summary>
        /// 用于存储多组选择项
        /// </summary>
        Dictionary<int, string> selectedFields = new Dictionary<int, string>();

        /// <summary>
        /// 存储每个CustomComboBox选择的字段
        /// </summary>
        public Dictionary<int, string> SelectedFields
        {
            get { return selectedFields; }
            // Replaces the dictionary that the selection handler writes into, so earlier entries
            // are dropped.
            set { selectedFields = value; }
        }

        /// <summary>
        /// 控制控件是否可以编辑
        /// </summary>
        bool enable = true;

        /// <summary>
        /// 控制控件可编辑性
        /// </summary>
        public bool Enable
        {
            get { return enable; }
            set { 
                enable = value;
                this.Invalidate();
            }
        }
        #endregion 字段
        #region  构造函数
        public FieldControl()
        {
            InitializeComponent();
        }
        #endregion 构造函数

        #region 自定义方法
        /// <summary>
        /// 根据按钮状态修改按钮图片
        /// </summary>
        /// <param name="isAdd"></param>
        private void OnButtonStateChanged(bool isAdd)
        {
            // The same image is used for the normal, pressed and hovered states, so the icon does
            // not change on hover or press.
            if (isAdd)
            {
                this.pushButton_func.NormalImage = global::eZReportor.Properties.Resources.加;
                this.pushButton_func.PressedImage = global::eZReportor.Properties.Resources.加;
                this.pushButton_func.HoveredImage = global::eZReportor.Properties.Resources.加;
            }
            else
            {
                this.pushButton_func.NormalImage = global::eZReportor.Properties.Resources.减;
                this.pushButton_func.PressedImage = global::eZReportor.Properties.Resources.减;
                this.pushButton_func.HoveredImage = global::eZReportor.Properties.Resources.减;
            }
        }
        #endregion 自定义方法

        #region 控件事件
        private void pushButton_func_Click(object sender, EventArgs e)
        {
            // Both events are invoked without a null check, so each must have a subscriber before
            // the button is clicked, or a NullReferenceException is thrown.
            if (isAdd)
            {
                OnAddState(this, e);
            }
            else
            {
                OnSubState(this, e);
            }
        }

        /// <summary>
        /// 窗口加载,容器化自定义
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SortFieldControl_Load(object sender, EventArgs e)
        {
            #region 容器化自定义自定义comboBox
            // Each box takes 168 px (160 wide plus an 8 px gap), and 28 px is left for the 24 px
            // button. With two boxes the width is 2 * 168 + 28 = 364. Equal minimum and maximum
            // sizes pin the control at that size.
            this.MinimumSize = new System.Drawing.Size(comboBoxCount * 168 + 28, 32);
            this.MaximumSize = new System.Drawing.Size(comboBoxCount * 168 + 28, 32);
            this.Size = new System.Drawing.Size(comboBoxCount * 168 + 28, 32);
            try
            {
                //实例化自定义组合框
                for (int i = 0; i < ComboBoxCount; i++)
                {
                    CustomComboBox editCombBox = new CustomComboBox();
                    editCombBox.DropDownStyle = ComboBoxStyle.DropDown;
                    editCombBox.Size = new Size(160, 32);
                    editCombBox.Location = new Point(168 * i, 8);
                    editCombBox.Tag = i;
                    editCombBox.SelectedIndexChanged += CustomComboBox_SelectedIndexChanged;

                    // Boxes are filled only when both lists are non-empty. Each list then needs at
                    // least ComboBoxCount entries, or indexing throws. The boxes already added
                    // stay, and the current box and all later ones are never created.
                    if (initSelectedItemText.Count > 0 && valueSets.Count > 0)
                    {
                        editCombBox.Items.AddRange(valueSets[i].ToArray());
                        // When the stored text is not found, the first item is selected, and an
                        // empty value set throws here.
                        int selectedIndex =  editCombBox.Items.IndexOf(initSelectedItemText[i]);
                        if (selectedIndex >= 0)
                        {
                            // The handler is already attached, so this raises SelectedIndexChanged
                            // and seeds SelectedFields with the initial text.
                            editCombBox.SelectedIndex = selectedIndex;
                        }
                        else
                        {
                            editCombBox.SelectedIndex = 0;
                        }
                    }

                    comboBoxSets.Add(editCombBox);
                    editCombBox.Visible = true;
                    this.Controls.Add(editCombBox);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and loading continues, so the button below is still
                // positioned.
                Program.AppendToLog("exception message " + ex.Message);
            }

           
            // Places the button right after the last box, for example at x = 336 with two boxes.
            this.pushButton_func.Location = new System.Drawing.Point(168 * comboBoxCount, 8);
            #endregion 容器化
        }

        
        /// <summary>
        /// 当用户选择不同的选项时可以立即读取选中的值
        /// 避免保存时只保存用户刚输入的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CustomComboBox comboBox= sender as CustomComboBox;
            // Tag was set to an int on Load, so the cast unboxes the column index.
            int tagIndex = (int)comboBox.Tag;
            if (selectedFields.ContainsKey(tagIndex))
            {
                // Overwriting keeps one entry per box. Text typed without a change of selection is
                // not recorded here.
                selectedFields[tagIndex] = comboBox.Text;
            }
            else
            {
                selectedFields.Add(tagIndex, comboBox.Text);
            }
        }
        #endregion
    }
}
