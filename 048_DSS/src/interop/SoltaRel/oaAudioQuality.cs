/*
 * Audio quality codes group by range: DSS in 2–9, WMA in 16–23, PCM in 32–34, and plain WMA, PCM
 * and MP3 at 64, 80 and 96.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace interop.SoltaRel
{
  public enum oaAudioQuality
  {
    OA_AUDIO_QUALITY_UNKNOWN = 0,
    /// <summary>
    /// Each DSS _SCVA variant is its base value plus one (SP 4→5, LP 2→3, QP 8→9), and each WMA
    /// S-prefixed mode is its plain mode plus four (for example, LP 16→SLP 20).
    /// </summary>
    OA_AUDIO_QUALITY_DSS_SP = 4,
    OA_AUDIO_QUALITY_DSS_SP_SCVA = 5,
    OA_AUDIO_QUALITY_DSS_LP = 2,
    OA_AUDIO_QUALITY_DSS_LP_SCVA = 3,
    OA_AUDIO_QUALITY_DSS_QP = 8,
    OA_AUDIO_QUALITY_DSS_QP_SCVA = 9,
    OA_AUDIO_QUALITY_WMA_LP = 16,
    OA_AUDIO_QUALITY_WMA_SP = 17,
    OA_AUDIO_QUALITY_WMA_HQ = 18,
    OA_AUDIO_QUALITY_WMA_XQ = 19,
    OA_AUDIO_QUALITY_WMA_SLP = 20,
    OA_AUDIO_QUALITY_WMA_SSP = 21,
    OA_AUDIO_QUALITY_WMA_SHQ = 22,
    OA_AUDIO_QUALITY_WMA_SXQ = 23,
    OA_AUDIO_QUALITY_PCM_LP = 32,
    OA_AUDIO_QUALITY_PCM_SP = 33,
    OA_AUDIO_QUALITY_PCM_HQ = 34,
    OA_AUDIO_QUALITY_WMA = 64,
    OA_AUDIO_QUALITY_PCM = 80,
    OA_AUDIO_QUALITY_MP3 = 96,
  }
}
