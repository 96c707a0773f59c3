using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Xml.Linq;
using ElroTia;
using FendaRix;
using FendaRix.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SCPClient.Util;
using Log = SCPClient.Util.Log;

namespace SCPClient
{
    /// <summary>
    /// Serves the DORVETRO dictation and transcription modules of this session through their IPC
    /// server (ElroTia's VelvodorOatCommunicator): a module's user profile is taken from the server
    /// and given back to it, and a module's licence is asked of the server. The server keeps a
    /// profile per product as a key/value map, which FendaRix turns into the module's profile XML
    /// and back: dorvetro_dm and dorvetro_tm (R6, profile 6.4), melon_dm and melon_tm (R7, 7.0).
    /// </summary>
    class DORVETROManager
    {
        private const string logComponent = "DORVETRO Manager";

        private static readonly Dictionary<ocApplicationType, string> products = new Dictionary<ocApplicationType, string>
        {
            { ocApplicationType.OC_APPLICATION_TYPE_R6_DM, "dorvetro_dm" },
            { ocApplicationType.OC_APPLICATION_TYPE_R6_TM, "dorvetro_tm" },
            { ocApplicationType.OC_APPLICATION_TYPE_R7_DM, "melon_dm" },
            { ocApplicationType.OC_APPLICATION_TYPE_R7_TM, "melon_tm" }
        };

        private readonly Form_main mainForm;
        private readonly ApiConnection apiCon;
        private VelvodorOatCommunicator communicator;

        public DORVETROManager(Form_main mainForm, ApiConnection apiCon)
        {
            this.mainForm = mainForm;
            this.apiCon = apiCon;
        }

        /// <summary>Opens the IPC server that the modules of this session call.</summary>
        public void Init()
        {
            communicator = new VelvodorOatCommunicator();
            communicator.OnRequestNotify += OnRequestNotify;
            communicator.OnLicenseRequestNotify += OnLicenseRequestNotify;
            Log.Debug(logComponent, "Serving the DORVETRO modules of this session", Log.Meta.Message);
        }

        /// <summary>Stops answering the modules.</summary>
        public void Deinit()
        {
            if (communicator != null)
            {
                communicator.OnRequestNotify -= OnRequestNotify;
                communicator.OnLicenseRequestNotify -= OnLicenseRequestNotify;
                communicator = null;
            }
        }

        /// <summary>Writes the user's profile of the product, as the server keeps it, as the module's profile XML.</summary>
        public DORVETROProfileError GetDORVETROProfile(string path, string product)
        {
            DORVETROProfileError error;
            JObject answer = Call("/dorvetro/profile", new NameValueCollection { { "product", product } }, out error);
            if (answer == null)
                return error;

            bool r7 = product.StartsWith("melon");
            IProfileXmlGenerator generator = r7 ? (IProfileXmlGenerator)new R7ProfileXmlGenerator(pcProfileVersion.PC_PROFILE_VERSION_7000)
                : new R6ProfileXmlGenerator(pcProfileVersion.PC_PROFILE_VERSION_6400);
            List<string> invalidKeys;
            XDocument profileXml;
            if (generator.SetMapData(answer["data"].ToObject<Dictionary<string, string>>(), out invalidKeys) != pcErrorCode.S_PC_SUCCESS
                || generator.GetXmlData(out profileXml) != pcErrorCode.S_PC_SUCCESS)
            {
                Log.Error(logComponent, "The server's " + product + " profile is not valid", Log.Meta.Message);
                return DORVETROProfileError.InvalidProfile;
            }
            profileXml.Save(path);
            Log.Info(logComponent, "Profile " + product + " written to " + path, Log.Meta.Success);
            return DORVETROProfileError.Ok;
        }

        /// <summary>Gives the module's profile XML of the product to the server as the user's profile.</summary>
        public DORVETROProfileError SetDORVETROProfile(string path, string product)
        {
            bool r7 = product.StartsWith("melon");
            IProfileMapGenerator generator = r7 ? (IProfileMapGenerator)new R7ProfileMapGenerator(pcProfileVersion.PC_PROFILE_VERSION_7000)
                : new R6ProfileMapGenerator(pcProfileVersion.PC_PROFILE_VERSION_6400);
            Dictionary<string, string> profileMap;
            if (generator.SetXmlData(XDocument.Load(path)) != pcErrorCode.S_PC_SUCCESS || generator.GetMapData(out profileMap) != pcErrorCode.S_PC_SUCCESS)
            {
                Log.Error(logComponent, path + " is not a valid " + product + " profile", Log.Meta.Message);
                return DORVETROProfileError.InvalidProfile;
            }

            DORVETROProfileError error;
            Call("/dorvetro/profile", new NameValueCollection { { "product", product }, { "profile_data", JsonConvert.SerializeObject(profileMap) } }, out error);
            if (error == DORVETROProfileError.Ok)
                Log.Info(logComponent, "Profile " + product + " given to the server", Log.Meta.Success);
            return error;
        }

        /// <summary>One call for the user; null (and why) when it fails or the server refuses it.</summary>
        private JObject Call(string path, NameValueCollection values, out DORVETROProfileError error)
        {
            values.Add("username", apiCon.Username);
            try
            {
                JObject answer = apiCon.Call(path, values, 5000);
                if (answer["success"].Type == JTokenType.Boolean && (bool)answer["success"])
                {
                    error = DORVETROProfileError.Ok;
                    return answer;
                }
                Log.Error(logComponent, "The server refused " + path + ": " + answer["message"], Log.Meta.Message);
                error = DORVETROProfileError.UnknownError;
            }
            catch (WebException ex)
            {
                Log.Error(logComponent, "The server can't be reached", ex);
                error = DORVETROProfileError.NetworkError;
            }
            return null;
        }

        private ocResultCode OnRequestNotify(RequestEventArgs eventArgs)
        {
            string product;
            if (!products.TryGetValue(eventArgs.ApplicationType, out product))
                return ocResultCode.E_OC_INVALID_ARGUMENT;
            try
            {
                DORVETROProfileError error = eventArgs.RequestType == ocRequestType.OC_REQUEST_TYPE_PROFILE_GET
                    ? GetDORVETROProfile(eventArgs.ProfileFilePath, product) : SetDORVETROProfile(eventArgs.ProfileFilePath, product);
                switch (error)
                {
                    case DORVETROProfileError.Ok:
                        return ocResultCode.S_OC_SUCCESS;
                    case DORVETROProfileError.NetworkError:
                        return ocResultCode.E_OC_NETWORK_CONNECTION;
                    case DORVETROProfileError.InvalidProfile:
                        return ocResultCode.E_OC_FILE_IO;
                    default:
                        return ocResultCode.E_OC_INTERNAL_ERROR;
                }
            }
            catch (Exception ex)
            {
                Log.Error(logComponent, "Profile " + product + " could not be handled", ex);
                return ocResultCode.E_OC_INTERNAL_ERROR;
            }
        }

        /// <summary>
        /// Asks the server for the module's licence, or gives it back; the server's answer decides
        /// whether the module may run.
        /// </summary>
        private ocResultCode OnLicenseRequestNotify(LicenseRequestEventArgs eventArgs, out ocLicenseManagementResultCode licenseResult)
        {
            licenseResult = ocLicenseManagementResultCode.OC_LICENSE_RESULT_CANNOT_ACCESS;
            string product;
            if (!products.TryGetValue(eventArgs.ApplicationType, out product))
                return ocResultCode.E_OC_INVALID_ARGUMENT;
            bool start = eventArgs.LicenseRequestType == ocLicenseRequestType.OC_REQUEST_TYPE_LICENSE_START;
            DORVETROProfileError error;
            JObject answer = Call("/dorvetro/license", new NameValueCollection { { "product", product }, { "request", start ? "request" : "release" } }, out error);
            if (answer == null)
                return ocResultCode.S_OC_SUCCESS;

            LicenseStatusCode status = (LicenseStatusCode)answer["data"]["status"].ToObject<int>();
            Log.Info(logComponent, "Licence of " + product + ": " + status, Log.Meta.Message);
            switch (status)
            {
                case LicenseStatusCode.LicenseRequested:
                case LicenseStatusCode.LicenseRefreshed:
                case LicenseStatusCode.LicenseReleased:
                    licenseResult = ocLicenseManagementResultCode.OC_LICENSE_RESULT_OK;
                    break;
                case LicenseStatusCode.TrialLicenseOk:
                    licenseResult = ocLicenseManagementResultCode.OC_LICENSE_RESULT_TRIAL_OK;
                    break;
                case LicenseStatusCode.TrialLicenseOver:
                    licenseResult = ocLicenseManagementResultCode.OC_LICENSE_RESULT_TRIAL_EXPIRED;
                    break;
                default:
                    licenseResult = ocLicenseManagementResultCode.OC_LICENSE_RESULT_OVER;
                    break;
            }
            return ocResultCode.S_OC_SUCCESS;
        }
    }
}
