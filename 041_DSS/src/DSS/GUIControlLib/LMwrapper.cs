/*
 * Runs the free-trial license check through a TrialAccess object and stores the outcome and
 * remaining days in static fields, so any code can read them through IsFreeTrialLicense and
 * TrialLicenseRemainingDays without holding the instance. A successful check also shows a
 * remaining-days message box, throttled by the last-shown date, the install date and two
 * configured day counts. Callers construct the wrapper, call TrialLicenseCheck, and call LMEnd
 * when finished to release TrialAccess. The static LicenseCheck flag is only stored here for other
 * code to set and read.
 */
using System ;
using System.Text ;

using DSS;
using DSS.Component;
using DSS.UtilityLib;
using DSS.GUIResourceLib;
using OptionManagement ;


namespace DSS.GUIControlLib
{
	/// <summary>
	/// LMWrapper の概要の説明です。
	/// </summary>
	public class LMwrapper
	{
    private bool 			 blnStartflg ;
    private TrialAccess trialAccess ;

    /// <summary>
    /// These fields are static, so every instance shares them; the most recent TrialLicenseCheck
    /// call overwrites the values.
    /// </summary>
    private static bool blnTrialLicense ;
    private static int trialLicenseRemainingDays ;
    private static bool licenseCheck;

    public delegate void LMLicenseCheck(int iResult);

    public LMwrapper()
    {
      trialAccess = new TrialAccess();
    }

    /// <summary>
    /// Only an OK result returns true. Fatal, TrialOver, any other code, or any exception returns
    /// false with remainingDays left at 0. Init must run before WorkGroupChk on the same
    /// TrialAccess object.
    /// </summary>
    private bool FreeTrialCheck( ModuleType moduleType, string message, out int remainingDays )
    {
      remainingDays = 0;

      try
      {
        trialAccess.Init() ;
        // A code that matches no case leaves the switch and falls through to the final return
        // false.
        switch( (FreeTrialResult)trialAccess.WorkGroupChk() )
        {
        case FreeTrialResult.OK:
          Log.Output( Log.LogType.Info, "LMWrapper", "TrialAccess", "60日未満" );
          // Remaining days are queried only after an OK result, and the message may be shown
          // before the method returns.
          remainingDays = GetTrialLicenseRemainingDays();
          ShowTrialRestDate( moduleType, message, remainingDays );
          return true ;
        
        case FreeTrialResult.Fatal :
          Log.Output( Log.LogType.Info, "LMWrapper", "TrialAccess", "異常終了" );
          return false ;
        
        case FreeTrialResult.TrialOver :
          Log.Output( Log.LogType.Info, "LMWrapper", "TrialAccess", "60日以上" );
          return false ;
        }
      }
      catch (Exception exp) 
      {
        // The exception is logged and swallowed, so the caller only sees false.
        Log.Output( Log.LogType.Fatal, "LMWrapper","TrialAccess", "異常", exp );
      }
      return false ;
    }

    /// <summary>
    /// トライアルライセンスのチェック。結果と残り日数は IsFreeTrialLicense、TrialLicenseRemainingDays に保持します。
    /// </summary>
    public bool TrialLicenseCheck( ModuleType moduleType, string message )
    {
      // The static field is passed as the out argument, so it is overwritten on every call, and
      // becomes 0 on failure.
      blnTrialLicense = FreeTrialCheck( moduleType, message, out trialLicenseRemainingDays );
      return blnTrialLicense;
    }

    private int GetTrialLicenseRemainingDays()
    {
      int remainingLicenseDays = 0;
      if ( trialAccess != null )
      {
        // The count stays 0 if TrialAccess is null, because the ref value is only filled when the
        // call is made.
        trialAccess.WorkGroupLastDate( ref remainingLicenseDays );
      }
      return remainingLicenseDays;
    }

    /// <summary>
    /// 残り日数表示
    /// </summary>
    private void ShowTrialRestDate( ModuleType moduleType, string strMessage, int remainingDays )
    {
      Log.Output(Log.LogType.Info, System.Reflection.MethodBase.GetCurrentMethod(), "メソッドコール");
      if (IsDisplayRemainingLicenseDaysMessage(remainingDays) == false)
      {
        Log.Output(Log.LogType.Info, System.Reflection.MethodBase.GetCurrentMethod(), "Not Display License Remaining Date Message.");
        return;
      }
      // The days line is appended after the caller's message using a glossary format string.
      strMessage = strMessage + Environment.NewLine + string.Format(Glossary.GetString(4282), remainingDays.ToString ());
      string strCaption = "";
      // Module types other than the dictation (DS) and transcription (WS) modules get an empty caption.
      switch (moduleType)
      {
        case ModuleType.typeDM:
          strCaption = Glossary.GetString(1159);
          break;

        case ModuleType.typeTM:
          strCaption = Glossary.GetString(1028);
          break;
      }
      // The box is modal, so the license check does not continue until the user closes it.
      System.Windows.Forms.MessageBox.Show(strMessage, strCaption,
        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

      //メッセージが表示されたので、前回の日時を更新しておく
      CommonMethods.SetTrialLicenseMessageLastDisplayDateTime(DateTime.Now);
    }


    /// <summary>
    /// Decides whether to show the message. It returns true when the message was last shown before
    /// the install date, or when the remaining days are at or below the every-display threshold.
    /// Otherwise it shows the message once the interval has passed. Example: threshold 10 and
    /// interval 7 with 30 days left gives false if the message was shown 3 days ago and true if it
    /// was shown 7 days ago. With 5 days left it is always true.
    /// </summary>
    private bool IsDisplayRemainingLicenseDaysMessage(int remainingLicenseDays)
    {
      DateTime lastDisplayRemainingLicenseDateTime = CommonMethods.GetTrialLicenseMessageLastDisplayDateTime();
      DateTime installedDateTime = CommonMethods.GetInstalledDate();

      Log.Output(
        Log.LogType.Info, System.Reflection.MethodBase.GetCurrentMethod(),
        "lastDisplayRemainingLicenseDateTime=[{0}], installedDateTime=[{1}] remainingLicenseDays=[{2}],",
        lastDisplayRemainingLicenseDateTime.ToString(), installedDateTime.ToString(), remainingLicenseDays.ToString());
      
      //前回表示日時が導入日より前の場合
      if ( lastDisplayRemainingLicenseDateTime < installedDateTime )
      {
        //必ずメッセージを表示
        return true;
      }
      int everyDisplayDays = CommonMethods.GetTrialLicenseMessageEveryDisplayDays();
      if (remainingLicenseDays > everyDisplayDays)
      {
        //前回表示日時から指定施行間隔の日数が経過している場合は表示
        int intervalDays = CommonMethods.GetTrialLicenseMessageDisplayInterval();

        // Only the date parts are compared, so a message shown late yesterday counts as one full
        // day today.
        TimeSpan diff = DateTime.Now.Date - lastDisplayRemainingLicenseDateTime.Date;

        //おかしなことやっている場合があるため、チェックする。
        if (diff.TotalDays < 0)
        {
          // A negative gap means the last-shown date lies in the future, for example after the
          // clock was set back, so the message is shown anyway.
          return true;
        }

        if (diff.TotalDays >= intervalDays)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
      else
      {
        return true;
      }
    }
		
    /// <summary>
    /// Releases TrialAccess; call this once the wrapper is no longer needed.
    /// </summary>
    public void LMEnd()
    {
      Log.Output( Log.LogType.Info, "LMWrapper", "LMEnd", "メソッドコール" ) ;
      if( trialAccess != null )
      {
        trialAccess.Release() ;
      }
    }

    /// <summary>
    /// The module type is only logged; the returned name does not depend on it.
    /// </summary>
    public string GetUserName( ModuleType type )
    {
      Log.Output( Log.LogType.Info, "LMWrapper", "GetUserName", "メソッドコール。タイプ({0})",type.ToString() );
      return AppEnvironment.GetUserName();
    }

    public static bool LicenseCheck
    {
      get
      {
        return licenseCheck;
      }
      set
      {
        licenseCheck = value;
      }
    }

    /// <summary>
    /// トライアルライセンスのチェック結果。
    /// </summary>
    public static bool IsFreeTrialLicense
    {
      get
      {
        return blnTrialLicense;
      }
    }

    /// <summary>
    /// トライアルライセンスの残り日数。
    /// </summary>
    public static int TrialLicenseRemainingDays
    {
      get
      {
        return trialLicenseRemainingDays;
      }
    }

    /// <summary>
    /// The base type is uint because the failure codes exceed int.MaxValue; the WorkGroupChk result
    /// is cast to this enum.
    /// </summary>
    public enum FreeTrialResult : uint
    {
      OK        = 0,
      Fatal     = 0x80004005,
      TrialOver = 0x80040170
    }
	}
}
