// Stand-in for CSCore's WAV codec and codec factory (an audio library no package served here
// holds): RIFF WAVE files of PCM or IEEE float data, written and read for real.
using System;
using System.IO;
using System.Text;

namespace CSCore.Codecs.WAV
{
    /// <summary>Writes a RIFF WAVE file: the header first, the data as it comes, the sizes when it is disposed.</summary>
    public class WaveWriter : IDisposable
    {
        private readonly Stream stream;
        private readonly BinaryWriter writer;
        private readonly WaveFormat format;
        private long dataLength;

        public WaveWriter(string fileName, WaveFormat format)
            : this(File.Create(fileName), format)
        {
        }

        public WaveWriter(Stream stream, WaveFormat format)
        {
            this.stream = stream;
            this.format = format;
            this.writer = new BinaryWriter(stream, Encoding.ASCII, true);
            this.WriteHeader();
        }

        private void WriteHeader()
        {
            this.stream.Position = 0;
            this.writer.Write(Encoding.ASCII.GetBytes("RIFF"));
            this.writer.Write((uint)(36 + this.dataLength));
            this.writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            this.writer.Write(16);
            this.writer.Write((short)this.format.WaveFormatTag);
            this.writer.Write((short)this.format.Channels);
            this.writer.Write(this.format.SampleRate);
            this.writer.Write(this.format.BytesPerSecond);
            this.writer.Write((short)this.format.BlockAlign);
            this.writer.Write((short)this.format.BitsPerSample);
            this.writer.Write(Encoding.ASCII.GetBytes("data"));
            this.writer.Write((uint)this.dataLength);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            this.stream.Position = 44 + this.dataLength;
            this.stream.Write(buffer, offset, count);
            this.dataLength += count;
        }

        public void Dispose()
        {
            this.WriteHeader();
            this.writer.Dispose();
            this.stream.Dispose();
        }
    }

    /// <summary>Reads the data chunk of a RIFF WAVE file of PCM or IEEE float audio.</summary>
    public class WaveFileReader : IWaveSource
    {
        private readonly Stream stream;
        private readonly long dataStart;

        public WaveFileReader(string fileName)
            : this(File.OpenRead(fileName))
        {
        }

        public WaveFileReader(Stream stream)
        {
            this.stream = stream;
            var reader = new BinaryReader(stream, Encoding.ASCII, true);
            if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF")
            {
                stream.Dispose();
                throw new InvalidDataException("Not a RIFF file.");
            }
            reader.ReadUInt32();
            if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "WAVE")
            {
                stream.Dispose();
                throw new InvalidDataException("Not a WAVE file.");
            }
            while (stream.Position + 8 <= stream.Length)
            {
                string id = Encoding.ASCII.GetString(reader.ReadBytes(4));
                long size = reader.ReadUInt32();
                long next = stream.Position + size + (size & 1);
                if (id == "fmt ")
                {
                    var tag = (AudioEncoding)reader.ReadInt16();
                    int channels = reader.ReadInt16();
                    int rate = reader.ReadInt32();
                    reader.ReadInt32();
                    reader.ReadInt16();
                    int bits = reader.ReadInt16();
                    this.WaveFormat = new WaveFormat(rate, bits, channels, tag);
                }
                else if (id == "data")
                {
                    this.dataStart = stream.Position;
                    this.Length = Math.Min(size, stream.Length - this.dataStart);
                    break;
                }
                stream.Position = next;
            }
            if (this.WaveFormat == null || this.dataStart == 0)
            {
                stream.Dispose();
                throw new InvalidDataException("No format or data chunk.");
            }
        }

        public WaveFormat WaveFormat { get; private set; }

        public bool CanSeek
        {
            get { return true; }
        }

        public long Position
        {
            get { return this.stream.Position - this.dataStart; }
            set { this.stream.Position = this.dataStart + Math.Max(0, Math.Min(value, this.Length)); }
        }

        public long Length { get; private set; }

        public int Read(byte[] buffer, int offset, int count)
        {
            count = (int)Math.Min(count, this.Length - this.Position);
            count -= count % this.WaveFormat.BlockAlign;
            return count <= 0 ? 0 : this.stream.Read(buffer, offset, count);
        }

        public void Dispose()
        {
            this.stream.Dispose();
        }
    }
}

namespace CSCore.Codecs
{
    /// <summary>Opens an audio file by its extension: WAV files only (no other codec is to be had here).</summary>
    public class CodecFactory
    {
        public static readonly CodecFactory Instance = new CodecFactory();

        public IWaveSource GetCodec(string fileName)
        {
            // Only a .wav extension opens a file in this stub, and any other name throws
            // NotSupportedException; CSCore's CodecFactory also has its own codecs for other
            // formats, such as FLAC and AIFF.
            if (string.Equals(Path.GetExtension(fileName), ".wav", StringComparison.OrdinalIgnoreCase))
            {
                return new WAV.WaveFileReader(fileName);
            }
            throw new NotSupportedException("No codec for " + fileName);
        }
    }
}
