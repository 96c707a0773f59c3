/*
 * Looks up named entries in the library's resource manager under its configured culture and
 * returns null when an entry is missing or has the wrong type. Strings are read fresh on each
 * call. Images and icons found once are kept in static dictionaries keyed by name, so later calls
 * return the same object. A bitmap requested as an icon is converted to one.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Drawing;

namespace DSS.GUIResourceLib
{
    public class Accessor
    {
        /// <summary>
        /// Every member is static, so instances are only made through a derived class.
        /// </summary>
        protected Accessor()
        {
        }

        public static string GetString(string name)
        {
            string returnValue = null;

            object resource = DSS.GUIResourceLib.Properties.Resources.ResourceManager.GetObject(name, DSS.GUIResourceLib.Properties.Resources.Culture);
            if (resource == null)
            {
                returnValue = null;
            }
            else if (!(resource is string))
            {
                returnValue = null;
            }
            else
            {
                returnValue = (string)resource;
            }
            

            return returnValue;
        }

        public static string GetStringReplace(string name)
        {
            string returnValue = GetString(name);
            if (returnValue == null)
                return returnValue;

            // Returns the string unchanged when it has no ampersand; otherwise every ampersand is
            // removed, so "&File" becomes "File" and "a&&b" becomes "ab".
            if (returnValue.IndexOf('&') == -1)
                return returnValue;

            return returnValue.Replace("&", "");
        }

        public static Image GetImage(string name)
        {
            Image returnValue = null;

            // Only successful lookups are cached, so a missing or non-image name is looked up
            // again on every call.
            if (!_imageCacheDic.ContainsKey(name))
            {
                object resource = DSS.GUIResourceLib.Properties.Resources.ResourceManager.GetObject(name, DSS.GUIResourceLib.Properties.Resources.Culture);
                if (resource == null)
                {
                    returnValue = null;
                }
                else if (!(resource is Image))
                {
                    returnValue = null;
                }
                else
                {
                    returnValue = (Image)resource;
                    _imageCacheDic.Add(name, returnValue);
                }
            }
            else
            {
                returnValue = _imageCacheDic[name];
            }

            return returnValue;
        }

        public static Icon GetIcon(string name)
        {
            Icon returnValue = null;

            // A resource that is neither an Icon nor a Bitmap yields null and is not cached.
            if (!_iconCacheDic.ContainsKey(name))
            {
                object resource = DSS.GUIResourceLib.Properties.Resources.ResourceManager.GetObject(name, DSS.GUIResourceLib.Properties.Resources.Culture);
                if (resource == null)
                {
                    returnValue = null;
                }
                else if (resource is Icon)
                {
                    returnValue = (Icon)resource;
                    _iconCacheDic.Add(name, returnValue);
                }
                else if (resource is Bitmap)
                {
                    // The bitmap's icon handle is wrapped once and cached, so later calls for this
                    // name skip the conversion.
                    returnValue = Icon.FromHandle(((Bitmap)resource).GetHicon());
                    _iconCacheDic.Add(name, returnValue);
                }
            }
            else
            {
                returnValue = _iconCacheDic[name];
            }

            return returnValue;
        }

        static private Dictionary<string,Image> _imageCacheDic = new Dictionary<string, Image>();
        static private Dictionary<string,Icon> _iconCacheDic = new Dictionary<string, Icon>();
    }
}
