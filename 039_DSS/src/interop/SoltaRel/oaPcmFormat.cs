namespace interop.SoltaRel;

/// <summary>
/// The WAV format a DSS file is converted to: DEFAULT follows the file's own recording format.
/// </summary>
public enum oaPcmFormat
{
	OA_PCM_FORMAT_DEFAULT = 0,
	OA_PCM_FORMAT_11kHz_16bit_MONO = 1,
	OA_PCM_FORMAT_16kHz_16bit_MONO = 2,
	OA_PCM_FORMAT_22kHz_16bit_MONO = 3
}
