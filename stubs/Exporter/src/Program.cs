// Stand-in for the viewer's SP3D exporter (wlkplugins\sp3d\ExptWlk.exe) that the ExportWlkx command starts.
using System;
using System.IO;

namespace ExptWlk
{
    static class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("ExptWlk stand-in ran in " + Directory.GetCurrentDirectory());
        }
    }
}
