/*
 * Carries a request's raw JSON and its uploaded binary parts to a command. It also holds the
 * exception used to abort command execution when the request fails validation.
 */
using System;
using System.Collections.Generic;

namespace Minoza.Audio.WCSCore.Plugin
{
    [Serializable]
    public class WCSCommandDataInvalidException : Exception
    {
        public WCSCommandDataInvalidException()
        {
            // Nothing
        }
    }

    public class WCSCommandData
    {
        public string JsonRequestStr { get; private set; } = null;
        public List<TempWCSBinary> BinaryList { get; private set; } = null;

        public void Set(string jsonRequestStr, List<TempWCSBinary> binaryList)
        {
            JsonRequestStr = jsonRequestStr;
            // The list is stored as given, so the command sees the same TempWCSBinary objects.
            BinaryList = binaryList;
        }
    }
}
