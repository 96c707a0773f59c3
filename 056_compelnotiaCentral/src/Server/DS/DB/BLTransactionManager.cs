/*
 * Wraps one open SqlConnection, an optional SqlTransaction and the current SqlCommand. The caller
 * constructs it, which opens the connection, may call BeginTransaction, then repeats SetSql,
 * AddParameter and ExecuteQuery, and ends with Commit or Rollback followed by Close. Each SetSql
 * replaces the command, so parameters must be added after it and are lost at the next SetSql.
 */
using System;
using System.Text;
using System.Data.SqlClient;

using System.Transactions;
using System.Data.Common;
using System.Runtime.Remoting.Messaging;

namespace com.pelnotia.Central.Server.DS.DB
{
    internal class BLTransactionManager
    {
        /// <summary>
        /// DB Connection
        /// </summary>
        private SqlConnection con;

        /// <summary>
        /// Transaction
        /// </summary>
        private SqlTransaction tran;

        /// <summary>
        /// SqlCommand
        /// </summary>
        private SqlCommand command;

        /// <summary>
        /// Constructor
        /// </summary>
        public BLTransactionManager()
        {
            this.CreateConnection();
        }

        /// <summary>
        /// DbConnection
        /// </summary>
        private void CreateConnection()
        {
            this.con = BLDBConnection.GetConnection();
            // Opening here means a bad server or login throws from the constructor.
            this.con.Open();
        }

        /// <summary>
        /// コネクションの切断
        /// </summary>
        internal void Close()
        {
            if (this.con != null)
            {
                this.con.Close();
            }
        }

        /// <summary>
        /// コマンド设定处理
        /// </summary>
        /// <param name="sql">SQＬ</param>
        internal void SetSql(string sql)
        {
            // lock解除
            StringBuilder sbsql = new StringBuilder();
            // Every statement is prefixed, e.g. "SET LOCK_TIMEOUT 0 DELETE ...". With the timeout
            // at 0, a statement that would wait for a lock fails at once with a lock timeout
            // error.
            sbsql.Append("SET LOCK_TIMEOUT 0 ");
            sbsql.Append(sql);

            // tran is null until BeginTransaction, so commands built before that run in autocommit
            // mode.
            this.command = new SqlCommand(sbsql.ToString(), this.con, this.tran);
        }

        /// <summary>
        /// コマンドパラメータを設定
        /// </summary>
        /// <param name="id">パラメータのｷｰ</param>
        /// <param name="value">パラメータのﾃﾞｰﾀ</param>
        internal void AddParameter(string id, object value)
        {
            // Without a prior SetSql the parameter is silently dropped.
            if (this.command != null)
            {
                if (value == null)
                {
                    // Null is sent as SQL NULL.
                    this.command.Parameters.Add(new SqlParameter(id, DBNull.Value));
                }
                else
                {
                    if (string.Empty.Equals(value.ToString()))
                    {
                        // Any value whose ToString is empty is sent as an empty string rather than
                        // as its original type.
                        this.command.Parameters.Add(new SqlParameter(id, string.Empty));
                    }
                    else
                    {
                        this.command.Parameters.Add(new SqlParameter(id, value));
                    }
                }
            }
        }

        /// <summary>
        /// 参照系クエリ实行
        /// </summary>
        /// <returns>DataReader</returns>
        internal System.Data.Common.DbDataReader ExecuteReader()
        {
            if (this.command != null)
            {
                // The caller owns the reader and must close it before running another command on
                // this connection.
                return this.command.ExecuteReader();
            }

            return null;
        }


        /// <summary>
        /// 更新系クエリ实行
        /// </summary>
        internal int ExecuteTransactionQuery()
        {
            int result = 0;

            if (this.command != null)
            {
                using (TransactionScope ts = new TransactionScope())
                {
                    // Uses the ambient TransactionScope only when no local transaction is active;
                    // a live SqlTransaction takes precedence.
                    if (this.tran == null || this.tran.Connection == null)
                    {
                        this.con.EnlistTransaction(Transaction.Current);
                    }
                    result = this.command.ExecuteNonQuery();
                    // Marks the scope complete, so disposing it commits instead of rolling back.
                    ts.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// 更新系クエリ实行
        /// </summary>
        internal int ExecuteQuery()
        {
            int result = 0;

            if (this.command != null)
            {
                result = this.command.ExecuteNonQuery();
            }

            return result;
        }
        /// <summary>
        /// トランザクション处理の开始
        /// </summary>
        internal void BeginTransaction()
        {
            if (this.con != null)
            {
                // これまでのトランザクションをロールバック
                this.Rollback();
                this.tran = this.con.BeginTransaction();
            }
        }

        /// <summary>
        /// トランザクション内容を确定
        /// </summary>
        internal void Commit()
        {
            // Connection becomes null once the transaction has been committed or rolled back, so
            // repeated Commit or Rollback calls do nothing.
            if (this.tran != null
                && this.tran.Connection != null)
            {
                this.tran.Commit();
            }
        }

        /// <summary>
        /// トランザクションの取消
        /// </summary>
        internal void Rollback()
        {
            if (this.tran != null
                && this.tran.Connection != null)
            {
                this.tran.Rollback();
            }
        }

        /// <summary>
        /// 現在時刻をﾀｲﾑｽﾀﾝﾌﾟ形式で返却
        /// </summary>
        internal string GetTimestamp()
        {
            // Same 17-digit, millisecond-precision format that IS_DBInstallInfoRegist writes as
            // TIMESTAMP.
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

    }
}
