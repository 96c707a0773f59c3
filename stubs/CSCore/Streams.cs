// Stand-in for CSCore's streams (an audio library no package served here holds): the source of a
// capture's audio, buffered as it arrives, and the gain of a sample source.
using System;
using System.Collections.Generic;
using CSCore.SoundIn;

namespace CSCore.Streams
{
    /// <summary>The audio a capture delivered and nobody has read yet.</summary>
    public class SoundInSource : IWaveSource
    {
        private readonly ISoundIn soundIn;
        private readonly Queue<byte> buffer = new Queue<byte>();

        public SoundInSource(ISoundIn soundIn)
        {
            // A null soundIn fails at the event subscription below with a NullReferenceException,
            // where CSCore throws ArgumentNullException.
            this.soundIn = soundIn;
            soundIn.DataAvailable += this.OnDataAvailable;
        }

        /// <summary>Whether a read takes silence for what has not arrived yet.</summary>
        public bool FillWithZeros { get; set; }

        public event EventHandler<DataAvailableEventArgs> DataAvailable;

        public ISoundIn SoundIn
        {
            get { return this.soundIn; }
        }

        private void OnDataAvailable(object sender, DataAvailableEventArgs e)
        {
            lock (this.buffer)
            {
                for (int i = 0; i < e.ByteCount; i++)
                {
                    this.buffer.Enqueue(e.Data[e.Offset + i]);
                }
            }
            EventHandler<DataAvailableEventArgs> handler = this.DataAvailable;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public WaveFormat WaveFormat
        {
            get { return this.soundIn.WaveFormat; }
        }

        public bool CanSeek
        {
            get { return false; }
        }

        public long Position
        {
            get { return 0; }
            set { throw new NotSupportedException(); }
        }

        public long Length
        {
            get { return 0; }
        }

        public int Read(byte[] target, int offset, int count)
        {
            count -= count % this.WaveFormat.BlockAlign;
            int read;
            lock (this.buffer)
            {
                read = Math.Min(count, this.buffer.Count - this.buffer.Count % this.WaveFormat.BlockAlign);
                for (int i = 0; i < read; i++)
                {
                    target[offset + i] = this.buffer.Dequeue();
                }
            }
            if (this.FillWithZeros && read < count)
            {
                Array.Clear(target, offset + read, count - read);
                return count;
            }
            return read;
        }

        public void Dispose()
        {
            this.soundIn.DataAvailable -= this.OnDataAvailable;
        }
    }

    /// <summary>The samples of a source times a volume, clipped to -1..1 if asked.</summary>
    public class GainSource : ISampleSource
    {
        public GainSource(ISampleSource source)
        {
            // A null source is stored here without a check and fails only on first use, where
            // CSCore throws ArgumentNullException in the constructor.
            this.BaseSource = source;
            this.Volume = 1;
        }

        public ISampleSource BaseSource { get; private set; }

        public float Volume { get; set; }

        public bool ClipOverflows { get; set; }

        public WaveFormat WaveFormat
        {
            get { return this.BaseSource.WaveFormat; }
        }

        public bool CanSeek
        {
            get { return this.BaseSource.CanSeek; }
        }

        public virtual long Position
        {
            get { return this.BaseSource.Position; }
            set { this.BaseSource.Position = value; }
        }

        public virtual long Length
        {
            get { return this.BaseSource.Length; }
        }

        public int Read(float[] buffer, int offset, int count)
        {
            int read = this.BaseSource.Read(buffer, offset, count);
            for (int i = offset; i < offset + read; i++)
            {
                float value = buffer[i] * this.Volume;
                buffer[i] = this.ClipOverflows ? Math.Max(-1f, Math.Min(1f, value)) : value;
            }
            return read;
        }

        public void Dispose()
        {
            this.BaseSource.Dispose();
        }
    }
}
