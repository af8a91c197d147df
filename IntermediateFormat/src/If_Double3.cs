using System;
using System.Runtime.InteropServices;
namespace IntermediateFormat
{
	/// <summary>
	/// A point or vector of the native scene: three doubles, 24 bytes.
	/// </summary>
	public struct If_Double3
	{
		public double x;

		public double y;

		public double z;
	}

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.U1)]
	public delegate bool If_IsEmptyNodePtr(IntPtr node);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.U1)]
	public delegate bool PredPtr(IntPtr node);
}
