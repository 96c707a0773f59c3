/*
 * Base class for plugin commands with a typed request contract and a typed response contract. The
 * request JSON from SetCommandData is deserialized on first use. It is given the settings from
 * SetSettings when the contract asks for them, then validated and cached. ExecuteCommand runs the
 * subclass's Execute and turns failures into a Result code. GetResponseBody builds the response
 * envelope from the cached request fields and the current Result, so SetCommandData must be called
 * before either of them.
 */
using System;
using System.Collections.Generic;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Settings;
using Minoza.Audio.WCSCore.WCSLogger;

namespace Minoza.Audio.WCSCore.Plugin
{
    public abstract class AbstractWCSCommand<ReqT, ResT> : IWCSCommand
        where ReqT : RequestBasicInfo
        where ResT : ResponseBasicInfo, new()
    {
        protected WCSCommandData commandData;
        protected bool canceled = false;
        protected IWCSSettings settings = null;
        protected ReqT dataContract = null;
        /// <summary>
        /// Created on demand by ResponseContract, so GetResponseBody always has an object to fill.
        /// </summary>
        protected ResT responceContract = null;
        /// <summary>
        /// Filled once from the request's basic fields the first time DataContract is read.
        /// </summary>
        protected ErrorReport ErrorReportIns = null;
        protected bool responseSucceeded = false;

        protected abstract void Execute();
        public abstract string CommandVersion { get; }
        public List<WCSMultiPartResponse> MultipartResponseData { get; protected set; } = null;

        public virtual bool IsMultiResponse
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Deserializes on first read and may throw WCSCommandDataInvalidException, which
        /// ExecuteCommand catches. The error report is filled only when no exception occurs.
        /// </summary>
        protected ReqT DataContract
        {
            get
            {
                ReqT temp = null;

                GetDataContract(out temp);
                SetErrorReportRequestData(temp);

                return temp;
            }
        }

        protected void GetDataContract(out ReqT pDataContract)
        {
            pDataContract = null;

            bool isInvalid = false;
            // This default code applies when IsValid returns false without assigning one.
            CommandResult errResult = CommandResult.ErrorInvalidRequestBody;

            // Deserialization and validation happen only while nothing is cached. Later calls
            // return the cached contract without validating again and without throwing.
            if (dataContract == null)
            {
                string request = commandData.JsonRequestStr;

                if (!string.IsNullOrEmpty(request))
                {
                    dataContract = JSONCommand.DeserializeJSONContract<ReqT>(request);
                    if (dataContract != null)
                    {
                        // Contracts that implement IWithSetting are handed the settings before
                        // IsValid runs.
                        if (dataContract is IWithSetting)
                        {
                            ((IWithSetting)dataContract).Settings = settings;
                        }

                        if (!dataContract.IsValid(ref errResult))
                        {
                            isInvalid = true;
                        }
                    }
                }
            }

            pDataContract = dataContract;

            // Result is set before throwing, so the error code carries into the response body.
            if (isInvalid)
            {
                Result = errResult;
                throw new WCSCommandDataInvalidException();
            }
        }

        protected ResT ResponseContract
        {
            get
            {
                if (responceContract == null)
                {
                    responceContract = new ResT();
                }

                return responceContract;
            }

            set
            {
                responceContract = value;
            }
        }

        public string GetResponseBody()
        {
            ReqT rd = null;
            ResT rs = null;

            try
            {
                // An invalid request still supplies its olywcsrpc and id to the response, which is
                // why the exception is ignored here.
                GetDataContract(out rd);
            }
            catch (WCSCommandDataInvalidException)
            {
                // Do nothing
            }

            // Uses local time, formatted as year, month and day, a literal T, then hours, minutes
            // and seconds.
            string processingTime = DateTime.Now.ToString("yyyyMMddTHHmmss");
            rs = ResponseContract;
            rs.Set(rd.olywcsrpc, rd.id, (int)Result, processingTime);

            return JSONCommand.SerializeJSONContract(rs);
        }

        /// <summary>
        /// Starts as ErrorInternal, so a command whose Execute never sets Result reports an
        /// internal error.
        /// </summary>
        public virtual CommandResult Result { get; protected set; } = CommandResult.ErrorInternal;

        public virtual string CommandName { get; set; } = "Unknown Command";

        public void SetCommandData(WCSCommandData data)
        {
            this.commandData = data;
        }

        public void ExecuteCommand()
        {
            try
            {
                // Errors from Execute are not rethrown. An invalid request keeps the code
                // GetDataContract stored, and any other exception becomes ErrorInternal.
                Execute();
            }
            catch (WCSCommandDataInvalidException)
            {
                // Do nothing
            }
            catch (Exception)
            {
                Result = CommandResult.ErrorInternal;
            }
        }

        public virtual void ExecutePostprocess()
        {
            // Do nothing
        }

        /// <summary>
        /// Only sets a flag, so cancelling has an effect only where Execute checks IsCanceled.
        /// </summary>
        public virtual void CancelRequest()
        {
            canceled = true;
        }

        protected bool IsCanceled()
        {
            return canceled;
        }

        public void SetSettings(IWCSSettings settings)
        {
            this.settings = settings;
        }

        protected bool IsWCS()
        {
            // With no settings, the command behaves as the WCS module.
            return settings == null || settings.ModuleType == ModuleType.WCS;
        }

        private void SetErrorReportRequestData(RequestBasicInfo info)
        {
            // Only the first call builds the report; later calls leave it as it is.
            if (ErrorReportIns == null)
            {
                ErrorReportIns = new ErrorReport();

                if (info != null)
                {
                    if (!string.IsNullOrEmpty(info.olywcsrpc))
                    {
                        ErrorReportIns.Info.Olywcsrpc = info.olywcsrpc;
                    }

                    if (info.sender != null && !string.IsNullOrEmpty(info.sender.modelname))
                    {
                        ErrorReportIns.Info.ModelName = info.sender.modelname;
                    }

                    if (info.sender != null && !string.IsNullOrEmpty(info.sender.serialno))
                    {
                        ErrorReportIns.Info.SerialNo = info.sender.serialno;
                    }

                    if (!string.IsNullOrEmpty(info.method))
                    {
                        ErrorReportIns.Info.CommandName = info.method;
                    }

                    if (!string.IsNullOrEmpty(info.id))
                    {
                        ErrorReportIns.Info.Id = info.id;
                    }
                }
            }
        }

        public bool ResponseSucceeded 
        {
            get { return responseSucceeded; }
            set { responseSucceeded = value; }
        }
    }
}
