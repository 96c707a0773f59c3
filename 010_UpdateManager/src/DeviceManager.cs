using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using interop.SoltaRel;

namespace UpdateManager
{
	/// <summary> OlyAudCOM からデバイスを取得します </summary>
	internal class DeviceManager
	{
		private IOADeviceManager deviceManager_;
		public List<Device> Devices = new List<Device>();

		public DeviceManager()
		{
			deviceManager_ = new OADeviceManager();
			deviceManager_.Initialize(oaDeviceType.OA_DEVICE_UNKNOWN);
			ReloadDevices();
		}

		/// <summary> ファームウェアをアップデートできるデバイスが列挙されます </summary>
		/// <param name="deviceName">デバイス名</param>
		/// <param name="serialNumber">シリアル番号</param>
		/// <returns>更新可能なデバイス。見つからないときは null</returns>
		public Device SearchDevice(string deviceName, string serialNumber)
		{
			Device device = null;
			// The list is re-enumerated on every search, so earlier Device objects can go stale. A
			// match needs both the name and the serial to be equal. Otherwise the result is null.
			this.ReloadDevices();

			foreach (Device d in this.Devices)
			{
				if (d.DeviceName == deviceName && d.SerialNumber == serialNumber)
				{
					device = d;
					break;
				}
			}
			return device;
		}

		/// <summary> デバイスの状態を最新にします </summary>
		private void ReloadDevices()
		{
			// Devices of type Other are dropped here, so the list holds only DVR and RecMic
			// devices.
			Devices.Clear();
			// DeviceCount is read again on each pass, so a change in count during enumeration
			// changes how far the loop goes.
			for (uint i = 0; i < deviceManager_.DeviceCount; ++i)
			{
				Device d;
				try
				{
					d = new Device(deviceManager_.GetDeviceByIndex(i));
				}
				catch (Exception)
				{
					// A device whose firmware-update interface cannot be had is left out.
					continue;
				}
				if (d.Type != Device.DeviceType.Other)
				{
					Devices.Add(d);
				}
			}
		}
	}
}
