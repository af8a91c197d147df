/*
 * Checks the progress dialog. A worker thread, set in g_ThrProgess, posts state messages to the
 * form's window handle; the dialog updates its labels and bar, starts the thread only once, and
 * closes when the thread ends or an end message arrives. The cancel tests click btnClose once the
 * dialog is shown and then answer the confirmation box. They cover three paths: cooperative
 * cancellation, which raises CancellationRequested and waits for the worker; the plain path, which
 * sets isCancle and closes at once; and a declined cancel. Every dialog is shown through
 * Ui.ShowDialog, so a dialog that never closes fails the test instead of hanging it.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using SOLRIFEN.Common;
using SOLRIFEN.Progress;
using Xunit;
using ST = SOLRIFEN.Progress.Common.ST;

namespace Tests.Kit
{
    [Collection("Kit")]
    public class ProgressBarTests
    {
        [Fact]
        public void WorkerMessagesUpdateTheDialog_StartedOnce_ClosesWhenThreadEnds()
        {
            frmProgressBar fpb = new frmProgressBar();
            // Reading Handle creates the window, so messages can be sent to it before the dialog
            // is shown, and from the worker thread.
            IntPtr handle = fpb.Handle;
            // A start message is sent and the dialog is shown, yet the worker may run only once.
            // It counts its runs atomically, and the assert requires exactly one.
            int runs = 0;
            fpb.g_ThrProgess = new Thread(() =>
            {
                Interlocked.Increment(ref runs);
                WinApi.sendStateMessage(handle, (int)ST.SetText, "loading", 0);
                WinApi.sendStateMessage(handle, 30001, string.Empty, 10);
                WinApi.sendStateMessage(handle, 30002, string.Empty, 7);
                // Detail text is split at ';', so the assert below expects "10 nodes" and "node 7"
                // on two lines.
                WinApi.sendStateMessage(handle, 30004, "10 nodes;node 7", 1);
            });
            // As the file load does: a start message before showing, which also starts the thread.
            WinApi.sendStateMessage(handle, (int)WinApi.WndMsg.WM_START_PROGRESS, string.Empty, 1);

            Ui.ShowDialog(fpb);
            // ShowDialog returns once the dialog has closed. Joining before the asserts makes sure
            // every message was sent.
            fpb.g_ThrProgess.Join();

            Assert.Equal(1, runs);
            Assert.Equal("loading", Ui.Find<Label>(fpb, "labelText").Text);
            Assert.Equal("10 nodes" + Environment.NewLine + "node 7", Ui.Find<Label>(fpb, "labelDetail").Text);
            ProgressBar bar = Ui.Find<ProgressBar>(fpb, "progressBar");
            Assert.Equal(10, bar.Maximum);
            Assert.Equal(7, bar.Value);
            fpb.Dispose();
        }

        [Fact]
        public void EndMessageClosesTheDialogWhileTheWorkerStillRuns()
        {
            frmProgressBar fpb = new frmProgressBar();
            IntPtr handle = fpb.Handle;
            ManualResetEventSlim release = new ManualResetEventSlim();
            fpb.g_ThrProgess = new Thread(() =>
            {
                // The end message closes the dialog while the worker is still blocked on release.
                // The thread must be alive after ShowDialog, and it is then released and joined so
                // it does not outlive the test.
                WinApi.sendStateMessage(handle, (int)WinApi.WndMsg.WM_END_PROGRESS, string.Empty, 0);
                release.Wait();
            });

            Ui.ShowDialog(fpb);

            Assert.True(fpb.g_ThrProgess.IsAlive);
            release.Set();
            fpb.g_ThrProgess.Join();
            fpb.Dispose();
        }

        [Fact]
        public void ConfirmedCancel_Cooperative_RaisesCancellationRequestedAndWaitsForTheWorker()
        {
            frmProgressBar fpb = new frmProgressBar();
            // With cooperative cancellation on, a confirmed cancel must raise
            // CancellationRequested and leave isCancle false.
            fpb.UseCooperativeCancellation = true;
            fpb.QuickButtonMessage = "cancel?";
            CancellationTokenSource cts = new CancellationTokenSource();
            bool workerDone = false;
            fpb.CancellationRequested += (s, e) => cts.Cancel();
            // The worker waits for the token and then another 300 ms. workerDone being true after
            // ShowDialog shows that the dialog waited for the worker to finish.
            fpb.g_ThrProgess = new Thread(() => { cts.Token.WaitHandle.WaitOne(); Thread.Sleep(300); workerDone = true; });
            // BeginInvoke queues the click until the shown dialog's message loop runs it, so the
            // confirmation box opens over a visible dialog.
            fpb.Shown += (s, e) => fpb.BeginInvoke(new Action(() => Ui.Click(Ui.Find<Control>(fpb, "btnClose"))));
            string asked = null;
            // The confirmation box is answered OK, and its label text must equal
            // QuickButtonMessage.
            using (Ui.Answer<CMessageBox>("btnOK", box => asked = Ui.Find<Label>(box, "labelText").Text))
            {
                Ui.ShowDialog(fpb);
            }

            Assert.Equal("cancel?", asked);
            Assert.True(cts.IsCancellationRequested);
            Assert.True(workerDone);
            Assert.False(fpb.isCancle);
            fpb.Dispose();
        }

        [Fact]
        public void ConfirmedCancel_NotCooperative_SetsIsCancleAndClosesAtOnce()
        {
            frmProgressBar fpb = new frmProgressBar();
            fpb.QuickButtonMessage = "cancel?";
            // The worker ends only after it sees isCancle, then sleeps 300 ms, so it must still be
            // alive once the dialog has closed.
            fpb.g_ThrProgess = new Thread(() => { while (!fpb.isCancle) Thread.Sleep(20); Thread.Sleep(300); });
            fpb.Shown += (s, e) => fpb.BeginInvoke(new Action(() => Ui.Click(Ui.Find<Control>(fpb, "btnClose"))));
            using (Ui.Answer<CMessageBox>("btnOK"))
            {
                Ui.ShowDialog(fpb);
            }

            Assert.True(fpb.isCancle);
            Assert.True(fpb.g_ThrProgess.IsAlive);
            fpb.g_ThrProgess.Join();
            fpb.Dispose();
        }

        [Fact]
        public void DeclinedCancel_LeavesTheWorkRunning()
        {
            frmProgressBar fpb = new frmProgressBar();
            fpb.QuickButtonMessage = "cancel?";
            ManualResetEventSlim answered = new ManualResetEventSlim();
            // The worker ends when the confirmation box is answered Cancel. The dialog then closes
            // because the thread ended, while isCancle stays false.
            fpb.g_ThrProgess = new Thread(() => answered.Wait());
            fpb.Shown += (s, e) => fpb.BeginInvoke(new Action(() => Ui.Click(Ui.Find<Control>(fpb, "btnClose"))));
            using (Ui.Answer<CMessageBox>("btnCancel", box => answered.Set()))
            {
                Ui.ShowDialog(fpb);
            }

            Assert.False(fpb.isCancle);
            fpb.Dispose();
        }

        [Fact]
        public void ErrorMessage_ShowsItsTitleAndText()
        {
            frmProgressBar fpb = new frmProgressBar();
            IntPtr handle = fpb.Handle;
            // The message text is split at ';' into the box's title and its body.
            fpb.g_ThrProgess = new Thread(() => WinApi.sendStateMessage(handle, (int)ST.SetErrmsg, "Note;Loaded into the database", 0));
            string title = null, text = null;
            using (Ui.Answer<CMessageBox>("btnOK", box => { title = box.Text; text = Ui.Find<Label>(box, "labelText").Text; }))
            {
                Ui.ShowDialog(fpb);
            }

            Assert.Equal("Note", title);
            Assert.Equal("Loaded into the database", text);
            fpb.Dispose();
        }
    }
}
