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
                // the last is set to -2 so it fills the space left over.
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
                        Columns[Columns.Count - 1].Width = -2;
                }
            }

            // The widths are changed before the base paint, so this frame already uses them.
            base.WndProc(ref message);
        }

        #region 初始化
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
