/*
 * Reads and writes objects as XML files with XmlSerializer. Every failure is logged with the file
 * path and then rethrown, so callers still receive the original exception.
 */
using DSS.FileOperationLib.Log;
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace CoreAudioLib.Utility
{
    public static class XmlOperator
    {
        public static T Read<T>(string xmlPath) where T : class
        {
            try
            {
                T result = default(T);
                using (FileStream xmlFileStream = File.OpenRead(xmlPath))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(T));
                    // XML that does not match T's serialized shape throws here and is logged like
                    // any other read error.
                    result = (T)deserializer.Deserialize(xmlFileStream);
                }
                return result;
            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), @"Read xml file [" + xmlPath + @"] failed.", e);
                throw;
            }
        }

        public static void Write<T>(string xmlPath, T classObject)
        {
            try
            {
                // File.Create replaces an existing file at xmlPath instead of appending to it.
                using (FileStream xmlFileStream = File.Create(xmlPath))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(xmlFileStream, classObject);
                }
            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), @"Write xml file [" + xmlPath + @"] failed.", e);
                throw;
            }
        }
    }
}
