/*
 * Opens a SQLite dictation database read-only and lists the file_name values stored in one of
 * seven per-folder tables, optionally deleting the database file on disposal. The constructor
 * opens the connection at once; a SQLiteException there leaves the connection null. The three
 * public queries differ only in their WHERE clause: each builds SQL around the table name chosen
 * by GetDBName and hands it to GetFiles, which runs it on the shared connection and collects one
 * string per row. Dispose closes the connection and, if autoDeleteDB was set, removes the database
 * file.
 */
using System;
using System.Collections.Generic;
// System.Data.SQLite's classes under Mono's own provider of the same code (Mono.Data.Sqlite, over the system's libsqlite3).
using SQLiteCommand = Mono.Data.Sqlite.SqliteCommand;
using SQLiteConnection = Mono.Data.Sqlite.SqliteConnection;
using SQLiteDataReader = Mono.Data.Sqlite.SqliteDataReader;
using SQLiteException = Mono.Data.Sqlite.SqliteException;
using System.IO;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// OLの Dictation Manegemt用DBハンドラ
    /// </summary>
    public class OlDictDBHandler : IDisposable
    {
        /// <summary>
        /// Values 0 to 6 are used directly as indexes into DBFolderName, so the two lists must stay
        /// in the same order; for example DB_TARGET_FOLDER_C, which is 2, selects
        /// "dictations_folder_c".
        /// </summary>
        public enum DBTargetFolder
        {
            DB_TARGET_FOLDER_A = 0,
            DB_TARGET_FOLDER_B,
            DB_TARGET_FOLDER_C,
            DB_TARGET_FOLDER_D,
            DB_TARGET_FOLDER_E,
            DB_TARGET_FOLDER_F,
            DB_TARGET_FOLDER_G,
        }

        private string dbFile;
        /// <summary>
        /// When true, Dispose deletes dbFile after closing the connection.
        /// </summary>
        private bool autoDeleteDB;
        /// <summary>
        /// Makes Dispose run its work once; a second call neither closes nor deletes again.
        /// </summary>
        private bool disposed = false;
        private SQLiteConnection connection = null;
        private readonly IList<string> DBFolderName = new List<string>(){
                            "dictations_folder_a",
                            "dictations_folder_b",
                            "dictations_folder_c",
                            "dictations_folder_d",
                            "dictations_folder_e",
                            "dictations_folder_f",
                            "dictations_folder_g" };

        public OlDictDBHandler(string dbFile, bool autoDeleteDB)
        {
            this.dbFile = dbFile;
            this.autoDeleteDB = autoDeleteDB;
            InternalInit();
        }

        /// <summary>
        /// Wrapping the handler in a using block ensures the connection is closed and the optional
        /// deletion happens.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (connection != null)
                {
                    // Only an open connection needs closing; the reference is dropped in either
                    // state.
                    if (connection.State == System.Data.ConnectionState.Open)
                    {
                        connection.Close();
                    }
                    connection = null;
                }
                if (autoDeleteDB)
                {
                    try
                    {
                        if (File.Exists(dbFile))
                        {
                            // File.Delete throws on a read-only file, so the attribute is cleared
                            // first.
                            if ((File.GetAttributes(dbFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                File.SetAttributes(dbFile, FileAttributes.Normal);
                            }
                            File.Delete(dbFile);
                        }
                    }
                    catch
                    {
                        // Dictation.dbを削除した際に課題が発生した場合、アプリケーションを落とさない様に何もしない
                    }
                }
                // Set even when deletion failed, so a failed delete is not tried again.
                disposed = true;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InternalInit()
        {
            try
            {
                // Read Only=True opens the database without write access, so the queries below
                // cannot modify it.
                string connectiouString = "Version=3;Data Source=" + dbFile + ";Read Only=True;";
                this.connection = new SQLiteConnection(connectiouString);
                this.connection.Open();
            }
            catch (SQLiteException)
            {
                connection = null;
            }
        }

        /// <summary>
        /// DBからDLステータス終了済のデータ有かどうか
        /// </summary>
        /// <param name="targetFolder"></param>
        /// <returns></returns>
        public IReadOnlyList<string> GetNoGuidAndStatusFinishedFiles(DBTargetFolder targetFolder)
        {
            // Matches rows that have no guid and a dictation_status of 100; only the file_name
            // column of each row is kept.
            string sql = "SELECT * FROM "
                        + GetDBName(targetFolder)
                        + " WHERE guid IS NULL AND dictation_status = 100;";
            return GetFiles(sql);
        }

        /// <summary>
        /// DBからGUID未設定のデータ取得
        /// </summary>
        /// <param name="targetFolder"></param>
        /// <returns></returns>
        public IReadOnlyList<string> GetNoGuidFiles(DBTargetFolder targetFolder)
        {
            // Matches rows without a guid, whatever their dictation_status.
            string sql = "SELECT * FROM "
                + GetDBName(targetFolder)
                + " WHERE guid IS NULL;";
            return GetFiles(sql);
        }

        /// <summary>
        /// DBから対象データ取得
        /// </summary>
        /// <param name="targetFolder"></param>
        /// <returns></returns>
        public IReadOnlyList<string> GetAllFiles(DBTargetFolder targetFolder)
        {
            // Lists every row of the chosen folder table.
            string sql = "SELECT * FROM " + GetDBName(targetFolder);
            return GetFiles(sql);
        }

        /// <summary>
        /// Picks the table name by the enum value's position in DBFolderName.
        /// </summary>
        private string GetDBName(DBTargetFolder targetFolder)
        {
            //DB_TARGET_FOLDER_XXはenumの定義に依存する
            if (DBFolderName.Count < (int)targetFolder)
            {
                return "dictations_folder_invalid";
            }

            return DBFolderName[(int)targetFolder];
        }

        /// <summary>
        /// Runs the SQL on the shared connection and returns the file_name value of each row in
        /// reading order; a query that matches nothing yields an empty list.
        /// </summary>
        private IReadOnlyList<string> GetFiles(string sql)
        {
            List<string> list = new List<string>();
            SQLiteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            SQLiteDataReader sqliteReader = command.ExecuteReader();
            while (sqliteReader.Read())
            {
                list.Add((string)sqliteReader["file_name"]);
            }
            sqliteReader.Close();
            command.Dispose();
            list.AsReadOnly();

            return list;
        }
    }
}
