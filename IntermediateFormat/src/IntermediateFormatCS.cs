/*
 * Declares value types, enums and a callback delegate for passing data to and from native code,
 * where arrays and strings are carried as raw pointers, most with a separate count.
 */
using System;
using System.Runtime.InteropServices;
namespace IntermediateFormat
{
	public struct GeometryArr
	{
		public int m_cnt;

		/// <summary>
		/// Fills the four bytes after the count, so the pointer that follows starts at offset
		/// eight.
		/// </summary>
		public int m_padding;

		public IntPtr m_arr;
	}

	public enum GeometryEngine
	{
		eGEDge,
		eGEOcc
	}

	public struct If_Double2
	{
		public double x;

		public double y;
	}

	public struct If_Float2
	{
		public float x;

		public float y;
	}

	public struct If_Float3
	{
		public float x;

		public float y;

		public float z;
	}

	/// <summary>
	/// Cdecl sets how native code must call this delegate once it is marshaled to a function
	/// pointer.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void If_NodeFunPtr(IntPtr node);

	public enum If_NodeType
	{
		eIf_NTCnt,
		eIf_NTSeg,
		eIf_NTEnt,
		eIf_NTPEnt,
		eIf_NTSect
	}

	public struct If_PropertyGroupU8
	{
		public IntPtr m_name;

		public int m_kvCnt;

		public int m_padding;

		public IntPtr m_kvs;
	}

	public struct If_PropertyKeyValueU8
	{
		public IntPtr m_key;

		public IntPtr m_value;
	}

	public struct If_SceneInfo
	{
		public IntPtr m_type;

		public uint m_unit;

		public int m_padding;

		public IntPtr m_originalFileName;
	}

	/// <summary>
	/// Managed counterpart of If_SceneInfo, with strings in place of pointers and no padding field.
	/// </summary>
	public struct If_SceneInfoCS
	{
		public string m_type;

		public uint m_unit;

		public string m_originalFileName;
	}

	public enum ModelFileType
	{
		WLK,
		WLKX,
		MSV,
		Auto
	}

	public struct ModelItemArr
	{
		public int m_cnt;

		public int m_padding;

		public IntPtr m_arr;
	}

	public struct PolyMeshFace
	{
		public If_Double3 m_normal;

		public If_Double3[] m_pts;

		public int[] m_loopPtCnt;
	}

	/// <summary>
	/// Unlike PolyMeshFace, holds points and loop counts as raw pointers beside explicit count
	/// fields.
	/// </summary>
	public struct PolyhedronFace
	{
		public int m_ptCnt;

		public int m_loopCnt;

		public If_Double3 m_normal;

		public IntPtr m_pts;

		public IntPtr m_loopPtCnt;
	}
}
