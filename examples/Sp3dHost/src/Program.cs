// Plays the SP3D host for the SP3DShareMemory commands: one view with a camera; each command name read from the console
// is run as SP3D runs it (a new command with CurrentView set, then OnStart), and the camera is shown after it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Ingr.SP3D.Common.Client;
using Ingr.SP3D.Common.Middle;
using SP3DShareMemory;

namespace Sp3dHost
{
    static class Program
    {
        [DllImport("user32")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        static void Main()
        {
            // Set-up: the viewer's install folder in App Paths (ExportWlkx finds its exporter below it), and a
            // "d:" folder for GetCameraInfo's log d:\LogInfo.txt (Mono reads it as d:/LogInfo.txt here).
            string viewerExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Viewer.exe").Replace('/', '\\');
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\eZWalker Review").SetValue("", viewerExe);
            Directory.CreateDirectory("d:");

            GraphicView view = new GraphicView { Camera = new Camera {
                Eye = new Position { X = 100, Y = -100, Z = 50 }, Target = new Position(), UpDirection = new Vector { Z = 1 },
                Perspective = true, FrameScale = 1, FrameWidth = 800, FrameHeight = 600, FocalLength = 35, FieldOfView = 45 } };
            Dictionary<string, Type> commands = new Dictionary<string, Type> {
                { "sync", typeof(AbsoluteSynchronization) }, { "stop", typeof(StopAbsoluteSynchronization) },
                { "send", typeof(AbsoluteSynchronizationToEZW) }, { "info", typeof(GetCameraInfo) },
                { "export", typeof(ExportWlkx) }, { "ini", typeof(TestRunIniCfg) } };

            Console.WriteLine("commands: " + string.Join(" ", commands.Keys) + "; empty line shows the camera; quit");
            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                if (commands.ContainsKey(line))
                {
                    // The user runs the command in SP3D, so its window is in front (the process id stands for it).
                    SetForegroundWindow((IntPtr)Process.GetCurrentProcess().Id);
                    BaseGraphicCommand command = (BaseGraphicCommand)Activator.CreateInstance(commands[line]);
                    command.CurrentView = view;
                    command.OnStart(new List<string>(commands.Keys).IndexOf(line) + 1, null);
                }
                Camera c = view.Camera;
                Console.WriteLine("{0}: eye {1},{2},{3} target {4},{5},{6} up {7},{8},{9} perspective {10} scale {11}", line,
                    c.Eye.X, c.Eye.Y, c.Eye.Z, c.Target.X, c.Target.Y, c.Target.Z,
                    c.UpDirection.X, c.UpDirection.Y, c.UpDirection.Z, c.Perspective, c.FrameScale);
            }
            // The sync thread lives as long as the host.
            Environment.Exit(0);
        }
    }
}
