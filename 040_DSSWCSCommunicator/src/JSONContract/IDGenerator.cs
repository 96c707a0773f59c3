/*
 * Builds request ids from the local time to the second, the given word and a process-wide counter,
 * e.g. yyyyMMddHHmmss_GetWCSStatus_1.
 */
using System;

namespace DSS.WCSCommunicator.JSONContract
{
    /// <summary>
    /// Jsonリクエストで使用するid採番ユーティリティ
    /// </summary>
    public static class IDGenerator
    {
        /// <summary>
        /// Starts at 1 and grows by one per call, so ids made in the same second still differ.
        /// </summary>
        private static uint index = 1;

        /// <summary>
        /// idを生成する。
        /// </summary>
        /// <param name="unique">一意となる単語</param>
        /// <returns>id</returns>
        public static string Generate(string unique)
        {
            string id = string.Format("{0}_{1}_{2}", DateTime.Now.ToString("yyyyMMddHHmmss"), unique, index);
            index++;
            return id;
        }
    }
}
