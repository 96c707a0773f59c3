using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DShowNet;
using DSS.GUIControlLib;

namespace BririRa
{
	#region AudioOutputDevice
	/// <summary>
	/// Summary description for AudioOutputDevice.
	/// </summary>
	public class AudioOutputDevice
	{
        /// <summary>
        /// Holds one enumerated output device together with its bound filter, which this object
        /// releases on Dispose.
        /// </summary>
        private string _strName;
        private Guid _filterGuid;
        private IBaseFilter _fltInputDevice;
        private AudioDeviceType _eType;
		#region Constructor
		public AudioOutputDevice(AudioDeviceType eType, string strName, string strGuid, IBaseFilter devFilter)
		{
			_strName = strName;
			_filterGuid = new Guid(strGuid);
			_fltInputDevice = devFilter; 
			_eType = eType;
		}
		/// <summary>
		/// The finalizer releases the filter as well, so an explicit Dispose followed by
		/// finalization releases it twice.
		/// </summary>
		~AudioOutputDevice()
		{
			Dispose();
		}
		#endregion
		#region Dispose()
		public void Dispose()
		{
			// Throws if the filter is null, since ReleaseComObject does not accept null.
			DirectShow.DirectShowClasses.Release(_fltInputDevice);
		}
		#endregion
		#region properties
		public string Name
		{
			get { return _strName; }
		}
		public IBaseFilter DeviceFilter
		{
			get { return _fltInputDevice; }
		}
		public Guid FilterGuid
		{
			get { return _filterGuid; }
		}
		public AudioDeviceType Type
		{
			get { return _eType; }
		}
		#endregion
	}
	#endregion
	#region AudioOutputDeviceEnumerator
	/// <summary>
	/// Enumerates Audio Output Devices on the machine.
	/// </summary>
	internal class AudioOutputDeviceEnumerator
	{
		#region IIDs
		/// <summary>
		/// CLSID of the system device enumerator.
		/// </summary>
		private Guid CLSID_SystemDeviceEnum = new Guid(0x62BE5D10,0x60EB,0x11d0,0xBD,0x3B,0x00,0xA0,0xC9,0x11,0xCE,0x86);
		/// <summary>
		/// Category passed to CreateClassEnumerator so that only audio output devices are listed.
		/// </summary>
		private Guid CLSID_AudioOutputDeviceCategory = new Guid(0xe0f158e1u, 0xcb04, 0x11d0, 0xbd, 0x4e, 0x00, 0xa0, 0xc9, 0x11, 0xce, 0x86);
		private Guid IID_IPropBag = typeof(IPropertyBag).GUID;
		#endregion
		/// <summary>
		/// Constructor
		/// </summary>
		public AudioOutputDeviceEnumerator()
		{
		}
		#region Enumerate
		/// <summary>
		/// Returns every output device that binds as a base filter; if anything fails, the devices
		/// found so far are returned.
		/// </summary>
		public List<AudioOutputDevice> Enumerate()
		{
			ICreateDevEnum oSystemDevices = null;
			IEnumMoniker oMonikerEnumerator = null;
			IMoniker oMoniker;
			object oPropertyBagMarshaler;
			object oFriendlyNameMarshaler;
			object oCLSIDMarshaler;
			object oFilterMarshaler;
			IPropertyBag oPropertyBag;
			//
			Guid IID_IBaseFilter			= new Guid("56a86895-0ad4-11ce-b03a-0020af0ba770");
			//
			List<AudioOutputDevice> oOutputDeviceList = new List<AudioOutputDevice>();
			//
			try 
			{
				// creates ICreateDevEnum from CLSID
				oSystemDevices = (ICreateDevEnum) DirectShow.DirectShowClasses.CreateInstance(CLSID_SystemDeviceEnum);
				// get Audio Output device enumerator
				oSystemDevices.CreateClassEnumerator(ref CLSID_AudioOutputDeviceCategory, out oMonikerEnumerator, 0);
				// enumerate devices
				uint pulFetched = 1;
				// Each pass takes one moniker, and a fetch count of 0 ends the loop.
				while(true)
				{
					// get Next Moniker
					oMonikerEnumerator.RemoteNext(1, out oMoniker, out pulFetched);
					// stop enumerating if no more moniker available
					if(pulFetched==0) break;
					// bind to object
					oMoniker.RemoteBindToStorage(null,null,ref IID_IPropBag, out oPropertyBagMarshaler);
					// get filter property bag
					oPropertyBag = (IPropertyBag) oPropertyBagMarshaler;
					// get filter friendly name
					oPropertyBag.RemoteRead("FriendlyName", out oFriendlyNameMarshaler, null, 0, null);
					// get filter GUID
					oPropertyBag.RemoteRead("CLSID", out oCLSIDMarshaler, null, 0, null);
					// Name and CLSID are logged before binding, so devices that are skipped later
					// still appear in the log.
					VRLog.Output(VRLog.LogType.Info, "AudioOutputDeviceEnumerator", "Enumerate", "FriendlyName = " + (oFriendlyNameMarshaler != null ? oFriendlyNameMarshaler.ToString() : null));
					VRLog.Output(VRLog.LogType.Info, "AudioOutputDeviceEnumerator", "Enumerate", "CLSID = " + (oCLSIDMarshaler != null ? oCLSIDMarshaler.ToString() : null));
					// A device that cannot be bound, cast or built is logged and skipped, and
					// enumeration goes on.
					try
					{
						// Instantiate audio output device as a BaseFilter
						oMoniker.RemoteBindToObject(null,null, ref IID_IBaseFilter, out oFilterMarshaler);
						// A null name or CLSID also throws here, and an invalid CLSID string fails
						// in the Guid constructor; both are handled by the catch below.
						IBaseFilter oOutputDeviceFilter = (IBaseFilter) oFilterMarshaler;
						// add it to the AudioOutputDevice list
						oOutputDeviceList.Add(new AudioOutputDevice(AudioDeviceType.Input, oFriendlyNameMarshaler.ToString(), oCLSIDMarshaler.ToString(), oOutputDeviceFilter));
						//
					}
						// if fails to instantiate audio output device such as a mixer device which can not be used as a base filter
						// ignore it and continue
					catch (Exception ex)
					{
						VRLog.Output(VRLog.LogType.Info, "AudioOutputDeviceEnumerator", "Enumerate", "", ex);
					}
					// release object
					DirectShow.DirectShowClasses.Release(oPropertyBag);
					// Releases the property bag and moniker on each pass; if an earlier call
					// throws, they are not released.
					DirectShow.DirectShowClasses.Release(oMoniker);
				}
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Info, "AudioOutputDeviceEnumerator", "Enumerate", "", ex);
			}
			// release the enumerator
			if (oMonikerEnumerator != null) DirectShow.DirectShowClasses.Release(oMonikerEnumerator);
			// release the system devices
			if (oSystemDevices != null) DirectShow.DirectShowClasses.Release(oSystemDevices);
			//
			GC.Collect();
			// Forces collection and finalizers to run so that COM references dropped during
			// enumeration are freed now.
			GC.WaitForPendingFinalizers();
			//
			return oOutputDeviceList;
		}
		#endregion
	}
	#endregion
}
