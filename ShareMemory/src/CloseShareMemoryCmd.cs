/*
 * Ends synchronisation when the close command runs: it removes the start command's instance, held
 * in ShareMemory.G_shareMemory, from the application's message filters, then unmaps the shared
 * view and closes the mapping handle kept in ShareMemoryCmd's static fields.
 */
using System;
using System.Windows.Forms;
using Aveva.ApplicationFramework.Presentation;
using US = Aveva.Pdms.Utilities.CommandLine;
using System.Runtime.InteropServices;

namespace ShareMemory
{
    public class CloseShareMemoryCmd : Aveva.ApplicationFramework.Presentation.Command
    {
        /// 调用这个函数从内存中取消映像文件。
        [DllImport("kernel32.dll")]
        internal static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);
        [DllImport("kernel32.dll")]
        internal static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// 关闭共享内存（重置销毁）
        /// </summary>
        public CloseShareMemoryCmd()
        {
            // Application initialisation logic can be placed here.

            this.Key = "CloseSynchronizatio";
        }

        public override void Execute()
        {
            //卸载消息冒泡
            Application.RemoveMessageFilter(ShareMemory.G_shareMemory);

            //删除共享内存
            if (IntPtr.Zero != ShareMemoryCmd.pBuffer)
            {
                UnmapViewOfFile(ShareMemoryCmd.pBuffer);
                // Zeroing these fields lets SharedMemoryOperating open or create and map the block
                // again on a later message, because it only does so while they are zero.
                ShareMemoryCmd.pBuffer = IntPtr.Zero;
            }
            if (IntPtr.Zero != ShareMemoryCmd.hMap)
            {
                CloseHandle(ShareMemoryCmd.hMap);
                ShareMemoryCmd.hMap = IntPtr.Zero;
            }
            return;
        }
    }
}
