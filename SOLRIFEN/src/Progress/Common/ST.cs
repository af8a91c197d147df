namespace SOLRIFEN.Progress.Common
{
    /// <summary>
    /// 进度窗口的状态消息（WinApi.sendStateMessage 的 msg）
    /// </summary>
    public enum ST
    {
        SetText = 30000,          //主提示文本
        SetProgressMax = 30001,   //进度条最大值
        SetProgress = 30002,      //进度条当前值
        SetErrmsg = 30003,        //弹出消息："标题;内容" 或 "内容"
        SetDetailText = 30004,    //详细信息，";" 分行
        SetCustomizetext = 30005  //进度条旁的自定义文本
    }
}
