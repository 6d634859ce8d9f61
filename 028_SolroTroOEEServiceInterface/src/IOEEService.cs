using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.DataModel.DataAccess;
using SolroTro.OEE.DataModel.StopCode.CustomStopCode;
using SolroTro.OEE.ServiceInterface.DataModel;

namespace SolroTro.OEE.ServiceInterface
{
    /// <summary>
    /// Describes the interface of the OEE service
    /// </summary>
    [ServiceContract]
    public interface IOEEService
    {
        /// <summary>
        /// Gets the Texts connected with the custom stop codes from a file
        /// </summary>
        /// <param name="customStopCodesfilename">Name of the file</param>
        /// <returns>Dictionary with the custom stop code and the connected text</returns>
        [OperationContract]
        IDictionary<int, string> GetCustomStopCodesText(string customStopCodesfilename);

        /// <summary>
        /// Sets the Texts connected with the custom stop codes to a file
        /// </summary>
        /// <param name="_CustomStopCodes">Dictionary with the custom stop code and the connected text</param>
        [OperationContract]
        bool SetCustomStopCodesText(IDictionary<int, string> _CustomStopCodes);

        /// <summary>
        /// Checks whether the OEE Service is connected or not
        /// </summary>
        [OperationContract]
        bool IsConnected();
    }
}
