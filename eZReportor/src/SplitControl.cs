/*
 * Provides one row of split settings: a property box, a first-delimiter box, a second-delimiter
 * box and a plus/minus button that raises OnAddState or OnSubState. The constructor fills the
 * boxes and lays them out by language. Load then either seeds the split dictionary with each box's
 * first item or writes a stored dictionary back into the boxes. Selection and mouse-leave handlers
 * copy the boxes' values into that dictionary. When the property box is clicked or changes, it
 * asks a frmLoadData parent which properties are chosen, hides those from its own list and puts
 * back ones no longer chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CMessageBox = SOLRIFEN.Common.CMessageBox;

namespace eZReportor
{
    public class SplitControl : UserControl
    {
        /// <summary>
        /// Owning form, read only in OnComboBoxClicked; any parent other than a frmLoadData turns
        /// the list refresh there into a no-op.
        /// </summary>
        private Form m_parent;
        /// <summary>
        /// Split settings under the keys SplitProperty, FirstDelimiter and SecondDelimiter. While
        /// it is empty, the SelectedIndexChanged handlers record nothing, so selections made during
        /// construction are not stored.
        /// </summary>
        private Dictionary<string, string> mySplitData = new Dictionary<string, string>();

        /// <summary>
        /// Assigning a non-empty dictionary before Load makes Load show its values instead of the
        /// defaults. It must then hold all three keys, or the lookup in SetControlDataBySplitData
        /// throws and Load reports the error in a message box.
        /// </summary>
        public Dictionary<string, string> MySplitData
        {
            get { return mySplitData; }
            set { mySplitData = value; }
        }

        /// <summary>
        /// The button raises OnAddState while IsAdd is true and OnSubState while it is false,
        /// passing this control as sender.
        /// </summary>
        public event EventHandler OnAddState;
        public event EventHandler OnSubState;

        // 属性即列表
        private List<string> propertyList = new List<string>();

        /// <summary>
        /// Stores the list as given and appends each item to the bound list after the "None" entry
        /// added in the constructor. propertyList keeps the full ordering that OnComboBoxClicked
        /// uses to put hidden items back in place.
        /// </summary>
        public List<string> PropertyList
        {
            get { return propertyList; }
            set
            {
                propertyList = value;
                foreach (var item in propertyList)
                {
                    PropertyListData.Add(item);
                }
            }
        }

        //当排序属性复选框选择时，其他分割控件中的属性要抖动
        public event EventHandler OnSplitPropertyComboBoxClick;

        /// <summary>
        /// Data source of the property box: "None" first, then the properties not currently hidden
        /// because another control has chosen them.
        /// </summary>
        private BindingList<string> PropertyListData = new BindingList<string>();

        /// <summary>
        /// Properties this control took out of PropertyListData because they were reported as
        /// chosen elsewhere; they are reinserted once no longer reported.
        /// </summary>
        private List<string> removedPropertyList = new List<string>();


        private bool isAdd = true;

        /// <summary>
        /// Localized texts for the space delimiter and for "None", filled in InitControl. The
        /// handlers also compare box text against nullValue to decide whether a property is chosen.
        /// </summary>
        private string sapceLauguage = string.Empty;
        private string nullValue = string.Empty;

        public SplitControl(Form parent)
        {
            m_parent = parent;
            InitializeComponent();
            comboBox_dSplit.Enabled = false;
            comboBox_secondSplit.Enabled = false;

            // Runs after InitializeComponent, so the per-language positions and label texts
            // replace the designer values.
            languageLocalization();
            InitControl();

            //修改ComboBox和TextBox显示背景色。
            comboBox_dSplit.MouseLeave += new EventHandler(ComboBox_dSplit_MouseLeave);
            // These run after the designer's MouseLeave handlers on the same boxes, which were
            // attached earlier in InitializeComponent, so each value is stored before focus is
            // dropped.
            comboBox_secondSplit.MouseLeave += new EventHandler(ComboBox_dSplit_MouseLeave);
            comboBox_splitProperty.MouseLeave += new EventHandler(ComboBox_dSplit_MouseLeave);
            // DropDownList stops typing into the property box, so the user can only pick listed
            // items.
            comboBox_splitProperty.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        #region 自定义事件
        private void ComboBox_dSplit_MouseLeave(object sender, EventArgs e)
        {
            // Clearing ActiveControl takes focus away from the box once the pointer leaves it.
            this.ActiveControl = null;
        }

        public bool IsAdd
        {
            get { return isAdd; }
            // Setting this swaps the button image at once. The designer starts the button on the 加
            // image, which matches the default of true.
            set
            {
                isAdd = value;
                OnButtonStateChanged(isAdd);
            }
        }

        protected virtual void OnButtonStateChanged(bool isAdd)
        {
            if (isAdd)
            {
                // Normal, pressed and hovered states get the same image, so the button does not
                // change look when pressed or hovered.
                pushButton_func.NormalImage = Properties.Resources.加;
                pushButton_func.PressedImage = Properties.Resources.加;
                pushButton_func.HoveredImage = Properties.Resources.加;
            }
            else
            {
                pushButton_func.NormalImage = Properties.Resources.减;
                pushButton_func.PressedImage = Properties.Resources.减;
                pushButton_func.HoveredImage = Properties.Resources.减;
            }

        }

        private Image buttonImage;

        public Image ButtonImage
        {
            get { return buttonImage; }
            set { buttonImage = value; }
        }

        #endregion

        private void InitControl()
        {
            sapceLauguage = Program.GetString("N170", " (space)");
            nullValue = Program.GetString("N122", "None");

            // "None" goes in before binding and ahead of the properties that PropertyList appends;
            // the +1 in OnComboBoxClicked accounts for it.
            PropertyListData.Add(nullValue);
            comboBox_splitProperty.DataSource = PropertyListData;
            // Subscribed after the DataSource assignment, so it fires only if the data source is
            // replaced later, not for this binding.
            comboBox_splitProperty.DataSourceChanged += ComboBox_splitProperty_DataSourceChanged;

            comboBox_dSplit.Items.Add(sapceLauguage);
            comboBox_dSplit.Items.Add("/");
            comboBox_dSplit.Items.Add(",");

            // Unlike the first box, the second offers "None" as its first choice.
            comboBox_secondSplit.Items.Add(nullValue);
            comboBox_secondSplit.Items.Add(sapceLauguage);
            comboBox_secondSplit.Items.Add("/");
            comboBox_secondSplit.Items.Add(",");

            // Selecting index 0 raises SelectedIndexChanged, but the split dictionary is still
            // empty here, so nothing is recorded.
            comboBox_dSplit.SelectedIndex = 0;
            comboBox_secondSplit.SelectedIndex = 0;
            comboBox_dSplit.Enabled = false;
            comboBox_secondSplit.Enabled = false;
        }

        private void ComboBox_splitProperty_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                Program.AppendToLog("LoadFile Data transimt LoadData...");
                // BeginUpdate and EndUpdate suspend repainting while the items are replaced, and
                // the finally block ends the update even if adding fails.
                comboBox_splitProperty.BeginUpdate();
                try
                {
                    comboBox_splitProperty.Items.Clear();
                    comboBox_splitProperty.Items.AddRange(PropertyListData.ToArray<string>());
                }
                finally
                {
                    comboBox_splitProperty.EndUpdate();
                }
                Program.AppendToLog("Transitm Successful!");
            }
            catch (Exception)
            {
                // Failures are logged and not rethrown.
                Program.AppendToLog("Transitm Fail!");
            }
        }

        private void languageLocalization()
        {
            try
            {
                Program.AppendToLog("SplitPropertyControl Localization Begin...");

                Label_splitProeprty.ButtonText = Program.GetString("N171", "分割属性");
                Label_desSplit.ButtonText = Program.GetString("N172", "描述分隔符");
                Label_secondSplit.ButtonText = Program.GetString("N173", "二级分隔符");
                //换不同语言显示会造成显示重叠
                Program.AppendToLog("SplitPropertyControl Localization Successful!");

                //重新整理两个语言设置界面Label控件和ComboBox的位置和大小，因为原始的程序结构中文和英文有差异
                //需要重新设置控件Location和Size控件
                if (Program.mCurLanguage == "en-US")
                {
                    // The en-US layout gives the labels more width and the boxes less. For
                    // example, the property label is 98 wide with a 62-wide box, against 62 and
                    // 115 otherwise.
                    this.Label_splitProeprty.Location = new System.Drawing.Point(7, 9);
                    this.Label_splitProeprty.Size = new System.Drawing.Size(98, 24);
                    this.comboBox_splitProperty.Location = new System.Drawing.Point(105, 9);
                    this.comboBox_splitProperty.Size = new System.Drawing.Size(62, 22);

                    this.Label_desSplit.Location = new System.Drawing.Point(177, 9);
                    this.Label_desSplit.Size = new System.Drawing.Size(145, 22);
                    this.comboBox_dSplit.Location = new System.Drawing.Point(318, 9);
                    this.comboBox_dSplit.Size = new System.Drawing.Size(72, 22);

                    this.Label_secondSplit.Location = new System.Drawing.Point(398, 9);
                    this.Label_secondSplit.Size = new System.Drawing.Size(138, 23);
                    this.comboBox_secondSplit.Location = new System.Drawing.Point(530, 9);
                    this.comboBox_secondSplit.Size = new System.Drawing.Size(72, 22);
                }
                else
                {
                    this.Label_splitProeprty.Location = new System.Drawing.Point(7, 9);
                    this.Label_splitProeprty.Size = new System.Drawing.Size(62, 24);
                    this.comboBox_splitProperty.Location = new System.Drawing.Point(69, 9);
                    this.comboBox_splitProperty.Size = new System.Drawing.Size(115, 26);

                    this.Label_desSplit.Location = new System.Drawing.Point(197, 9);
                    this.Label_desSplit.Size = new System.Drawing.Size(79, 22);
                    this.comboBox_dSplit.Location = new System.Drawing.Point(276, 9);
                    this.comboBox_dSplit.Size = new System.Drawing.Size(114, 26);

                    this.Label_secondSplit.Location = new System.Drawing.Point(402, 9);
                    this.Label_secondSplit.Size = new System.Drawing.Size(77, 23);
                    this.comboBox_secondSplit.Location = new System.Drawing.Point(480, 9);
                    this.comboBox_secondSplit.Size = new System.Drawing.Size(114, 26);
                }

            }
            catch (Exception readErr)
            {
                // Errors are shown to the user and logged, and the layout is kept as far as it got
                // before the failure.
                Program.MessageBoxShow(readErr.Message, CMessageBox.MessageType.Error);
                Program.AppendToLog("SplitPropertyControl Localization Fail!");
                return;
            }
        }

        /// <summary>
        /// Writes a stored dictionary into the three boxes. A value missing from its box is first
        /// added as an item, so that a property not in PropertyList or a custom delimiter can still
        /// be displayed.
        /// </summary>
        private void SetControlDataBySplitData()
        {
            if (mySplitData.Count > 0)
            {
                string splitProperty = mySplitData["SplitProperty"];
                string firstDelimiter = mySplitData["FirstDelimiter"];
                string secondDelimiter = mySplitData["SecondDelimiter"];
                if (!PropertyListData.Contains(splitProperty))
                {
                    PropertyListData.Add(splitProperty);
                }
                if (!comboBox_dSplit.Items.Contains(firstDelimiter))
                {
                    comboBox_dSplit.Items.Add(firstDelimiter);
                }
                if (!comboBox_secondSplit.Items.Contains(secondDelimiter))
                {
                    comboBox_secondSplit.Items.Add(secondDelimiter);
                }
                //当Item不存在时，赋值ComboBox.Text时会清空之前的值
                comboBox_splitProperty.Text = splitProperty;
                comboBox_dSplit.Text = firstDelimiter;
                comboBox_secondSplit.Text = secondDelimiter;
            }
        }

        #region 开始状态
        private void SplitControl_Load(object sender, EventArgs e)
        {
            try
            {
                if (MySplitData.Count == 0)
                {
                    // A new dictionary object replaces the empty one, so a reference taken from
                    // MySplitData before Load no longer follows later changes. From here on, Count
                    // is above zero and the SelectedIndexChanged handlers start recording.
                    mySplitData = new Dictionary<string, string>()
                {
                    {"SplitProperty", nullValue},
                    {"FirstDelimiter", sapceLauguage},
                    // "None", the second box's first item, so the rule matches what the box shows.
                    {"SecondDelimiter", nullValue},
                };
                }
                else
                {
                    SetControlDataBySplitData();
                }
            }
            catch (Exception ee)
            {
                Program.MessageBoxShow(ee.Message, CMessageBox.MessageType.Error);
            }
        }
        #endregion

        #region 属性改变和分隔符改变事件
        private void comboBox_splitProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isenable = true;
            // Only the "None" entry disables both delimiter boxes; any property enables them.
            if (comboBox_splitProperty.Text.ToString().CompareTo(nullValue) == 0)
            {
                isenable = false;
            }
            comboBox_dSplit.Enabled = isenable;
            comboBox_secondSplit.Enabled = isenable;

            // Skipped until Load has filled the dictionary.
            if (mySplitData.Count > 0)
            {
                mySplitData["SplitProperty"] = comboBox_splitProperty.SelectedItem.ToString();
            }

            // Rebuilds this box's list from the current choices after every change.
            OnComboBoxClicked(sender, e);
        }

        private void comboBox_dSplit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mySplitData.Count > 0)
            {
                mySplitData["FirstDelimiter"] = comboBox_dSplit.SelectedItem.ToString();
            }
        }

        private void comboBox_secondSplit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mySplitData.Count > 0)
            {
                mySplitData["SecondDelimiter"] = comboBox_secondSplit.SelectedItem.ToString();
            }
        }

        private void comboBox_dSplit_MouseLeave(object sender, EventArgs e)
        {
            // Unlike the SelectedIndexChanged handlers, the mouse-leave handlers write without
            // checking Count; indexer assignment adds the key if it is missing.
            MySplitData["FirstDelimiter"] = comboBox_dSplit.Text.ToString();
        }

        private void comboBox_secondSplit_MouseLeave(object sender, EventArgs e)
        {
            MySplitData["SecondDelimiter"] = comboBox_secondSplit.Text.ToString();
        }

        private void comboBox_splitProperty_MouseLeave(object sender, EventArgs e)
        {
            // Stores the text and repeats the enable rule from the SelectedIndexChanged handler,
            // so the delimiter boxes match whatever text the box shows when the pointer leaves.
            bool isenable = true;
            MySplitData["SplitProperty"] = comboBox_splitProperty.Text.ToString();
            if (comboBox_splitProperty.Text.ToString().CompareTo(nullValue) == 0)
            {
                isenable = false;
            }
            comboBox_dSplit.Enabled = isenable;
            comboBox_secondSplit.Enabled = isenable;
        }
        #endregion

        private void pushButton_func_Click(object sender, EventArgs e)
        {
            // Which event is raised follows IsAdd at click time, and the sender passed is this
            // control rather than the button.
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
        /// Hides from this box every property the parent form reports as chosen and restores the
        /// ones it hid earlier that are no longer reported, while keeping this box's own choice
        /// visible.
        /// </summary>
        public void OnComboBoxClicked(object sender, EventArgs e)
        {
            // Read before the list changes, because removing and inserting bound items can move
            // the selection; the text is set back at the end.
            string selectedText = comboBox_splitProperty.Text;
            frmLoadData frm = m_parent as frmLoadData;
            if (frm == null)
            {
                return;
            }
            List<string> splitColumns = frm.GetCurrentSelectedSplitProperty();
            //点击的ComboBox的值先排除
            if (splitColumns != null && splitColumns.Contains(selectedText))
            {
                // Dropping this control's own choice means it is neither hidden from this box nor
                // counted when restore positions are shifted.
                splitColumns.Remove(selectedText);
            }

            // With no property chosen elsewhere, the items hidden earlier still come back.
            if (splitColumns.Count > 0 || removedPropertyList.Count > 0)
            {
                #region Add removed Items and sort PropertyListData
                // Computed before the loop below adds to removedPropertyList. These are items
                // hidden earlier that are not chosen now. Example: hidden {B, C} with chosen {C,
                // D} gives {B}.
                var itemsToRestore = removedPropertyList.Except(splitColumns).ToList();
                // Removing an absent item from a BindingList does nothing, so items already hidden
                // are removed again without effect; Distinct then drops the duplicates this loop
                // adds to removedPropertyList.
                for (int i = 0; i < splitColumns.Count; i++)
                {
                    PropertyListData.Remove(splitColumns[i]);

                    removedPropertyList.Add(splitColumns[i]);
                }
                removedPropertyList = removedPropertyList.Distinct().ToList();

                //InsertRange not BindingList属性.. 需要手动重新排序
                itemsToRestore.Sort();
                // Each restored item goes back at its position in propertyList, moved left once
                // for every chosen item ahead of it that is now out of the list, plus one for the
                // "None" entry ahead of them all. Example: propertyList A,B,C,D with B chosen
                // elsewhere, so restoring D gives 3 - 1 = 2, and 3 in the bound list.
                for (int i = 0; i < itemsToRestore.Count; i++)
                {
                    var index = propertyList.IndexOf(itemsToRestore[i]);
                    foreach (var item in splitColumns)
                    {
                        if (propertyList.IndexOf(item) < index)
                        {
                            index--;
                        }
                    }

                    try
                    {
                        // Skips items already in the list, so no item is shown twice.
                        if (!PropertyListData.Contains(itemsToRestore[i]))
                        {
                            PropertyListData.Insert(index + 1, itemsToRestore[i]);
                        }
                    }
                    catch (Exception ee)
                    {
                        // Insert throws when the computed index is past the current end of the
                        // bound list. The catch logs this and inserts at one less than
                        // propertyList's count instead.
                        Program.AppendToLog(" OnComboBoxClicked error " + ee.Message);
                        PropertyListData.Insert(propertyList.Count() - 1, itemsToRestore[i]);
                    }
                }
                // Restored items leave the hidden list, so the next call does not restore them
                // again.
                removedPropertyList.RemoveAll(item => itemsToRestore.Contains(item));
                #endregion
            }

            comboBox_splitProperty.Text = selectedText;
        }

        /// <summary>
        /// Rebuilding on each click picks up choices made in other controls since the last rebuild.
        /// </summary>
        private void comboBox_splitProperty_Click(object sender, EventArgs e)
        {
            OnComboBoxClicked(sender, e);
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private SOLRIFEN.Progress.pushButton Label_splitProeprty;
        private CustomComboBox comboBox_splitProperty;
        private SOLRIFEN.Progress.pushButton Label_desSplit;
        private CustomComboBox comboBox_dSplit;
        private SOLRIFEN.Progress.pushButton Label_secondSplit;
        private CustomComboBox comboBox_secondSplit;
        private SOLRIFEN.Progress.pushButton pushButton_func;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The constructor calls languageLocalization afterwards, which replaces
        /// the locations, sizes and label texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label_splitProeprty = new SOLRIFEN.Progress.pushButton();
            this.Label_desSplit = new SOLRIFEN.Progress.pushButton();
            this.Label_secondSplit = new SOLRIFEN.Progress.pushButton();
            this.pushButton_func = new SOLRIFEN.Progress.pushButton();
            this.comboBox_secondSplit = new CustomComboBox();
            this.comboBox_dSplit = new CustomComboBox();
            this.comboBox_splitProperty = new CustomComboBox();
            this.SuspendLayout();
            // Label_splitProeprty
            this.Label_splitProeprty.BackColor = System.Drawing.Color.White;
            this.Label_splitProeprty.BkColor = System.Drawing.Color.Black;
            this.Label_splitProeprty.Border = new System.Windows.Forms.Padding(0);
            this.Label_splitProeprty.BorderColor = System.Drawing.Color.White;
            this.Label_splitProeprty.ButtonText = "分割属性";
            this.Label_splitProeprty.Disabled = false;
            this.Label_splitProeprty.Enabled1 = true;
            this.Label_splitProeprty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.Label_splitProeprty.ForeColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.Label_splitProeprty.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.Label_splitProeprty.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.Label_splitProeprty.HoveredImage = null;
            this.Label_splitProeprty.LabelChecked = false;
            this.Label_splitProeprty.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.Label_splitProeprty.LabelUnChecked = true;
            this.Label_splitProeprty.Location = new System.Drawing.Point(7, 7);
            this.Label_splitProeprty.Margin = new System.Windows.Forms.Padding(0);
            this.Label_splitProeprty.Name = "Label_splitProeprty";
            this.Label_splitProeprty.NormalImage = null;
            this.Label_splitProeprty.Padding_Padding = new System.Windows.Forms.Padding(0);
            this.Label_splitProeprty.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.Label_splitProeprty.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.Label_splitProeprty.PressedImage = null;
            this.Label_splitProeprty.Size = new System.Drawing.Size(98, 23);
            this.Label_splitProeprty.TabIndex = 1;
            this.Label_splitProeprty.Type = (SOLRIFEN.Progress.pushButton.ButtonType)3;
            // Label_desSplit
            this.Label_desSplit.BackColor = System.Drawing.Color.White;
            this.Label_desSplit.BkColor = System.Drawing.Color.Black;
            this.Label_desSplit.Border = new System.Windows.Forms.Padding(0);
            this.Label_desSplit.BorderColor = System.Drawing.Color.White;
            this.Label_desSplit.ButtonText = "描述分隔符";
            this.Label_desSplit.Disabled = false;
            this.Label_desSplit.Enabled1 = true;
            this.Label_desSplit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.Label_desSplit.ForeColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.Label_desSplit.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.Label_desSplit.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.Label_desSplit.HoveredImage = null;
            this.Label_desSplit.LabelChecked = false;
            this.Label_desSplit.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.Label_desSplit.LabelUnChecked = true;
            this.Label_desSplit.Location = new System.Drawing.Point(177, 9);
            this.Label_desSplit.Margin = new System.Windows.Forms.Padding(0);
            this.Label_desSplit.Name = "Label_desSplit";
            this.Label_desSplit.NormalImage = null;
            this.Label_desSplit.Padding_Padding = new System.Windows.Forms.Padding(0);
            this.Label_desSplit.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.Label_desSplit.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.Label_desSplit.PressedImage = null;
            this.Label_desSplit.Size = new System.Drawing.Size(145, 22);
            this.Label_desSplit.TabIndex = 9;
            this.Label_desSplit.Type = (SOLRIFEN.Progress.pushButton.ButtonType)3;
            // Label_secondSplit
            this.Label_secondSplit.BackColor = System.Drawing.Color.White;
            this.Label_secondSplit.BkColor = System.Drawing.Color.Black;
            this.Label_secondSplit.Border = new System.Windows.Forms.Padding(0);
            this.Label_secondSplit.BorderColor = System.Drawing.Color.White;
            this.Label_secondSplit.ButtonText = "二级分隔符";
            this.Label_secondSplit.Disabled = false;
            this.Label_secondSplit.Enabled1 = true;
            this.Label_secondSplit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.Label_secondSplit.ForeColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.Label_secondSplit.HoveredBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.Label_secondSplit.HoveredBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.Label_secondSplit.HoveredImage = null;
            this.Label_secondSplit.LabelChecked = false;
            this.Label_secondSplit.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.Label_secondSplit.LabelUnChecked = true;
            this.Label_secondSplit.Location = new System.Drawing.Point(394, 9);
            this.Label_secondSplit.Margin = new System.Windows.Forms.Padding(0);
            this.Label_secondSplit.Name = "Label_secondSplit";
            this.Label_secondSplit.NormalImage = null;
            this.Label_secondSplit.Padding_Padding = new System.Windows.Forms.Padding(0);
            this.Label_secondSplit.PressedBkColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.Label_secondSplit.PressedBorderColor = System.Drawing.Color.FromArgb(0, 170, 255);
            this.Label_secondSplit.PressedImage = null;
            this.Label_secondSplit.Size = new System.Drawing.Size(138, 23);
            this.Label_secondSplit.TabIndex = 11;
            this.Label_secondSplit.Type = (SOLRIFEN.Progress.pushButton.ButtonType)3;
            // pushButton_func
            this.pushButton_func.BackColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.pushButton_func.BkColor = System.Drawing.Color.White;
            this.pushButton_func.Border = new System.Windows.Forms.Padding(1);
            this.pushButton_func.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.pushButton_func.ButtonText = "";
            this.pushButton_func.Disabled = false;
            this.pushButton_func.Enabled1 = true;
            this.pushButton_func.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.pushButton_func.ForeColor = System.Drawing.Color.FromArgb(24, 146, 240);
            this.pushButton_func.HoveredBkColor = System.Drawing.Color.FromArgb(235, 246, 255);
            this.pushButton_func.HoveredBorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.pushButton_func.HoveredImage = Properties.Resources.加;
            this.pushButton_func.LabelChecked = false;
            this.pushButton_func.LabelFont = new System.Drawing.Font("微软雅黑", 10F);
            this.pushButton_func.LabelUnChecked = true;
            this.pushButton_func.Location = new System.Drawing.Point(608, 9);
            this.pushButton_func.Margin = new System.Windows.Forms.Padding(0);
            this.pushButton_func.Name = "pushButton_func";
            this.pushButton_func.NormalImage = Properties.Resources.加;
            this.pushButton_func.Padding = new System.Windows.Forms.Padding(1);
            this.pushButton_func.Padding_Padding = new System.Windows.Forms.Padding(0);
            this.pushButton_func.PressedBkColor = System.Drawing.Color.FromArgb(235, 246, 255);
            this.pushButton_func.PressedBorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.pushButton_func.PressedImage = Properties.Resources.加;
            this.pushButton_func.Size = new System.Drawing.Size(23, 22);
            this.pushButton_func.TabIndex = 14;
            this.pushButton_func.Type = (SOLRIFEN.Progress.pushButton.ButtonType)5;
            this.pushButton_func.Click += new System.EventHandler(this.pushButton_func_Click);
            // comboBox_secondSplit
            this.comboBox_secondSplit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_secondSplit.FormattingEnabled = true;
            this.comboBox_secondSplit.Location = new System.Drawing.Point(532, 9);
            this.comboBox_secondSplit.Margin = new System.Windows.Forms.Padding(0);
            this.comboBox_secondSplit.Name = "comboBox_secondSplit";
            this.comboBox_secondSplit.Size = new System.Drawing.Size(62, 22);
            this.comboBox_secondSplit.TabIndex = 12;
            this.comboBox_secondSplit.SelectedIndexChanged += new System.EventHandler(this.comboBox_secondSplit_SelectedIndexChanged);
            this.comboBox_secondSplit.MouseLeave += new System.EventHandler(this.comboBox_secondSplit_MouseLeave);
            // comboBox_dSplit
            this.comboBox_dSplit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_dSplit.FormattingEnabled = true;
            this.comboBox_dSplit.Location = new System.Drawing.Point(322, 9);
            this.comboBox_dSplit.Margin = new System.Windows.Forms.Padding(0);
            this.comboBox_dSplit.Name = "comboBox_dSplit";
            this.comboBox_dSplit.Size = new System.Drawing.Size(61, 22);
            this.comboBox_dSplit.TabIndex = 10;
            this.comboBox_dSplit.SelectedIndexChanged += new System.EventHandler(this.comboBox_dSplit_SelectedIndexChanged);
            this.comboBox_dSplit.MouseLeave += new System.EventHandler(this.comboBox_dSplit_MouseLeave);
            // comboBox_splitProperty
            this.comboBox_splitProperty.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_splitProperty.FormattingEnabled = true;
            this.comboBox_splitProperty.Location = new System.Drawing.Point(105, 9);
            this.comboBox_splitProperty.Margin = new System.Windows.Forms.Padding(0);
            this.comboBox_splitProperty.Name = "comboBox_splitProperty";
            this.comboBox_splitProperty.Size = new System.Drawing.Size(62, 22);
            this.comboBox_splitProperty.TabIndex = 3;
            this.comboBox_splitProperty.SelectedIndexChanged += new System.EventHandler(this.comboBox_splitProperty_SelectedIndexChanged);
            this.comboBox_splitProperty.Click += new System.EventHandler(this.comboBox_splitProperty_Click);
            this.comboBox_splitProperty.MouseLeave += new System.EventHandler(this.comboBox_splitProperty_MouseLeave);
            // SplitControl
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pushButton_func);
            this.Controls.Add(this.comboBox_secondSplit);
            this.Controls.Add(this.Label_secondSplit);
            this.Controls.Add(this.comboBox_dSplit);
            this.Controls.Add(this.Label_desSplit);
            this.Controls.Add(this.comboBox_splitProperty);
            this.Controls.Add(this.Label_splitProeprty);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(642, 32);
            this.Name = "SplitControl";
            this.Size = new System.Drawing.Size(642, 32);
            this.Load += new System.EventHandler(this.SplitControl_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
