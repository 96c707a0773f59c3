// Stand-in for RegistryUtils.RegistryMonitor, an outside library that raises an event when a
// registry key changes (on Windows it waits on RegNotifyChangeKeyValue, which Mono does not
// have). This one reads the key and its subkeys twice a second and raises RegChanged when a
// value differs from the last reading.
using System;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace RegistryUtils
{
    public class RegistryMonitor
    {
        private readonly RegistryKey root;
        private readonly string subKey;
        private Thread thread;
        private volatile bool stopping;

        public event EventHandler RegChanged;

        public RegistryMonitor(RegistryKey root, string subKey)
        {
            this.root = root;
            this.subKey = subKey;
        }

        public string GetRegistrySubName()
        {
            return subKey;
        }

        /// <summary>
        /// Starts watching; a second call while watching does nothing.
        /// </summary>
        public void Start()
        {
            lock (this)
            {
                if (thread != null)
                {
                    return;
                }
                stopping = false;
                // The first reading is taken here: a change made as soon as Start returns is seen.
                string first = Read();
                thread = new Thread(() => Watch(first)) { IsBackground = true, Name = "RegistryMonitor" };
                thread.Start();
            }
        }

        public void Stop()
        {
            lock (this)
            {
                stopping = true;
                thread = null;
            }
        }

        private void Watch(string last)
        {
            while (!stopping)
            {
                Thread.Sleep(500);
                string now = Read();
                if (now != last && !stopping)
                {
                    last = now;
                    EventHandler handler = RegChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        private string Read()
        {
            StringBuilder text = new StringBuilder();
            try
            {
                using (RegistryKey key = root.OpenSubKey(subKey))
                {
                    Read(key, text);
                }
            }
            catch (Exception)
            {
                // A key deleted while it is read: the next reading sees the change.
            }
            return text.ToString();
        }

        private static void Read(RegistryKey key, StringBuilder text)
        {
            if (key == null)
            {
                return;
            }
            foreach (string name in key.GetValueNames())
            {
                text.Append(key.Name).Append('\\').Append(name).Append('=').Append(key.GetValue(name)).Append('\n');
            }
            foreach (string name in key.GetSubKeyNames())
            {
                using (RegistryKey child = key.OpenSubKey(name))
                {
                    Read(child, text);
                }
            }
        }
    }
}
