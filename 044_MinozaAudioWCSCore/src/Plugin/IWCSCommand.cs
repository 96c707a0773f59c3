using System.Collections.Generic;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Settings;

namespace Minoza.Audio.WCSCore.Plugin
{
    /// <summary>
    /// One command of a request, as the core drives it: it is given the request data and the
    /// settings, executed, answered (JSON or multipart), and post-processed after the answer.
    /// </summary>
    public interface IWCSCommand
    {
        string CommandName { get; set; }

        CommandResult Result { get; }

        bool ResponseSucceeded { get; set; }

        bool IsMultiResponse { get; }

        List<WCSMultiPartResponse> MultipartResponseData { get; }

        void SetCommandData(WCSCommandData data);

        void SetSettings(IWCSSettings settings);

        void ExecuteCommand();

        void ExecutePostprocess();

        void CancelRequest();

        string GetResponseBody();
    }
}
