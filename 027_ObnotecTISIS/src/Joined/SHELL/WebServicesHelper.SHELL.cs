// The web-service calls of the on-line licence activation (StepOnLineActivation) and the reading of
// their WebServiceResult. No licence server is reachable from this build: the activation request is
// always refused (Success false), so a licence can only be activated with a confirmation ID.
using System;

namespace Obnotec.TISIS.WebServices
{
    public static class WebServicesHelper
    {
        /// <summary>Asks the licence server for the activation of the key on this machine: refused.</summary>
        public static WebServiceResult LicenceGetActivationRequest(string _LicenceKey, string _ProductName, string _MachineId)
        {
            return new WebServiceResult
            {
                Success = false,
                Message = "The licence server is not available.",
                Error_ID = "LicenceServerUnavailable"
            };
        }

        public static bool IsResultOk(WebServiceResult _Result)
        {
            return _Result != null && _Result.Success;
        }

        public static string ResultMessage(WebServiceResult _Result)
        {
            return _Result?.Message;
        }

        /// <summary>The service's identification of the error.</summary>
        public static string ResultDetailedMessage(WebServiceResult _Result)
        {
            return _Result?.Error_ID;
        }

        public static Exception ResultException(WebServiceResult _Result)
        {
            return _Result?.Exception;
        }

        /// <summary>The activation the server answered.</summary>
        public static ActivationResponse ActivationResponse(WebServiceResult _Result)
        {
            return _Result?.Result as ActivationResponse;
        }
    }

    /// <summary>The licence server's answer to an activation request.</summary>
    public class ActivationResponse
    {
        public string ActivationFile { get; set; }
    }
}
