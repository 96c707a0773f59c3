// Stand-in for the audio engine's recording control (AudioProc.dll, a sound device and codec library
// that can't be had here): a playback control that records. With no sound device, recording takes
// silence: while it runs the length and position grow in real time, and when it stops that much
// silence at the file's format goes in at the position where it started, inserted or overwriting
// what follows. With voice activation (VCVA) on, silence never sets it off, so nothing is recorded.
// A selection is erased; these edits are undone and redone (ten deep); Save writes the file.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DSS.PlayerLib;

namespace AudioProc
{
    internal class RecControl : PlayControl, IRecControl
    {
        private const int MaxHistory = 10;

        private readonly List<byte[]> undo = new List<byte[]>();
        private readonly List<byte[]> redo = new List<byte[]>();
        private bool edited;

        private bool insert;
        private int vcvaLevel;
        private string microphone;
        private int microphoneLevel = 100;
        private uint selectionStart = uint.MaxValue;
        private uint selectionEnd = uint.MaxValue;

        /// <summary>Where the recording started, whether it inserts, and how long it has run.</summary>
        private uint recordStart;
        private bool recordInsert;
        private readonly Stopwatch recordClock = new Stopwatch();

        public int CreateNew(ref AUDIOFORMAT format, string path)
        {
            if (!AudioFile.IsSupported(format))
            {
                return AudioEngine.Result(APErrorCode.AP_E_FORMAT_NOT_SUPPORT);
            }
            this.Opened(AudioFile.New(format));
            return 0;
        }

        public int Save(string path, string password)
        {
            lock (this.sync)
            {
                if (this.file == null)
                {
                    return AudioEngine.Result(APErrorCode.AP_E_FILE_NOT_OPEN);
                }
                if (this.state == PlayState.Rec)
                {
                    return AudioEngine.Result(APErrorCode.AP_E_PROCESSING);
                }
                int result = this.file.Save(path, password);
                if (result >= 0)
                {
                    this.edited = false;
                }
                return result;
            }
        }

        public int Rec()
        {
            lock (this.sync)
            {
                if (this.file == null)
                {
                    return AudioEngine.Result(APErrorCode.AP_E_FILE_NOT_OPEN);
                }
                if (string.IsNullOrEmpty(this.microphone))
                {
                    return AudioEngine.Result(APErrorCode.AP_E_DEVICE_NOT_FOUND);
                }
                this.Halt(PlayState.Stop);
                this.recordStart = (uint)this.Now();
                this.recordInsert = this.insert;
                this.recordClock.Restart();
                this.state = PlayState.Rec;
            }
            return 0;
        }

        /// <summary>How long the running recording is (ms): silence never starts voice activation.</summary>
        private long Recorded()
        {
            return this.vcvaLevel > 0 ? 0 : (long)this.recordClock.Elapsed.TotalMilliseconds;
        }

        public override int GetDuration(out uint duration)
        {
            lock (this.sync)
            {
                if (this.state != PlayState.Rec)
                {
                    return base.GetDuration(out duration);
                }
                uint before = this.file.Duration;
                long recorded = this.Recorded();
                duration = (uint)(this.recordInsert ? before + recorded : Math.Max(before, this.recordStart + recorded));
            }
            return 0;
        }

        public override int GetPosition(out uint position)
        {
            lock (this.sync)
            {
                if (this.state != PlayState.Rec)
                {
                    return base.GetPosition(out position);
                }
                position = (uint)(this.recordStart + this.Recorded());
            }
            return 0;
        }

        public override int Stop()
        {
            lock (this.sync)
            {
                if (this.state == PlayState.Rec)
                {
                    this.Commit();
                }
            }
            return base.Stop();
        }

        /// <summary>Puts the recorded silence into the audio at the start of the recording.</summary>
        private void Commit()
        {
            byte[] silence = this.file.Silence(this.Recorded());
            byte[] before = this.file.Audio;
            int at = Math.Min(this.file.BytesOf(this.recordStart), before.Length);
            int kept = this.recordInsert ? at : Math.Min(at + silence.Length, before.Length);
            byte[] after = new byte[at + silence.Length + before.Length - kept];
            Array.Copy(before, after, at);
            Array.Copy(silence, 0, after, at, silence.Length);
            Array.Copy(before, kept, after, at + silence.Length, before.Length - kept);
            this.recordClock.Reset();
            this.state = PlayState.Stop;
            this.Edit(after);
            this.position = this.file.LengthOf(at + silence.Length);
        }

        /// <summary>Replaces the audio, keeping the old one to undo.</summary>
        private void Edit(byte[] audio)
        {
            this.undo.Add(this.file.Audio);
            if (this.undo.Count > MaxHistory)
            {
                this.undo.RemoveAt(0);
            }
            this.redo.Clear();
            this.file.Audio = audio;
            this.edited = true;
        }

        public int SetInsertRecording(bool insert)
        {
            this.insert = insert;
            return 0;
        }

        public int SetVCVALevel(int level)
        {
            this.vcvaLevel = level;
            return 0;
        }

        public int GetMicrophoneDevice(out string deviceName)
        {
            deviceName = this.microphone;
            return 0;
        }

        public int SetMicrophoneDevice(string deviceName)
        {
            this.microphone = deviceName;
            return 0;
        }

        public int GetMicrophoneLevel(out int level)
        {
            level = this.microphoneLevel;
            return 0;
        }

        public int SetMicrophoneLevel(int level)
        {
            if (level < 0 || level > 100)
            {
                return AudioEngine.Result(APErrorCode.E_INVALIDARG);
            }
            this.microphoneLevel = level;
            return 0;
        }

        /// <summary>Selects the range to erase (ms); uint.MaxValue for both clears the selection.</summary>
        public int SetSelection(uint start, uint end)
        {
            this.selectionStart = start;
            this.selectionEnd = end;
            return 0;
        }

        public int PartialErase()
        {
            lock (this.sync)
            {
                if (this.file == null)
                {
                    return AudioEngine.Result(APErrorCode.AP_E_FILE_NOT_OPEN);
                }
                if (this.selectionStart >= this.selectionEnd || this.selectionStart > this.file.Duration || this.state == PlayState.Rec)
                {
                    return AudioEngine.Result(APErrorCode.AP_E_NOT_SELECTION);
                }
                byte[] before = this.file.Audio;
                int from = this.file.BytesOf(this.selectionStart);
                int to = Math.Min(this.file.BytesOf(this.selectionEnd), before.Length);
                byte[] after = new byte[before.Length - (to - from)];
                Array.Copy(before, after, from);
                Array.Copy(before, to, after, from, before.Length - to);
                this.Edit(after);
                this.position = Math.Min(this.position, this.file.Duration);
            }
            return 0;
        }

        public bool CanUndo()
        {
            return this.undo.Count > 0;
        }

        public bool CanRedo()
        {
            return this.redo.Count > 0;
        }

        public int Undo()
        {
            return this.Restore(this.undo, this.redo);
        }

        public int Redo()
        {
            return this.Restore(this.redo, this.undo);
        }

        /// <summary>Takes the last audio of one history, keeping the present one in the other.</summary>
        private int Restore(List<byte[]> from, List<byte[]> to)
        {
            lock (this.sync)
            {
                if (from.Count == 0 || this.file == null || this.state == PlayState.Rec)
                {
                    return AudioEngine.Result(APErrorCode.E_FAIL);
                }
                to.Add(this.file.Audio);
                this.file.Audio = from[from.Count - 1];
                from.RemoveAt(from.Count - 1);
                this.edited = true;
                this.position = Math.Min(this.position, this.file.Duration);
            }
            return 0;
        }

        public bool IsEdited()
        {
            return this.edited;
        }

        public override void Dispose()
        {
            this.recordClock.Reset();
            base.Dispose();
        }
    }
}
