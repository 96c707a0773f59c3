using System;

namespace DSS.UtilityLib
{
    /// <summary>
    /// A dictation's process and status written as one string, "process,status" (the names or
    /// numbers of the two values), as the list filters keep them in the options.
    /// </summary>
    public static class ProcessStatusString
    {
        private const char Separator = ',';

        /// <summary>
        /// Reads the process and status of the string; both are Unknown where a part is missing or
        /// not a value.
        /// </summary>
        public static bool GetValue(string value, out DictationProcess process, out DictationStatus status)
        {
            process = DictationProcess.Unknown;
            status = DictationStatus.Unknown;
            string[] parts = (value ?? string.Empty).Split(Separator);
            if (parts.Length != 2)
            {
                return false;
            }
            bool ok = Enum.TryParse(parts[0].Trim(), true, out process) & Enum.TryParse(parts[1].Trim(), true, out status);
            if (!ok)
            {
                process = DictationProcess.Unknown;
                status = DictationStatus.Unknown;
            }
            return ok;
        }
    }
}
