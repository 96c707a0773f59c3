/*
 * Accepts a string as a WCS GUID only when it parses in the hyphenated 8-4-4-4-12 "D" layout. Set
 * therefore throws for braced, parenthesised or undashed forms.
 */
using System;

namespace Minoza.Audio.WCSCore.Common
{
    /// <summary>
    /// WCSのGuid
    /// </summary>
    public class WCSGuid : CheckedValue<string>
    {
        #region CheckedValueを継承
        /// <summary>
        /// 正当な値かをチェックする
        /// </summary>
        /// <param name="value">guid</param>
        /// <returns>正当かどうか</returns>
        public override bool IsValid(string value)
        {
            Guid guid = new Guid();
            // TryParseExact returns false for null as well, so null is rejected the same way.
            if (!Guid.TryParseExact(value, "D", out guid))
                return false;
            else
                return true;
        }
        #endregion
    }
}
