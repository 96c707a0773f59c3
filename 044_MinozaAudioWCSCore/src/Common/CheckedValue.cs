using System;

namespace Minoza.Audio.WCSCore.Common
{
    /// <summary>
    /// 値チェック依存クラス
    /// </summary>
    /// <typeparam name="ValueT">値</typeparam>
    public abstract class CheckedValue<ValueT>
    {
        /// <summary>
        /// 値生成 チェック付き
        /// </summary>
        /// <param name="value">値</param>
        public void Set(ValueT value)
        {
            // An invalid value throws and leaves the previous Value in place.
            if (IsValid(value))
            {
                Value = value;
            }
            else
            {
                throw new ArgumentException();
            }
        } // end of method Set

        /// <summary>
        /// 値取得
        /// </summary>
        public ValueT Value
        {
            get;
            // Subclasses can set Value without the check, so Value may hold a value that never
            // passed IsValid.
            protected set;
        }

        /// <summary>
        /// チェック
        /// </summary>
        /// <param name="value">チェック対象値</param>
        /// <returns>true:valueが正常 false:valueが異常</returns>
        public abstract bool IsValid(ValueT value);
    } // end of class CheckedValue
}
