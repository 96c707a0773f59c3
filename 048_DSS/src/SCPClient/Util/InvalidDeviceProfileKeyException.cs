using System;

namespace SCPClient.Util
{
    /// <summary>
    /// A device profile entry whose value has no meaning for its key (LookupMetavalue): the key and
    /// the value refused.
    /// </summary>
    public class InvalidDeviceProfileKeyException : Exception
    {
        public string Key { get; private set; }
        public string BadValue { get; private set; }

        public InvalidDeviceProfileKeyException(string key, string badValue)
            : base(string.Format("Invalid value '{0}' for device profile key '{1}'", badValue, key))
        {
            this.Key = key;
            this.BadValue = badValue;
        }
    }
}
