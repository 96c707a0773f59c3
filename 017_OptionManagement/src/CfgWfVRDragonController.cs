/*
 * Calls into a ZalmeroEngineControl supplied at construction to find the default speaker
 * directory, list the speakers in a directory, and switch the engine into roaming user mode. The
 * control is the class's only state, and every method goes through it. Engine failures are caught
 * inside each method and reported as a false result, an empty string, a possibly partial list or
 * an error message.
 */
namespace OptionManagement
{
    using System;
    using System.Collections;
    using DNSTools;

    /// <summary>
    /// Thin wrapper over a ZalmeroEngineControl. Most methods catch engine exceptions and report
    /// failure through a bool or an empty list instead of throwing.
    /// </summary>
    public class CfgWfVRDragonController
    {
        // Fields
        private ZalmeroEngineControl ZalmeroEngineControl1;

        // Methods
        public CfgWfVRDragonController(ZalmeroEngineControl zalmeroCtrl)
        {
            try
            {
                this.ZalmeroEngineControl1 = zalmeroCtrl;
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        public bool getDefaultDirectory(out string speakerDir)
        {
            try
            {
                speakerDir = VRDragonUtil.DefaultSpeakerDirectoryEx(this.ZalmeroEngineControl1);
                return true;
            }
            catch
            {
                speakerDir = "";
                return false;
            }
        }

        /// <summary>
        /// Enumerates the engine control indexed by its default speaker directory and stores each
        /// entry's ToString text. The list is created before the try, so on failure the caller gets
        /// a false result and a non-null list that may hold entries read before the exception.
        /// </summary>
        public bool getSpeakersDefaultDirectory(out ArrayList arrSpeakersInDirectory)
        {
            arrSpeakersInDirectory = new ArrayList();
            try
            {
                foreach (object speaker in this.ZalmeroEngineControl1[VRDragonUtil.DefaultSpeakerDirectoryEx(this.ZalmeroEngineControl1)])
                {
                    arrSpeakersInDirectory.Add(speaker.ToString());
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Uses the same enumeration for an explicit directory, but errors are swallowed and there
        /// is no result flag. An empty list can mean either no speakers or a failure.
        /// </summary>
        public void getSpeakersInDirectory(out ArrayList arrSpeakersInDirectory, string directoryPath)
        {
            arrSpeakersInDirectory = new ArrayList();
            try
            {
                foreach (object speaker in this.ZalmeroEngineControl1[directoryPath])
                {
                    arrSpeakersInDirectory.Add(speaker.ToString());
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// Acts only when isRoaming is true; with false it changes nothing and returns true. A
        /// network directory whose Location equals strMasterUserDirectory exactly is reused;
        /// otherwise a new one is added first. Either way roaming is switched on, the master
        /// directory is set, and UnRegister(false) is called last. Any exception returns false with
        /// its message in Error.
        /// </summary>
        public bool setUsermode(bool isRoaming, string strMasterUserDirectory, out string Error)
        {
            bool isNewDirectory = true;
            Error = "";
            try
            {
                if (isRoaming)
                {
                    foreach (ZalmeroNetworkDirectory networkDirectory in this.ZalmeroEngineControl1.RoamingUserNetworkDirectories)
                    {
                        if (networkDirectory.Location == strMasterUserDirectory)
                        {
                            isNewDirectory = false;
                            this.ZalmeroEngineControl1.set_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionRoamingUserOn, isRoaming);
                            this.ZalmeroEngineControl1.set_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionMasterUserDirectory, strMasterUserDirectory);
                            break;
                        }
                    }
                    if (isNewDirectory)
                    {
                        ZalmeroNetworkDirectory directory = new ZalmeroNetworkDirectory();
                        // The display name is the last backslash-separated segment, so a path
                        // ending in \Users\Shared gives "Shared". A trailing backslash gives an
                        // empty display name, and a path with no backslash is used whole.
                        string[] strArray = strMasterUserDirectory.Split(new char[] { '\\' });
                        int index = strArray.Length - 1;
                        directory.DisplayName = strArray[index];
                        directory.Location = strMasterUserDirectory;
                        this.ZalmeroEngineControl1.RoamingUserNetworkDirectories.Add(directory);
                        this.ZalmeroEngineControl1.set_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionRoamingUserOn, isRoaming);
                        this.ZalmeroEngineControl1.set_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionMasterUserDirectory, strMasterUserDirectory);
                    }
                    this.ZalmeroEngineControl1.UnRegister(false);
                }
                return true;
            }
            catch (Exception exception)
            {
                Error = exception.Message.ToString();
                return false;
            }
        }
    }

}
