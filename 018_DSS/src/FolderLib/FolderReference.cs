/*
 * Extends FolderBase with a numeric folder ID, an ID string taken from the folder path, a list of
 * child folders and a stored XML type value. IDs come from a static counter shared by all
 * instances. SubFolder, CustomFolder and DeviceRoot folders either draw the next counter value or
 * take a supplied ID, depending on the constructor, while other types keep ID 0 unless the
 * four-argument constructor is told to use the ID. The counter advances through Interlocked and
 * restarts at 1 once it reaches int.MaxValue.
 */
using System;

using DSS.FileOperationLib;
using DSS.FileOperationLib.FolderAttributes;

namespace DSS.FolderLib
{
    /// <summary>
    /// フォルダ(読み書き専用)プロパティを保持するクラス
    /// </summary>
    public class FolderReference : FolderBase
    {
        /// <summary>
        /// Null until assigned. The copy constructor shares the source's list object rather than
        /// copying it, so adding to one folder's list shows in the other.
        /// </summary>
        protected System.Collections.Generic.List<FolderReference> subFolders = null;	//!< フォルダプロパティ(サブフォルダ)
    
        /// <summary>
        /// Readonly, so the ID is fixed in a constructor. It stays 0 for folder types that are not
        /// given an ID.
        /// </summary>
        private readonly int objectID;				//!< 同時読み込み時に参照番号の重複を避けるためのID
        /// <summary>
        /// Path text taken from GetHashKey at construction. It changes only when UpdateIDString
        /// runs, not when TargetPath is reassigned.
        /// </summary>
        private String idString;					//!< QuickLook表示アイテムのID
        private uint uiTypeInXML;					//!< XMLのtype属性値
        /// <summary>
        /// Static, so every FolderReference in the process draws from one sequence. It holds the
        /// last ID handed out; for example, 41 means the next generated ID is 42.
        /// </summary>
        private static int lastFolderID = 0;		//!< 生成したFolderReferenceのID（ひとつ前に生成した値）

        /// <summary>
        /// No path is given, so idString stays null and objectID stays 0.
        /// </summary>
        internal FolderReference(FolderType folderType) : base(folderType)
        {
            // no code here
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="targetPath">フォルダパス</param>
        /// <param name="folderType">フォルダタイプ</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Performance" , "CA1800:doSourceCodeAnalysisRuleComment" , Justification = "To avoid buildwarning" )]
        internal FolderReference(String targetPath, FolderType folderType) : base (targetPath, folderType)
        {
            // Relies on the path set by the base constructor, which has already run by this point.
            this.idString = GetHashKey();

            if (FolderType == FolderType.SubFolder || FolderType == FolderType.CustomFolder || FolderType == FolderType.DeviceRoot)
            {
                int folderId = 0;
                // At int.MaxValue an increment would wrap to int.MinValue, so the counter restarts
                // at 1 and 1 is used. Otherwise Interlocked.Increment returns the new value; for
                // example, 7 becomes 8 and 8 is the ID.
                if ( Equals( lastFolderID , int.MaxValue ) )
                {
                    System.Threading.Interlocked.Exchange( ref FolderReference.lastFolderID , 1 );
                    folderId = 1;
                }
                else
                {
                    folderId = System.Threading.Interlocked.Increment(ref FolderReference.lastFolderID);
                }
                this.objectID = folderId;
            }
        }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="targetPath">フォルダパス</param>
		/// <param name="folderType">フォルダタイプ</param>
		/// <param name="folderID">folderId</param>
		
        internal FolderReference(String targetPath, FolderType folderType, int folderID) : base (targetPath, folderType)
        {
			this.idString = GetHashKey();
			
            // The supplied ID is used as given, even when negative, and the shared counter is not
            // advanced.
            if(FolderType == FolderType.SubFolder || FolderType == FolderType.CustomFolder || FolderType == FolderType.DeviceRoot)
            {
                this.objectID = folderID;
            }
        }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="targetPath">フォルダパス</param>
		/// <param name="folderType">フォルダタイプ</param>
		/// <param name="folderID">folderId</param>
		/// <param name="useFolderID">useFolderID</param>

        internal FolderReference( String targetPath, FolderType folderType , int folderID , bool useFolderID ) : base( targetPath , folderType )
        {
			this.idString = GetHashKey();
			
            // useFolderID extends ID assignment to types other than SubFolder, CustomFolder and
            // DeviceRoot. A negative folderID means draw a new ID from the counter; for example,
            // -1 with lastFolderID at 10 gives 11.
            if(useFolderID == true || FolderType == FolderType.SubFolder || FolderType == FolderType.CustomFolder || FolderType == FolderType.DeviceRoot)
            {
                if (folderID < 0)
                {
                    if ( Equals( lastFolderID, int.MaxValue ) )
                    {
                        System.Threading.Interlocked.Exchange( ref FolderReference.lastFolderID , 1 );
                        folderID = 1;
                    }
                    else
                    {
                        folderID = System.Threading.Interlocked.Increment( ref FolderReference.lastFolderID );
                    }
                }
                this.objectID = folderID;
            }
        }

		/// <summary>
		/// テンプレートファイル追加時にテンプレートファイル名の変更を反映する
		/// </summary>
		internal void UpdateIDString()
		{
			// Call this after TargetPath changes so that IDString follows the new path.
			this.idString = GetHashKey();
		}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="srcFolderReference">コピーするFolderReferenceクラス</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Performance" , "CA1800:doSourceCodeAnalysisRuleComment" , Justification = "To avoid buildwarning" )]
        public FolderReference(FolderReference srcFolderReference) : base (srcFolderReference)
        {
            this.idString	= srcFolderReference.IDString;
            // Keeps the source's ID rather than drawing a new one, so the copy and the source
            // report the same FolderID.
            this.objectID	= srcFolderReference.FolderID;
            this.subFolders	= srcFolderReference.SubFolders;
            this.uiTypeInXML= srcFolderReference.TypeInXML;
        }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="targetPath">フォルダパス</param>
		/// <param name="folderType">フォルダタイプ</param>
		/// <param name="folderID">フォルダID</param>
		/// <param name="srcFolderReference">コピーするFolderReferenceクラス</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Performance" , "CA1800:doSourceCodeAnalysisRuleComment" , Justification = "To avoid buildwarning" )]
        public FolderReference(String targetPath, FolderType folderType, int folderID, FolderReference srcFolderReference) : base (targetPath, folderType)
		{
			// Runs after the base constructor has set this folder's type and path. Defaults
			// therefore follow this folder's type, and the path comes from targetPath, not from
			// the source.
			this.CopyFrom( srcFolderReference );
			
			if( srcFolderReference.TargetName!=null )
			{
				this.targetName = new Name( srcFolderReference.TargetName ); 
			}

			this.idString = GetHashKey();
			
            if(FolderType == FolderType.SubFolder || FolderType == FolderType.CustomFolder || FolderType == FolderType.DeviceRoot)
            {
                if (folderID < 0)
                {
                    if ( Equals( lastFolderID , int.MaxValue ) )
                    {
                        System.Threading.Interlocked.Exchange( ref FolderReference.lastFolderID , 1 );
                        folderID = 1;
                    } 
                    else
                    {
                        folderID = System.Threading.Interlocked.Increment( ref FolderReference.lastFolderID );
                    }
                }
                this.objectID = folderID;
			}
		}

        public String IDString
        {
            get
            {
                return this.idString;
            }
        }

        public int FolderID
        {
            get
            {
                return this.objectID;
            }
        }

        /// <summary>
        /// サブフォルダのリストを取得する
        /// </summary>
        /// <returns>サブフォルダのリスト</returns>
        public System.Collections.Generic.List<FolderReference> SubFolders
        {
            get
            {
                return subFolders;
            }
            set
            {
                subFolders	= value;
            }
        }

        /// <summary>
        /// type属性
        /// </summary>
        /// <returns>type属性</returns>
        public uint TypeInXML
        {
            get
            {
                return this.uiTypeInXML;
            }
            set
            {
                this.uiTypeInXML	= value;
            }
        }
    }
}
