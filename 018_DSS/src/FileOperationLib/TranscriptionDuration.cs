/*
 * Accumulates stopwatch time, in milliseconds, into Duration, clamped to the uint range. The
 * stopwatch only runs when the object is built for the transcription module. Finish adds the
 * elapsed time unless the run was cancelled and lasted 10 seconds or less.
 */
using System.Diagnostics;

namespace DSS.FileOperationLib;

public class TranscriptionDuration
{
  private const uint NonCountDuration = 10000;
  public uint Duration { get; private set; }

  private bool IsTranscriptionModule { get; set; }

  private Stopwatch DurationCounter { get; set; }

  public TranscriptionDuration()
  {
    this.Duration = 0U;
    this.IsTranscriptionModule = false;
    this.DurationCounter = new Stopwatch();
    this.DurationCounter.Reset();
  }

  public TranscriptionDuration(uint startingDuration, bool isTranscriptionModule)
    : this()
  {
    this.Duration = startingDuration;
    this.IsTranscriptionModule = isTranscriptionModule;
  }

  public void Start()
  {
    if (!this.IsTranscriptionModule)
      return;
    this.DurationCounter.Start();
  }

  public void Stop() => this.DurationCounter.Stop();

  public void Finish(DictationStatus status)
  {
    // Only status values 0 and 3 count as not cancelled.
    bool isCancel = !(status == (DictationStatus)0 || status == (DictationStatus)3);
    this.Finish(isCancel);
  }

  public void Finish(bool isCancel)
  {
    this.DurationCounter.Stop();
    long elapsedMilliseconds = this.DurationCounter.ElapsedMilliseconds;
    this.DurationCounter.Reset();
    if (isCancel && elapsedMilliseconds <= 10000L)
      return;
    this.Duration = TranscriptionDuration.SumWithinUint(this.Duration, elapsedMilliseconds);
  }

  public static uint SumWithinUint(long value1, long value2)
  {
    long total = value1 + value2;
    // Out-of-range totals saturate: uint.MaxValue - 5 plus 10 gives uint.MaxValue, and a negative
    // total does too.
    return total < 0L || total > (long) uint.MaxValue ? uint.MaxValue : (uint) total;
  }
}
