/*
 * Resolves which user profile mapping and author ID a dictation opens with, restarts or closes the
 * recognition engine, and turns engine notifications into editor and player updates for the main
 * editor form. CheckPreConditions reads two prompt switches from configuration, tries profile
 * lookups through GetProfiles, may show the profile dialog, and stores the result in
 * _oCfgWfVRUserMapRule and vrEventOperation.JobData. SubscribeDNSEvents attaches three _oVRManager
 * events to the handlers here. UnSubscribeDNSEvents removes those and four vrEventOperation
 * handlers. On close, FormClosing stops recording, may ask how to store the dictation and saves
 * layout through SaveOptions, and FormClosed then runs CleanUp.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlClient;

using VRModuleLib;
using VRModuleLib.Dictation;

using DSS.UtilityLib;
using DSS.PlayerLib;
using DSS.GUIControlLib;

namespace VRELib
{
    /// <summary>
    /// Main form of the VR Editor.
    /// </summary>
    public partial class VREMainWnd : System.Windows.Forms.Form
    {
        /// <summary>
        /// Picks a branch from two configuration switches, then looks up a profile for the job's
        /// author or for the default user name, falling back to the profile dialog in some
        /// branches. It fills _oCfgWfVRUserMapRule and the job's AuthorID along the way. It returns
        /// early with 2, 6 or 8 when no profile can be settled, and -1 whenever it reaches the end.
        /// On the failing paths, _nListEmptyCondition or _nlocationNotFoundGetProfiles chooses
        /// between 2 and 6.
        /// </summary>
        private int CheckPreConditions()
        {
            int condition = -1;
            // Stays null until a lookup succeeds; each branch tests it to choose the next
            // fallback.
            DSS.GUIControlLib.OpenDragonProfile.Profile Profile = null;
            // Built from the current job data. Branches set its AuthorID and then assign it back
            // to vrEventOperation.JobData, so an author change only takes effect where that
            // assignment runs.
            DSS.PlayerLib.JobData Jobdata = new DSS.PlayerLib.JobData(vrEventOperation.JobData);
            // Only a value of exactly 1 counts as on; any other value, such as 0 or 2, counts as
            // off.
            if ((_objCfgWfVRRealTime.uiPromptJobData != 1) && (_objCfgWfVRDragonDM.uiPromptOpenDragonProfile != 1))
            {
                // First Condition
                //m-Not Open From JobList
                //m-Not Display Opendragon Dialog
                condition = 1;
            }
            else if ((_objCfgWfVRRealTime.uiPromptJobData == 1) && (_objCfgWfVRDragonDM.uiPromptOpenDragonProfile != 1))
            {
                //Second Condition
                //m-JobListOpen
                //m-Not Bydefault Show Opendragon Profile
                condition = 2;
            }
            else if ((_objCfgWfVRRealTime.uiPromptJobData != 1) && (_objCfgWfVRDragonDM.uiPromptOpenDragonProfile == 1))
            {
                // Third Condition
                //m-Not Open from JobList
                //m-Show Opendragon Profile
                condition = 3;
            }
            else if ((_objCfgWfVRRealTime.uiPromptJobData == 1) && (_objCfgWfVRDragonDM.uiPromptOpenDragonProfile == 1))
            {
                // Fourth Condition
                //m-joblistOpen
                //m-ShowOpenDragon 
                condition = 4;
            }
            // The if/else chain above covers every combination of the two switches, so condition is
            // always 1 to 4 and the default branch is never reached with the chain as it stands.
            switch (condition)
            {
                case 1:
                    // Neither Open JobData nor Display Profile Dialog
                    if (sSpeakerDirectory == string.Empty)
                    {
                        // Fetched only while sSpeakerDirectory is empty, so a value from an
                        // earlier call is kept.
                        sSpeakerDirectory = _oVRManager.GetSpeakerDirectory();//To Check Speaker state
                    }
                    // An existing record first tries its own author and then the default user. A
                    // new record goes straight to the default user.
                    if (vrEventOperation.IsNewRecord() != true)
                    {
                        Profile = GetProfiles(vrEventOperation.JobData.AuthorID, 2, 0);
                        //get profile map from local
                        if (Profile == null)
                        {
                            Profile = GetProfiles(_objCfgWfVRDragonDM.strDefaultUserName, 1, 1);
                            //get profile map from server
                            if (Profile == null)
                            {
                                // The dialog is the last fallback. When it returns false the
                                // method stops with 2 if _nListEmptyCondition is 1 and 6
                                // otherwise. When it returns true no mapping is assigned here and
                                // the switch ends with break.
                                if (ShowDragonProfileOpenDialog(1) == false)
                                {
                                    if (_nListEmptyCondition == 1)
                                        return 2;
                                    else
                                        return 6;
                                }
                            }
                            else
                            {
                                //creates profilemappings from the username based mappings
                                _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                            }
                        }
                        else
                        {
                            _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                        }
                    }
                    else
                    {
                        // For a new record only the default user name is looked up.
                        Profile = GetProfiles(_objCfgWfVRDragonDM.strDefaultUserName, 1, 1);
                        if (Profile != null)
                        {
                            _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                            // The mapped author ID wins over the job's own. With strAuthorID "A12"
                            // the job gets A12; with an empty one it keeps the author the current
                            // job data holds.
                            if (_oCfgWfVRUserMapRule.strAuthorID != string.Empty)
                                Jobdata.AuthorID = _oCfgWfVRUserMapRule.strAuthorID;
                            else
                                Jobdata.AuthorID = vrEventOperation.JobData.AuthorID;
                            // Writing Jobdata back replaces vrEventOperation.JobData; without this
                            // line the author change would stay local to this method.
                            vrEventOperation.JobData = Jobdata;
                        }
                        else if (Profile == null)
                        {
                            if (ShowDragonProfileOpenDialog(1) == false)
                            {
                                if (_nListEmptyCondition == 1)
                                    return 2;
                                else
                                    return 6;
                            }
                            else
                            {
                                // After a dialog that returned true, the mapping field is checked
                                // for null, and the author ID is only changed when a mapping
                                // exists.
                                if (_oCfgWfVRUserMapRule != null)
                                {
                                    if (_oCfgWfVRUserMapRule.strAuthorID != string.Empty)
                                        Jobdata.AuthorID = _oCfgWfVRUserMapRule.strAuthorID;
                                    else
                                        Jobdata.AuthorID = vrEventOperation.JobData.AuthorID;
                                    vrEventOperation.JobData = Jobdata;
                                }
                            }
                        }
                    }
                    break;
                case 2:
                    // Job-list prompt on, profile prompt off. An existing record takes this first
                    // branch only when no job was picked from the job list. A picked job takes the
                    // second branch even if its record is not new.
                    if ((vrEventOperation.IsNewRecord() != true) && (_bJobDataSelectedStatus != true))
                    { // Open Situation and Not New Voice Job
                        Profile = GetProfiles(vrEventOperation.JobData.AuthorID, 2, 0);
                        if (Profile == null)
                        {
                            // The fallbacks here match case 1: first the author, then the default
                            // user, then the dialog.
                            Profile = GetProfiles(_objCfgWfVRDragonDM.strDefaultUserName, 1, 1);
                            if (Profile == null)
                            {
                                if (ShowDragonProfileOpenDialog(1) == false)
                                {
                                    if (_nListEmptyCondition == 1)
                                        return 2;
                                    else
                                        return 6;
                                }
                            }
                            else
                            {
                                _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                            }
                        }
                        else
                        {
                            _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                        }
                    }
                    else // New Voice Job
                    {
                        // Get Profile first Using Selected Joblist Job Author ID, if Fails Then Using Default Username 
                        if (_bJobDataSelectedStatus == true)
                        {
                            // A job picked from the list is looked up by its author ID; otherwise
                            // the default user name is used.
                            Profile = GetProfiles(vrEventOperation.JobData.AuthorID.ToString(), 2, 0);
                        }
                        else
                        {
                            Profile = GetProfiles(_objCfgWfVRDragonDM.strDefaultUserName, 1, 1);
                        }
                        if (Profile != null)
                        {
                            _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                            if (_oCfgWfVRUserMapRule.strAuthorID != string.Empty)
                                Jobdata.AuthorID = Profile.CfgProfileMap.strAuthorID;
                            else
                                Jobdata.AuthorID = vrEventOperation.JobData.AuthorID;
                            vrEventOperation.JobData = Jobdata;
                        }
                        else
                        { // this is the case where Job list open has been selected.
                            // A second lookup by the default user name. For a picked job this is
                            // the fallback from the author's missing profile, and the job keeps
                            // its own author ID.
                            Profile = GetProfiles(_objCfgWfVRDragonDM.strDefaultUserName, 1, 1);
                            if (Profile != null)
                            {
                                _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                                Jobdata.AuthorID = vrEventOperation.JobData.AuthorID;
                                vrEventOperation.JobData = Jobdata;
                            }
                            else
                                if (ShowDragonProfileOpenDialog(1) == false)
                            {
                                // This failing path returns 2 whatever value _nListEmptyCondition
                                // holds.
                                if (_nListEmptyCondition == 1)
                                    return 2;
                                else
                                    return 2;
                            }
                            else
                            {
                                // Precondition: the dialog returned true and _oCfgWfVRUserMapRule
                                // is not null here, because it is read without a null test.
                                if (_oCfgWfVRUserMapRule.strAuthorID != string.Empty)
                                    Jobdata.AuthorID = _oCfgWfVRUserMapRule.strAuthorID;
                                else
                                    Jobdata.AuthorID = vrEventOperation.JobData.AuthorID;
                                // For a picked job the job's own author ID overrides the mapped
                                // one set just above. The mapped ID therefore only applies when no
                                // job was picked.
                                if (_bJobDataSelectedStatus == true)
                                {
                                    Jobdata.AuthorID = vrEventOperation.JobData.AuthorID;
                                }

                                vrEventOperation.JobData = Jobdata;
                            }
                        }
                    }
                    break;
                case 3:
                    // Profile prompt on, job-list prompt off. An existing record with no mapping
                    // yet looks one up. An existing record with a mapping only applies that
                    // mapping's author ID. A new record goes through the default user.
                    if ((vrEventOperation.IsNewRecord() != true) && (_oCfgWfVRUserMapRule == null))
                    {
                        Profile = GetProfiles(vrEventOperation.JobData.AuthorID, 2, 0);
                        if (Profile == null)
                        {
                            Profile = GetProfiles(_objCfgWfVRDragonDM.strDefaultUserName, 1, 1);
                            if (Profile == null)
                            {
                                // No dialog is shown in this case. The result is 6 when
                                // _nlocationNotFoundGetProfiles is 1 and 2 otherwise, whether or
                                // not the default user name is empty.
                                if (_nlocationNotFoundGetProfiles == 1)
                                {
                                    return 6;
                                }
                                else
                                {
                                    if (_objCfgWfVRDragonDM.strDefaultUserName == "")
                                        return 2;
                                    else
                                        return 2;
                                }

                            }
                            else
                            {
                                _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                            }
                        }
                        else
                        {
                            _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                        }
                    }
                    else if ((vrEventOperation.IsNewRecord() != true) && (_oCfgWfVRUserMapRule != null))
                    {
                        // An empty strAuthorID leaves Jobdata.AuthorID as the JobData constructor
                        // set it.
                        if (_oCfgWfVRUserMapRule.strAuthorID != "")
                        {
                            Jobdata.AuthorID = _oCfgWfVRUserMapRule.strAuthorID.ToString();
                        }

                        vrEventOperation.JobData = Jobdata;
                    }
                    else
                    {
                        // The default-user lookup runs even when a mapping is already stored. A
                        // stored mapping keeps priority over the fresh profile's map, which is
                        // only saved when the field is null.
                        Profile = GetProfiles(_objCfgWfVRDragonDM.strDefaultUserName, 1, 1);
                        // This else-if chain splits on three facts: whether a profile came back,
                        // whether its map has an author ID, and whether a mapping was already
                        // stored. Example: no profile and no stored mapping returns 2 or 6, while
                        // no profile with a stored mapping applies that mapping's author ID.
                        if (Profile != null && Profile.CfgProfileMap.strAuthorID != string.Empty)
                        {
                            if (_oCfgWfVRUserMapRule != null)
                            {
                                if (_oCfgWfVRUserMapRule.strAuthorID != "")
                                {
                                    Jobdata.AuthorID = _oCfgWfVRUserMapRule.strAuthorID.ToString();
                                }
                            }
                            else
                            {
                                _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                                if (_oCfgWfVRUserMapRule.strAuthorID != "")
                                {
                                    Jobdata.AuthorID = _oCfgWfVRUserMapRule.strAuthorID.ToString();
                                }
                            }

                            vrEventOperation.JobData = Jobdata;
                        }
                        else if (Profile != null && Profile.CfgProfileMap.strAuthorID == string.Empty && _oCfgWfVRUserMapRule != null)
                        {
                            // The stored mapping is kept and the job's author ID is written back
                            // unchanged.
                            Jobdata.AuthorID = vrEventOperation.JobData.AuthorID.ToString();
                            vrEventOperation.JobData = Jobdata;
                        }
                        else if (Profile != null && Profile.CfgProfileMap.strAuthorID == string.Empty && _oCfgWfVRUserMapRule == null)
                        {
                            _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                            Jobdata.AuthorID = vrEventOperation.JobData.AuthorID.ToString();
                            vrEventOperation.JobData = Jobdata;
                        }
                        else if (Profile == null && _oCfgWfVRUserMapRule == null)
                        {
                            if (_nListEmptyCondition == 1)
                                return 2;
                            else
                                return 6;
                        }
                        else if (Profile == null && _oCfgWfVRUserMapRule != null)
                        {
                            if (_oCfgWfVRUserMapRule.strAuthorID != string.Empty)
                                Jobdata.AuthorID = _oCfgWfVRUserMapRule.strAuthorID.ToString();
                            else
                                Jobdata.AuthorID = vrEventOperation.JobData.AuthorID.ToString();

                            vrEventOperation.JobData = Jobdata;
                        }
                    }
                    break;
                case 4:
                    // Both prompts on. This first branch handles an existing record with no
                    // mapping and nothing picked from the job list. It falls back from the author
                    // to the default user to the dialog.
                    if ((vrEventOperation.IsNewRecord() != true) && (_oCfgWfVRUserMapRule == null && _bJobDataSelectedStatus != true))
                    {
                        Profile = GetProfiles(vrEventOperation.JobData.AuthorID, 2, 0);
                        if (Profile == null)
                        {
                            Profile = GetProfiles(_objCfgWfVRDragonDM.strDefaultUserName, 1, 1);
                            if (Profile == null)
                            {
                                if (ShowDragonProfileOpenDialog(1) == false)
                                {
                                    if (_nListEmptyCondition == 1)
                                        return 2;
                                    else
                                        return 6;
                                }
                            }
                            else
                            {
                                _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                            }
                        }
                        else
                        {
                            _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                        }
                    }
                    else if ((vrEventOperation.IsNewRecord() != true) && (_oCfgWfVRUserMapRule == null && _bJobDataSelectedStatus == true))
                    {
                        Profile = GetProfiles(vrEventOperation.JobData.AuthorID, 2, 0);
                        // An author without a profile takes the default user's; without that
                        // either, the branches after the null check run.
                        if (Profile == null)
                        {
                            Profile = GetProfiles(_objCfgWfVRDragonDM.strDefaultUserName, 1, 1);
                        }
                        // A profile from either lookup is used, but this picked job always keeps
                        // its own author ID.
                        if (Profile != null)
                        {
                            _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                            Jobdata.AuthorID = vrEventOperation.JobData.AuthorID;
                            vrEventOperation.JobData = Jobdata;
                        }
                        else if (Profile == null && _bShowdragondisplay == false)
                        {
                            // Reached when neither lookup found a profile and _bShowdragondisplay
                            // is false. With _bShowdragondisplay true, the later branches return 6
                            // or 2 by _nlocationNotFoundGetProfiles without a dialog. A dialog
                            // returning true ends in break with no mapping assigned here.
                            if (ShowDragonProfileOpenDialog(1) == false)
                            {
                                if (_nListEmptyCondition == 1)
                                    return 2;
                                else
                                    return 6;
                            }
                        }
                        else if (_nlocationNotFoundGetProfiles == 1)
                        {
                            return 6;
                        }
                        else
                        {
                            return 2;
                        }
                    }
                    else
                    {
                        // The remaining situations are a new record, or an existing one whose
                        // mapping is already stored. They look up the author of the current
                        // dictation, cast to WorkItemProperties, rather than the job data's
                        // author.
                        Profile = GetProfiles(((DSS.DictationLib.WorkItemProperties)vrEventOperation.CurrentDictation).AuthorID, 2, 0);
                        // A profile only counts here when the dictation's author ID is non-empty.
                        // A profile with an empty author ID falls through to the final else and
                        // returns 8.
                        if (Profile != null && ((DSS.DictationLib.WorkItemProperties)vrEventOperation.CurrentDictation).AuthorID != string.Empty)
                        {
                            // A stored mapping is never replaced here. Only a null field is
                            // filled: from the author's profile for a picked job, or from the
                            // default user's profile otherwise, which returns 6 or 2 if it is
                            // missing.
                            if (_oCfgWfVRUserMapRule == null && _bJobDataSelectedStatus == true)
                            {
                                _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                            }

                            else if (!_bJobDataSelectedStatus && _oCfgWfVRUserMapRule == null)//get profilemap for the default username if job list is not open
                            {
                                // A missing default-user profile ends here with 6 or 2.
                                Profile = GetProfiles(_objCfgWfVRDragonDM.strDefaultUserName, 1, 1);
                                if (Profile == null)
                                    return (_nlocationNotFoundGetProfiles == 1) ? 6 : 2;
                                _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                            }

                            // The mapping field is non-null on every path that reaches this point,
                            // so its strAuthorID can be read below.
                            if (_bJobDataSelectedStatus == true)
                            {
                                Jobdata.AuthorID = vrEventOperation.JobData.AuthorID;
                                vrEventOperation.JobData = Jobdata;
                            }
                            else
                            {
                                if (_oCfgWfVRUserMapRule.strAuthorID != "")
                                {
                                    Jobdata.AuthorID = _oCfgWfVRUserMapRule.strAuthorID.ToString();
                                }
                                else
                                {
                                    Jobdata.AuthorID = vrEventOperation.JobData.AuthorID;
                                }
                                vrEventOperation.JobData = Jobdata;
                            }
                        }
                        else if (Profile == null && _oCfgWfVRUserMapRule != null && _bJobDataSelectedStatus == true)
                        {
                            // No author profile but a mapping is already stored. A picked job
                            // keeps its own author; otherwise the mapping's author ID applies when
                            // it is non-empty.
                            Jobdata.AuthorID = vrEventOperation.JobData.AuthorID;
                            vrEventOperation.JobData = Jobdata;
                        }
                        else if (Profile == null && _oCfgWfVRUserMapRule != null && _bJobDataSelectedStatus != true)
                        {
                            if (_oCfgWfVRUserMapRule.strAuthorID != "")
                            {
                                Jobdata.AuthorID = _oCfgWfVRUserMapRule.strAuthorID.ToString();
                            }
                            else
                            {
                                Jobdata.AuthorID = vrEventOperation.JobData.AuthorID;
                            }
                            vrEventOperation.JobData = Jobdata;
                        }
                        else if (Profile == null && _oCfgWfVRUserMapRule == null && _bJobDataSelectedStatus == true)
                        {
                            // Neither an author profile nor a stored mapping. The default user's
                            // profile is the last try, with no dialog, and failing it returns 6 or
                            // 2.
                            Profile = GetProfiles(_objCfgWfVRDragonDM.strDefaultUserName, 1, 1);
                            if (Profile == null)
                            {
                                if (_nlocationNotFoundGetProfiles == 1)
                                {
                                    return 6;
                                }
                                else
                                {
                                    return 2;
                                }
                            }
                            else
                            {
                                // A picked job keeps its own author ID even when the default
                                // user's profile supplies the map.
                                _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                                Jobdata.AuthorID = vrEventOperation.JobData.AuthorID;
                                vrEventOperation.JobData = Jobdata;
                            }
                        }
                        else if (Profile == null && _oCfgWfVRUserMapRule == null && _bJobDataSelectedStatus != true)
                        {
                            Profile = GetProfiles(_objCfgWfVRDragonDM.strDefaultUserName, 1, 1);
                            if (Profile == null)
                            {
                                if (_nlocationNotFoundGetProfiles == 1)
                                {
                                    return 6;
                                }
                                else
                                {
                                    return 2;
                                }
                            }
                            else
                            {
                                _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                                // An empty strAuthorID leaves Jobdata.AuthorID as the JobData
                                // constructor set it.
                                if (_oCfgWfVRUserMapRule.strAuthorID != "")
                                {
                                    Jobdata.AuthorID = _oCfgWfVRUserMapRule.strAuthorID.ToString();
                                }
                                vrEventOperation.JobData = Jobdata;
                            }
                        }
                        else
                        {
                            // Reached only when a profile came back but the current dictation's
                            // author ID is empty, since every Profile == null combination is
                            // handled above.
                            return 8;
                        }
                    }
                    break;
                default:
                    Profile = GetProfiles(_objCfgWfVRDragonDM.strDefaultUserName, 1, 1);
                    if (Profile != null)
                    {
                        _oCfgWfVRUserMapRule = Profile.CfgProfileMap;
                        if (Profile.CfgProfileMap.strAuthorID != string.Empty)
                            Jobdata.AuthorID = Profile.CfgProfileMap.strAuthorID;
                        else
                            Jobdata.AuthorID = vrEventOperation.JobData.AuthorID.ToString();
                        vrEventOperation.JobData = Jobdata;
                    }
                    break;
            }
            // Reached on every path without an early return, including paths where the dialog
            // returned true and no mapping was assigned here.
            return -1;
        }

        /// <summary>
        /// Tears down the engine with VRCleanUpInternalWithOutSave and drops the reference, so a
        /// later call does nothing until _oVRManager is set again. If the cleanup throws, the error
        /// is only logged and the field keeps its old value.
        /// </summary>
        public void RestartDNSEngineWithOutSave()
        {
            try
            {
                if (_oVRManager != null)
                {
                    ///audio toolbar was not displaying when switching from other worktype-
                    ///hence while disposing the engine,used clean up which will dispose the engine except unsubscribing the events
                    _oVRManager.VRCleanUpInternalWithOutSave();
                    _oVRManager = null;


                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "RestartDNSEngine", ex.Message);
            }
        }

        /// <summary>
        /// Works like RestartDNSEngineWithOutSave but calls VRCleanUpInternal, the same call
        /// CleanUp makes when _bRestartAll is set.
        /// </summary>
        public void RestartDNSEngine()
        {
            try
            {
                if (_oVRManager != null)
                {
                    ///audio toolbar was not displaying when switching from other worktype-
                    ///hence while disposing the engine,used clean up which will dispose the engine except unsubscribing the events
                    _oVRManager.VRCleanUpInternal();
                    _oVRManager = null;


                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "RestartDNSEngine", ex.Message);
            }
        }
        /// <summary>
        /// Unpacks a packed colour value with red in the highest of the three low bytes. It returns
        /// Color.Empty when the conversion fails.
        /// </summary>
        private System.Drawing.Color ConvertUintToColorCustom(uint rgb)
        {
            System.Drawing.Color color = System.Drawing.Color.Empty;
            try
            {
                // Integer division splits the value into bytes. For example, 0x123456 (1193046)
                // gives r = 18, then g = 13398 / 256 = 52, then b = 86.
                uint r = rgb / 65536;
                uint g = (rgb - (r) * 65536) / 256;
                uint b = rgb - ((r) * 65536 + (g) * 256);
                // A value above 0xFFFFFF makes r exceed 255, so FromArgb throws ArgumentException
                // and the catch leads to Color.Empty. For example, 0x1000000 gives r = 256.
                color = System.Drawing.Color.FromArgb((int)r, (int)g, (int)b);
                return color;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VRMainWnd", "ConvertUintToColorCustom", ex.Message);
            }
            return color;
        }

        /// <summary>
        /// Refreshes _sFileName from vrEventOperation and builds the title from the app name,
        /// recording folder and file name. For example, "Editor", "D:\Rec" and "file01" give
        /// "Editor - D:\Rec\file01". If GetFileName throws, the title is left as it was.
        /// </summary>
        private void UpdateAppTitle()
        {
            try
            {
                vrEventOperation.GetFileName(out _sFileName);
                this.Text = _sAppName + " - " + _sRecordingFolder + @"\" + _sFileName;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "UpdateAppTitle", ex.Message);
            }
        }

        /// <summary>
        /// Needs _oVRManager set; with it null, the first += throws and is only logged, so no
        /// handler is attached. Calling this twice attaches each handler twice, and each
        /// UnSubscribeDNSEvents call removes only one copy.
        /// </summary>
        private void SubscribeDNSEvents()
        {
            try
            {
                _oVRManager.EngineStateChange += new VRModuleLib.Dictation.EngineStateChangeEventHandler(_oDMMainImpl_EngineStateChange);
                _oVRManager.PlaybackEvent += new VRModuleLib.Dictation.PlaybackEventHandler(_oDMMainImpl_PlaybackEvent);
                _oVRManager.EngineToolCloseEvent += new VRModuleLib.Dictation.EngineToolCloseEventHandler(_oVRManager_EngineToolCloseEvent);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "SubscribeDNSEvents", ex.Message);
            }
        }

        /// <summary>
        /// Removes handlers through new delegate instances, which works because delegates compare
        /// equal by target and method. The four vrEventOperation handlers go first. If _oVRManager
        /// is null, the first engine removal throws, is logged, and the remaining lines are
        /// skipped.
        /// </summary>
        private void UnSubscribeDNSEvents()
        {
            try
            {
                vrEventOperation.ButtonEventNotify -= new DSS.GUIControlLib.VoiceRecognitionEventOperation.DelegateButtonEventNotify(vrEventOperation_ButtonEventNotify);
                vrEventOperation.PropertyChangeNotify -= new DSS.GUIControlLib.PropertyPage.PropertyChangedEventHandler(vrEventOperation_PropertyChangeNotify);
                vrEventOperation.HotkeyEventNotify -= new DSS.GUIControlLib.VoiceRecognitionEventOperation.DelegateHotkeyEventNotify(vrEventOperation_HotkeyEventNotify);
                vrEventOperation.HotkeyRefresh -= new DSS.GUIControlLib.EventOperation.HotkeyRefreshEvent(ShortcutRefreshEvent);
                _oVRManager.EngineStateChange -= new VRModuleLib.Dictation.EngineStateChangeEventHandler(_oDMMainImpl_EngineStateChange);
                _oVRManager.PlaybackEvent -= new VRModuleLib.Dictation.PlaybackEventHandler(_oDMMainImpl_PlaybackEvent);
                _oVRManager.EngineToolCloseEvent -= new VRModuleLib.Dictation.EngineToolCloseEventHandler(_oVRManager_EngineToolCloseEvent);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "UnSubscribeDNSEvents", ex.Message);
            }
        }

        // <summary>
        /// This handler will be called when the DragonMain module's state changes.
        /// </summary>
        /// <param name="sender"> Object that sends this event.</param>
        /// <param name="e">  Agrument that stores information about the event.</param>
        private void _oDMMainImpl_EngineStateChange(object sender, VRModuleLib.Dictation.EngineStateChangeEventArgs e)
        {
            // Set when the first block below has already started playback, rewind or forward for
            // the new state, so the second block does not start it twice. For example, MicOpen to
            // Playing runs RecordingStopped and PlaybackStarted here, and the Playing test below
            // then skips.
            bool flagForwardRew = false;
            // The first block reacts to the state left and the second to the state entered; both
            // run for one event unless a return intervenes. When leaving MicOpen with
            // _bAllowModify false, the early return also skips the second block, so nothing in the
            // editor changes.
            if (e.OldState == EngineStateConstants.vreStateMicOpen)
            {
                // Thinks user's still recording
                if (!_bAllowModify)                         // just return if not allowed for this job (Temporary State)
                    return;

                if (e.NewState == EngineStateConstants.vreStateMicClosed)
                {
                    RecordingStopped();
                }
                else if (e.NewState == EngineStateConstants.vreStateRewinding)
                {
                    RecordingStopped();
                    RewindStarted();
                    flagForwardRew = true;
                }
                else if (e.NewState == EngineStateConstants.vreStatePlaying)
                {
                    /* Must be dictate&rewind. */
                    RecordingStopped();
                    PlaybackStarted();
                    flagForwardRew = true;
                }
                else if (e.NewState == EngineStateConstants.vreStateForwarding)
                {
                    /* Must be dictate&FF. */
                    RecordingStopped();
                    ForwardStarted();
                    flagForwardRew = true;
                }
                else if (e.NewState == EngineStateConstants.vreStateRecognitionPending)
                {
                    RecognitionPending();
                }
                else if (e.NewState == EngineStateConstants.vreStateRecognitionSleeping)
                {
                    RecognitionSleeping();
                }
            }
            else if (e.OldState == EngineStateConstants.vreStateRecognitionPending)
            {
                if (!_bAllowModify)                         // just return if not allowed for this job (Temporary State)
                    return;
                // Leaving RecognitionPending for any new state ends the recording.
                RecordingStopped();
            }
            else if (e.OldState == EngineStateConstants.vreStatePlaying)
            {
                /* Can be reached only from "playback" control. */
                if (e.NewState == EngineStateConstants.vreStateRewinding)
                {
                    // Playback switching straight to rewind or forward uses PlaybackStoppedEx,
                    // while playback ending in MicClosed uses PlaybackStopped.
                    PlaybackStoppedEx();
                    RewindStarted();
                    flagForwardRew = true;
                }
                else if (e.NewState == EngineStateConstants.vreStateForwarding)
                {
                    PlaybackStoppedEx();
                    ForwardStarted();
                    flagForwardRew = true;
                }
                else if (e.NewState == EngineStateConstants.vreStateMicClosed)
                {
                    PlaybackStopped();
                }
            }
            else if (e.OldState == EngineStateConstants.vreStateRewinding)
            {
                /* Can have different results. */
                if (e.NewState == EngineStateConstants.vreStatePlaying)
                {
                    PlaybackStarted();
                    flagForwardRew = true;
                }
                else if (e.NewState == EngineStateConstants.vreStateForwarding)
                {
                    ForwardStarted();
                    flagForwardRew = true;
                }
                else
                {
                    // Any other new state, such as MicClosed, ends the rewind; the Forwarding
                    // block below does the same with FastForwardStopped.
                    RewindStopped();
                }
            }
            else if (e.OldState == EngineStateConstants.vreStateForwarding)
            {
                /* Can have different results. */
                if (e.NewState == EngineStateConstants.vreStatePlaying)
                {
                    PlaybackStarted();
                    flagForwardRew = true;
                }
                else if (e.NewState == EngineStateConstants.vreStateRewinding)
                {
                    RewindStarted();
                    flagForwardRew = true;
                }
                else
                {
                    FastForwardStopped();
                }
            }
            else if (e.OldState == EngineStateConstants.vreStateRecognitionSleeping)
            {
                // Leaving RecognitionSleeping calls RecognitionWakeUp whatever the new state is.
                RecognitionWakeUp();
            }
            else if (e.NewState == EngineStateConstants.vreStateMicClosed)
            {
                // Only reached when the old state matched none of the tests above, for example
                // MicClosed entered from a state not listed here.
                PlayerStateIdle();


            }


            // Entering MicOpen from Playing first stops playback and then starts recording. With
            // _bAllowModify false, nothing further happens.
            if (e.NewState == EngineStateConstants.vreStateMicOpen)
            {
                // Thinks user's still recording
                if (!_bAllowModify)                         // just return if not allowed for this job (Temporary State)
                    return;

                if (e.OldState == EngineStateConstants.vreStatePlaying)
                {
                    PlaybackStopped();
                }

                RecordingStarted();
            }
            else if (e.NewState == EngineStateConstants.vreStatePlaying)
            {
                // Skipped when the first block already called PlaybackStarted. From MicClosed to
                // Playing the first block does nothing, so playback starts here.
                if (!flagForwardRew)
                {
                    PlaybackStarted();
                }
            }
            else if (e.NewState == EngineStateConstants.vreStateRewinding)
            {
                if (!flagForwardRew)
                {
                    RewindStarted();
                }
            }
            else if (e.NewState == EngineStateConstants.vreStateForwarding)
            {
                if (!flagForwardRew)
                {
                    ForwardStarted();
                }
            }

        }   //_oDMMainImpl_EngineStateChange




        /// <summary>
        /// This handler will be called when the DM playback thread.
        /// </summary>
        /// <param name="sender"> Object that sends this event.</param>
        /// <param name="e">  Agrument that stores information about the event.</param>
        private void _oDMMainImpl_PlaybackEvent(object sender, VRModuleLib.Dictation.PlaybackEventArgs e)
        {
            // While _bPlaybackSelection is set, the positions from the engine are ignored and the
            // editor selection is not moved.
            if (_bPlaybackSelection)
                return;

            // Selects e.Count characters starting at e.Start; for example, Start 10 and Count 5
            // select characters 10 to 14.
            _orichTextBoxVREditor.SelectionStart = e.Start;
            _orichTextBoxVREditor.SelectionLength = e.Count;
        }


        /// <summary>
        /// Event occurs when the child dialog box is closed by engine.
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void _oVRManager_EngineToolCloseEvent(object sender, VRModuleLib.Dictation.EngineToolCloseEventArgs e)
        {
            try
            {
                // Cleared for every closed tool, before the flags below decide which tool it was.
                isModalWindowShown = false;

                // The flags are tested in order, so if both the wizard flag and
                // _bCreateNewCommandShown are set, only the wizard is handled on this event.
                if (_bAudioSetupWizardVisible)
                {
                    _bAudioSetupWizardVisible = false;

                    // A cancelled wizard during incremental training sets the status to free
                    // before CompleteTraining runs, so that call already sees the status as free.
                    if (e.ExitCode == EngineToolExitCode.vreToolCancel && _nTrainingStatus == (int)TrainingStatus.needIncremental)
                    {
                        // Training is open and we are asking to user if the training has to be continued.
                        _nTrainingStatus = (int)TrainingStatus.free;
                        CompleteTraining();
                    }
                    else if (_nTrainingStatus == (int)TrainingStatus.needIncremental)
                    {
                        // Any other exit during incremental training activates the editor if its
                        // window is not yet initialized, then re-enables the controls.
                        if (!_bWindowInitialized)
                            ActivateVRE();

                        //Training in Incremental Mode and We are not asking user for training.
                        EnableDisableControls_1(_bAllowModify);
                        EnableDisableControls_2(true);
                    }
                    // Every wizard close ends with the status free, whichever branch ran above.
                    _nTrainingStatus = (int)TrainingStatus.free;
                }
                else if (_bCreateNewCommandShown)
                {
                    // The flag is cleared before the message form is closed and disposed.
                    _bCreateNewCommandShown = false;
                    DNSCreateNewCommandMessage.Close();
                    DNSCreateNewCommandMessage.Dispose();
                }
                else
                {
                    // For any other engine tool, the create-command menu item and toolbar button
                    // are enabled only if this job may be modified.
                    vreDNSCommandsMICreateNewCommand.Enabled = _bAllowModify;
                    vreDNSCommandsTBBtnCreateNewCommand.Enabled = _bAllowModify;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "_oVRManager_EngineToolCloseEvent", ex.Message);
            }
        }



        /// <summary>
        /// Occurs when the form is closing.
        /// </summary>
        /// <param name="sender"> The event source.</param>
        /// <param name="e"> Argument stores information about the event. </param>
        private void VREMainWnd_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // Closing is refused outright while the audio wizard is open or recognition is
                // pending; no flag changes on this path.
                if (_bAudioSetupWizardVisible || _bRecognitionPending)
                {
                    e.Cancel = true;
                    return;
                }

                // GUI updates are suppressed during closing only when recognition is sleeping.
                // Every later path, including the catch, resets the flag to false.
                _bIgnoreGUIUpdate = _bRecognitionSleeping;

                // Unchanged text: recording is stopped if running, options are saved if the window
                // finished initializing, and the form closes without asking anything.
                if (!_bTextModified)
                {
                    // easy case - nothing done yet - but stop recognition if started recording

                    if (_bRecordingStarted == true)
                    {
                        _oVRManager.StopCurrentActivity();
                        Thread.Sleep(100);
                    }

                    _bIgnoreGUIUpdate = false;

                    if (_bWindowInitialized)			// close while initializing : may occur when vreInit method is called from another thread(AddChildViewWithCode).
                        // Doing so window becomes visible while initializing it.
                        SaveOptions();


                    return;
                }

                // Modified text: an active recording is stopped and the audio controls are updated
                // before the status question below.
                if (_bRecordingStarted)
                {
                    _oVRManager.StopCurrentActivity();
                    _bIgnoreGUIUpdate = false;
                    Thread.Sleep(100);
                    SetAudioControlState(false, false);
                }
                // The question is only asked for non-blank text, when the job may be modified and
                // bFinishFlg is not set. Otherwise closing goes ahead with no status chosen here.
                if (_orichTextBoxVREditor.Text.TrimEnd() != string.Empty && _bAllowModify && !bFinishFlg)
                {
                    DSS.GUIControlLib.VoiceRecognitionEventOperation.ChangeStatus changeStatus;
                    int ret = -1;

                    // The choice from the dialog decides how the dictation is stored. Each handler
                    // gets false, and a failed store cancels the close, so the form stays open.
                    vrEventOperation.ShowChangeStatusDialog(out changeStatus, this);

                    switch (changeStatus)
                    {
                        // Finish and SendForCorrection count as done only when they return 1; any
                        // other value, 0 or -1 included, keeps the form open.
                        case DSS.GUIControlLib.VoiceRecognitionEventOperation.ChangeStatus.Finished:
                            ret = FinishDictationProcess(false);
                            if (ret != 1) e.Cancel = true;
                            break;
                        case DSS.GUIControlLib.VoiceRecognitionEventOperation.ChangeStatus.Pending:
                            bool isFinished = SaveAsPending(false);
                            if (!isFinished) e.Cancel = true;//To Cancel the closing event when saveaspending error occurs
                            break;
                        case DSS.GUIControlLib.VoiceRecognitionEventOperation.ChangeStatus.SendForCorrection:
                            ret = SendDictationForCorrection(false);
                            if (ret != 1) e.Cancel = true;
                            break;
                        // A CancelDictation result of false keeps the form open.
                        case DSS.GUIControlLib.VoiceRecognitionEventOperation.ChangeStatus.CancelConfirmation:
                            e.Cancel = !CancelDictation(false);
                            break;
                        // Any other choice lets the close go ahead without storing through these
                        // methods.
                        default:
                            break;
                    }
                }

                // Options are saved only when the close is going ahead and the window finished
                // initializing.
                if (!e.Cancel && _bWindowInitialized)			// close while initializing : may occur when vreInit method is called from another thread(AddChildViewWithCode).
                    // Doing so window becomes visible while initializing it.
                    SaveOptions();

            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "VREMainWnd_FormClosing", ex.Message);


            }
            _bIgnoreGUIUpdate = false;
        }

        /// <summary>
        /// Occurs when the form is closed. Cleans up resources.
        /// </summary>
        /// <param name="sender"> The source of the event.</param>
        /// <param name="e"> Argument stores information about the event.</param>
        private void VREMainWnd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Fires only after a close that FormClosing did not cancel.
            CleanUp();

        }

        /// <summary>
        /// Cleup module level references.
        /// </summary>
        public void CleanUp()
        {
            try
            {
                // Temporary files are cleared first in both modes.
                if (this.oFileOperations != null)
                    this.oFileOperations.ClearAllTempFiles();
                // With _bRestartAll, the engine is torn down and the reference dropped without
                // unsubscribing handlers. Otherwise the handlers are removed and the engine is
                // only told to close the editor, and _oVRManager is kept.
                if (_bRestartAll)
                {
                    if (_oVRManager != null)
                    {
                        _oVRManager.VRCleanUpInternal();
                        _oVRManager = null;
                    }
                }
                else
                {
                    UnSubscribeDNSEvents();
                    if (_oVRManager != null)
                        this._oVRManager.VRCloseEditor();
                }

                // Takes this window out of the clipboard viewer chain, linking in
                // nextClipboardViewer, in both modes. An exception in an earlier step skips this
                // call.
                VRMNative.NativeMethods.ChangeClipboardChain(this.Handle, this.nextClipboardViewer);

            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "CleanUp", ex.Message);

            }
        }

        /// <summary>
        /// Event occurs when the Dragon component is closed.
        /// </summary>
        /// <param name="sender"> The event source.</param>
        /// <param name="e"> Argument stores information about the event. </param>
        private void DNS_Closed(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Call this function when the Editor is closed to store some information
        /// </summary>
        private void SaveOptions()
        {
            // IMPORTANT NOTE CONCERNING SAVING POSITIONINFORMATION!!!!
            // ==========================================================
            // VR Editor can move beyond virtual desktop boundaries. This could be
            // noticed when using multi-monitor systems as the virtual desktop
            // is made up out of (monitor1 rectangle + monitor2 rectangle + ... + monitorN rectangle).
            // To make it easier to calculate any information relevant positions, we'll save all positions of th VRE
            // relative to the virtual works area.
            // Let me give you one such example:
            //  The VRE is located in the lower right corner of monitor 2, which has a screen resolution of 1280x960.
            //  Monitor 2 starts at virtual desktop (coordinate system of virtual desktop) position (1280, 0).
            //  So the layout of the application looks something like this:
            //
            //  virtual desktop coordinatesystem
            //  ---------------------
            //  | (0,0)       (2560, 0)
            //  |  monitor1  monitor2
            //  |            VRE
            //  |
            //  |
            //  |                      (2560, 960)
            //  ---------------------
            //
            // If we would now query the VRE to give us its position, than it would tell us
            // 2560x,960y etc.
            //
            // If we want to save it, we don't save it with the virtual desktop coordinate system
            // but using the work area coordinate (which could be the same as the virtual desktop).
            // Given our example it would be
            //  work area coordinatesystem
            //  ---------------------
            //  | (0,0)       (1280, 0)
            //  |  monitor1  monitor2
            //  |            VRE
            //  |
            //  |
            //  |                      (1280, 960)
            //  ---------------------
            // So the VRE position info would be stored as 1280x, 960y respectively and not
            // as 2560x,960y.
            //
            // The reason for this action is that Screen.PrimaryScreen (screen which makes up the (0,0) coordinate)
            // may not be the same as the one of which the VRE is on. To be able to position the VRE correctly, we
            // therefore alreay save the position relative to the (0,0) position, which makes it independent from
            // the current monitor constellation.
            //
            // !!!!If someone retrieves the position information of the VRE, he therefore always has to move it
            // from the work area coordinate system to the virtual desktop coordinate system by adding the start
            // of the current work area (DSS.UtilityLib.ScreenInformation.GetVisibleShowRectangle(Rectangle rect)) to it!!!!
            System.Drawing.Rectangle rectVirtualDesktop = new Rectangle();
            // Toolbar entries store their raw Location, not shifted by the work area as the window
            // position is below. uiEnabled is 1 for a visible toolbar and 0 for a hidden one.
            try
            {
                // save the positions of the toolbars
                _oUsrWcVREOptionManager.clsTbFile.uiPositionX = (uint)vreFileToolbar.Location.X;
                _oUsrWcVREOptionManager.clsTbFile.uiPositionY = (uint)vreFileToolbar.Location.Y;
                _oUsrWcVREOptionManager.clsTbFile.uiEnabled = vreFileToolbar.Visible == true ? (uint)1 : (uint)0;

                _oUsrWcVREOptionManager.clsTbEdit.uiPositionX = (uint)vreEditToolbar.Location.X;
                _oUsrWcVREOptionManager.clsTbEdit.uiPositionY = (uint)vreEditToolbar.Location.Y;
                _oUsrWcVREOptionManager.clsTbEdit.uiEnabled = vreEditToolbar.Visible == true ? (uint)1 : (uint)0;

                _oUsrWcVREOptionManager.clsTbVoiceInfo.uiPositionX = (uint)vreVoiceInfoToolbar.Location.X;
                _oUsrWcVREOptionManager.clsTbVoiceInfo.uiPositionY = (uint)vreVoiceInfoToolbar.Location.Y;
                _oUsrWcVREOptionManager.clsTbVoiceInfo.uiEnabled = vreVoiceInfoToolbar.Visible == true ? (uint)1 : (uint)0;


                _oUsrWcVREOptionManager.clsTbDictation.uiPositionX = (uint)vreDictationToolbar.Location.X;
                _oUsrWcVREOptionManager.clsTbDictation.uiPositionY = (uint)vreDictationToolbar.Location.Y;
                _oUsrWcVREOptionManager.clsTbDictation.uiEnabled = vreDictationToolbar.Visible == true ? (uint)1 : (uint)0;

                _oUsrWcVREOptionManager.clsTbDragonCommands.uiPositionX = (uint)vreDNSCommandsToolbar.Location.X;
                _oUsrWcVREOptionManager.clsTbDragonCommands.uiPositionY = (uint)vreDNSCommandsToolbar.Location.Y;
                _oUsrWcVREOptionManager.clsTbDragonCommands.uiEnabled = vreDNSCommandsToolbar.Visible == true ? (uint)1 : (uint)0;

                _oUsrWcVREOptionManager.clsTbFormatting.uiPositionX = (uint)vreFontToolbar.Location.X;
                _oUsrWcVREOptionManager.clsTbFormatting.uiPositionY = (uint)vreFontToolbar.Location.Y;
                _oUsrWcVREOptionManager.clsTbFormatting.uiEnabled = vreFontToolbar.Visible == true ? (uint)1 : (uint)0;

                _oUsrWcVREOptionManager.clsTbTemplate.uiPositionX = (uint)vreTemplateToolbar.Location.X;
                _oUsrWcVREOptionManager.clsTbTemplate.uiPositionY = (uint)vreTemplateToolbar.Location.Y;
                _oUsrWcVREOptionManager.clsTbTemplate.uiEnabled = vreTemplateToolbar.Visible == true ? (uint)1 : (uint)0;

                _oUsrWcVREOptionManager.clsTbDeviceButtons.uiPositionX = (uint)vreDeviceCommandsToolbar.Location.X;
                _oUsrWcVREOptionManager.clsTbDeviceButtons.uiPositionY = (uint)vreDeviceCommandsToolbar.Location.Y;
                _oUsrWcVREOptionManager.clsTbDeviceButtons.uiEnabled = vreDeviceCommandsToolbar.Visible == true ? (uint)1 : (uint)0;


                // Fills rectVirtualDesktop; its Location is the origin subtracted from the window
                // position below.
                DSS.UtilityLib.ScreenInformation.GetVisibleShowRectangle(ref rectVirtualDesktop);
                int left = 0;
                int top = 0;
                // For a minimized window, the stored _windowNormalLocation and _windowNormalSize
                // are saved instead of the current bounds.
                if (WindowState == FormWindowState.Normal || WindowState == FormWindowState.Maximized)
                {
                    left = this.Location.X;
                    top = this.Location.Y;
                    _oUsrWcVREOptionManager.uiSizeWidth = (uint)this.Width;
                    _oUsrWcVREOptionManager.uiSizeHeight = (uint)this.Height;
                }
                else
                {
                    left = this._windowNormalLocation.X;
                    top = this._windowNormalLocation.Y;
                    _oUsrWcVREOptionManager.uiSizeWidth = (uint)this._windowNormalSize.Width;
                    _oUsrWcVREOptionManager.uiSizeHeight = (uint)this._windowNormalSize.Height;
                }

                // Clamping keeps the difference below non-negative before the uint cast. For
                // example, a work area at (-1280, 0) and a window at (-1300, 50) store (0, 50),
                // while a work area at (0, 0) and a window at (1500, 200) store (1500, 200).
                if (left < rectVirtualDesktop.Location.X)
                    left = rectVirtualDesktop.Location.X;
                if (top < rectVirtualDesktop.Location.Y)
                    top = rectVirtualDesktop.Location.Y;


                _oUsrWcVREOptionManager.uiPositionX = (uint)(left - rectVirtualDesktop.Location.X);
                _oUsrWcVREOptionManager.uiPositionY = (uint)(top - rectVirtualDesktop.Location.Y);

                // Volume is saved last; an exception in any step above skips it and is only
                // logged.
                SaveCurrentVolume();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "SaveOptions", ex.Message);
            }

        }

        /// <summary>
        /// Every selection change, caret moves included, sets the editor's Modified flag before
        /// EditorSelectionChanged runs.
        /// </summary>
        private void VREditor_SelectionChanged(object sender, System.EventArgs e)
        {
            _orichTextBoxVREditor.Modified = true;
            EditorSelectionChanged();
        }

    }//	class VREMainWnd

}//	namespace VRELib
