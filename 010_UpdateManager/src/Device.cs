/*
 * Wraps one connected device and, for DVR and RecMic devices, fetches a firmware-update COM
 * interface from it in the constructor. The device's kind, name, serial number and firmware
 * version are read from the wrapped device. Firmware updates and the update method both go through
 * the fetched interface. Devices of any other kind keep no interface, so only their plain
 * properties should be used.
 */
using System;
using System.Runtime.InteropServices;
using interop.SoltaRel;

namespace UpdateManager
{
	public class Device
	{
		public enum DeviceType
		{
			DVR = 0,
			RecMic = 1,
			Other = 2,
			DorvetroCamera = 3
		}
		public enum UpdateMethod
		{
			Command = 0,
			Copy = 1,
			// The command method: the firmware is uploaded to the device while it stays connected.
			Upload = Command
		}
		private OADevice	oaDevice_;
		/// <summary>
		/// Interface ID passed by reference to the device's query method to request the
		/// firmware-update interface.
		/// </summary>
		private static Guid IID_IOAFirmwareUpdate = new Guid(0xD178DB88, 0x730F, 0x493B, 0x8A, 0xC5, 0xBB, 0xD1, 0xB1, 0x17, 0xAA, 0x5F); // for IOAFirmwareUpdate
		private IOAFirmwareUpdate oaFirmwareUpdate;
		public DeviceType Type
		{
			get
			{
				switch(oaDevice_.DeviceType)
				{
					case oaDeviceType.OA_DEVICE_DVR: return DeviceType.DVR;
					case oaDeviceType.OA_DEVICE_RM: return DeviceType.RecMic;
					default: return DeviceType.Other;
				}
			}
		}
		public string DeviceName
		{
			get { return oaDevice_.DeviceName; }
		}
		public string SerialNumber
		{
			get { return oaDevice_.SerialNumber; }
		}
		public uint FirmwareVersion
		{
			get
			{
				// The packed version splits into a high and a low 16-bit half, then scales each.
				// For example, 0x00020003 gives hi 2 and lo 3, so the result is 2,003,000,000.
				uint hi = (oaDevice_.FirmwareVersion >> 16);
				uint lo = (oaDevice_.FirmwareVersion & 0xffff);
				return hi * 1000000000 + lo * 1000000;
			}
		}
		public UpdateMethod FirmwareUpdateMethod
		{
			get { return (UpdateMethod)oaFirmwareUpdate.FirmwareUpdateMethod; }
		}

		/// <summary> constructor </summary>
		public Device(OADevice oaDevice)
		{ 
			this.oaDevice_ = oaDevice;

			try
			{
				IntPtr ptr = IntPtr.Zero;
				// Each device kind exposes its own query method, so the device is cast to the
				// interface that matches its type.
				if (Type == DeviceType.DVR)
				{
					IOADvrDevice dvr = (IOADvrDevice)oaDevice;
					dvr.QueryDvrFunctionInterface(ref IID_IOAFirmwareUpdate, out ptr);
				}
				else if (Type == DeviceType.RecMic)
				{
					IOARmDevice2 rec = (IOARmDevice2)oaDevice;
					rec.QueryRmFunctionInterface(ref IID_IOAFirmwareUpdate, out ptr);
				}
				else
				{
					return;
				}
				// Turns the raw IUnknown pointer returned by the query into a managed interface
				// object.
				oaFirmwareUpdate = (IOAFirmwareUpdate)Marshal.GetObjectForIUnknown(ptr);
			}
			catch(Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e.ToString());
				// The exception is rethrown after logging, so the caller decides whether to skip
				// this device.
				throw;
			}
		}

		/// <summary> ファームの更新を行う </summary>
		public void FirmwareUpdate(string firmware_path, OAProgressEvent eventListener)
		{
			// The firmware file is prepared before the update starts, and progress is reported
			// through the listener.
			oaFirmwareUpdate.PrepareFirmware(firmware_path);
			oaFirmwareUpdate.StartUpdate(eventListener);
		}

		/// <summary> デバイスが接続されているかを調べます </summary>
		public bool IsConnected()
		{
			// Any nonzero state counts as connected.
			return (uint)oaDevice_.State != 0;
		}
	}
}
