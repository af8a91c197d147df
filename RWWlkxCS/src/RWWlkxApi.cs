/*
 * Declares managed bindings to the native RWWlkx.dll library, which builds, reads, writes,
 * compares and edits a tree of models, nodes, geometries and property groups, and browses package
 * files. Every native object reaches C# only as an opaque IntPtr handle, and each
 * Create/Read/Clone call has a matching Destroy or Free call on the native side. A few wrappers
 * take a raw pointer returned by the library and copy it into a managed string, int or double
 * array, returning an empty string when the pointer is IntPtr.Zero. Others stage a value in
 * AllocHGlobal memory that lives only for the duration of the native call. The structs and enums
 * below mirror native layouts field by field, so their order, sizes and explicit offsets must stay
 * in step with the DLL.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace RWWlkxCS
{
    /// <summary>
    /// Bool-returning imports without a MarshalAs attribute marshal their result as a 4-byte Win32
    /// BOOL. Struct bools marked UnmanagedType.I1 below are single bytes instead.
    /// </summary>
    public class RWWlkxApi
    {
        [DllImport("RWWlkx.dll")]
        public extern static bool RWInit();
        [DllImport("RWWlkx.dll")]
        public extern static void RWDestroy();

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateModel();

        [DllImport("RWWlkx.dll")]
        public extern static void DestroyModel(IntPtr model);

        /// <summary>
        /// The ModelInfo strings are marshaled as pointers to UTF-16 copies. Those copies exist
        /// only while this call runs.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static void SetModelInfo(IntPtr model, ref ModelInfo mi);

        [DllImport("RWWlkx.dll")]
        public extern static ModelInfo GetModelInfo(IntPtr model);

        [DllImport("RWWlkx.dll")]
        public extern static void SetModelRoot(IntPtr model, IntPtr root);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr GetModelRoot(IntPtr model);


        /// <summary>
        /// The comparison result comes back as a raw IntPtr, and a second value is written through
        /// the ref int. Both are passed on unchanged.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr IsModelEqual(IntPtr model1, IntPtr model2, ref int type);

        /// <summary>
        /// Same as IsModelEqual, with a ModelCompareParam that selects which node fields count and
        /// sets the two tolerances.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr IsModelEqual2(IntPtr model1, IntPtr model2, ref int type, ref ModelCompareParam param);


        [DllImport("RWWlkx.dll")]
        public extern static void RegenModelID(IntPtr model);


        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CloneModel(IntPtr model);

        /// <summary>
        /// The native side fills the caller's ModelTotalInfo, including its 28-entry
        /// per-geometry-type count array.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static void GetModelTotalInfo(IntPtr model, ref ModelTotalInfo mti);

        [DllImport("RWWlkx.dll")]
        public extern static void MergeAll(IntPtr model);

        [DllImport("RWWlkx.dll")]
        public extern static void MoveGeometry2Node(IntPtr model);

        [DllImport("RWWlkx.dll")]
        public extern static void MakeResourceUnique(IntPtr model);

        [DllImport("RWWlkx.dll")]
        public extern static void RemoveLargeCoordinate(IntPtr model);


        /// <summary>
        /// CharSet.Unicode sends the file name as a null-terminated UTF-16 string. The print
        /// options are passed as a raw pointer rather than as a PrintParam struct.
        /// </summary>
        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static bool PrintModel(IntPtr model, string fn, IntPtr pp);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static bool PrintNode(IntPtr node, string fn, IntPtr pp);


        /// <summary>
        /// Returns whether the write succeeded. The WriteWlkxParam is marshaled inline, with
        /// m_folder held as a fixed 260-character buffer.
        /// </summary>
        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static bool Write2Wlkx(IntPtr model, string fileName, ref WriteWlkxParam wwp);


        /// <summary>
        /// The ReadWlkxParam fields are laid out in the order m_version, m_folder, m_bReadProp,
        /// m_bReadGeometry, which differs from WriteWlkxParam's order.
        /// </summary>
        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static IntPtr ReadFromWlkx(string fileName, ref ReadWlkxParam para);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static IntPtr ReadFromPackage(string fileName);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static bool Write2XmlMax(IntPtr model, string fileName);
        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static IntPtr ReadFromSCE(string fileName);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static bool Write2Dat(IntPtr model, string fileName);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static IntPtr ReadFromDat(string fileName);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static IntPtr ReadFromWlm(string fileName, ref ReadWlmParam param);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static IntPtr CreateNode(UInt32 id, string name, NodeType nt);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static IntPtr CreateSectionNode(UInt32 id, string name);

        [DllImport("RWWlkx.dll")]
        public extern static void DestroyNode(IntPtr node);

        [DllImport("RWWlkx.dll")]
        public extern static NodeType GetNodeType(IntPtr node);

        [DllImport("RWWlkx.dll")]
        public extern static void SetNodeType(IntPtr node, NodeType nt);

        /// <summary>
        /// Copies the native UTF-16 GUID into a managed string up to its null terminator. A null
        /// pointer becomes string.Empty, and the native buffer is not freed here.
        /// </summary>
        public static string GetNodeGuid(IntPtr node)
        {
            IntPtr res = _GetNodeGuid(node);
            if (res != System.IntPtr.Zero)
            {
                return Marshal.PtrToStringUni(res);
            }
            else return string.Empty;
        }
        /// <summary>
        /// The private extern takes the native export name through EntryPoint, so the public
        /// wrapper above can keep the name GetNodeGuid.
        /// </summary>
        [DllImport("RWWlkx.dll", EntryPoint = "GetNodeGuid")]
        private extern static IntPtr _GetNodeGuid(IntPtr node);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static void SetNodeGuid(IntPtr node, string guid);

        [DllImport("RWWlkx.dll")]
        public extern static UInt32 GetNodeID(IntPtr node);

        [DllImport("RWWlkx.dll")]
        public extern static void SetNodeID(IntPtr node, UInt32 id);

        /// <summary>
        /// Same pattern as GetNodeGuid. A null native pointer gives string.Empty rather than null.
        /// </summary>
        public static string GetNodeName(IntPtr node)
        {
            IntPtr res = _GetNodeName(node);
            if (res != System.IntPtr.Zero)
            {
                return Marshal.PtrToStringUni(res);
            }
            else return string.Empty;
        }
        [DllImport("RWWlkx.dll", EntryPoint = "GetNodeName", CharSet = CharSet.Unicode)]
        private extern static IntPtr _GetNodeName(IntPtr node);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static void SetNodeName(IntPtr node, string name);

        /// <summary>
        /// Hands the returned pointer to Tools.IntPtr2DoubleArr with a count of 16, so callers get
        /// a 16-element array (4x4).
        /// </summary>
        public static double[] GetNodeMatrix(IntPtr node)
        {
            IntPtr res = _GetNodeMatrix(node);

            return Tools.IntPtr2DoubleArr(res, 16);

        }
        [DllImport("RWWlkx.dll", EntryPoint = "GetNodeMatrix")]
        private extern static IntPtr _GetNodeMatrix(IntPtr node);

        /// <summary>
        /// LPArray passes only a pointer to the first element and no length. The array must hold as
        /// many values as the native side reads, which is 16 when matching GetNodeMatrix.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static void SetNodeMatrix(IntPtr node, [MarshalAs(UnmanagedType.LPArray)] double[] mat);

        [DllImport("RWWlkx.dll")]
        public extern static void AppendNodeMatrix(IntPtr node, [MarshalAs(UnmanagedType.LPArray)] double[] mat);

        /// <summary>
        /// Returns false and leaves color untouched when the node has no color, signalled by a null
        /// pointer. Otherwise it reads the 4-byte int stored at that pointer.
        /// </summary>
        public static bool GetNodeColor(IntPtr node, ref int color)
        {
            IntPtr res = _GetNodeColor(node);
            if (res == IntPtr.Zero)
                return false;
            else
            {
                color = Marshal.ReadInt32(res, 0);
                return true;
            }
        }
        [DllImport("RWWlkx.dll", EntryPoint = "GetNodeColor")]
        private extern static IntPtr _GetNodeColor(IntPtr node);

        /// <summary>
        /// Packs four channel values in the 0..1 range into one 32-bit value laid out as alpha,
        /// red, green, blue from the high byte down. The array must have at least 4 elements. For
        /// example, {1, 0.5, 0, 1} gives r=255, g=127 (the cast truncates 127.5), b=0, a=255, so
        /// uclr = 0xFFFF7F00.
        /// </summary>
        public static void SetNodeColor(IntPtr node, double[] clr)
        {
            UInt32 r = (UInt32)(clr[0] * 255);
            UInt32 g = (UInt32)(clr[1] * 255);
            UInt32 b = (UInt32)(clr[2] * 255);
            UInt32 a = (UInt32)(clr[3] * 255);

            // Each channel must fit in 8 bits for the shifts not to overlap. This holds only when
            // every input lies in 0..1.
            UInt32 uclr = (a << 24) | (r << 16) | (g << 8) | b;



            // The packed color is handed over by pointer, so it is staged in 4 bytes of unmanaged
            // memory that exist only for this call.
            IntPtr pColor = Marshal.AllocHGlobal(4);
            Marshal.WriteInt32(pColor, (Int32)uclr);

            // The finally block frees the buffer even if the native call throws.
            try
            {
                _SetNodeColor(node, pColor);
            }
            finally
            {
                Marshal.FreeHGlobal(pColor);
            }
        }
        [DllImport("RWWlkx.dll", EntryPoint = "SetNodeColor")]
        private extern static void _SetNodeColor(IntPtr node, IntPtr color);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr GetParentNode(IntPtr node);

        [DllImport("RWWlkx.dll")]
        public extern static void AddChildNode(IntPtr parent, IntPtr child);


        /// <summary>
        /// Creates a node with the given id, name and type and attaches it under parent in one
        /// call. The returned handle is the new child.
        /// </summary>
        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static IntPtr AddChildNodeName(IntPtr parent, UInt32 id, string name, NodeType nt);

        [DllImport("RWWlkx.dll")]
        public extern static UInt32 GetNodeCnt(IntPtr node);

        [DllImport("RWWlkx.dll")]
        public extern static UInt32 GetChildCnt(IntPtr node);

        /// <summary>
        /// The index is a UInt32 and is paired with the count from GetChildCnt.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr GetChildNode(IntPtr node, UInt32 index);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static IntPtr FindChildNode(IntPtr node, string name);

        [DllImport("RWWlkx.dll")]
        public extern static bool RemoveNodeChild(IntPtr parent, IntPtr child);

        [DllImport("RWWlkx.dll")]
        public extern static void RemoveNodeAllChild(IntPtr node);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr AddNodeGeometry(IntPtr node, IntPtr geo);

        [DllImport("RWWlkx.dll")]
        public extern static UInt32 GetNodeGeometryCnt(IntPtr node);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr GetNodeGeometry(IntPtr node, UInt32 index);

        [DllImport("RWWlkx.dll")]
        public extern static bool RemoveNodeGeometry(IntPtr node, IntPtr geo);

        [DllImport("RWWlkx.dll")]
        public extern static void RemoveNodeAllGeometry(IntPtr node);

        /// <summary>
        /// The child flag is a bool parameter, which is marshaled as a 4-byte BOOL like the other
        /// bChild flags below.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static bool NodeHasGeometry(IntPtr node, bool child);

        [DllImport("RWWlkx.dll")]
        public extern static void AddProperty2Node(IntPtr node, IntPtr pg);

        /// <summary>
        /// Adds one key/value pair under the group named grpName without the caller building a
        /// property group first. The returned handle is passed back as is.
        /// </summary>
        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static IntPtr AddProperty2Node2(IntPtr node, string grpName, string key, string value);

        [DllImport("RWWlkx.dll")]
        public extern static int GetNodePropertyGroupNum(IntPtr node);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr GetNodePropertyGroup(IntPtr node, int index);

        [DllImport("RWWlkx.dll")]
        public extern static void DestroyNodeAllProperty(IntPtr node, bool bChild);

        [DllImport("RWWlkx.dll")]
        public extern static void RemoveNodeAllProperty(IntPtr node, bool bChild);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static bool RemovePropertyGroup(IntPtr node, string gn);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr GetNodeUserData(IntPtr node);

        [DllImport("RWWlkx.dll")]
        public extern static void SetNodeUserData(IntPtr node, IntPtr data);

        /// <summary>
        /// The native side writes the two corners into the caller's Double3 values, each 24 bytes
        /// laid out as x, y, z. The bool result reports whether a box was computed.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static bool ComputeNodeAABB(IntPtr node, ref Double3 lb, ref Double3 rt);

        [DllImport("RWWlkx.dll")]
        public extern static void NodeGeometryConvert2Triangle(IntPtr node, bool bChild);

        [DllImport("RWWlkx.dll")]
        public extern static void MergeNode(IntPtr node);

        [DllImport("RWWlkx.dll")]
        public extern static void MergeNodeTriangle(IntPtr node, bool bChild);

        [DllImport("RWWlkx.dll")]
        public extern static void MergeTriangleVertex(IntPtr node, bool bChild);

        [DllImport("RWWlkx.dll")]
        public extern static void MoveTriangleMatrix2Vertex(IntPtr node, bool bChild);

        [DllImport("RWWlkx.dll")]
        public extern static void MoveTriangleVertex2Origin(IntPtr node, bool bChild);

        [DllImport("RWWlkx.dll")]
        public extern static void MoveMaterialMatrix2Geometry(IntPtr node);

        [DllImport("RWWlkx.dll")]
        public extern static void DestroyOtherNode(IntPtr node);

        [DllImport("RWWlkx.dll")]
        public extern static void DeleteEmptyNode(IntPtr node, IntPtr p1, IntPtr p2);

        /// <summary>
        /// bForceCreate is forwarded to the native side unchanged.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static void CreateNodeGuid(IntPtr model, bool bForceCreate);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr IsNodeEqual(IntPtr n1, IntPtr n2, ref int type);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr IsNodeEqual2(IntPtr n1, IntPtr n2, ref int type, ref ModelCompareParam param);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CloneNode(IntPtr node);


        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateBox(double l, double w, double h);
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateCylinder(double r, double h);
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateSlopedCylinder(double r, double h, double topXShear, double topYShear,
                                      double botXShear, double botYShear);
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateSphericalCrown(double r, double h);
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateTorus(double br, double sr, double ang);
        /// <summary>
        /// Unlike the other primitives, the sphere also takes a center point, passed by reference
        /// as a Double3.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateSphere(double r, ref Double3 center);
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateSector(double sr, double br, double hi, double ang);
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateEllipsoid(double a, double b);
        /// <summary>
        /// The shape is given as a flat double array with no length argument. GetPrismParams reads
        /// 7 doubles back from a prism.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreatePrism([MarshalAs(UnmanagedType.LPArray)] double[] arr);
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateRightCone(double r, double h);
        /// <summary>
        /// Takes a flat double array with no length argument. GetConeParams reads 5 doubles back
        /// from a cone.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateCone([MarshalAs(UnmanagedType.LPArray)] double[] arr);

        /// <summary>
        /// The RWHandleArr comes back by value as a count plus a pointer to that many pointer-sized
        /// handle slots.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static RWHandleArr CreateRWHandleArr(UInt32 handleCnt);
        [DllImport("RWWlkx.dll")]
        public extern static void FreeRWHandleArr(ref RWHandleArr arr);


        /// <summary>
        /// Points, normals and UVs are passed as Double3 arrays, and the face list as 16-bit
        /// indices. ptCnt and flen are passed separately because LPArray sends no lengths, so they
        /// must not exceed the arrays' sizes. UInt16 limits any index to 0..65535.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateTriangles(
        UInt32 ptCnt,
        [MarshalAs(UnmanagedType.LPArray)] Double3[] pts,
        [MarshalAs(UnmanagedType.LPArray)] Double3[] nors,
        [MarshalAs(UnmanagedType.LPArray)] Double3[] uvs,
        UInt32 flen,
        [MarshalAs(UnmanagedType.LPArray)] UInt16[] flist
        );
        /// <summary>
        /// Differs from CreateTriangles in three ways: UVs are 2D (Double2), face indices are
        /// 32-bit, and it returns a handle array instead of one handle. Entries are read with
        /// RWHandleArr.GetHandle.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static RWHandleArr CreateTriangles2(
         UInt32 ptCnt,
         [MarshalAs(UnmanagedType.LPArray)] Double3[] pts,
        [MarshalAs(UnmanagedType.LPArray)] Double3[] nors,
        [MarshalAs(UnmanagedType.LPArray)] Double2[] uvs,
         UInt32 flen,
         [MarshalAs(UnmanagedType.LPArray)] UInt32[] flist
         );

        /// <summary>
        /// The TriMesh holds raw pointers, so the buffers it points to must be allocated and filled
        /// by the caller before this call.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateTrianglesFromTriMesh(ref TriMesh tm);

        /// <summary>
        /// Builds geometry from the TriMesh, adds it to the node, and returns the resulting handles
        /// as an RWHandleArr.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static RWHandleArr AddTriMesh2Node(IntPtr node, ref TriMesh tm);

        [DllImport("RWWlkx.dll")]
        public extern static void FreeHandleArr(ref RWHandleArr arr);

        [DllImport("RWWlkx.dll")]
        public extern static void DestroyGeometry(IntPtr geo);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CloneGeometry(IntPtr geo);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateLineSegment(ref Double3 sp, ref Double3 ep);
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateCircle(double radius);
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateEllipse(double a, double b);
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateCircleArc(double r, double ang);
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateEllipseArc(double a, double b, double sAng, double eAng);
        /// <summary>
        /// The point count is passed separately from the array, for the same reason as in
        /// CreateTriangles.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreatePolyline2([MarshalAs(UnmanagedType.LPArray)] Double3[] pts, UInt32 cnt);

        /// <summary>
        /// Control points, knots and weights arrive as three separate arrays. cpCnt and knotCnt
        /// give their lengths, since LPArray passes none.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateNurbsCurve2(int degree, bool periodic, int cpCnt, int knotCnt, [MarshalAs(UnmanagedType.LPArray)] Double3[] pts,
         [MarshalAs(UnmanagedType.LPArray)] double[] knots,
        [MarshalAs(UnmanagedType.LPArray)] double[] wis);

        /// <summary>
        /// The SurfaceParam, with its explicit layout, is passed by reference. Its loops and NURBS
        /// buffers are raw pointers that must already be filled.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateBRepEntity(ref SurfaceParam sp);

        /// <summary>
        /// Returns a SurfaceParam by value. Only the member of its union that matches m_type holds
        /// meaningful data.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static SurfaceParam GetBRepParam(IntPtr brep);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CreateRevolvedSurface(ref RevolvedSurfaceParam rsp);

        [DllImport("RWWlkx.dll")]
        public extern static GeometryType GetGeometryType(IntPtr geo);

        [DllImport("RWWlkx.dll")]
        public extern static UInt32 GetGeometryId(IntPtr geo);
        [DllImport("RWWlkx.dll")]
        public extern static void SetGeometryId(IntPtr geo, UInt32 id);

        /// <summary>
        /// Same as GetNodeMatrix but for a geometry: 16 doubles are copied out through
        /// Tools.IntPtr2DoubleArr.
        /// </summary>
        public static double[] GetGeometryMatrix(IntPtr geo)
        {
            IntPtr res = _GetGeometryMatrix(geo);

            return Tools.IntPtr2DoubleArr(res, 16);
        }
        [DllImport("RWWlkx.dll", EntryPoint = "GetGeometryMatrix")]
        private extern static IntPtr _GetGeometryMatrix(IntPtr geo);

        [DllImport("RWWlkx.dll")]
        public extern static void SetGeometryMatrix(IntPtr geo, [MarshalAs(UnmanagedType.LPArray)] double[] mat);

        [DllImport("RWWlkx.dll")]
        public extern static void AppendGeometryMatrix(IntPtr geo, [MarshalAs(UnmanagedType.LPArray)] double[] mat);

        /// <summary>
        /// Returns false without touching clr when the geometry has no color pointer. Otherwise it
        /// reads the 4-byte value stored there.
        /// </summary>
        public static bool GetGeometryColor(IntPtr geo, ref int clr)
        {
            IntPtr res = _GetGeometryColor(geo);
            if (res == IntPtr.Zero)
                return false;

            clr = Marshal.ReadInt32(res);

            return true;
        }
        [DllImport("RWWlkx.dll", EntryPoint = "GetGeometryColor")]
        private extern static IntPtr _GetGeometryColor(IntPtr geo);

        /// <summary>
        /// Unlike SetNodeColor, this takes an already packed int and does no channel conversion.
        /// The 4-byte buffer is freed right after the call.
        /// </summary>
        public static void SetGeometryColor(IntPtr geo, int clr)
        {
            IntPtr pColor = Marshal.AllocHGlobal(4);
            Marshal.WriteInt32(pColor, clr);

            _SetGeometryColor(geo, pColor);

            Marshal.FreeHGlobal(pColor);
        }

        [DllImport("RWWlkx.dll", EntryPoint = "SetGeometryColor")]
        private extern static void _SetGeometryColor(IntPtr geo, IntPtr clr);

        /// <summary>
        /// A null pointer from the native side means no diffuse texture and yields string.Empty.
        /// </summary>
        public static string GetGeometryDiffuseTexture(IntPtr geo)
        {
            IntPtr res = _GetGeometryDiffuseTexture(geo);
            if (res != System.IntPtr.Zero)
            {
                return Marshal.PtrToStringUni(res);
            }
            else return string.Empty;
        }
        [DllImport("RWWlkx.dll", EntryPoint = "GetGeometryDiffuseTexture")]
        private extern static IntPtr _GetGeometryDiffuseTexture(IntPtr node);

        /// <summary>
        /// pAlphaCat is passed through as a raw pointer.
        /// </summary>
        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static void SetGeometryDiffuseTexture(IntPtr geo, string texture, IntPtr pAlphaCat);


        /// <summary>
        /// The four ref arguments are written by the native side. pData and bytes describe a native
        /// buffer whose contents this layer does not copy.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static bool GetGeometryNormalTexture(IntPtr geo, ref bool bNormal, ref Double scale, ref IntPtr pData, ref UInt32 bytes);
        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static void SetGeometryNormalTexture(IntPtr geo, string normalTexture, bool bNormal, float scale);

        /// <summary>
        /// Same pattern as GetGeometryColor: a null pointer means no specular value and returns
        /// false.
        /// </summary>
        public static bool GetGeometrySpecular(IntPtr geo, ref int clr)
        {
            IntPtr res = _GetGeometrySpecular(geo);
            if (res == IntPtr.Zero)
                return false;

            clr = Marshal.ReadInt32(res);

            return true;
        }
        [DllImport("RWWlkx.dll", EntryPoint = "GetGeometrySpecular")]
        private extern static IntPtr _GetGeometrySpecular(IntPtr geo);
        /// <summary>
        /// The specular value is staged in 4 unmanaged bytes that live only for the duration of the
        /// native call.
        /// </summary>
        public static void SetGeometrySpecular(IntPtr geo, int clr)
        {
            IntPtr pColor = Marshal.AllocHGlobal(4);
            Marshal.WriteInt32(pColor, clr);

            _SetGeometrySpecular(geo, pColor);
            Marshal.FreeHGlobal(pColor);
        }
        [DllImport("RWWlkx.dll", EntryPoint = "SetGeometrySpecular")]
        private extern static void _SetGeometrySpecular(IntPtr geo, IntPtr clr);
        [DllImport("RWWlkx.dll")]
        public extern static void ClearGeometryMetallicRoughness(IntPtr geo);

        /// <summary>
        /// Each Get...Params import writes the primitive's dimensions into the caller's ref
        /// variables. They mirror the argument order of the matching Create... call.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static void GetBoxParams(IntPtr box, ref Double l, ref Double w, ref Double h);
        [DllImport("RWWlkx.dll")]
        public extern static void GetCylinderParams(IntPtr cylinder, ref Double r, ref Double h);
        [DllImport("RWWlkx.dll")]
        public extern static void GetSphericalCrownParams(IntPtr sc, ref Double r, ref Double h);
        [DllImport("RWWlkx.dll")]
        public extern static void GetTorusParams(IntPtr torus, ref Double br, ref Double sr, ref Double ang);
        [DllImport("RWWlkx.dll")]
        public extern static void GetSphereParams(IntPtr sphere, ref Double r, ref Double3 center);
        [DllImport("RWWlkx.dll")]
        public extern static void GetSectorParams(IntPtr sector, ref Double sr, ref Double br, ref Double hi, ref Double ang);
        [DllImport("RWWlkx.dll")]
        public extern static void GetEllipsoidParams(IntPtr ellipsoid, ref Double a, ref Double b);

        /// <summary>
        /// Copies 7 doubles from the native pointer through Tools.IntPtr2DoubleArr.
        /// </summary>
        public static double[] GetPrismParams(IntPtr prism)
        {
            IntPtr res = _GetPrismParams(prism);


            return Tools.IntPtr2DoubleArr(res, 7);
        }
        [DllImport("RWWlkx.dll", EntryPoint = "GetPrismParams")]
        private extern static IntPtr _GetPrismParams(IntPtr prism);
        [DllImport("RWWlkx.dll")]
        public extern static void GetRightConeParams(IntPtr rc, ref Double r, ref Double h);
        /// <summary>
        /// Copies 5 doubles from the native pointer through Tools.IntPtr2DoubleArr.
        /// </summary>
        public static double[] GetConeParams(IntPtr cone)
        {
            IntPtr res = _GetConeParams(cone);

            return Tools.IntPtr2DoubleArr(res, 5);

        }
        [DllImport("RWWlkx.dll", EntryPoint = "GetConeParams")]
        private extern static IntPtr _GetConeParams(IntPtr cone);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static bool SetTriangleBrep(IntPtr tri, string brep);

        /// <summary>
        /// A null native pointer gives string.Empty. Otherwise the UTF-16 text is copied up to its
        /// terminator.
        /// </summary>
        public static string GetTriangleBrep(IntPtr tri)
        {
            IntPtr res = _GetTriangleBrep(tri);
            if (res != System.IntPtr.Zero)
            {
                return Marshal.PtrToStringUni(res);
            }
            else return string.Empty;
        }
        [DllImport("RWWlkx.dll", EntryPoint = "GetTriangleBrep")]
        private extern static IntPtr _GetTriangleBrep(IntPtr tri);


        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static bool SetTriangleCenterLine(IntPtr tri, string centerLine);

        /// <summary>
        /// Same null-to-empty conversion as GetTriangleBrep.
        /// </summary>
        public static string GetTriangleCenterLine(IntPtr tri)
        {
            IntPtr res = _GetTriangleCenterLine(tri);
            if (res != System.IntPtr.Zero)
            {
                return Marshal.PtrToStringUni(res);
            }
            else return string.Empty;
        }
        [DllImport("RWWlkx.dll", EntryPoint = "GetTriangleCenterLine")]
        private extern static IntPtr _GetTriangleCenterLine(IntPtr tri);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static IntPtr CreatePropertyGroup(string groupName);

        [DllImport("RWWlkx.dll")]
        public extern static void DestroyPropertyGroup(IntPtr pg);

        /// <summary>
        /// The key and value are sent as UTF-16 strings that exist only for the duration of the
        /// call.
        /// </summary>
        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static void AddProperty2Group(IntPtr pg, string key, string value);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr CopyPropertyGroup(IntPtr from);

        /// <summary>
        /// A null pointer gives string.Empty.
        /// </summary>
        public static string GetPropertyGroupName(IntPtr pg)
        {
            IntPtr res = _GetPropertyGroupName(pg);
            if (res != System.IntPtr.Zero)
            {
                return Marshal.PtrToStringUni(res);
            }
            else return string.Empty;
        }
        [DllImport("RWWlkx.dll", EntryPoint = "GetPropertyGroupName")]
        private extern static IntPtr _GetPropertyGroupName(IntPtr pg);


        /// <summary>
        /// The count returned here bounds the index passed to GetPropertyGroupKeyValue.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static UInt32 GetPropertyNum(IntPtr pg);

        /// <summary>
        /// Fetches the key and value at index as two native string pointers and copies each into a
        /// managed string. Either pointer being null yields string.Empty for that part.
        /// </summary>
        public static void GetPropertyGroupKeyValue(IntPtr pg, UInt32 index, ref string key, ref string value)
        {
            // Both pointers start as IntPtr.Zero, so if the native call leaves one unset, it is
            // read as empty rather than as a stray address.
            IntPtr pKey = IntPtr.Zero;
            IntPtr pValue = IntPtr.Zero;
            _GetPropertyGroupKeyValue(pg, index, ref pKey, ref pValue);

            if (pKey != System.IntPtr.Zero)
            {
                key = Marshal.PtrToStringUni(pKey);
            }
            else
            {
                key = string.Empty;
            }

            if (pValue != System.IntPtr.Zero)
            {
                value = Marshal.PtrToStringUni(pValue);
            }
            else
            {
                value = string.Empty;
            }

        }
        [DllImport("RWWlkx.dll", EntryPoint = "GetPropertyGroupKeyValue")]
        private extern static void _GetPropertyGroupKeyValue(IntPtr pg, UInt32 index, ref IntPtr pKey, ref IntPtr pValue);


        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static bool RemoveProperty(IntPtr pg, string key);

        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static bool AlterProperty(IntPtr pg, string key, string value);

        /// <summary>
        /// Returns a handle to a database tied to the file name fn. SaveAndFreeSceDb and
        /// WriteNode2Mdl take that handle.
        /// </summary>
        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static IntPtr CreateSceDb(string fn);

        [DllImport("RWWlkx.dll")]
        public extern static bool SaveAndFreeSceDb(IntPtr db);

        [DllImport("RWWlkx.dll", EntryPoint = "WriteNode2Mdl")]
        private extern static bool WriteNode2Mdl_(IntPtr db, IntPtr node, IntPtr md5);

        /// <summary>
        /// Writes the node into the database. On success it reads the MD5 text the native side put
        /// into a local buffer. On failure md5 keeps whatever value the caller passed in.
        /// </summary>
        public static bool WriteNode2Mdl(IntPtr db, IntPtr node, ref string md5)
        {
            // 128 bytes hold up to 64 UTF-16 characters, including the terminator.
            IntPtr pMd5 = Marshal.AllocHGlobal(128);
             bool ret= WriteNode2Mdl_(db, node, pMd5);
            if (ret)
            {
                md5 = Marshal.PtrToStringUni(pMd5);
            }
            Marshal.FreeHGlobal(pMd5);

            return ret;
        }

        /// <summary>
        /// Writes the whole model into the same database handle that WriteNode2Mdl uses.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static bool WriteModel2Db(IntPtr db, IntPtr model);

        /// <summary>
        /// The Nwd2WlkxParam struct has no MarshalAs on its bool, so m_bProperty is marshaled as a
        /// 4-byte BOOL.
        /// </summary>
        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static bool NwdTmp2Wlkx(string nwdTmpDir, string wlkx, ref Nwd2WlkxParam param);



        /// <summary>
        /// Returns the explorer handle that every GetPackage... call below takes as its first
        /// argument.
        /// </summary>
        [DllImport("RWWlkx.dll", CharSet = CharSet.Unicode)]
        public extern static IntPtr CreatePackageExplorer(string package);

        [DllImport("RWWlkx.dll")]
        public extern static void DestroyPackageExplorer(IntPtr explorer);

        [DllImport("RWWlkx.dll")]
        public extern static int GetPackageMdlNum(IntPtr explorer);

        /// <summary>
        /// The model-root and start-position handles obtained here are passed together into the
        /// node and element queries below.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static IntPtr GetPackageMdlRoot(IntPtr explorer, IntPtr modelRoot);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr GetPackageMdlStartPos(IntPtr explorer, IntPtr modelRoot);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr OpenPackageMdl(IntPtr explorer, int index);

        [DllImport("RWWlkx.dll")]
        public extern static void GetPackageNodeInfo(IntPtr explorer, IntPtr modelRoot, IntPtr node, ref PackageNodeInfo info);

        [DllImport("RWWlkx.dll")]
        public extern static void GetPackageNodeStatisticInfo(IntPtr explorer, IntPtr modelRoot, IntPtr node, ref NodeStatisticInfo info);

        /// <summary>
        /// Looks up one attribute of a binary element, selected by a BinaryTreeKeyWord_Model value.
        /// The result is returned as a MemoryView (a length plus a pointer) and reported with a
        /// bool.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static bool GetPackageFixedBinaryElementAttribute(IntPtr explorer, IntPtr ele, IntPtr startPos, BinaryTreeKeyWord_Model attri, ref MemoryView mv);

        /// <summary>
        /// The md5 key is passed by value as a MemoryView, while the file bytes come back through
        /// the ref MemoryView.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static bool  GetPackageFileData(IntPtr explorer, MemoryView md5, ref MemoryView result);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr GetPackageShellStartPos(IntPtr explorer, IntPtr shell);

        [DllImport("RWWlkx.dll")]
        public extern static int GetPackageFixedBinaryElementChildNum(IntPtr explorer, IntPtr node);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr GetPackageFixedBinaryElementChild(IntPtr explorer, IntPtr node, IntPtr startPos, int index);

        [DllImport("RWWlkx.dll")]
        public extern static BinaryTreeKeyWord_Model GetPackageFixedBinaryElementType(IntPtr node);

        /// <summary>
        /// The NodeIdInfo comes back by value, using the explicit layout defined below.
        /// </summary>
        [DllImport("RWWlkx.dll")]
        public extern static NodeIdInfo GetNodeIdInfo(IntPtr id, int bytes);

        [DllImport("RWWlkx.dll")]
        public extern static IntPtr GetPackageShellElement(IntPtr explorer, IntPtr md5, int bytes);


    

    /// <summary>
    /// 三维实体节点类型
    /// </summary>
    public enum NodeType : int
    {
        /// <summary>
        /// The numeric values are part of the native contract, so they must not be renumbered.
        /// </summary>
        eNTCnt = 0,  //普通
        eNTSeg = 1,  //标高逻辑节点（tag为“SEGMENT”）
        eNTEnt = 2,  //工程实体节点（带有几何体或引用图元）
        eNTPEnt = 3,  //工程图元实体节点
        eNTSect = 4,  //剖切封装体节点
    }




    /// <summary>
    /// Has no StructLayout attribute, so it uses C#'s default sequential layout, and its bools
    /// would marshal as 4-byte BOOLs.
    /// </summary>
    public struct PrintParam
    {
        public bool m_printIdGuidType;
        public bool m_printMatrix;
        public bool m_printProperty;
        public bool m_printGeometry;
        //打印深度
        public int m_depth;
    }



    /// <summary>
    /// CharSet.Unicode with ByValTStr 260 embeds m_folder as 260 UTF-16 characters (520 bytes)
    /// inside the struct. Longer paths are cut off by the marshaler. The two I1 bools are single
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ReadWlkxParam
    {
        public int m_version;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string m_folder;
        [MarshalAs(UnmanagedType.I1)]
        public bool m_bReadProp;
        [MarshalAs(UnmanagedType.I1)]
        public bool m_bReadGeometry;
    }
    /// <summary>
    /// 写入WLKX所需的参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct WriteWlkxParam
    {
        /// <summary>
        /// In this struct the folder comes first and the version second, the reverse of
        /// ReadWlkxParam.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string m_folder;
        public int m_version;
        [MarshalAs(UnmanagedType.I1)]
        public bool m_bzip;
        [MarshalAs(UnmanagedType.I1)]
        public bool m_writeProperty;
    }



    /// <summary>
    ///  读取wlm所需的参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ReadWlmParam
    {
        /// <summary>
        /// Both flags are single bytes (I1), so the struct is 2 bytes wide when marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool m_bReadProp;
        [MarshalAs(UnmanagedType.I1)]
        public bool m_bReadGeometry;
    }

    /// <summary>
    /// Without MarshalAs, m_bProperty marshals as a 4-byte BOOL, making the struct 8 bytes.
    /// </summary>
    public struct Nwd2WlkxParam
    {
        public bool m_bProperty;
        public int m_wlkxVersion;
    }

    /// <summary>
    /// Values 11 and 12 are unused. eRWGTLast (28) equals the SizeConst of the per-type count
    /// arrays in ModelTotalInfo and NodeStatisticInfo, which are indexed by these values.
    /// </summary>
    public enum GeometryType : int
    {
        eRWGTInvalid = 0,
        eRWGTPrism = 1,         //棱柱
        eRWGTBox = 2,           //长方体
        eRWGTSector = 3,        //圆环体
        eRWGTTorus = 4,         //圆环面
        eRWGTEllipsoid = 5,    //椭球
        eRWGTSphericalCrown = 6,//球冠
        eRWGTCone = 7,          //椭圆锥
        eRWGTCylinder = 8,      //圆柱体
        eRWGTSphere = 9,        //球体
        eRWGTRightCone = 10,     //正圆锥

        eRWGTTriangle = 13,      //三角形面
        eRWGTPointCloud = 14,   //点云
        eRWGTLineSegment = 15,  //线段
        eRWGTCircle = 16,       //圆
        eRWGTEllipse = 17,      //椭圆
        eRWGTCircleArc = 18,    //圆弧
        eRWGTEllipseArc = 19,   //椭圆弧
        eRWGTPolyline = 20,     //多段线
        eRWGTText = 21,         //文字
        eRWGTNurbsCurve = 22,    //NURBS 曲线
        eRWGTDimension = 23,      //标注线

        eRWGTBRep = 24,            //面
        eRWGTRevolvedSurface = 25, //旋转面
        eRWGTExtrudeSurface = 26, //拉伸面
        eRWGTLoftedSurface = 27, //放样面

        //最后
        eRWGTLast = 28
    };


    /// <summary>
    /// 模型信息
    /// </summary>

    [StructLayout(LayoutKind.Sequential)]
    public struct ModelInfo
    {
        //原始数据的类型
        [MarshalAs(UnmanagedType.LPWStr)]
        public string m_type;
        //模型坐标的单位
        public UInt32 m_unit;
        //原始文件的全路径
        [MarshalAs(UnmanagedType.LPWStr)]
        public string m_originalFileName;

    }

    /// <summary>
    /// 模型比较参数
    /// </summary>
    public struct ModelCompareParam
    {
        /// <summary>
        /// The six bools marshal as 4-byte BOOLs, and the two tolerances follow as doubles.
        /// </summary>
        public bool m_bNodeId;
        public bool m_bNodeType;
        public bool m_bNodeGuid;
        public bool m_bNodeName;
        public bool m_bNodeProperty;
        public bool m_bGeometryId;
        public double m_primTol;
        public double m_matTol;
    }




    /// <summary>
    /// 模型统计信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ModelTotalInfo
    {
        //节点总数
        public Int32 m_nodeCnt;
        //树最大深度
        public Int32 m_maxDepth;
        //各种类型几何体个数
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
        public Int32[] m_geoCnt;
        //三角形顶点总数
        public Int32 m_triPtCnt;
        //三角形总数
        public Int32 m_triCnt;
    }

    /// <summary>
    /// 直线段
    /// 起始点，终点
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LineParam
    {
        public Double3 m_sp;//起点
        public Double3 m_ep;//终点
    };

    /// <summary>
    /// 折线
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LineStripParam
    {
        /// <summary>
        /// m_pts is an unmanaged buffer of m_ptCnt points, and Free releases it with FreeHGlobal.
        /// It must therefore have come from AllocHGlobal and must not be freed twice.
        /// </summary>
        public UInt32 m_ptCnt;
        public IntPtr m_pts;

        public void Free()
        {
            Marshal.FreeHGlobal(m_pts);
        }
    };


    /// <summary>
    /// 折线
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LineStripParam2d
    {
        /// <summary>
        /// The same ownership rule as LineStripParam applies: m_pts must come from AllocHGlobal and
        /// is released by Free.
        /// </summary>
        public UInt32 m_ptCnt;
        public IntPtr m_pts;

        public void Free()
        {
            Marshal.FreeHGlobal(m_pts);
        }
    };
    /// <summary>
    /// NURBS 曲线
    /// 阶数，时间，控制点，控制点个数，节点
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NurbsCurveParam
    {
        /// <summary>
        /// m_cps, m_weights and m_knots are unmanaged buffers owned by this value. Free releases
        /// all three with FreeHGlobal, which does nothing for IntPtr.Zero.
        /// </summary>
        public UInt32 m_deg;   //阶数1-2-3
        public UInt32 m_knotCnt;   //时间个数
        public UInt32 m_ptCnt;     //控制点个数
        public IntPtr m_cps; //控制点信息，数量为pointCount   
        public IntPtr m_weights;//节点权重,数量为pointCount
        public IntPtr m_knots;  //控制点对应的节点，数量为knotCount
        public UInt32 m_flag0;
        public UInt32 m_flag1;

        public void Free()
        {
            Marshal.FreeHGlobal(m_cps);
            Marshal.FreeHGlobal(m_weights);
            Marshal.FreeHGlobal(m_knots);
        }
    };


    /// <summary>
    /// NURBS 曲线
    /// 阶数，时间，控制点，控制点个数，节点
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NurbsCurveParam2d
    {
        /// <summary>
        /// Same ownership as NurbsCurveParam. Free releases the three buffers with FreeHGlobal.
        /// </summary>
        public UInt32 m_deg;   //阶数1-2-3
        public UInt32 m_knotCnt;   //时间个数
        public UInt32 m_ptCnt;     //控制点个数
        public IntPtr m_cps; //控制点信息，数量为pointCount   
        public IntPtr m_weights;//节点权重,数量为pointCount
        public IntPtr m_knots;  //控制点对应的节点，数量为knotCount
        public UInt32 m_flag0;
        public UInt32 m_flag1;

        public void Free()
        {
            Marshal.FreeHGlobal(m_cps);
            Marshal.FreeHGlobal(m_weights);
            Marshal.FreeHGlobal(m_knots);
        }
    };

    /// <summary>
    /// 曲线类型
    /// </summary>
    public enum CurveType : int
    {
        /// <summary>
        /// The values are stored in CurveParam.m_type and decide which union member is live and
        /// what CurveParam.Free releases.
        /// </summary>
        eCTInvalid = 0,
        eCTLine = 1,
        eCTLineStrip = 2,
        eCTArc = 3,
        eCTEllipseArc = 4,
        eCTCircle = 5,
        eCTEllipse = 6,
        eCTNurbs = 7,
        eCTNurbs2d = 8,
        eCTHermiteSpline = 9,
        eCTLineStrip2d = 10
    };

    /// <summary>
    /// 曲线通用结构
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct CurveParam
    {
        /// <summary>
        /// m_type sits at offset 0, and every curve variant overlaps at offset 8. The largest
        /// variant, EllipseArcParam, is 96 bytes, so the struct is 104 bytes. Only the member named
        /// by m_type is meaningful.
        /// </summary>
        [FieldOffset(0)]
        public CurveType m_type;
        [FieldOffset(8)]
        public LineParam m_line;
        [FieldOffset(8)]
        public LineStripParam m_lineStrip;
        [FieldOffset(8)]
        public EllipseArcParam m_ellipseArc;
        [FieldOffset(8)]
        public NurbsCurveParam m_nurbs;
        [FieldOffset(8)]
        public NurbsCurveParam2d m_nurbs2d;
        [FieldOffset(8)]
        public LineStripParam2d m_lineStrip2d;

        /// <summary>
        /// Sets only the tag. A value left as eCTInvalid owns nothing, so Free does nothing for it.
        /// </summary>
        public void Init()
        {
            m_type = CurveType.eCTInvalid;
        }

        /// <summary>
        /// Only the strip and NURBS variants own unmanaged buffers. Line, arc, circle, ellipse and
        /// Hermite variants fall through with nothing to free. Calling Free twice on the same strip
        /// or NURBS value would free the same pointers twice.
        /// </summary>
        public void Free()
        {
            switch (this.m_type)
            {
                case CurveType.eCTLineStrip:
                    m_lineStrip.Free();
                    break;
                case CurveType.eCTLineStrip2d:
                    m_lineStrip2d.Free();
                    break;
                case CurveType.eCTNurbs:
                    m_nurbs.Free();
                    break;
                case CurveType.eCTNurbs2d:
                    m_nurbs2d.Free();
                    break;
                case CurveType.eCTHermiteSpline:
                    break;
                default:
                    break;
            }
        }
    };

    /// <summary>
    /// 曲线环
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CurveLoop
    {
        /// <summary>
        /// m_curves points to m_cnt CurveParam records stored back to back in one AllocHGlobal
        /// block.
        /// </summary>
        public int m_cnt;
        public IntPtr m_curves;

        /// <summary>
        /// Walks the records by their marshaled size. With 3 curves of 104 bytes each, it reads at
        /// offsets 0, 104 and 208 and frees each curve's own buffers. Only then does it free the
        /// block holding the records.
        /// </summary>
        public void Free()
        {
            IntPtr pCurve = m_curves;
            for (int i = 0; i < m_cnt; ++i)
            {
                CurveParam cp = (CurveParam)Marshal.PtrToStructure(pCurve, typeof(CurveParam));
                cp.Free();
                pCurve += Marshal.SizeOf(cp);
            }

            Marshal.FreeHGlobal(this.m_curves);
        }
    };

    /// <summary>
    /// 面类型
    /// </summary>
    public enum SurType : int
    {
        /// <summary>
        /// Stored in SurfaceParam.m_type to select the live union member at offset 40. Among these
        /// values, SurfaceParam.Free releases extra buffers only for eSTNurbs.
        /// </summary>
        eSTInvalid = 0,
        eSTPlanar = 1,              //平面
        eSTCylinder = 2,            //圆柱面
        eSTEllipticCylinder = 3,    //椭圆柱面
        eSTConical = 4,             //圆锥面
        eSTToroidal = 5,            //圆环面  
        eSTNurbs = 6,               //样条面
        eSTSphere = 7,            //球
        eSTAcisCone = 8
    };


    /// <summary>
    /// 用来表示2维坐标系
    /// 原点，x轴，y轴，z轴
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CoordSystemParam
    {
        /// <summary>
        /// Origin followed by three axis vectors, each a 24-byte Double3, for 96 bytes in total.
        /// </summary>
        public Double3 m_orign;
        public Double3 m_xaxis;
        public Double3 m_yaxis;
        public Double3 m_zaxis;
    }
    /// <summary>
    /// 管类放置形状
    /// </summary>
    public enum EnFittingType : int
    {
        /// <summary>
        /// Implicit numbering gives fValve the value 8, so the explicit 9 on fValveWell matches its
        /// position anyway.
        /// </summary>
        fNone,
        fTee,
        fFourWay,
        fElbow,
        fEqualCoupling,
        fReducingCoupling,
        fStartPoint,
        fFiveWay,
        fValve,
        fValveWell = 9,     //管廊要求
        fVirtualFitting = 9999  // 虚拟文件，一般与delete配合使用
    }

    /// <summary>
    /// NURBS的面
    /// 两个方向的控制点，两个方向的阶数，两个方向的控制点，控制点权重，节点
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NurbsSurParam
    {
        /// <summary>
        /// m_pts, m_weights, m_uknots and m_vknots are unmanaged buffers owned by this value, and
        /// Free releases all four with FreeHGlobal.
        /// </summary>
        public UInt32 m_k1;
        public UInt32 m_k2;
        public UInt32 m_udeg;
        public UInt32 m_vdeg;
        public UInt32 m_ukCnt;
        public UInt32 m_vkCnt;
        public IntPtr m_pts;
        public IntPtr m_weights;
        public IntPtr m_uknots;
        public IntPtr m_vknots;

        public UInt32 m_flag0;
        public UInt32 m_flag1;

        public void Free()
        {
            Marshal.FreeHGlobal(m_pts);
            Marshal.FreeHGlobal(m_weights);
            Marshal.FreeHGlobal(m_uknots);
            Marshal.FreeHGlobal(m_vknots);
        }
    };

    /// <summary>
    /// 三角网
    /// 顶点数，顶点列表，顶点法向
    /// 顶点索引数，顶点索引列表
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TriMesh
    {
        /// <summary>
        /// The counts come first, followed by four raw buffer pointers. Nothing in this struct
        /// frees them, so the caller keeps ownership.
        /// </summary>
        public UInt32 m_ptCnt;
        public UInt32 m_flen;
        public IntPtr m_pts;
        public IntPtr m_nors;
        public IntPtr m_uvs;
        public IntPtr m_flist;
    }
    /// <summary>
    /// 球体或球冠的参数
    /// 半径，球心(局部坐标)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SphereParam
    {
        public Double m_r;
        public CoordSystemParam m_coor;
    };


    /// <summary>
    /// 圆锥或椭圆锥的参数
    /// 二维参数，代表了doubleA/doubleB.
    /// 局部坐标系三个轴，法向代表了z轴。
    /// 底面中心在坐标原点,例如2*2*4的圆锥中半径用的是2而不是1./2
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ConicalrParam
    {
        /// <summary>
        /// A radius and an angle precede the local frame, matching the native field order.
        /// </summary>
        public Double m_r;
        public Double m_angle;
        public CoordSystemParam m_coor;
    };



    /// <summary>
    /// 椭圆面的参数
    /// 第一个轴向的半径
    /// 第二个轴向坐标缩放，圆缩放后变为椭圆
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EllipticCylinderParam
    {
        /// <summary>
        /// m_scale stretches the second axis of a circle of radius m_r into an ellipse.
        /// </summary>
        public Double m_r;
        public Double m_scale;
        public CoordSystemParam m_coor;
    };



    /// <summary>
    /// 环形体参数
    /// br:大半径，R 从圆心到形体中心线
    /// sr:小半径,r 从形体中心线到边缘
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ToroidalParam
    {
        /// <summary>
        /// Big radius, small radius, then the local frame, matching the native order.
        /// </summary>
        public Double m_br;
        public Double m_sr;
        public CoordSystemParam m_coor;
    };


    /// <summary>
    /// 平面的参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PlanarParam
    {
        public Double3 m_orign;
        public Double3 m_xaxis;
        public Double3 m_yaxis;
        public Double3 m_zaxis;
    };
    [StructLayout(LayoutKind.Sequential)]
    public struct AcisConeParam
    {
        /// <summary>
        /// Three vectors followed by the radius ratio and the sine and cosine of the angle, all
        /// stored as doubles.
        /// </summary>
        public Double3 m_center;
        public Double3 m_normal;
        public Double3 m_majorAxis;
        public Double m_radiusRatio;
        public Double m_sineAangle;
        public Double m_cosAngle;
    };
    /// <summary>
    /// 面
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct SurfaceParam
    {
        /// <summary>
        /// The header fields use fixed offsets that leave 8 bytes for each pointer. The union
        /// members all begin at offset 40, and m_type decides which one is live.
        /// </summary>
        [FieldOffset(0)]
        public UInt32 m_offset;
        [FieldOffset(4)]
        public SurType m_type;
        [FieldOffset(8)]
        public Int32 m_loopCnt;
        [FieldOffset(16)]
        public IntPtr m_loops;
        [FieldOffset(24)]
        public Int32 m_loopCnt2d;
        [FieldOffset(32)]
        public IntPtr m_loops2d;

        [FieldOffset(40)]
        public PlanarParam m_planar;
        [FieldOffset(40)]
        public EllipticCylinderParam m_ecp;
        [FieldOffset(40)]
        public ConicalrParam m_conical;
        [FieldOffset(40)]
        public ToroidalParam m_toroidal;
        [FieldOffset(40)]
        public NurbsSurParam m_nurbs;
        [FieldOffset(40)]
        public SphereParam m_sphere;
        [FieldOffset(40)]
        public AcisConeParam m_acp;

        /// <summary>
        /// Zeroes the header. Free on a value that has only been through Init therefore frees
        /// nothing, since the loop counts are 0 and FreeHGlobal ignores IntPtr.Zero.
        /// </summary>
        public void Init()
        {
            m_offset = 0;
            m_type = SurType.eSTInvalid;
            m_loopCnt = 0;
            m_loops = System.IntPtr.Zero;
            m_loopCnt2d = 0;
            m_loops2d = System.IntPtr.Zero;
        }

        /// <summary>
        /// Frees the NURBS buffers when the type is eSTNurbs. It then walks the 3D loops and the 2D
        /// loops, freeing every curve in each loop, each loop's curve block, and finally each loop
        /// array. Every pointer must come from AllocHGlobal.
        /// </summary>
        public void Free()
        {
            IntPtr pLoop;

            switch (this.m_type)
            {
                case SurType.eSTNurbs:
                    m_nurbs.Free();
                    break;
                default:
                    break;
            }

            {
                pLoop = m_loops;
                for (int i = 0; i < m_loopCnt; ++i)
                {
                    CurveLoop cl = (CurveLoop)Marshal.PtrToStructure(pLoop, typeof(CurveLoop));
                    cl.Free();
                    // CurveLoop marshals as an int plus a pointer, so on a 64-bit process the step
                    // is 16 bytes.
                    pLoop += Marshal.SizeOf(cl);
                }

                Marshal.FreeHGlobal(this.m_loops);
            }

            {
                pLoop = m_loops2d;
                for (int i = 0; i < m_loopCnt2d; ++i)
                {
                    CurveLoop cl = (CurveLoop)Marshal.PtrToStructure(pLoop, typeof(CurveLoop));
                    cl.Free();
                    pLoop += Marshal.SizeOf(cl);
                }

                Marshal.FreeHGlobal(this.m_loops2d);
            }
        }
    };

    /// <summary>
    /// 拉伸面的参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ExtrudeSurfaceParam
    {
        /// <summary>
        /// m_curves points to m_curveCnt curves. Unlike SurfaceParam, this struct has no Free.
        /// </summary>
        public UInt32 m_offset;
        public Int32 m_op;
        public Int32 m_curveCnt;
        public IntPtr m_curves;
        public Double3 m_directionVec;
    };

    /// <summary>
    /// 旋转面的参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RevolvedSurfaceParam
    {
        /// <summary>
        /// Revolves m_curveCnt curves by m_angle about the axis through m_axisPos along m_axisDir.
        /// </summary>
        public UInt32 m_offset;
        public Int32 m_curveCnt;
        public IntPtr m_curves;
        public Double m_angle;
        public Double3 m_axisPos;
        public Double3 m_axisDir;
    };

    /// <summary>
    /// 放样面的参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LoftedSurfaceParam
    {
        /// <summary>
        /// m_loops points to m_loopCnt loops, with ownership left to the caller.
        /// </summary>
        public UInt32 m_offset;
        public Int32 m_op;
        public Int32 m_loopCnt;
        public IntPtr m_loops;
    };

    /// <summary>
    /// 三维向量
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Double3
    {
        /// <summary>
        /// Three doubles laid out in order, making a 24-byte struct that maps one-to-one onto
        /// native point arrays.
        /// </summary>
        public Double x;
        public Double y;
        public Double z;

        public void Set(Double _x, Double _y, Double _z)
        {
            x = _x;
            y = _y;
            z = _z;
        }
        //运算符操作
        public static Double3 operator -(Double3 r)
        {
            // The operators work component by component. Dividing by zero follows IEEE rules and
            // yields infinities or NaN rather than throwing.
            Double3 a; a.x = -r.x; a.y = -r.y; a.z = -r.z;
            return a;
        }
        public static Double3 operator +(Double3 r1, Double3 r2)
        {
            Double3 a; a.x = r1.x + r2.x; a.y = r1.y + r2.y; a.z = r1.z + r2.z;
            return a;
        }
        public static Double3 operator -(Double3 r1, Double3 r2)
        {
            Double3 a; a.x = r1.x - r2.x; a.y = r1.y - r2.y; a.z = r1.z - r2.z;
            return a;
        }
        public static Double3 operator *(Double3 r, Double s)
        {
            Double3 a; a.x = r.x * s; a.y = r.y * s; a.z = r.z * s;
            return a;
        }

        public static Double3 operator /(Double3 r, Double s)
        {
            Double3 a; a.x = r.x / s; a.y = r.y / s; a.z = r.z / s;
            return a;
        }
        /// <summary>
        /// Computes this × r. For example, (1,0,0) × (0,1,0) gives x = 0·0 − 1·0 = 0, y = 0·0 − 0·1
        /// = 0, z = 1·1 − 0·0 = 1, which is (0,0,1).
        /// </summary>
        public Double3 CrossProduct(Double3 r)
        {
            Double a = this.x; Double b = this.y; Double c = this.z;
            Double d = r.x; Double e = r.y; Double f = r.z;
            Double3 s; s.x = b * f - e * c; s.y = c * d - f * a; s.z = a * e - d * b;
            return s;
        }
    };

    /// <summary>
    /// 二维向量
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Double2
    {
        public Double x;
        public Double y;
    };

    /// <summary>
    /// 句柄数组
    /// </summary>
    public struct RWHandleArr
    {
        /// <summary>
        /// m_arr points to m_cnt pointer-sized handle slots. The struct is produced by the native
        /// side and released with its Free calls.
        /// </summary>
        public int m_cnt;
        public IntPtr m_arr;

        /// <summary>
        /// Reads slot index at byte offset index × IntPtr.Size; on 64-bit, index 2 reads offset 16.
        /// The range check is a Debug.Assert, so release builds do not check the index.
        /// </summary>
        public IntPtr GetHandle(int index)
        {
            Debug.Assert(index >= 0 && index < m_cnt);
            return Marshal.ReadIntPtr(m_arr, index * IntPtr.Size);
        }
    }


    /// <summary>
    /// 椭圆弧的参数
    /// 局部坐标的圆心，法向(z轴)，长轴和短轴比例，起始角度和结束角度
    /// scale:第二个轴向坐标缩放，圆缩放后变为椭圆
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EllipseArcParam
    {
        /// <summary>
        /// The major axis and m_scale define the ellipse. The sweep runs from m_sAng to m_eAng
        /// around m_nor.
        /// </summary>
        public Double3 m_center;
        public Double3 m_nor;
        public Double3 m_majorAxis;
        public Double m_sAng;
        public Double m_eAng;
        public Double m_scale;
    };



    //一个节点的数据信息
    // Sequential gives the native offsets 0, 128 and 132 (260 bytes); an explicit offset of 132
    // for a string field is refused by a 64-bit runtime.
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SceNodeData
    {
        //Id
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string m_id;
        //节点类型
        public LogicTreeNodeType m_type;
        //存储在inf文件中的MD5，对于非gls，尤其是非mdl节点，无MD5，传NULL或"\0"
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string m_md5;
    }

    /// <summary>
    /// 逻辑节点类型
    /// </summary>
    public enum LogicTreeNodeType : int
    {
        /// <summary>
        /// The numbers are part of the native contract and must not be renumbered.
        /// </summary>
        eLTNTUnknown = 0,    //未知
        eLTNTLogic = 1,      //逻辑节点
        eLTNTPipeLine = 2,   //管道逻辑节点
        eLTNTFittiing = 3,   //管件逻辑节点
        eLTNTBranch = 4,     //分支管道逻辑节点
        eLTNTSegment = 5,    //管段逻辑节点
        eLTNTModel = 6   //文件级别的模型
    }

    /// <summary>
    /// 节点属性赋值掩码,可以组合掩码
    /// </summary>
    public enum FieldMask : int
    {
        /// <summary>
        /// The values are single bits that PackageNodeInfo ORs together in m_flag. For example,
        /// matrix plus id gives 5.
        /// </summary>
        eFMMatrix = 1,
        eFMName = 2,
        eFMId = 4
    };
    /// <summary>
    /// Mixes two kinds of values. Element types such as Btk_Model=2 and Btk_Mesh=3 sit alongside
    /// per-element attribute bits (1, 2, 4, 8...) that repeat across elements, plus alias names for
    /// the same value. Equal values cannot be told apart at run time, so the meaning of a value
    /// depends on which element it is read with.
    /// </summary>
    public enum BinaryTreeKeyWord_Model : int
    {
        Btk_ModelRoot = 1,
        Btk_ModelRoot_Comment = 1,  //'E'
        Btk_Model = 2,
        Btk_Model_Translation = 1,
        Btk_Model_Scale = 2,
        Btk_Model_EulerAngle = 4,
        Btk_Model_EularAngle = 4,
        Btk_Model_Name = 8,
        Btk_Model_ID = 16,  //'I'
        Btk_Model_HDTranslation = 64,
        Btk_Mesh = 3,
        Btk_Mesh_KeyPrefix = 1,  //0x0001 KeyPrefix
        Btk_Mesh_KeyParam = 2,   //0x0002 KeyParam
        Btk_Mesh_MeshBox = 4,
        Btk_Mesh_Diffuse = 8,
        Btk_Mesh_ID_For_Debug = 16,
        Btk_Mesh_ID = 32,
        Btk_Mesh_Current_LOD = 64,
        Btk_Mesh_Max_LOD = 128,
        Btk_AnimationSet = 12,
        Btk_Animation = 13,
        Btk_Animation_Name = 1,
        Btk_AnimationTrack = 14,
        Btk_AnimationTrack_Type = 1,
        Btk_AnimationTrack_SubModelNameOrID = 2,
        Btk_AnimationTrack_StartTime = 4,
        Btk_MorphTrack = 15,
        Btk_MorphTrack_Time = 1,
        Btk_MorphTrack_MeshIndex = 2,
        Btk_TransformTrack = 17,
        Btk_TransformTrack_Time = 1,
        Btk_TransformTrack_Translation = 2,
        Btk_TransformTrack_Scale = 4,
        Btk_TransformTrack_EulerAngle = 8,
        Btk_TransformTrack_EularAngle = 8,
        Btk_BoneIndex = 18,
        Btk_BoneIndex_SkinedNodeID = 1,
        Btk_BoneIndex_Index = 2,
        Btk_MeshBlocks = 21,
        Btk_MeshBlocks_BlockCount = 1,
        Btk_MeshBlock = 22,
        Btk_MeshBlock_ID = 1,
        Btk_MeshBlock_IndexCount = 2,
        Btk_MeshBlock_VertexCount = 4,
        Btk_BlockMesh = 23,
        Btk_BlockMesh_BlockID = 1,
        Btk_BlockMesh_MeshBox = 2,
        Btk_BlockMesh_IndexBegin = 4,
        Btk_BlockMesh_IndexEnd = 8,
        Btk_Shell = 5,
        Btk_Shell_IndexCount = 1,
        Btk_Shell_VertexCount = 2,
        Btk_Shell_MeshFlag = 4,
        Btk_Shell_Translation = 8,
        Btk_Shell_Scale = 16,
        Btk_Shell_EulerAngle = 32,
        Btk_Shell_EularAngle = 32,
        Btk_Position = 10,
        Btk_Position_KeyPrefix = 1,  //0x0001 KeyPrefix
        Btk_Position_KeyParam = 2,   //0x0002 KeyParam
        Btk_Normal = 6,
        Btk_Normal_KeyPrefix = 1,  //0x0001 KeyPrefix
        Btk_Normal_KeyParam = 2,   //0x0002 KeyParam
        Btk_VertexColor = 19,
        Btk_VertexColor_KeyPrefix = 1,  //0x0001 KeyPrefix
        Btk_VertexColor_KeyParam = 2,   //0x0002 KeyParam
        Btk_SkinData = 16,
        Btk_SkinData_KeyPrefix = 1,  //0x0001 KeyPrefix
        Btk_SkinData_KeyParam = 2,   //0x0002 KeyParam
        Btk_TexCoord = 7,
        Btk_TexCoord_KeyPrefix = 1,
        Btk_TexCoord_KeyParam = 2,
        Btk_TexCoord1 = 8,
        Btk_TexCoord1_KeyPrefix = 1,
        Btk_TexCoord1_KeyParam = 2,
        Btk_Index = 9,
        Btk_Index_KeyPrefix = 1,
        Btk_Index_KeyParam = 2,
        Btk_Material = 4,
        Btk_Material_Specular = 1,
        Btk_Material_AlphaCategory = 2,
        Btk_Material_MaterialType = 4,
        Btk_Material_Diffuse = 8,
        Btk_Material_Metallic = 16,
        Btk_Material_Roughness = 32,
        Btk_Material_Emit_Color = 64,
        Btk_Material_Emit_Strength = 128,
        Btk_DiffuseTexture = 11,
        Btk_DiffuseTexture_KeyPrefix = 1,
        Btk_DiffuseTexture_KeyParam = 2,
        Btk_NormalTexture = 20,
        Btk_NormalTexture_KeyPrefix = 1,
        Btk_NormalTexture_KeyParam = 2,
        Btk_NormalTexture_Bump = 4,
        Btk_NormalTexture_Scale = 8,
        Btk_RMATexture = 24,
        Btk_RMATexture_KeyPrefix = 1,
        Btk_RMATexture_KeyParam = 2,
        Btk_SubMesh = 25,
        Btk_SubMesh_VertexStart = 1,
        Btk_SubMesh_IndexStart = 2,
        Btk_SubMesh_DrawCount = 4,
        Btk_PickData = 26,
        Btk_PickData_KeyPrefix = 1,
        Btk_PickData_KeyParam = 2,
        /// <summary>
        /// Sets the largest value the 32-bit underlying type can hold.
        /// </summary>
        Btk_ForceDword = 0x7fffffff
    }
    [StructLayout(LayoutKind.Sequential)]
    public struct PackageNodeInfo
    {
        /// <summary>
        /// m_flag records which of the matrix, name and id fields the native side filled, using the
        /// FieldMask bits.
        /// </summary>
        public UInt32 m_flag;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public Double[] m_mat;
        public MemoryView m_name;
        public MemoryView m_id;

        /// <summary>
        /// Sets the given bits and leaves the others alone. Calling it on an already set bit
        /// changes nothing.
        /// </summary>
        public void SetField(FieldMask mask)
        {
            m_flag |= (UInt32)mask;
        }

        /// <summary>
        /// Clears only the given bits. For example, if m_flag is 7, ClearField(eFMName) leaves 5.
        /// </summary>
        public void ClearField(FieldMask mask)
        {
            m_flag &= (~(UInt32)mask);
        }

        /// <summary>
        /// Returns true if any of the given bits is set. With m_flag 5, HasField(eFMName) is false,
        /// while a combined mask of 6 is true.
        /// </summary>
        public bool HasField(FieldMask mask)
        {
            return (m_flag & (UInt32)mask) != 0;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NodeStatisticInfo
    {
        /// <summary>
        /// m_geoCntArr holds 28 entries indexed by GeometryType, the same as
        /// ModelTotalInfo.m_geoCnt.
        /// </summary>
        public Int32 m_maxDepth;
        public Int32 m_nodeCnt;
        public Int32 m_geometryCnt;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28, ArraySubType = UnmanagedType.I4)]
        public Int32[] m_geoCntArr;
        public Int32 m_triVertexCnt;
        public Int32 m_triCnt;


        /// <summary>
        /// Lists the node count and depth, then only the nonzero per-type counts named through
        /// GeometryType, then the vertex and triangle totals. For example, entries 2=3 and 13=10
        /// add ", eRWGTBox:3, eRWGTTriangle:10". Indexes with no enum name print as their number,
        /// and on a default value m_geoCntArr is null.
        /// </summary>
        public override string ToString()
        {
            string message = string.Format("节点数量:{0}, 最大树深度:{1}", m_nodeCnt, m_maxDepth);
            for (int i = 0; i < m_geoCntArr.Length; ++i)
            {
                if (m_geoCntArr[i] != 0)
                {
                    GeometryType gt = (GeometryType)i;
                    message += string.Format(", {0}:{1}", gt, m_geoCntArr[i]);
                }
            }
            message += string.Format(", 顶点总数:{0}, 三角形总数:{1}", m_triVertexCnt, m_triCnt);

            return message;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MemoryView
    {
        /// <summary>
        /// m_len is a byte count and m_pData points at that many bytes. Every getter below reads
        /// through m_pData directly.
        /// </summary>
        public UInt32 m_len;
        public IntPtr m_pData;

        public bool IsEmpty()
        {
            return m_len == 0;
        }


        /// <summary>
        /// Copies m_len bytes into a managed array and decodes them as UTF-8. A zero length returns
        /// string.Empty without touching m_pData.
        /// </summary>
        public string GetString()
        {
            if (IsEmpty()) return string.Empty;
            byte[] bytes = new byte[m_len];
            Marshal.Copy(m_pData, bytes, 0, (int)m_len);
            return System.Text.Encoding.UTF8.GetString(bytes, 0, (int)m_len);
        }

        /// <summary>
        /// Reads m_len / 4 floats at 4-byte steps; for example, m_len 12 gives floats at offsets 0,
        /// 4 and 8. The divisibility check is a Debug.Assert, so in release builds the integer
        /// division drops any trailing bytes.
        /// </summary>
        public float[] GetFloatArr()
        {
            Debug.Assert(m_len % 4 == 0);
            float[] fs = new float[m_len / 4];
            for (int i = 0; i < fs.Length; ++i)
            {
                fs[i] = (float)Marshal.PtrToStructure(m_pData + i * 4, typeof(System.Single));
            }

            return fs;
        }

        /// <summary>
        /// Same as GetFloatArr with 8-byte steps. For example, m_len 24 yields 3 doubles.
        /// </summary>
        public double[] GetDoubleArr()
        {
            Debug.Assert(m_len % 8 == 0);
            double[] fs = new double[m_len / 8];
            for (int i = 0; i < fs.Length; ++i)
            {
                fs[i] = (double)Marshal.PtrToStructure(m_pData + i * 8, typeof(System.Double));
            }

            return fs;
        }

        /// <summary>
        /// Reads exactly 4 bytes as an unsigned value. The length check applies only in debug
        /// builds.
        /// </summary>
        public UInt32 GetUInt()
        {
            Debug.Assert(m_len == 4);
            return (UInt32)Marshal.ReadInt32(m_pData);
        }

        public byte GetByte()
        {
            Debug.Assert(m_len == 1);
            return Marshal.ReadByte(m_pData);
        }

        public float GetFloat()
        {
            Debug.Assert(m_len == 4);
            return (float)Marshal.PtrToStructure(m_pData, typeof(System.Single));
        }
    }

    /// <summary>
    /// Explicit offsets: the type at 0, the id at 8, a 256-byte GUID buffer at 16 to 271, and
    /// m_snowID at 272, making 280 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct NodeIdInfo
    {
        [FieldOffset(0)]
        public NodeType m_nt;
        [FieldOffset(8)]//cs假设UInt64是8字节
        public Int64 m_id;
        [FieldOffset(16)]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] m_guid;
        [FieldOffset(272)] //cs的UInt64是8字节
        public Int64 m_snowID;

        /// <summary>
        /// A first byte of 0 marks an empty GUID buffer. On a default value m_guid is null, so this
        /// requires a value filled by GetNodeIdInfo.
        /// </summary>
        public bool HasGuid()
        {
            return m_guid[0] != 0;
        }

        /// <summary>
        /// A snowflake id of 0 is read as absent.
        /// </summary>
        public bool HasSnowId()
        {
            return m_snowID != 0;
        }
    }

    /// <summary>
    /// Managed-side form of NodeIdInfo, holding the GUID as a string instead of a fixed 256-byte
    /// buffer. It has no layout attribute, since it is not one of the native layouts.
    /// </summary>
    public struct NodeIdInfo2
    {
        public NodeType m_nt;
        public Int64 m_id;
        public string m_guid;
        public Int64 m_snowID;
    }
    }
}
