/*
 * Keeps the set of dictation GUIDs that have already been notified, so the same dictation is not
 * reported twice, and stores it between runs as a binary-serialized Guid array. The constructor
 * fixes the file location under the profile base path and makes sure its directory exists. Load
 * replaces the in-memory list from that file, Add and AlreadyNotified work only in memory, and
 * Save writes the whole list back. Changes made by Add or Clear reach the file only when Save is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
namespace Notification
{
    /// <summary>
    /// 通知済データ
    /// </summary>
    internal class NotifiedData
    {
        /// <summary>
        /// Stays null when the constructor receives a null or empty filename; Load then returns
        /// false without touching any file, and Save's stream creation throws, which is caught, so
        /// Save also returns false.
        /// </summary>
        private string dataFilePath;
        /// <summary>
        /// The Add methods keep duplicates out by checking Contains before adding; each lookup
        /// scans the whole list.
        /// </summary>
        private List<Guid> notifiedDataList = new List<Guid>();

        /// <summary>
        /// 読み込み可能な型をGuid配列に限定するバインダー
        /// </summary>
        private sealed class GuidArrayBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Deserialization may resolve only Guid[] and Guid. Any other type name in the
                // stream raises SerializationException, which Load catches and logs, leaving the
                // current list unchanged.
                if (typeName == typeof(Guid[]).FullName || typeName == typeof(Guid).FullName)
                {
                    return Type.GetType(typeName);
                }
                throw new SerializationException("Unexpected type: " + typeName);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filename">通知済みデータファイル名</param>
        internal NotifiedData(string filename)
        {
            // 保存パスの作成
            string dataPath = OptionManagement.OptionManager.GetMinozaProfileBasePath(@"ODMSR8\DMTM");
            // A failure to create the directory is only logged. The file path is still set, and
            // later Load or Save calls show the failure by returning false.
            try
            {
                // 共通フォルダーに保存（すでにパスがあれば何もしない）
                if (Directory.Exists(dataPath) == false)
                {
                    Directory.CreateDirectory(dataPath);
                }
            }
            catch (Exception ex)
            {
                OutLog.Error(MethodBase.GetCurrentMethod(), "通知済みデータ保存パスの作成に失敗", ex);
            }


            if (string.IsNullOrEmpty(filename) == false)
            {
                dataFilePath = Path.Combine(dataPath, filename);
            }
        }

        /// <summary>
        /// 通知済みか判定
        /// </summary>
        /// <param name="dictation">判定対象口述ID</param>
        /// <returns>通知済:true</returns>
        internal bool AlreadyNotified(Guid dictation)
        {
            bool result = false;
            if (notifiedDataList.Contains(dictation))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// すでに通知済みのデータをクリアする。
        /// </summary>
        internal void Clear()
        {
            // Only the in-memory list is cleared; the file keeps the old entries until Save
            // overwrites it.
            notifiedDataList.Clear();
        }
        /// <summary>
        /// 追加
        /// </summary>
        /// <param name="dictation">追加口述ID</param>
        /// <returns>既にある:false</returns>
        internal bool Add(Guid dictation)
        {
            bool result = false;
            if (notifiedDataList.Contains(dictation) == false)
            {
                notifiedDataList.Add(dictation);
                result = true;
            }
            return result;
        }
        /// <summary>
        /// 複数追加
        /// </summary>
        /// <param name="dictations">追加口述IDリスト</param>
        /// <returns>全て既にある:false</returns>
        internal bool Add(Guid[] dictations)
        {
            if (dictations == null)
            {
                return false;
            }
            // Returns true if at least one GUID was new; an empty array, or one made only of known
            // GUIDs, gives false.
            bool result = false;
            foreach (Guid dictation in dictations)
            {
                if (notifiedDataList.Contains(dictation) == false)
                {
                    notifiedDataList.Add(dictation);
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// ファイルからロード
        /// </summary>
        /// <returns>読み込み失敗:false</returns>
        internal bool Load()
        {
            if (dataFilePath == null)
            {
                return false;
            }
            OutLog.Debug(MethodBase.GetCurrentMethod(), string.Empty);
            Guid[] dictations = null;
            bool result = false;
            try
            {
                // FileMode.Open throws when the file does not exist, and the outer catch turns
                // that into false. On a run with no saved file, the list keeps whatever it already
                // held.
                using (FileStream s = new FileStream(dataFilePath, FileMode.Open))
                {
                    BinaryFormatter f = new BinaryFormatter();
                    f.Binder = new GuidArrayBinder();
                    try
                    {
                        dictations = (Guid[])f.Deserialize(s);
                        // A null or empty array resets the list to empty but still counts as a
                        // successful load.
                        if (dictations != null && dictations.Length != 0)
                        {
                            notifiedDataList = new List<Guid>(dictations);
                        }
                        else
                        {
                            notifiedDataList = new List<Guid>();
                        }
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        OutLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                    finally
                    {
                        s.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                OutLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
            return result;
        }
        /// <summary>
        /// ファイルに保存
        /// </summary>
        /// <returns>保存失敗:false</returns>
        internal bool Save()
        {
            Guid[] dictations = notifiedDataList.ToArray();
            bool result = false;
            OutLog.Debug(MethodBase.GetCurrentMethod(), string.Empty);
            try
            {
                // FileMode.Create truncates an existing file, so each save replaces the whole
                // previous contents with the current list.
                using (FileStream s = new FileStream(dataFilePath, FileMode.Create))
                {
                    BinaryFormatter f = new BinaryFormatter();
                    try
                    {
                        f.Serialize(s, dictations);
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        OutLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                    finally
                    {
                        s.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                OutLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
            return result;
        }

    }
}
