/*
 * Declares managed views of native COM interfaces, reached through IUnknown vtables, for devices,
 * their media and files, remote-control capabilities and functions, plus three packed structs for
 * passing data across the boundary. Both GetFileList methods hand back an OAEnumDvrFile, which is
 * walked with Count and Next to reach OADeviceFile objects. Each interface with a 2 suffix adds
 * members to a base interface. Strings cross the boundary as BSTRs. In each IUnknown-based
 * interface the declaration order of members fixes the vtable slot each call uses, so reordering,
 * inserting or removing members sends calls to the wrong native method.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

using interop.SoltaRel;

namespace interop.SoltaRel
{
	/// <summary>
	/// Enumerator over device files, returned by GetFileList on IOAGeneralDevice and on
	/// IOAMediaDevice.
	/// </summary>
	[ComImport]
	[Guid("6DE29D93-6790-4DBC-9E14-B923A6FA7671")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOAEnumDvrFile
	{
		/// <summary>
		/// Each call fetches one file object from the enumeration; Count gives the total the caller
		/// can loop up to.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		OADeviceFile Next();

		[DispId(1610678276)]
		uint Count
		{
			[DispId(1610678276)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
namespace interop.SoltaRel
{
	[ComImport]
	[Guid("17B47D8B-6954-4213-AEB8-06F081BDE7B0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOAFsCapabilities
	{
		[DispId(1610678272)]
		oaUSBModes USBModes_Supported
		{
			[DispId(1610678272)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
namespace interop.SoltaRel
{
	[ComImport]
	[Guid("CC809147-A478-4801-B0D4-D544E9998A84")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOAGeneralDevice
	{
		/// <summary>
		/// Lists files of one media type in one folder and returns them as an enumerator, unlike
		/// IOAMediaDevice.GetFileList, which takes only a folder.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		OAEnumDvrFile GetFileList([In] oaMediaType mediaType, [In] oaDeviceFolder DeviceFolder);

		[DispId(1610678274)]
		uint DriveCount
		{
			[DispId(1610678274)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Every indexer in one C# type must share a single IndexerName, so this one, named
		/// DriveLetter, is the only indexer here; C# callers write device[mediaType].
		/// </summary>
		[DispId(1610678275)]
		[IndexerName("DriveLetter")]
		string this[[In] oaMediaType mediaType]
		{
			[DispId(1610678275)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610678276)]
		oaMediaType ActiveMedia
		{
			[DispId(1610678276)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Because the interface's indexer name is already DriveLetter, the folder name, keyed by a
		/// different type, is exposed as a get_ method marked SpecialName instead of a second
		/// indexer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_FolderName([In] oaDeviceFolder DeviceFolder);

		[DispId(1610678278)]
		string UserID
		{
			[DispId(1610678278)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Write-only: callers can set the device's date and time through this interface but cannot
		/// read it back.
		/// </summary>
		[DispId(1610678279)]
		System.DateTime DateAndTime
		{
			[DispId(1610678279)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Exposed as a get_ method for the same indexer-name reason as get_FolderName.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_FolderPath([In] oaDeviceFolder DeviceFolder);
	}
}
namespace interop.SoltaRel
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("8A5C2E4E-EE74-4FA2-95DB-C4F075B59F98")]
	public interface IOAManufacturerDevice2 : IOAManufacturerDevice
	{
		[DispId(1610743808)]
		oaDeviceStateEx StateEx
		{
			[DispId(1610743808)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
namespace interop.SoltaRel
{
	[ComImport]
	[Guid("9743197C-2A8D-4DC5-BE40-E7BFCB3DBD29")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOAManufacturerDvrDevice2 : IOAManufacturerDvrDevice
	{
		/// <summary>
		/// Named RemoteDriveLetter for other languages; in C# it is read as device[mediaType].
		/// </summary>
		[DispId(1610743808)]
		[IndexerName("RemoteDriveLetter")]
		string this[[In] oaMediaType mediaType]
		{
			[DispId(1610743808)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610743809)]
		oaUSBModes USBMode
		{
			[DispId(1610743809)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Requests a USB mode switch; USBMode reads the current mode and
		/// IOAFsCapabilities.USBModes_Supported reports what is offered.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ChangeMode([In] oaUSBModes USBMode);
	}
}
namespace interop.SoltaRel
{
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("CF2FA66C-C7D3-487D-8620-76A5FD12B4C8")]
	[ComImport]
	public interface IOAManufacturerFile2 : IOAManufacturerFile
	{
		/// <summary>
		/// Read-write BSTR, so the setter passes the managed string in as a BSTR.
		/// </summary>
		[DispId(1610743808)]
		string DssDownloadGUID
		{
			[DispId(1610743808)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610743808)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
namespace interop.SoltaRel
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("AF876286-E762-4174-9BA3-242E95C4FBF5")]
	public interface IOAManufacturerMediaDevice
	{
		[DispId(1610678272)]
		string RemoteDriveLetter
		{
			[DispId(1610678272)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
namespace interop.SoltaRel
{
	[ComImport]
	[Guid("85F999FE-5C37-4770-BE14-2BDC2B364D84")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOAMediaDevice
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		OAEnumDvrFile GetFileList([In] oaDeviceFolder DeviceFolder);

		[DispId(1610678274)]
		string DriveLetter
		{
			[DispId(1610678274)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610678275)]
		[IndexerName("FolderName")]
		string this[[In] oaDeviceFolder DeviceFolder]
		{
			[DispId(1610678275)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
namespace interop.SoltaRel
{
	[ComImport]
	[Guid("73ADD64C-9F40-4C22-A44C-4F6FE3D139E1")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOARmCapabilities2 : IOARmCapabilities
	{
		/// <summary>
		/// uSize is passed to the native side with the variable pVal refers to; because pVal is by
		/// reference, the native code gets that variable's address and can write to it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Basic_CustomButton_CustomizableButtons_List([In] uint uSize, [In][Out] ref oaButtonID pVal);

		/// <summary>The functions a custom button can take, filled in like the button list.</summary>
		void Basic_CustomButton_Functions_List([In] uint uSize, [In][Out] ref oaFunctionID pVal);

		/// <summary>
		/// These four getters carry no DispId, but in this IUnknown interface their declaration
		/// position still fixes the vtable slots they call.
		/// </summary>
		bool Basic_General_Mouse_Available { get; }
		oaButtonType Basic_General_ButtonType { get; }
		oaBeepSounds Basic_General_BeepSounds_Supported { get; }
		oaRmButtonMode Basic_General_ButtonMode_Supported { get; }

		[DispId(1610743810)]
		oaMicSettingProfileType Basic_MicSetting_ProfileType_Supported
		{
			[DispId(1610743810)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
namespace interop.SoltaRel
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("1E9D8CAD-60CB-45B3-8E7A-53A1374E2258")]
	public interface IOARmDevice2 : IOARmDevice
	{
		/// <summary>
		/// Takes an interface ID and returns a raw pointer rather than a wrapped object; by COM
		/// convention the returned pointer holds a reference the caller must release, for example
		/// with Marshal.Release after wrapping it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void QueryRmFunctionInterface([In] ref Guid riid, out IntPtr ppObject);

		[DispId(1610678273)]
		string UserID
		{
			[DispId(1610678273)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610678273)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Named ControlLED; device[color] reads or sets the LED mode for one color.
		/// </summary>
		[DispId(1610678279)]
		[IndexerName("ControlLED")]
		oaRmLEDMode this[[In] oaRmLEDColor color]
		{
			[DispId(1610678279)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1610678279)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
}
namespace interop.SoltaRel
{
	/// <summary>
	/// Pack = 1 removes padding, so priorityLevel directly follows the BSTR pointer: 9 bytes in a
	/// 64-bit process, 5 in a 32-bit one.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct OA_AUTHORPROFILE
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string id;

		public byte priorityLevel;
	}
	/// <summary>
	/// Nineteen one-byte fields with no padding make a 19-byte block; field order must match the
	/// native layout, since each byte sits at its declared offset.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct OA_DOWNLOAD_RENAME_ELEMENT
	{
		public byte ren_fileName;

		public byte ren_authorId;

		public byte ren_workTypeId;

		public byte ren_jobNumber;

		public byte ren_priority;

		public byte ren_priorityLevel;

		public byte ren_createdDate;

		public byte ren_completedDate;

		public byte ren_downloadedDate;

		public byte ren_optionItem1;

		public byte ren_optionItem2;

		public byte ren_optionItem3;

		public byte ren_optionItem4;

		public byte ren_optionItem5;

		public byte ren_optionItem6;

		public byte ren_optionItem7;

		public byte ren_optionItem8;

		public byte ren_optionItem9;

		public byte ren_optionItem10;
	}
	/// <summary>
	/// The BSTR pointer is followed directly by the 2-byte port, giving 10 bytes in a 64-bit
	/// process and 6 in a 32-bit one.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct OA_DOWNLOAD_WIRELESS_COMMUNICATION_SERVICE
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string hostName;

		public ushort port;
	}
}
