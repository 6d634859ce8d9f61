using System;
using System.Collections.Generic;
using SolroTro.ServiceInterface;
using SolroTro.ServiceInterface.DataModel;
using SolroTro.ServiceInterface.DataModel.Diagnostic;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;
using SolroTro.ServiceInterface.ServiceProxy;

namespace SolroTro.Client
{
    /// <summary>
    /// Client of one SolroTro (TRI) machine server: opens an ITCService proxy on the server URL
    /// and forwards each request to it.
    /// </summary>
    public class TRIClient
    {
        /// <summary>
        /// Extension of PTO programs, in upper case.
        /// </summary>
        public const string c_PTOFileName = ".PTO";

        private ITCService m_Proxy;

        public static TRIClient CreateReference()
        {
            return new TRIClient();
        }

        /// <summary>
        /// True for an absolute http or https URL.
        /// </summary>
        public static bool IsServerURLValid(string _ServerURL)
        {
            Uri uri;
            return Uri.TryCreate(_ServerURL, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Opens a proxy on the server URL and checks that the server's contract revision is not
        /// older than the client's; an older server gives a SolroTroCompatibilityException.
        /// </summary>
        public void Open(string _ServerURL, ITCServiceProxyFactory _ServiceProxyFactory, EnumServiceType _ServiceType)
        {
            m_Proxy = _ServiceProxyFactory.CreateProxy(_ServiceType, _ServerURL);

            long serverVersion = m_Proxy.GetServiceVersion();
            if (serverVersion < GetClientVersion())
            {
                throw new SolroTroCompatibilityException(serverVersion, GetClientVersion());
            }
        }

        public void Connect(string _ServerURL, ITCServiceProxyFactory _ServiceProxyFactory, EnumServiceType _ServiceType)
        {
            Open(_ServerURL, _ServiceProxyFactory, _ServiceType);
        }

        /// <summary>
        /// Contract revision this client is built against: the major version of the contract
        /// assembly.
        /// </summary>
        public long GetClientVersion()
        {
            return typeof(ITCService).Assembly.GetName().Version.Major;
        }

        public long GetServerVersion()
        {
            return m_Proxy.GetServiceVersion();
        }

        public MachineInfos GetMachineInfos()
        {
            return m_Proxy.GetMachineInfos();
        }

        public DiagnosticInfos GetDiagnosticInfos()
        {
            return m_Proxy.GetDiagnosticInfos();
        }

        public TransferInfos GetTransferInfos()
        {
            return m_Proxy.GetTransferInfos();
        }

        public PreventiveMaintenanceInfos GetPreventiveMaintenance()
        {
            return m_Proxy.GetPreventiveMaintenanceInfos();
        }

        public bool UpdateOperation(OperationBase _Operation)
        {
            return m_Proxy.UpdateOperation(_Operation);
        }

        public bool ResetOperation(OperationBase _Operation, string _Author, string _Message)
        {
            return m_Proxy.ResetOperation(_Operation, _Author, _Message);
        }

        public bool SetMachineName(string _Name)
        {
            return m_Proxy.SetMachineName(_Name);
        }

        public int GetOEEServicePort()
        {
            return m_Proxy.GetOEEServicePort();
        }

        #region Programs

        public void TransmitProgram(string _ProgramName, string _Content)
        {
            m_Proxy.UploadProgram(_ProgramName, _Content);
        }

        public string GetProgram(string _ProgramName)
        {
            return m_Proxy.DownloadProgram(_ProgramName);
        }

        public string[] GetProgramNames()
        {
            return m_Proxy.ReceiveProgramName();
        }

        public void DeleteProgram(string _ProgramName)
        {
            m_Proxy.DeleteMachineProgram(_ProgramName);
        }

        #endregion

        #region History

        /// <summary>
        /// Events and alarms between two dates. The dates go to the server as history timestamps,
        /// converted the way every IHistoryElement converts its Time.
        /// </summary>
        public List<IHistoryElement> GetHistoryElements(DateTime _From, DateTime _To)
        {
            return m_Proxy.GetHistoryElementsByDate(new MachineEvent { Time = _From }.TimeStamp, new MachineEvent { Time = _To }.TimeStamp);
        }

        /// <summary>
        /// _Count elements starting at _Offset.
        /// </summary>
        public List<IHistoryElement> GetHistoryElements(long _Count, long _Offset)
        {
            return m_Proxy.GetHistoryElementsByBatch(_Count, _Offset);
        }

        #endregion

        #region Parts and files

        public Part CreatePart(string _Name, string _Remarks, string _Material, double _Diameter, string _Client)
        {
            return m_Proxy.CreatePart(_Name, _Remarks, _Material, _Diameter, _Client);
        }

        public Part UpdatePart(long _PartID, string _Name, string _Remarks, string _Material, double _Diameter, string _Client)
        {
            return m_Proxy.UpdatePart(_PartID, _Name, _Remarks, _Material, _Diameter, _Client);
        }

        public void DeletePart(long _PartID)
        {
            m_Proxy.DeletePart(_PartID);
        }

        public Part GetPart(long _PartID)
        {
            return m_Proxy.GetPart(_PartID);
        }

        public PartList GetAllParts()
        {
            return m_Proxy.GetAllParts();
        }

        public Part GetCurrentPart()
        {
            return m_Proxy.GetCurrentPart();
        }

        public FileReference AddInfoFileToPart(string _FileType, string _Description, string _Base64Binary, long _PartID)
        {
            return m_Proxy.AddInfoFileToPart(_FileType, _Description, _Base64Binary, _PartID);
        }

        public FileReference AddSetupFileToPart(string _FileType, string _Description, string _Base64Binary, long _PartID)
        {
            return m_Proxy.AddSetupFileToPart(_FileType, _Description, _Base64Binary, _PartID);
        }

        public FileReference UpdateFileDescription(long _FileID, string _Description)
        {
            return m_Proxy.UpdateFileDescription(_FileID, _Description);
        }

        public void DeleteFile(long _FileID)
        {
            m_Proxy.DeleteFile(_FileID);
        }

        public File GetFile(FileReference _FileReference)
        {
            return m_Proxy.GetFile(_FileReference.FileID);
        }

        /// <summary>
        /// The server sends the thumbnail as Base64 text; this gives its bytes.
        /// </summary>
        public byte[] GetThumbnailImageFromFile(long _FileID, double _MaxHeight, double _MaxWidth)
        {
            return Convert.FromBase64String(m_Proxy.GetImageFileThumbnail(_FileID, _MaxHeight, _MaxWidth));
        }

        #endregion
    }
}
