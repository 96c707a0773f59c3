/*
 * Buffers captured audio in a thread-safe float queue so a mixer can pull it later.
 * QueuedSampleSource subscribes to a SoundInSource's DataAvailable event. While the shared
 * ManualResetEvent is set, it drains the resampled 44.1 kHz stereo sample chain into the queue and
 * then forwards the event; while the event is reset, it throws the data away. Readers dequeue
 * through Read, and Length reports how many samples are queued. QueuedGainSource wraps such a
 * source so its Length passes through, and it lets a caller advance the source's read counter
 * without dequeuing, which the mixer uses to account for samples it filled as silence.
 */
using CSCore;
using CSCore.Streams;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

namespace CoreAudioLib.Internal
{
    public class QueuedGainSource : GainSource
    {
        //コンストラクタ
        public QueuedGainSource(ISampleSource source) : base(source) { }

        // GainSourceをオーバーライド
        public override long Length
        {
            // Returns the wrapped source's Length; when that is a QueuedSampleSource, this is the
            // count of samples waiting in its queue, which the mixer compares between its two
            // inputs.
            get
            {
                return BaseSource.Length;
            }
        }

        /// <summary>
        /// リード位置補正
        /// </summary>
        /// <param name="adjustSize"></param>
        /// <returns></returns>
        public long AdjustReaedLength(int adjustSize)
        {
            // Only a QueuedSampleSource keeps a read counter; any other wrapped source has nothing
            // to adjust and 0 is returned.
            if (BaseSource is QueuedSampleSource)
            {
                return ((QueuedSampleSource)BaseSource).AdjustReaedLength(adjustSize);
            }
            return 0;
        }
    }

    /// <summary>
    /// キュー付き音声ソースクラス
    /// </summary>
    public class QueuedSampleSource : ISampleSource
    {
        /// <summary>
        /// 音声ステータス
        /// </summary>
        private WaveFormat _waveFormat = null;

        /// <summary>
        /// サンプルデータ
        /// </summary>
        private ISampleSource _soundInSampleSource;

        /// <summary>
        /// マイクソース
        /// </summary>
        public SoundInSource SoundInSource { get; private set; }

        /// <summary>
        /// 録音デバイス同期用
        /// </summary>
        private ManualResetEvent _deviceSyncEvent;

        /// <summary>
        /// データ処理が利用可能になったときに発生
        /// </summary>
        public event EventHandler<CSCore.SoundIn.DataAvailableEventArgs> DataAvailable;

        /// <summary>
        /// キャプチャしたデータ量
        /// </summary>
        public long CaptureDataLength { get; private set; }

        /// <summary>
        /// 読み込んだデータ量
        /// </summary>
        public long ReadedDataLength { get; private set; }

        /// <summary>
        /// キューのデータ
        /// </summary>
        private ConcurrentQueue<float> _Queue = new ConcurrentQueue<float>();

        /// <summary>
        /// マイクソースと組み合わせて音声ソースを作る
        /// </summary>
        /// <param name="soundInSource"></param>
        public QueuedSampleSource(SoundInSource soundInSource, ManualResetEvent syncEvent)
        {
            SoundInSource = soundInSource;

            // マイク取得
            SoundInSource.DataAvailable += OnDataAvailable;
            // Resampled to 44.1 kHz stereo so both captured inputs share one format; the queue
            // stores float samples from this chain, not the device's raw bytes.
            _soundInSampleSource =
                    SoundInSource
                        .ChangeSampleRate(44100) // 44.1K
                        .ToStereo() // stereo
                        .ToSampleSource() // 音声にして
                        ;

            // 音声フォーマットの指定
            _waveFormat = _soundInSampleSource.WaveFormat;
            // The event belongs to the caller and may be shared; its signalled state decides
            // whether captured data is kept or dropped.
            _deviceSyncEvent = syncEvent;

            // Room for one second of interleaved stereo samples: with the 44.1 kHz chain this is
            // 44100 * 2 = 88200 floats per read from the chain.
            _readBuffer = new float[_waveFormat.SampleRate * 2];
        }

        /// <summary>
        /// マイク入力処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDataAvailable(object sender, CSCore.SoundIn.DataAvailableEventArgs e)
        {
            //同期中にリセットされいたらデータを空にする
            if (_deviceSyncEvent.WaitOne(0) == false)
            {
                // 記録済みのストリーム情報はクリアしなければ成らないので処理を行う
                // ここがクリアされないと再録音した際に本来の記録と異なるタイミングで始まってしまう
                int readSize;
                // While the event is reset the chain is still read until empty, so audio captured
                // during that time is dropped rather than queued later; DataAvailable is not
                // raised in this case.
                do
                {
                    readSize = _soundInSampleSource.Read(_readBuffer, 0, _readBuffer.Length);
                } while (readSize > 0);
                return;
            }
            else
            {
                // 音声データを最後まで取り出す
                int readSize;
                // Loops until the chain returns 0, so one device callback may enqueue several
                // buffers; CaptureDataLength counts samples, not bytes.
                while ((readSize = _soundInSampleSource.Read(_readBuffer, 0, _readBuffer.Length)) > 0)
                {
                    // 書き込みと録音総量の加算
                    Write(_readBuffer, 0, readSize);
                    CaptureDataLength += readSize;
                }
            }

            // イベント発生
            RaiseDataAvailableEvent(e);
        }

        /// <summary>
        /// イベントを発生させる
        /// </summary>
        /// <param name="args"></param>
        private void RaiseDataAvailableEvent(CSCore.SoundIn.DataAvailableEventArgs args)
        {
            // Copied to a local so a handler removed on another thread between the null check and
            // the call cannot lead to a null call.
            EventHandler<CSCore.SoundIn.DataAvailableEventArgs> handler = this.DataAvailable;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        // ISampleSourceをオーバーライド

        /// <summary>
        /// シークできるか
        /// </summary>
        public bool CanSeek
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 読み込みサイズ
        /// </summary>
        public long Length
        {
            get
            {
                // Number of samples currently queued; capture adds to it and Read takes from it,
                // so the value is only a snapshot.
                return _Queue.Count;
            }
        }

        /// <summary>
        /// 読み取りバイトのポジション
        /// </summary>
        public long Position
        {
            get
            {
                return 0;
            }
            set
            {
                // The queue cannot be repositioned, in line with CanSeek returning false.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// サウンド機器のステータス情報
        /// </summary>
        public WaveFormat WaveFormat
        {
            get
            {
                return _waveFormat;
            }
        }

        #region IDisposable Support

        /// <summary>
        /// 初期化
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// 廃棄
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // NULLチェック
                if (_soundInSampleSource != null)
                {
                    // 音声ステータスの情報消去
                    _waveFormat = null;

                    // データ処理が利用可能になったときに発生
                    SoundInSource.DataAvailable -= OnDataAvailable;

                    // マネージ状態を破棄します (マネージ オブジェクト)。
                    _soundInSampleSource.Dispose();
                    // Clearing the references makes a second Dispose skip this block, because it
                    // is guarded on _soundInSampleSource being non-null.
                    _soundInSampleSource = null;
                    SoundInSource = null;
                }
            }
        }

        #endregion IDisposable Support

        /// <summary>
        /// キューから読み込み
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public int Read(float[] buffer, int offset, int count)
        {
            // 現在の音声ソースのデータ数とバッファサイズどっちか小さい方の量を取得
            int readByte = Math.Min(_Queue.Count, count);
            // readByte caps the copy at the smaller of the queued count and count, and the loop
            // also stops at the end of buffer; for example 500 queued with count 1024 copies at
            // most 500 samples.
            int storeCount = 0;

            for (int i = offset; storeCount < readByte && i < buffer.Length; storeCount++, i++)
            {
                float NextValue;
                if (_Queue.TryDequeue(out NextValue))
                {
                    // 取得できた時だけ
                    buffer[i] = NextValue;
                }
            }

            // 読み込んだ音声ソースの読み取り容量加算
            ReadedDataLength += storeCount;

            return storeCount;
        }

        /// <summary>
        /// キューに書き込み
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        private void Write(float[] buffer, int offset, int count)
        {
            // Enqueues count samples starting at offset, in order, so the FIFO Read returns them
            // in capture order.
            int storeCount = offset;

            int writtenCount = 0;
            while (writtenCount < count)
            {
                _Queue.Enqueue(buffer[storeCount]);
                writtenCount++;
                storeCount++;
            }
        }

        private float[] _readBuffer;

        /// <summary>
        /// リード位置補正
        /// </summary>
        /// <param name="adjustSize"></param>
        /// <returns></returns>
        public long AdjustReaedLength(int adjustSize)
        {
            // Advances the read counter by adjustSize without dequeuing anything, so
            // ReadedDataLength can include samples the mixer supplied as silence; returns the new
            // total.
            ReadedDataLength += adjustSize;
            return ReadedDataLength;
        }
    }
}
