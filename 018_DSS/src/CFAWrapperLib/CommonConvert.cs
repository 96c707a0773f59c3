/*
 * Converts between the native SYSTEMTIME record and DateTime field by field. No time-zone
 * conversion is applied in either direction. ToDateTime ignores dayOfWeek, while ToSYSTEMTIME
 * fills it from DateTime.DayOfWeek.
 */
using System;

namespace DSS.CFAWrapperLib
{
    /// <summary>
    /// 変換ルーチンを集めたクラスです。
    /// </summary>
    internal class CommonConvert
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        private CommonConvert() { }

        /// <summary>
        /// C++時間構造体をDateTime構造体に変換します。
        /// </summary>
        /// <param name="systemTime">変換するC++の時間構造体</param>
        /// <returns>C#のDateTime構造体</returns>
        internal static DateTime ToDateTime(ClientFileAccesserWrapper.SYSTEMTIME systemTime)
        {
            // The DateTime constructor range-checks every field, so month 0, day 31 in a 30-day
            // month, or milliseconds of 1000 throws ArgumentOutOfRangeException; the result has
            // Kind Unspecified.
            return new System.DateTime(systemTime.year, systemTime.month, systemTime.day, systemTime.hour, systemTime.minute, systemTime.second, systemTime.milliseconds);
        }

        /// <summary>
        /// DateTime構造体をC++時間構造体に変換します。
        /// </summary>
        /// <param name="dateTime">C#のDateTime構造体</param>
        /// <returns>C++の時間構造体</returns>
        internal static ClientFileAccesserWrapper.SYSTEMTIME ToSYSTEMTIME(DateTime dateTime)
        {
            ClientFileAccesserWrapper.SYSTEMTIME systemTime = new ClientFileAccesserWrapper.SYSTEMTIME();
            // DateTime years run from 1 to 9999, so each field fits in a ushort without loss.
            systemTime.year = (ushort)dateTime.Year;
            systemTime.month = (ushort)dateTime.Month;
            systemTime.day = (ushort)dateTime.Day;
            systemTime.hour = (ushort)dateTime.Hour;
            systemTime.minute = (ushort)dateTime.Minute;
            systemTime.second = (ushort)dateTime.Second;
            systemTime.milliseconds = (ushort)dateTime.Millisecond;
            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so a Wednesday is stored as 3;
            // ToDateTime never reads this value back.
            systemTime.dayOfWeek = (ushort)dateTime.DayOfWeek;
            return systemTime;
        }
    }
}
