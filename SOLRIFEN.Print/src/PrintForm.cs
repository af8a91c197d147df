namespace SOLRIFEN.Print
{
    /// <summary>
    /// 打印模版管理窗口
    /// </summary>
    public class PrintForm : System.Windows.Forms.Form
    {
    }
}
