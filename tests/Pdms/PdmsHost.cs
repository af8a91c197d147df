/*
 * Hosts the add-in inside the test process and gives tests helpers for the host's command line and
 * 3D view, plus a child viewer process. PdmsHost clears the cached view state, starts the add-in
 * with its own bar and command managers, and keeps the add-in and its commands in a static list.
 * Pml and Real run PML text, View and SetView read and write the !!gph3ddesign1.view object, and
 * Fields parses a camera record. ViewerProcess starts Viewer.exe, queues its output lines and
 * waits for a line with a given prefix.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Aveva.ApplicationFramework;
using Aveva.ApplicationFramework.Presentation;
using Xunit;
using PML = Aveva.Pdms.Utilities.CommandLine.Command;

namespace Tests.Pdms
{
    /// <summary>Plays PDMS for the add-in: loads it, clicks its buttons, pumps messages, reads the view.</summary>
    internal sealed class PdmsHost
    {
        // Commands are kept alive: their finalizers release the shared block the next test uses.
        private static readonly List<object> keep = new List<object>();
        public readonly CommandBarManager Bar = new CommandBarManager();
        public readonly CommandManager Commands = new CommandManager();

        /// <summary>
        /// The cached statics are cleared before Start, so the add-in never sees a direction or
        /// centre left over from an earlier test.
        /// </summary>
        public PdmsHost()
        {
            // A new PDMS session: no view direction or centre cached yet.
            ShareMemory.ShareMemoryFromPDMSCmd.G_PDMSLastDirection = null;
            ShareMemory.ShareMemoryFromPDMSCmd.G_eZTargetPositionBase = null;
            IAddin addin = new ShareMemory.ShareMemory();
            addin.Start(new ServiceManager(Bar, Commands));
            // LoadUI runs after Start, once the add-in has registered its tools with the bar.
            Bar.LoadUI();
            keep.Add(addin);
            keep.AddRange(Commands.Commands);
        }

        /// <summary>
        /// Runs the tool's command directly, with no UI event. The cast throws if the key names a
        /// tool that is not a ButtonTool.
        /// </summary>
        public void Click(string key) => ((ButtonTool)Bar.RootTools[key]).Command.Execute();

        /// <summary>
        /// Builds a message with no window and the given id, and returns true when a registered
        /// message filter consumes it.
        /// </summary>
        public bool Pump(int msg)
        {
            Message m = Message.Create(IntPtr.Zero, msg, IntPtr.Zero, IntPtr.Zero);
            return Application.FilterMessage(ref m);
        }

        public static void Pml(string text) => Assert.True(PML.CreateCommand(text).Run());

        public static double Real(string expression)
        {
            // Any PML expression is evaluated by assigning it to the global !!TESTVALUE and
            // reading that back as a real.
            PML command = PML.CreateCommand("!!TESTVALUE = " + expression);
            Assert.True(command.Run());
            return command.GetPMLVariableReal("TESTVALUE");
        }

        public static double[] View(string property)
        {
            string name = "!!gph3ddesign1.view." + property;
            // PML arrays are 1-based, so the three components are [1] to [3].
            return new[] { Real(name + "[1]"), Real(name + "[2]"), Real(name + "[3]") };
        }

        public static void SetView(double radius, double[] direction, double[] through)
        {
            // Sets the radius first, then builds the direction and through arrays with Append and
            // assigns them to the view.
            Pml($"!!gph3ddesign1.view.radius = {radius}\n!D = ARRAY()\n!D.Append({direction[0]})\n!D.Append({direction[1]})\n!D.Append({direction[2]})\n"
                + $"!T = ARRAY()\n!T.Append({through[0]})\n!T.Append({through[1]})\n!T.Append({through[2]})\n"
                + "!!gph3ddesign1.view.direction = !D\n!!gph3ddesign1.view.through = !T");
        }

        /// <summary>The fields of a record, by marker.</summary>
        public static Dictionary<string, double> Fields(string record)
        {
            Dictionary<string, double> fields = new Dictionary<string, double>();
            // Each match is a marker followed by an optional minus, digits and dots, and an
            // optional exponent; for example "ID42x1sx1.5" gives x=1 and sx=1.5. The regex is
            // case-sensitive, so the capital D of ID is never taken as a marker. A repeated marker
            // keeps its last value, and a marker followed by no number, as in "szfar", is not
            // recorded.
            foreach (Match m in Regex.Matches(record, @"(sx|sy|sz|[xyzhpruvwabcdef])(-?[0-9.]+(E[-+]?[0-9]+)?)"))
                fields[m.Groups[1].Value] = double.Parse(m.Groups[2].Value);
            return fields;
        }
    }

    /// <summary>The viewer stand-in in its own process.</summary>
    internal sealed class ViewerProcess : IDisposable
    {
        /// <summary>
        /// Filled by the process's output event and emptied by Wait.
        /// </summary>
        private readonly BlockingCollection<string> lines = new BlockingCollection<string>();
        private readonly Process process;

        public ViewerProcess()
        {
            // Viewer.exe is started from the test assembly's folder, with stdin and stdout
            // redirected so the test can talk to it line by line.
            process = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Viewer.exe"))
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            // A null Data marks the end of the output stream and is skipped.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            // The constructor blocks until the viewer reports ready.
            Wait("ready");
        }

        /// <summary>Writes the camera record, takes the foreground and gives back the posted message.</summary>
        public int Move(string record)
        {
            process.StandardInput.WriteLine(record);
            process.StandardInput.Flush();
            // "posted " is 7 characters long, so for a line such as "posted 1234" the rest, 1234,
            // is parsed as the message.
            return int.Parse(Wait("posted ").Substring(7));
        }

        public string Wait(string prefix)
        {
            // Lines without the prefix are thrown away. The timeout applies to each line, so the
            // wait ends with TimeoutException only after 10 seconds pass with no output at all.
            while (lines.TryTake(out string line, 10000))
                if (line.StartsWith(prefix)) return line;
            throw new TimeoutException(prefix);
        }

        public void Dispose()
        {
            // Closing stdin tells the viewer the input is finished. The test then waits up to 10
            // seconds for it to exit, without killing it.
            process.StandardInput.Close();
            process.WaitForExit(10000);
        }
    }
}
