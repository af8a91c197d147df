/*
 * Checks three helpers of Tools. String2NodeType matches node type codes whatever their case.
 * IntPtr2DoubleArr copies doubles out of native memory and gives null for a zero count or a null
 * pointer. GenerateID hands out ids from 1 and starts over after Reset.
 */
using System;
using System.Runtime.InteropServices;
using RWWlkxCS;
using Xunit;

namespace Tests.Core
{
    public class ToolsTests
    {
        [Fact]
        public void NodeTypeCodesIgnoreCase()
        {
            Assert.Equal(RWWlkxApi.NodeType.eNTSeg, Tools.String2NodeType("SEG"));
            Assert.Equal(RWWlkxApi.NodeType.eNTEnt, Tools.String2NodeType("ent"));
            Assert.Equal(RWWlkxApi.NodeType.eNTPEnt, Tools.String2NodeType("PEnt"));
            Assert.Equal(RWWlkxApi.NodeType.eNTSect, Tools.String2NodeType("sect"));
        }

        [Fact]
        public void DoubleArrayCopiesNativeMemoryAndRejectsEmpty()
        {
            var values = new[] { 1.5, -2.0, 3.25 };
            // A native buffer of three doubles (24 bytes), filled from values and freed in finally
            // whatever the asserts do.
            var p = Marshal.AllocHGlobal(sizeof(double) * values.Length);
            try
            {
                Marshal.Copy(values, 0, p, values.Length);
                Assert.Equal(values, Tools.IntPtr2DoubleArr(p, 3));
                Assert.Null(Tools.IntPtr2DoubleArr(p, 0));
                Assert.Null(Tools.IntPtr2DoubleArr(IntPtr.Zero, 3));
            }
            finally { Marshal.FreeHGlobal(p); }
        }

        [Fact]
        public void IdsStartAtOneAndReset()
        {
            var ids = new Tools.GenerateID();
            Assert.Equal(1u, ids.GetNextID());
            Assert.Equal(2u, ids.GetNextID());
            ids.Reset();
            // GetCurrentID reads the counter without moving it: it is 0 right after Reset, so the
            // next GetNextID gives 1 again.
            Assert.Equal(0u, ids.GetCurrentID());
            Assert.Equal(1u, ids.GetNextID());
        }
    }
}
