// Example: plays the PDMS host for the ShareMemory add-in (loads it, raises UILoaded, clicks its menu buttons,
// pumps the viewer's registered message through the message filters), with the viewer stand-in in another process.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Aveva.ApplicationFramework;
using Aveva.ApplicationFramework.Presentation;
using PML = Aveva.Pdms.Utilities.CommandLine.Command;

namespace PdmsHost
{
    /// <summary>
    /// Runs the add-in through one scripted session: it starts Viewer.exe with redirected streams,
    /// starts the add-in and loads the UI, sets a view, then clicks the start, stop and send
    /// buttons while the viewer writes records, and prints the view after each step.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Filled by the output-read callback and drained by WaitViewer, in the order the lines
        /// arrive.
        /// </summary>
        private static readonly BlockingCollection<string> viewerLines = new BlockingCollection<string>();
        private static Process viewer;
        private static CommandBarManager bar;

        private static int Main()
        {
            viewer = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Viewer.exe"))
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            // Null data marks the end of the output stream and is not queued.
            viewer.OutputDataReceived += (s, e) => { if (e.Data != null) viewerLines.Add(e.Data); };
            viewer.BeginOutputReadLine();
            // Nothing goes on until the viewer prints a line starting with ready.
            WaitViewer("ready");

            // The host loads the add-in and, once its UI is up, raises UILoaded.
            bar = new CommandBarManager();
            CommandManager commands = new CommandManager();
            IAddin addin = new ShareMemory.ShareMemory();
            // The add-in gets the bar and command managers through the service manager before
            // LoadUI is called.
            addin.Start(new ServiceManager(bar, commands));
            bar.LoadUI();
            foreach (Tool menu in bar.MenuBar.Tools)
            {
                Console.WriteLine("menu " + menu.Caption);
                // Every menu tool is cast to MenuTool and each of its tools to ButtonTool; a tool
                // of any other type throws InvalidCastException.
                foreach (Tool button in ((MenuTool)menu).Tools)
                    Console.WriteLine("  button " + button.Caption + " -> " + ((ButtonTool)button).Command.Key);
            }

            // A PDMS user has a view open.
            PML.CreateCommand("!!gph3ddesign1.view.radius = 20000\n!ViewThrough = ARRAY()\n!ViewThrough.Append(0)\n!ViewThrough.Append(0)\n!ViewThrough.Append(0)\n"
                + "!ViewDirection = ARRAY()\n!ViewDirection.Append(0)\n!ViewDirection.Append(1)\n!ViewDirection.Append(0)\n"
                + "!!gph3ddesign1.view.through = !ViewThrough\n!!gph3ddesign1.view.direction = !ViewDirection").Run();
            PrintView();

            Click("Sync_solrifenStartSM");
            ViewerMoves("x1y2z3h90p0r0u1v1w1a1b2c13d4e5f6sx1sy2sz13");
            Click("Sync_solrifenEndSM");
            // Shows whether the add-in's shared buffer pointer is still non-zero after the stop
            // command.
            Console.WriteLine("block mapped after stop: " + (ShareMemory.ShareMemoryCmd.pBuffer != IntPtr.Zero));
            ViewerMoves("x7y8z9h0p0r0u1v1w1a7b8c19d4e5f6sx7sy8sz19");
            Click("Sync_solrifenStartSM");
            ViewerMoves("x2y4z6h0p-30r0u1v1w1a2b4c16d4e5f6sx2sy4sz16");
            Click("Sync_solrifenSendSM");
            // After the send command the viewer is expected to answer with a line starting with
            // record.
            Console.WriteLine("viewer: " + WaitViewer("record"));

            // Closing standard input ends the viewer's input; the host then waits for it to exit.
            viewer.StandardInput.Close();
            viewer.WaitForExit();
            return 0;
        }

        // A user's click on a menu button runs its command.
        private static void Click(string key)
        {
            ButtonTool button = (ButtonTool)bar.RootTools[key];
            Console.WriteLine("click " + button.Caption);
            button.Command.Execute();
        }

        // The viewer writes its camera and posts the registered message; PDMS's pump passes it through the
        // message filters.
        private static void ViewerMoves(string record)
        {
            viewer.StandardInput.WriteLine(record);
            viewer.StandardInput.Flush();
            string posted = WaitViewer("posted");
            Console.WriteLine("viewer wrote " + record + ", " + posted);
            // The message id follows the first seven characters, so "posted 123" gives 123; it is
            // filtered with no window and zero parameters.
            Message m = Message.Create(IntPtr.Zero, int.Parse(posted.Substring(7)), IntPtr.Zero, IntPtr.Zero);
            Console.WriteLine("message filtered: " + Application.FilterMessage(ref m));
            PrintView();
        }

        private static string WaitViewer(string prefix)
        {
            string line;
            // Waits up to 10 seconds for each line; lines with other prefixes are taken and
            // discarded.
            while (viewerLines.TryTake(out line, 10000))
                if (line.StartsWith(prefix)) return line;
            throw new TimeoutException("viewer did not answer " + prefix);
        }

        private static void PrintView()
        {
            Console.WriteLine("PDMS view radius " + Real("!!gph3ddesign1.view.radius")
                + " direction " + Array("!!gph3ddesign1.view.direction") + " through " + Array("!!gph3ddesign1.view.through"));
        }

        private static string Array(string name)
        {
            // Array elements are read at indexes 1, 2 and 3.
            return "(" + Real(name + "[1]") + ", " + Real(name + "[2]") + ", " + Real(name + "[3]") + ")";
        }

        private static double Real(string expression)
        {
            // Assigns the expression to the global HOSTVALUE, runs the command and reads HOSTVALUE
            // back as a real.
            PML command = PML.CreateCommand("!!HOSTVALUE = " + expression);
            command.Run();
            return command.GetPMLVariableReal("HOSTVALUE");
        }
    }
}
