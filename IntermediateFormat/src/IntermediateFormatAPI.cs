/*
 * Declares the native entry points of IntermediateFormat.dll for scenes, nodes, model items,
 * property groups, materials, matrices, geometry, optimisation and export, plus reader functions
 * from WlmReader.dll, WlkxReader.dll and StreamFormat.dll. Managed wrappers convert between .NET
 * strings and UTF-8. Strings go to native code either as zero-terminated byte arrays or through
 * If_CreateUtf8String, which copies the bytes into a temporary global buffer and asks the scene
 * for a native string. Strings coming back are decoded by scanning for the zero terminator.
 * ModelLoad picks a reader from an explicit type or the file extension and returns the reader's
 * handle unchanged.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;

namespace IntermediateFormat {

    public static class IntermediateFormatAPI {
        /// <summary>
        /// Library names are bare file names, so the loader finds them through the normal native
        /// DLL search; every import in the class uses Cdecl.
        /// </summary>
        private const String DllName = "IntermediateFormat.dll";
        private const String WlmDllName = "WlmReader.dll";
        private const String WlkxDllName = "WlkxReader.dll";
        private const String StreamFormatDllName = "StreamFormat.dll";

        /// <summary>
        /// Native booleans are marshalled as one byte (U1), not the default four-byte Win32 BOOL,
        /// so each bool return and argument here carries that attribute.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_Init();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_Uninit();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_CreateScene();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_DestroyScene(IntPtr scene);

        /// <summary>
        /// Paths given to this and the save functions are passed as UTF-16 (LPWStr). Name, GUID and
        /// search strings go through the UTF-8 helpers further down instead.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_LoadPackage([MarshalAs(UnmanagedType.LPWStr)] string package);

        /// <summary>
        /// Kept private under a different managed name so the public If_SetSceneInfo can build the
        /// native struct from If_SceneInfoCS first.
        /// </summary>
        [DllImport(DllName, EntryPoint = "If_SetSceneInfo", CallingConvention = CallingConvention.Cdecl)]
        static extern void If_SetSceneInfoImp(IntPtr scene, ref If_SceneInfo info);

        /// <summary>
        /// The output file name is marshalled as a UTF-16 string; the result reports success as a
        /// one-byte bool.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_PrintScene(IntPtr scene, [MarshalAs(UnmanagedType.LPWStr)] string fn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_GetSceneRoot(IntPtr scene);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_SetSceneRoot(IntPtr scene, IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_RegenSceneId(IntPtr scene);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_VerifySceneId(IntPtr scene);

        /// <summary>
        /// bForce defaults to false. The snow-id variant below follows the same calling pattern.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_RegenSceneGuid(IntPtr scene, [MarshalAs(UnmanagedType.U1)]bool bForce=false);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_MakeSceneGuidUnique(IntPtr scene);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_RegenSceneSnowId(IntPtr scene, [MarshalAs(UnmanagedType.U1)]bool bForce = false);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_MakeSceneSnowIdUnique(IntPtr scene);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_GetMemoryAllocator(IntPtr scene);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern UIntPtr If_GetMemoryCacheSize(IntPtr scene);

        /// <summary>
        /// The byte count is unsigned 32-bit, so the size passed here cannot be negative.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_Alloc(IntPtr allocator, uint bytes);


        /// <summary>
        /// Receives the zero-terminated array built by StringToUtf8Bytes, while the count argument
        /// excludes that terminator.
        /// </summary>
        [DllImport(DllName, EntryPoint = "If_AllocUtf8String", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr Native_If_AllocUtf8String(IntPtr allocator, byte[] utf8Str, Int32 bytes);
        /// <summary>
        /// Takes a raw unmanaged pointer plus an explicit byte count, so the bytes need no
        /// terminator; If_CreateUtf8String supplies both.
        /// </summary>
        [DllImport(DllName, EntryPoint = "If_CreateUtf8String", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr
        Native_If_CreateUtf8String(IntPtr scene, IntPtr utf8Str, int bytes);

        /// <summary>
        /// Name and GUID arrive as pointers already made by If_CreateUtf8String in the same scene;
        /// the public If_CreateNode does that conversion.
        /// </summary>
        [DllImport(DllName, EntryPoint = "If_CreateNode2", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr
        If_CreateNode2(IntPtr scene, IntPtr name, int nt, UInt32 id, IntPtr guid, UInt64 snowId);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_DestroyNode(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_CopyNode2Scene(IntPtr node, IntPtr targetScene);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_GetParentNode(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_AddChildNode(IntPtr parent, IntPtr child);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 If_GetChildCount(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 If_GetNodeCount(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_GetChildNode(IntPtr node, UInt32 index);

        /// <summary>
        /// Expects a string pointer created in the node's scene, which the managed If_SetNodeName2
        /// obtains through If_GetNodeScene.
        /// </summary>
        [DllImport(DllName, EntryPoint = "If_SetNodeName2", CallingConvention = CallingConvention.Cdecl)]
        static extern void Native_If_SetNodeName2(IntPtr node, IntPtr utf8name);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_SetNodeType(IntPtr node, Int32 nt);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_SetNodeId(IntPtr node, UInt32 id);

        [DllImport(DllName, EntryPoint = "If_SetNodeGuid2", CallingConvention = CallingConvention.Cdecl)]
        static extern void  Native_If_SetNodeGuid2(IntPtr node, IntPtr utf8guid);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_SetNodeSnowId(IntPtr node, UInt64 snowId);

        /// <summary>
        /// Returns a zero-terminated UTF-8 pointer; the public If_GetNodeName decodes it, turning a
        /// zero pointer into an empty string.
        /// </summary>
        [DllImport(DllName, EntryPoint = "If_GetNodeName", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr Native_If_GetNodeName(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 If_GetNodeType(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 If_GetNodeId(IntPtr node);

        [DllImport(DllName, EntryPoint = "If_GetNodeGuid", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr Native_If_GetNodeGuid(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt64 If_GetNodeSnowId(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_GetNodeScene(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 If_GetNodeModelItemCount(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_GetNodeModelItem(IntPtr node, UInt32 index);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_RemoveNodeModelItem(IntPtr node, IntPtr item);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_RemoveNodeAllModelItem(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 If_GetNodePropertyGroupCount(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_GetNodePropertyGroup(IntPtr node, UInt32 index);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_NodeSort(IntPtr node, [MarshalAs(UnmanagedType.U1)]bool bCase);

        /// <summary>
        /// The name is a zero-terminated UTF-8 byte array, and bCase travels as a single byte. A
        /// null name marshals as a null pointer.
        /// </summary>
        [DllImport(DllName, EntryPoint = "If_FindChildNode", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr Native_If_FindChildNode(IntPtr node, byte[] utf8name, [MarshalAs(UnmanagedType.U1)]bool bCase);

        [DllImport(DllName, EntryPoint = "If_FindNode", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr Native_If_FindNode(IntPtr node, byte[] name, [MarshalAs(UnmanagedType.U1)]bool bCase);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_RemoveChild(IntPtr node, IntPtr child);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_RemoveAllChild(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_MergeNode(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_MoveModelItem2Node(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_DestroyOtherNode(IntPtr node);

        /// <summary>
        /// Both callbacks default to null, so callers may omit either one; a supplied delegate is
        /// marshalled as a function pointer for the duration of the call.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_DeleteEmptyNode(IntPtr node, If_IsEmptyNodePtr ptr = null, If_NodeFunPtr op = null);

        /// <summary>
        /// lb and rt are passed by reference, so the native side writes the box corners into the
        /// caller's If_Double3 values.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_NodeComputeBox(IntPtr node, ref If_Double3 lb, ref If_Double3 rt);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_AddPropertyGroup2Node(IntPtr node, IntPtr pg);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_AddModelItem2Node(IntPtr node, IntPtr modelItem);

        /// <summary>
        /// The predicate delegate is marshalled as a native callback for this call; the result is
        /// the node pointer the native search returns.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_SearchNode(IntPtr node, PredPtr ptr);
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_CopyModelItem(IntPtr destNode, IntPtr srcNode, [MarshalAs(UnmanagedType.U1)]bool bChild);

        /// <summary>
        /// Raw overload taking the already-filled native struct; the managed
        /// If_CreatePropertyGroup(scene, PropertyArray) builds that struct and calls this.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_CreatePropertyGroup(IntPtr scene, ref If_PropertyGroupU8 pg);
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_ClonePropertyGroup(IntPtr scene, IntPtr pg);

        [DllImport(DllName, EntryPoint = "If_GetPropertyGroupName", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr Native_If_GetPropertyGroupName(IntPtr pg);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int If_GetPropertyGroupKeyValueCount(IntPtr pg);

        /// <summary>
        /// Both pointers come back through out parameters and are decoded by the public
        /// If_GetPropertyGroupKeyValue.
        /// </summary>
        [DllImport(DllName, EntryPoint = "If_GetPropertyGroupKeyValue", CallingConvention = CallingConvention.Cdecl)]
        static extern void
        Native_If_GetPropertyGroupKeyValue(IntPtr pg, Int32 index, out IntPtr keyPtr, out IntPtr valuePtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_CreateMaterial(IntPtr scene, IntPtr material);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_CreateMaterial2(IntPtr scene, UInt32 color);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_CreateMatrixf(IntPtr scene, IntPtr matrix4x4);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_CreateMatrixd(IntPtr scene, IntPtr matrix4x4);

        /// <summary>
        /// bFloat is a one-byte ref value, so the native call can write it back to the caller along
        /// with returning the matrix pointer.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_ReadMatrix(IntPtr matrix, [MarshalAs(UnmanagedType.U1)] ref bool bFloat);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_CloneMatrix(IntPtr scene, IntPtr matrix);

        /// <summary>
        /// id defaults to 0 when the caller omits it.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_CreateModelItem(IntPtr scene, IntPtr geo, IntPtr material,
                                                        IntPtr matrix, UInt32 id = 0);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_CloneModelItem(IntPtr scene, IntPtr modelItem);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_SetModelItemGeometry(IntPtr modelItem, IntPtr geo);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_GetModelItemGeometry(IntPtr modelItem);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_SetModelItemMaterial(IntPtr modelItem, IntPtr mtl);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_SetModelItemMatrix(IntPtr modelItem, IntPtr matrix);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_GetModelItemMatrix(IntPtr modelItem);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_GetModelItemMaterial(IntPtr modelItem);

        /// <summary>
        /// All four outputs are ref parameters, so callers must initialise the variables before the
        /// call, typically to IntPtr.Zero and 0.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_ReadModelItem(IntPtr modelItem, ref IntPtr geo, ref IntPtr material,
                                                    ref IntPtr matrix, ref UInt32 id);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_ModelItemMoveMatrix2Vertex(IntPtr scene, IntPtr modelItem);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_ModelItemMoveVertex2Origin(IntPtr scene, IntPtr modelItem);

        /// <summary>
        /// The array struct is returned by value; If_FreeModelItemArr further down takes this same
        /// struct type by reference.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern ModelItemArr If_SplitMesh(IntPtr scene, IntPtr modelItem);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 If_SplitNodeMesh(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_ComputeModelItemBox(IntPtr item, ref If_Double3 lb, ref If_Double3 rt);

        /// <summary>
        /// Both free functions take their array struct by ref, so the native side can also update
        /// the caller's copy.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_FreeGeometryArr(ref GeometryArr arr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_FreeModelItemArr(ref ModelItemArr arr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 If_GetGeometryType(IntPtr geo);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_CloneGeometry(IntPtr scene, IntPtr geo);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_ComputeGeometryBox(IntPtr geo, ref If_Double3 lb, ref If_Double3 rt);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_ComputeGeometryBox2(IntPtr geo, IntPtr mat, ref If_Double3 lb, ref If_Double3 rt);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_WriteBox(IntPtr scene, IntPtr boxPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_WriteSphere(IntPtr scene, IntPtr spherePtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr If_WriteCylinder(IntPtr scene, IntPtr cylinderPtr);

        /// <summary>
        /// This call, If_AddPolyhedronFace and If_EndPolyhedron all take the same scene pointer.
        /// ToPolyhedronFace produces the face struct passed to the middle call.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_BeginPolyhedron(IntPtr scene);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_AddPolyhedronFace(IntPtr scene,ref PolyhedronFace face);

        /// <summary>
        /// Returns a GeometryArr by value, the type that If_FreeGeometryArr accepts.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern GeometryArr If_EndPolyhedron(IntPtr scene);

        /// <summary>
        /// Every save function shares one shape: a UTF-16 path, a dwp pointer, and progress and
        /// cancel pointers that default to IntPtr.Zero.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_SaveWlkx(IntPtr scene, [MarshalAs(UnmanagedType.LPWStr)] string wlkx, IntPtr dwp, 
                                                IntPtr progress =default, IntPtr bCancel = default);

        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_SaveObj(IntPtr scene, [MarshalAs(UnmanagedType.LPWStr)] string obj, IntPtr dwp,
                                                IntPtr progress = default, IntPtr bCancel = default);

        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_SaveFbx(IntPtr scene, [MarshalAs(UnmanagedType.LPWStr)] string fbx, IntPtr dwp,
                                                IntPtr progress = default, IntPtr bCancel = default);

        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_SaveNwc(IntPtr scene, [MarshalAs(UnmanagedType.LPWStr)] string nwc, IntPtr dwp,
                                                IntPtr progress = default, IntPtr bCancel = default);

        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool If_SaveNif(IntPtr scene, [MarshalAs(UnmanagedType.LPWStr)] string nif, IntPtr dwp,
                                                IntPtr progress = default, IntPtr bCancel = default);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_Opt_RegenId(IntPtr scene);

        /// <summary>
        /// By default an existing GUID is kept (bForce false) and uniqueness is enforced (bUnique
        /// true); If_Opt_RegenSnowId uses the same defaults.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_Opt_RegenGuid(IntPtr scene, [MarshalAs(UnmanagedType.U1)]bool bForce = false, 
                                                    [MarshalAs(UnmanagedType.U1)]bool bUnique = true);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_Opt_RegenSnowId(IntPtr scene, [MarshalAs(UnmanagedType.U1)]bool bForce = false,
                                                    [MarshalAs(UnmanagedType.U1)]bool bUnique = true);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_Opt_MergeAll(IntPtr node);

        /// <summary>
        /// Defaults are no triangulation and bOrigin true.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_Opt_MergeModelItem(IntPtr node, 
                                                        [MarshalAs(UnmanagedType.U1)]bool bTriangulation=false,
                                                        [MarshalAs(UnmanagedType.U1)]bool bOrigin=true);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_Opt_DeleteAllProperty(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_Opt_MoveModelItem2Leaf(IntPtr node);

        /// <summary>
        /// option defaults to 1 when not given.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_Opt_DeleteEmptyNode(IntPtr node, int option = 1);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_Opt_MoveMatrix2Vertex(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_Opt_MoveVertex2Origin(IntPtr node);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_OptimizeScene(IntPtr scene, IntPtr dop);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_OptTextureToKtx2(IntPtr scene, int type);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_OptTextureToPng(IntPtr scene);

        /// <summary>
        /// factor defaults to 5.0; the Int32 result is whatever count the native call reports.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 If_OptDeleteAbnormalModelItem(IntPtr scene, Single factor = 5.0f);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void If_Opt_SortModelItemByMaterial(IntPtr node);

        // WlmReader.dll
        [DllImport(WlmDllName, EntryPoint = "WlkxLastErrorCode", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern Int32 Wlm_LastErrorCode();

        /// <summary>
        /// The error-code import above uses the entry point name WlkxLastErrorCode but binds it in
        /// WlmReader.dll, so it reads that library's own code. This reader takes its parameter
        /// struct by ref and a UTF-16 path.
        /// </summary>
        [DllImport(WlmDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr ReadWlmModelFile([MarshalAs(UnmanagedType.LPWStr)] string pInput, ref SolrifenReaderParam drp, 
                                                     IntPtr progress = default, IntPtr bCancel = default);

        // WlkxReader.dll
        [DllImport(WlkxDllName, EntryPoint = "WlkxLastErrorCode", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern Int32 Wlkx_LastErrorCode();

        /// <summary>
        /// Same signature as the Wlm reader but resolved in WlkxReader.dll; the managed wrappers
        /// pass IntPtr.Zero for progress and cancel.
        /// </summary>
        [DllImport(WlkxDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr ReadModelFile([MarshalAs(UnmanagedType.LPWStr)] string pInput, ref SolrifenReaderParam drp,
                                                   IntPtr progress = default, IntPtr bCancel = default);

        // StreamFormat.dll
        [DllImport(StreamFormatDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CVT_MSV_ReadFileToScene(byte[] u8Fn, byte[] jsonCfg, IntPtr outErrorCode);
        /// <summary>
        /// File name and JSON config are zero-terminated UTF-8 arrays from StringToUtf8Bytes. A
        /// null config marshals as a null pointer, which is how the wrappers omit it.
        /// </summary>
        [DllImport(StreamFormatDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CVT_MSV_WriteSceneToFile(IntPtr scene, byte[] u8OutFn, byte[] jsonCfg);

        /// <summary>
        /// Counts bytes up to, but not including, the first zero byte; for a buffer holding
        /// 'A','B',0 the result is 2. A zero pointer yields 0. This needs unsafe code enabled.
        /// </summary>
        public static int GetUtf8Bytes(IntPtr utf8Ptr) {
            if (utf8Ptr == IntPtr.Zero) {
                return 0;
            }
            var bytes = 0;
            unsafe {
                // The scan has no upper bound, so the pointer must reference zero-terminated
                // memory.
                var rawPtr = (byte*)utf8Ptr.ToPointer();
                while (rawPtr[bytes] != 0) ++bytes;
            }
            return bytes;
        }
        /// <param name="length">byte length</param>
        public static String Utf8PtrToString(IntPtr utf8Ptr, Int32 length) {
            // A zero pointer or a length of 0 gives an empty string with no memory read.
            if (utf8Ptr == IntPtr.Zero || 0 == length) {
                return string.Empty;
            }
            // -1 is the sentinel for "measure it": the length comes from the terminator scan,
            // which is how PtrToUtf8String calls this.
            if (-1 == length) {
                length = GetUtf8Bytes(utf8Ptr);
            }
            var arr = new byte[length];
            // The bytes are copied into managed memory before decoding, so the returned string
            // does not depend on the native buffer afterwards.
            Marshal.Copy(utf8Ptr, arr, 0, length);
            return System.Text.Encoding.UTF8.GetString(arr);
        }

        /// <summary>
        /// Shorthand for decoding a zero-terminated native UTF-8 pointer; used by every getter
        /// wrapper below.
        /// </summary>
        static String PtrToUtf8String(IntPtr ptr) {
            return Utf8PtrToString(ptr, -1);
        }
        /// <summary>
        /// A null input returns null rather than an empty array, so native byte[] parameters
        /// receive a null pointer.
        /// </summary>
        static byte[] StringToUtf8Bytes(String str) {
            if (null == str) {
                return null;
            }
            var bs = System.Text.Encoding.UTF8.GetBytes(str);
            // One extra byte holds the terminator. "é" encodes as 2 bytes, so the array has length
            // 3 with a zero at index 2.
            var rs = new byte[bs.Length + 1];
            Array.Copy(bs, rs, bs.Length);
            rs[bs.Length] = 0;
            return rs;
        }

        /// <summary>
        /// convert PolyMeshFace to PolyhedronFace
        /// </summary>
        public static PolyhedronFace ToPolyhedronFace(PolyMeshFace face) {
            // The returned struct holds the only references to two AllocHGlobal blocks created
            // here, and nothing in this method frees them.
            var rs = new PolyhedronFace();
            rs.m_ptCnt = face.m_pts.Length;
            rs.m_loopCnt = face.m_loopPtCnt.Length;
            rs.m_normal = face.m_normal;
            // Points are laid out with a 24-byte stride. For example, 4 points allocate 96 bytes,
            // with the points at offsets 0, 24, 48 and 72.
            var ptsPtr = Marshal.AllocHGlobal(24 * rs.m_ptCnt);
            rs.m_pts = ptsPtr;
            for (var i = 0; i < rs.m_ptCnt; ++i) {
                // fDeleteOld is false because the target memory is freshly allocated and holds no
                // earlier structure to release.
                Marshal.StructureToPtr(face.m_pts[i], ptsPtr, false);
                ptsPtr += 24;
            }
            // Loop counts are stored as consecutive 4-byte integers; loops of [4, 3] occupy 8
            // bytes, with 4 at offset 0 and 3 at offset 4.
            var loopPrts = Marshal.AllocHGlobal(sizeof(Int32) * rs.m_loopCnt);
            rs.m_loopPtCnt = loopPrts;
            for (var i = 0; i < rs.m_loopCnt; ++i) {
                Marshal.WriteInt32(loopPrts, face.m_loopPtCnt[i]);
                loopPrts += 4;
            }
            return rs;
        }

        /// <summary>
        /// Builds the native If_SceneInfo from the managed one. Both strings are created inside the
        /// target scene before the struct is handed to the native setter.
        /// </summary>
        public static void If_SetSceneInfo(IntPtr scene, If_SceneInfoCS info) {
            var sceneInfo = new If_SceneInfo();
            // An empty or null type string becomes IntPtr.Zero, because If_CreateUtf8String
            // returns zero without calling native code.
            sceneInfo.m_type = If_CreateUtf8String(scene, info.m_type);
            sceneInfo.m_unit = info.m_unit;
            // The padding field is zeroed explicitly so the struct sent by ref has no leftover
            // value in it.
            sceneInfo.m_padding = 0;
            sceneInfo.m_originalFileName = If_CreateUtf8String(scene, info.m_originalFileName);
            If_SetSceneInfoImp(scene, ref sceneInfo);
        }

        /// <summary>
        /// Copies the string into memory from the given allocator, then reads it back through the
        /// returned pointer with a terminator scan. The result is a new managed string decoded from
        /// the allocated copy.
        /// </summary>
        public static String If_AllocUtf8String(IntPtr allocator, String str) {
            var utf8Str = StringToUtf8Bytes(str);
            // "\0"未算
            var utf8Ptr = Native_If_AllocUtf8String(allocator, utf8Str, utf8Str.Length - 1);
            // A zero pointer from the native call decodes to an empty string.
            return (PtrToUtf8String(utf8Ptr));
        }


        /// <summary>
        /// Returns a scene-side string pointer. A null or empty input yields IntPtr.Zero without
        /// touching native code, so an empty name and a missing name look the same to the native
        /// side.
        /// </summary>
        public static IntPtr If_CreateUtf8String(IntPtr scene, String str) {
            if (string.IsNullOrEmpty(str)) {
                return IntPtr.Zero;
            }
            var utf8Str = Encoding.UTF8.GetBytes(str);
            // The temporary buffer holds exactly the encoded bytes with no terminator, since the
            // length travels as a separate argument.
            var ptr = Marshal.AllocHGlobal(utf8Str.Length);
            Marshal.Copy(utf8Str, 0, ptr, utf8Str.Length);
            var rs = Native_If_CreateUtf8String(scene, ptr, utf8Str.Length);
            // The global buffer is freed right after the native call returns; only the returned
            // pointer is kept.
            Marshal.FreeHGlobal(ptr);
            return rs;
        }

        /// <summary>
        /// Both name and GUID are turned into scene strings first, and the enum is cast to Int32
        /// for the native call; null or empty strings are passed as zero pointers.
        /// </summary>
        public static IntPtr If_CreateNode(IntPtr scene, String name, If_NodeType nt, UInt32 id, String guid, UInt64 snowId) {
            return If_CreateNode2(scene, If_CreateUtf8String(scene, name), (Int32)nt, id, If_CreateUtf8String(scene, guid), snowId);
        }

        /// <summary>
        /// The node's own scene is looked up, so the new name string is created in the scene that
        /// holds the node.
        /// </summary>
        public static void If_SetNodeName2(IntPtr node, String name) {
            Native_If_SetNodeName2(node, If_CreateUtf8String(If_GetNodeScene(node), name));
        }

        /// <summary>
        /// Same pattern as the name setter, with the GUID string created in the node's scene.
        /// </summary>
        public static void If_SetNodeGuid2(IntPtr node, String guid) {
            Native_If_SetNodeGuid2(node, If_CreateUtf8String(If_GetNodeScene(node), guid));
        }

        /// <summary>
        /// The native name pointer is decoded up to its terminator; a zero pointer becomes an empty
        /// string.
        /// </summary>
        public static String If_GetNodeName(IntPtr node) {
            return PtrToUtf8String(Native_If_GetNodeName(node));
        }

        /// <summary>
        /// Decoded the same way as the name, so a node whose GUID pointer is zero reports an empty
        /// string.
        /// </summary>
        public static String If_GetNodeGuid(IntPtr node) {
            return PtrToUtf8String(Native_If_GetNodeGuid(node));
        }

        /// <summary>
        /// The name is sent as a zero-terminated UTF-8 array; bCase is forwarded unchanged.
        /// </summary>
        public static IntPtr If_FindChildNode(IntPtr node, String name, bool bCase) {
            return Native_If_FindChildNode(node, StringToUtf8Bytes(name), bCase);
        }

        /// <summary>
        /// Same conversion as If_FindChildNode, forwarding to the native node-wide search.
        /// </summary>
        public static IntPtr If_FindNode(IntPtr node, String name, bool bCase) {
            return Native_If_FindNode(node, StringToUtf8Bytes(name), bCase);

        }

        /// <summary>
        /// Builds the native group description from a PropertyArray. m_items must be non-null
        /// because its Count is read directly. Each key and value becomes a scene string; an empty
        /// entry becomes a zero pointer.
        /// </summary>
        public static IntPtr If_CreatePropertyGroup(IntPtr scene, PropertyArray pa) {
            var pg = new If_PropertyGroupU8();
            pg.m_name = If_CreateUtf8String(scene, pa.m_name);
            pg.m_kvCnt = pa.m_items.Count;
            pg.m_padding = 0;
            // Each pair takes 16 bytes as two 8-byte pointer slots. With 3 items, 48 bytes are
            // allocated and keys sit at offsets 0, 16 and 32, each followed by its value 8 bytes
            // later.
            pg.m_kvs = Marshal.AllocHGlobal(16 * pg.m_kvCnt);
            var kvs = pg.m_kvs;
            var offset = 0;
            for (var i = 0; i < pa.m_items.Count; ++i) {
                var key = If_CreateUtf8String(scene, pa.m_items[i].m_key);
                var val = If_CreateUtf8String(scene, pa.m_items[i].m_value);
                // offset advances by 8 after the key and 8 after the value, so it stays equal to
                // 16 times the item index at the start of each iteration.
                Marshal.WriteIntPtr(kvs, offset, key);
                offset += 8;
                Marshal.WriteIntPtr(kvs, offset, val);
                offset += 8;
            }
            // The struct is passed by ref to the raw native overload, which resolves because the
            // second argument is If_PropertyGroupU8 rather than PropertyArray.
            var rs = If_CreatePropertyGroup(scene, ref pg);
            // Only the pointer table is freed here; the key and value strings were created in the
            // scene and are left alone.
            Marshal.FreeHGlobal(kvs);
            return rs;
        }

        /// <summary>
        /// Decodes the native group name; a zero pointer gives an empty string.
        /// </summary>
        public static String If_GetPropertyGroupName(IntPtr pg) {
            return PtrToUtf8String(Native_If_GetPropertyGroupName(pg));
        }

        /// <summary>
        /// Fetches both raw pointers for the given index, then decodes each to a managed string,
        /// with zero pointers becoming empty strings.
        /// </summary>
        public static void If_GetPropertyGroupKeyValue(IntPtr pg, int index, out String key, out String value) { 
            Native_If_GetPropertyGroupKeyValue(pg, index, out IntPtr keyPtr, out IntPtr valuePtr);
            key = PtrToUtf8String(keyPtr);
            value = PtrToUtf8String(valuePtr);
        }

        /// <summary>
        /// Convenience overload that uses the default reader parameters and passes zero progress
        /// and cancel pointers.
        /// </summary>
        public static IntPtr ReadWlmModelFile(string pInput) {
            SolrifenReaderParam drp = SolrifenReaderParam.CreateDefault();
            return ReadWlmModelFile(pInput, ref drp,IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Same as the Wlm convenience reader but bound to WlkxReader.dll's ReadModelFile.
        /// </summary>
        public static IntPtr ReadWlkxModelFile(string pInput) {
            SolrifenReaderParam drp = SolrifenReaderParam.CreateDefault();
            return ReadModelFile(pInput, ref drp, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Sends no JSON config (null pointer) and no error-code output pointer.
        /// </summary>
        public static IntPtr ReadMsvFileToScene(string u8Fn) {
            var fnBuf = StringToUtf8Bytes(u8Fn);
            return CVT_MSV_ReadFileToScene(fnBuf, null, IntPtr.Zero);
        }

        /// <summary>
        /// A null u8Cfg converts to a null array, so this behaves like the single-argument overload
        /// in that case.
        /// </summary>
        public static IntPtr ReadMsvFileToScene(string u8Fn,string u8Cfg) {
            var fnBuf = StringToUtf8Bytes(u8Fn);
            var cfgBuf = StringToUtf8Bytes(u8Cfg);
            return CVT_MSV_ReadFileToScene(fnBuf, cfgBuf, IntPtr.Zero);
        }

        /// <summary>
        /// Writes with no JSON config and returns the native integer result unchanged.
        /// </summary>
        public static int WriteMsvSceneToFile(IntPtr scene,string u8OutFn) {
            var fnBuf = StringToUtf8Bytes(u8OutFn);
            return CVT_MSV_WriteSceneToFile(scene, fnBuf, null);
        }

        /// <summary>
        /// 加载模型数据到Scene
        /// </summary>
        /// <param name="filePath">要加载的数据文件或者文件夹路径</param>
        /// <param name="fileType">要加载的数据的类型,支持：(".wlk",".wlkx",".msv").</param>
        /// <param name="readerParam">(Optional) wlmReaderParam struct</param>
        /// <param name="jsonConfig">(Optional) jsonConfig string</param>
        /// <returns>IntPtr</returns>
        public static IntPtr ModelLoad(string filePath, ModelFileType fileType= ModelFileType.Auto, 
                                        SolrifenReaderParam? readerParam = null, string jsonConfig = null) {
            // 1. 前置参数校验
            if (string.IsNullOrEmpty(filePath)) {
                // An empty or null path is rejected before any file-system access.
                throw new ArgumentNullException(nameof(filePath), "文件路径不能为空");
            }

            // The path may name either a file or a folder; neither existing raises
            // FileNotFoundException.
            if (!File.Exists(filePath) && !Directory.Exists(filePath)) {
                throw new FileNotFoundException("文件或文件夹不存在", filePath);
            }
            // A folder cannot be classified by extension, so Auto is refused for folders. A folder
            // with an explicit type falls through to the reader with the folder path.
            if (File.GetAttributes(filePath).HasFlag(FileAttributes.Directory)
                    && fileType == ModelFileType.Auto) {
                throw new NotSupportedException($"输入为文件夹时必须指定类型");
            }
            // 2. 自动识别文件类型（基于扩展名，辅助文件内容校验）
            if (fileType == ModelFileType.Auto) {
                // The extension is lower-cased before matching. For example, "Scene.WLKX" yields
                // ".wlkx" and selects WLKX, while a path with no extension yields "" and throws.
                string fileExtension = Path.GetExtension(filePath).ToLowerInvariant();
                switch (fileExtension) {
                    case ".wlk":
                        fileType = ModelFileType.WLK;
                        break;
                    case ".wlkx":
                        fileType = ModelFileType.WLKX;
                        break;
                    case ".msv":
                        fileType = ModelFileType.MSV;
                        break;
                    default:
                        throw new NotSupportedException($"不支持的文件扩展名: {fileExtension}");
                }
            }
            // 3. 调用对应格式的加载接口
            switch (fileType) {
                case ModelFileType.WLKX: {
                        // A nullable struct cannot be passed by ref, so the value or the default
                        // is copied into a local first. readerParam is used only by the WLKX and
                        // WLK branches.
                        SolrifenReaderParam param = readerParam ?? SolrifenReaderParam.CreateDefault();
                        return ReadModelFile(filePath, ref param, IntPtr.Zero, IntPtr.Zero);
                    }
                // WLK files go to WlmReader.dll, not WlkxReader.dll.
                case ModelFileType.WLK: {
                        SolrifenReaderParam param = readerParam ?? SolrifenReaderParam.CreateDefault();
                        return ReadWlmModelFile(filePath, ref param, IntPtr.Zero, IntPtr.Zero);
                    }
                // jsonConfig is used only here, and a null config is sent as a null pointer.
                case ModelFileType.MSV:
                    return ReadMsvFileToScene(filePath, jsonConfig);
                // Reached for any explicit type other than the three handled; Auto never gets here
                // because it was resolved above.
                default:
                    throw new NotSupportedException("未知的文件加载类型");
            }
        }


        /// <summary>
        /// Key/value pair fed to If_CreatePropertyGroup; either string may be null or empty, which
        /// becomes a zero pointer on the native side.
        /// </summary>
        public struct KeyValue {
            public string m_key;
            public string m_value;
            public KeyValue(string k, string v) {
                m_key = k;
                m_value = v;
            }
        }

        /// <summary>
        /// Managed input for If_CreatePropertyGroup; m_name becomes the group name and m_items
        /// become the key/value table in list order.
        /// </summary>
        public struct PropertyArray {
            public string m_name;
            public List<KeyValue> m_items;
            /// <summary>
            /// 判断名称不为空，items不为null，至少有一个元素
            /// </summary>
            public bool IsValid() {
                return (!string.IsNullOrEmpty(m_name) && null != m_items && m_items.Count > 0);
            }
        }
    }

}
