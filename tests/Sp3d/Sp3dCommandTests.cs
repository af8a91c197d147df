/*
 * Checks the SP3D side of the camera exchange. AbsoluteSynchronization parses a text record from a
 * buffer into the GraphicView's camera, and AbsoluteSynchronizationToEZW writes that camera out as
 * a record. A record gives the eye after x, y and z, with Y and Z swapped relative to the camera,
 * and the target after sx, sy and sz. The angle and up-vector helpers are checked on their own,
 * and one test pins the record's number format against a comma-decimal culture. Every buffer made
 * with StringToHGlobalAnsi is freed in a finally.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using Ingr.SP3D.Common.Client;
using Ingr.SP3D.Common.Middle;
using SP3DShareMemory;
using Xunit;

namespace Tests.Sp3d
{
    [Collection("sharememory")]
    public class Sp3dCommandTests
    {
        /// <summary>
        /// Starting camera: eye (100,-100,50), target at the origin, Z up and frame scale 1.
        /// Reading these values back shows whether a record was applied.
        /// </summary>
        static GraphicView NewView()
        {
            return new GraphicView { Camera = new Camera { Eye = new Position { X = 100, Y = -100, Z = 50 },
                Target = new Position(), UpDirection = new Vector { Z = 1 }, FrameScale = 1 } };
        }

        /// <summary>
        /// A reader over the given buffer; the caller keeps the buffer and frees it.
        /// </summary>
        static AbsoluteSynchronization Reader(IntPtr buffer)
        {
            return new AbsoluteSynchronization { CurrentView = NewView(), pBuffer = buffer };
        }

        [Fact]
        public void RecordIsAppliedToTheCamera()
        {
            IntPtr buffer = Marshal.StringToHGlobalAnsi("ID7x1.5y2.5z-3h0p0r0u1v1w1a4b5c6d1e1f1sx10sy20sz30");
            try
            {
                AbsoluteSynchronization sync = Reader(buffer);
                Assert.True(sync.ReadFromMen());
                Camera c = sync.CurrentView.Camera;
                // Y and Z swap between the record and the camera; the target comes from the s fields.
                Assert.Equal(new[] { 1.5, -3, 2.5 }, new[] { c.Eye.X, c.Eye.Y, c.Eye.Z });
                Assert.Equal(new[] { 10.0, 30, 20 }, new[] { c.Target.X, c.Target.Y, c.Target.Z });
                // Here view = (10-1.5, 30+3, 20-2.5) = (8.5, 33, 17.5), whose length is about
                // 38.31, so the expected frame scale is about 26.1.
                Vector view = c.Target - c.Eye;
                // Up must be square to the line of sight to six decimal places and must point
                // upward.
                Assert.Equal(0, c.UpDirection.Dot(view), 6);
                Assert.True(c.UpDirection.Z > 0);
                Assert.Equal(1000 / view.Length, c.FrameScale, 6);
                Assert.True(c.Perspective);
            }
            finally { Marshal.FreeHGlobal(buffer); }
        }

        [Fact]
        public void EmptyOrRepeatedRecordLeavesTheCamera()
        {
            IntPtr buffer = Marshal.StringToHGlobalAnsi("");
            IntPtr record = Marshal.StringToHGlobalAnsi("ID7x1y2z3h0p0r0u1v1w1a4b5c6d1e1f1sx10sy20sz30");
            try
            {
                AbsoluteSynchronization sync = Reader(buffer);
                // An empty string is no record: the read reports false and the eye keeps its X of
                // 100.
                Assert.False(sync.ReadFromMen());
                Assert.Equal(100, sync.CurrentView.Camera.Eye.X);
                sync.pBuffer = record;
                sync.ReadFromMen();
                // After the record has been applied once, the camera is moved by hand. Reading the
                // same record again reports true but must not undo that move.
                sync.CurrentView.Camera.Eye = new Position { X = -5 };
                Assert.True(sync.ReadFromMen());
                Assert.Equal(-5, sync.CurrentView.Camera.Eye.X);
            }
            finally { Marshal.FreeHGlobal(buffer); Marshal.FreeHGlobal(record); }
        }

        [Theory]
        [InlineData(0, 0, 0, 0, 0, 1)]
        [InlineData(0, 90, 0, 0, 1, 0)]
        [InlineData(0, 0, 90, -1, 0, 0)]
        [InlineData(90, 0, 0, 0, 0, 1)]
        public void EulerAnglesTurnTheUpHint(double yaw, double pitch, double roll, double x, double y, double z)
        {
            // The angles go in as X yaw, Y pitch and Z roll, and 90 gives a quarter turn, so they
            // are degrees. Yaw alone leaves the up hint (0,0,1) unchanged, pitch turns it to +Y,
            // and roll turns it to -X.
            Vector dir = new AbsoluteSynchronization().DirTransform(new Vector { X = yaw, Y = pitch, Z = roll });
            Assert.Equal(x, dir.X, 6);
            Assert.Equal(y, dir.Y, 6);
            Assert.Equal(z, dir.Z, 6);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(-1)]
        public void UpIsSquareToTheViewOnTheHintsSide(double hintZ)
        {
            // With the eye at the origin and the target at (3,10,0), the line of sight is level.
            // The hint only decides which side up falls on, checked by up.Z having the hint's
            // sign.
            Vector up = new AbsoluteSynchronization().GetUpDirect(new Position(), new Position { X = 3, Y = 10 }, new Vector { Z = hintZ });
            Assert.Equal(0, up.Dot(new Vector { X = 3, Y = 10 }), 9);
            Assert.True(up.Z * hintZ > 0);
        }

        [Fact]
        public void SendWritesTheCameraAsARecordOverALongerOne()
        {
            AbsoluteSynchronizationToEZW send = new AbsoluteSynchronizationToEZW { CurrentView = NewView() };
            // The first OnStart gives send its buffer. It is then filled with 400 '9's and no
            // terminator, so the second record must end itself, or the string read back would run
            // on into them.
            send.OnStart(0, null);
            Marshal.Copy(new string('9', 400).Select(ch => (byte)ch).ToArray(), 0, send.pBuffer, 400);
            send.OnStart(0, null);

            string record = Marshal.PtrToStringAnsi(send.pBuffer);
            // The eye (100,-100,50) is written as x100 y50 z-100, the same Y and Z swap as on
            // reading, and the target at the origin becomes sx0sy0sz0.
            Assert.StartsWith("ID" + Process.GetCurrentProcess().Id + "x100y50z-100h1", record);
            Assert.EndsWith("sx0sy0sz0", record);
            AbsoluteSynchronization sync = Reader(send.pBuffer);
            // The eye is cleared first, so the check below can only pass if the record is applied;
            // the sent camera comes back unchanged.
            sync.CurrentView.Camera.Eye = new Position();
            sync.ReadFromMen();
            Camera c = sync.CurrentView.Camera;
            Assert.Equal(new[] { 100.0, -100, 50 }, new[] { c.Eye.X, c.Eye.Y, c.Eye.Z });
            Assert.Equal(new[] { 0.0, 0, 0 }, new[] { c.Target.X, c.Target.Y, c.Target.Z });
        }

        // SP3D on a comma-decimal culture still sends its camera with points and reads the viewer's points.
        [Fact]
        public void CommaCultureRecordsUsePoints()
        {
            IntPtr buffer = Marshal.StringToHGlobalAnsi("ID7x1.5y2.5z-3h0p0r0u1v1w1a4b5c6d1e1f1sx10sy20sz30");
            // The current culture is per thread, so it is kept here and restored in the finally;
            // otherwise it would carry into later tests.
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // de-DE writes 0.5 as 0,5, so a parse or format that followed the culture would
                // fail both checks.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                AbsoluteSynchronization sync = Reader(buffer);
                sync.ReadFromMen();
                Camera c = sync.CurrentView.Camera;
                Assert.Equal(new[] { 1.5, -3, 2.5 }, new[] { c.Eye.X, c.Eye.Y, c.Eye.Z });
                c.Eye = new Position { X = 0.5, Y = -1.25, Z = 2 };
                AbsoluteSynchronizationToEZW send = new AbsoluteSynchronizationToEZW { CurrentView = sync.CurrentView };
                send.OnStart(0, null);
                // The eye (0.5,-1.25,2) with the Y and Z swap gives x0.5y2z-1.25.
                Assert.Contains("x0.5y2z-1.25h1", Marshal.PtrToStringAnsi(send.pBuffer));
            }
            finally { CultureInfo.CurrentCulture = culture; Marshal.FreeHGlobal(buffer); }
        }

        [Fact]
        public void IniCfgAppliesTheShippedIniToTheCamera()
        {
            GraphicView view = NewView();
            // OnStart applies the ini to the view passed as CurrentView, so its camera is read
            // afterwards.
            new TestRunIniCfg { CurrentView = view }.OnStart(0, null);
            Camera c = view.Camera;
            Assert.Equal(new[] { 10.0, 20, 5 }, new[] { c.Target.X, c.Target.Y, c.Target.Z });
            // Eye (10,-80,65) is set, then Zoom 2 halves its distance to the target.
            Assert.Equal(new[] { 10.0, -30, 35 }, new[] { c.Eye.X, c.Eye.Y, c.Eye.Z });
            Assert.True(c.Perspective);
            Assert.Equal(2, c.FrameScale);
        }
    }
}
