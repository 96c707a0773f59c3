// Stand-in for the recorder SDK (a COM server that can't be had here): a dictation file on a
// recorder. What the recorder keeps of it beside the audio lies in the file <name>.xml next to it:
// its DSS dictation status, its download GUID (what the WCS download tags it with) and its length
// in seconds (AudioDuration). Values not kept there are the recorder's defaults: status unknown,
// no GUID, no length. What its DSS header holds is read as for a file on the PC (OAFileClass).
using System;
using System.IO;
using System.Xml.Linq;

namespace interop.SoltaRel
{
    internal class OADeviceFileClass : OAFileClass, OADeviceFile, IOAManufacturerFile2
    {
        private static readonly object infoLock = new object();

        internal OADeviceFileClass(string path, oaDeviceFolder deviceFolder)
            : base(path)
        {
            this.DeviceFolder = deviceFolder;
        }

        public oaDeviceFolder DeviceFolder { get; private set; }

        private string InfoPath
        {
            get { return this.FilePath + ".xml"; }
        }

        public override uint AudioDuration
        {
            get
            {
                string kept = this.Read("AudioDuration");
                return kept != null ? uint.Parse(kept) : 0;
            }
        }

        public override oaDssDictationStatus DssDictationStatus
        {
            get
            {
                string kept = this.Read("DssDictationStatus");
                return kept != null ? (oaDssDictationStatus)Enum.Parse(typeof(oaDssDictationStatus), kept) : oaDssDictationStatus.OA_DSS_DICTATION_STATUS_UNKNOWN;
            }
            set
            {
                this.Write("DssDictationStatus", value.ToString());
            }
        }

        public string DssDownloadGUID
        {
            get { return this.Read("DssDownloadGUID") ?? string.Empty; }
            set { this.Write("DssDownloadGUID", value); }
        }

        private string Read(string name)
        {
            lock (infoLock)
            {
                if (!File.Exists(this.InfoPath))
                {
                    return null;
                }
                return (string)XDocument.Load(this.InfoPath).Root.Element(name);
            }
        }

        private void Write(string name, string value)
        {
            lock (infoLock)
            {
                XDocument info = File.Exists(this.InfoPath) ? XDocument.Load(this.InfoPath) : new XDocument(new XElement("DictationFile"));
                info.Root.SetElementValue(name, value);
                info.Save(this.InfoPath);
            }
        }
    }
}
