/*
 * Keeps the camera of Revit's active 3D view in step with another process through a named
 * 1024-byte shared-memory block. Execute(ExternalCommandData) records the document and views,
 * swaps the ribbon buttons, makes the view perspective and starts a worker thread. The worker
 * checks the foreground window and raises an external event. Its handler writes Revit's camera as
 * a text record when Revit has focus, and otherwise reads the other side's record and applies it.
 * Positions pass through getMatrix and a feet/metre conversion with Y and Z swapped, and
 * orientation travels as heading, pitch and roll in degrees.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace RevitShareMemory
{
    /// <summary>
    /// Starts camera sync: it swaps the buttons, switches the active view to perspective and runs a
    /// background thread that polls shared memory and hands each exchange to Revit's UI thread.
    /// </summary>
    [Transaction(TransactionMode.Manual), Journaling(JournalingMode.NoCommandData)]
    public class ShareMemory : IExternalCommand, IExternalEventHandler
    {
        /// <summary>
        /// Win32 calls for a named, page-file-backed mapping shared with the other process, and for
        /// finding which process owns the foreground window.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]

        public static extern IntPtr OpenFileMapping(
        int dwDesiredAccess,
        bool bInheritHandle,
        string lpName);
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern IntPtr CreateFileMapping(
           IntPtr hFile,
           IntPtr lpFileMappingAttributes,
           uint flProtect,
           uint dwMaximumSizeHigh,
           uint dwMaximumSizeLow,
           string lpName);


        [DllImport("kernel32.dll")]
        internal static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject,
        uint dwDesiredAccess,
        uint dwFileOffsetHigh,
        uint dwFileOffsetLow,
        uint dwNumberOfBytesToMap);


        [DllImport("kernel32.dll")]
        internal static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);

        [DllImport("kernel32.dll")]
        internal static extern bool CloseHandle(IntPtr hObject);

        [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Winapi)]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.Winapi)]
        public static extern uint GetWindowThreadProcessId(IntPtr Hwnd, out uint lpdwProcessId);

        /// <summary>
        /// -1 as the file handle tells CreateFileMapping to back the mapping with the page file
        /// instead of a file.
        /// </summary>
        public const int INVALID_HANDLE_VALUE = -1;
        public const uint PAGE_READWRITE = 0x04;
        public const int FILE_MAP_WRITE = 0x0002;

		/// <summary>
		/// Start of the mapped view; the worker sets it, and WriteToMen and ReadFromMen use it as
		/// the record buffer.
		/// </summary>
		public IntPtr pBuffer = IntPtr.Zero;

		#region Variable

		protected View3D m_view;

		protected UIApplication m_app;

		protected UIDocument m_doc;

		protected UIView m_uiView;

        /// <summary>
        /// Last record read by ReadFromMen; an identical record is skipped, so the view is not
        /// reset on every poll.
        /// </summary>
        public string m_strLastMsg = "";

        private ExternalEvent m_syncEvent;

        /// <summary>
        /// Set by the worker before it raises m_syncEvent: true when Revit leads and writes.
        /// </summary>
        private bool m_bWrite;

        /// <summary>
        /// Id of this Revit process, written after ID at the start of each record.
        /// </summary>
        private int m_nProcessID;

        /// <summary>
        /// 180/π, so 0.5 rad becomes about 28.65°.
        /// </summary>
        private const double xre_radian_to_degree = 57.295779513082320876798154814105;

		private const double xre_pi = 3.141592653589793;

		private const double xre_degree_to_radian = 0.017453292519943295;

		/// <summary>
		/// Static so StopShareMemory can clear it; once it is false, the worker loop exits on its
		/// next pass.
		/// </summary>
		public static bool m_bStartSynchronization;

        #endregion

        #region API_Operate
        /// <summary>
        /// These lookups return the first panel, item or toggle button whose name equals the given
        /// one, or null if none matches.
        /// </summary>
        public static RibbonPanel GetRibbonPanelByName(List<RibbonPanel> panels, string itemName)
        {
            foreach (RibbonPanel ribbonPanel in panels)
            {
                if (itemName == ribbonPanel.Name)
                {
                    return ribbonPanel;
                }
            }
            return null;
        }

        public static RibbonItem GetRibbonItemByName(RibbonPanel panelRibbon, string itemName)
        {
            foreach (RibbonItem ribbonItem in panelRibbon.GetItems())
            {
                if (itemName == ribbonItem.Name)
                {
                    return ribbonItem;
                }
            }
            return null;
        }

        public static ToggleButton GetToggleButtonByName(RadioButtonGroup group, string itemName)
        {
            foreach (ToggleButton toggleButton in group.GetItems())
            {
                if (itemName == toggleButton.Name)
                {
                    return toggleButton;
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Makes m_view perspective, fits it and resets its target in one transaction; any
        /// exception rolls all three back, and sync still starts.
        /// </summary>
        public void TogglePerspective()
        {
            using (Transaction transaction = new Transaction(this.m_doc.Document, "TogglePerspective"))
            {
                transaction.Start();
                try
                {
                    this.m_view.ToggleToPerspective();
                    this.m_uiView.ZoomToFit();
                    this.m_view.ResetCameraTarget();
                    transaction.Commit();
                }
                catch (Exception)
                {
                    transaction.RollBack();
                }
            }
        }

        /// <summary>
        /// Creates the external event here, in Revit's API context, so the worker can later have
        /// each exchange run on Revit's UI thread.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {

            // Created first, inside the command, because ExternalEvent.Create must be called from
            // a Revit API context.
            this.m_syncEvent = ExternalEvent.Create(this);
            this.m_app = commandData.Application;

            this.m_panels = this.m_app.GetRibbonPanels();
            // Shows stop and hides start, using the names set in Ribbon.
            RadioButtonGroup ActiveRibbonItem = ShareMemory.GetRibbonItemByName(ShareMemory.GetRibbonPanelByName(this.m_panels, "同步"), "TTTTT") as RadioButtonGroup;
            ShareMemory.GetToggleButtonByName(ActiveRibbonItem, "StopShareMemory").Visible = true;
            ShareMemory.GetToggleButtonByName(ActiveRibbonItem, "StartShareMem").Visible = false;

            this.m_doc = this.m_app.ActiveUIDocument;
            // The result is null if the active view is not 3D; records read are then not applied,
            // and the first write ends sync.
            this.m_view = (this.m_doc.ActiveView as View3D);
            IList<UIView> openUIViews = this.m_doc.GetOpenUIViews();
            // UIView of the active view, needed for its zoom corners in WriteToMen; null if no
            // open view matches.
            this.m_uiView = openUIViews.FirstOrDefault((UIView o) => o.ViewId == this.m_doc.ActiveView.Id);
            // Set before the thread starts; otherwise the worker would exit at its first check.
            m_bStartSynchronization = true;
            TogglePerspective();
            // A separate thread polls so that Revit's UI thread is not blocked between exchanges.
            Thread thread = new Thread(this.SharedMemoryOperating);
            thread.Start();


            return Result.Succeeded;
        }

    
     

        /// <summary>
        /// Runs on a worker thread. It opens the named mapping, or creates a 1024-byte one, then
        /// every 50 ms has Revit's UI thread either write Revit's camera when Revit has focus or
        /// read the other side's camera.
        /// </summary>
        public void SharedMemoryOperating()
        {

            
            // Both processes use this name; whichever starts first creates the mapping and the
            // other opens it.
            string lpName = "sharememory";
            IntPtr shMemPtr = OpenFileMapping(FILE_MAP_WRITE, false, lpName);
            if (shMemPtr == IntPtr.Zero)
            {
                // Size high 0 and low 1024 gives 1024 bytes; a record and its terminator must fit
                // in it.
                shMemPtr = CreateFileMapping(new IntPtr(INVALID_HANDLE_VALUE), IntPtr.Zero, PAGE_READWRITE, 0, 1024, lpName);
            }

            if (pBuffer == IntPtr.Zero)
            {
                // A size of 0 maps the whole mapping; the check keeps an existing view if pBuffer
                // is already set.
                pBuffer = MapViewOfFile(
                     shMemPtr,
                     FILE_MAP_WRITE,
                     0,
                     0,
                     0);
            }
            // The view keeps the mapping alive, so the handle is closed at once.
            CloseHandle(shMemPtr);



            var curProcess = System.Diagnostics.Process.GetCurrentProcess();
            int curId = curProcess.Id;
            // Stored so the UI-thread handlers can put it in the record.
            m_nProcessID = curId;
            for (; ; )
            {
                if (!m_bStartSynchronization)  break;
                Thread.Sleep(50);
                IntPtr hWND = GetForegroundWindow();
                uint foregroundProcessId = 0;
                GetWindowThreadProcessId(hWND, out foregroundProcessId);

                // When the foreground window belongs to this Revit process, Revit leads and
                // writes; otherwise it follows and reads. The Revit API may only be called on
                // Revit's UI thread, so Execute(UIApplication) does either there.
                if (foregroundProcessId == curId)
                {
                    // With this extra sleep a pass takes about 100 ms when Revit leads, against 50
                    // ms when it follows.
                    Thread.Sleep(50);
                    m_bWrite = true;
                }
                else
                {
                    m_bWrite = false;
                }
                // Raise only asks Revit to call Execute(UIApplication) when it is idle; the
                // handler reads m_bWrite at that time.
                m_syncEvent.Raise();
            }
            // Released once the loop ends.
            m_syncEvent.Dispose();
        }

        /// <summary>
        /// Runs on Revit's UI thread each time the worker raises m_syncEvent.
        /// </summary>
        public void Execute(UIApplication app)
        {
            if (m_bWrite)
            {
                WriteToMen(m_nProcessID);
            }
            else
            {
                ReadFromMen(m_nProcessID);
            }
        }

        public string GetName()
        {
            return "ShareMemory";
        }

        /// <summary>
        /// Builds the transform from internal to shared coordinates: a rotation about Z by the
        /// project position angle at the internal origin, with the origin at its east-west,
        /// north-south and elevation offsets. It is the identity when there is no active project
        /// location. Example: angle 0, east 100, north 50, elevation 0 maps internal (1,2,3) to
        /// (101,52,3).
        /// </summary>
        public static Transform getMatrix(Document doc)
        {
            Transform matrix = Transform.Identity;
			if (doc.ActiveProjectLocation != null)
			{
       
                XYZ initPos = new XYZ(0, 0, 0);
				ProjectPosition projectPosition = doc.ActiveProjectLocation.GetProjectPosition(initPos);
				double angle = projectPosition.Angle;
				double east = projectPosition.EastWest;
				double height = projectPosition.Elevation;
				double north = projectPosition.NorthSouth;

                matrix = Transform.CreateRotation(new XYZ(0, 0, 1), angle);
                matrix.Origin = new XYZ(east, north, height);
				return matrix;
			}
			return matrix;
        }

		public bool WriteToMen(int nProcessID)
		{
			// A closed or deleted view, or an active view that is not 3D, ends sync and restores
			// the start button.
			if (this.m_view == null || !this.m_view.IsValidObject)
			{
                RadioButtonGroup ActiveRibbonItem = ShareMemory.GetRibbonItemByName(ShareMemory.GetRibbonPanelByName(this.m_panels, "同步"), "TTTTT") as RadioButtonGroup;
                ShareMemory.GetToggleButtonByName(ActiveRibbonItem, "StopShareMemory").Visible = false;
                ShareMemory.GetToggleButtonByName(ActiveRibbonItem, "StartShareMem").Visible = true;

                m_bStartSynchronization = false;
				return false;
			}
			try
            {
                Transform matrix = getMatrix(m_doc.Document);

                ViewOrientation3D orientation = this.m_view.GetOrientation();

                // A negative hash code of the UI view skips this write without ending sync.
                if (this.m_uiView.GetHashCode() < 0)
                {
                    return false;
                }
                // Midpoint of the two zoom corners, sent as the target in the a–f and sx–sz
                // fields.
                IList<XYZ> zoomCorners = this.m_uiView.GetZoomCorners();
                var eyetar = (zoomCorners[0] + zoomCorners[1]);
                eyetar /= 2.0;

                // Camera heading, pitch and roll in degrees.
                XYZ eularAngle = DirToEuler(orientation.UpDirection, orientation.ForwardDirection); ;



                XYZ eye = orientation.EyePosition;

                // Shared coordinates in feet times 0.3048 give metres, so 10 ft becomes 3.048 m.
                XYZ xyz = matrix.OfPoint(eye)* 0.3048;  //转换到世界坐标 m

                // Record layout: ID and the process id; then x, y, z for the eye; h, p, r for the
                // angles; u, v, w fixed at 1; and a–f and sx–sz for the target. Revit's Z goes in
                // the y field and its Y in the z field. Invariant culture keeps '.' as the decimal
                // separator, and the trailing \0 ends the string for PtrToStringAnsi in
                // ReadFromMen.
                string message = "ID" + nProcessID.ToString() +
                "x" + xyz.X.ToString(CultureInfo.InvariantCulture) + "y" + xyz.Z.ToString(CultureInfo.InvariantCulture) + "z" + xyz.Y.ToString(CultureInfo.InvariantCulture) +
                "h" + eularAngle.X.ToString(CultureInfo.InvariantCulture) + "p" + eularAngle.Y.ToString(CultureInfo.InvariantCulture) + "r" + eularAngle.Z.ToString(CultureInfo.InvariantCulture) +
                "u1.0000000000" + "v1.0000000000" + "w1.0000000000" +
                "a" + eyetar.X.ToString(CultureInfo.InvariantCulture) + "b" + eyetar.Z.ToString(CultureInfo.InvariantCulture) + "c" + eyetar.Y.ToString(CultureInfo.InvariantCulture) +
                "d" + eyetar.X.ToString(CultureInfo.InvariantCulture) + "e" + eyetar.Z.ToString(CultureInfo.InvariantCulture) + "f" + eyetar.Y.ToString(CultureInfo.InvariantCulture) +
                "sx" + eyetar.X.ToString(CultureInfo.InvariantCulture) + "sy" + eyetar.Z.ToString(CultureInfo.InvariantCulture) + "sz" + eyetar.Y.ToString(CultureInfo.InvariantCulture)
                + "\0";
                
                Marshal.Copy(System.Text.Encoding.UTF8.GetBytes(message), 0, this.pBuffer, message.Length);

                return true;
			}
			catch (Exception)
			{
                // Any failure ends sync and restores the start button, just as an invalid view
                // does.
                RadioButtonGroup ActiveRibbonItem = ShareMemory.GetRibbonItemByName(ShareMemory.GetRibbonPanelByName(this.m_panels, "同步"), "TTTTT") as RadioButtonGroup;
                ShareMemory.GetToggleButtonByName(ActiveRibbonItem, "StopShareMemory").Visible = false;
                ShareMemory.GetToggleButtonByName(ActiveRibbonItem, "StartShareMem").Visible = true;

                m_bStartSynchronization = false;
				return false;
			}
		}

        /// <summary>
        /// Swaps Y and Z of both directions into the record's axes. It then builds a basis with
        /// right = up × forward and up recomputed as forward × right, stores right, up and forward
        /// as rows 1–3, and converts them to angles. Example: Revit forward (1,0,0) and up (0,0,1)
        /// give up (0,1,0) and right (0,0,-1), so heading is atan2(1,0) = 90°, with pitch 0 and
        /// roll 0.
        /// </summary>
        public XYZ DirToEuler(XYZ upDir, XYZ targetDir)
        {
            Matrix4x4f mOut = new Matrix4x4f();
            mOut.Matrix4x4f1 = new double[4];
            mOut.Matrix4x4f2 = new double[4];
            mOut.Matrix4x4f3 = new double[4];
            mOut.Matrix4x4f4 = new double[4];
            mOut.Matrix4x4f1[0] = 1.0;
            mOut.Matrix4x4f2[1] = 1.0;
            mOut.Matrix4x4f3[2] = 1.0;
            mOut.Matrix4x4f4[3] = 1.0;

            XYZ tempTargetDir = new XYZ(targetDir.X, targetDir.Z, targetDir.Y);
            tempTargetDir = tempTargetDir.Normalize();  //无人机z方向  向前
            XYZ tempUpDirLH = new XYZ(upDir.X, upDir.Z, upDir.Y);      //无人机y方向  向上
            XYZ tempRightDir = tempUpDirLH.CrossProduct(tempTargetDir);    //无人机x方向  向右

            // When up is parallel to forward, their cross product is near zero, so X is taken as
            // right.
            if (tempRightDir.GetLength() < 0.00001)//转换到z轴即南北正上方
            {
                tempRightDir = XYZ.BasisX;
            }
            else
            {
                tempRightDir.Normalize();
            }
            //根据以上两个垂直向量进行叉乘得到第三向量
            tempUpDirLH = tempTargetDir.CrossProduct(tempRightDir);
            tempUpDirLH = tempUpDirLH.Normalize();

            mOut.Matrix4x4f1[0] = tempRightDir.X;
            mOut.Matrix4x4f1[1] = tempRightDir.Y;
            mOut.Matrix4x4f1[2] = tempRightDir.Z;

            mOut.Matrix4x4f2[0] = tempUpDirLH.X;
            mOut.Matrix4x4f2[1] = tempUpDirLH.Y;
            mOut.Matrix4x4f2[2] = tempUpDirLH.Z;

            mOut.Matrix4x4f3[0] = tempTargetDir.X;
            mOut.Matrix4x4f3[1] = tempTargetDir.Y;
            mOut.Matrix4x4f3[2] = tempTargetDir.Z;
            return MatrixToEulerAngle(mOut);
        }

        /// <summary>
        /// Rows 1–3 are the right, up and forward axes of a yaw-pitch-roll rotation in radians; row
        /// 3 is (sin h·cos p, −sin p, cos h·cos p), which MatrixToEulerAngle reads back. Entries
        /// pass through float, so they keep only single precision; row 4 is (0,0,0,1).
        /// </summary>
        public void Matrix4x4RotationYawPitchRoll(out Matrix4x4f mOut,   double yaw, double pitch, double roll)
        {
            mOut = new Matrix4x4f();
            mOut.Matrix4x4f1 = new double[4];
            mOut.Matrix4x4f2 = new double[4];
            mOut.Matrix4x4f3 = new double[4];
            mOut.Matrix4x4f4 = new double[4];
            double sinHeading = Math.Sin(yaw);
            double cosHeading = Math.Cos(yaw);
            double sinPitch = Math.Sin(pitch);
            double cosPitch = Math.Cos(pitch);
            double sinRoll = Math.Sin(roll);
            double cosRoll = Math.Cos(roll);

            mOut.Matrix4x4f1[0] = (float)(sinHeading * sinPitch * sinRoll + cosHeading * cosRoll);
            mOut.Matrix4x4f1[1] = (float)(sinRoll * cosPitch);
            mOut.Matrix4x4f1[2] = (float)(cosHeading * sinPitch * sinRoll - sinHeading * cosRoll);

            mOut.Matrix4x4f2[0] = (float)(sinHeading * sinPitch * cosRoll - cosHeading * sinRoll);
            mOut.Matrix4x4f2[1] = (float)(cosRoll * cosPitch);
            mOut.Matrix4x4f2[2] = (float)(cosHeading * sinPitch * cosRoll + sinHeading * sinRoll);

            mOut.Matrix4x4f3[0] = (float)(sinHeading * cosPitch);
            mOut.Matrix4x4f3[1] = (float)(-sinPitch);
            mOut.Matrix4x4f3[2] = (float)(cosHeading * cosPitch);

            mOut.Matrix4x4f1[3] = mOut.Matrix4x4f2[3] = mOut.Matrix4x4f3[3] = mOut.Matrix4x4f4[0]=mOut.Matrix4x4f4[1] = mOut.Matrix4x4f4[2] = 0;
            mOut.Matrix4x4f4[3] = 1;
        }

        /// <summary>
        /// Converts degrees to radians before building the matrix; 90° becomes π/2.
        /// </summary>
        public void EularAngleToMatrix(out Matrix4x4f matrix, XYZ eularAngle)
        {
            Matrix4x4RotationYawPitchRoll(out matrix, eularAngle.X * xre_degree_to_radian, eularAngle.Y * xre_degree_to_radian, eularAngle.Z * xre_degree_to_radian);
        }


        /// <summary>
        /// Pitch is asin of −row3[1], clamped to ±π/2 when out of range. When |t| ≥ 0.999999 (pitch
        /// near ±90°), heading comes from row 1 and roll is 0. Otherwise heading is atan2 of
        /// forward x and z, and roll is atan2 of right y and up y. A roll beyond ±π/2 becomes pitch
        /// π − p with negated arguments. Results are in degrees; forward (0,0,1) and up (0,1,0)
        /// give (0,0,0).
        /// </summary>
        public XYZ MatrixToEulerAngle(Matrix4x4f matrix)
        {
            double X = 0;
            double Y = 0;
            double Z = 0;
            double t = -matrix.Matrix4x4f3[1];
            if (t <= -1)
            {
                Y = -xre_pi / 2;
            }
            else if (t >= 1)
            {
                Y = xre_pi / 2;
            }
            else
            {
                Y = Math.Asin(t);
            }
            if (Math.Abs(t)>= 0.99999898672103881)
            {
                X = Math.Atan2(-matrix.Matrix4x4f1[2], matrix.Matrix4x4f1[0]);
                Z = 0;
            }
            else
            {
                X = Math.Atan2(matrix.Matrix4x4f3[0], matrix.Matrix4x4f3[2]);
                Z = Math.Atan2(matrix.Matrix4x4f1[1], matrix.Matrix4x4f2[1]);
                if (Z < -1.5707963267948966d || (xre_pi / 2) < Z)
                {
                    Y = xre_pi - Y;
                    X = Math.Atan2(-matrix.Matrix4x4f3[0], -matrix.Matrix4x4f3[2]);
                    Z = Math.Atan2(-matrix.Matrix4x4f1[1], -matrix.Matrix4x4f2[1]);
                }
            }
            return new XYZ(X * xre_radian_to_degree, Y * xre_radian_to_degree, Z * xre_radian_to_degree);
        }
        /// <summary>
        /// Multiplies the row vector v by the matrix and adds row 4 as a translation; with row 4
        /// equal to (0,0,0,1), input (0,1,0) yields row 2 and (0,0,1) yields row 3.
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
        /// Rotates dir by the angles and returns it normalised, dropping the fourth component.
        /// </summary>
        public XYZ EularAngleToDirection(XYZ eular, float[] dir)
        {
            Matrix4x4f matrix;
            EularAngleToMatrix(out matrix, eular);
            float[] transformed = new float[4];
            Vector3Transform(out transformed, dir, matrix);
            return new XYZ(transformed[0], transformed[1], transformed[2]).Normalize();
        }

        public XYZ GetUpDir(XYZ eular)
        {
            float[] f = new float[] { 0, 1, 0 };
            var vecTemp = EularAngleToDirection(eular, f);
            // The transformed up axis with its second and third components swapped back into
            // Revit's axes.
            var upDir= new XYZ(vecTemp.X, vecTemp.Z, vecTemp.Y);//由下列公式可知，revit Y对应sketchup Z
            return upDir.Normalize();
        }

        public XYZ GetForwardDir(XYZ eular)
        {
            float[] f = new float[] { 0, 0, 1 };
            var vecTemp = EularAngleToDirection(eular, f);
            // Same axis swap for the forward axis; ReadFromMen normalises it.
            var forwardDir = new XYZ(vecTemp.X, vecTemp.Z, vecTemp.Y);//由下列公式可知，revit Y对应sketchup Z
            return forwardDir;
        }

        /// <summary>
        /// Runs on the UI thread through Execute(UIApplication), because the Revit API may only be
        /// called there. The view is changed inside a transaction; a failure rolls it back.
        /// </summary>
        private void updateCamera(object state)
		{
			// state is an object array whose first item is the orientation.
			ViewOrientation3D orientation = (ViewOrientation3D)((object[])state)[0];
            using (Transaction transaction = new Transaction(this.m_doc.Document, "updateCamera"))
            {
                transaction.Start();
                try
                {
                    this.m_view.SetOrientation(orientation);
                    transaction.Commit();
                }
                catch (Exception)
                {
                    transaction.RollBack();
                }
            }
			// The refresh runs even after a rollback.
			this.m_doc.RefreshActiveView();
        }

        /// <summary>
        /// Reads the record as ANSI text up to its NUL and splits it at the first index of each
        /// field key. It then applies the eye position and the angles to m_view. Returns false on
        /// an empty, malformed or degenerate record, and true when the record repeats the last one.
        /// </summary>
        public bool ReadFromMen(int nProcessID)
        {
            Transform matrix = getMatrix(m_doc.Document);
            string intputstr = Marshal.PtrToStringAnsi(this.pBuffer);
            if (string.IsNullOrEmpty(intputstr))
            {
                return false;
            }
            if (intputstr.Equals(m_strLastMsg))
            {
                return true;
            }
            m_strLastMsg = intputstr;
            object[] param = new object[1];
            try
            {
            // Each field runs from just after its key to the start of the next key.
            int xindex = intputstr.IndexOf("x");
            int yindex = intputstr.IndexOf("y");
            int zindex = intputstr.IndexOf("z");
            int hindex = intputstr.IndexOf("h");
            int pindex = intputstr.IndexOf("p");
            int rindex = intputstr.IndexOf("r");
            int uindex = intputstr.IndexOf("u");
            int vindex = intputstr.IndexOf("v");
            int windex = intputstr.IndexOf("w");

            int aindex = intputstr.IndexOf("a");
            int bindex = intputstr.IndexOf("b");
            int cindex = intputstr.IndexOf("c");
            int dindex = intputstr.IndexOf("d");
            int eindex = intputstr.IndexOf("e");
            int findex = intputstr.IndexOf("f");
            int sxindex = intputstr.IndexOf("sx");
            int syindex = intputstr.IndexOf("sy");
            int szindex = intputstr.IndexOf("sz");

           

			string xs = intputstr.Substring(xindex + 1, yindex - (xindex + 1));
			string ys = intputstr.Substring(yindex + 1, zindex - (yindex + 1));
			string zs = intputstr.Substring(zindex + 1, hindex - (zindex + 1));
            // The y and z fields are swapped back, giving Revit (x field, z field, y field).
            var eyeOut = new XYZ(Convert.ToDouble(xs, CultureInfo.InvariantCulture), Convert.ToDouble(zs, CultureInfo.InvariantCulture), Convert.ToDouble(ys, CultureInfo.InvariantCulture));
           
			
			
			
            string hs = intputstr.Substring(hindex + 1, pindex - (hindex + 1));
			string ps = intputstr.Substring(pindex + 1, rindex - (pindex + 1));
			string rs = intputstr.Substring(rindex + 1, uindex - (rindex + 1));
            var eularAngle = new XYZ(Convert.ToDouble(hs, CultureInfo.InvariantCulture), Convert.ToDouble(ps, CultureInfo.InvariantCulture), Convert.ToDouble(rs, CultureInfo.InvariantCulture));

			string us = intputstr.Substring(uindex + 1, vindex - (uindex + 1));
			string vs = intputstr.Substring(vindex + 1, windex - (vindex + 1));
			string ws = intputstr.Substring(windex + 1, aindex - (windex + 1));
            // The results are discarded; a value that does not parse throws, and the catch returns
            // false without changing the view.
            Convert.ToDouble(us, CultureInfo.InvariantCulture);
            Convert.ToDouble(vs, CultureInfo.InvariantCulture);
            Convert.ToDouble(ws, CultureInfo.InvariantCulture);

            string asc = intputstr.Substring(aindex + 1, bindex - (aindex + 1));
			string bs = intputstr.Substring(bindex + 1, cindex - (bindex + 1));
			string cs = intputstr.Substring(cindex + 1, dindex - (cindex + 1));
            // Parsed and discarded, as are the d–f fields below.
            new XYZ(Convert.ToDouble(asc, CultureInfo.InvariantCulture), Convert.ToDouble(cs, CultureInfo.InvariantCulture), Convert.ToDouble(bs, CultureInfo.InvariantCulture));
			
			
			
            string ds = intputstr.Substring(dindex + 1, eindex - (dindex + 1));
			string es = intputstr.Substring(eindex + 1, findex - (eindex + 1));
			string fs = intputstr.Substring(findex + 1, sxindex - (findex + 1));
            new XYZ(Convert.ToDouble(ds, CultureInfo.InvariantCulture), Convert.ToDouble(fs, CultureInfo.InvariantCulture), Convert.ToDouble(es, CultureInfo.InvariantCulture));

            // sx, sy and sz have two-letter keys, hence the +2; sz runs to the end of the string.
            string sx = intputstr.Substring(sxindex + 2, syindex - (sxindex + 2));
			string sy = intputstr.Substring(syindex + 2, szindex - (syindex + 2));
			string sz = intputstr.Substring(szindex + 2);

			intputstr = null;

            XYZ seyeOut = new XYZ(Convert.ToDouble(sx, CultureInfo.InvariantCulture), Convert.ToDouble(sz, CultureInfo.InvariantCulture), Convert.ToDouble(sy, CultureInfo.InvariantCulture));
            XYZ upDirOut = GetUpDir(eularAngle);
            XYZ forwardDirOut = GetForwardDir(eularAngle);
            forwardDirOut = forwardDirOut.Normalize();
            if (forwardDirOut.IsZeroLength())
            {
                return false;
            }
            // Metres to feet: 3.048 m becomes about 10 ft. The inverse of getMatrix then takes the
            // point from shared back to internal coordinates.
            eyeOut *= 3.28084;
            XYZ posOut = matrix.Inverse.OfPoint(eyeOut);
            param[0] = new ViewOrientation3D(posOut, upDirOut, forwardDirOut);
            }
            catch (Exception)
            {
                // m_strLastMsg already holds this record, so a failing record is not tried again
                // until a different one arrives.
                return false;
            }
            // Already on the UI thread, so the view is updated directly.
            updateCamera(param);


            return true;
		}


        /// <summary>
        /// Set in Execute(ExternalCommandData) and reused by WriteToMen to restore the buttons when
        /// it ends sync.
        /// </summary>
        private List<RibbonPanel> m_panels;

        /// <summary>
        /// Four rows of four doubles; every row must be allocated before it is used.
        /// </summary>
        public struct Matrix4x4f
        {
            public double[] Matrix4x4f1;
            public double[] Matrix4x4f2;
            public double[] Matrix4x4f3;
            public double[] Matrix4x4f4;
        }

    }
}
