// Stand-in for the recorder SDK's device manager (a COM server for the recorders connected over USB,
// which can't be had here). The connected recorders are the subfolders, holding a device.xml (see
// RecorderFile), of the folder that the environment variable RECORDERS_FOLDER names; none when it
// is unset. Each recorder keeps its handle while the manager runs (numbered as they are first
// seen). A watcher on the folder raises OnDeviceNotify: connect when a recorder folder appears,
// disconnect when it goes away. Initialize takes the device types to list (OA_DEVICE_UNKNOWN: every
// type). A virtual device (a model's factory settings) is a recorder of that model (named as its
// model value ends, DS9500 as DS-9500) whose device file in the temp folder is a copy of
// Virtual/<model>/device.xml of the recorders folder; without one it holds no settings and
// supports none of them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace interop.SoltaRel
{
    public class OADeviceManagerClass : OADeviceManager
    {
        private const int E_NO_DEVICE = unchecked((int)0x80042101);

        private readonly object devicesLock = new object();
        private readonly Dictionary<string, uint> handles = new Dictionary<string, uint>(StringComparer.Ordinal);
        private readonly SortedDictionary<uint, OADeviceClass> connected = new SortedDictionary<uint, OADeviceClass>();
        private oaDeviceType deviceTypes;
        private string folder;
        private FileSystemWatcher watcher;

        public event IOADeviceEvent_OnDeviceNotifyEventHandler OnDeviceNotify;

        public void Initialize(oaDeviceType deviceType)
        {
            this.deviceTypes = deviceType;
            this.folder = Environment.GetEnvironmentVariable("RECORDERS_FOLDER");
            if (string.IsNullOrEmpty(this.folder) || !Directory.Exists(this.folder))
            {
                return;
            }
            this.Scan(false);
            this.watcher = new FileSystemWatcher(this.folder) { IncludeSubdirectories = true };
            FileSystemEventHandler changed = (sender, e) => this.Scan(true);
            this.watcher.Created += changed;
            this.watcher.Deleted += changed;
            this.watcher.Changed += changed;
            this.watcher.Renamed += (sender, e) => this.Scan(true);
            this.watcher.EnableRaisingEvents = true;
        }

        public void Terminate()
        {
            if (this.watcher != null)
            {
                this.watcher.Dispose();
                this.watcher = null;
            }
            lock (this.devicesLock)
            {
                this.connected.Clear();
            }
        }

        public uint DeviceCount
        {
            get
            {
                lock (this.devicesLock)
                {
                    return (uint)this.connected.Count;
                }
            }
        }

        public OADevice GetDeviceByIndex(uint index)
        {
            lock (this.devicesLock)
            {
                return this.connected.Values.ElementAt((int)index);
            }
        }

        public OADevice GetDevice(uint hDevice)
        {
            lock (this.devicesLock)
            {
                OADeviceClass device;
                if (!this.connected.TryGetValue(hDevice, out device))
                {
                    throw new COMException("No device with handle " + hDevice, E_NO_DEVICE);
                }
                return device;
            }
        }

        public OADevice GetVirtualDevice(oaDeviceModel deviceModel)
        {
            string[] parts = deviceModel.ToString().Split('_');
            string model = Regex.Replace(parts[parts.Length - 1], "^([A-Z]+)", "$1-");
            string virtualFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "VirtualRecorders", model)).FullName;
            string factory = this.folder == null ? null : Path.Combine(this.folder, "Virtual", model, "device.xml");
            XDocument settings = factory != null && File.Exists(factory) ? XDocument.Load(factory) : new XDocument(new XElement("Recorder",
                new XElement(RecorderFile.DeviceSection, new XElement("DeviceType", "OA_DEVICE_" + parts[3]), new XElement("DeviceName", model))));
            settings.Save(Path.Combine(virtualFolder, "device.xml"));
            return new OADeviceClass(this, 0, new RecorderFile(virtualFolder));
        }

        /// <summary>
        /// Lists the recorder folders again, and with notify raises a disconnect for each recorder
        /// gone and a connect for each new one.
        /// </summary>
        private void Scan(bool notify)
        {
            var gone = new List<uint>();
            var come = new List<uint>();
            lock (this.devicesLock)
            {
                if (this.folder == null)
                {
                    return;
                }
                var present = new HashSet<uint>();
                foreach (string recorder in Directory.GetDirectories(this.folder).OrderBy(f => f, StringComparer.Ordinal))
                {
                    RecorderFile file = new RecorderFile(recorder);
                    if (!File.Exists(file.Path))
                    {
                        continue;
                    }
                    uint handle = this.HandleOf(recorder);
                    if (!this.connected.ContainsKey(handle))
                    {
                        OADeviceClass device = new OADeviceClass(this, handle, file);
                        try
                        {
                            if (this.deviceTypes != oaDeviceType.OA_DEVICE_UNKNOWN && (device.DeviceType & this.deviceTypes) == 0)
                            {
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            // A device file still being written: the recorder connects at the next change.
                            continue;
                        }
                        this.connected.Add(handle, device);
                        come.Add(handle);
                    }
                    present.Add(handle);
                }
                foreach (uint handle in this.connected.Keys.Where(h => !present.Contains(h)).ToList())
                {
                    this.connected.Remove(handle);
                    gone.Add(handle);
                }
            }
            if (notify)
            {
                gone.ForEach(h => this.Notify(oaDeviceEvent.OA_EVENT_DEVICE_DISCONNECT, h));
                come.ForEach(h => this.Notify(oaDeviceEvent.OA_EVENT_DEVICE_CONNECT, h));
            }
        }

        private uint HandleOf(string recorder)
        {
            uint handle;
            if (!this.handles.TryGetValue(recorder, out handle))
            {
                handle = (uint)this.handles.Count + 1;
                this.handles.Add(recorder, handle);
            }
            return handle;
        }

        /// <summary>A recorder that changed its USB mode leaves and comes back with the same handle.</summary>
        internal void Reconnect(OADeviceClass device)
        {
            lock (this.devicesLock)
            {
                if (!this.connected.ContainsKey(device.Handle))
                {
                    return;
                }
            }
            this.Notify(oaDeviceEvent.OA_EVENT_DEVICE_DISCONNECT, device.Handle);
            this.Notify(oaDeviceEvent.OA_EVENT_DEVICE_CONNECT, device.Handle);
        }

        private void Notify(oaDeviceEvent deviceEvent, uint handle)
        {
            IOADeviceEvent_OnDeviceNotifyEventHandler handler = this.OnDeviceNotify;
            if (handler != null)
            {
                handler(deviceEvent, handle);
            }
        }
    }
}
