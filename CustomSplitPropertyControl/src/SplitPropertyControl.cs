/*
 * Provides a user control for picking a property to split on, a first delimiter and an optional
 * second delimiter, and keeps the choices in the string dictionary MySplitData. The constructor
 * loads localized texts, fills the lists and then clears MySplitData, so Load can tell whether the
 * host filled it before the control was shown. If it is empty, Load builds defaults; otherwise it
 * applies the stored values to the boxes. After that, the selection, checkbox and mouse-leave
 * handlers write each value back under a fixed key. CustomComboBox widens its drop-down list to
 * fit the longest item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using SOLRIFEN.Common;

namespace CustomSplitPropertyControl
{
    public partial class SplitPropertyControl : UserControl
    {
        /// <summary>
        /// Holds the settings under the keys SplitProperty, FirstDelimiter, HasSecondDelimiter and
        /// SecondDelimiter, with HasSecondDelimiter stored as bool.ToString text. A host can fill
        /// it after construction and before Load runs.
        /// </summary>
        public Dictionary<string, string> MySplitData { get; set; }

        /// <summary>
        /// Copy of the list passed to the constructor; later additions go to myPropertyList, not
        /// here.
        /// </summary>
        public List<string> MyPropertyList { get; set; }
        private string mWorkPath = string.Empty;
        private string mlanguage = string.Empty;
        /// <summary>
        /// Display text for the space delimiter, " (空格)" for zh-CN and " (Space)" otherwise; this
        /// text, not a space character, is what gets stored as a delimiter.
        /// </summary>
        private string sapceLauguage = string.Empty;
        /// <summary>
        /// Property entry meaning no property; selecting it disables the delimiter controls.
        /// languageLocalization changes it to "NULL" only for en-US.
        /// </summary>
        private string nullValue = "无";

        /// <summary>
        /// Bound as customComboBox1's DataSource, so items added here, as Load does, appear in the
        /// box. InitControl replaces the instance created here.
        /// </summary>
        public BindingList<string> myPropertyList = new BindingList<string>();

        public SplitPropertyControl(string language, string workPath, string localizationXmlPath, List<string> propertyList)
        {
            InitializeComponent();
            
            // Set before languageLocalization because AppendToLog writes under this path.
            mWorkPath = workPath;
            languageLocalization(language, localizationXmlPath);
            comboBox3.Enabled = false;
            checkBox1.Enabled = false;
            mlanguage = language;
            InitControl(propertyList);
        }

        private void InitControl(List<string> propertyList)
        {
            MySplitData = new Dictionary<string, string>();
            MyPropertyList = new List<string>(propertyList);
            myPropertyList = new BindingList<string>();

            foreach (string property in MyPropertyList)
            {
                myPropertyList.Add(property);
            }

            // Assigning the DataSource selects the first entry and raises
            // customComboBox1_SelectedIndexChanged, which records SplitProperty and sets the
            // enabled state of comboBox2 and checkBox1. The DataSourceChanged handler is attached
            // afterwards, so it does not run for this assignment.
            this.customComboBox1.DataSource = this.myPropertyList;
            customComboBox1.DataSourceChanged += CustomComboBox1_DataSourceChanged;

            sapceLauguage = " (空格)";
            if (mlanguage != "zh-CN")
            {
                sapceLauguage = " (Space)";
            }

            HasSecondDelimiter = false;
            comboBox2.Items.Add(sapceLauguage);
            comboBox2.Items.Add("/");
            comboBox2.Items.Add(",");

            comboBox3.Items.Add(sapceLauguage);
            comboBox3.Items.Add("/");
            comboBox3.Items.Add(",");

            // These selections raise SelectedIndexChanged and write both delimiters into
            // MySplitData; the Clear at the end drops them.
            comboBox2.SelectedIndex = 0;
            comboBox3.SelectedIndex = 0;
            // The property selection made when DataSource was assigned has already set checkBox1
            // (off for the none entry or an empty list); the first delimiter box follows it.
            comboBox2.Enabled = checkBox1.Enabled;
            comboBox3.Enabled = false;

            // The 22 covers label1's 5-pixel top offset and the 12-pixel gap between labels used
            // by MoveControl, plus 5 below; with 13-pixel labels the height is 48. Changing the
            // size raises SizeChanged, which lays the controls out.
            Height = (label1.Height + label2.Height) + 22;
            Width = label2.Width + checkBox1.Width + comboBox2.Width + comboBox3.Width;

            // Emptied so that Load finds no entries unless the host supplies its own, and then
            // builds the defaults.
            MySplitData.Clear();
        }

        private void languageLocalization(string language, string localizationXmlPath)
        {
            try
            {
                Console.WriteLine(localizationXmlPath);
                AppendToLog("SplitPropertyControl Localization Begin...");
                var xmlDoc = new XmlDocument();
                // With no resolver, the loaded file cannot pull in external DTDs or entities.
                xmlDoc.XmlResolver = null;

                xmlDoc.Load(localizationXmlPath);

                #region 英文
                // Only en-US replaces the designer texts; other languages keep the resource texts.
                // A missing node makes SelectSingleNode return null, and the resulting exception
                // lands in the catch with any texts not yet set left unchanged.
                if (language == "en-US")
                {
                    nullValue = "NULL";
                    checkBox1.Text = xmlDoc.SelectSingleNode("//SplitPropertyControl/string[@name='checkBox1.Text']").InnerText;
                    label1.Text = xmlDoc.SelectSingleNode("//SplitPropertyControl/string[@name='label1.Text']").InnerText;
                    label2.Text = xmlDoc.SelectSingleNode("//SplitPropertyControl/string[@name='label2.Text']").InnerText;
                    
                }
                #endregion
                AppendToLog("SplitPropertyControl Localization Successful!");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "SplitPropertyConstrol", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                AppendToLog("SplitPropertyControl Localization Fail!");
            }
        }

        //AddPropertyList
        void CustomComboBox1_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                AppendToLog("LoadFile Data transimt LoadData...");

                // Rebuilds Items from myPropertyList when the DataSource is replaced later.
                customComboBox1.Items.Clear();
                for (int i = 0; i < myPropertyList.Count; i++)
                {
                    customComboBox1.Items.Add(myPropertyList[i]);
                }

                AppendToLog("Transitm Successful!");
               
            }
            catch (Exception ex)
            {
                AppendToLog("Transitm Fail!");
                MessageBox.Show(ex.Message, "eZReportor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
        }

        private void SplitPropertyControl_Load(object sender, EventArgs e)
        {
            try
            {
                if (MySplitData.Count == 0)
                {
                    // The host supplied no settings, so defaults are built from what the boxes show.
                    // Keys must match those written by the change handlers.
                    MySplitData = new Dictionary<string, string>
                    {
                        {"SplitProperty", customComboBox1.Text},
                        {"FirstDelimiter", sapceLauguage},
                        {"HasSecondDelimiter", checkBox1.Checked.ToString()},
                        { "SecondDelimiter", sapceLauguage}
                    };

                }
                else
                {
                    // Reading a missing key throws KeyNotFoundException, so a host-filled
                    // dictionary needs all four keys; otherwise the catch shows the error and no
                    // value is applied.
                    if (MySplitData["HasSecondDelimiter"].CompareTo("true") == 0)
                    {
                        checkBox1.Checked = true;
                    }
                    else
                    {
                        checkBox1.Checked = false;
                    }
                   
                    string splitProperty = MySplitData["SplitProperty"];
                    string firstDeilimiter = MySplitData["FirstDelimiter"];
                    string secondDeilimiter = MySplitData["SecondDelimiter"];

                    if (!myPropertyList.Contains(splitProperty))//查询之前的设置是否都存在智能文本属性列表里，若不存在，则将它添加到列表
                    {
                        myPropertyList.Add(splitProperty);
                    }
                    // Saved values missing from the lists are appended first so that the
                    // SelectedItem assignments below can find them; for example, a stored ";"
                    // becomes a fourth item in comboBox2.
                    if (!comboBox2.Items.Contains(firstDeilimiter))
                    {
                        comboBox2.Items.Add(firstDeilimiter);
                    }
                    if (!comboBox3.Items.Contains(secondDeilimiter))
                    {
                        comboBox3.Items.Add(secondDeilimiter);
                    }

                    // bool.ToString gives "True", the form checkBox1_CheckedChanged writes.
                    // This line sets the checkbox's final state.
                    checkBox1.Checked = MySplitData["HasSecondDelimiter"].CompareTo("True") == 0;
                    // Each assignment raises its SelectedIndexChanged handler, which writes the
                    // same value back into MySplitData.
                    customComboBox1.SelectedItem = splitProperty;
                    comboBox2.SelectedItem = firstDeilimiter;
                    comboBox3.SelectedItem = secondDeilimiter;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"SplitProperty",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
            }
        }

        private void SplitPropertyControl_SizeChanged(object sender, EventArgs e)
        {
            MoveControl();
        }

        private void MoveControl()
        {
            // Layout starts from label1 at (0, 5), and each combo box sits 3 pixels above the
            // label it follows. With 13-pixel labels, label2's top is 30 and comboBox2's top is
            // 27.
            label1.Location = new Point(0, 5);  //label1 

            label2.Left = label1.Left;
            label2.Top = label1.Bottom + 12;   //label2
         
            customComboBox1.Left = label1.Right + 12;
            customComboBox1.Top = label1.Top - 3;

            comboBox2.Left = customComboBox1.Left; //分割符
            comboBox2.Top = label2.Top - 3;

            // checkBox1 sits 5 pixels right of comboBox2, and comboBox3 starts at the checkbox's
            // right edge with no gap.
            checkBox1.Left = comboBox2.Right + 5; //checkBox1
            checkBox1.Top = label2.Top;

            comboBox3.Top = checkBox1.Top - 3;  //分割符
            comboBox3.Left = checkBox1.Right;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps comboBox3's enabled state, the public HasSecondDelimiter field and the
            // "True"/"False" text in MySplitData in step.
            comboBox3.Enabled = checkBox1.Checked;
            HasSecondDelimiter = checkBox1.Checked;
            MySplitData["HasSecondDelimiter"] = checkBox1.Checked.ToString();
        }

        /// <summary>
        /// Mirrors checkBox1.Checked; it is updated by the handler above and set to false in
        /// InitControl.
        /// </summary>
        public bool HasSecondDelimiter;

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is null when no item is selected, so the resulting exception is
                // shown in a message box and nothing is stored.
                MySplitData["FirstDelimiter"] = comboBox2.SelectedItem.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"",MessageBoxButtons.OK ,MessageBoxIcon.Hand);
            }
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                MySplitData["SecondDelimiter"] = comboBox3.SelectedItem.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "",MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void customComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Any exception, such as a null SelectedItem when the list is empty, is swallowed
                // and leaves the enabled states as they were.
                MySplitData["SplitProperty"] = customComboBox1.SelectedItem.ToString();
                
                // Disabling checkBox1 does not uncheck it, so comboBox3 keeps its current enabled
                // state.
                if (customComboBox1.Text.CompareTo(nullValue) == 0)
                {
                    comboBox2.Enabled = false;
                    checkBox1.Enabled = false;
                }
                else
                {
                    comboBox2.Enabled = true;
                    checkBox1.Enabled = true;
                }
            }
            catch
            {
                //ignored
            }
        }

        /// <summary>
        /// comboBox2 and comboBox3 are editable, and typed text that selects no item is not seen by
        /// SelectedIndexChanged, so the text is captured when the mouse leaves. It overwrites the
        /// stored value even when nothing changed.
        /// </summary>
        private void comboBox2_MouseLeave(object sender, EventArgs e)
        {
            MySplitData["FirstDelimiter"] = comboBox2.Text;
        }

        private void comboBox3_MouseLeave(object sender, EventArgs e)
        {
            MySplitData["SecondDelimiter"] = comboBox3.Text;
        }

        private void AppendToLog(string msg) {
            SOLRIFEN.Common.Common.AppendToLog(mWorkPath, msg);  
        }

    }

    /// <summary>
    /// ComboBox whose drop-down list widens to fit its longest item each time it opens.
    /// </summary>
    class CustomComboBox : ComboBox
    {
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);

            // Runs after the base handler on every opening, so the width follows items added since
            // the last one.
            AdjustComboBoxDropDownListWidth();
        }

        private void AdjustComboBoxDropDownListWidth()
        {
            Graphics g = null;
            Font drawFont = null;

            try
            {
                // Starts from the control's own width, so the list is never narrower than the box.
                int width = Width;
                g = this.CreateGraphics();
                drawFont = Font;
                // A scroll bar appears once there are more items than MaxDropDownItems, so its
                // width is added to each measurement. For example, a 120-wide box whose longest
                // item measures 150, with 10 items, MaxDropDownItems 8 and a 17-pixel bar, gets
                // 167.
                int vertScrollBarWidth =
                    (Items.Count > MaxDropDownItems)
                    ? SystemInformation.VerticalScrollBarWidth : 0;

                int newWidth;
                foreach (object objItem in Items)
                {
                    if (objItem != null)
                    {
                        newWidth = (int)g.MeasureString(objItem.ToString().Trim(), drawFont).Width
                          + vertScrollBarWidth;

                        if (width < newWidth)
                            width = newWidth;
                    }
                }

                this.DropDownWidth = width;
            }
            catch { }
            finally
            {
                // Only the Graphics is disposed; drawFont is the control's own Font.
                if (g != null)
                    g.Dispose();
            }
        }
       
    }
}
