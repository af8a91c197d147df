/*
 * Appends a snapshot of the current view's camera, followed by the raw text of the shared block,
 * to a log file. OnStart calls PrintViewInfo, which maps the named block and copies its text. It
 * then unmaps and closes the block before reading any camera values. The GetString overloads
 * format each value as "label : values", and WriteStr appends the assembled text in the system's
 * default encoding.
 */
using System;
using System.IO;
using Ingr.SP3D.Common.Client;
using Ingr.SP3D.Common.Middle;
using System.Runtime.InteropServices;


namespace SP3DShareMemory
{
    // 打印当前视图的相机信息, 用于开发测试

    public class GetCameraInfo : BaseGraphicCommand
    {
        /// <summary>
        /// Mapped while the shared text is read, and released again right after.
        /// </summary>
        public IntPtr pBuffer = IntPtr.Zero;

        public const int INVALID_HANDLE_VALUE = -1;
        public const uint PAGE_READWRITE = 0x04;
        public const int FILE_MAP_WRITE = 0x02;

        [DllImport("kernel32")]
        public static extern IntPtr OpenFileMapping(int dwDesiredAccess, bool bInheritHandle, string lpName);
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern IntPtr CreateFileMapping(IntPtr hFile,
            IntPtr lpFileMappingAttributes, uint flProtect, uint dwMaximumSizeHigh,
            uint dwMaximumSizeLow, string lpName);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject,
           UInt32 dwDesiredAccess, UInt32 dwFileOffsetHigh,
           UInt32 dwFileOffsetLow, UInt32 dwNumberOfBytesToMap);
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr hObject);

        // write bool type := perspective
        public static string GetString(string label, bool bState)
        {
            // Example: GetString("Perspective", true) gives "Perspective : True".
            return string.Format( "{0} : {1}", label, bState);
        }

        // write Vector type := viewDir  upDirection
        public static string GetString(string label, Ingr.SP3D.Common.Middle.Vector vc)
        {
            // The label is format argument 3 but appears first: label Up with (0, 0, 1) gives "Up
            // : 0,0,1". Numbers follow the current culture's format.
            return string.Format("{3} : {0},{1},{2}", vc.X, vc.Y, vc.Z, label);
        }

        // write TextString  into log file
        public static void WriteStr(string text)
        {
            // FileMode.Append creates the file if it is missing and writes at its end, so entries
            // from every run accumulate; the file is opened and closed on each call.
            FileStream fs = new FileStream("d:\\LogInfo.txt", FileMode.Append);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);

            sw.Write(text+"\r\n");
            sw.Flush();
            sw.Close();
            fs.Close(); 
             
        }
        // write Position type := eye target
        public static string GetString(string label, Ingr.SP3D.Common.Middle.Position ps)
        {
            return string.Format("{3} : {0},{1},{2}", ps.X, ps.Y,ps.Z, label);
        }
        public static string GetString(string label, Ingr.SP3D.Common.Middle.Position ps0, Ingr.SP3D.Common.Middle.Position ps1)
        {
            // Puts two positions on one line: the first group comes from ps0 and the second from
            // ps1.
            return string.Format("{0} : {1},{2},{3}     {4},{5},{6}", label, ps0.X, ps0.Y, ps0.Z, ps1.X, ps1.Y, ps1.Z);
        }
        // write double type := frame width frame height
        public static string GetString(string label, double dVal)
        {
            return string.Format("{0} : {1}", label, dVal);
        }

        public void PrintViewInfo()   // 模拟数据切换时，正确打印当前视点的相关信息
        {
            string strSharedMemoryFlag = "sharememory";
             IntPtr hMapFile = OpenFileMapping(FILE_MAP_WRITE, false, strSharedMemoryFlag);
            // Uses the same named 1024-byte block as AbsoluteSynchronization; a block created here
            // is still empty, so received is an empty string.
            if (IntPtr.Zero == hMapFile)
                hMapFile = CreateFileMapping((System.IntPtr)INVALID_HANDLE_VALUE, IntPtr.Zero, PAGE_READWRITE, 0, 1024, strSharedMemoryFlag);
            if (IntPtr.Zero == pBuffer)
                pBuffer = MapViewOfFile(hMapFile, FILE_MAP_WRITE, 0, 0, 0);

            string received = Marshal.PtrToStringAnsi(pBuffer);
            // received is a managed copy, so the view can be released before logging; resetting
            // pBuffer makes the next call map the block again.
            UnmapViewOfFile(pBuffer);
            pBuffer = IntPtr.Zero;
            CloseHandle(hMapFile);
            string logText =  GetString("Perspective", CurrentView.Camera.Perspective)+ "\r\n";
            logText += GetString("FrameWidth", CurrentView.Camera.FrameWidth)+ "\r\n";
            logText += GetString("FrameScale", CurrentView.Camera.FrameScale)+ "\r\n";
            logText += GetString("FrameHeight", CurrentView.Camera.FrameHeight)+ "\r\n";
            logText += GetString("FocalLength", CurrentView.Camera.FocalLength)+ "\r\n";
            logText += GetString("FieldOfView", CurrentView.Camera.FieldOfView)+ "\r\n";
            logText += GetString("Eye", CurrentView.Camera.Eye)+ "\r\n";
            logText += GetString("Target", CurrentView.Camera.Target)+ "\r\n";
            // The view direction runs from eye to target, and its length is the distance
            // ReadFromMen uses for frame scale.
            Ingr.SP3D.Common.Middle.Vector viewdir = CurrentView.Camera.Target - CurrentView.Camera.Eye;
            logText += GetString("  viewdir", viewdir);
            string lenStr = string.Format ("  len={0}", viewdir.Length);
            logText += lenStr+ "\r\n";
            logText += GetString("UpDirection", CurrentView.Camera.UpDirection)+ "\r\n";
            // The raw shared record goes last, and the extra line break leaves a blank line
            // between entries.
            logText +=  received+ "\r\n";
            logText += "\r\n";

            WriteStr(logText);
        }

        public override void OnStart(int commandID, object argument)
        {
            PrintViewInfo();
        }
    }

}
