/*
 * Loads the _WCSDictStatus.json file of one folder into a list at construction, lets callers read
 * and change that list, and writes it back at Dispose only if a change was made. The constructor
 * takes an exclusive lock on the file and keeps it until Dispose, so each instance belongs in a
 * short using block. Another instance or process that wants the same file keeps retrying for up to
 * 30 seconds. Lookups by GUID and by file name both ignore case. A lookup by file name only counts
 * an active entry: one whose process is neither Delete nor Unknown and that is not a finished
 * Transcription. An entry whose FolderPath is set points to a second status file, which Query and
 * Unregister open and follow.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;

namespace Minoza.Audio.WCSDictStatusManager
{
    /// <summary>
    /// WCSの音声の一括削除管理ファイルを操作するクラス。
    /// </summary>
    internal class WCSDictStatusFile : IDisposable
    {
        //ファイルのパス。
        private string filePath = string.Empty;
        // ファイル操作用の変数。
        private FileStream stream;
        /// <summary>
        /// The reader over stream is created in OpenFile and disposed in CloseFile. The stream
        /// stays open between the two, and this keeps the lock in place.
        /// </summary>
        private StreamReader sr;
        /// <summary>
        /// Created only at close time, and only when a change has to be written.
        /// </summary>
        private StreamWriter sw;
        // WCSの音声の一括削除管理ファイルのデータのリスト。
        private List<WCSDictStatus> dictStatusList = new List<WCSDictStatus>();

        // ファイルに変更があったかどうか。
        bool writeFlag;

        // ファイルが開けているかどうか。
        private bool isOpen;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="folderPath">WCSの音声の一括削除管理ファイルがあるフォルダのパス。</param>
        public WCSDictStatusFile(string folderPath)
        {
            // A null or empty folder leaves filePath empty and isOpen false. Every public method
            // then returns false or an empty result, except GetAllDictStatusList, which returns an
            // empty list.
            if (!string.IsNullOrEmpty(folderPath))
            {
                // ファイルのパスを生成。
                filePath = Path.Combine(folderPath, "_WCSDictStatus.json");
                // ファイルを開く。
                isOpen = OpenFile();
            }
        }

        #region <デストラクタ>

        /// <summary>
        /// このコンポーネントで使用しているリソースを破棄します。
        /// </summary>
        public void Dispose()
        {
            //ファイルを閉じる。
            CloseFile();

            //デストラクタの呼出しを抑止
            GC.SuppressFinalize(this);
        }

        #endregion

        #region <ファイルを開閉する>

        /// <summary>
        /// ファイルを開く。
        /// </summary>
        /// <returns>true=正常。 false=異常。</returns>
        private bool OpenFile()
        {
            // isOpen takes this return value, and every public method checks isOpen before it
            // works on the list.
            bool ret = false;
            try
            {
                DateTime startTime = DateTime.Now;
                // Sets the retry window. An IOException, such as a sharing violation, retries
                // every 50 ms until 30000 ms have passed; any other exception stops at once.
                // Example: if another instance holds the file for 200 ms, about four attempts fail
                // and the fifth succeeds.
                int mSec = 30000;
                while (true)
                {
                    // With FileShare.None the open itself acts as the lock: no other handle can
                    // open the file until CloseFile disposes this stream. OpenOrCreate turns a
                    // missing file into an empty one.
                    try
                    {
                        // ファイルを開く。
                        stream = new FileStream(
                            filePath,
                            FileMode.OpenOrCreate,
                            FileAccess.ReadWrite,
                            FileShare.None);

                        if (stream != null)
                        {
                            //ロックに成功したら抜ける。
                            break;
                        }
                    }
                    catch (IOException)
                    {
                        //ロックに失敗したらnullに戻しておく。
                        if (stream != null)
                        {
                            stream.Dispose();
                            stream = null;
                        }
                    }
                    catch (Exception)
                    {
                        //ロックに失敗したらnullに戻しておく。
                        if (stream != null)
                        {
                            stream.Dispose();
                            stream = null;
                        }
                        break;
                    }
                    //リトライ回数内なら待機。
                    if (mSec >= 0)
                    {
                        //時間を超えたらエラー終了。
                        if ((DateTime.Now - startTime).TotalMilliseconds >= (double)mSec)
                        {
                            // Leaving the loop with stream still null makes the method return
                            // false.
                            break;
                        }
                        //50ミリ秒待機する。
                        Thread.Sleep(50);
                    }
                }

                // Reads the whole file through the same locked stream. This leaves the position at
                // the end, which CloseFile deals with by truncating before it writes.
                if (stream != null)
                {
                    //TextReaderクラスの初期化。
                    sr = new StreamReader(stream);
                    if (sr != null)
                    {
                        try
                        {
                            //ファイルから読み込み。
                            string jsonData = sr.ReadToEnd();
                            // An empty or newly created file keeps the initial empty list.
                            if (!string.IsNullOrEmpty(jsonData))
                            {
                                //JSONファイルから辞書ステータスのリストを取得する。
                                dictStatusList = DeserializeJSON<List<WCSDictStatus>>(jsonData);
                            }
                        }
                        catch (Exception)
                        {
                            // 読み込みエラー。
                            ret = false;
                        }
                    }

                    // OK
                    ret = true;
                }
            }
            catch (Exception)
            {
                // Only one of the two is disposed, because disposing the reader also disposes the
                // stream beneath it.
                if (sr != null)
                {
                    sr.Dispose();
                    sr = null;
                }
                else if (stream != null)
                {
                    stream.Dispose();
                    stream = null;
                }
            }

            return ret;
        }

        /// <summary>
        /// ファイルを閉じる。
        /// </summary>
        private bool CloseFile()
        {
            // Writes the list back only when a call has set writeFlag, then releases the reader,
            // writer and stream, and with them the file lock.
            bool ret = false;
            try
            {
                if (writeFlag)
                {
                    if (stream != null)
                    {
                        //TextWriterの初期化。
                        sw = new StreamWriter(stream);
                        if (sw != null)
                        {
                            //ファイルに書き込みます。(上書き)
                            string jsonData = SerializeJSON(dictStatusList);
                            // Truncates first. After ReadToEnd the position sits at the end, so
                            // without this the new JSON would land after the old text, or a
                            // shorter list would leave old bytes behind.
                            sw.BaseStream.SetLength(0);
                            sw.Write(jsonData);
                            // Closing the writer flushes the JSON and also closes the underlying
                            // stream.
                            sw.Close();
                        }
                    }
                }

                ret = true;
            }
            catch (Exception)
            {
                // noop.
            }
            finally
            {
                // Runs even when serialization or writing fails, so the lock is released in every
                // case. A change that was not written is lost.
                if (sr != null)
                {
                    sr.Dispose();
                    sr = null;
                }

                if (sw != null)
                {
                    sw.Dispose();
                    sw = null;
                }

                if (stream != null)
                {
                    stream.Dispose();
                    stream = null;
                }
            }

            return ret;
        }

        #endregion

        #region <JSONをデコード&エンコードする>

        /// <summary>
        /// JSONをエンコードする。
        /// </summary>
        /// <param name="obj">クラス。</param>
        /// <returns>エンコードされたデータ。</returns>
        private string SerializeJSON(object obj)
        {
            string resultValue = "";
            using (var ms = new MemoryStream())
            {
                // Builds the serializer from the runtime type, here List<WCSDictStatus>. It writes
                // UTF-8 bytes, which are decoded back into a string for the StreamWriter.
                var ds = new DataContractJsonSerializer(obj.GetType());
                ds.WriteObject(ms, obj);
                ms.Position = 0;
                resultValue = Encoding.UTF8.GetString(ms.ToArray());
            }
            return resultValue;
        }

        /// <summary>
        /// JSONをデコードする。
        /// </summary>
        /// <typeparam name="T">汎用型変数。</typeparam>
        /// <param name="jsonData">エンコードされたJSONファイル。</param>
        /// <returns>クラス。</returns>
        private T DeserializeJSON<T>(string jsonData)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonData)))
            {
                // Throws on malformed JSON; the try block in OpenFile catches this.
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(ms);
            }
        }

        #endregion

        #region <外部に公開するメソッド>

        /// <summary>
        /// 辞書状況が登録されていない場合登録する。登録されていた場合更新する。
        /// </summary>
        /// <param name="dictStatus">辞書ステータスのクラス。</param>
        /// <returns>true=正常。 false=異常。</returns>
        public bool RegisterDictStatus(WCSDictStatus dictStatus)
        {
            if (!isOpen)
            {
                return false;
            }

            try
            {//WCS音声一括ステータスファイルに登録されているか確認します。
                // GUIDs are compared case-insensitively, so ABC and abc name the same entry.
                Int32 index = dictStatusList.FindIndex(x => string.Compare(x.GUID, dictStatus.GUID, true) == 0);
                if (index == -1)
                {//同じファイル名の作業中アイテムのステータスを不明に戻す。
                    // A new GUID for an existing file name takes over. Every active entry with
                    // that name is reset to Unknown/Unknown and stamped. Example: with A.wav in
                    // Recording/Inprogress, registering a new GUID for a.wav turns the old entry
                    // into Unknown/Unknown.
                    List<WCSDictStatus>.Enumerator e = dictStatusList.FindAll(x => string.Compare(x.FileName, dictStatus.FileName, true) == 0).GetEnumerator();
                    while (e.MoveNext())
                    {
                        WCSDictStatus buf = e.Current;
                        if (buf.DictationProcess != WCSDictationProcess.Transcription || buf.DictationStatus != WCSDictationStatus.Finished)
                        {
                            if (buf.DictationProcess != WCSDictationProcess.Delete && buf.DictationProcess != WCSDictationProcess.Unknown)
                            {
                                buf.DictationProcess = WCSDictationProcess.Unknown;
                                buf.DictationStatus = WCSDictationStatus.Unknown;
                                buf.LastUpdate = DateTime.Now;
                            }
                        }
                    }

                    // Stores the caller's object itself, not a copy, and overwrites its LastUpdate
                    // with the current time.
                    dictStatus.LastUpdate = DateTime.Now;
                    //リストに追加する。
                    dictStatusList.Add(dictStatus);
                }
                else
                {
                    // An existing GUID is updated only when its entry has a FolderPath, such as
                    // one set by ChangeFolderPath. The update clears FolderPath, so lookups stop
                    // following it. An existing GUID with an empty FolderPath counts as a
                    // duplicate and returns false.
                    if (!string.IsNullOrEmpty(dictStatusList[index].FolderPath))
                    {
                        dictStatusList[index].FileName = dictStatus.FileName;
                        dictStatusList[index].FolderPath = string.Empty;
                        dictStatusList[index].DictationProcess = dictStatus.DictationProcess;
                        dictStatusList[index].DictationStatus = dictStatus.DictationStatus;
                        dictStatusList[index].LastUpdate = DateTime.Now;
                    }
                    else
                    {//FolderPathが空の場合は処理しない。
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            // Reached only on success, so a rejected duplicate leaves the file unwritten unless an
            // earlier call in this instance changed it.
            writeFlag = true;
            return true;
        }

        /// <summary>
        /// 辞書状況を消去する。
        /// </summary>
        /// <param name="targetGUID">対象のGUID。</param>
        /// <returns>true=正常。 false=異常。</returns>
        public bool UnregisterDictStatus(string targetGUID)
        {
            if (!isOpen)
            {
                return false;
            }

            if (string.IsNullOrEmpty(targetGUID))
            {
                return false;
            }

            bool ret = true;

            try
            {
                // Each GUID matches at most one list position here, because FindIndex returns the
                // first match.
                Int32 index = dictStatusList.FindIndex(x => string.Compare(x.GUID, targetGUID, true) == 0);
                if (index != -1)
                {//指定GUIDの辞書ステータスが見つかった場合。
                    // If the entry points to another folder that still exists, the GUID is first
                    // removed from that folder's status file through a nested instance. That
                    // instance takes the other file's lock while this one is still held. A missing
                    // folder is skipped, and only the local entry is removed.
                    if (!string.IsNullOrEmpty(dictStatusList[index].FolderPath))
                    {
                        if (Directory.Exists(dictStatusList[index].FolderPath))
                        {
                            using (WCSDictStatusFile dictStatusFile = new WCSDictStatusFile(dictStatusList[index].FolderPath))
                            {
                                dictStatusFile.UnregisterDictStatus(targetGUID);
                            }
                        }
                    }

                    // A GUID that is not found changes nothing, yet the method still returns true.
                    dictStatusList.RemoveAt(index);
                }

            }
            catch (Exception)
            {
                // writeFlag is assigned below, not OR-ed as in the Change methods. After this
                // catch the flag is false even if an earlier call in the same instance had set it.
                ret = false;
            }

            //ファイルを削除するために書き込みを行う。
            writeFlag = ret;
            return ret;
        }

        /// <summary>
        /// 辞書状況を取得する。
        /// </summary>
        /// <param name="targetGUID">対象のGUID。</param>
        /// <returns>true=正常。 false=異常。</returns>
        public bool QueryDictStatus(string targetGUID, out WCSDictStatus dictStatus)
        {
            // The out value defaults to a blank entry that carries only the requested GUID, with
            // Unknown process and status. The caller gets it when the file is not open, or when
            // the GUID is not listed; in that second case the method still returns true.
            dictStatus = new WCSDictStatus
            {
                GUID = targetGUID
            };

            if (!isOpen)
            {
                return false;
            }

            bool ret = true;

            try
            {
                Int32 index = dictStatusList.FindIndex(x => string.Compare(x.GUID, targetGUID, true) == 0);
                if (index != -1)
                {
                    // A moved entry is answered from the status file in its FolderPath, so the
                    // caller sees the state recorded there. If that folder no longer exists, the
                    // local entry is returned instead.
                    if (!string.IsNullOrEmpty(dictStatusList[index].FolderPath) && Directory.Exists(dictStatusList[index].FolderPath))
                    {
                        using (WCSDictStatusFile dictStatusFile = new WCSDictStatusFile(dictStatusList[index].FolderPath))
                        {
                            ret = dictStatusFile.QueryDictStatus(targetGUID, out dictStatus);
                        }
                    }
                    else
                    {
                        // Returns a copy, so changes the caller makes do not reach the list that
                        // Dispose writes.
                        dictStatus = new WCSDictStatus(dictStatusList[index]);
                    }
                }
            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 作業ステータスを更新する。
        /// </summary>
        /// <param name="targetFileName">対象のファイル名。</param>
        /// <param name="dictationProcess">作業。</param>
        /// <param name="dictationStatus">ステータス。</param>
        /// <returns>true=正常。 false=異常。</returns>
        public bool ChangeProcessStatus(string targetFileName, WCSDictationProcess dictationProcess, WCSDictationStatus dictationStatus)
        {
            if (!isOpen)
            {
                return false;
            }

            bool ret = false;

            try
            {
                // Changes only the first active entry with the file name, then stops. Inactive
                // entries, such as a finished Transcription, keep their state. Setting Unknown
                // here makes the entry inactive, so later name lookups skip it.
                List<WCSDictStatus>.Enumerator e = dictStatusList.FindAll(x => string.Compare(x.FileName, targetFileName, true) == 0).GetEnumerator();
                while (e.MoveNext())
                {
                    WCSDictStatus buf = e.Current;
                    if (buf.DictationProcess != WCSDictationProcess.Transcription || buf.DictationStatus != WCSDictationStatus.Finished)
                    {
                        if (buf.DictationProcess != WCSDictationProcess.Delete && buf.DictationProcess != WCSDictationProcess.Unknown)
                        {
                            buf.DictationProcess = dictationProcess;
                            buf.DictationStatus = dictationStatus;
                            buf.LastUpdate = DateTime.Now;
                            ret = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // noop.
            }

            // OR-ed, so a failed call keeps a write flag that an earlier call in
            // the same session had set.
            writeFlag |= ret;
            return ret;
        }

        /// <summary>
        /// ファイル名を変更する。
        /// </summary>
        /// <param name="targetFileName">変更前のファイル名。</param>
        /// <param name="newFileName">変更後のファイル名。</param>
        /// <returns>true=正常。 false=異常。</returns>
        public bool ChangeFileName(string targetFileName, string newFileName)
        {
            if (!isOpen)
            {
                return false;
            }

            bool ret = false;

            try
            {
                // Looks for the first active entry under the old name; if there is none, nothing
                // changes and the method returns false.
                List<WCSDictStatus>.Enumerator e = dictStatusList.FindAll(x => string.Compare(x.FileName, targetFileName, true) == 0).GetEnumerator();
                while (e.MoveNext())
                {
                    WCSDictStatus buf = e.Current;
                    if (buf.DictationProcess != WCSDictationProcess.Transcription || buf.DictationStatus != WCSDictationStatus.Finished)
                    {
                        if (buf.DictationProcess != WCSDictationProcess.Delete && buf.DictationProcess != WCSDictationProcess.Unknown)
                        {
                            // Before the rename, every active entry already under the new name is
                            // reset to Unknown/Unknown. Example: renaming A.wav to B.wav while an
                            // active B.wav exists leaves the old B.wav as Unknown and the former
                            // A.wav as the active B.wav.
                            List<WCSDictStatus>.Enumerator e2 = dictStatusList.FindAll(x => string.Compare(x.FileName, newFileName, true) == 0).GetEnumerator();
                            while (e2.MoveNext())
                            {
                                WCSDictStatus buf2 = e2.Current;
                                if (buf2.DictationProcess != WCSDictationProcess.Transcription || buf2.DictationStatus != WCSDictationStatus.Finished)
                                {
                                    if (buf2.DictationProcess != WCSDictationProcess.Delete && buf2.DictationProcess != WCSDictationProcess.Unknown)
                                    {
                                        buf2.DictationProcess = WCSDictationProcess.Unknown;
                                        buf2.DictationStatus = WCSDictationStatus.Unknown;
                                        buf2.LastUpdate = DateTime.Now;
                                    }
                                }
                            }

                            buf.FileName = newFileName;
                            buf.LastUpdate = DateTime.Now;
                            ret = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // noop.
            }

            writeFlag |= ret;
            return ret;
        }

        /// <summary>
        /// フォルダのパスを変更する。
        /// </summary>
        /// <param name="targetFileName">対象のファイル名。</param>
        /// <param name="newFolderPath">新しいフォルダのパス。</param>
        /// <returns>true=正常。 false=異常。</returns>
        public bool ChangeFolderPath(string targetFileName, string newFolderPath)
        {
            if (!isOpen)
            {
                return false;
            }

            bool ret = false;

            try
            {
                List<WCSDictStatus>.Enumerator e = dictStatusList.FindAll(x => string.Compare(x.FileName, targetFileName, true) == 0).GetEnumerator();
                while (e.MoveNext())
                {
                    WCSDictStatus buf = e.Current;
                    if (buf.DictationProcess != WCSDictationProcess.Transcription || buf.DictationStatus != WCSDictationStatus.Finished)
                    {
                        if (buf.DictationProcess != WCSDictationProcess.Delete && buf.DictationProcess != WCSDictationProcess.Unknown)
                        {
                            // Only records the path; the entry stays active, and from now on Query
                            // and Unregister follow it. Registering the entry in the new folder is
                            // left to the caller, as the manager's ChangeFolderPath does before it
                            // calls this.
                            buf.FolderPath = newFolderPath;
                            buf.LastUpdate = DateTime.Now;
                            ret = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // noop.
            }

            writeFlag |= ret;
            return ret;
        }

        /// <summary>
        /// GUIDを取得する。
        /// </summary>
        /// <param name="targetFileName">対象のファイル名。</param>
        /// <returns>GUID。</returns>
        public string GetGUID(string targetFileName)
        {
            string guID = string.Empty;

            if (!isOpen)
            {
                return guID;
            }

            try
            {
                // The loop does not stop at a match, so if several active entries share the name,
                // the last one in list order wins. If no active entry matches, the empty string is
                // returned.
                List<WCSDictStatus>.Enumerator e = dictStatusList.FindAll(x => string.Compare(x.FileName, targetFileName, true) == 0).GetEnumerator();
                while (e.MoveNext())
                {
                    WCSDictStatus buf = e.Current;
                    if (buf.DictationProcess != WCSDictationProcess.Transcription || buf.DictationStatus != WCSDictationStatus.Finished)
                    {
                        if (buf.DictationProcess != WCSDictationProcess.Delete && buf.DictationProcess != WCSDictationProcess.Unknown)
                        {
                            guID = buf.GUID;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // noop.
            }

            return guID;
        }
        /// <summary>
        /// ファイルのリストを取得する。
        /// </summary>
        /// <returns>全辞書ステータスのリスト。</returns>
        public List<WCSDictStatus> GetAllDictStatusList()
        {
            // Returns a new list that holds the same entry objects. Callers can loop over it while
            // Unregister removes entries from the inner list, as PurgeDictStatus does, but
            // changing an entry object changes the stored one.
            return new List<WCSDictStatus>(dictStatusList);
        }

        #endregion

    }
}
