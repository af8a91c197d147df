/*
 * Turns a DataTable's column list into two comma-separated strings: every column with its
 * lower-cased caption, and only the Int32, Single or Double columns. GetTitleString returns the
 * first and keeps the second in a field for GetFunctionString, so GetTitleString must be called
 * first.
 */
using System;
using System.Text;
using System.Data;

namespace SOLRIFEN.Print
{
    public class PrintMainFace
    {
        //返回列显示字符串
        public string GetTitleString(DataTable dataTableInput)
        {
            DataTable dt = dataTableInput;
            StringBuilder strbColumn = new StringBuilder();
            StringBuilder strbFunction = new StringBuilder();
            for (int k = 0; k < dt.Columns.Count; k++)
            {
                string columnName = dt.Columns[k].ColumnName;
                // A column Qty captioned Amount gives "?Qty@Field(amount),".
                strbColumn.Append("?" + columnName + "@Field(");
                strbColumn.Append(dt.Columns[k].Caption.ToString().ToLower() + "),");
                if ((dt.Columns[k].DataType.Name.ToLower() == "int32" || dt.Columns[k].DataType.Name.ToLower() == "single" || dt.Columns[k].DataType.Name.ToLower() == "double") )//可以存储Function的类型
                { 
                    //如果是数值型
                    strbFunction.Append(columnName + "|");
                    strbFunction.Append(dt.Columns[k].Caption.ToLower() + ",");
                }
            }
            // Removes the trailing comma; a table with no columns gives an empty string.
            if (strbColumn.Length > 0)
                strbColumn.Length--;
            // If no column is numeric, strFunction keeps the value from any earlier call.
            if (strbFunction.Length > 0)
            {
                strbFunction.Length--;
                strFunction = strbFunction.ToString();
            }

            return (strbColumn.ToString());//返回排列字符串
        }
        private string strFunction = "";
        public string GetFunctionString()
        {
            return strFunction;
        }


    }
}
