/*
 * Pushes SP3D's current camera into the shared block once each time the command starts, the
 * reverse direction of the base class's polling. OnStart maps the named 1024-byte block the same
 * way SharedMemoryOperating does, then calls the inherited WriteToMen with SP3D's process ID.
 */
using System;
using System.Diagnostics;
using Ingr.SP3D.Common.Client;
using Ingr.SP3D.Common.Middle;

namespace SP3DShareMemory
{
    /// <summary>
    /// Sends SP3D's camera to the viewer: writes it as a record into the "sharememory" block.
    /// </summary>
    public class AbsoluteSynchronizationToEZW : AbsoluteSynchronization
    {
        public override void OnStart(int commandID, object argument)
        {
            string strSharedMemoryFlag = "sharememory";
            IntPtr hMapFile = OpenFileMapping(FILE_MAP_WRITE, false, strSharedMemoryFlag);
            if (IntPtr.Zero == hMapFile)
                hMapFile = CreateFileMapping((System.IntPtr)INVALID_HANDLE_VALUE, IntPtr.Zero, PAGE_READWRITE, 0, 1024, strSharedMemoryFlag);
            if (IntPtr.Zero == pBuffer)
                pBuffer = MapViewOfFile(hMapFile, FILE_MAP_WRITE, 0, 0, 0);
            CloseHandle(hMapFile);

            WriteToMen(Process.GetCurrentProcess().Id);
        }
    }
}
