/*
 * Keeps this program's 3D view in step with another program through a 1024-byte named shared
 * memory block and a registered window message. Execute installs the instance as an application
 * message filter. Each time the registered message arrives, SharedMemoryOperating opens or creates
 * the block and maps it, then writes or reads depending on whether this process owns the
 * foreground window. Reading parses a marker-delimited text record, converts metres to millimetres
 * and runs PML that sets the radius, through point and direction of the gph3ddesign1 view. The
 * mapping handle, view pointer and last centre are static, so the close and send commands share
 * them.
 */
using Aveva.ApplicationFramework;
using Aveva.ApplicationFramework.Presentation;
using Aveva.ApplicationFramework.UiInterfaces;
using Aveva.ApplicationFramework.DotNet;
using Aveva.Pdms.Documentation;
using Aveva.Pdms.Utilities.CommandLine;
using Aveva.Pdms.Utilities.Messaging;
using Aveva.Pdms.Shared;
using Aveva.Pdms.Geometry;
using Aveva.Pdms.Publish;
using Aveva.Pdms.Maintenance;
using log4net;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;    
using System.Windows.Forms;

using US = Aveva.Pdms.Utilities.CommandLine;

namespace ShareMemory
{
    public class ShareMemoryCmd : Aveva.ApplicationFramework.Presentation.Command, IMessageFilter
    {
        public const int USER = 1024;
        /// <summary>
        /// Passing -1 as the file handle to CreateFileMapping backs the mapping with the system
        /// page file rather than a disk file.
        /// </summary>
        public const int INVALID_HANDLE_VALUE = -1;
        public const uint PAGE_READWRITE = 4;
        public const int FILE_MAP_WRITE = 2;

        //OpenFileMapping函数用于打开已有的文件映射对象（这里是打开共享内存）
        [DllImport("kernel32", EntryPoint = "OpenFileMapping")]
        public static extern IntPtr OpenFileMapping(int dwDesiredAccess, bool bInheritHandle, string lpName);

        //CreateFileMapping函数用于创建或打开文件映射对象（这里是创建共享内存）
        [DllImport("kernel32.dll")]
        internal static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr lpFileMappingAttributes, uint flProtect,
        uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);

        // 调用这个函数在共享内存上创建文件映射，注意，映射整个文件。
        [DllImport("kernel32.dll")]
        internal static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint dwDesiredAccess,
            uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap);


        // 调用这个函数从内存中取消映像文件。
        [DllImport("kernel32.dll")]
        internal static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);

        // 调用这个函数关闭通过CreateFileMapping函数打开的对象。
        [DllImport("kernel32.dll")]
        internal static extern bool CloseHandle(IntPtr hObject);

        // GetLastError获取函数运行后的错误。
        [DllImport("kernel32.dll")]
        internal static extern int GetLastError();

        /// 调用这个函数指明哪个窗体在运作中。
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        /// 调用这个函数根据进程的窗口句柄得到进程 id.
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr Hwnd, out uint lpdwProcessId);

        /// <summary>
        /// View of the mapped block and the mapping handle; both stay zero until
        /// SharedMemoryOperating succeeds, and CloseShareMemoryCmd zeroes them again.
        /// </summary>
        public static IntPtr pBuffer = IntPtr.Zero;
        public static IntPtr hMap = IntPtr.Zero;
        //PDMS模型的中心变换后的位置,初始化时,中心点为(x,y,z)=(0,0,0)
        public static float[] m_CenterPos = new float[3] { 0, 0, 0 };

        public class Win32Api
        {
            /// <summary>   
            /// 将消息放进应用程序的消息队列并返回,不等待回应。 
            /// </summary>   
            /// <param name="hWnd">将接收消息的窗口进程的句柄。如果此参数为 HWND_BROADCAST ((HWND)0xffff),  
            /// 则消息被发送给系统中所有顶级窗口。</param>   
            /// <param name="Msg">指定要发送消息的类型</param>   
            /// <param name="wParam"></param>   
            /// <param name="lParam"></param>   
            /// <returns></returns>   
            [DllImport("user32.dll", EntryPoint = "SendMessage", SetLastError = true)]
            public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

            /// <summary>
            /// RegisterWindowMessage returns the same number for the same string to every process
            /// that registers it, which is how a message posted by the other program is recognised
            /// in PreFilterMessage.
            /// </summary>
            [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern uint RegisterWindowMessage(string lpString);
        }


        /// <summary>
        /// Holds -1 until the constructor registers the message; PreFilterMessage compares incoming
        /// message numbers against it.
        /// </summary>
        public int WM_MSG_EZ_ASYNC = -1;
        /// <summary>
        /// Last record read from the block; ReadFromMen skips re-applying the view while the block
        /// still holds this exact text.
        /// </summary>
        public string m_strLastMsg = "";
        /// 视点位置
        private double[] m_CameraPos = new double[3];
        /// 目标位置
        private double[] m_TargetPos = new double[3];
        /// 相机方向
        private float[] m_Direction = new float[3];
        public ShareMemoryCmd()
        {
            WM_MSG_EZ_ASYNC = (int)Win32Api.RegisterWindowMessage("EZ_FLUSH_ASYNC_MESSGE");
            // 应用程序的初始化逻辑放置于此处.

            this.Key = "Absolute Synchronization";
        }

        /// <summary>
        /// Runs when the object is collected: it removes the filter and releases the view and
        /// handle if they are still non-zero, as CloseShareMemoryCmd does.
        /// </summary>
        ~ShareMemoryCmd()
        {
            //卸载消息冒泡
            Application.RemoveMessageFilter(this);

            //删除共享内存
            if (IntPtr.Zero != pBuffer) UnmapViewOfFile(pBuffer);
            if (IntPtr.Zero != hMap) CloseHandle(hMap);
        }
        /// <summary>
        /// 创建打开共享内存
        /// </summary>
        public void SharedMemoryOperating()
        {
            String path = @"sharememory";
            bool breturn = true;
            bool bSendMessage = true;

            // The static handle is kept across messages, so the block is opened or created only on
            // the first message after startup or after a close.
            if (hMap == IntPtr.Zero)
            {
                // Open first so that a block already created by the other program is shared rather
                // than replaced.
                hMap = OpenFileMapping(FILE_MAP_WRITE, false, path);
                if (hMap == IntPtr.Zero)
                {
                    // No existing block: create a 1024-byte page-file backed one. Every message
                    // written into it must fit in 1024 bytes including its terminating zero.
                    hMap = CreateFileMapping((IntPtr)INVALID_HANDLE_VALUE, System.IntPtr.Zero, PAGE_READWRITE, 0, 1024, path);
                }
            }

            if ((pBuffer == IntPtr.Zero) && (hMap != IntPtr.Zero))
            {
                // The view is mapped once and kept, so every later message reads and writes the
                // same memory.
                pBuffer = MapViewOfFile(hMap, FILE_MAP_WRITE, 0, 0, 0);
            }

            #region 写入内存需要先判断窗口
            IntPtr Hwnd = GetForegroundWindow();

            uint pid;
            GetWindowThreadProcessId(Hwnd, out pid);
            #endregion

            Process currentProcess = Process.GetCurrentProcess();
            int currentPid = currentProcess.Id;
            // The foreground window's owner decides the direction: when it is this process
            // WriteToMen runs, otherwise ReadFromMen applies the other program's record.
            if (pid == currentPid)
            {
                //写入
                bSendMessage = true;
            }
            else
            {
                //读取
                bSendMessage = false;
            }
            if (bSendMessage)
            {
                breturn = WriteToMen(currentPid);
            }
            else
            {
                breturn = ReadFromMen();
            }
        }
        /// <summary>
        /// 执行共享内存写入的运算
        /// </summary>
        /// <param name="iPid"></param>
        /// <returns></returns>
        public bool WriteToMen(int iPid)
        {
            //获取模型中心 
			double radius=0;
            double[] baseDirection = new double[3];
			
            double[] throughPos = new double[3];
            String radiuscmd = "!!gph3ddesign1.view.radius";
            String direcationCmd = "!!gph3ddesign1.view.direction";
            String throughCmd = "!!gph3ddesign1.view.through";
            GetPMLRealVar(radiuscmd, out radius);
            GetPMLArrayVar(direcationCmd, baseDirection);
            GetPMLArrayVar(throughCmd, throughPos);

            float[] eularAngle = vectorOperator.GetEularAngle(baseDirection);

            return true;
        }

        /// <summary>
        /// Evaluates the PML expression into the global !!VIEWRADIUS, reads it as a real and
        /// deletes the global again; value stays 0.0 when cmd is null or the assignment fails.
        /// </summary>
        public void GetPMLRealVar(string cmd, out double value)
        {
            value = 0.0;
            if (cmd != null)
            {
                Aveva.Pdms.Utilities.CommandLine.Command command = Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand("!!VIEWRADIUS=" + cmd);
                if (command.Run())
                {
                    value = command.GetPMLVariableReal("VIEWRADIUS");
                }

                // Deleted even when Run failed, so this helper leaves no temporary global behind.
                DeletePMLVar("!!VIEWRADIUS");
            }
        }

        /// <summary>
        /// Copies the first three elements of a PML array expression into value, which must have at
        /// least three slots. PML arrays start at 1, so elements 1 to 3 fill indexes 0 to 2. An
        /// element whose assignment fails leaves its slot unchanged.
        /// </summary>
        public void GetPMLArrayVar(string cmd, double[] value)
        {
            if (cmd != null)
            {
                Aveva.Pdms.Utilities.CommandLine.Command viewCameraComand = Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand("!!VIEWCAMERA=" + cmd);

                if (viewCameraComand.Run())
                {
                    Aveva.Pdms.Utilities.CommandLine.Command viewCameraComand1 = Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand("!!VIEWCAMERA1 = !!VIEWCAMERA[1]");
                    if (viewCameraComand1.Run())
                    {
                        value[0] = viewCameraComand.GetPMLVariableReal("VIEWCAMERA1");
                        DeletePMLVar("!!VIEWCAMERA1");
					}

					Aveva.Pdms.Utilities.CommandLine.Command viewCameraComand2 = Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand("!!VIEWCAMERA2 = !!VIEWCAMERA[2]");
					if (viewCameraComand2.Run())
					{
                        value[1] = viewCameraComand.GetPMLVariableReal("VIEWCAMERA2");
                        DeletePMLVar("!!VIEWCAMERA2");
					}

					Aveva.Pdms.Utilities.CommandLine.Command viewCameraComand3 = Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand("!!VIEWCAMERA3 = !!VIEWCAMERA[3]");
					if (viewCameraComand3.Run())
					{
                        value[2] = viewCameraComand.GetPMLVariableReal("VIEWCAMERA3");
                        DeletePMLVar("!!VIEWCAMERA3");
					}
				}

                // Always removed, whether or not the array assignment ran.
                DeletePMLVar("!!VIEWCAMERA");
            }
        }

        /// <summary>
        /// Runs the PML delete() method on the named variable; the result of Run is ignored.
        /// </summary>
        public void DeletePMLVar(string var)
        {
            Aveva.Pdms.Utilities.CommandLine.Command command = Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand(var + ".delete()");
            command.Run();
        }
        public static void WriteStr(String text)
        {
        }
        /// <summary>
        /// Pose decoded from one shared-memory record: the translation is in millimetres after
        /// ReadFromMen scales it, and the Euler angles h/p/r and scales u/v/w are kept as sent.
        /// </summary>
        public struct Transform
        {
            public double[] m_translation;// 单位为毫米
            public float[] m_eularAngle;
            public float[] m_scaling;
        };



        //读取内存数据
        public bool ReadFromMen()
        {
            Transform trans;

            trans = new Transform();

            double[] newTarget = new double[3] { 0, 0, 0 };
            double[] ScreenCenter = new double[3] { 0, 0, 0 };

            if (pBuffer == IntPtr.Zero)
            {
                return false;
            }
            // The block is read as a zero-terminated ANSI string, ending at the zero byte that the
            // send command places after its record.
            String szMemmory = Marshal.PtrToStringAnsi(pBuffer);
            if (szMemmory == null || szMemmory.Length <= 0)
            {
                return false;
            }
            // A repeated message for an unchanged record returns true without running the view
            // commands again.
            if (szMemmory.Equals(m_strLastMsg))
            {
                return true;
            }
            m_strLastMsg = szMemmory;


            // Each marker is found by its first occurrence. The record starts with ID and a
            // process id and lists fields in the order x y z h p r u v w a b c d e f sx sy sz. The
            // first x, y and z are therefore the single-letter markers, not the ones inside sx, sy
            // and sz.
            int indexX = szMemmory.IndexOf("x");
            int indexY = szMemmory.IndexOf("y");
            int indexZ = szMemmory.IndexOf("z");
            int indexH = szMemmory.IndexOf("h");
            int indexP = szMemmory.IndexOf("p");
            int indexR = szMemmory.IndexOf("r");
            int indexU = szMemmory.IndexOf("u");
            int indexV = szMemmory.IndexOf("v");
            int indexW = szMemmory.IndexOf("w");
            int indexA = szMemmory.IndexOf("a");
            int indexB = szMemmory.IndexOf("b");
            int indexC = szMemmory.IndexOf("c");
            int indexD = szMemmory.IndexOf("d");
            int indexE = szMemmory.IndexOf("e");
            int indexF = szMemmory.IndexOf("f");
            int indexSx = szMemmory.IndexOf("sx");
            int indexSy = szMemmory.IndexOf("sy");
            int indexSz = szMemmory.IndexOf("sz");
            //单位:米
            float meterToMill = 1000;

            double x, y, z, h, p, r, u, v, w, a, b, c;
            float d, e, f, sx, sy, sz;
            // Each value is the text between the end of its marker and the start of the next; the
            // last runs to the end of the string. Example: in "ID12x1.5y2", x is at 4 and y at 8,
            // so x is parsed from Substring(5, 3), which is "1.5". A missing or out-of-order
            // marker, or an unparsable number, rejects the whole record.
            if (!TryParseField(szMemmory, indexX, 1, indexY, out x)
                || !TryParseField(szMemmory, indexY, 1, indexZ, out y)
                || !TryParseField(szMemmory, indexZ, 1, indexH, out z)
                || !TryParseField(szMemmory, indexH, 1, indexP, out h)
                || !TryParseField(szMemmory, indexP, 1, indexR, out p)
                || !TryParseField(szMemmory, indexR, 1, indexU, out r)
                || !TryParseField(szMemmory, indexU, 1, indexV, out u)
                || !TryParseField(szMemmory, indexV, 1, indexW, out v)
                || !TryParseField(szMemmory, indexW, 1, indexA, out w)
                || !TryParseField(szMemmory, indexA, 1, indexB, out a)
                || !TryParseField(szMemmory, indexB, 1, indexC, out b)
                || !TryParseField(szMemmory, indexC, 1, indexD, out c)
                || !TryParseFloatField(szMemmory, indexD, 1, indexE, out d)
                || !TryParseFloatField(szMemmory, indexE, 1, indexF, out e)
                || !TryParseFloatField(szMemmory, indexF, 1, indexSx, out f)
                || !TryParseFloatField(szMemmory, indexSx, 2, indexSy, out sx)
                || !TryParseFloatField(szMemmory, indexSy, 2, indexSz, out sy)
                || !TryParseFloatField(szMemmory, indexSz, 2, szMemmory.Length, out sz))
            {
                return false;
            }
            // Positions arrive in metres and are scaled by 1000 to millimetres; angles, scales and
            // the d/e/f centre are left as received.
            x = x * meterToMill;
            y = y * meterToMill;
            z = z * meterToMill;
            a = a * meterToMill;
            b = b * meterToMill;
            c = c * meterToMill;
            ScreenCenter[0] = sx * meterToMill;
            ScreenCenter[1] = sy * meterToMill;
            ScreenCenter[2] = sz * meterToMill;

            trans.m_translation = new double[3] { x, y, z };
            trans.m_eularAngle = new float[3] { (float)h, (float)p, (float)r };
            trans.m_scaling = new float[3] { (float)u, (float)v, (float)w };
            newTarget[0] = a;
            newTarget[1] = b;
            newTarget[2] = c;
            // The centre stays in metres: it is only written back to the viewer as d/e/f.
            m_CenterPos[0] = d;
            m_CenterPos[1] = e;
            m_CenterPos[2] = f;
            String cmd = JointRVMCameraString(trans, newTarget, ScreenCenter);

            if (cmd != null)
            {
                // The whole multi-line PML string is passed as one command, so radius, through and
                // direction are updated together.
                US.Command command = US.Command.CreateCommand(cmd);
                command.Run();
            }
            return true;
        }

        /// <summary>
        /// Parses the text between a marker and the next marker's index with the invariant culture,
        /// so a point is always the decimal separator. It returns false when the marker is absent
        /// (index -1), when the next index lies before the value start, which covers a missing next
        /// marker, or when that index is past the end.
        /// </summary>
        private static bool TryParseField(string text, int markerIndex, int markerLength, int nextIndex, out double value)
        {
            value = 0;
            int start = markerIndex + markerLength;
            if (markerIndex < 0 || nextIndex < start || nextIndex > text.Length)
            {
                return false;
            }
            return double.TryParse(text.Substring(start, nextIndex - start), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Same rule as TryParseField, producing a float.
        /// </summary>
        private static bool TryParseFloatField(string text, int markerIndex, int markerLength, int nextIndex, out float value)
        {
            value = 0;
            int start = markerIndex + markerLength;
            if (markerIndex < 0 || nextIndex < start || nextIndex > text.Length)
            {
                return false;
            }
            return float.TryParse(text.Substring(start, nextIndex - start), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);
        }

        private VectorOperator vectorOperator = new VectorOperator();
        private double[] dir = new double[] { 0, 0, 0 };

        private double[] targetPos = new double[] {0,0,0};


        /// <summary>
        /// 执行PDMS中图片同步的视点设置
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="newTarget"></param>
        /// <returns></returns>
        public string JointRVMCameraString(Transform trans, double[] newTarget, double[] ScreenCenter)
        {
            double radius = 0.0;
            float[] baseDirection = new float[] { 0.0f, 0.0f, 1.0f };
            double dMDisEZToPDMS = 1.0;
            // The radius starts as what vectorOperator.PosToDis gives for the translation and the
            // screen centre, both in millimetres.
            radius = vectorOperator.PosToDis(trans.m_translation, ScreenCenter);

            //视锥朝向
            dir = vectorOperator.EularAngleToDirection(trans.m_eularAngle, baseDirection);
            // Example: a value of 2000 becomes a view radius of 1100.
            radius = radius * 0.55;
            // Numbers are formatted with the invariant culture, so PML always receives a point as
            // the decimal separator; dMDisEZToPDMS is 1.0 here, so positions pass through
            // unchanged.
            return $"!!gph3ddesign1.view.radius = {radius.ToString(CultureInfo.InvariantCulture)}\n" +
                $"!ViewThrough = ARRAY()\n" +
                $"!ViewThrough.Append({(trans.m_translation[0] * dMDisEZToPDMS).ToString(CultureInfo.InvariantCulture)})\n" +
                $"!ViewThrough.Append({(trans.m_translation[2] * dMDisEZToPDMS).ToString(CultureInfo.InvariantCulture)})\n" +
                $"!ViewThrough.Append({(trans.m_translation[1] * dMDisEZToPDMS).ToString(CultureInfo.InvariantCulture)})\n" +
                $"!ViewDirection = ARRAY()\n" +
                $"!ViewDirection.Append({dir[0].ToString(CultureInfo.InvariantCulture)})\n" +
                $"!ViewDirection.Append({dir[2].ToString(CultureInfo.InvariantCulture)})\n" +
                $"!ViewDirection.Append({dir[1].ToString(CultureInfo.InvariantCulture)})\n" +
                $"!!gph3ddesign1.view.through = !ViewThrough\n" +
                $"!!gph3ddesign1.view.direction = !ViewDirection";
        }

        /// <summary>
        /// Only registers the filter; no shared-memory work happens until the registered message
        /// arrives.
        /// </summary>
        public override void Execute()
        {
            Application.AddMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message m)
        {
            // Returning true consumes the message so no window processes it; every other message
            // is passed on.
            if (m.Msg == this.WM_MSG_EZ_ASYNC)
            {

                SharedMemoryOperating();


                return true;
            }
            return false;
        }
    }
}
