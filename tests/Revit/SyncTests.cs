/*
 * Drives the shared-memory sync's start and stop commands the way Revit would, with the test
 * playing Revit's UI thread. Start builds a ribbon group with the two toggle buttons and a
 * document with the given active view. It then runs the start command while UiThread is the
 * current synchronization context, so work the command posts waits until the test calls RunOne.
 * Each test checks the buffer, or the static sync flag and the button visibility, between those
 * steps, and ends with Stop in a finally. Tests in the "sharememory" collection never run at the
 * same time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitShareMemory;
using Tests.Pdms;
using RevitSync = RevitShareMemory.ShareMemory;
using Xunit;

namespace Tests.Revit
{
    /// <summary>The start and stop commands with the worker, Revit played by the test: its ribbon, document and UI thread.</summary>
    [Collection("sharememory")]
    public class SyncTests
    {
        /// <summary>Revit's UI thread: work posted to it waits until the test runs it.</summary>
        sealed class UiThread : SynchronizationContext
        {
            /// <summary>
            /// Posted work lands here and nothing runs it by itself. Only RunOne takes items out,
            /// one at a time, in the order they were posted.
            /// </summary>
            readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

            /// <summary>
            /// Wraps the callback and its state into a plain action, so the caller returns at once
            /// without the work having run.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));

            public void RunOne()
            {
                // Fails the test if nothing was posted within 10 seconds. Otherwise it runs the
                // work on the test thread, which stands in for Revit's UI thread.
                Assert.True(queue.TryTake(out Action work, 10000));
                work();
            }
        }

        [DllImport("user32")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// One id is shared by the active view each test builds and by the UIView below.
        /// </summary>
        static readonly ElementId id = new ElementId(7);
        readonly UiThread ui = new UiThread();
        readonly RevitSync sync = new RevitSync();
        RadioButtonGroup group;
        ExternalCommandData data;

        // The ribbon as Ribbon builds it (its icons need WPF), a document whose active view is given, and a click on Start.
        void Start(View active)
        {
            var application = new UIControlledApplication();
            group = (RadioButtonGroup)application.CreateRibbonPanel("同步").AddItem(new RadioButtonGroupData("TTTTT"));
            group.AddItem(new ToggleButtonData("StartShareMem", "绝对同步", "", "RevitShareMemory.ShareMemory"));
            // Stop starts out hidden, and a test that ends sync expects this state again: Start
            // shown, Stop hidden.
            group.AddItem(new ToggleButtonData("StopShareMemory", "同步停止", "", "RevitShareMemory.StopShareMemory")).Visible = false;
            var uiView = new UIView(id, new XYZ(0, 0, 0), new XYZ(20, 40, 10));
            data = new ExternalCommandData(new UIApplication(application, new UIDocument(new Document(null), active, new List<UIView> { uiView })));
            SynchronizationContext before = SynchronizationContext.Current;
            // The queue is current only while Execute runs, so work the command posts through the
            // current context reaches it. The finally restores the test thread's own context even
            // when the assert fails.
            SynchronizationContext.SetSynchronizationContext(ui);
            try
            {
                string message = null;
                Assert.Equal(Result.Succeeded, sync.Execute(data, ref message, new ElementSet()));
            }
            finally { SynchronizationContext.SetSynchronizationContext(before); }
        }

        void Stop()
        {
            string message = null;
            new StopShareMemory().Execute(data, ref message, new ElementSet());
            // Gives the worker 300 ms to wind down before the next test reuses the shared flag.
            Thread.Sleep(300);
        }

        /// <summary>
        /// Single throws unless exactly one ribbon item has that name.
        /// </summary>
        bool Visible(string button) => group.GetItems().Single(b => b.Name == button).Visible;

        [Fact]
        public void RevitInFront_CameraIsWrittenOnlyOnRevitsUiThread()
        {
            SetForegroundWindow((IntPtr)Process.GetCurrentProcess().Id);
            Start(new View3D(id, new ViewOrientation3D(new XYZ(10, 20, 30), new XYZ(0, 0, 1), new XYZ(1, 0, 0))));
            try
            {
                // The buffer pointer is set by the worker, so the test waits up to 10 seconds for
                // it.
                Assert.True(SpinWait.SpinUntil(() => sync.pBuffer != IntPtr.Zero, 10000));
                // Overwrites the record with "-" and its terminator. After 500 ms it must still
                // read "-", which shows the worker did not write the camera from its own thread.
                Marshal.Copy(new byte[] { (byte)'-', 0 }, 0, sync.pBuffer, 2);
                Thread.Sleep(500);
                Assert.Equal("-", Marshal.PtrToStringAnsi(sync.pBuffer));

                // Running the one posted item is what writes the camera record, starting with ID,
                // this process id and x3.048.
                ui.RunOne();

                Assert.StartsWith("ID" + Process.GetCurrentProcess().Id + "x3.048", Marshal.PtrToStringAnsi(sync.pBuffer));
            }
            finally { Stop(); }
        }

        // A plan or section is active: the viewer's record is refused without harm, and once Revit is in
        // front sync ends and Start is shown again.
        [Fact]
        public void ActiveViewNot3D_ReadLeavesSyncRunning_WriteEndsIt()
        {
            using (ViewerProcess viewer = new ViewerProcess())
            {
                Start(new View(id));
                try
                {
                    // The viewer's record is read by the posted work. For a view that is not 3D it
                    // is refused, but sync stays on.
                    viewer.Move("x1y2z3h0p0r0u1v1w1a0b0c0d0e0f0sx0sy0sz0");
                    ui.RunOne();
                    Assert.True(RevitSync.m_bStartSynchronization);

                    SetForegroundWindow((IntPtr)Process.GetCurrentProcess().Id);
                    // Runs posted work, at most 20 items, until the flag clears. RunOne's timeout
                    // makes the test fail rather than hang if it never does.
                    for (int i = 0; i < 20 && RevitSync.m_bStartSynchronization; i++) ui.RunOne();

                    Assert.False(RevitSync.m_bStartSynchronization);
                    Assert.True(Visible("StartShareMem"));
                    Assert.False(Visible("StopShareMemory"));
                }
                finally { Stop(); }
            }
        }
    }
}
