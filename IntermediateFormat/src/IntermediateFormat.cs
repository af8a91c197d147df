using System;
using System.Runtime.InteropServices;

namespace IntermediateFormat
{
    /// <summary>
    /// The invalid IDs and node type share the value 0, so 0 must never be handed out as a valid
    /// ID.
    /// </summary>
    public static class IntermediateFormatConstants
    {
        /// <summary>
        /// Const for invalid IF Object ID.
        /// </summary>
        public const UInt32 IF_INVALID_ID = 0;

        /// <summary>
        /// Const for invalid IF Node Type. Node Type "IF_NODE_INVALID" is the node type equavalent.
        /// </summary>
        public const UInt32 IF_INVALID_NODE_TYPE = 0;

        /// <summary>
        /// Const for invalid SnowId.
        /// </summary>
        public const UInt64 IF_INVALID_SNOW_ID = 0;

        /// <summary>
        /// Const for PI that is compatible for systems.
        /// </summary>
        public const double IF_PI = Math.PI;

        /// <summary>
        /// This is the max buffer size for holding md5 checksums.
        /// </summary>
        public const int IF_PACKAGE_MD5_MAX_SIZE = 40;

        public static UInt32 ARGB2IF_ARGB_COLOR(byte a, byte r, byte g, byte b)
        {
            // Packs alpha in the top byte down to blue in the low byte, e.g. a=0x80, r=0x10,
            // g=0x20, b=0x30 gives 0x80102030. The casts to UInt32 come before the shifts so the
            // bytes are widened first.
            return (((UInt32)a << 24) | ((UInt32)r << 16) | ((UInt32)g << 8) | ((UInt32)b));
        }

        public static UInt32 RGB2IF_ARGB_COLOR(byte r, byte g, byte b)
        {
            // Alpha is forced to 255, so the colour is fully opaque; e.g. r=1, g=2, b=3 gives
            // 0xFF010203.
            return (ARGB2IF_ARGB_COLOR(255, r, g, b));
        }

        /// <summary>
        /// Get the alpha value from 32bit color.
        /// </summary>
        /// <param name="clr">32bit color.</param>
        /// <returns>alpha value of the color.</returns>
        public static byte GET_IF_COLOR_A(UInt32 clr)
        {
            // Reverses the packing in ARGB2IF_ARGB_COLOR; 0x80102030 gives 0x80.
            return (byte)((clr & 0xff000000) >> 24);
        }

        /// <summary>
        /// Get the red value from 32bit color.
        /// </summary>
        /// <param name="clr">32bit color.</param>
        /// <returns>Red value of the color.</returns>
        public static byte GET_IF_COLOR_R(UInt32 clr)
        {
            // 0x80102030 gives 0x10.
            return (byte)((clr & 0x00ff0000) >> 16);
        }

        /// <summary>
        ///  Get the green value from 32bit color.
        /// </summary>
        /// <param name="clr">32bit color.</param>
        /// <returns>Green value of the color.</returns>
        public static byte GET_IF_COLOR_G(UInt32 clr)
        {
            // 0x80102030 gives 0x20.
            return (byte)((clr & 0x0000ff00) >> 8);
        }

        /// <summary>
        ///  Get the blue value from 32bit color.
        /// </summary>
        /// <param name="clr">32bit color.</param>
        /// <returns>Blue value of the color.</returns>
        public static byte GET_IF_COLOR_B(UInt32 clr)
        {
            // The mask keeps only the low byte, so 0x80102030 gives 0x30.
            return (byte)((clr & 0x000000ff));
        }
    }

    /// <summary>
    /// Param for Solrifen file reader interface. Use CreateDefault() for defulat settings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SolrifenReaderParam
    {
        /// <summary>
        /// Set this variable to FALSE, if user doesn't want to read all properties.
        /// </summary>
        [MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        public bool m_bProperty;

        /// <summary>
        /// Set this variable to FALSE, if user doesn't want to skip hidden nodes.
        /// </summary>
        [MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        public bool m_bSkipHiddenNode;

        /// <summary>
        /// Set this variable to TRUE, if convert parametric data to primitive data.
        /// </summary>
        [MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        public bool m_toPrimitive;

        /// <summary>
        /// Set this variable to TRUE, if IF reader needs to keep solrifen brep.
        /// </summary>
        [MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        public bool m_bKeepBrep;

        /// <summary>
        /// Set to TRUE if obj' Y axis is pointing upward.
        /// </summary>
        [MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        public bool m_bObjYAxisUp;
        
        /// <summary>
        /// Engine to be utilized for producing 3d data output.
        /// </summary>
        public GeometryEngine m_engine;
        
        public static SolrifenReaderParam CreateDefault()
        {
            // new on a struct zeroes every field, so any field not set below would read as false
            // or 0.
            SolrifenReaderParam dp = new SolrifenReaderParam();

            dp.m_bProperty = true;
            dp.m_bSkipHiddenNode = true;
            dp.m_toPrimitive = false;
            dp.m_bKeepBrep = false;
            dp.m_bObjYAxisUp = true;
            // m_engine is not left at its zero value by default; default(SolrifenReaderParam) would
            // hold whatever GeometryEngine member is 0, so callers should start from
            // CreateDefault() rather than new SolrifenReaderParam().
            dp.m_engine = GeometryEngine.eGEDge;

            return dp;
        } // static SolrifenReaderParam CreateDefault ()
    } // struct SolrifenReaderParam

} // namespace IntermediateFormat
