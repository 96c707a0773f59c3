using DSS.DictationLib;

namespace DSS.PlayerLib
{
	/// <summary>
	/// A converter of dictations (ConverterBase and its format conversion, split and join): started
	/// once, it reports its progress and status and, when complete, the dictations it made.
	/// </summary>
	public interface IConverter
	{
		event NumericValueEventHandler UpdateProgress;
		event UpdateConvertStatusEventHandler UpdateStatus;
		ResultCode Start();
		ResultCode Start(bool sync);
		ResultCode Stop();
		ResultCode GetProgress(out int progress);
		ResultCode GetStatus(out ConverterStatus status);
		ResultCode GetAssumedOutputDictations(out DictationReference[] dictations);
	}
}
