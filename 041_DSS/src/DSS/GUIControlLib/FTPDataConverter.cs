/*
 * Converts FTP destination data in both directions between an ArrayList of CfgWfFTPInfo records
 * and an FTPProfileList of FTPProfile objects. Each direction copies the profile ID and then asks
 * the IOptionManager for the master profile with that ID. When one comes back, its name and
 * address are used; otherwise the name and address already on the source item are carried over.
 * The output collection is created before anything else, so a null option manager gives an empty
 * result rather than null.
 */
using System.Collections ;


using OptionManagement ;

namespace DSS.GUIControlLib
{
  /// <summary>
  /// FTPDataConverter の概要の説明です。
  /// </summary>
  public class FTPDataConverter
  {
    /// <summary>
    /// The private constructor keeps the class static-only; nothing creates instances of it.
    /// </summary>
    private FTPDataConverter()
    {
    }

    /// <summary>
    /// Produces one FTPProfile per input record, in input order. Every element of arrFTPInfo must
    /// be a CfgWfFTPInfo, since the typed foreach casts each item and throws on any other type.
    /// </summary>
    public static void ConvertFTPDataFromOption( ArrayList arrFTPInfo, out FTPProfileList objFTPProfileList, IOptionManager objOptionManager )
    {
      objFTPProfileList = new FTPProfileList() ;
      // The out list is already assigned here, so an early return still hands the caller a valid,
      // empty list.
      if( objOptionManager == null ) return ;
      
      foreach( CfgWfFTPInfo objFTPInfo in arrFTPInfo )
      { 
        FTPProfile objFTPProfile = new FTPProfile() ;
        objFTPProfile.ID = objFTPInfo.uiProfile ;
        CfgMfFTPProfile objCfgMfFTPProfile = null ;
        objOptionManager.GetCfgMfFTPProfile( objFTPInfo.uiProfile, out objCfgMfFTPProfile ) ;
        if( objCfgMfFTPProfile != null )
        {
          objFTPProfile.Name = objCfgMfFTPProfile.strProfileName ;
          objFTPProfile.Address = objCfgMfFTPProfile.strServerInformationAddress ;
        }
        // マスタのプロファイル名が削除されていた場合には、OPMから取ってくる
        else
        {
          objFTPProfile.Name = objFTPInfo.strName ;
          objFTPProfile.Address = objFTPInfo.strAddress ;
        }
        
        objFTPProfileList.Add( objFTPProfile ) ;
      }
    }

    /// <summary>
    /// This is the reverse of ConvertFTPDataFromOption. Master data, when found, overwrites the
    /// name and address held on the FTPProfile, so the saved records pick up renamed profiles.
    /// </summary>
    public static void ConvertFTPDataFromFileOperation( FTPProfileList objFTPProfileList, out ArrayList arrFTPInfo, IOptionManager objOptionManager )
    {
      arrFTPInfo = new ArrayList() ;
      if( objOptionManager == null ) return ;
      
      foreach( FTPProfile objFTPProfile in objFTPProfileList )
      { 
        CfgWfFTPInfo objFTPInfo = new CfgWfFTPInfo() ;
        objFTPInfo.uiProfile = objFTPProfile.ID ;
        CfgMfFTPProfile objCfgMfFTPProfile = null ;
        objOptionManager.GetCfgMfFTPProfile( objFTPProfile.ID, out objCfgMfFTPProfile ) ;
        if( objCfgMfFTPProfile != null )
        {
          objFTPInfo.strName = objCfgMfFTPProfile.strProfileName ;
          objFTPInfo.strAddress = objCfgMfFTPProfile.strServerInformationAddress ;
        }
        // マスタのプロファイル名が削除されていた場合には、OPMから取ってくる
        else
        {
          objFTPInfo.strName = objFTPProfile.Name ;
          objFTPInfo.strAddress = objFTPProfile.Address ;
        }
        
        arrFTPInfo.Add( objFTPInfo ) ;
      }
    }
  }
}
