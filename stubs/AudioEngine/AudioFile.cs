// Stand-in for the audio engine (AudioProc.dll, a codec and sound device library that can't be had
// here): the audio of one file as the engine keeps it while it is open, its format and its bytes.
// The engine can't decode or encode audio; the bytes are taken at the format's bit rate, so a
// file's length is its number of audio bytes at that rate, and recorded audio is silence (zero
// samples) at that rate. Three layouts are read and written: the DSS file of the DssOperator
// stand-in (its header block, then the audio; the header read through DssHeaderControl, encryption
// through DssCrypt), RIFF WAV with PCM data, and WMA, written by Debian's ffmpeg (silence of the
// audio's length at the format's rate, channels and bit rate) and read by its ffprobe (format and
// length); a WAV or WMA is encrypted whole through DssCrypt too. Other files are not supported.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using DSS.DssFormat;
using DSS.PlayerLib;

namespace AudioProc
{
    internal class AudioFile
    {
        /// <summary>The header block of stubs/DssOperator (FILEHEADER in DssOperator.c): its size and magic, and where in it the file
        /// format, the encryption state (flag, salt, iv, check) and the quality are.</summary>
        private const int DssHeaderSize = 1084;
        private const string DssMagic = "DSSSTUB1";
        private const int FormatOffset = 8;
        private const int EncryptionOffset = 12;
        private const int EncryptionLength = 4 + 16 + 16 + 32;
        private const int QualityOffset = 8 + 4 + 4 + 16 + 16 + 32 + 222 + 17;

        /// <summary>The first bytes of a WMA file: its ASF container's header object GUID.</summary>
        private static readonly byte[] AsfMagic = { 0x30, 0x26, 0xB2, 0x75 };

        internal AUDIOFORMAT Format;

        /// <summary>The DSS header block the audio came with (its fields are kept when it is saved), or null.</summary>
        internal byte[] Header;

        internal byte[] Audio = new byte[0];

        internal static AudioFile New(AUDIOFORMAT format)
        {
            return new AudioFile { Format = format };
        }

        /// <summary>Whether the file can be written: the DSS layout holds DSS and DS2, WAV holds 8 or 16-bit PCM, and WMA (the type of the format tables' WMA rows) any.</summary>
        internal static bool IsSupported(AUDIOFORMAT format)
        {
            if (format.BitsPerSec == 0)
            {
                return false;
            }
            if ((FileType)format.FileType == FileType.WAV)
            {
                return format.Channels > 0 && (format.BitsPerSample == 8 || format.BitsPerSample == 16);
            }
            if ((FileType)format.FileType == FileType.WMA_DSS)
            {
                return format.Channels > 0;
            }
            return (FileType)format.FileType == FileType.DSS || (FileType)format.FileType == FileType.DS2;
        }

        private int BlockAlign
        {
            get
            {
                int align = (FileType)this.Format.FileType == FileType.WAV ? this.Format.Channels * this.Format.BitsPerSample / 8 : 1;
                return Math.Max(1, align);
            }
        }

        /// <summary>The number of bytes of a length (ms), whole blocks.</summary>
        internal int BytesOf(long milliseconds)
        {
            long bytes = milliseconds * this.Format.BitsPerSec / 8000;
            return (int)(bytes - bytes % this.BlockAlign);
        }

        /// <summary>The length (ms) of a number of bytes.</summary>
        internal uint LengthOf(long bytes)
        {
            return (uint)(bytes * 8000 / this.Format.BitsPerSec);
        }

        internal uint Duration
        {
            get { return this.LengthOf(this.Audio.Length); }
        }

        /// <summary>Silence of a length in this file's format.</summary>
        internal byte[] Silence(long milliseconds)
        {
            byte[] silence = new byte[this.BytesOf(milliseconds)];
            if ((FileType)this.Format.FileType == FileType.WAV && this.Format.BitsPerSample == 8)
            {
                // 8-bit PCM is unsigned: its zero level is 128.
                for (int i = 0; i < silence.Length; i++)
                {
                    silence[i] = 128;
                }
            }
            return silence;
        }

        /// <summary>The audio between two positions (ms).</summary>
        internal byte[] Range(uint start, uint end)
        {
            int from = Math.Min(this.BytesOf(start), this.Audio.Length);
            int to = Math.Min(Math.Max(this.BytesOf(end), from), this.Audio.Length);
            byte[] part = new byte[to - from];
            Array.Copy(this.Audio, from, part, 0, part.Length);
            return part;
        }

        /// <summary>
        /// A part of this audio in another format: the same bytes when the format codes audio the
        /// same way, else (no codec here) silence of the same length.
        /// </summary>
        internal byte[] RangeAs(AUDIOFORMAT format, uint start, uint end)
        {
            AudioFile target = New(format);
            if (this.Format.FileType == format.FileType && this.Format.BitsPerSec == format.BitsPerSec && this.Format.Channels == format.Channels
                && this.Format.SamplesPerSec == format.SamplesPerSec && this.Format.BitsPerSample == format.BitsPerSample)
            {
                return this.Range(start, end);
            }
            return target.Silence(Math.Min(end, this.Duration) - Math.Min(start, this.Duration));
        }

        /// <summary>
        /// Reads a file. An encrypted DSS file is decrypted with the password (in the temporary
        /// folder); without the right password the result is S_OK with no file and encrypted set.
        /// </summary>
        internal static int Load(string path, string password, out AudioFile file, out bool encrypted)
        {
            file = null;
            encrypted = false;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return AudioEngine.Result(APErrorCode.AP_E_FILE_NOT_FOUND);
            }
            byte[] data;
            try
            {
                data = File.ReadAllBytes(path);
            }
            catch (Exception)
            {
                return AudioEngine.Result(APErrorCode.AP_E_FILE_READONLY);
            }
            if (IsDss(data))
            {
                uint fileFormat = BitConverter.ToUInt32(data, FormatOffset);
                return fileFormat == (uint)FileType.WAV || fileFormat == (uint)FileType.WMA ? LoadWhole(path, password, out file, out encrypted) : LoadDss(path, password, data, out file, out encrypted);
            }
            if (data.Length >= AsfMagic.Length && data[0] == AsfMagic[0] && data[1] == AsfMagic[1] && data[2] == AsfMagic[2] && data[3] == AsfMagic[3])
            {
                return LoadWma(path, out file);
            }
            return LoadWav(data, out file);
        }

        private static bool IsDss(byte[] data)
        {
            return data.Length >= DssHeaderSize && Encoding.ASCII.GetString(data, 0, DssMagic.Length) == DssMagic;
        }

        private static int LoadDss(string path, string password, byte[] data, out AudioFile file, out bool encrypted)
        {
            file = null;
            encrypted = false;
            DssQualityDetail detail;
            DssFileFormat fileFormat;
            using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(path, false))
            {
                if (header == null || !header.HasHeader)
                {
                    return AudioEngine.Result(APErrorCode.AP_E_FILE_BROKEN);
                }
                fileFormat = header.FileFormat;
                detail = header.QualityDetail;
                encrypted = header.EncryptionStatus == DssEncryptStatus.Encrypt;
            }
            AUDIOFORMAT format = new AUDIOFORMAT((byte)fileFormat, (uint)detail.Quality, encrypted ? 1u : 0u, (ushort)detail.Channels,
                detail.SamplesPerSec, detail.BitsPerSec, (ushort)detail.BitsPerSample);
            if (!IsSupported(format))
            {
                return AudioEngine.Result(APErrorCode.AP_E_FILE_NOT_SUPPORT);
            }
            if (encrypted)
            {
                if (string.IsNullOrEmpty(password))
                {
                    return 0;
                }
                string plain = Path.Combine(AudioProcManager.TemporaryFolder, Path.GetRandomFileName());
                try
                {
                    if (DssCrypt.DecryptFile(plain, path, password, null, 0) != DssHeaderResult.Success)
                    {
                        return 0;
                    }
                    data = File.ReadAllBytes(plain);
                }
                finally
                {
                    File.Delete(plain);
                }
            }
            file = new AudioFile { Format = format, Header = new byte[DssHeaderSize], Audio = new byte[data.Length - DssHeaderSize] };
            Array.Copy(data, file.Header, DssHeaderSize);
            Array.Copy(data, DssHeaderSize, file.Audio, 0, file.Audio.Length);
            return 0;
        }

        /// <summary>
        /// An encrypted WAV or WMA file (the DssOperator stand-in's header block of its format before the
        /// whole file encrypted), read decrypted with the password; without the right one S_OK with no file.
        /// </summary>
        private static int LoadWhole(string path, string password, out AudioFile file, out bool encrypted)
        {
            file = null;
            encrypted = true;
            string plain = Path.Combine(AudioProcManager.TemporaryFolder, Path.GetRandomFileName());
            try
            {
                if (string.IsNullOrEmpty(password) || DssCrypt.DecryptFile(plain, path, password, null, 0) != DssHeaderResult.Success)
                {
                    return 0;
                }
                bool plainEncrypted;
                int result = Load(plain, null, out file, out plainEncrypted);
                if (file != null)
                {
                    file.Format.Encrypt = 1;
                }
                return result;
            }
            finally
            {
                File.Delete(plain);
            }
        }

        private static int LoadWav(byte[] data, out AudioFile file)
        {
            file = null;
            if (data.Length < 12 || Encoding.ASCII.GetString(data, 0, 4) != "RIFF" || Encoding.ASCII.GetString(data, 8, 4) != "WAVE")
            {
                return AudioEngine.Result(APErrorCode.AP_E_FILE_NOT_SUPPORT);
            }
            AUDIOFORMAT format = new AUDIOFORMAT();
            byte[] audio = null;
            for (int chunk = 12; chunk + 8 <= data.Length; )
            {
                string id = Encoding.ASCII.GetString(data, chunk, 4);
                int size = (int)Math.Min(BitConverter.ToUInt32(data, chunk + 4), (uint)(data.Length - chunk - 8));
                if (id == "fmt " && size >= 16 && BitConverter.ToUInt16(data, chunk + 8) == 1)
                {
                    format = new AUDIOFORMAT((byte)FileType.WAV, 255u, 0u, BitConverter.ToUInt16(data, chunk + 10), BitConverter.ToUInt32(data, chunk + 12),
                        8L * BitConverter.ToUInt32(data, chunk + 16), BitConverter.ToUInt16(data, chunk + 22));
                }
                else if (id == "data")
                {
                    audio = new byte[size];
                    Array.Copy(data, chunk + 8, audio, 0, size);
                }
                chunk += 8 + size + (size & 1);
            }
            if (audio == null || !IsSupported(format))
            {
                return AudioEngine.Result(APErrorCode.AP_E_FILE_NOT_SUPPORT);
            }
            file = new AudioFile { Format = format, Audio = audio };
            return 0;
        }

        /// <summary>A WMA file as ffprobe reads it: its rate, channels, bit rate and length; its audio is silence of that length.</summary>
        private static int LoadWma(string path, out AudioFile file)
        {
            file = null;
            string probed = Run("ffprobe", "-v error -select_streams a:0 -show_entries stream=codec_name,sample_rate,channels,bit_rate:format=duration -of csv=p=0 " + Quoted(path));
            string[] value = (probed ?? string.Empty).Split(new[] { ',', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (value.Length != 5 || !value[0].StartsWith("wmav"))
            {
                return AudioEngine.Result(APErrorCode.AP_E_FILE_NOT_SUPPORT);
            }
            file = new AudioFile { Format = new AUDIOFORMAT((byte)FileType.WMA_DSS, 255u, 0u, ushort.Parse(value[2]), long.Parse(value[1]), long.Parse(value[3]), 16) };
            file.Audio = new byte[file.BytesOf((long)(double.Parse(value[4], CultureInfo.InvariantCulture) * 1000))];
            return 0;
        }

        /// <summary>Runs one of Debian's ffmpeg programs: what it wrote, or null when it failed.</summary>
        private static string Run(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode == 0 ? output : null;
            }
        }

        /// <summary>A path as a program's argument, its backslashes as this system's separators.</summary>
        private static string Quoted(string path)
        {
            return "\"" + path.Replace('\\', '/') + "\"";
        }

        /// <summary>
        /// Writes the file in its format's layout: a DSS file gets its header block (a new one when
        /// it has none) telling its format, quality and recording time; any file is encrypted with the
        /// password when one is given.
        /// </summary>
        internal int Save(string path, string password)
        {
            if (!IsSupported(this.Format))
            {
                return AudioEngine.Result(APErrorCode.AP_E_FORMAT_NOT_SUPPORT);
            }
            try
            {
                if ((FileType)this.Format.FileType == FileType.WAV || (FileType)this.Format.FileType == FileType.WMA_DSS)
                {
                    if ((FileType)this.Format.FileType == FileType.WMA_DSS)
                    {
                        string arguments = string.Format(CultureInfo.InvariantCulture, "-nostdin -v error -y -f lavfi -i anullsrc=r={0} -ac {1} -t {2}ms -c:a wmav2 -b:a {3} -f asf {4}",
                            this.Format.SamplesPerSec, this.Format.Channels, this.Duration, this.Format.BitsPerSec, Quoted(path));
                        return Run("ffmpeg", arguments) != null ? Encrypt(path, password) : AudioEngine.Result(APErrorCode.AP_E_ENCODE);
                    }
                    File.WriteAllBytes(path, this.WavBytes());
                    return Encrypt(path, password);
                }
                byte[] header = this.Header != null ? (byte[])this.Header.Clone() : NewDssHeader();
                BitConverter.GetBytes((uint)this.Format.FileType).CopyTo(header, FormatOffset);
                BitConverter.GetBytes((uint)this.HeaderQuality()).CopyTo(header, QualityOffset);
                Array.Clear(header, EncryptionOffset, EncryptionLength);
                using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    stream.Write(header, 0, header.Length);
                    stream.Write(this.Audio, 0, this.Audio.Length);
                }
                using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
                {
                    if (control == null)
                    {
                        return AudioEngine.Result(APErrorCode.AP_E_FILE_BROKEN);
                    }
                    control.RecTimeLength = (int)this.Duration;
                }
                return Encrypt(path, password);
            }
            catch (IOException)
            {
                return AudioEngine.Result(APErrorCode.AP_E_DISK_IO);
            }
            catch (UnauthorizedAccessException)
            {
                return AudioEngine.Result(APErrorCode.AP_E_FILE_READONLY);
            }
        }

        /// <summary>Encrypts the file written with the password, when one is given.</summary>
        private static int Encrypt(string path, string password)
        {
            return string.IsNullOrEmpty(password) || DssCrypt.EncryptFile(path, path, password, null, 0) == DssHeaderResult.Success ? 0 : AudioEngine.Result(APErrorCode.AP_E_ENCODE);
        }

        /// <summary>The header quality of the DSS format: QP at 16 kHz, LP at 8 kHz, else SP.</summary>
        private DssQuality HeaderQuality()
        {
            switch (this.Format.SamplesPerSec)
            {
                case 16000: return DssQuality.QP;
                case 8000: return DssQuality.LP;
                default: return DssQuality.SP;
            }
        }

        /// <summary>A new header block, as the DSS header library makes it for a file without one.</summary>
        private static byte[] NewDssHeader()
        {
            string path = Path.Combine(AudioProcManager.TemporaryFolder, Path.GetRandomFileName());
            try
            {
                File.WriteAllBytes(path, new byte[0]);
                using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
                {
                    control.DSSNewHeader(null);
                }
                byte[] data = File.ReadAllBytes(path);
                if (!IsDss(data))
                {
                    throw new IOException("no DSS header for a new file");
                }
                byte[] header = new byte[DssHeaderSize];
                Array.Copy(data, header, DssHeaderSize);
                return header;
            }
            finally
            {
                File.Delete(path);
            }
        }

        private byte[] WavBytes()
        {
            List<byte> bytes = new List<byte>(44 + this.Audio.Length);
            bytes.AddRange(Encoding.ASCII.GetBytes("RIFF"));
            bytes.AddRange(BitConverter.GetBytes(36 + this.Audio.Length));
            bytes.AddRange(Encoding.ASCII.GetBytes("WAVEfmt "));
            bytes.AddRange(BitConverter.GetBytes(16));
            bytes.AddRange(BitConverter.GetBytes((ushort)1));
            bytes.AddRange(BitConverter.GetBytes(this.Format.Channels));
            bytes.AddRange(BitConverter.GetBytes(this.Format.SamplesPerSec));
            bytes.AddRange(BitConverter.GetBytes(this.Format.BitsPerSec / 8));
            bytes.AddRange(BitConverter.GetBytes((ushort)this.BlockAlign));
            bytes.AddRange(BitConverter.GetBytes(this.Format.BitsPerSample));
            bytes.AddRange(Encoding.ASCII.GetBytes("data"));
            bytes.AddRange(BitConverter.GetBytes(this.Audio.Length));
            bytes.AddRange(this.Audio);
            return bytes.ToArray();
        }
    }
}
