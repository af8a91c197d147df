// Stand-in for the outside 3D viewer's side of the named pipe "eZWalkerPipe" (the pipe eZReportor's preview sends a
// selected row's GUID to): serves the pipe, one client after another, and prints each line it receives.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace Pipe
{
    internal static class Program
    {
        private static void Main()
        {
            while (true)
            {
                using (var server = new NamedPipeServerStream("eZWalkerPipe", PipeDirection.In))
                {
                    server.WaitForConnection();
                    using (var reader = new StreamReader(server, Encoding.UTF8))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            Console.WriteLine(line);
                        }
                    }
                }
            }
        }
    }
}
