/*
 * Detects which parts of the DORVETRO suite are installed by reading Install keys under
 * HKEY_LOCAL_MACHINE, once, in the constructor, and keeps the results for the getters. For each of
 * the three modules it reads a Path and a Version string through RegistryAccessor. A module counts
 * as present only when both values are non-empty, and its flag is then OR-ed into one combined
 * value. The reported version and install path come from the first module that has one, in a fixed
 * priority order. Registry changes made after construction are not seen by an existing instance.
 */
using System;
using DSS.RegCodecFilterTool.Utility;

namespace DSS.RegCodecFilterTool.Diagnostics
{
    /// <summary>
    /// DORVETRO_DMTM equals DORVETRO_DM | DORVETRO_TM (0x01 | 0x02 = 0x03).
    /// </summary>
    [Flags]
    public enum DORVETROModule
    {
        DORVETRO_NONE = 0x00,
        DORVETRO_DM = 0x01,
        DORVETRO_TM = 0x02,
        DORVETRO_EXPRESS = 0x04,
        /// <summary>
        /// With all three modules installed the status is 0x07, which is not equal to this value;
        /// the masked test (status &amp; DORVETRO_DMTM) == DORVETRO_DMTM matches both cases.
        /// </summary>
        DORVETRO_DMTM = 0X03
    }

    class DSSPlayerChecker
    {
        const string REG_DM= @"Software\Minoza\ODMSR8\Dictation Module\Install";
        const string REG_TM = @"Software\Minoza\ODMSR8\Transcription Module\Install";
        const string REG_EXPRESS = @"Software\Minoza\DORVETROExpress2\Install";
        const string APP_VERSION = @"Version";
        const string APP_PATH = @"Path";

        string appPathDM;
        string appPathTM;
        string appPathExpress;
        string version = "";
        /// <summary>
        /// Starts as DORVETRO_NONE; each detected module adds its flag.
        /// </summary>
        DORVETROModule module;

        public DSSPlayerChecker()
        {
            this.InternalInit();
        }

        /// <summary>
        /// Prefers the DM path, then the TM path, and never returns the Express path, so an
        /// Express-only install gives null. A path is returned even when its module flag was left
        /// clear because the Version value was missing.
        /// </summary>
        public string GetDORVETROInstalledPath()
        {
            if (!string.IsNullOrEmpty(this.appPathDM))
            {
                return appPathDM;
            }
            if (!string.IsNullOrEmpty(this.appPathTM))
            {
                return appPathTM;
            }
            return null;
        }

        /// <summary>
        /// Called only from the constructor, so every getter sees the values read at that moment.
        /// </summary>
        private void InternalInit()
        {
            // DORVETRO-DM
            appPathDM = RegistryAccessor.GetRegistryString(
                RegType.HKEY_LOCAL_MACHINE, REG_DM, APP_PATH);
            string verDM = RegistryAccessor.GetRegistryString(
                RegType.HKEY_LOCAL_MACHINE, REG_DM, APP_VERSION);
            // Both values are required. A key with a Path but no Version leaves the flag clear but
            // still keeps appPathDM for GetDORVETROInstalledPath.
            if (!string.IsNullOrEmpty(appPathDM) && !string.IsNullOrEmpty(verDM))
            {
                module |= DORVETROModule.DORVETRO_DM;
            }

            // DORVETRO-TM
            appPathTM = RegistryAccessor.GetRegistryString(
                RegType.HKEY_LOCAL_MACHINE, REG_TM, APP_PATH);
            string verTM = RegistryAccessor.GetRegistryString(
                RegType.HKEY_LOCAL_MACHINE, REG_TM, APP_VERSION);
            if (!string.IsNullOrEmpty(appPathTM) && !string.IsNullOrEmpty(verTM))
            {
                module |= DORVETROModule.DORVETRO_TM;
            }

            // DORVETRO-Express
            appPathExpress = RegistryAccessor.GetRegistryString(
                RegType.HKEY_LOCAL_MACHINE, REG_EXPRESS, APP_PATH);
            string verExpress = RegistryAccessor.GetRegistryString(
                RegType.HKEY_LOCAL_MACHINE, REG_EXPRESS, APP_VERSION);
            if (!string.IsNullOrEmpty(appPathExpress) && !string.IsNullOrEmpty(verExpress))
            {
                module |= DORVETROModule.DORVETRO_EXPRESS;
            }

            //version
            if (!string.IsNullOrEmpty(verDM))
            {
                // Version priority is DM, then TM, then Express, whichever flags were set; with
                // none found it stays empty rather than null.
                version = verDM;
            }
            else if (!string.IsNullOrEmpty(verTM))
            {
                version = verTM;
            }
            else if (!string.IsNullOrEmpty(verExpress))
            {
                version = verExpress;
            }
            else
            {
                version = "";
            }
        }

        public DORVETROModule GetDORVETROStatus()
        {
            return this.module;
        }

        public string GetDORVETROVersionString()
        {
            return this.version;
        }
    }

}
