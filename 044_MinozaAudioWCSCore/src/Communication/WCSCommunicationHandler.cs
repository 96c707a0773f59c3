/*
 * Wraps one HTTP listener request through its lifetime. Initialize checks that it is a POST to
 * /WCS and builds the parsed data set. ExecuteCommand runs the parsed command and writes its
 * response, and ExecutePostprocess and CancelCommand later forward to the same command. The data
 * set is kept only for a valid request, so ExecuteCommand and ExecutePostprocess need Initialize
 * to have returned true. Invalid requests are answered with 400 inside Initialize itself.
 */
using System;
using System.Net;
using System.Reflection;
using Minoza.Audio.WCSCore.Plugin;
using Minoza.Audio.WCSCore.WCSLogger;

namespace Minoza.Audio.WCSCore.Communication
{
    internal class WCSCommunicationHandler
    {
        /// <summary>
        /// ThreadManager.WaitExecutingRequest waits on this task when it shuts requests down.
        /// </summary>
        public System.Threading.Tasks.Task taskInstance;
        private WCSDataSet dataSet;
        private bool requestValidFlag = false;

        public bool IsValidRequest
        {
            get { return requestValidFlag; }
        }

        private enum HttpMethod
        {
            UNKNOWN = 0,
            OPTIONS,
            GET,
            HEAD,
            POST,
            PUT,
            DELETE,
            TRACE
        }

        internal WCSCommunicationHandler()
        {
        }

        internal bool Initialize(HttpListenerContext listenerContext)
        {
            // Reset first so the flag reflects only the request being initialized now.
            requestValidFlag = false;

            bool isServerError = false;

            try
            {
                if (IsWCSRequest(listenerContext))
                {
                    dataSet = new WCSDataSet(listenerContext);

                    if (dataSet.IsValidData())
                    {
                        requestValidFlag = true;
                    }
                }
            }
            catch (OutOfMemoryException e)
            {
                Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(), "An unexpected error occurred.", e);
            }
            catch (HttpListenerException e)
            {
                // Only this exception suppresses the 400 reply below.
                isServerError = true;
                Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(), "An unexpected error occurred.", e);
            }
            catch (Exception e)
            {
                Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(), "An unexpected error occurred.", e);
            }

            // Every failure except a listener error, including OutOfMemoryException, still gets a
            // 400 reply.
            if (!requestValidFlag && !isServerError)
            {
                // Return 400 BAD REQUEST if we got an invalid request
                ResponseOperator.RespondError(listenerContext, HttpStatusCode.BadRequest);
            }

            if (!requestValidFlag)
            {
                // Dropping the data set on failure makes CancelCommand find null and do nothing.
                dataSet = null;
            }

            return requestValidFlag;
        }

        internal void ExecuteCommand(int taskId)
        {
            // Requires a successful Initialize, since dataSet is null otherwise.
            IWCSCommand executeCommand = dataSet.Command;

            if (executeCommand != null)
            {
                Logger.LogInfo(MethodBase.GetCurrentMethod(), "TaskID={0} Method={1}", taskId, executeCommand.CommandName);
                // Execute concrete command
                executeCommand.ExecuteCommand();

                try
                {
                    ResponseOperator.RespondCommand(dataSet.Context, executeCommand);
                    // Set only after the response was written without an exception, so a failed
                    // write leaves it false.
                    executeCommand.ResponseSucceeded = true;

                    Logger.LogInfo(MethodBase.GetCurrentMethod(), "Respond TaskID={0} Method={1} Result={2}", taskId, executeCommand.CommandName, executeCommand.Result);
                }
                catch (Exception ex)
                {
                    Logger.LogError(MethodBase.GetCurrentMethod(), "RespondCommand Exception. TaskID={0} Message={1}", taskId, ex.Message);
                }
            }
            else
            {
                // Return 400 BAD REQUEST if we got an invalid request
                ResponseOperator.RespondError(dataSet.Context, HttpStatusCode.BadRequest);
            }
        }

        internal void ExecutePostprocess()
        {
            IWCSCommand executeCommand = dataSet.Command;

            if (executeCommand != null)
            {
                executeCommand.ExecutePostprocess();
            }
        }

        internal void CancelCommand()
        {
            if (dataSet != null && dataSet.Command != null)
            {
                dataSet.Command.CancelRequest();
            }
        }

        private static bool IsWCSRequest(HttpListenerContext context)
        {
            bool result = false;

            string method = context.Request.HttpMethod;

            // The method comparison ignores case. Anything other than POST, including a null
            // method, is rejected.
            if (!string.IsNullOrEmpty(method) && string.Compare(method, "POST", true) == 0)
            {
                string uri = context.Request.Url.LocalPath;

                // Accepts only the local path /WCS, with or without a trailing slash, in any case.
                // LocalPath excludes the query string, so a query does not affect the match.
                if (string.Compare(uri, "/WCS/", true) == 0 || string.Compare(uri, "/WCS", true) == 0)
                {
                    result = true;
                }
                else
                {
                    Logger.LogError(MethodBase.GetCurrentMethod(), "Invalid command. URI={0}", uri);
                }
            }
            else
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), "Invalid command. method={0}", method);
            }

            return result;
        }

        internal static void CancelContext(HttpListenerContext context)
        {
            // Refuses the request with 503 without building a handler.
            ResponseOperator.RespondError(context, HttpStatusCode.ServiceUnavailable);
        }
    }
}
