/*
 * Orders tree nodes for display. When both nodes are device nodes (no folder, or a dictation or
 * dictation template folder), CompareDevice decides: DKIND_KOUKARECORD devices come first,
 * DKIND_VOICERECORD devices next ordered by folder number, and other devices last. Folder nodes
 * are ranked by a fixed table that maps folder type to a number, lower first, and equal ranks are
 * sorted by target name. Comparing two device nodes clears both nodes' NewAdded flags, so the
 * new-node rule only decides the first device comparison each node takes part in.
 */
using System.Collections;
using System.Windows.Forms;
using DSS.DeviceOperation;
using DSS.FolderLib;
using DSS.FileOperationLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ツリーノードの表示順を決めるクラスです。
	/// </summary>
    public class TreeNodeSorter : IComparer
	{

		/// <summary>
		/// Maps each FolderType to its rank; filled once in the constructor and only read
		/// afterwards.
		/// </summary>
		private Hashtable folderTypeOrder;

		public TreeNodeSorter()
		{
            InitFolderTypeOrder();
		}

        private void InitFolderTypeOrder()
        {
            folderTypeOrder = new Hashtable();

            //表示順は、番号が小さい順に正方向に表示されていきます。

            //デバイスフォルダは最後に表示したい。
            folderTypeOrder.Add(FolderType.DictationFolder, FOLDER_DEVICENEWER);
            // Device folders rank 100 and 101. That is above every sequential rank below (0 to
            // 33), so they sort after all listed folders but before Unknown at 1000.
            folderTypeOrder.Add(FolderType.DictationTemplateFolder, FOLDER_DEVICENEWER + 1);

            int folderOrder = 0;
            // Ranks follow the order of these lines, starting from 0. Hashtable.Add throws on a
            // repeated key, so each folder type may appear only once.
            folderTypeOrder.Add(FolderType.UncompletedFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.EditingFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.PelletixCommonFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.PelletixVRFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.ConferenceFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.PausedDictation, folderOrder++);
            folderTypeOrder.Add(FolderType.InputArrangeCompleteFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.TypistArrangeCompleteFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.RequestFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.CompletedFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.EncryptFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.DictationOutBox, folderOrder++);
            folderTypeOrder.Add(FolderType.DictationInbox, folderOrder++);
            folderTypeOrder.Add(FolderType.SentItem, folderOrder++);
            folderTypeOrder.Add(FolderType.DownloadTray, folderOrder++);
            folderTypeOrder.Add(FolderType.DocumentTray, folderOrder++);
            folderTypeOrder.Add(FolderType.TranscriptionFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.ArchiveFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.LinkDataFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.LocalFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.LogFoward, folderOrder++);
            folderTypeOrder.Add(FolderType.UserFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.RemoteRecorderFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.CloudUploadFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.ConferenceRoomFolder, folderOrder++);

            folderTypeOrder.Add(FolderType.ScanFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.ScanStockFolder, folderOrder++);
            folderTypeOrder.Add(FolderType.IntroduceFront, folderOrder++);
            folderTypeOrder.Add(FolderType.IntroduceBehind, folderOrder++);
            folderTypeOrder.Add(FolderType.IntroduceList, folderOrder++);

            folderTypeOrder.Add(FolderType.IntroduceCompleted, folderOrder++);

            //RecycleBoxは、IntroduceListの下にする
            folderTypeOrder.Add(FolderType.IntroduceRecycleBox, folderOrder++);
            folderTypeOrder.Add(FolderType.Backup, folderOrder++);
            folderTypeOrder.Add(FolderType.RecycleBox, folderOrder++);

            //フォルダ種別不明時
            folderTypeOrder.Add(FolderType.Unknown, 1000);
        }

        /// <summary>
        /// Must stay above the last sequential rank for device folders to follow the other folders.
        /// </summary>
        const int FOLDER_DEVICENEWER = 100;

        private int CompareDevice(DSSTreeNode x, DSSTreeNode y)
        {
            // A node without a device gives no order.
            if ((x.TreeDevice == null) || (y.TreeDevice == null))
            {
                return 0;
            }

            DeviceTypeKind deviceTypeX = DeviceTypeKind.DKIND_NA;
            DeviceTypeKind deviceTypeY = DeviceTypeKind.DKIND_NA;

            // The type is read only while the device's critical section is held. If the section
            // cannot be entered, the type stays DKIND_NA and the node is treated as an other
            // device.
            using (AutoCriticalSection ac = new AutoCriticalSection(x.TreeDevice))
            {
                if (ac.IsEnable())
                {
                    x.TreeDevice.GetType(out deviceTypeX);
                }
            }
            using (AutoCriticalSection ac = new AutoCriticalSection(y.TreeDevice))
            {
                if (ac.IsEnable())
                {
                    y.TreeDevice.GetType(out deviceTypeY);
                }
            }

            //更可記録は先頭にしたいので、更可記録側に先行しない結果を返す
            if (deviceTypeX == DeviceTypeKind.DKIND_KOUKARECORD)
            {
                //どちらも更可記録なら新規追加かどうかで比較
                if (deviceTypeY == DeviceTypeKind.DKIND_KOUKARECORD)
                {
                    //xが新規追加されたならば前に、yが新規追加されたならば後ろに
                    if (x.NewAdded)
                    {
                        // A positive result places x after y, so among two DKIND_KOUKARECORD nodes
                        // the newly added one goes last.
                        return 1;
                    }
                    if (y.NewAdded)
                    {
                        return -1;
                    }
                    //新規追加ではない場合はソートしない結果を返す
                    return 0;
                }

                //ボイスレコーダは後に
                return -1;
            }

            //ボイスレコーダは更可記録の後、更可記録以外のデバイスの前になるようにしたいので、
            //更可記録以外に先行しない結果を返す。
            if (deviceTypeX == DeviceTypeKind.DKIND_VOICERECORD)
            {
                //yが更可記録ならば後ろに、
                if (deviceTypeY == DeviceTypeKind.DKIND_KOUKARECORD)
                {
                    return 1;
                }

                //どちらもボイスレコーダならフォルダ番号で比較。
                if (deviceTypeY == DeviceTypeKind.DKIND_VOICERECORD)
                {
                    //xが新規追加されたならば前に、yが新規追加されたならば後ろに
                    if (x.NewAdded)
                    {
                        return 1;
                    }
                    if (y.NewAdded)
                    {
                        return -1;
                    }
                    //新規追加ではない場合は、比較結果を返す
                    if (x.TreeDeviceFolderNo == y.TreeDeviceFolderNo)
                    {
                        // Voice recorder nodes with equal folder numbers keep their order;
                        // otherwise the lower number sorts first, e.g. folder 1 before folder 3.
                        return 0;
                    }
                    else if (x.TreeDeviceFolderNo > y.TreeDeviceFolderNo)
                    {
                        return 1;
                    }
                    return -1;
                }
                //yが更可記録以外ならば前に
                return -1;
            }

            //更可記録かボイスレコーダにだけ先行する結果を返す。それ以外は比較しない結果を返す
            if ((deviceTypeY == DeviceTypeKind.DKIND_KOUKARECORD) || (deviceTypeY == DeviceTypeKind.DKIND_VOICERECORD))
            {
                // Here x is neither recorder kind, so it follows a y of either kind.
                return 1;
            }
            //ここには更可記録とボイスレコーダ以外がくる。新規追加ならば前、それ以外なら順序を保持する。
            if (x.NewAdded)
            {
                return 1;
            }
            if (y.NewAdded)
            {
                return -1;
            }
            // Two other devices, neither of them new, are left in place.
            return 0;
        }

		/// <summary>
		/// IComparer メンバ
		/// </summary>
		/// <param name="x">比較対象１</param>
		/// <param name="y">比較対象２</param>
		/// <returns>
		/// 等しいとき 0
		/// xが大きいとき 1
		/// xが小さいとき -1
		/// </returns>
		public int Compare(object x, object y)
		{
			DSSTreeNode tx = x as DSSTreeNode;
			DSSTreeNode ty = y as DSSTreeNode;

			// Nulls and objects that are not DSSTreeNode compare as equal.
			if (tx==null||ty==null)  //null時
			{
				return 0;
			}

			//xがデバイスならば
			if (tx.TreeFolder == null 
				|| tx.TreeFolder.FolderType == FolderType.DictationFolder 
				|| tx.TreeFolder.FolderType == FolderType.DictationTemplateFolder)
			{
				//yもデバイスならば
				if (ty.TreeFolder == null 
					|| ty.TreeFolder.FolderType == FolderType.DictationFolder 
					|| ty.TreeFolder.FolderType == FolderType.DictationTemplateFolder)
				{
                    //デバイス同士で比較する
					int result = CompareDevice(tx, ty);
                    // The flags are reset after comparing, so a node counts as new only once.
                    tx.NewAdded = false;
                    ty.NewAdded = false;
                    return result;
				}
			}

			//どちらかが非フォルダならば比較しない
			if (tx.TreeFolder == null || ty.TreeFolder == null)
			{
				// A node with no folder, when the other node is not a device node, compares as
				// equal.
				return 0;
			}

            //ソート順決定
			if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.SimpleMobile)
			{
				//リンクデータフォルダは他のフォルダよりも下
				if (tx.TreeFolder.FolderType == FolderType.LinkDataFolder && ty.TreeFolder.FolderType != FolderType.LinkDataFolder)
				{
					// SimpleMobile only: a link data folder goes after every other folder node
					// reaching this step. This overrides its rank of 18, which would otherwise
					// place it before, for example, RecycleBox at 33.
					return 1;
				}
				if (ty.TreeFolder.FolderType == FolderType.LinkDataFolder && tx.TreeFolder.FolderType != FolderType.LinkDataFolder)
				{
					return -1;
				}
			}

            // A folder type missing from the table gives null, and the pair is treated as equal.
            object order1 = folderTypeOrder[tx.TreeFolder.FolderType];
            object order2 = folderTypeOrder[ty.TreeFolder.FolderType];
            if ((order1 == null) || (order2 == null))
            {
                return 0;
            }

            int targetcode1 = (int)order1;
            int targetcode2 = (int)order2;

            if (targetcode1 != targetcode2)
            {
                // The rank difference is the result: EditingFolder at 1 against RecycleBox at 33
                // gives -32, so EditingFolder comes first. The ranks stay small, so the
                // subtraction cannot overflow.
                return targetcode1 - targetcode2;
            }

            if ((tx.TreeFolder.TargetName == null) || (ty.TreeFolder.TargetName == null))
            {
                // Same rank but no target name on either node leaves the pair unordered.
                return 0;
            }
            // Same-rank folders sort by name with culture-aware string.Compare; a null NameIs
            // sorts before any text.
            return string.Compare(tx.TreeFolder.TargetName.NameIs, ty.TreeFolder.TargetName.NameIs);
		}
	}
}
