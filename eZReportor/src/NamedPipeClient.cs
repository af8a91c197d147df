/*
 * Sends one GUID string as a single UTF-8 line to the local named pipe "eZWalkerPipe" and reports
 * whether the send succeeded.
 */
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace eZReportor
{
    public static class NamedPipeClient
    {
        private const string PipeName = "eZWalkerPipe";
        private const int ConnectTimeoutMs = 500;

        public static bool SendGuid(string guid)
        {
            try
            {
                using (var client = new NamedPipeClientStream(".", PipeName, PipeDirection.Out))
                {
                    // If no server accepts within 500 ms, Connect throws and the catch below turns
                    // that into false, as it does for any write failure.
                    client.Connect(ConnectTimeoutMs);
                    using (var writer = new StreamWriter(client, Encoding.UTF8))
                    {
                        writer.AutoFlush = true;
                        writer.WriteLine(guid);
                    }
                }

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
