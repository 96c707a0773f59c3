// Stand-in for CSCore (a .NET audio library of WASAPI capture and playback, codecs and streams,
// which no package served here holds): the wave format and source types 027's conference
// recorder uses. The formats and the stream conversions do the real work on the samples.
using System;

namespace CSCore
{
    /// <summary>
    /// This stub lists only PCM and IEEE float, whereas CSCore's AudioEncoding names many more wave
    /// format tags, such as ALaw, MuLaw and Extensible.
    /// </summary>
    public enum AudioEncoding : short
    {
        Pcm = 1,
        IeeeFloat = 3,
    }

    public class WaveFormat
    {
        public WaveFormat() : this(44100, 16, 2)
        {
        }

        /// <summary>
        /// In this stub, 32 bits per sample gives IEEE float and any other width gives PCM;
        /// CSCore's three-argument constructor gives PCM for every bit depth.
        /// </summary>
        public WaveFormat(int sampleRate, int bits, int channels) : this(sampleRate, bits, channels, bits == 32 ? AudioEncoding.IeeeFloat : AudioEncoding.Pcm)
        {
        }

        public WaveFormat(int sampleRate, int bits, int channels, AudioEncoding encoding)
        {
            this.SampleRate = sampleRate;
            this.BitsPerSample = bits;
            this.Channels = channels;
            this.WaveFormatTag = encoding;
        }

        public int SampleRate { get; private set; }

        public int BitsPerSample { get; private set; }

        public int Channels { get; private set; }

        public AudioEncoding WaveFormatTag { get; private set; }

        public int BytesPerSample
        {
            get { return this.BitsPerSample / 8; }
        }

        public int BlockAlign
        {
            get { return this.BytesPerSample * this.Channels; }
        }

        public int BytesPerSecond
        {
            get { return this.BlockAlign * this.SampleRate; }
        }

        public long BytesToMilliseconds(long bytes)
        {
            return bytes * 1000 / this.BytesPerSecond;
        }

        public long MillisecondsToBytes(double milliseconds)
        {
            long bytes = (long)(milliseconds * this.BytesPerSecond / 1000);
            return bytes - bytes % this.BlockAlign;
        }
    }

    public interface IAudioSource : IDisposable
    {
        bool CanSeek { get; }

        WaveFormat WaveFormat { get; }

        long Position { get; set; }

        long Length { get; }
    }

    public interface IReadableAudioSource<in T> : IAudioSource
    {
        int Read(T[] buffer, int offset, int count);
    }

    public interface IWaveSource : IReadableAudioSource<byte>
    {
    }

    public interface ISampleSource : IReadableAudioSource<float>
    {
    }

    public static class Extensions
    {
        /// <summary>The length of a source's audio (its Length in bytes or samples at its format).</summary>
        public static TimeSpan GetLength(this IAudioSource source)
        {
            if (source.Length <= 0)
            {
                return TimeSpan.Zero;
            }
            long bytes = source is ISampleSource ? source.Length * source.WaveFormat.BytesPerSample : source.Length;
            return TimeSpan.FromMilliseconds(source.WaveFormat.BytesToMilliseconds(bytes));
        }

        public static T[] CheckBuffer<T>(this T[] buffer, long size, bool exactSize = false)
        {
            if (buffer == null || buffer.Length < size || (exactSize && buffer.Length != size))
            {
                return new T[size];
            }
            return buffer;
        }

        public static ISampleSource ToSampleSource(this IWaveSource source)
        {
            return new Conversion.WaveToSampleSource(source);
        }

        public static IWaveSource ToWaveSource(this ISampleSource source, int bits)
        {
            return new Conversion.SampleToWaveSource(source, bits);
        }

        public static IWaveSource ToWaveSource(this ISampleSource source)
        {
            return source.ToWaveSource(32);
        }

        public static ISampleSource ChangeSampleRate(this ISampleSource source, int sampleRate)
        {
            return new Conversion.SampleRateSource(source, sampleRate);
        }

        public static IWaveSource ChangeSampleRate(this IWaveSource source, int sampleRate)
        {
            return source.ToSampleSource().ChangeSampleRate(sampleRate).ToWaveSource(source.WaveFormat.BitsPerSample);
        }

        public static ISampleSource ToMono(this ISampleSource source)
        {
            return new Conversion.ChannelSource(source, 1);
        }

        public static IWaveSource ToMono(this IWaveSource source)
        {
            return source.ToSampleSource().ToMono().ToWaveSource(source.WaveFormat.BitsPerSample);
        }

        public static ISampleSource ToStereo(this ISampleSource source)
        {
            return new Conversion.ChannelSource(source, 2);
        }

        public static IWaveSource ToStereo(this IWaveSource source)
        {
            return source.ToSampleSource().ToStereo().ToWaveSource(source.WaveFormat.BitsPerSample);
        }
    }
}
