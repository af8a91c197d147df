using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace eZReportor
{
    public class UserListView : System.Windows.Forms.ListView
    {
        [DllImport("user32.dll", EntryPoint = "GetScrollPos", SetLastError = true)]
        static extern int GetScrollPos(IntPtr hWnd, int nBar);

        private const Int32 WM_HSCROLL = 0x0114;
        private const Int32 WM_VSCROLL = 0x0115;
        private const Int32 MOUSEWHEEL = 0x020A;
        private const Int32 KEYDOWN = 0x100;//WM_KEYDOWN is a keyboard message for non-system keys.     
        private int count = 0;
        private const int SB_HORZ = 0x0;
        private const int SB_VERT = 0x1;

        private System.ComponentModel.IContainer components;

        public UserListView()
        {
            InitializeComponent();
        }

        //Declare the event using ScrollEventHandler
        public event ScrollEventHandler Scroll;
        //Declare a method that raises the event
        protected virtual void OnScroll(ScrollEventArgs e)
        {
            ScrollEventHandler scrollHandler = Scroll;
            if (scrollHandler != null)
            {
                scrollHandler(this, e);
            }
        }

        protected override void WndProc(ref Message message)
        {
            if (message.Msg == 0x0F)//WM_PAINT                
            {
                // On each paint, a single column is sized to the client width; with more columns,
                // the last is sized to fill the space left over.
                if (this.View == View.Details && Columns.Count > 0)
                {
                    if (Columns.Count == 1)
                    {
                        // The width is only set when it differs, since setting it on every paint
                        // would cause repeated repaints.
                        if (Columns[0].Width != this.ClientRectangle.Width)
                            Columns[0].Width = this.ClientRectangle.Width;
                    }
                    else
                    {
                        // Likewise set only when it differs, and only while space is left over.
                        int width = this.ClientRectangle.Width;
                        for (int i = 0; i < Columns.Count - 1; i++)
                            width -= Columns[i].Width;
                        if (width > 0 && Columns[Columns.Count - 1].Width != width)
                            Columns[Columns.Count - 1].Width = width;
                    }
                }
            }

            // The widths are changed before the base paint, so this frame already uses them.
            base.WndProc(ref message);

            // Scrolling by a bar, the wheel or a key is passed on to Scroll, with the bar's new
            // position.
            if (message.Msg == WM_HSCROLL || message.Msg == WM_VSCROLL || message.Msg == MOUSEWHEEL || message.Msg == KEYDOWN)
            {
                int bar = message.Msg == WM_HSCROLL ? SB_HORZ : SB_VERT;
                ScrollEventType type = message.Msg == WM_HSCROLL || message.Msg == WM_VSCROLL ? (ScrollEventType)(message.WParam.ToInt64() & 0xFFFF) : ScrollEventType.EndScroll;
                OnScroll(new ScrollEventArgs(type, GetScrollPos(this.Handle, bar), bar == SB_HORZ ? ScrollOrientation.HorizontalScroll : ScrollOrientation.VerticalScroll));
            }
        }

        #region 初始化
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
