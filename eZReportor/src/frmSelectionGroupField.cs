#define DIY_CODE
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Data.SqlClient;
using System.Collections.Specialized;


namespace eZReportor
{
    public partial class frmSelectionGroupField : System.Windows.Forms.Form
    {
        private int gridDisplayIndex;
        private int gridGroupIndex;
        private eZReportor.frmConfig m_frmConfigObj;

        public FlexCell.Grid GetGridGroup()
        {
            return gridGroup;
        }

        public FlexCell.Grid GetDisplayGroup()
        {
            return gridDisplay;
        }

#if DIY_CODE
        private string initialValue = "";
#endif
        public frmSelectionGroupField(eZReportor.frmConfig frmConfigObj)
        {
            m_frmConfigObj = frmConfigObj;
#if DIY_CODE
            this.initialValue = Program.GetString("N176", "管道,弯头,三通,异径管,支管台,管帽,法兰,垫片,螺栓螺母,阀门,其他");
#endif
            InitializeComponent();

            btnAdd.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            btnDel.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            btnLDown.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            btnLUp.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            btnRDown.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            btnRUp.Type = SOLRIFEN.Progress.pushButton.ButtonType.ImageButton;
            this.Invalidate();
            this.languageLocalization();
        }

        private void languageLocalization()
        {
            this.gbGroupFields.Text = Program.GetString("N214", "选择分组字段");
            this.label_DisplayField.Text = Program.GetString("N188", "显示字段");
            this.label_GroupField.Text = Program.GetString("N215", "分组字段");
        }

        private void btnDel_Click(object sender, System.EventArgs e)
        {
            if (gridGroupIndex > 0)
            {
                gridDisplay.AddItem(gridGroup.Cell(gridGroupIndex, 1).Text, true);
                gridGroup.Row(gridGroupIndex).Delete();
            }
        }

        private void btnLUp_Click(object sender, System.EventArgs e)
        {
            if (gridDisplayIndex <= 1)
                return;

            gridDisplay.InsertRow(gridDisplayIndex - 1, 1);

            gridDisplay.Cell(gridDisplayIndex - 1, 1).Text = gridDisplay.Cell(gridDisplayIndex + 1, 1).Text;

            gridDisplay.Row(gridDisplayIndex + 1).Delete();
            gridDisplay.Cell(gridDisplayIndex - 1, 1).SetFocus();
        }

        private void btnLDown_Click(object sender, System.EventArgs e)
        {
            if (gridDisplayIndex == gridDisplay.Rows - 1 || gridDisplayIndex == 0)
                return;

            gridDisplay.InsertRow(gridDisplayIndex + 2, 1);
            if (gridDisplayIndex == gridDisplay.Rows - 2)
                gridDisplay.AddItem(gridDisplay.Cell(gridDisplayIndex, 1).Text, true);
            gridDisplay.Cell(gridDisplayIndex + 2, 1).Text = gridDisplay.Cell(gridDisplayIndex, 1).Text;

            gridDisplay.Row(gridDisplayIndex).Delete();
            gridDisplay.Cell(gridDisplayIndex + 1, 1).SetFocus();
        }


        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            if (gridDisplayIndex > 0)
            {
                int rows = gridGroup.Rows;
                gridGroup.AddItem(gridDisplay.Cell(gridDisplayIndex, 1).Text, true);
                gridGroup.Cell(rows, 3).Text = Program.GetString("C004", "顺序");
#if DIY_CODE
                gridGroup.Cell(rows, 4).Text = this.initialValue;
#endif
                gridDisplay.Row(gridDisplayIndex).Delete();
            }
        }

        private void btnRUp_Click(object sender, System.EventArgs e)
        {
            if (gridGroupIndex <= 1)
                return;

            gridGroup.InsertRow(gridGroupIndex - 1, 1);

            gridGroup.Cell(gridGroupIndex - 1, 1).Text = gridGroup.Cell(gridGroupIndex + 1, 1).Text;
            gridGroup.Cell(gridGroupIndex - 1, 2).Text = gridGroup.Cell(gridGroupIndex + 1, 2).Text;
            gridGroup.Cell(gridGroupIndex - 1, 3).Text = gridGroup.Cell(gridGroupIndex + 1, 3).Text;
            gridGroup.Cell(gridGroupIndex - 1, 4).Text = gridGroup.Cell(gridGroupIndex + 1, 4).Text;

            gridGroup.Row(gridGroupIndex + 1).Delete();
            gridGroup.Cell(gridGroupIndex - 1, 1).SetFocus();
        }

        private void btnRDown_Click(object sender, System.EventArgs e)
        {
            if (gridGroupIndex == gridGroup.Rows - 1 || gridGroupIndex == 0)
                return;

            gridGroup.InsertRow(gridGroupIndex + 2, 1);
            if (gridGroupIndex == gridGroup.Rows - 2)
                gridGroup.AddItem(gridGroup.Cell(gridGroupIndex, 1).Text, true);
            gridGroup.Cell(gridGroupIndex + 2, 1).Text = gridGroup.Cell(gridGroupIndex, 1).Text;
            gridGroup.Cell(gridGroupIndex + 2, 2).Text = gridGroup.Cell(gridGroupIndex, 2).Text;
            gridGroup.Cell(gridGroupIndex + 2, 3).Text = gridGroup.Cell(gridGroupIndex, 3).Text;
            gridGroup.Cell(gridGroupIndex + 2, 4).Text = gridGroup.Cell(gridGroupIndex, 4).Text;
            gridGroup.Row(gridGroupIndex).Delete();
            gridGroup.Cell(gridGroupIndex + 1, 1).SetFocus();
        }

        private void gridDisplay_DoubleClick(object Sender, System.EventArgs e)
        {
            if (gridDisplayIndex > 0)
            {
                int rows = gridGroup.Rows;
                gridGroup.AddItem(gridDisplay.Cell(gridDisplayIndex, 1).Text, true);
                gridDisplay.Row(gridDisplayIndex).Delete();
                gridGroup.Cell(rows, 3).Text = Program.GetString("C004", "顺序");
#if DIY_CODE
                gridGroup.Cell(rows, 4).Text = this.initialValue;
#endif
            }

        }

        private void gridDisplay_SelChange(object Sender, FlexCell.Grid.SelChangeEventArgs e)
        {
            gridDisplayIndex = e.FirstRow;
        }

        private void gridGroup_DoubleClick(object Sender, System.EventArgs e)
        {
            if (gridGroupIndex > 0)
            {
                gridDisplay.AddItem(gridGroup.Cell(gridGroupIndex, 1).Text, true);
                gridGroup.Row(gridGroupIndex).Delete();
            }
        }

        private void gridGroup_LeaveCell(object Sender, FlexCell.Grid.LeaveCellEventArgs e)
        {
            if (e.Col == 2 && e.Row > 0)
            {
                bool allSame = true;
                for (int i = 1; i < gridGroup.Rows; i++)
                {
                    if (gridGroup.Cell(i, 2).Text != e.Text)
                    {
                        allSame = false;
                        break;
                    }
                }

                if (!allSame && Program.MessageBoxShow(Program.GetString("N015", "显示字段必须统一，是否统一换成新字段？"), SOLRIFEN.Common.CMessageBox.MessageType.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    for (int i = 1; i < gridGroup.Rows; i++)
                    {
                        gridGroup.Cell(i, 2).Text = e.Text;
                    }
                }
            }
        }

        private void gridGroup_SelChange(object Sender, FlexCell.Grid.SelChangeEventArgs e)
        {
            gridGroupIndex = e.FirstRow;

            this.GetDisplayFieldsList();
        }

        private void GetDisplayFieldsList()
        {
            gridGroup.ComboBox(2).Items.Clear();
            gridGroup.ComboBox(2).Locked = true;
            for (int i = 1; i < gridDisplay.Rows; i++)
            {
                gridGroup.ComboBox(2).Items.Add(gridDisplay.Cell(i, 1).Text);
            }
        }

        private void frmSelectionGroupField_Load(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                gbGroupFields.Show();
                gridGroup.Show();

                gridDisplay.Cell(0, 1).Text = Program.GetString("C006", "字段名称");

                gridDisplay.Column(1).Locked = true;
                gridDisplay.Rows = 1;
                gridDisplay.Column(0).Visible = false;
                frmConfig.SetGridColor(this.gridDisplay);

                gridGroup.Cell(0, 1).Text = Program.GetString("C006", "字段名称");
                gridGroup.Cell(0, 2).Text = Program.GetString("C007", "显示字段");
                gridGroup.Cell(0, 3).Text = Program.GetString("C003", "排序类型");
#if DIY_CODE
                gridGroup.Cell(0, 4).Text = Program.GetString("N167", "自定义排序");
#endif

                gridGroup.Column(1).Locked = true;
                gridGroup.Rows = 1;
                gridGroup.Column(0).Visible = false;
                gridGroup.Column(3).Width = 50;
                gridGroup.Column(3).CellType = FlexCell.CellTypeEnum.ComboBox;
#if DIY_CODE
                gridGroup.Column(4).CellType = FlexCell.CellTypeEnum.DefaultType;
#endif
                FlexCell.ComboBox gridGroupComboBox = gridGroup.ComboBox(3);
                gridGroupComboBox.Locked = true;
                gridGroupComboBox.Items.Add(Program.GetString("C004", "顺序"));
                gridGroupComboBox.Items.Add(Program.GetString("C005", "反序"));
                gridGroup.Column(2).CellType = FlexCell.CellTypeEnum.ComboBox;
                frmConfig.SetGridColor(this.gridGroup);
            }
        }

        public void SetDisplayFields(string DisplayFields, string[] strFieldsOutput)
        {
            gridGroup.Rows = 1;
            gridDisplay.Rows = 1;

            string[] strFieldsOutputs = DisplayFields.Split(',');

            StringCollection sc = new StringCollection();

            foreach (string s in strFieldsOutput)
            {
                sc.Add(s);
            }

            foreach (string strText in strFieldsOutputs)
            {
                bool isOutputField = false;
                foreach (string s in sc)
                {
                    if (s == strText)
                    {
                        isOutputField = true;
                        sc.Remove(s);
                        break;
                    }
                }
                if (isOutputField == true)
                    gridDisplay.AddItem(strText, true);
            }
            foreach (string strText in sc)
            {
                gridDisplay.AddItem(strText, true);
            }
            
            Refresh();
        }

        public void SetGridGroupData(System.Xml.XmlNodeList xnl, int i)
        {
            gridGroup.AddItem(xnl.Item(i).Attributes["text"].Value.ToString(), true);
            gridGroup.Cell(gridGroup.Rows - 1, 2).Text = xnl.Item(i).Attributes["disfield"].Value.ToString();
            try
            {
                gridGroup.Cell(gridGroup.Rows - 1, 3).Text = xnl.Item(i).Attributes["order"].Value.ToString().CompareTo("0") == 0 ? Program.GetString("C004", "顺序") : Program.GetString("C005", "反序");
            }
            catch
            {
                gridGroup.Cell(gridGroup.Rows - 1, 3).Text = Program.GetString("C004", "顺序");
            }
#if DIY_CODE
            try
            {
                gridGroup.Cell(gridGroup.Rows - 1, 4).Text = xnl.Item(i).Attributes["CustomOrder"].Value.ToString().CompareTo("NULL") == 0 ? "" : xnl.Item(i).Attributes["CustomOrder"].Value.ToString();
            }
            catch
            {
                gridGroup.Cell(gridGroup.Rows - 1, 4).Text = this.initialValue;
            }
#endif
            for (int j = 1; j < gridDisplay.Rows; j++)
            {
                if (gridDisplay.Cell(j, 1).Text == xnl.Item(i).Attributes["name"].Value.ToString())
                {
                    gridDisplay.Row(j).Delete();
                    break;
                }
            }
        }

        public void GetSerFieldOrder(ref string strFieldsOrder)
        {
            for (int i = 1; i < gridGroup.Rows; i++)
            {
                if (strFieldsOrder == "")
                {
                    strFieldsOrder = gridGroup.Cell(i, 1).Text;
                }
                else
                {
                    strFieldsOrder = strFieldsOrder + "," + gridGroup.Cell(i, 1).Text;
                }
            }

            for (int i = 1; i < gridDisplay.Rows; i++)
            {
                if (strFieldsOrder == "")
                {
                    strFieldsOrder = gridDisplay.Cell(i, 1).Text;
                }
                else
                {
                    strFieldsOrder = strFieldsOrder + "," + gridDisplay.Cell(i, 1).Text;
                }
            }
        }

        public void GetXmlGroupData(ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement xlmeGroup)
        {
            for (int i = 1; i < gridGroup.Rows; i++)
            {
                bool displayFieldFound = false;
                for (int j = 1; j < gridDisplay.Rows; j++)
                {
                    if (gridGroup.Cell(i, 2).Text == gridDisplay.Cell(j, 1).Text)
                    {
                        displayFieldFound = true;
                        break;
                    }
                }
                if (displayFieldFound)
                {
                    System.Xml.XmlElement xmle = xmlDoc.CreateElement("Field");
                    xmle.SetAttribute("name", gridGroup.Cell(i, 1).Text);
                    xmle.SetAttribute("text", gridGroup.Cell(i, 1).Text);
                    xmle.SetAttribute("disfield", gridGroup.Cell(i, 2).Text);
                    xmle.SetAttribute("order", gridGroup.Cell(i, 3).Text.ToString().CompareTo(Program.GetString("C004", "顺序")) == 0 ? "0" : "1");
#if DIY_CODE
                    if (gridGroup.Cell(i, 4).Text != string.Empty)
                    {
                        xmle.SetAttribute("CustomOrder", gridGroup.Cell(i, 4).Text.ToString());
                    }
                    else
                    {
                        xmle.SetAttribute("CustomOrder", "NULL");
                    }
#endif
                    xlmeGroup.AppendChild(xmle);
                }
                else
                {
                    Program.MessageBoxShow(Program.GetString("N090", "请配置好分组字段的显示字段再继续！"), SOLRIFEN.Common.CMessageBox.MessageType.Warning);
                    return;
                }
            }
        }

        private void tableLayoutPanel_bkGroup_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            Color color = ColorTranslator.FromHtml("#D9D9D9");
            if (e.Row == 0 && e.Column == 0)
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds,
                    color, 1, ButtonBorderStyle.Solid,
                    color, 1, ButtonBorderStyle.Solid,
                    color, 0, ButtonBorderStyle.Solid,
                    color, 1, ButtonBorderStyle.Solid);
            }

            if (e.Row == 0 && e.Column == 1)
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds,
                    color, 1, ButtonBorderStyle.Solid,
                    color, 1, ButtonBorderStyle.Solid,
                    color, 0, ButtonBorderStyle.Solid,
                    color, 1, ButtonBorderStyle.Solid);
            }

            if (e.Row == 0 && e.Column == 2)
            {
                ControlPaint.DrawBorder(e.Graphics, e.CellBounds,
                    color, 1, ButtonBorderStyle.Solid,
                    color, 1, ButtonBorderStyle.Solid,
                    color, 1, ButtonBorderStyle.Solid,
                    color, 1, ButtonBorderStyle.Solid);
            }
        }
    }
}
