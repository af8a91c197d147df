/*
 * Sends this program's current view to the other program through the shared block that
 * ShareMemoryCmd maps. Execute passes the process id to WriteToMen, which first stops the start
 * command from filtering messages. It then reads radius, direction and through point from PML,
 * converts them to metres with the second and third axes swapped, and writes one marker-delimited
 * text record ending in a zero byte. A target point is cached per view direction, so that changing
 * only the radius moves the sent position along the unchanged direction instead of recomputing the
 * cached point.
 */
using Aveva.ApplicationFramework.Presentation;
using Aveva.Pdms.Utilities.CommandLine;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using US = Aveva.Pdms.Utilities.CommandLine;
using Aveva.Pdms.Geometry;


namespace ShareMemory
{
    public class ShareMemoryFromPDMSCmd : Aveva.ApplicationFramework.Presentation.Command
    {
        /// 全局变量：eZCenter位置，缓存当前视点方向下的center坐标
        public static double[] G_eZTargetPositionBase = null;
        /// <summary>
        /// Direction of the last write, compared with the next one to decide whether
        /// G_eZTargetPositionBase, the cached point in metres, is recomputed; both stay null until
        /// the first write.
        /// </summary>
        public static double[] G_PDMSLastDirection = null;
        /// 调用这个函数从内存中取消映像文件。
        [DllImport("kernel32.dll")]
        internal static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);
        [DllImport("kernel32.dll")]
        internal static extern bool CloseHandle(IntPtr hObject);
        private VectorOperator vectorOperator = new VectorOperator();

        public ShareMemoryFromPDMSCmd()
        {
            // Application initialisation logic can be placed here.

            this.Key = "SynchronizationFromPDMS";
        }

        /// <summary>
        /// Releases the shared view and handle if they are still non-zero when this object is
        /// finalised, without zeroing the static fields.
        /// </summary>
        ~ShareMemoryFromPDMSCmd()
        {
            //删除共享内存
            if (IntPtr.Zero != ShareMemoryCmd.pBuffer) UnmapViewOfFile(ShareMemoryCmd.pBuffer);
            if (IntPtr.Zero != ShareMemoryCmd.hMap) CloseHandle(ShareMemoryCmd.hMap);
        }


        /// <summary>
        /// Treats two directions as equal when every component differs by less than 1e-7; both
        /// arrays need at least three elements.
        /// </summary>
        private bool IsEqualDirection(double[] value, double[] value2)
        {
            if (Math.Abs(value[0] - value2[0]) < 0.0000001 && Math.Abs(value[1] - value2[1]) < 0.0000001 && Math.Abs(value[2] - value2[2]) < 0.0000001)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 执行客户端视口同步的运算
        /// </summary>
        /// <param name="iPid"></param>
        /// <returns></returns>
        public bool WriteToMen(int iPid)
        {
            // Removing the start command's filter first means messages from the other program are
            // no longer handled after a viewpoint is sent, until the start command's Execute adds
            // the filter again.
            Application.RemoveMessageFilter(ShareMemory.G_shareMemory);

            // The buffer is non-zero only after SharedMemoryOperating has mapped it, so before the
            // first synchronisation message this writes nothing and still returns true.
            if (ShareMemoryCmd.pBuffer != IntPtr.Zero)
            {
                //获取模型中心 
                double radius = 0;
                double[] baseDirection = new double[3];
                double[] throughPos = new double[3];
                String radiuscmd = "!!gph3ddesign1.view.radius";
                String direcationCmd = "!!gph3ddesign1.view.direction";
                String throughCmd = "!!gph3ddesign1.view.through";

                GetPMLRealVar(radiuscmd, out radius);
                GetPMLArrayVar(direcationCmd, baseDirection);
                GetPMLArrayVar(throughCmd, throughPos);

                // The PML direction is reordered to [0], [2], [1] before the Euler angles are
                // taken, matching the axis swap used for positions.
                var directionPMS = new double[] { baseDirection[0], baseDirection[2], baseDirection[1] };
                //国际标准的方向，rvm的z为正上方
                float[] eularAngle = vectorOperator.GetEularAngle(directionPMS);

                float[] m_eZCenterTargetPos = new float[3];//新的中心点坐标：转换顺序Y_Z
                float[] m_eZTargetPos = new float[3];
                //如果视口方向改变，则更新中心点坐标，否则继续使用改角度下的中心点，实现旋转视角时中心点不重算
                if (G_PDMSLastDirection == null || G_eZTargetPositionBase == null || !IsEqualDirection(G_PDMSLastDirection, baseDirection))
                {
                    if (G_PDMSLastDirection == null)
                        G_PDMSLastDirection = new double[3];

                    G_PDMSLastDirection[0] = baseDirection[0];
                    G_PDMSLastDirection[1] = baseDirection[1];
                    G_PDMSLastDirection[2] = baseDirection[2];

                    // The through point in millimetres becomes metres, with the second and third
                    // axes swapped.
                    m_eZTargetPos[0] = (float)(throughPos[0]) * 0.001f;
                    m_eZTargetPos[1] = (float)(throughPos[2]) * 0.001f;
                    m_eZTargetPos[2] = (float)(throughPos[1]) * 0.001f;


                    if (G_eZTargetPositionBase == null)
                        G_eZTargetPositionBase = new double[3];

                    G_eZTargetPositionBase[0] = m_eZTargetPos[0] + (float)(baseDirection[0] * radius * 0.001f);
                    G_eZTargetPositionBase[1] = m_eZTargetPos[1] + (float)(baseDirection[2] * radius * 0.001f);
                    G_eZTargetPositionBase[2] = m_eZTargetPos[2] + (float)(baseDirection[1] * radius * 0.001f);

                }
                else
                {
                    //沿着目标点进行旋转，如果一致只需要平移
                    m_eZTargetPos[0] = (float)(G_eZTargetPositionBase[0] - baseDirection[0] * radius * 0.001f);
                    m_eZTargetPos[1] = (float)(G_eZTargetPositionBase[1] - baseDirection[2] * radius * 0.001f);
                    m_eZTargetPos[2] = (float)(G_eZTargetPositionBase[2] - baseDirection[1] * radius * 0.001f);

                }

                m_eZCenterTargetPos[0] = (float)G_eZTargetPositionBase[0];
                m_eZCenterTargetPos[1] = (float)G_eZTargetPositionBase[1];
                m_eZCenterTargetPos[2] = (float)G_eZTargetPositionBase[2];

                #region 写入实时坐标
                float[] directionEz = new float[3] { 0, 0, 0 };
                // u, v and w are sent as 1 in every record.
                directionEz[0] = directionEz[1] = directionEz[2] = 1;
                // d, e and f echo the centre last read from the other program by
                // ShareMemoryCmd.ReadFromMen, or zeros before any read.
                float[] CenterPos = ShareMemoryCmd.m_CenterPos;
                // Field order and markers must match the reader's parser. The numbers are written
                // with the invariant culture, so the decimal separator is always a point.
                String message = "ID" + iPid.ToString() + "x" + m_eZTargetPos[0].ToString(CultureInfo.InvariantCulture) + "y" + m_eZTargetPos[1].ToString(CultureInfo.InvariantCulture) + "z" + m_eZTargetPos[2].ToString(CultureInfo.InvariantCulture)
                        + "h" + eularAngle[0].ToString(CultureInfo.InvariantCulture) + "p" + eularAngle[1].ToString(CultureInfo.InvariantCulture) + "r" + eularAngle[2].ToString(CultureInfo.InvariantCulture)
                        + "u" + directionEz[0].ToString(CultureInfo.InvariantCulture) + "v" + directionEz[1].ToString(CultureInfo.InvariantCulture) + "w" + directionEz[2].ToString(CultureInfo.InvariantCulture)
                        + "a" + m_eZCenterTargetPos[0].ToString(CultureInfo.InvariantCulture) + "b" + m_eZCenterTargetPos[1].ToString(CultureInfo.InvariantCulture) + "c" + m_eZCenterTargetPos[2].ToString(CultureInfo.InvariantCulture)
                        + "d" + CenterPos[0].ToString(CultureInfo.InvariantCulture) + "e" + CenterPos[1].ToString(CultureInfo.InvariantCulture) + "f" + CenterPos[2].ToString(CultureInfo.InvariantCulture)
                        + "sx" + m_eZCenterTargetPos[0].ToString(CultureInfo.InvariantCulture) + "sy" + m_eZCenterTargetPos[1].ToString(CultureInfo.InvariantCulture) + "sz" + m_eZCenterTargetPos[2].ToString(CultureInfo.InvariantCulture);
                // UTF-8 here and the reader's ANSI read agree, because the markers and the
                // invariant-culture numbers are ASCII characters.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(message);  //字符串内容按指定编码的字节数组赋  
                ShareMemoryCmd.WriteStr(message);
                Marshal.Copy(bytes, 0, ShareMemoryCmd.pBuffer, bytes.Length);
                // The zero byte ends the string for Marshal.PtrToStringAnsi, so any longer text
                // left from an earlier record beyond it is not read.
                Marshal.WriteByte(ShareMemoryCmd.pBuffer, bytes.Length, 0);
                #endregion
            }
            return true;
        }

        /// <summary>
        /// Same PML helpers as in ShareMemoryCmd: results go through temporary globals that are
        /// deleted after reading.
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

                DeletePMLVar("!!VIEWRADIUS");
            }
        }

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

                DeletePMLVar("!!VIEWCAMERA");
            }
        }

        public void DeletePMLVar(string var)
        {
            Aveva.Pdms.Utilities.CommandLine.Command command = Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand(var + ".delete()");
            command.Run();
        }
        /// <summary>
        /// Runs the send once per button press; the process id becomes the ID prefix of the record.
        /// </summary>
        public override void Execute()
        {
            Process currentProcess = Process.GetCurrentProcess();
            int currentPid = currentProcess.Id;
            WriteToMen(currentPid);
        }
    }
}
