// Stand-in for a DirectShow audio renderer (quartz.dll's DirectSound and wave out renderers, which
// do not exist here): the device the graph plays to. Nothing is heard; the graph's clock moves.
using System;

namespace DirectShow
{
    public class AudioRenderer : BaseFilter
    {
        internal AudioRenderer(Guid clsid, string deviceName)
            : base(clsid, deviceName ?? "Default DirectSound Device", true, false)
        {
        }
    }
}
