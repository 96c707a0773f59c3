/*
 * Looks up named entries in this assembly's embedded resource table, using the culture held in
 * Resources.Culture, where null means the current UI culture. Each getter returns null rather than
 * throwing when the name is unknown or the stored object is of another type. GetStringReplace
 * builds on GetString and strips ampersands. GetIcon takes either a stored Icon or a Bitmap and
 * converts a Bitmap through an icon handle.
 */
using System;
using System.Drawing;

using Minoza.Audio.Resource.GUIResource.Properties;

namespace Minoza.Audio.Resource.GUIResource
{
    public class Accessor
    {
        /// <summary>
        /// The private constructor stops instances from being created, since every member is
        /// static.
        /// </summary>
        private Accessor() { }

        /// <summary>
        /// 文字列リソースを取得します。
        /// </summary>
        /// <param name="name">リソース名。</param>
        /// <returns>文字列。取得できない場合はnull。</returns>
        public static string GetString(string name)
        {
            // オブジェクト取得
            object resource = Resources.ResourceManager.GetObject(name, Resources.Culture);
            if (resource == null)
            {
                // ResourceManager.GetObject gives null for a name it does not hold, so an unknown
                // name ends here.
                return null;
            }

            // 型確認
            if ((resource is string) == false)
            {
                // Asking for an image resource by name here yields null instead of an invalid cast
                // exception.
                return null;
            }

            return (string)resource;
        }

        /// <summary>
        /// 文字列リソースを取得します。
        /// </summary>
        /// <param name="name">リソース名。</param>
        /// <returns>文字列。取得できない場合はnull。</returns>
        public static string GetStringReplace(string name)
        {
            // リソース文字列取得
            string retStr = GetString(name);
            if (retStr == null)
            {
                return retStr;
            }

            // With no ampersand present, the string from GetString is returned as it is and
            // Replace is skipped.
            if ( retStr.IndexOf('&') == -1)
            {
                return retStr;
            }
            // Every ampersand is removed, so "&File" becomes "File" and a doubled "&&" disappears
            // entirely.
            return retStr.Replace("&", "");
        }

        /// <summary>
        /// イメージリソースを取得します。
        /// </summary>
        /// <param name="name">リソース名。</param>
        /// <returns>イメージ。取得できない場合はnull。</returns>
        public static Image GetImage(string name)
        {
            // オブジェクト取得
            object resource = Resources.ResourceManager.GetObject(name, Resources.Culture);
            if (resource == null)
            {
                return null;
            }

            // 型確認
            if ((resource is Image) == false)
            {
                return null;
            }

            return (Image)resource;
        }

        /// <summary>
        /// アイコンリソースを取得します。
        /// </summary>
        /// <param name="name">リソース名。</param>
        /// <returns>アイコン。取得できない場合はnull。</returns>
        public static Icon GetIcon(string name)
        {
            // オブジェクト取得
            object resource = Resources.ResourceManager.GetObject(name, Resources.Culture);
            if (resource == null)
            {
                return null;
            }

            // 型確認
            if (resource is Icon)
            {
                return (Icon)resource;
            }
            else if (resource is Bitmap)
            {
                // A Bitmap resource is turned into an Icon through the handle that GetHicon
                // creates.
                return Icon.FromHandle(((Bitmap)resource).GetHicon());
            }

            // Any other stored type, such as a string, gives null.
            return null;
        }

    }
}
