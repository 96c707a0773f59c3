/*
 * Declares a COM interface, derived from IOADvrCapabilities, with four read-only unsigned 16-bit
 * values: a splash message size, the maximum counts of the author and worktype lists, and a folder
 * count for the folder property list.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// ComImport on an IUnknown-based interface makes the runtime call these getters through the
	/// COM vtable, so the order of the declared members must match the native interface.
	/// </summary>
	[Guid("13FAF8BA-D30A-4EC9-A36F-70B8A8998C7A")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOADvrCapabilities2 : IOADvrCapabilities
	{
		[DispId(1610678290)]
		ushort Advanced_General_SplashMessage_Size
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(1610678295)]
		ushort Advanced_AuthorList_MaxCount
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(1610678296)]
		ushort Advanced_WorktypeList_MaxCount
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(1610678300)]
		ushort Advanced_FolderPropertyList_FolderCount
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}
	}
}
