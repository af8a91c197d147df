/*
 * Drives the PDMS synchronisation add-in end to end. PdmsHost loads the add-in's menu and clicks
 * its commands by key. ViewerProcess posts view records through the shared memory block, and Pump
 * delivers the resulting window message so the PDMS view can be read back. Start must be clicked
 * before any record is taken, and End releases the block held in the static ShareMemoryCmd fields.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Aveva.ApplicationFramework.Presentation;
using ShareMemory;
using Xunit;

namespace Tests.Pdms
{
    /// <summary>
    /// The collection keeps these tests from running in parallel with one another, because they all
    /// use the same shared memory block and the same static ShareMemoryCmd state.
    /// </summary>
    [Collection("sharememory")]
    public class SyncTests
    {
        /// <summary>
        /// A viewer record of letter-tagged fields. The Start test expects its x, z and y values,
        /// each times 1000, as the through point 1000, 3000, 2000.
        /// </summary>
        private const string Record = "x1y2z3h90p0r0u1v1w1a1b2c13d4e5f6sx1sy2sz13";

        [Fact]
        public void Menu_HoldsStartStopAndSend_EachRegistered()
        {
            PdmsHost host = new PdmsHost();
            host.Bar.LoadUI();

            MenuTool menu = (MenuTool)host.Bar.MenuBar.Tools.Single();
            Assert.Equal("SOLRIFEN", menu.Caption);
            // The command keys are compared as they stand and in menu order.
            Assert.Equal(new[] { "Absolute Synchronization", "CloseSynchronizatio", "SynchronizationFromPDMS" },
                menu.Tools.Select(t => ((ButtonTool)t).Command.Key));
            // Exactly three commands are registered, and the three menu buttons account for all of
            // them.
            Assert.Equal(3, host.Commands.Commands.Count);
        }

        [Fact]
        public void Start_ViewerRecordAndMessage_SetPdmsView()
        {
            using (ViewerProcess viewer = new ViewerProcess())
            {
                PdmsHost host = new PdmsHost();
                host.Click("Sync_solrifenStartSM");

                // Pump's result says whether the message was taken. True here means the record
                // reached the add-in while it was started.
                Assert.True(host.Pump(viewer.Move(Record)));

                Assert.Equal(5500, PdmsHost.Real("!!gph3ddesign1.view.radius"), 3);
                Assert.Equal(new double[] { 1000, 3000, 2000 }, PdmsHost.View("through"));
                double[] direction = PdmsHost.View("direction");
                Assert.Equal(1, direction[0], 6);
                Assert.Equal(0, direction[1], 6);
                Assert.Equal(0, direction[2], 6);
            }
        }

        [Fact]
        public void Stop_ReleasesBlock_LaterMessagesChangeNothing()
        {
            using (ViewerProcess viewer = new ViewerProcess())
            {
                PdmsHost host = new PdmsHost();
                host.Click("Sync_solrifenStartSM");
                host.Pump(viewer.Move(Record));

                // End must unmap the block and zero both static handles, or later records would
                // still be read.
                host.Click("Sync_solrifenEndSM");

                Assert.Equal(IntPtr.Zero, ShareMemoryCmd.pBuffer);
                Assert.Equal(IntPtr.Zero, ShareMemoryCmd.hMap);
                // After End the message is not taken, so the through point keeps the first
                // record's values.
                Assert.False(host.Pump(viewer.Move("x7y8z9h0p0r0u1v1w1a7b8c19d4e5f6sx7sy8sz19")));
                Assert.Equal(new double[] { 1000, 3000, 2000 }, PdmsHost.View("through"));
            }
        }

        [Fact]
        public void Send_WritesPdmsViewAsRecord_TheViewerPrints()
        {
            using (ViewerProcess viewer = new ViewerProcess())
            {
                PdmsHost host = new PdmsHost();
                host.Click("Sync_solrifenStartSM");
                // A pitch of -30 is sent so that the record written back by Send can be checked
                // for a non-zero angle.
                host.Pump(viewer.Move("x2y4z6h0p-30r0u1v1w1a2b4c16d4e5f6sx2sy4sz16"));

                host.Click("Sync_solrifenSendSM");

                // Send writes the current view back as a record tagged with this process id, and
                // the viewer prints it. The d, e and f values come back as they were sent in the
                // earlier record.
                string printed = viewer.Wait("record ");
                Assert.StartsWith("record ID" + Process.GetCurrentProcess().Id + "x", printed);
                var f = PdmsHost.Fields(printed);
                Assert.Equal(new double[] { 2, 4, 6, 0, -30, 4, 5, 6 },
                    new[] { "x", "y", "z", "h", "p", "d", "e", "f" }.Select(k => Math.Round(f[k], 4)));
            }
        }

        [DllImport("user32")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [Fact]
        public void Message_WhilePdmsInFront_LeavesViewAlone()
        {
            using (ViewerProcess viewer = new ViewerProcess())
            {
                PdmsHost host = new PdmsHost();
                // A known view with radius 100 is set first, so any change made by the message
                // would show.
                PdmsHost.SetView(100, new double[] { 0, 1, 0 }, new double[] { 9, 9, 9 });
                host.Click("Sync_solrifenStartSM");
                int msg = viewer.Move(Record);
                SetForegroundWindow((IntPtr)Process.GetCurrentProcess().Id);

                // The message is still taken, yet the radius stays 100. End is clicked afterwards
                // to release the block for the next test.
                Assert.True(host.Pump(msg));

                Assert.Equal(100, PdmsHost.Real("!!gph3ddesign1.view.radius"));
                host.Click("Sync_solrifenEndSM");
            }
        }
    }
}
