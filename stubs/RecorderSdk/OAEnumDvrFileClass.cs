// Stand-in for the recorder SDK (a COM server that can't be had here): the dictation files of one
// folder of a recorder (the files of its folder, by name, that have a dictation's extension), handed
// out one by one by Next.
using System;
using System.Collections.Generic;
using System.IO;

namespace interop.SoltaRel
{
    internal class OAEnumDvrFileClass : OAEnumDvrFile
    {
        private static readonly string[] DictationExtensions = { ".dss", ".ds2", ".wav", ".mp3", ".wma" };

        private readonly List<string> files = new List<string>();
        private readonly oaDeviceFolder deviceFolder;
        private int next;

        internal OAEnumDvrFileClass(string folder, oaDeviceFolder deviceFolder)
        {
            this.deviceFolder = deviceFolder;
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    if (Array.IndexOf(DictationExtensions, Path.GetExtension(file).ToLowerInvariant()) >= 0)
                    {
                        this.files.Add(file);
                    }
                }
                this.files.Sort(StringComparer.OrdinalIgnoreCase);
            }
        }

        public uint Count
        {
            get { return (uint)this.files.Count; }
        }

        public OADeviceFile Next()
        {
            return new OADeviceFileClass(this.files[this.next++], this.deviceFolder);
        }
    }
}
