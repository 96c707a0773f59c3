// Stand-in for CSCore (an audio library no package served here holds): the conversions between
// wave bytes and float samples, of the channel count and of the sample rate (linear
// interpolation), as streams: each reads from its source what it needs and keeps what is left of a
// frame for the next read, so live sources that return only what they hold can be read through it.
using System;
using System.Collections.Generic;

namespace CSCore.Conversion
{
    /// <summary>A source of float samples made from another source.</summary>
    internal abstract class SampleStage : ISampleSource
    {
        protected readonly ISampleSource Source;
        private float[] input = new float[0];
        private readonly List<float> pending = new List<float>();

        protected SampleStage(ISampleSource source, WaveFormat format)
        {
            this.Source = source;
            this.WaveFormat = format;
        }

        public WaveFormat WaveFormat { get; private set; }

        public bool CanSeek
        {
            get { return false; }
        }

        public long Position
        {
            get { return 0; }
            set { throw new NotSupportedException(); }
        }

        public virtual long Length
        {
            get { return 0; }
        }

        /// <summary>Reads up to the samples (whole frames) it needs from the source, adds the converted frames to the output and returns how many samples of the input it used.</summary>
        protected abstract int Convert(List<float> input, List<float> output);

        /// <summary>How many input samples are needed for a number of output samples.</summary>
        protected abstract int InputFor(int outputSamples);

        private readonly List<float> converted = new List<float>();

        public int Read(float[] buffer, int offset, int count)
        {
            count -= count % this.WaveFormat.Channels;
            while (this.converted.Count < count)
            {
                int want = Math.Max(this.InputFor(count - this.converted.Count) - this.pending.Count, this.Source.WaveFormat.Channels);
                this.input = this.input.CheckBuffer(want);
                int read = this.Source.Read(this.input, 0, want);
                for (int i = 0; i < read; i++)
                {
                    this.pending.Add(this.input[i]);
                }
                int used = this.Convert(this.pending, this.converted);
                this.pending.RemoveRange(0, used);
                if (read <= 0)
                {
                    break;
                }
            }
            int n = Math.Min(count, this.converted.Count);
            this.converted.CopyTo(0, buffer, offset, n);
            this.converted.RemoveRange(0, n);
            return n;
        }

        public void Dispose()
        {
            this.Source.Dispose();
        }
    }

    /// <summary>Another channel count: mono to more channels repeats the sample, more to mono takes their mean.</summary>
    internal sealed class ChannelSource : SampleStage
    {
        private readonly int from;
        private readonly int to;

        internal ChannelSource(ISampleSource source, int channels)
            : base(source, new WaveFormat(source.WaveFormat.SampleRate, 32, channels, AudioEncoding.IeeeFloat))
        {
            this.from = source.WaveFormat.Channels;
            this.to = channels;
        }

        protected override int InputFor(int outputSamples)
        {
            return (outputSamples / this.to) * this.from;
        }

        protected override int Convert(List<float> input, List<float> output)
        {
            int frames = input.Count / this.from;
            for (int f = 0; f < frames; f++)
            {
                float mean = 0;
                for (int c = 0; c < this.from; c++)
                {
                    mean += input[f * this.from + c];
                }
                mean /= this.from;
                for (int c = 0; c < this.to; c++)
                {
                    output.Add(this.from == this.to ? input[f * this.from + c] : this.from == 1 || this.to == 1 ? mean : input[f * this.from + Math.Min(c, this.from - 1)]);
                }
            }
            return frames * this.from;
        }
    }

    /// <summary>Another sample rate, each output frame interpolated between the two input frames around it.</summary>
    internal sealed class SampleRateSource : SampleStage
    {
        private readonly int channels;
        private readonly double step;
        private double position;

        internal SampleRateSource(ISampleSource source, int sampleRate)
            : base(source, new WaveFormat(sampleRate, 32, source.WaveFormat.Channels, AudioEncoding.IeeeFloat))
        {
            this.channels = source.WaveFormat.Channels;
            this.step = (double)source.WaveFormat.SampleRate / sampleRate;
        }

        protected override int InputFor(int outputSamples)
        {
            return ((int)Math.Ceiling(outputSamples / this.channels * this.step) + 1) * this.channels;
        }

        protected override int Convert(List<float> input, List<float> output)
        {
            int frames = input.Count / this.channels;
            while (this.position + 1 < frames)
            {
                int i = (int)this.position;
                float t = (float)(this.position - i);
                for (int c = 0; c < this.channels; c++)
                {
                    output.Add(input[i * this.channels + c] * (1 - t) + input[(i + 1) * this.channels + c] * t);
                }
                this.position += this.step;
            }
            int used = Math.Min((int)this.position, frames);
            this.position -= used;
            return used * this.channels;
        }
    }

    /// <summary>The samples of PCM (8, 16, 24, 32 bit) or IEEE float wave bytes.</summary>
    internal sealed class WaveToSampleSource : ISampleSource
    {
        private readonly IWaveSource source;
        private byte[] bytes = new byte[0];
        private readonly List<byte> pending = new List<byte>();

        /// <summary>
        /// A null source fails here with a NullReferenceException, and every format is accepted: a
        /// float tag is read as 4-byte floats and any other tag as integer PCM of BytesPerSample
        /// bytes. CSCore throws ArgumentNullException for a null source and NotSupportedException
        /// for a format it has no decoder for.
        /// </summary>
        internal WaveToSampleSource(IWaveSource source)
        {
            this.source = source;
            WaveFormat format = source.WaveFormat;
            this.WaveFormat = new WaveFormat(format.SampleRate, 32, format.Channels, AudioEncoding.IeeeFloat);
        }

        public WaveFormat WaveFormat { get; private set; }

        public bool CanSeek
        {
            get { return this.source.CanSeek; }
        }

        public long Position
        {
            get { return this.source.Position / this.source.WaveFormat.BytesPerSample; }
            set { this.source.Position = value * this.source.WaveFormat.BytesPerSample; this.pending.Clear(); }
        }

        public long Length
        {
            get { return this.source.Length / this.source.WaveFormat.BytesPerSample; }
        }

        public int Read(float[] buffer, int offset, int count)
        {
            WaveFormat format = this.source.WaveFormat;
            int size = format.BytesPerSample;
            int want = count * size - this.pending.Count;
            if (want > 0)
            {
                this.bytes = this.bytes.CheckBuffer(want);
                int read = this.source.Read(this.bytes, 0, want);
                for (int i = 0; i < read; i++)
                {
                    this.pending.Add(this.bytes[i]);
                }
            }
            int samples = Math.Min(count, this.pending.Count / size);
            for (int s = 0; s < samples; s++)
            {
                int p = s * size;
                float value;
                if (format.WaveFormatTag == AudioEncoding.IeeeFloat)
                {
                    value = BitConverter.ToSingle(new[] { this.pending[p], this.pending[p + 1], this.pending[p + 2], this.pending[p + 3] }, 0);
                }
                else if (size == 1)
                {
                    value = (this.pending[p] - 128) / 128f;
                }
                else
                {
                    int v = (sbyte)this.pending[p + size - 1];
                    for (int b = size - 2; b >= 0; b--)
                    {
                        v = (v << 8) | this.pending[p + b];
                    }
                    value = v / (float)(1L << (8 * size - 1));
                }
                buffer[offset + s] = value;
            }
            this.pending.RemoveRange(0, samples * size);
            return samples;
        }

        public void Dispose()
        {
            this.source.Dispose();
        }
    }

    /// <summary>Wave bytes of float samples: PCM of 8, 16 or 24 bits, or IEEE float of 32.</summary>
    internal sealed class SampleToWaveSource : IWaveSource
    {
        private readonly ISampleSource source;
        private float[] samples = new float[0];

        internal SampleToWaveSource(ISampleSource source, int bits)
        {
            this.source = source;
            this.WaveFormat = new WaveFormat(source.WaveFormat.SampleRate, bits, source.WaveFormat.Channels);
        }

        public WaveFormat WaveFormat { get; private set; }

        public bool CanSeek
        {
            get { return this.source.CanSeek; }
        }

        public long Position
        {
            get { return this.source.Position * this.WaveFormat.BytesPerSample; }
            set { this.source.Position = value / this.WaveFormat.BytesPerSample; }
        }

        public long Length
        {
            get { return this.source.Length * this.WaveFormat.BytesPerSample; }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            int size = this.WaveFormat.BytesPerSample;
            int want = count / size;
            this.samples = this.samples.CheckBuffer(want);
            int read = this.source.Read(this.samples, 0, want);
            for (int s = 0; s < read; s++)
            {
                int p = offset + s * size;
                float value = this.samples[s];
                if (this.WaveFormat.WaveFormatTag == AudioEncoding.IeeeFloat)
                {
                    Array.Copy(BitConverter.GetBytes(value), 0, buffer, p, 4);
                    continue;
                }
                value = Math.Max(-1f, Math.Min(1f, value));
                if (size == 1)
                {
                    buffer[p] = (byte)(value * 127 + 128);
                    continue;
                }
                int v = (int)(value * ((1L << (8 * size - 1)) - 1));
                for (int b = 0; b < size; b++)
                {
                    buffer[p + b] = (byte)(v >> (8 * b));
                }
            }
            return read * size;
        }

        public void Dispose()
        {
            this.source.Dispose();
        }
    }
}
