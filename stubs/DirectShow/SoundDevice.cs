// Stand-in for a playback device of the terminal-session audio sink (a DirectShow renderer of the
// product's installer, which does not exist here): its id and name, written to the caller's memory.
using System;
using System.Runtime.InteropServices;
using BririRa;

namespace DirectShow
{
    public class SoundDevice : IDsSoundDevice
    {
        private readonly int id;
        private readonly string name;

        internal SoundDevice(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public void getID(IntPtr pId)
        {
            Marshal.WriteInt32(pId, id);
        }

        /// <summary>The name, as a string of the platform's characters, into a 1024-byte buffer.</summary>
        public void getDeviceName(IntPtr pDeviceName)
        {
            IntPtr nameBuffer = Marshal.StringToHGlobalAuto(name);
            try
            {
                int length = Math.Min((name.Length + 1) * Marshal.SystemDefaultCharSize, 1024);
                byte[] bytes = new byte[length];
                Marshal.Copy(nameBuffer, bytes, 0, length);
                Marshal.Copy(bytes, 0, pDeviceName, length);
            }
            finally
            {
                Marshal.FreeHGlobal(nameBuffer);
            }
        }
    }
}
