/*
 * Tests the Revit camera record through a subclass of RevitShareMemory.ShareMemory that fills its
 * protected view, document and buffer fields with a known project. WriteToMen turns the view into
 * a point-decimal text record in shared metres with Y up. ReadFromMen parses such a record back
 * into the view's orientation. The tests trace these conversions with worked numbers and check a
 * comma culture, broken records and repeated records.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitShareMemory;
using RevitSync = RevitShareMemory.ShareMemory;
using Xunit;

namespace Tests.Revit
{
    public class CameraRecordTests
    {
        // A 3D view 10,20,30 ft from the internal origin, looking east and 45° down, in a project whose
        // internal origin lies 100 ft east and 50 ft north of the shared origin, turned 90° about Z.
        static readonly double s = Math.Sqrt(0.5);

        class Host : RevitSync
        {
            public Host()
            {
                var id = new ElementId(7);
                // The project position is 100 ft east and 50 ft north, with an angle of π/2.
                var location = new ProjectLocation(new ProjectPosition(100, 50, 0, Math.PI / 2));
                // The eye is at 10,20,30 with up (s,0,s) and forward (s,0,-s), which faces east
                // and looks 45° down.
                m_view = new View3D(id, new ViewOrientation3D(new XYZ(10, 20, 30), new XYZ(s, 0, s), new XYZ(s, 0, -s)));
                // The zoom corners are 0,0,0 and 20,40,10, so their middle is 10,20,5.
                m_uiView = new UIView(id, new XYZ(0, 0, 0), new XYZ(20, 40, 10));
                m_doc = new UIDocument(new Document(location), m_view, new List<UIView> { m_uiView });
                // 1024 bytes with a zero first byte make an empty record, which the broken-record
                // test expects ReadFromMen to reject.
                pBuffer = Marshal.AllocHGlobal(1024);
                Marshal.WriteByte(pBuffer, 0);
            }

            public View3D View => m_view;

            public void Put(string record)
            {
                // The record is written as ASCII with a trailing zero, as PtrToStringAnsi reads it
                // back.
                byte[] b = Encoding.ASCII.GetBytes(record + "\0");
                Marshal.Copy(b, 0, pBuffer, b.Length);
            }
        }

        /// <summary>
        /// A tolerance of 1e-5 absorbs the rounding from trigonometry and unit conversion.
        /// </summary>
        static void Near(double expected, double actual) => Assert.InRange(actual, expected - 1e-5, expected + 1e-5);

        static void Near(XYZ expected, XYZ actual) { Near(expected.X, actual.X); Near(expected.Y, actual.Y); Near(expected.Z, actual.Z); }

        [Fact]
        public void ViewIsWrittenAsSharedMetresWithYUp()
        {
            var host = new Host();
            Assert.True(host.WriteToMen(4321));
            string record = Marshal.PtrToStringAnsi(host.pBuffer);
            Assert.StartsWith("ID4321x", record);
            var f = new Dictionary<string, double>();
            // sx, sy and sz are tried before single letters so they are not split. Numbers may
            // carry a sign, a decimal point and an exponent.
            foreach (Match m in Regex.Matches(record, @"(sx|sy|sz|[a-z])(-?[\d.]+(?:E[-+]?\d+)?)"))
                f[m.Groups[1].Value] = double.Parse(m.Groups[2].Value);
            // Shared = turned (10,20,30) + (100,50,0) = (80,60,30) ft; sent as x, z, y in metres.
            Near(80 * 0.3048, f["x"]); Near(30 * 0.3048, f["y"]); Near(60 * 0.3048, f["z"]);
            // A pitch of 45 matches the 45° downward look. Heading and roll are checked against 90
            // and 0.
            Near(90, f["h"]); Near(45, f["p"]); Near(0, f["r"]);
            Assert.Equal(1.0, f["u"]);
            // The middle of the zoom corners, (10,20,5) ft, with Y and Z swapped.
            foreach (var k in new[] { "a", "d", "sx" }) Near(10, f[k]);
            foreach (var k in new[] { "b", "e", "sy" }) Near(5, f[k]);
            foreach (var k in new[] { "c", "f", "sz" }) Near(20, f[k]);
        }

        [Fact]
        public void RecordIsAppliedToTheView()
        {
            var host = new Host();
            host.View.SetOrientation(new ViewOrientation3D(new XYZ(0, 0, 0), new XYZ(0, 0, 1), new XYZ(0, 1, 0)));
            // 24.384, 9.144 and 18.288 m are 80, 30 and 60 ft. Reading undoes the axis swap, the
            // unit change, the turn and the offset, which gives the eye 10,20,30 in internal feet.
            host.Put("ID99x24.384y9.144z18.288h90p45r0u1.0000000000v1.0000000000w1.0000000000a0b0c0d0e0f0sx0sy0sz0");
            Assert.True(host.ReadFromMen(4321));
            var o = host.View.GetOrientation();
            Near(new XYZ(10, 20, 30), o.EyePosition);
            Near(new XYZ(s, 0, s), o.UpDirection);
            Near(new XYZ(s, 0, -s), o.ForwardDirection);
        }

        // Revit on a comma-decimal culture still writes the record with points and reads the viewer's points.
        [Fact]
        public void CommaCultureRecordsUsePoints()
        {
            var host = new Host();
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // de-DE uses a comma as its decimal separator, so any culture-dependent formatting
                // would show up here.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Assert.True(host.WriteToMen(4321));
                Assert.DoesNotContain(",", Marshal.PtrToStringAnsi(host.pBuffer));
                host.View.SetOrientation(new ViewOrientation3D(new XYZ(0, 0, 0), new XYZ(0, 0, 1), new XYZ(0, 1, 0)));
                host.Put("ID99x24.384y9.144z18.288h90p45r0u1.0000000000v1.0000000000w1.0000000000a0b0c0d0e0f0sx0sy0sz0");
                Assert.True(host.ReadFromMen(4321));
            }
            finally { CultureInfo.CurrentCulture = culture; }
            Near(new XYZ(10, 20, 30), host.View.GetOrientation().EyePosition);
        }

        [Fact]
        public void RepeatedOrBrokenRecordLeavesTheView()
        {
            var host = new Host();
            var before = host.View.GetOrientation();
            // The empty buffer is rejected.
            Assert.False(host.ReadFromMen(4321));
            // A record that ends after r lacks the remaining fields, so it is rejected without
            // touching the view.
            host.Put("ID99x1y2z3h0p0r0");
            Assert.False(host.ReadFromMen(4321));
            // It is the same orientation instance, so the orientation was not set again.
            Assert.Same(before, host.View.GetOrientation());
            string record = "ID99x0y0z0h0p0r0u1v1w1a0b0c0d0e0f0sx0sy0sz0";
            host.Put(record);
            Assert.True(host.ReadFromMen(4321));
            host.View.SetOrientation(before);
            host.Put(record);
            // Reading the same record again still returns true, but the Same check shows it does
            // not set the view a second time.
            Assert.True(host.ReadFromMen(4321));
            Assert.Same(before, host.View.GetOrientation());
        }
    }
}
