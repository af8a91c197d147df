/*
 * Exercises the add-in's camera record handling against a 1 KB unmanaged block in this process.
 * ReadFromMen parses a record from the block and drives the host view through PML,
 * JointRVMCameraString builds that PML, and WriteToMen writes the current view back as a record.
 * Each test's constructor sets a fresh block as ShareMemoryCmd.pBuffer and clears the cached view
 * state; Dispose unsets the pointer before freeing the block. A record is ID followed by fields,
 * each a marker from x y z h p r u v w a b c d e f sx sy sz with a number.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using ShareMemory;
using Xunit;

namespace Tests.Pdms
{
    /// <summary>The record parsing, the PML built for a record and the write-back, on a block in this process.</summary>
    [Collection("sharememory")]
    public class RecordTests : IDisposable
    {
        private readonly IntPtr block = Marshal.AllocHGlobal(1024);

        public RecordTests()
        {
            ShareMemoryCmd.pBuffer = block;
            ShareMemoryFromPDMSCmd.G_PDMSLastDirection = null;
            ShareMemoryFromPDMSCmd.G_eZTargetPositionBase = null;
        }

        public void Dispose()
        {
            ShareMemoryCmd.pBuffer = IntPtr.Zero;
            Marshal.FreeHGlobal(block);
        }

        /// <summary>
        /// Writes the text as UTF-8 with a zero terminator, so it must fit in 1023 bytes.
        /// </summary>
        private void Put(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            Marshal.Copy(bytes, 0, block, bytes.Length);
            Marshal.WriteByte(block, bytes.Length, 0);
        }

        /// <summary>
        /// The cases are rejected in turn for being empty, for lacking sx, sy and sz, for a
        /// non-numeric sz ("far"), and for giving y before x.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("ID1x1y2z3h0p0r0u1v1w1a1b2c3d4e5f6")]
        [InlineData("ID1x1y2z3h0p0r0u1v1w1a1b2c3d4e5f6sx1sy2szfar")]
        [InlineData("ID1y2x1z3h0p0r0u1v1w1a1b2c3d4e5f6sx1sy2sz3")]
        public void ReadFromMen_BadRecord_LeavesView(string text)
        {
            // The view is set first, so any change made by a rejected record would show up in the
            // radius.
            PdmsHost.SetView(100, new double[] { 0, 1, 0 }, new double[] { 9, 9, 9 });
            Put(text);

            Assert.False(new ShareMemoryCmd().ReadFromMen());

            Assert.Equal(100, PdmsHost.Real("!!gph3ddesign1.view.radius"));
        }

        [Fact]
        public void ReadFromMen_SameRecordAgain_IsNotReapplied()
        {
            ShareMemoryCmd cmd = new ShareMemoryCmd();
            // d, e and f (0.5, 0.25, 2) are stored as floats in m_CenterPos.
            Put("ID1x1y2z3h0p0r0u1v1w1a1b2c3d0.5e0.25f2sx1sy2sz13");
            Assert.True(cmd.ReadFromMen());
            Assert.Equal(new float[] { 0.5f, 0.25f, 2 }, ShareMemoryCmd.m_CenterPos);
            PdmsHost.Pml("!!gph3ddesign1.view.radius = 100");

            // Reading the identical record again returns true but runs no PML, so the radius
            // changed by hand stays at 100.
            Assert.True(cmd.ReadFromMen());

            Assert.Equal(100, PdmsHost.Real("!!gph3ddesign1.view.radius"));
        }

        // Yaw and pitch in degrees give the PML direction with Y and Z swapped.
        [Theory]
        [InlineData(90, 0, 1, 0, 0)]
        [InlineData(0, -30, 0, 0.8660254, 0.5)]
        [InlineData(0, 90, 0, 0, -1)]
        [InlineData(-90, 45, -0.7071068, 0, -0.7071068)]
        public void JointRVMCameraString_BuildsPmlForRecord(float yaw, float pitch, double dx, double dy, double dz)
        {
            // In every case the expected direction is (sin yaw·cos pitch, −sin pitch, cos yaw·cos
            // pitch) with Y and Z then swapped. For example, yaw 0 and pitch −30 give (0, 0.5,
            // 0.866), which becomes (0, 0.866, 0.5).
            ShareMemoryCmd.Transform trans = new ShareMemoryCmd.Transform
            {
                m_translation = new double[] { 1000, 2000, 3000 },
                m_eularAngle = new float[] { yaw, pitch, 0 },
                m_scaling = new float[] { 1, 1, 1 }
            };

            string pml = new ShareMemoryCmd().JointRVMCameraString(trans, new double[3], new double[] { 1000, 2000, 13000 });

            // Append arguments are parsed with the invariant culture. The first three are the
            // through point and the next three the direction.
            double[] appended = Regex.Matches(pml, @"Append\(([^)]*)\)").Cast<Match>().Select(m => double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
            Assert.StartsWith("!!gph3ddesign1.view.radius = 5500\n", pml);
            // The through point is the translation (1000, 2000, 3000) with Y and Z swapped.
            Assert.Equal(new double[] { 1000, 3000, 2000 }, appended.Take(3));
            // Rounding to 7 places absorbs the error that comes from float angles.
            Assert.Equal(new[] { dx, dy, dz }, appended.Skip(3).Select(v => Math.Round(v, 7)));
            Assert.EndsWith("!!gph3ddesign1.view.through = !ViewThrough\n!!gph3ddesign1.view.direction = !ViewDirection", pml);
        }

        // The write-back gives the view's through point in metres (Y and Z swapped), the angles of its
        // direction, its centre one radius along the direction, and the viewer's centre as it came.
        [Theory]
        [InlineData(1, 0, 0, 90, 0)]
        [InlineData(-1, 0, 0, -90, 0)]
        [InlineData(0, 0.8660254, 0.5, 0, -30)]
        [InlineData(0, 0, -1, 0, 90)]
        public void WriteToMen_WritesViewAsRecord(double dx, double dy, double dz, double yaw, double pitch)
        {
            ShareMemoryCmd.m_CenterPos = new float[] { 4, 5, 6 };
            PdmsHost.SetView(2000, new[] { dx, dy, dz }, new double[] { 1000, 2000, 3000 });

            // 42 becomes the record's ID, so the record starts with ID42.
            new ShareMemoryFromPDMSCmd().WriteToMen(42);

            string record = Marshal.PtrToStringAnsi(block);
            var f = PdmsHost.Fields(record);
            Assert.StartsWith("ID42x", record);
            // For dx = 1: the through point (1000, 2000, 3000) becomes x, y, z = 1, 3, 2 in
            // metres; the 2000 radius is 2 m, so the centre a, b, c = 3, 3, 2; d, e, f carry
            // m_CenterPos (4, 5, 6) unchanged; and sx, sy, sz repeat a, b, c.
            Assert.Equal(new[] { 1, 3, 2, yaw, pitch, 0, 1, 1, 1, 1 + 2 * dx, 3 + 2 * dz, 2 + 2 * dy, 4, 5, 6, 1 + 2 * dx, 3 + 2 * dz, 2 + 2 * dy }.Select(v => Math.Round(v, 4)),
                new[] { "x", "y", "z", "h", "p", "r", "u", "v", "w", "a", "b", "c", "d", "e", "f", "sx", "sy", "sz" }.Select(k => Math.Round(f[k], 4)));
        }

        [Fact]
        public void WriteToMen_SameDirection_KeepsCentreAndMovesEye()
        {
            ShareMemoryFromPDMSCmd send = new ShareMemoryFromPDMSCmd();
            PdmsHost.SetView(2000, new double[] { 1, 0, 0 }, new double[] { 1000, 2000, 3000 });
            // The first write stores the centre (3, 3, 2) in the cached state that the constructor
            // cleared.
            send.WriteToMen(42);
            PdmsHost.SetView(500, new double[] { 1, 0, 0 }, new double[] { 0, 0, 0 });

            send.WriteToMen(42);

            var f = PdmsHost.Fields(Marshal.PtrToStringAnsi(block));
            // The direction is unchanged, so the cached centre (3, 3, 2) is kept and the eye is
            // placed 0.5 m (radius 500) back along (1, 0, 0), giving x = 2.5.
            Assert.Equal(new double[] { 2.5, 3, 2, 3, 3, 2 }, new[] { "x", "y", "z", "a", "b", "c" }.Select(k => Math.Round(f[k], 4)));
        }

        // A host whose culture writes decimal commas still reads the viewer's points, runs PML with points
        // and writes its view back with points.
        [Fact]
        public void CommaCulture_RecordPmlAndWriteBackUsePoints()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            string record;
            try
            {
                // Reading and writing both happen under de-DE, but the culture is restored before
                // Fields runs, because Fields parses with double.Parse in the current culture.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Put("ID1x1.5y2z3h90p0r0u1v1w1a1b2c13d4e5f6sx1.5sy2sz13");
                Assert.True(new ShareMemoryCmd().ReadFromMen());
                new ShareMemoryFromPDMSCmd().WriteToMen(42);
                record = Marshal.PtrToStringAnsi(block);
            }
            finally { CultureInfo.CurrentCulture = culture; }

            // x, y, z = 1.5, 2, 3 m become the through point (1500, 3000, 2000), and h90 gives the
            // direction (1, 0, 0).
            Assert.Equal(new double[] { 1500, 3000, 2000 }, PdmsHost.View("through"));
            Assert.Equal(new double[] { 1, 0, 0 }, PdmsHost.View("direction").Select(v => Math.Round(v, 6)));
            var f = PdmsHost.Fields(record);
            // a = 7 is the through x of 1.5 plus a radius of 5.5 m along (1, 0, 0).
            Assert.Equal(new double[] { 1.5, 2, 3, 7, 2, 3 }, new[] { "x", "y", "z", "a", "b", "c" }.Select(k => Math.Round(f[k], 4)));
        }

        [Fact]
        public void WriteToMen_BlockNotMapped_WritesNothing()
        {
            Put("ID1");
            // The buffer is unset after the block is filled, so "ID1" still being there proves
            // WriteToMen wrote nothing.
            ShareMemoryCmd.pBuffer = IntPtr.Zero;

            new ShareMemoryFromPDMSCmd().WriteToMen(42);

            Assert.Equal("ID1", Marshal.PtrToStringAnsi(block));
        }
    }
}
