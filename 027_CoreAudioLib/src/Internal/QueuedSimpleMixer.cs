/*
 * Mixes exactly two queued inputs into one IEEE-float stream, taking only as many samples as both
 * inputs have buffered so they stay aligned. When one input falls behind by more than 50 ms worth
 * of samples, Read takes a fixed extra step from the fuller input and charges the shortfall to the
 * emptier one through AdjustReaedLength, so the missing part becomes silence. FinishMode lets one
 * input drain once the other is empty, DivideResult averages overlapping samples, and
 * FillWithZeros pads each read to the requested count.
 */
using CSCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CoreAudioLib.Internal
{
    /// <summary>
    /// キュー付き簡易ミキサー
    /// </summary>
    public class QueuedSimpleMixer : ISampleSource
    {
        /// <summary>
        /// オウディオ情報
        /// </summary>
        private readonly WaveFormat _waveFormat;

        /// <summary>
        /// ミキシング用ジェネリック配列 Nullなら解放あり
        /// </summary>
        private float[] _mixerBuffer;

        /// <summary>
        /// 無音時を認識する最大サンプル数
        /// </summary>
        private readonly int _deltaMax;

        /// <summary>
        /// 補正符号
        /// </summary>
        private readonly int _adjustDelta;

        // * Construction/Destruction
        private const int Max_Mixing_sources = 2;

        /// <summary>
        /// データがなかったときゼロで返す(常に指定量の書き込む)か
        /// </summary>
        public bool FillWithZeros { get; set; }

        /// <summary>
        /// ミキサー音声ソースリスト
        /// </summary>
        private readonly List<QueuedGainSource> _sampleSources = new List<QueuedGainSource>();

        /// <summary>
        /// 割ってミキシングするためのプロパティ
        /// </summary>
        public bool DivideResult { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="channelCount"></param>
        /// <param name="sampleRate"></param>
        public QueuedSimpleMixer(int channelCount, int sampleRate)
        {
            if (channelCount < 1)
                throw new ArgumentOutOfRangeException("channelCount");
            if (sampleRate < 1)
                throw new ArgumentOutOfRangeException("sampleRate");

            // 32-bit IEEE float matches the float samples the inputs deliver; the format is fixed
            // at construction.
            _waveFormat = new WaveFormat(sampleRate, 32, channelCount, CSCore.AudioEncoding.IeeeFloat);
            FillWithZeros = false;

            // 念の為、無音時を認識する最大サンプル数が増やした方が良い場合は50ミリ秒増やしておく
            _deltaMax = sampleRate * channelCount * 50 / 1000;
            // Size of one catch-up step. With 4410 and 2 channels this is 2205, which the stereo
            // branch rounds down to 2204 so a step never splits a left/right pair.
            _adjustDelta = _deltaMax / channelCount;
            if (channelCount == 2)
            {
                // ステレオは左右合わせて１サンプル（偶数）
                _adjustDelta = _adjustDelta - (_adjustDelta % 2);
            }
        }

        /// <summary>
        /// シンプルミキサーに入力データソースを追加
        /// </summary>
        /// <param name="source"></param>
        public void AddSource(QueuedGainSource source)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            // The capacity check runs before the duplicate check, so adding a third source throws
            // even if it is already present; below the limit a duplicate is ignored.
            if (_sampleSources.Count >= Max_Mixing_sources)
            {
                // 2重化してない状態でミックスしようとしたら処理を止める
                throw new InvalidOperationException("Mixing source too full.");
            }

            if (!this.Contains(source))
                _sampleSources.Add(source);
        }

        /// <summary>
        /// シンプルミキサーから入力データソースを除去
        /// </summary>
        /// <param name="source"></param>
        public void RemoveSource(QueuedGainSource source)
        {
            if (this.Contains(source))
                _sampleSources.Remove(source);
        }

        /// <summary>
        /// シンプルミキサーに入力データソースが追加されているか確認
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public bool Contains(QueuedGainSource source)
        {
            if (source == null)
                return false;

            return _sampleSources.Contains(source);
        }

        public int Read(float[] buffer, int offset, int count)
        {
            int maxReadSize = 0;

            //バッファークリア
            Array.Clear(buffer, offset, count);

            // Mixing happens only with exactly two sources. With fewer, nothing is read and the
            // result is 0, or count zeros when FillWithZeros is set.
            if (count > 0 && _sampleSources.Count == Max_Mixing_sources)
            {
                // バッファが足りなければ作り直す
                _mixerBuffer = _mixerBuffer.CheckBuffer(count, false);
                // サウンド終了したプレイヤー処理用
                List<int> mixedReadCounts = new List<int>();

                // チャンネルバランスが狂っていたら逆側を補正する
                // 右が多ければ、左を補正 ||  左が多ければ右を補正
                bool IsAdjusted = false;
                // These are the queued sample counts, read once here; capture may add more before
                // the reads below, but only these snapshots decide how much is taken.
                long sampleSet1Length = _sampleSources[0].Length;
                long sampleSet2Length = _sampleSources[1].Length;
                int sampleSetLengthMin = (int)Math.Min(sampleSet1Length, sampleSet2Length);
                int sampleSetLengthMax = (int)Math.Max(sampleSet1Length, sampleSet2Length);
                int sampleReadLength = sampleSetLengthMin;
                // In FinishMode, once one input is empty the other drains fully (still limited to
                // count), since there is nothing left to wait for.
                if (FinishMode && sampleSetLengthMin == 0)
                {
                    // fallbackMode中に片側に0音声長がある場合は残りの全てを対象に扱う
                    sampleReadLength = sampleSetLengthMax;
                }
                else if (FinishMode == false && Math.Abs(sampleSetLengthMax - sampleSetLengthMin) > _deltaMax && (sampleSetLengthMin + _adjustDelta) < count)
                {
                    // fallbackMode中ではなく、片側に大きな差がついたら補正
                    sampleReadLength = sampleReadLength + _adjustDelta;
                    // Example with threshold 4410, step 2204, count 8192 and queues of 1000 and
                    // 6000: the gap of 5000 exceeds 4410 and 1000 + 2204 < 8192, so 3204 samples
                    // are read.
                    IsAdjusted = true;
                }
                // Never read more than the caller asked for.
                sampleReadLength = Math.Min(sampleReadLength, count);

                // Sources are read from index 1 down to 0; the first one read assigns buffer
                // values and the later one adds onto them.
                for (int i = _sampleSources.Count - 1; i >= 0; i--)
                {
                    // 補正する場合は残りの長さに合わせて補正する必要があるので変数を持ち替える
                    int sampleSetReadLength = sampleReadLength;
                    if (IsAdjusted)
                    {
                        // In the example, source 0 holds only 1000 samples, so it reads 1000 and
                        // its read counter is advanced by the missing 2204, while the other source
                        // reads the full 3204.
                        if (i == 0 && sampleReadLength > sampleSet1Length)
                        {
                            sampleSetReadLength = (int)sampleSet1Length;
                            _sampleSources[0].AdjustReaedLength((int)(sampleReadLength - sampleSet1Length));
                        }
                        if ((i == 1) && sampleReadLength > sampleSet2Length)
                        {
                            sampleSetReadLength = (int)sampleSet2Length;
                            _sampleSources[1].AdjustReaedLength((int)(sampleReadLength - sampleSet2Length));
                        }
                    }

                    int readCount = 0;

                    //クリア作業
                    Array.Clear(_mixerBuffer, 0, _mixerBuffer.Length);

                    //読み取り情報を
                    readCount = _sampleSources[i].Read(_mixerBuffer, 0, sampleSetReadLength);

                    // 読み取り位置進める
                    int c = offset;
                    for (int j = 0; j < readCount; j++)
                    {
                        // ミキシングするとき古いデータがあった場合は重ねる、古いのがない場合はデータを入れて音声出力
                        // 録音機器は直結ではなく専用チャンネル利用なのでデータ混ぜて相互干渉発生
                        // 単独識別の音声は出力は単独でやる
                        float ReadFloatValue = _mixerBuffer[j];

                        // Positions beyond what an earlier source filled are assigned; positions
                        // inside that range are summed.
                        if (j >= maxReadSize)
                        {
                            buffer[c] = ReadFloatValue; // 初回読み取り
                        }
                        else
                        {
                            buffer[c] += ReadFloatValue; // それ以降は重ねる
                        }
                        c++;
                    }

                    // maxReadSize ends as the longest read, which is how many samples of buffer
                    // hold mixed data.
                    if (readCount > maxReadSize) maxReadSize = readCount; // 一番読み込めた数を記録
                                                                          // 読み込んでいる音声ソースの読みだしサイズを出力でミキシング
                    if (readCount > 0)
                    {
                        mixedReadCounts.Add(readCount);
                    }
                }

                // 用意さけたデータを割る（2人しゃべってると合成でSNPが低下する）
                if (DivideResult)
                {
                    // Ascending order lets each pass divide a stretch by the number of sources
                    // that still cover it. With counts 1000 and 3204, the first 1000 samples are
                    // divided by 2 and the next 2204 by 1, each clamped to -1..1.
                    mixedReadCounts.Sort();

                    int bufferPos = offset;

                    // 再生数から何人でしゃべっているか
                    int sayCount = mixedReadCounts.Count();

                    // スピード重視に無音になった時の処理とスマートに終了する処理が入り組んでS
                    // 終了に向かって無音のバッファを均一に除算している
                    foreach (int readCount in mixedReadCounts)
                    {
                        if (sayCount == 0)
                        {
                            break;
                        }

                        for (; bufferPos < offset + readCount; bufferPos++)
                        {
                            //割る
                            buffer[bufferPos] = (buffer[bufferPos] / sayCount);

                            //無音で分けると初回微小値の時の挙動が怪しかったので下記で確認
                            {
                                // 除算後に 1.0 以下にクランプ
                                buffer[bufferPos] = Math.Max(-1.0f, Math.Min(1.0f, buffer[bufferPos]));
                            }
                        }
                        //デクリメントして割る
                        sayCount--;
                    }
                }
            }

            // 最後に前掛けが残っていたら空を読む処理をしておく
            if (FillWithZeros && maxReadSize != count)
            {
                // データが薄いところはutilFillWithZerosで充填
                Array.Clear(buffer, offset + maxReadSize, count - maxReadSize);

                // The part after maxReadSize holds zeros, so the caller always gets count samples
                // with the unread tail silent.
                return count;
            }

            // Without FillWithZeros, the number of mixed samples is returned, which may be 0.
            return maxReadSize;
        }

        public bool CanSeek
        {
            get { return false; }
        }

        public WaveFormat WaveFormat
        {
            get { return _waveFormat; }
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

        /// <summary>
        /// 終了に向かったらRead時に無音を充填させない
        /// </summary>
        public bool FinishMode { get; set; } = false;

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // マネージ オブジェクトを破棄します。
                foreach (var sampleSource in _sampleSources.ToArray())
                {
                    // Iterating over a copy lets each source be removed from the list inside the
                    // loop.
                    sampleSource.Dispose();
                    _sampleSources.Remove(sampleSource);
                }
            }
        }
    }
}
