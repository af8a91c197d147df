// Stand-in for the outside 3D viewer on the other side of the "sharememory" block.
// Each line read from standard input is a camera record ("x..y..z..h..p..r..u..v..w..a..b..c..d..e..f..sx..sy..sz.."):
// the viewer writes it as "ID<pid>" + record + NUL into the block, takes the foreground, and posts the registered
// message "EZ_FLUSH_ASYNC_MESSGE", announced as the line "posted <message id>" for the host's message pump.
// Each record another process writes into the block is printed as "record <text>". End of input ends it.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Viewer
{
    internal static class Program
    {
        [DllImport("kernel32")]
        private static extern IntPtr OpenFileMapping(int dwDesiredAccess, bool bInheritHandle, string lpName);
        [DllImport("kernel32")]
        private static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr lpAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);
        [DllImport("kernel32")]
        private static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap);
        [DllImport("kernel32")]
        private static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);
        [DllImport("kernel32")]
        private static extern bool CloseHandle(IntPtr hObject);
        [DllImport("user32", CharSet = CharSet.Unicode)]
        private static extern uint RegisterWindowMessage(string lpString);
        [DllImport("user32")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        private static int Main()
        {
            IntPtr map = OpenFileMapping(2, false, "sharememory");
            if (map == IntPtr.Zero) map = CreateFileMapping((IntPtr)(-1), IntPtr.Zero, 4, 0, 1024, "sharememory");
            IntPtr block = MapViewOfFile(map, 2, 0, 0, 0);
            uint message = RegisterWindowMessage("EZ_FLUSH_ASYNC_MESSGE");
            int pid = Process.GetCurrentProcess().Id;
            // The console viewer has no window of its own: its process id stands for its window's handle.
            IntPtr window = (IntPtr)pid;
            object gate = new object();
            string last = Marshal.PtrToStringAnsi(block);
            bool running = true;

            Thread watcher = new Thread(() =>
            {
                while (running)
                {
                    lock (gate)
                    {
                        string text = Marshal.PtrToStringAnsi(block);
                        if (text != last)
                        {
                            last = text;
                            Console.WriteLine("record " + text);
                        }
                    }
                    Thread.Sleep(50);
                }
            });
            watcher.Start();
            Console.WriteLine("ready " + pid);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0) continue;
                lock (gate)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes("ID" + pid + line.Trim());
                    Marshal.Copy(bytes, 0, block, bytes.Length);
                    Marshal.WriteByte(block, bytes.Length, 0);
                    last = Marshal.PtrToStringAnsi(block);
                }
                SetForegroundWindow(window);
                Console.WriteLine("posted " + message);
            }
            running = false;
            watcher.Join();
            UnmapViewOfFile(block);
            CloseHandle(map);
            return 0;
        }
    }
}
