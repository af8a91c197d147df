/*
 * Holds small standalone helpers: a per-instance counter that hands out increasing IDs, a copy of
 * a native buffer of doubles into a managed array, and a case-insensitive mapping of short text
 * tags to node types.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace RWWlkxCS
{
    public class Tools
    {

        public class GenerateID
        {
            public void Reset()
            {
                m_curId = 0;
            }

            public UInt32 GetNextID()
            {
                // Pre-increment, so the first call after construction or Reset returns 1, and 0
                // from GetCurrentID means no ID has been issued yet.
                return ++m_curId;
            }

            public UInt32 GetCurrentID()
            {
                return m_curId;
            }

            private UInt32 m_curId = 0;
        }


        //通用功能类
        static public Double[] IntPtr2DoubleArr(IntPtr p, int len)
        {
            // A null pointer or a length below 1 gives null, not an empty array.
            if (p == IntPtr.Zero || len < 1) return null;
            else
            {
                Double[] b = new Double[len];
                // The native buffer must hold at least len doubles.
                Marshal.Copy(p, b, 0, len);
                return b;
            }
        }

        static public RWWlkxApi.NodeType String2NodeType(string str)
        {
            if (str.Equals("seg", StringComparison.OrdinalIgnoreCase))
            {
                return RWWlkxApi.NodeType.eNTSeg;
            }
            else if (str.Equals("ent", StringComparison.OrdinalIgnoreCase))
            {
                return RWWlkxApi.NodeType.eNTEnt;
            }
            else if (str.Equals("pent", StringComparison.OrdinalIgnoreCase))
            {
                return RWWlkxApi.NodeType.eNTPEnt;
            }
            else if (str.Equals("sect", StringComparison.OrdinalIgnoreCase))
            {
                return RWWlkxApi.NodeType.eNTSect;
            }
            else
            {
                // Unmatched text fails the assert only in debug builds; release builds return
                // eNTCnt. A null str throws at the first Equals call.
                Debug.Assert(false);
                return RWWlkxApi.NodeType.eNTCnt;
            }
        }
    }
}
