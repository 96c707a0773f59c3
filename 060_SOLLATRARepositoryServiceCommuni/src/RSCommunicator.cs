using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SOLLATRA.RepositoryServiceCommunicator.HTTP;
using SOLLATRA.RepositoryServiceCommunicator.Command;
using SOLLATRA.SOLLATRALogger;

namespace SOLLATRA.RepositoryServiceCommunicator
{
    /// <summary>
    /// class of RS Communicator object( facade for Command Execution )
    /// </summary>
    public class RSCommunicator
    {
        private static readonly ISollatraLog logger = LogManager.GetFileLogger(ComponentType.Others);

        private SyncExecutor executor;

        /// <summary>
        /// Constructor using rs server address and port
        /// </summary>
        /// <param name="address">RS Server Address</param>
        /// <param name="port">RS Server Port</param>
        public RSCommunicator(string address, int port)
        {
            logger.Info("RSCommunicator", ".ctor", "address:{0}  port:{1}", address, port);
            ServerInfo serverInfo = new ServerInfo(address, port);
            // All calls from this instance go to the same server through this one executor.
            executor = new SyncExecutor(serverInfo);
        }

        /// <summary>
        /// check RS Service State
        /// </summary>
        /// <returns>check result enum object(Success, Error)</returns>
        public RSResult CheckServiceState()
        {
            RSResult result = RSResult.Success;
            try {
                CommandCheckServiceState command = new CommandCheckServiceState();
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    result = RSResult.Success;
                }
                else {
                    logger.Error("RSCommunicator", "CheckServiceState", "Response = {0}", response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "CheckServiceState", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }

        /// <summary>
        /// read the selected profile file from server
        /// </summary>
        /// <param name="profileName">profile file name to read</param>
        /// <param name="downloadFilePath">file path to save</param>
        /// <returns>read result enum object(Success, Success_NoProfile, Fail)</returns>
        public RSResult ReadUserProfile(string profileName, string downloadFilePath)
        {
            RSResult result = RSResult.Success;
            try {
                CommandReadUserProfile command = new CommandReadUserProfile(profileName, false);
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    string retrieveData = response.GetDataObject("profile");
                    // An empty profile string decodes to zero bytes, so an empty file is still
                    // written.
                    byte[] fileData = Convert.FromBase64String(retrieveData);
                    FileStream fs = new FileStream(downloadFilePath, FileMode.Create, FileAccess.Write);
                    fs.Write(fileData, 0, fileData.Length);
                    fs.Close();
                    // An empty profile from the server is reported as Success_NoProfile rather
                    // than as an error.
                    if (string.IsNullOrEmpty(retrieveData)) {
                        result = RSResult.Success_NoProfile;
                    }
                }
                else {
                    logger.Error("RSCommunicator", "ReadUserProfile", "[Fail] ProfileName:{0} result:{1}", profileName, response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "ReadUserProfile", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }

        /// <summary>
        /// read the selected profile file from server with locking it
        /// </summary>
        /// <param name="profileName">profile file name to read</param>
        /// <param name="downloadFilePath">file path to save</param>
        /// <param name="lockObj">ProfileLockInfo object ( you can use it when you need to overwrite this profile or delete this profile )</param>
        /// <returns>read result enum object(Success, Success_NoProfile, Fail)</returns>
        public RSResult ReadUserProfileWithLock(string profileName, string downloadFilePath, out object lockObj)
        {
            RSResult result = RSResult.Success;
            lockObj = null;
            try {
                CommandReadUserProfile command = new CommandReadUserProfile(profileName, true);
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    string retrieveData = response.GetDataObject("profile");
                    byte[] fileData = Convert.FromBase64String(retrieveData);
                    FileStream fs = new FileStream(downloadFilePath, FileMode.Create, FileAccess.Write);
                    fs.Write(fileData, 0, fileData.Length);
                    fs.Close();

                    // The lock id is read even when no profile data came back, so a lock object is
                    // returned for an empty profile too.
                    string strLockID = response.GetDataObject("lockid");
                    // The lock is handed out as object so that ProfileLockInfo stays internal;
                    // callers just pass it back unchanged.
                    lockObj = new ProfileLockInfo(strLockID);

                    if (string.IsNullOrEmpty(retrieveData)) {
                        result = RSResult.Success_NoProfile;
                    }
                }
                else {
                    logger.Error("RSCommunicator", "ReadUserProfileWithLock", "[Fail] ProfileName:{0} result:{1}", profileName, response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "ReadUserProfileWithLock", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }

        /// <summary>
        /// write a profile file to server 
        /// </summary>
        /// <param name="profileName">profile file name</param>
        /// <param name="localFilePath">local file path to write</param>
        /// <param name="lockObj">ProfileLockInfo object you got by ReadXXXXProfileWithLock Calling</param>
        /// <returns>write result enum object(Success, Fail)</returns>
        public RSResult WriteUserProfile(string profileName, string localFilePath, object lockObj)
        {
            RSResult result = RSResult.Error;
            try {
                // The as operator gives null for a wrong type instead of throwing, which leads to
                // an unlocked write.
                ProfileLockInfo p = lockObj as ProfileLockInfo;
                string strLockID = (p != null) ? p.LockID : null;
                // This is null when the local file does not exist.
                string base64Data = UtilBase64.FileToBase64(localFilePath);
                CommandWriteUserProfile command = new CommandWriteUserProfile(profileName, base64Data, strLockID);
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    result = RSResult.Success;
                }
                else {
                    logger.Error("RSCommunicator", "WriteUserProfile", "[Fail] ProfileName:{0} result:{1}", profileName, response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "WriteUserProfile", "exception", ex);
                result = RSResult.Error;
            }
            return result;
        }

        /// <summary>
        /// get a group list(group name, size in length) from server
        /// </summary>
        /// <param name="type">user type</param>
        /// <param name="list">resulted list</param>
        /// <returns>list Groups result enum object(Success, Fail)</returns>
        public RSResult ListGroupProfiles(UserType type, out List<GroupInformation> list)
        {
            RSResult result = RSResult.Success;
            list = new List<GroupInformation>();
            try {
                CommandListGroups command = new CommandListGroups(type);
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    string listData = response.GetDataObject("grouplist");
                    // An empty or missing grouplist leaves the list empty and is still a success.
                    if (!string.IsNullOrEmpty(listData)) {
                        result = GroupInformation.CreateListFromXML(listData, list);
                    }
                    result = RSResult.Success;
                }
                else {
                    logger.Error("RSCommunicator", "ListGroupProfiles", "[Fail] Type:{0} result:{1}", type.ToString(), response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "ListGroupProfiles", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }

        /// <summary>
        /// get a user list(user name, size in length) from server
        /// </summary>
        /// <param name="type">user type</param>
        /// <param name="groupName">group name if need to retreive only one groups users. or null</param>
        /// <param name="list">resulted list</param>
        /// <returns>list Users result enum object(Success, Fail)</returns>
        public RSResult ListUserProfiles(UserType type, string groupName, out List<UserInformation> list)
        {
            RSResult result = RSResult.Success;
            list = new List<UserInformation>();
            try {
                CommandListUsers command = new CommandListUsers(type, groupName);
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    string listData = response.GetDataObject("userlist");
                    // An empty or missing userlist leaves the list empty and is still a success.
                    if (!string.IsNullOrEmpty(listData)) {
                        result = UserInformation.CreateListFromXML(listData, list);
                    }
                    result = RSResult.Success;
                }
                else {
                    logger.Error("RSCommunicator", "ListUserProfiles", "[Fail] Type:{0} GroupName:{1} result:{2}", type.ToString(), groupName, response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "ListUserProfiles", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }

        /// <summary>
        /// read the selected profile file from server
        /// </summary>
        /// <param name="profileName">profile file name to read</param>
        /// <param name="downloadFilePath">file path to save</param>
        /// <returns>read result enum object(Success, Success_NoProfile, Fail)</returns>
        public RSResult ReadGroupProfile(string profileName, string downloadFilePath)
        {
            RSResult result = RSResult.Success;
            try {
                CommandReadGroupProfile command = new CommandReadGroupProfile(profileName, false);
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    string retrieveData = response.GetDataObject("profile");
                    byte[] fileData = Convert.FromBase64String(retrieveData);
                    FileStream fs = new FileStream(downloadFilePath, FileMode.Create, FileAccess.Write);
                    fs.Write(fileData, 0, fileData.Length);
                    fs.Close();
                    // An empty profile string is reported as Success_NoProfile after an empty file
                    // has been written.
                    if (string.IsNullOrEmpty(retrieveData)) {
                        result = RSResult.Success_NoProfile;
                    }
                }
                else {
                    logger.Error("RSCommunicator", "ReadGroupProfile", "[Fail] ProfileName:{0} result:{1}", profileName, response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "ReadGroupProfile", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }

        /// <summary>
        /// read the selected profile file from server with locking it
        /// </summary>
        /// <param name="profileName">profile file name to read</param>
        /// <param name="downloadFilePath">file path to save</param>
        /// <param name="lockObj">ProfileLockInfo object ( you can use it when you need to overwrite this profile or delete this profile )</param>
        /// <returns>read result enum object(Success, Success_NoProfile, Fail)</returns>
        public RSResult ReadGroupProfileWithLock(string profileName, string downloadFilePath, out object lockObj)
        {
            RSResult result = RSResult.Success;
            lockObj = null;
            try {
                CommandReadGroupProfile command = new CommandReadGroupProfile(profileName, true);
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    string retrieveData = response.GetDataObject("profile");
                    byte[] fileData = Convert.FromBase64String(retrieveData);
                    FileStream fs = new FileStream(downloadFilePath, FileMode.Create, FileAccess.Write);
                    fs.Write(fileData, 0, fileData.Length);
                    fs.Close();

                    // The lock id is kept even when the profile data is empty.
                    string strLockID = response.GetDataObject("lockid");
                    lockObj = new ProfileLockInfo(strLockID);

                    if (string.IsNullOrEmpty(retrieveData)) {
                        result = RSResult.Success_NoProfile;
                    }
                }
                else {
                    logger.Error("RSCommunicator", "ReadGroupProfileWithLock", "[Fail] ProfileName:{0} result:{1}", profileName, response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "ReadGroupProfileWithLock", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }

        /// <summary>
        /// write a profile file to server 
        /// </summary>
        /// <param name="profileName">profile file name</param>
        /// <param name="localFilePath">local file path to write</param>
        /// <param name="lockObj">ProfileLockInfo object you got by ReadXXXXProfileWithLock Calling</param>
        /// <returns>write result enum object(Success, Fail)</returns>
        public RSResult WriteGroupProfile(string profileName, string localFilePath, object lockObj)
        {
            RSResult result = RSResult.Success;
            try {
                ProfileLockInfo p = lockObj as ProfileLockInfo;
                string strLockID = (p != null) ? p.LockID : null;
                string base64Data = UtilBase64.FileToBase64(localFilePath);
                CommandWriteGroupProfile command = new CommandWriteGroupProfile(profileName, base64Data, strLockID);
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    result = RSResult.Success;
                }
                else {
                    logger.Error("RSCommunicator", "WriteGroupProfile", "[Fail] ProfileName:{0} result:{1}", profileName, response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "WriteGroupProfile", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }

        /// <summary>
        /// delete a user file at repository server's profile folder
        /// </summary>
        /// <param name="strTargetName">user profile file name to delete</param>
        /// <param name="lockObj">ProfileLockInfo object for unlocking</param>
        /// <returns>delete profile result enum object(Success, Error)</returns>
        public RSResult DeleteUserProfile(string strTargetName, object lockObj)
        {
            RSResult result = RSResult.Success;
            ProfileLockInfo p = lockObj as ProfileLockInfo;
            string strLockID = (p != null) ? p.LockID : null;
            try {
                CommandDeleteProfile command = new CommandDeleteProfile(false, strTargetName, strLockID);
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    // A code 0 reply without a target is still treated as an error.
                    string targetName = response.GetDataObject("target");
                    if (string.IsNullOrEmpty(targetName)) {
                        result = RSResult.Error;
                    }
                }
                else {
                    logger.Error("RSCommunicator", "DeleteUserProfile", "[Fail] Target:{0} result:{1}", strTargetName, response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "DeleteUserProfile", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }

        /// <summary>
        /// delete a group file at repository server's profile group folder
        /// </summary>
        /// <param name="strTargetName">group profile file name to delete</param>
        /// <param name="lockObj">ProfileLockInfo object for unlocking</param>
        /// <returns>delete profile result enum object(Success, Error)</returns>
        public RSResult DeleteGroupProfile(string strTargetName, object lockObj)
        {
            RSResult result = RSResult.Success;
            ProfileLockInfo p = lockObj as ProfileLockInfo;
            string strLockID = (p != null) ? p.LockID : null;
            try {
                CommandDeleteProfile command = new CommandDeleteProfile(true, strTargetName, strLockID);
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    string targetName = response.GetDataObject("target");
                    if (string.IsNullOrEmpty(targetName)) {
                        result = RSResult.Error;
                    }
                }
                else {
                    logger.Error("RSCommunicator", "DeleteGroupProfile", "[Fail] Target:{0} result:{1}", strTargetName, response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "DeleteGroupProfile", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }

        /// <summary>
        /// unlock profile at repository server
        /// </summary>
        /// <param name="lockObj">ProfileLockInfo object for unlocking</param>
        /// <returns>unlock profile result enum object(Success, Fail)</returns>
        public RSResult UnlockProfile(object lockObj)
        {
            RSResult result = RSResult.Success;
            ProfileLockInfo p = lockObj as ProfileLockInfo;
            string strLockID = (p != null) ? p.LockID : null;
            try {
                CommandUnlockProfile command = new CommandUnlockProfile(strLockID);
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    // A code 0 reply with no matching lockid counts as an error.
                    string matchedID = response.GetDataObject("lockid");
                    if (string.IsNullOrEmpty(matchedID)) {
                        result = RSResult.Error;
                    }
                }
                else if(response.GetResult() == 1) {
                    // Not locked file
                    result = RSResult.Success;
                }
                else {
                    logger.Error("RSCommunicator", "UnlockProfile", "[Fail] result:{0}", response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "UnlockProfile", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }

        /// <summary>
        /// get updater full path at repsitory server
        /// </summary>
        /// <param name="strUpdaterFullPath">resulted updater full path</param>
        /// <returns>get updater result enum object(Success, Fail)</returns>
        public RSResult GetUpdaterFullPath(out string strUpdaterFullPath)
        {
            RSResult result = RSResult.Success;
            strUpdaterFullPath = string.Empty;
            try {
                CommandGetUpdater command = new CommandGetUpdater();
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    strUpdaterFullPath = response.GetDataObject("path");
                    if (string.IsNullOrEmpty(strUpdaterFullPath)) {
                        result = RSResult.Error;
                    }
                }
                else {
                    logger.Error("RSCommunicator", "GetUpdaterFullPath", "[Fail] result:{0}", response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "GetUpdaterFullPath", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }

        /// <summary>
        /// set updater full path at repsitory server
        /// </summary>
        /// <param name="updaterRepository">updater repository path to set</param>
        /// <returns>set updater result enum object(Success, Fail)</returns>
        public RSResult SetUpdaterFullPath(string updaterRepository)
        {
            RSResult result = RSResult.Success;
            try {
                CommandSetUpdater command = new CommandSetUpdater(updaterRepository);
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    logger.Info("RSCommunicator", "SetUpdaterFullPath", "[Success] UpdaterPath:{0}", updaterRepository);
                }
                else {
                    logger.Error("RSCommunicator", "SetUpdaterFullPath", "[Fail] UpdaterPath:{0}  result:{1}", updaterRepository, response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "SetUpdaterFullPath", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }

        /// <summary>
        /// set redirect rs at main rs. it redirect every response to alternate IP:Port
        /// </summary>
        /// <param name="address">redirect address</param>
        /// <param name="port">redirect port</param>
        /// <returns>set redirect rs result enum object(Success, Fail)</returns>
        public RSResult SetRedirect(string address, int port)
        {
            RSResult result = RSResult.Success;
            try {
                CommandSetRedirect command = new CommandSetRedirect(address, port);
                CommandResponse response = executor.Execute(command);
                if (response.GetResult() == 0) {
                    logger.Info("RSCommunicator", "SetRedirect", "[Success] address:{0}  port:{1}", address, port);
                }
                else {
                    logger.Error("RSCommunicator", "SetRedirect", "[Fail] address:{0}  port:{1}  result:{2}", address, port, response.GetResult());
                    result = RSResult.Error;
                }
            }
            catch (Exception ex) {
                logger.Error("RSCommunicator", "SetRedirect", "exception", ex);
                result = RSResult.Error;
            }

            return result;
        }
    }
}
