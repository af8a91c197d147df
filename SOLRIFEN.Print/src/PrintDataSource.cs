/*
 * Shows a top-most dialog that lists report items in a tree. The tree holds the fields parsed from
 * the comma list passed to the constructor and a fixed group of constants. When not in design mode
 * and FunctionString is not empty, it also holds a group of formulas. Each selection is reported
 * through FieldSelected, as the node tag (or "" for group nodes) with the auto checkbox state. OK
 * checks the last reported tag against RowHead before closing, and Cancel reports "" and sets
 * Canceled. Any other way of closing runs the cancel path.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace SOLRIFEN.Print
{
	/// <summary>
	/// PrintDataSource.cs 的摘要说明。
	/// </summary>
	public partial class PrintDataSource : System.Windows.Forms.Form
	{
		#region 声明变量 
		/// <summary>
		/// Both buttons set this before calling Close, so that FormClosing does not run the cancel
		/// path again.
		/// </summary>
		private bool bolButtonClose = false; //按钮点击标志
		
		/// <summary>
		/// This is set true only by the cancel path, which also covers closing the window directly.
		/// </summary>
		private bool canceled;
		
		private bool preOrTopRowIsNull;
		
		private DataTable recordDefineList;
		
		private string functionString;
		
		private string rowHead;
		
		/// <summary>
		/// Defaults to System. Only the Design value suppresses the formula group in Load.
		/// </summary>
		private int systemFlag=(int)ReportFlagEnum.System;
		
		/// <summary>
		/// Cleared while Load adds the root, so that any AfterSelect raised then is ignored.
		/// </summary>
		private bool canSelect=true;
		
		/// <summary>
		/// 返回的KeyTag
		/// </summary>
		private string keyTag="";
		
		/// <summary>
		/// 数据表的字段名串
		/// </summary>
		private string strFieldsName="";
		
		public event EventHandler AfterWaitStatField;	//单击统计字段设置按钮的事件
		public event EventHandler AfterWaitConvertField;	//单击映射字段设置按钮的事件
		/// <summary>
		/// This is a delegate field, not an event. It is called as (sender, tag, auto) and set to
		/// null after OK succeeds or cancel runs, so selections after that are not reported.
		/// </summary>
		public EventSelectHandler FieldSelected;
		
		#endregion
		#region 属性
		public bool Canceled
		{
			get{return canceled;}
		}
		
		public bool PreOrTopRowIsNull
		{
			get{return preOrTopRowIsNull;}
			set{preOrTopRowIsNull=value;}
		}
		
		public int SystemFlag
		{
			get{return systemFlag;}
			set{systemFlag=value;}
		}
		
		public DataTable RecordDefineList
		{
			get{return recordDefineList;}
			set{recordDefineList=value;}
		}
		
		public string FunctionString
		{
			get{return functionString;}
			set{functionString=value;}
		}
		
		public string RowHead
		{
			get{return rowHead;}
			set{rowHead=value;}
		}
		#endregion
		
		private System.Windows.Forms.TreeView tvwDataSource;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkAuto;

		public PrintDataSource()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		public PrintDataSource(string strFields)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			strFieldsName = strFields;
		}
		
		private void frmDataSource_Load(object sender, System.EventArgs e)
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(Utility.Language);
			
			string sFieldName = "";
			string[] sFields;
			char[] sSplitString = {','}; //分隔符
			int i;
			
			// An empty list still gives the database group node, just with no children.
			if(strFieldsName.Equals("")) {
				sFields = new string[0];
			} else {
				sFields = strFieldsName.Split(sSplitString);
			}
			
			TreeNode[] nodeSeg = new TreeNode[sFields.Length];
			//报表字段
			TreeNode trRoot = new TreeNode(Resources.ResStrs.DPrint27, 0, 0);
			// A tag starting with "T" marks a group node, which AfterSelect treats as not
			// selectable.
			trRoot.Tag = "TRoot";
			
			TreeNode tmpNode = new TreeNode(Resources.ResStrs.DPrint11, 1, 1);
			tmpNode.Tag = "TDB";
			trRoot.Nodes.Add(tmpNode);
			for(i = 0; i < sFields.Length; i++)
			{
				// Each entry must contain '@' after its first character. The name is the text
				// between the first character and '@': "#Qty@int" gives index 4, and Substring(1,
				// 3) gives "Qty".
				int index = sFields[i].IndexOf(Convert.ToChar("@"));
				sFieldName = sFields[i].Substring(1, index - 1);
				nodeSeg[i] = new TreeNode(sFieldName , 2 , 2);
				nodeSeg[i].Tag = sFields[i];
			}
			tmpNode.Nodes.AddRange(nodeSeg);

			//报表常量
			tmpNode = new TreeNode(Resources.ResStrs.DPrint21 , 3 , 3);
			tmpNode.Tag = "TFix";

			TreeNode tmpSubNode = new TreeNode(Resources.ResStrs.DPrint32 , 4 , 4);
			// The reported tag is a different resource string from the displayed text, and OK
			// checks this tag.
			tmpSubNode.Tag = Resources.ResStrs.DPrint33;
			tmpNode.Nodes.Add(tmpSubNode);

			tmpSubNode = new TreeNode(Resources.ResStrs.DPrint13 , 4 , 4);
			tmpSubNode.Tag = Resources.ResStrs.DPrint14;
			tmpNode.Nodes.Add(tmpSubNode);
			
			tmpSubNode = new TreeNode(Resources.ResStrs.DPrint22 , 4 , 4);
			tmpSubNode.Tag = Resources.ResStrs.DPrint23;
			tmpNode.Nodes.Add(tmpSubNode);
			
			tmpSubNode = new TreeNode(Resources.ResStrs.DPrint24 , 4 , 4);
			tmpSubNode.Tag = Resources.ResStrs.DPrint25;
			tmpNode.Nodes.Add(tmpSubNode);
			
			tmpSubNode = new TreeNode(Resources.ResStrs.DPrint15 , 4 , 4);
			tmpSubNode.Tag = Resources.ResStrs.DPrint16;
			tmpNode.Nodes.Add(tmpSubNode);

			tmpSubNode = new TreeNode(Resources.ResStrs.DPrint44 , 4 , 4);
			tmpSubNode.Tag = Resources.ResStrs.DPrint45;
			tmpNode.Nodes.Add(tmpSubNode);
			
			tmpSubNode = new TreeNode(Resources.ResStrs.DPrint37 , 4 , 4);
			tmpSubNode.Tag = Resources.ResStrs.DPrint38;
			tmpNode.Nodes.Add(tmpSubNode);
			
			trRoot.Nodes.Add(tmpNode);
			
			// FunctionString is read here unless SystemFlag is Design.
			if ((systemFlag != (int)ReportFlagEnum.Design) &&
			    (functionString.Length != 0))
			{
				//映射公式
				tmpNode = new TreeNode(Resources.ResStrs.DPrint12 , 3 , 3);
				tmpNode.Tag = "TFix";

				tmpSubNode = new TreeNode(Resources.ResStrs.DPrint41 , 4 , 4);
				tmpSubNode.Tag = Resources.ResStrs.DPrint41;
				tmpNode.Nodes.Add(tmpSubNode);

				tmpSubNode = new TreeNode(Resources.ResStrs.DPrint19 , 4 , 4);
				tmpSubNode.Tag = Resources.ResStrs.DPrint20;
				tmpNode.Nodes.Add(tmpSubNode);

				tmpSubNode = new TreeNode(Resources.ResStrs.DPrint46 , 4 , 4);
				tmpSubNode.Tag = Resources.ResStrs.DPrint47;
				tmpNode.Nodes.Add(tmpSubNode);

				tmpSubNode = new TreeNode(Resources.ResStrs.DPrint48 , 4 , 4);
				tmpSubNode.Tag = Resources.ResStrs.DPrint49;
				tmpNode.Nodes.Add(tmpSubNode);
				
				trRoot.Nodes.Add(tmpNode);
			}
			trRoot.ExpandAll();
			canSelect = false;
			this.tvwDataSource.Nodes.Add(trRoot);
			canSelect = true;
		}
		
		private void tvwDataSource_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(!canSelect) return;
            string sSelected = e.Node.Tag.ToString();
            string sFirstChar = sSelected.Substring(0 , 1);
            if(sFirstChar == "T")
            {
                // A group node disables OK and reports "" while leaving keyTag as it was.
                btnOk.Enabled = false;
                if(FieldSelected != null)
                {
					FieldSelected(this , "" , chkAuto.Checked);
                }
            }
            else
            {
				btnOk.Enabled = true;
				if(FieldSelected != null)
                {
                    // keyTag is updated only when a FieldSelected handler is attached. Without
                    // one, OK checks the previous or empty tag.
                    keyTag = sSelected;
                    FieldSelected(this , sSelected , chkAuto.Checked);
                }
            }
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			canceled = true;
			
			if(FieldSelected != null) {
				FieldSelected(this , "" , chkAuto.Checked);
			}
			FieldSelected = null;
			bolButtonClose = true;
			this.Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Each rule ties a kind of tag to a row kind, compared without case. A tag
				// containing the DPrint44 text needs "TH" and one with the DPrint32 text needs
				// "PF". A failed rule shows a message and leaves the dialog open.
				if(RowHead.ToUpper() != "TH" && keyTag.Contains(Resources.ResStrs.DPrint44)) {
					MessageBox.Show(Resources.ResStrs.DPrint3, Resources.ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				
				if(RowHead.ToUpper() != "PF" && keyTag.Contains(Resources.ResStrs.DPrint32)) {
					MessageBox.Show(Resources.ResStrs.DPrint2, Resources.ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				
				// Any tag containing "field", in any case, is allowed only for "DR".
				if(RowHead.ToUpper() != "DR" && keyTag.ToLower().IndexOf("field") > -1) {
					MessageBox.Show(Resources.ResStrs.DPrint9, Resources.ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				
				if(keyTag.ToLower().IndexOf("global") > -1) {
					// A tag containing "global" also needs "DR" when it contains the DPrint13
					// text.
					if(keyTag.Contains(Resources.ResStrs.DPrint13) && RowHead.ToUpper() != "DR") {
						MessageBox.Show(Resources.ResStrs.DPrint1, Resources.ResStrs.DPrint30, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
				}

				// On success canceled stays false, and the handler is dropped before closing.
				FieldSelected = null;
				bolButtonClose = true;
				this.Close();
			} catch (Exception ex) {
				// Exceptions raised inside the checks, such as those from RowHead, are shown and
				// keep the dialog open.
				MessageBox.Show(ex.Message);
			}
		}

		private void PrintDataSource_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing from the title bar or by code reaches here with the flag unset, so the
			// listener still receives "" and Canceled becomes true.
			if(!bolButtonClose) {
				btnCancel_Click(null,null);
			}
		}
		
		private void fieldConvertForm_AfterButtonClick(object sender, EventArgs e)
		{
			//单击映射字段设置按钮的事件
			if(AfterWaitConvertField != null) {
				// Forwards the original sender and arguments unchanged to AfterWaitConvertField.
				AfterWaitConvertField(sender,e);
			}
		}

		/// <summary>
		/// 统计字段设置对话框的按钮单击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fieldStatForm_AfterButtonClick(object sender, EventArgs e)
		{
			//单击统计字段设置按钮的事件
			if(AfterWaitStatField != null) {
				// Forwards the original sender and arguments unchanged to AfterWaitStatField.
				AfterWaitStatField(sender,e);
			}
		}
	}
}
