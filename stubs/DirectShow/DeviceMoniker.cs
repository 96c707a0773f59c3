// Stand-in for the moniker of a device of DirectShow's system device enumerator (devenum.dll,
// which does not exist here): bound to storage it gives the device's property bag (FriendlyName,
// CLSID), bound to an object the device's renderer filter.
using System;
using DShowNet;
using IBindCtx = System.Runtime.InteropServices.ComTypes.IBindCtx;

namespace DirectShow
{
    public class DeviceMoniker : IMoniker
    {
        private readonly string friendlyName;
        private readonly Guid clsid;

        internal DeviceMoniker(string friendlyName, Guid clsid)
        {
            this.friendlyName = friendlyName;
            this.clsid = clsid;
        }

        public void RemoteBindToObject(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riidResult, out object ppvResult)
        {
            ppvResult = new AudioRenderer(clsid, friendlyName);
        }

        public void RemoteBindToStorage(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riid, out object ppvObj)
        {
            ppvObj = new DevicePropertyBag(friendlyName, clsid);
        }
    }
}
