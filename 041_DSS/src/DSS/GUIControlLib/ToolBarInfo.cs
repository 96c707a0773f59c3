/*
 * Builds two lookup tables when constructed that map ToolBarType values to button images loaded by
 * resource name through GUIResourceLib.Accessor. One table uses the resources ending in _22 and
 * the other those ending in _32. GetImage chooses a table by IconSize and returns the stored image
 * for the button, or null. Alias members in both enums share values with primary members, so a
 * lookup by either name reaches the same entry. Each instance loads and holds its own full set of
 * images.
 */
using System.Collections ;
using System.Drawing ;

using DSS ;

namespace DSS.GUIControlLib
{
  /// <summary>
  /// ToolBarInfo の概要の説明です。
  /// </summary>
  public class ToolBarInfo
  {
    /// <summary>
    /// Icon22 and Icon32 are the same values as Small and Large, so GetImage treats them the same.
    /// </summary>
    public enum IconSize
    {
      Small ,
      Large ,
      Icon22 = Small ,
      Icon32 = Large ,
    }

    /// <summary>
    /// Primary members are numbered from 0 in declaration order. The aliases at the end reuse
    /// existing values, so they add no table entries. Because they share values, ToString on such a
    /// value may return either name, so no code should depend on which name it returns.
    /// </summary>
    public enum ToolBarType
    {
      NewDictation ,
      EditDictation ,
      ConvertDictation ,
      StartVoiceRecognition ,
      ImportDictation ,
      ExportDictation ,
      SpritButton ,
      JoinButton ,
      Encrypt ,
      Decrypt ,
      OpenDocument ,
      AssociateWithDocument ,
      RemoveAssociateWithDocument ,
      InsertIndexMark ,
      DeleteIndexMark ,
      ViewAllIndexMark ,
      IntroScan ,
      EditJobData ,
      ChangeStatus ,
      Refresh ,
      SwichPlaybackControl ,
      HotkeyON ,
      HotkeyOFF ,
      PCSpeaker ,
      DeviceSpeaker ,
      Cut ,
      Copy ,
      Paste ,
      Delete ,
      CopyToFolder ,
      MoveToFolder ,
      SendViaEMail ,
      SeneViaFTP ,
      SendAndReceive ,
      // the names of the main window's hotkey and speaker buttons
      MENU_SETUP_KEYBOARD_ON_22 = HotkeyON ,
      MENU_SETUP_KEYBOARD_OFF_22 = HotkeyOFF ,
      SELECT_SPEAKER_PC_ON_22 = PCSpeaker ,
      SELECT_SPEAKER_DICTATION_MICRO_OFF_22 = DeviceSpeaker ,
    }


    /// <summary>
    /// Keys are boxed ToolBarType values and values are Image objects. Both tables are filled once
    /// and never modified afterwards.
    /// </summary>
    private Hashtable smallHash ;
    private Hashtable largeHash ;
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ToolBarInfo()
    {
      // All images are loaded here; any exception thrown while loading one propagates out of the
      // constructor.
      this.DesignInitilize();
   
    }

    private void DesignInitilize()
    {
      this.SmallInit();

      this.LargeInit();
    }

    /// <summary>
    /// ボタンイメージ小Hashの生成
    /// </summary>
    private void SmallInit()
    {
      // Hashtable.Add throws on a duplicate key, so each value may be added only once. An alias
      // such as MENU_SETUP_KEYBOARD_ON_22 must not be added next to HotkeyON.
      this.smallHash = new Hashtable();

      // Entries are listed alphabetically by member name, not in enum order, and each of the 34
      // primary members appears exactly once.
      this.smallHash.Add( ToolBarType.AssociateWithDocument , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_AssociateDocument_22" ) );
      this.smallHash.Add( ToolBarType.ChangeStatus , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_ChangeStatus_22" ) );
      // Resource names do not always match member names, for example ConvertFileFormat for
      // ConvertDictation and SubmitEmail for SendViaEMail. A new button's key and resource string
      // must be paired by hand here and in LargeInit.
      this.smallHash.Add( ToolBarType.ConvertDictation , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_ConvertFileFormat_22" ) );
      this.smallHash.Add( ToolBarType.Copy , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Copy_22" ) );
      this.smallHash.Add( ToolBarType.CopyToFolder , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_CopyToFolder_22" ) );
      this.smallHash.Add( ToolBarType.Cut , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Cut_22" ) );
      this.smallHash.Add( ToolBarType.Decrypt , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Decrypt_22" ) );
      this.smallHash.Add( ToolBarType.Delete , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Delete_22" ) );
      this.smallHash.Add( ToolBarType.DeleteIndexMark , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_DeleteIndex_22" ) );
      this.smallHash.Add( ToolBarType.DeviceSpeaker , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_DeviceSpeaker_22" ) );
      this.smallHash.Add( ToolBarType.EditDictation , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_EditDictation_22" ) );
      this.smallHash.Add( ToolBarType.EditJobData , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_EditJobData_22" ) );
      this.smallHash.Add( ToolBarType.Encrypt , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Encrypt_22" ) );
      this.smallHash.Add( ToolBarType.ExportDictation , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Export_22" ) );
      // The hotkey buttons use the Disable and Enable resources for OFF and ON, and HotkeyON's
      // image is also what the MENU_SETUP_KEYBOARD_ON_22 alias finds.
      this.smallHash.Add( ToolBarType.HotkeyOFF , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_DisableHotkey_22" ) );
      this.smallHash.Add( ToolBarType.HotkeyON , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_EnableHotkey_22" ) );
      this.smallHash.Add( ToolBarType.ImportDictation , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Import_22" ) );
      this.smallHash.Add( ToolBarType.InsertIndexMark , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_AddIndex_22" ) );
      this.smallHash.Add( ToolBarType.IntroScan , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_IntroScan_22" ) );
      this.smallHash.Add( ToolBarType.JoinButton , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Join_22" ) );
      this.smallHash.Add( ToolBarType.MoveToFolder , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_MoveToFolder_22" ) );
      this.smallHash.Add( ToolBarType.NewDictation , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_NewDictation_22" ) );
      this.smallHash.Add( ToolBarType.OpenDocument , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_OpenDocumet_22" ) );
      this.smallHash.Add( ToolBarType.Paste , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Paste_22" ) );
      this.smallHash.Add( ToolBarType.PCSpeaker , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_PCSpeaker_22" ) );
      this.smallHash.Add( ToolBarType.Refresh , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Refresh_22" ) );
      this.smallHash.Add( ToolBarType.RemoveAssociateWithDocument , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_RemoveAssosiation_22" ) );
      this.smallHash.Add( ToolBarType.SendAndReceive , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_SendReceive_22" ) );
      this.smallHash.Add( ToolBarType.SendViaEMail , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_SubmitEmail_22" ) );
      this.smallHash.Add( ToolBarType.SeneViaFTP , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_SubmitFTP_22" ) );
      this.smallHash.Add( ToolBarType.SpritButton , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Split_22" ) );
      this.smallHash.Add( ToolBarType.StartVoiceRecognition , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_StartVoiceRecognition_22" ) );
      this.smallHash.Add( ToolBarType.SwichPlaybackControl , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_ViewPlaybackWindow_22" ) );
      this.smallHash.Add( ToolBarType.ViewAllIndexMark , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_ViewIndex_22" ) );
    }

    /// <summary>
    /// ボタンイメージ大Hashの生成
    /// </summary>
    private void LargeInit()
    {
      // Mirrors SmallInit with the _32 resources and the same key set, so every button resolves at
      // both sizes; keep the two lists in step.
      this.largeHash = new Hashtable();

      this.largeHash.Add( ToolBarType.AssociateWithDocument , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_AssociateDocument_32" ) );
      this.largeHash.Add( ToolBarType.ChangeStatus , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_ChangeStatus_32" ) );
      this.largeHash.Add( ToolBarType.ConvertDictation , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_ConvertFileFormat_32" ) );
      this.largeHash.Add( ToolBarType.Copy , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Copy_32" ) );
      this.largeHash.Add( ToolBarType.CopyToFolder , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_CopyToFolder_32" ) );
      this.largeHash.Add( ToolBarType.Cut , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Cut_32" ) );
      this.largeHash.Add( ToolBarType.Decrypt , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Decrypt_32" ) );
      this.largeHash.Add( ToolBarType.Delete , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Delete_32" ) );
      this.largeHash.Add( ToolBarType.DeleteIndexMark , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_DeleteIndex_32" ) );
      this.largeHash.Add( ToolBarType.DeviceSpeaker , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_DeviceSpeaker_32" ) );
      this.largeHash.Add( ToolBarType.EditDictation , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_EditDictation_32" ) );
      this.largeHash.Add( ToolBarType.EditJobData , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_EditJobData_32" ) );
      this.largeHash.Add( ToolBarType.Encrypt , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Encrypt_32" ) );
      this.largeHash.Add( ToolBarType.ExportDictation , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Export_32" ) );
      this.largeHash.Add( ToolBarType.HotkeyOFF , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_DisableHotkey_32" ) );
      this.largeHash.Add( ToolBarType.HotkeyON , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_EnableHotkey_32" ) );
      this.largeHash.Add( ToolBarType.ImportDictation , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Import_32" ) );
      this.largeHash.Add( ToolBarType.InsertIndexMark , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_AddIndex_32" ) );
      this.largeHash.Add( ToolBarType.IntroScan , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_IntroScan_32" ) );
      this.largeHash.Add( ToolBarType.JoinButton , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Join_32" ) );
      this.largeHash.Add( ToolBarType.MoveToFolder , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_MoveToFolder_32" ) );
      this.largeHash.Add( ToolBarType.NewDictation , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_NewDictation_32" ) );
      this.largeHash.Add( ToolBarType.OpenDocument , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_OpenDocumet_32" ) );
      this.largeHash.Add( ToolBarType.Paste , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Paste_32" ) );
      this.largeHash.Add( ToolBarType.PCSpeaker , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_PCSpeaker_32" ) );
      this.largeHash.Add( ToolBarType.Refresh , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Refresh_32" ) );
      this.largeHash.Add( ToolBarType.RemoveAssociateWithDocument , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_RemoveAssosiation_32" ) );
      this.largeHash.Add( ToolBarType.SendAndReceive , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_SendReceive_32" ) );
      this.largeHash.Add( ToolBarType.SendViaEMail , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_SubmitEmail_32" ) );
      this.largeHash.Add( ToolBarType.SeneViaFTP , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_SubmitFTP_32" ) );
      this.largeHash.Add( ToolBarType.SpritButton , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_Split_32" ) );
      this.largeHash.Add( ToolBarType.StartVoiceRecognition , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_StartVoiceRecognition_32" ) );
      this.largeHash.Add( ToolBarType.SwichPlaybackControl , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_ViewPlaybackWindow_32" ) );
      this.largeHash.Add( ToolBarType.ViewAllIndexMark , GUIResourceLib.Accessor.GetImage( "DM_TM_Icon_TB_ViewIndex_32" ) );
    }

    /// <summary>
    /// 指定のアイコンサイズ、指定のボタンのImageを戻します。
    /// </summary>
    /// <param name="type">ToolButtonのTag値</param>
    /// <param name="size">小アイコンか、大アイコンか</param>
    /// <returns>Image</returns>
    public Image GetImage( ToolBarInfo.ToolBarType type , ToolBarInfo.IconSize size )
    {
      // Small and Icon22 read smallHash, and Large and Icon32 read largeHash. Any other IconSize
      // value, such as a cast integer, gives null, and a key missing from a table also gives null.
      // Example: (HotkeyON, Icon32) returns the EnableHotkey_32 image, and
      // (MENU_SETUP_KEYBOARD_ON_22, Small) returns the same object as (HotkeyON, Small). The same
      // Image object is returned on every call, so a caller that disposes it affects later
      // lookups.
      Image theImage ;

      if( size == IconSize.Small )
        theImage = this.smallHash[type] as Image ;
      else
        if( size == IconSize.Large )
        theImage = this.largeHash[type] as Image ;
      else
        theImage = null ;

      return theImage ;
    }
  }

  
}
