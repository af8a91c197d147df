/*
 * Checks that the managed SceNodeData struct matches its native layout by measuring its size and
 * field offsets and round-tripping it through unmanaged memory. Also checks that a default
 * MemoryView reads as an empty string.
 */
using System;
using System.Runtime.InteropServices;
using RWWlkxCS;
using Xunit;

namespace Tests.Native
{
    public class RWWlkxApiTests
    {
        [Fact]
        public void SceneNodeDataKeepsItsNativeLayout()
        {
            // wchar_t id[64], int type, wchar_t md5[64]: 260 bytes, the type at 128 and the MD5 at 132.
            var data = new RWWlkxApi.SceNodeData { m_id = "node-1", m_type = RWWlkxApi.LogicTreeNodeType.eLTNTModel, m_md5 = "d41d8cd98f00b204e9800998ecf8427e" };
            Assert.Equal(260, Marshal.SizeOf(typeof(RWWlkxApi.SceNodeData)));
            Assert.Equal(128, (int)Marshal.OffsetOf(typeof(RWWlkxApi.SceNodeData), "m_type"));
            Assert.Equal(132, (int)Marshal.OffsetOf(typeof(RWWlkxApi.SceNodeData), "m_md5"));
            // The buffer is exactly the struct's size. StructureToPtr is called with false because
            // the fresh memory holds no old structure to release.
            IntPtr p = Marshal.AllocHGlobal(260);
            try
            {
                Marshal.StructureToPtr(data, p, false);
                Assert.Equal((int)RWWlkxApi.LogicTreeNodeType.eLTNTModel, Marshal.ReadInt32(p, 128));
                // Reading UTF-16 text straight from offset 132 shows that the MD5 is stored inline
                // in the struct, not as a pointer.
                Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", Marshal.PtrToStringUni(p + 132));
                var back = (RWWlkxApi.SceNodeData)Marshal.PtrToStructure(p, typeof(RWWlkxApi.SceNodeData));
                Assert.Equal(("node-1", RWWlkxApi.LogicTreeNodeType.eLTNTModel, data.m_md5), (back.m_id, back.m_type, back.m_md5));
            }
            finally { Marshal.FreeHGlobal(p); }
        }

        [Fact]
        public void EmptyMemoryViewGivesAnEmptyString()
        {
            // A default-constructed view, with nothing behind it, must give "" and not throw.
            Assert.Equal("", new RWWlkxApi.MemoryView().GetString());
        }
    }
}
