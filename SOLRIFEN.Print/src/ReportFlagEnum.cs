namespace SOLRIFEN.Print
{
    /// <summary>
    /// PrintMain 的工作方式（SystemFlag 按 int 存取）
    /// </summary>
    public enum ReportFlagEnum
    {
        Design = 0,     //设计器（新制表）
        System = 1,     //调范本
        Borrow = 2      //借用
    }

    /// <summary>
    /// 字段选择事件（PrintDataSource 选中树节点时引发）
    /// </summary>
    public delegate void EventSelectHandler(object sender, string strFieldSelected, bool UpCellText);

    /// <summary>
    /// 打印主界面的外部接口
    /// </summary>
    public interface IPrintMainFace
    {
    }
}
