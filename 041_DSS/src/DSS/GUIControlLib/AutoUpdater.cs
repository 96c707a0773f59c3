using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using DSS.UpdateManagerLibrary;
using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// The automatic updates of a module as it starts, when the options ask for them (the software
    /// update's confirmation type 1): a newer version of the module is offered and downloaded
    /// through the update service, and the update manager is asked for the recorders' latest
    /// firmware.
    /// </summary>
    public static class AutoUpdater
    {
        private const string UpdateManagerProgram = "UpdateManager.exe";
        private const string UpdateManagerPort = "100";
        private const int UpdateManagerBootTimeout = 60000;

        /// <summary>whether the options ask for automatic updates</summary>
        private static bool IsAutomatic()
        {
            UtilDataManager manager = UtilDataManager.GetInstance();
            return manager != null && manager.CfgSoftwareUpdate != null && manager.CfgSoftwareUpdate.uiValue == 1;
        }

        /// <summary>
        /// Offers a newer version of the module; true when the user took it and its installer is
        /// downloaded (fileName), which the module then runs as it closes.
        /// </summary>
        public static bool ExecuteAutoSoftwareUpdate(ModuleType moduleType, ref UsrOtherSettings otherSettings, int patchVersion, ref string fileName, ref string arguments)
        {
            if (!IsAutomatic())
            {
                return false;
            }
            UpdateServiceWrapper service = new UpdateServiceWrapper();
            service.Initialize(UtilDataManager.GetInstance().OptionManager, moduleType, false);
            if (service.CheckSoftwareUpdate(UpdateServiceWrapper.UpdateModuleType.DSSPlayerPro, true, true) != UpdateResult.UPDATE_SUCCESS)
            {
                return false;
            }
            return service.DownalodSoftwareUpdate(UpdateServiceWrapper.UpdateModuleType.DSSPlayerPro, out fileName) == UpdateResult.UPDATE_SUCCESS;
        }

        /// <summary>runs the downloaded installer</summary>
        public static void ExecutePatch(string fileName, string arguments)
        {
            new UpdateServiceWrapper().ExecuteSoftwareUpdate(fileName, arguments);
        }

        /// <summary>asks the update manager to fetch the recorders' latest firmware</summary>
        public static void RequestToDownloadLatestFirmware()
        {
            Call(wrapper => wrapper.RequestToDownloadLatestFirmware(string.Empty));
        }

        /// <summary>asks the update manager to update a connected recorder's firmware</summary>
        public static void RequestToUpdateFirmware(string modelName, string serialNumber)
        {
            Call(wrapper => wrapper.RequestToUpdateFirmware(modelName, serialNumber));
        }

        private static void Call(Action<UpdateManagerWrapper> request)
        {
            if (!IsAutomatic())
            {
                return;
            }
            using (UpdateManagerWrapper wrapper = new UpdateManagerWrapper())
            {
                if (wrapper.Initialize(Path.Combine(Application.StartupPath, UpdateManagerProgram), UpdateManagerPort, UpdateManagerBootTimeout))
                {
                    request(wrapper);
                }
            }
        }
    }
}
