using System;
using System.Windows.Forms;

namespace SOLRIFEN.Progress
{
    /// <summary>
    /// 向进度窗口发送状态消息
    /// </summary>
    public static class WinApi
    {
        public enum WndMsg
        {
            WM_START_PROGRESS = 0x0400 + 1,
            WM_UPDATE_MSGTEXT = 0x0400 + 2,
            WM_END_PROGRESS = 0x0400 + 3
        }

        /// <summary>
        /// 把消息交给句柄所属的进度窗口，在窗口的线程上处理；不等待处理完成，
        /// 所以工作线程不会因界面线程在等它而卡住。句柄不属于进度窗口（或已销毁）时消息被丢弃。
        /// </summary>
        public static void sendStateMessage(IntPtr hwnd, int msg, string text, int value)
        {
            frmProgressBar form = Control.FromHandle(hwnd) as frmProgressBar;
            if (form == null)
            {
                return;
            }
            try
            {
                form.BeginInvoke(new Action(() => form.OnStateMessage(msg, text, value)));
            }
            catch (InvalidOperationException)
            {
                // The window was destroyed between the lookup and the post.
            }
        }
    }
}
