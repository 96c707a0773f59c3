/*
 * Counts the live OptionUsing instances across all threads so that other code can ask whether the
 * options are in use. Each instance increments the shared counter when created and decrements it
 * in Dispose, so it belongs in a using block and must be disposed exactly once.
 */
using System;

using System.Threading;


namespace DSS.FileOperationLib
{
    class OptionUsing : IDisposable
    {
        /// <summary>
        /// OptionをAPIが使用している数
        /// </summary>
        static private Int64 usedCount = 0;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OptionUsing()
        {
            Interlocked.Increment(ref usedCount);
        }

        /// <summary>
        /// 使用を終了する
        /// </summary>
        public void Dispose()
        {
            Interlocked.Decrement(ref usedCount);
        }


        /// <summary>
        /// OptionをAPIが使用しているかを返す
        /// </summary>
        /// <returns>true:使用している false:使用していない</returns>
        static public bool IsUsing
        {
            get
            {
                // Interlocked.Read gives an atomic 64-bit read even on 32-bit platforms.
                if (Interlocked.Read(ref usedCount) <= 0)
                    return false;

                return true;
            }
        }
    }
}
