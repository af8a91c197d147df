/*
 * Keeps the SP3D view camera in step with a text camera record that another process places in a
 * named 1024-byte shared-memory block, and can also write SP3D's own camera into that block.
 * OnStart raises a static start flag and starts a thread running SharedMemoryOperating, which maps
 * the block once and then polls it every 50 ms. Whenever another process owns the foreground
 * window, ReadFromMen parses the tagged record, derives an up direction from its Euler angles
 * through the matrix helpers, and applies eye, target, up and frame scale to CurrentView.Camera.
 * Clearing the static flag pauses polling without ending the thread. WriteToMen produces the same
 * record layout, with Y and Z swapped on both sides.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using Ingr.SP3D.Common.Client;
using Ingr.SP3D.Common.Middle;
using System.Diagnostics;

namespace SP3DShareMemory
{
    /// <summary>
    /// Besides the polling command itself, this class holds the mapping constants, the kernel32
    /// declarations, pBuffer and WriteToMen, which AbsoluteSynchronizationToEZW inherits.
    /// </summary>
    public class AbsoluteSynchronization : BaseGraphicCommand
    {
        /// <summary>
        /// Passing -1 as the file handle to CreateFileMapping places the mapping in the system
        /// paging file instead of a disk file; PAGE_READWRITE and FILE_MAP_WRITE give the block and
        /// its view read-write access.
        /// </summary>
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

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr Hwnd, out uint lpdwProcessId);

        /// <summary>
        /// Start of the mapped view of the shared block. It stays IntPtr.Zero until first mapped,
        /// and WriteToMen and ReadFromMen both need it mapped before they run.
        /// </summary>
        public IntPtr pBuffer = IntPtr.Zero;
        /// <summary>
        /// Record last applied by ReadFromMen; a record equal to it is skipped, so an unchanged
        /// camera is not pushed to SP3D again on every poll.
        /// </summary>
        public string m_strLastMsg = "";
        /// <summary>
        /// Static, so one flag is shared by every instance and every polling thread:
        /// StopAbsoluteSynchronization clears it to pause polling, and OnStart sets it again.
        /// </summary>
        public static bool m_bStartSynchronization = false;
        /// <summary>
        /// Keeps the reader thread looping while the command is active.
        /// </summary>
        public bool m_running = true;
        const double xre_pi = 3.1415926535897932384626433832795;
        /// <summary>
        /// Degrees to radians: 90 degrees times this factor gives pi/2, about 1.5708.
        /// </summary>
        const double xre_degree_to_radian = xre_pi / 180.0f;
        /// <summary>
        /// Four matrix rows, each a double[4] that Matrix4x4RotationYawPitchRoll allocates; a
        /// default instance holds null rows until that method fills it.
        /// </summary>
        public struct Matrix4x4f
        {
            public double[] Matrix4x4f1;
            public double[] Matrix4x4f2;
            public double[] Matrix4x4f3;
            public double[] Matrix4x4f4;
        };
        /// <summary>
        /// The shared flag is raised before the thread starts, so the new thread's first pass
        /// already polls; each call starts one more thread of its own.
        /// </summary>
        public override void OnStart(int commandID, object argument)
        {
            m_bStartSynchronization = true;
            ThreadStart threadDelegate = new ThreadStart(SharedMemoryOperating);
            Thread thread = new Thread(threadDelegate);
            thread.Start();
        }
        public void SharedMemoryOperating()
        {
            // Opening the named mapping first joins a block the other side has already made; only
            // when none exists is a new 1024-byte block created under the same name.
            string strSharedMemoryFlag = "sharememory";
             IntPtr hMapFile = OpenFileMapping(FILE_MAP_WRITE, false, strSharedMemoryFlag);
            if (IntPtr.Zero == hMapFile)
                hMapFile = CreateFileMapping((System.IntPtr)INVALID_HANDLE_VALUE, IntPtr.Zero, PAGE_READWRITE, 0, 1024, strSharedMemoryFlag);
            // The view is mapped only once per instance; mapping length 0 maps the whole 1024-byte
            // object. The view keeps the mapping alive, so the handle is closed at once.
            if (IntPtr.Zero == pBuffer)
                pBuffer = MapViewOfFile(hMapFile, FILE_MAP_WRITE, 0, 0, 0);
            CloseHandle(hMapFile);

            // Compared below with the owner of the foreground window, to tell when SP3D itself is
            // in front.
            int nCurrentProcessID = Process.GetCurrentProcess().Id;
            
            bool ReadResult = true;
            // Each active pass sleeps 50 ms first, giving at most about 20 polls per second; the
            // loop ends only when m_running turns false.
            while ( m_running  )
            {
                // While paused, the thread only sleeps and rechecks the flag; the view stays
                // mapped, so polling can resume at once.
                if( false == m_bStartSynchronization )
                {
                        Thread.Sleep(50);
                    continue;
                }
               
                Thread.Sleep(50);
                try
                {
                  
                    // While SP3D's own window is in front, the record is not applied, so camera
                    // moves made in SP3D are not overwritten; reading resumes as soon as another
                    // process's window comes to the front.
                    IntPtr hForeground = GetForegroundWindow();
                    UInt32 currentForeProcessID =0;
                    GetWindowThreadProcessId(hForeground, out currentForeProcessID);

                    if (currentForeProcessID == nCurrentProcessID)
                    {
                        continue;
                    }
                    else
                    {
                               // ReadFromMen returns false only for an empty record, such as a
                               // newly created block that nothing has written yet. Malformed
                               // records throw instead and reach the catch below.
                               ReadResult = ReadFromMen();    

                            if (!ReadResult)
                            {
                                Console.WriteLine("***** Synchronization Param Invalid *****" + "\r\n");
                                continue;
                            }
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure in one pass, such as a number that will not parse, is printed, and
                    // the loop continues with the next poll.
                    Console.WriteLine("* exception comes when AbsoluteSynchronization** " + ex.Message + "\r\n");
                }

            }
        }
        /// <summary>
        /// Writes SP3D's camera into the shared block as one text record. Each field is a lowercase
        /// tag followed by an invariant-culture number, in the order ID, x, y, z, h, p, r, u, v, w,
        /// a, b, c, d, e, f, sx, sy, sz. This matches the order ReadFromMen parses. pBuffer must
        /// already be mapped.
        /// </summary>
        public bool WriteToMen(int nProcessID)
        {
            Ingr.SP3D.Common.Client.Camera camera = CurrentView.Camera;

            Ingr.SP3D.Common.Middle.Vector l_eular = new Ingr.SP3D.Common.Middle.Vector();
            // The three Euler fields are always written as 1, not taken from the camera.
            l_eular.X = l_eular.Y = l_eular.Z = 1.0f;

            // Eye and target are written with Y and Z swapped, and ReadFromMen swaps them back.
            // Example: process 10 with eye (1, 2, 3) gives a record beginning
            // ID10x1y3z2h1p1r1u1.0000000000.
            string strMsg = "ID" + nProcessID.ToString();
            strMsg += "x" + camera.Eye.X.ToString(CultureInfo.InvariantCulture);
            strMsg += "y" + camera.Eye.Z.ToString(CultureInfo.InvariantCulture);
            strMsg += "z" + camera.Eye.Y.ToString(CultureInfo.InvariantCulture);
            strMsg += "h" + l_eular.X.ToString(CultureInfo.InvariantCulture);
            strMsg += "p" + l_eular.Z.ToString(CultureInfo.InvariantCulture);
            strMsg += "r" + l_eular.Y.ToString(CultureInfo.InvariantCulture);
            strMsg += "u" + "1.0000000000" + "v" + "1.0000000000" + "w" + "1.0000000000" + "a" + camera.Target.X.ToString(CultureInfo.InvariantCulture);
            strMsg += "b" + camera.Target.Z.ToString(CultureInfo.InvariantCulture);
            strMsg += "c" + camera.Target.Y.ToString(CultureInfo.InvariantCulture);
            // The sx, sy and sz fields repeat the target already sent in a, b and c; ReadFromMen
            // takes its camera target from the sx group.
            strMsg += "d" + "1.0000000000" + "e" + "1.0000000000" + "f" + "1.0000000000" + "sx" + camera.Target.X.ToString(CultureInfo.InvariantCulture);
            strMsg += "sy" + camera.Target.Z.ToString(CultureInfo.InvariantCulture);
            strMsg += "sz" + camera.Target.Y.ToString(CultureInfo.InvariantCulture);

            // The record plus its terminating zero byte has to fit in the 1024-byte block.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strMsg);
            // Copies all the UTF-8 bytes of the record. A zero byte ends the record, so no tail of
            // a longer earlier record is left behind it.
            Marshal.Copy(bytes, 0, pBuffer, bytes.Length);
            Marshal.WriteByte(pBuffer, bytes.Length, 0);

            return true;
        }
        /// <summary>
        /// Builds a rotation matrix from yaw, pitch and roll in radians and stores it row by row in
        /// the four arrays. Every element is rounded through float before being stored as double,
        /// so the result carries only single precision.
        /// </summary>
        public void Matrix4x4RotationYawPitchRoll(out Matrix4x4f mOut, double yaw, double pitch, double roll)
        {
            mOut = new Matrix4x4f();
            mOut.Matrix4x4f1 = new double[4];
            mOut.Matrix4x4f2 = new double[4];
            mOut.Matrix4x4f3 = new double[4];
            mOut.Matrix4x4f4 = new double[4];
            double s_yaw = Math.Sin(yaw);
            double c_yaw = Math.Cos(yaw);
            double s_pitch = Math.Sin(pitch);
            double c_pitch = Math.Cos(pitch);
            double s_roll = Math.Sin(roll);
            double c_roll = Math.Cos(roll);
            // With all three angles zero, every sine is 0 and every cosine 1, so the upper 3x3
            // becomes the identity: row 1 is (1, 0, 0), row 2 is (0, 1, 0) and row 3 is (0, 0, 1).
            mOut.Matrix4x4f1[0] = (float)(s_yaw * s_pitch * s_roll + c_yaw * c_roll);
            mOut.Matrix4x4f1[1] = (float)(s_roll * c_pitch);
            mOut.Matrix4x4f1[2] = (float)(c_yaw * s_pitch * s_roll - s_yaw * c_roll);
            mOut.Matrix4x4f2[0] = (float)(s_yaw * s_pitch * c_roll - c_yaw * s_roll);
            mOut.Matrix4x4f2[1] = (float)(c_roll * c_pitch);
            mOut.Matrix4x4f2[2] = (float)(c_yaw * s_pitch * c_roll + s_yaw * s_roll);
            mOut.Matrix4x4f3[0] = (float)(s_yaw * c_pitch);
            mOut.Matrix4x4f3[1] = (float)(-s_pitch);
            mOut.Matrix4x4f3[2] = (float)(c_yaw * c_pitch);
            // No translation: the fourth row and column are zero except the bottom-right 1, so
            // Vector3Transform applies only the rotation.
            mOut.Matrix4x4f4[0] = mOut.Matrix4x4f4[1] = mOut.Matrix4x4f4[2] = mOut.Matrix4x4f3[3] = mOut.Matrix4x4f2[3] = mOut.Matrix4x4f1[3] = 0.0f;
            mOut.Matrix4x4f4[3] = 1.0f;
        }
        public void EularAngleToMatrix(out Matrix4x4f matrix, Ingr.SP3D.Common.Middle.Vector eularAngle)
        {
            // X is taken as yaw, Y as pitch and Z as roll, each converted from degrees.
            Matrix4x4RotationYawPitchRoll(out matrix, eularAngle.X * xre_degree_to_radian, eularAngle.Y * xre_degree_to_radian, eularAngle.Z * xre_degree_to_radian);
        }
        /// <summary>
        /// Multiplies v, taken as a row vector with an implied fourth component of 1, by mat.
        /// Output component i is the sum of v[0..2] times column i of the first three rows, plus
        /// row 4's entry i. v needs at least three elements; vOut gets four.
        /// </summary>
        public void Vector3Transform(out float[] vOut, float[] v, Matrix4x4f mat)
        {
            vOut = new float[4];
            vOut[0] = (float)(v[0] * mat.Matrix4x4f1[0] + v[1] * mat.Matrix4x4f2[0] + v[2] * mat.Matrix4x4f3[0] + mat.Matrix4x4f4[0]);
            vOut[1] = (float)(v[0] * mat.Matrix4x4f1[1] + v[1] * mat.Matrix4x4f2[1] + v[2] * mat.Matrix4x4f3[1] + mat.Matrix4x4f4[1]);
            vOut[2] = (float)(v[0] * mat.Matrix4x4f1[2] + v[1] * mat.Matrix4x4f2[2] + v[2] * mat.Matrix4x4f3[2] + mat.Matrix4x4f4[2]);
            vOut[3] = (float)(v[0] * mat.Matrix4x4f1[3] + v[1] * mat.Matrix4x4f2[3] + v[2] * mat.Matrix4x4f3[3] + mat.Matrix4x4f4[3]);
        }
        /// <summary>
        /// Scales v to unit length into vOut. The length is computed before any write, so v and
        /// vOut may be the same vector, as EularAngleToDirection passes them. A zero-length v
        /// leaves vOut unchanged.
        /// </summary>
        public void Vector3Normalize(Ingr.SP3D.Common.Middle.Vector vOut, Ingr.SP3D.Common.Middle.Vector v)
        {
            double s = Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z);
            if (0 == s)
                return;
            double fs = 1.0f / s;
            vOut.X = v.X * fs;
            vOut.Y = v.Y * fs;
            vOut.Z = v.Z * fs;
        }
        /// <summary>
        /// Rotates dir by the Euler angles, given in degrees, and returns the first three
        /// transformed components as a unit vector; the fourth component is dropped.
        /// </summary>
        public Ingr.SP3D.Common.Middle.Vector EularAngleToDirection(Ingr.SP3D.Common.Middle.Vector eular, float[] dir)
        {
            Matrix4x4f matrix = new Matrix4x4f();
            EularAngleToMatrix(out matrix, eular);
            float[] result = new float[4];
            Vector3Transform(out result, dir, matrix);

            Ingr.SP3D.Common.Middle.Vector l_vector = new Ingr.SP3D.Common.Middle.Vector();
            l_vector.X = result[0];
            l_vector.Y = result[1];
            l_vector.Z = result[2];

            Vector3Normalize(l_vector, l_vector);
            return l_vector;
        }
        /// <summary>
        /// Gives the up hint for ReadFromMen. It rotates (0, 1, 0) by the Euler angles, which picks
        /// row 2 of the rotation matrix, and then swaps Y and Z. With all angles zero it returns
        /// (0, 0, 1).
        /// </summary>
        public Ingr.SP3D.Common.Middle.Vector DirTransform(Ingr.SP3D.Common.Middle.Vector eular)
        {
            float[] dir = new float[3] { 0.0f, 1.0f, 0.0f };
            Ingr.SP3D.Common.Middle.Vector tmp = EularAngleToDirection(eular, dir);

            Ingr.SP3D.Common.Middle.Vector l_vector = new Ingr.SP3D.Common.Middle.Vector();
            l_vector.X = tmp.X;
            l_vector.Y = tmp.Z;
            l_vector.Z = tmp.Y;

            return l_vector;
        }
        /// <summary>
        /// Returns a vector perpendicular to the view direction, lying in the plane of the view
        /// direction and up, and turned to point the same way as up. Example: eye at the origin,
        /// target (1, 0, 0), up (0, 0, 1): right is (0, -1, 0), and the second cross product gives
        /// (0, 0, -1). Its dot with up is -1, so it is flipped to (0, 0, 1). The result is not
        /// normalized, and it is zero when up is parallel to the view direction.
        /// </summary>
        public Ingr.SP3D.Common.Middle.Vector GetUpDirect(Ingr.SP3D.Common.Middle.Position eye, Ingr.SP3D.Common.Middle.Position Target, Ingr.SP3D.Common.Middle.Vector up)
        {
            Ingr.SP3D.Common.Middle.Vector viewDir = Target - eye;
            Ingr.SP3D.Common.Middle.Vector right = viewDir.Cross(up);

            Ingr.SP3D.Common.Middle.Vector upDir = viewDir.Cross(right);
            if (upDir.Dot(up) < 0)
            {
                upDir.X *= -1.0f;
                upDir.Y *= -1.0f;
                upDir.Z *= -1.0f;
            }
            return upDir;
        }
        public bool ReadFromMen()
        {
            Ingr.SP3D.Common.Middle.Position l_eye = new Ingr.SP3D.Common.Middle.Position();
            Ingr.SP3D.Common.Middle.Position l_target = new Ingr.SP3D.Common.Middle.Position();
            Ingr.SP3D.Common.Middle.Vector l_eular = new Ingr.SP3D.Common.Middle.Vector();
            Ingr.SP3D.Common.Middle.Position l_screenCenter = new Ingr.SP3D.Common.Middle.Position();
            // Copies the block's text up to its first zero byte, the terminator that WriteToMen
            // writes.
            string received = Marshal.PtrToStringAnsi(pBuffer);
            if (received.Length <= 0)
                return false;
            // An unchanged record counts as success without touching the camera.
            if (received.Equals(m_strLastMsg))
                return true;
            // Stored before parsing, so a record that then fails to parse is also skipped as
            // unchanged on later polls until the record changes.
            m_strLastMsg = received;

            // Each tag's position is its first occurrence in the record. The fields must therefore
            // appear in the order WriteToMen writes them, and no number may contain a lowercase
            // tag letter. The two-letter tags are located the same way.
            int x_pos = received.IndexOf("x");
            int y_pos = received.IndexOf("y");
            int z_pos = received.IndexOf("z");

            int h_pos = received.IndexOf("h");
            int p_pos = received.IndexOf("p");
            int r_pos = received.IndexOf("r");

            int u_pos = received.IndexOf("u");
            int v_pos = received.IndexOf("v");
            int w_pos = received.IndexOf("w");

            int a_pos = received.IndexOf("a");
            int b_pos = received.IndexOf("b");
            int c_pos = received.IndexOf("c");

            int d_pos = received.IndexOf("d");
            int e_pos = received.IndexOf("e");
            int f_pos = received.IndexOf("f");

            int sx_pos = received.IndexOf("sx");
            int sy_pos = received.IndexOf("sy");
            int sz_pos = received.IndexOf("sz");

            // Each number lies between its tag and the next tag. Example: in ID7x1.5y2, x is at 3
            // and y is at 7, so Substring(4, 3) gives 1.5. The y field fills Z and the z field
            // fills Y, undoing the swap made by WriteToMen.
            l_eye.X = double.Parse(received.Substring(x_pos + 1, (y_pos - x_pos - 1)), CultureInfo.InvariantCulture);
            l_eye.Z = double.Parse(received.Substring(y_pos + 1, (z_pos - y_pos - 1)), CultureInfo.InvariantCulture);
            l_eye.Y = double.Parse(received.Substring(z_pos + 1, (h_pos - z_pos - 1)), CultureInfo.InvariantCulture);

            l_eular.X = double.Parse(received.Substring(h_pos + 1, (p_pos - h_pos - 1)), CultureInfo.InvariantCulture);
            l_eular.Y = double.Parse(received.Substring(p_pos + 1, (r_pos - p_pos - 1)), CultureInfo.InvariantCulture);
            l_eular.Z = double.Parse(received.Substring(r_pos + 1, (u_pos - r_pos - 1)), CultureInfo.InvariantCulture);

            double l_frameScaleX = double.Parse(received.Substring(u_pos + 1, (v_pos - u_pos - 1)), CultureInfo.InvariantCulture);
            double l_frameScaleY = double.Parse(received.Substring(v_pos + 1, (w_pos - v_pos - 1)), CultureInfo.InvariantCulture);
            double l_frameScaleZ = double.Parse(received.Substring(w_pos + 1, (a_pos - w_pos - 1)), CultureInfo.InvariantCulture);

            l_target.X = double.Parse(received.Substring(a_pos + 1, (b_pos - a_pos - 1)), CultureInfo.InvariantCulture);
            l_target.Z = double.Parse(received.Substring(b_pos + 1, (c_pos - b_pos - 1)), CultureInfo.InvariantCulture);
            l_target.Y = double.Parse(received.Substring(c_pos + 1, (d_pos - c_pos - 1)), CultureInfo.InvariantCulture);

            double l_centerX = double.Parse(received.Substring(d_pos + 1, (e_pos - d_pos - 1)), CultureInfo.InvariantCulture);
            double l_centerY = double.Parse(received.Substring(e_pos + 1, (f_pos - e_pos - 1)), CultureInfo.InvariantCulture);
            double l_centerZ = double.Parse(received.Substring(f_pos + 1, (sx_pos - f_pos - 1)), CultureInfo.InvariantCulture);

            // Two-letter tags need an offset of 2 instead of 1; sz is last, so its value runs to
            // the end of the record.
            string strsx = received.Substring(sx_pos + 2, (sy_pos - sx_pos - 2));
            l_screenCenter.X = double.Parse(strsx, CultureInfo.InvariantCulture);

            strsx = received.Substring(sy_pos + 2, (sz_pos - sy_pos - 2));
            l_screenCenter.Z = double.Parse(strsx, CultureInfo.InvariantCulture);

            strsx = received.Substring(sz_pos + 2);
            l_screenCenter.Y = double.Parse(strsx, CultureInfo.InvariantCulture);


            received = null;
            // The up hint comes from the Euler angles. GetUpDirect then makes it perpendicular to
            // the line from the eye to the sx, sy, sz point, which becomes the camera target.
            Ingr.SP3D.Common.Middle.Vector l_upHint = DirTransform(l_eular);
            Ingr.SP3D.Common.Middle.Vector l_up = GetUpDirect(l_eye, l_screenCenter, l_upHint);
            // All the camera changes below are grouped between BeginModify and EndModify.
            CurrentView.Camera.BeginModify();
            CurrentView.Camera.Perspective = true;
            CurrentView.Camera.Eye = l_eye;
            CurrentView.Camera.Target = l_screenCenter;
            CurrentView.Camera.UpDirection = l_up;
                // Frame scale falls as the eye moves away: an eye 500 units from the target gives
                // 1000 / 500 = 2.
                CurrentView.Camera.FrameScale = 1000.0f / (l_screenCenter - l_eye).Length;   //保持与wlk一致.

            CurrentView.Camera.EndModify(false);

            return true;
        }
    }


  
}
