/*
 * Builds a three-level tree in memory, writes it to a .wlkx file, reads that file back and prints
 * the tree that comes out of it. The root "Plant" is created with eNTCnt and the two lower nodes
 * with eNTEnt. Each node gets a new GUID and string properties under named groups before it is
 * attached. The model that was built is destroyed right after writing. The file is then read with
 * properties and without geometry, and the tree from the file is printed depth-first. The exit
 * code is 1 when Write2Wlkx returns false or ReadFromWlkx returns IntPtr.Zero, otherwise 0.
 */
using System;
using System.IO;
using RWWlkxCS;

namespace RWWlkxExample
{
    /// <summary>
    /// Example of RWWlkxCS as a library: builds a small model through RWWlkxCS, writes it with Write2Wlkx,
    /// reads it back with ReadFromWlkx and prints its tree and properties.
    /// Usage: RWWlkxExample.exe [file.wlkx]
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            // With no argument the file goes to the temp folder, for example
            // %TEMP%\RWWlkxExample.wlkx.
            string path = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "RWWlkxExample.wlkx");

            IntPtr model = RWWlkxApi.CreateModel();
            IntPtr root = RWWlkxApi.CreateNode(1, "Plant", RWWlkxApi.NodeType.eNTCnt);
            RWWlkxApi.SetNodeGuid(root, Guid.NewGuid().ToString());
            RWWlkxApi.AddProperty2Node2(root, "General", "Site", "North");
            RWWlkxApi.SetModelRoot(model, root);

            IntPtr pump = RWWlkxApi.CreateNode(2, "Pump-1", RWWlkxApi.NodeType.eNTEnt);
            RWWlkxApi.SetNodeGuid(pump, Guid.NewGuid().ToString());
            RWWlkxApi.AddProperty2Node2(pump, "General", "Tag", "P-101");
            RWWlkxApi.AddProperty2Node2(pump, "General", "Flow", "120 m3/h");
            // The pump's three properties use two group names, "General" for two of them and
            // "Design" for one.
            RWWlkxApi.AddProperty2Node2(pump, "Design", "Pressure", "1.6 MPa");
            RWWlkxApi.AddChildNode(root, pump);

            IntPtr valve = RWWlkxApi.CreateNode(3, "Valve-1", RWWlkxApi.NodeType.eNTEnt);
            RWWlkxApi.SetNodeGuid(valve, Guid.NewGuid().ToString());
            RWWlkxApi.AddProperty2Node2(valve, "General", "Size", "DN50");
            // The valve hangs under the pump, not the root, so Print shows it at depth 2 with four
            // spaces of indent.
            RWWlkxApi.AddChildNode(pump, valve);

            // m_folder is the directory of the full path, so a relative argument such as
            // "out.wlkx" resolves against the current directory.
            var wwp = new RWWlkxApi.WriteWlkxParam { m_folder = Path.GetDirectoryName(Path.GetFullPath(path)), m_version = 1, m_writeProperty = true };
            bool written = RWWlkxApi.Write2Wlkx(model, path, ref wwp);
            // The model is destroyed before the result is checked, so the early return below
            // leaves nothing to free; all printed data comes from the file.
            RWWlkxApi.DestroyModel(model);
            Console.WriteLine("Write2Wlkx {0}: {1}", path, written);
            if (!written) return 1;

            // The read uses the same version and folder as the write.
            var rwp = new RWWlkxApi.ReadWlkxParam { m_version = 1, m_folder = wwp.m_folder, m_bReadProp = true, m_bReadGeometry = false };
            IntPtr read = RWWlkxApi.ReadFromWlkx(path, ref rwp);
            if (read == IntPtr.Zero)
            {
                Console.WriteLine("ReadFromWlkx failed");
                return 1;
            }
            Print(RWWlkxApi.GetModelRoot(read), 0);
            RWWlkxApi.DestroyModel(read);
            return 0;
        }

        /// <summary>
        /// Prints one node line as "name [guid]", then each property group and its key/value pairs,
        /// then recurses into the children at depth+1. Each depth level adds two spaces of indent;
        /// group names get two more spaces and properties four more. For example, the pump at depth
        /// 1 prints "  Pump-1 [...]", then "    (General)", then "      Tag = P-101".
        /// </summary>
        static void Print(IntPtr node, int depth)
        {
            string indent = new string(' ', depth * 2);
            Console.WriteLine("{0}{1} [{2}]", indent, RWWlkxApi.GetNodeName(node), RWWlkxApi.GetNodeGuid(node));
            int groups = RWWlkxApi.GetNodePropertyGroupNum(node);
            for (int i = 0; i < groups; i++)
            {
                IntPtr pg = RWWlkxApi.GetNodePropertyGroup(node, i);
                Console.WriteLine("{0}  ({1})", indent, RWWlkxApi.GetPropertyGroupName(pg));
                uint count = RWWlkxApi.GetPropertyNum(pg);
                for (uint j = 0; j < count; j++)
                {
                    // Both strings start as null and are filled through the ref arguments.
                    string key = null, value = null;
                    RWWlkxApi.GetPropertyGroupKeyValue(pg, j, ref key, ref value);
                    Console.WriteLine("{0}    {1} = {2}", indent, key, value);
                }
            }
            uint children = RWWlkxApi.GetChildCnt(node);
            for (uint i = 0; i < children; i++)
            {
                Print(RWWlkxApi.GetChildNode(node, i), depth + 1);
            }
        }
    }
}
