// Stand-in for the creation of DirectShow's COM classes by CLSID (quartz.dll, the vendor speed and
// tone filters and the terminal-session audio sink: Windows' media streaming framework, which
// does not exist here). It makes the stand-in object of each class the transcription window's
// players create; any other CLSID is not registered. Release lets go of an object as
// Marshal.ReleaseComObject does.
using System;
using System.Runtime.InteropServices;

namespace DirectShow
{
    public static class DirectShowClasses
    {
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        /// <summary>CLSID_DSoundRender, the renderer of a DirectSound device.</summary>
        internal static readonly Guid DirectSoundRenderer = new Guid("79376820-07D0-11CF-A24D-0020AFD79767");

        /// <summary>CLSID_AudioRender, the renderer of a wave out device.</summary>
        internal static readonly Guid WaveOutRenderer = new Guid("E30629D1-27E5-11CE-875D-00608CB78066");

        /// <summary>
        /// A new object of the class, as CoCreateInstance makes it.
        /// </summary>
        public static object CreateInstance(Guid clsid)
        {
            switch (clsid.ToString().ToUpperInvariant())
            {
                case "E436EBB3-524F-11CE-9F53-0020AF0BA770": return new FilterGraph();
                case "E436EBB5-524F-11CE-9F53-0020AF0BA770": return new AsyncReader(null);
                case "D51BD5A1-7548-11CF-A520-0080C77EF58A": return new TransformFilter(clsid, "Wave Parser");
                case "6A08CF80-0E18-11CF-A24D-0020AFD79767": return new TransformFilter(clsid, "ACM Wrapper");
                case "86464663-739A-48CE-94E7-BE316BB1935B": return new SpeedController();
                case "C350468B-C68A-4019-923D-E0C23D63C485": return new ToneController();
                case "D14BA130-8EAC-4A53-8C10-9193105C0585": return new TSSink();
                case "E436EBB1-524F-11CE-9F53-0020AF0BA770": return new SystemClock();
                case "62BE5D10-60EB-11D0-BD3B-00A0C911CE86": return new SystemDeviceEnum();
                case "79376820-07D0-11CF-A24D-0020AFD79767":
                case "E30629D1-27E5-11CE-875D-00608CB78066": return new AudioRenderer(clsid, null);
            }
            throw new COMException("Class not registered", REGDB_E_CLASSNOTREG);
        }

        /// <summary>
        /// Releases an object as Marshal.ReleaseComObject does; an object of the stand-in holds
        /// nothing to release (ReleaseComObject refuses objects that are not COM).
        /// </summary>
        public static int Release(object o)
        {
            return Marshal.IsComObject(o) ? Marshal.ReleaseComObject(o) : 0;
        }
    }
}
