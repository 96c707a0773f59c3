// Stand-in for the trial licence component that 041's LMwrapper asks whether the work group's
// free trial may still run (WorkGroupChk) and how many days of it are left (WorkGroupLastDate).
// A licence component can't be had here, so the stand-in always refuses: the trial is over and
// no days are left.
namespace DSS.Component
{
	public class TrialAccess
	{
		/// <summary>WorkGroupChk's answer: the trial period is over (LMwrapper.FreeTrialResult.TrialOver)</summary>
		private const uint TrialOver = 0x80040170;

		public void Init()
		{
		}

		public uint WorkGroupChk()
		{
			return TrialOver;
		}

		public void WorkGroupLastDate(ref int remainingDays)
		{
			remainingDays = 0;
		}

		public void Release()
		{
		}
	}
}
