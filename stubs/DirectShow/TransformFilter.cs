// Stand-in for a DirectShow filter that passes the audio on (quartz.dll's WAV parser and ACM
// wrapper, which do not exist here): an input and an output pin.
using System;

namespace DirectShow
{
    public class TransformFilter : BaseFilter
    {
        internal TransformFilter(Guid clsid, string name)
            : base(clsid, name, true, true)
        {
        }
    }
}
