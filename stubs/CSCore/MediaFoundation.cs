// Stand-in for CSCore's Media Foundation encoder lookup (Windows' media framework, not here): no
// encoder is installed, so none offers a media type for any subtype (WMA included).
using System;

namespace CSCore.MediaFoundation
{
    public class MFMediaType
    {
        public int SampleRate { get; set; }

        public int Channels { get; set; }
    }

    public static class MediaFoundationEncoder
    {
        public static MFMediaType[] GetEncoderMediaTypes(Guid audioSubType)
        {
            return new MFMediaType[0];
        }
    }
}

namespace CSCore
{
    public static class AudioSubTypes
    {
        public static readonly Guid WindowsMediaAudio = new Guid("00000161-0000-0010-8000-00aa00389b71");
    }
}
