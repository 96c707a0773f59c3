// Stand-in for the property bag of a device of DirectShow's system device enumerator (devenum.dll,
// which does not exist here): its FriendlyName and CLSID.
using System;
using DShowNet;

namespace DirectShow
{
    public class DevicePropertyBag : IPropertyBag
    {
        private readonly string friendlyName;
        private readonly Guid clsid;

        internal DevicePropertyBag(string friendlyName, Guid clsid)
        {
            this.friendlyName = friendlyName;
            this.clsid = clsid;
        }

        public void RemoteRead(string pszPropName, out object pVar, IErrorLog pErrorLog, uint varType, object pUnkObj)
        {
            switch (pszPropName)
            {
                case "FriendlyName":
                    pVar = friendlyName;
                    break;
                case "CLSID":
                    pVar = clsid.ToString("B");
                    break;
                default:
                    pVar = null;
                    break;
            }
        }
    }
}
