/*
 * Declares the WCF contract for operations on a machine: machine and transfer info, preventive
 * maintenance, system settings, programs, clock, history, stop codes, parts and their files,
 * diagnostics, machine groups and server updates. Clients reach it through proxies built by
 * ITCServiceProxyFactory, so changing a signature here changes what host and proxies must agree
 * on. Every member carries [OperationContract] and none sets IsOneWay to true, so void calls still
 * wait for the reply and faults reach the caller.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using SolroTro.ServiceInterface.DataModel;
using SolroTro.ServiceInterface.DataModel.Diagnostic;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;
using SolroTro.ServiceInterface.DataModel.Update;

namespace SolroTro.ServiceInterface
{
    /// <summary>
    /// WCF exposes only members marked [OperationContract]; a member added without it compiles but
    /// cannot be called through a proxy.
    /// </summary>
    [ServiceContract]
    public interface ITCService
    {
        #region Service

        [OperationContract]
        long GetServiceVersion();

        #endregion

        #region Infos

        [OperationContract]
        MachineInfos GetMachineInfos();


        [OperationContract]
        TransferInfos GetTransferInfos();

        #endregion

        #region Preventive Maintenance

        [OperationContract]
        PreventiveMaintenanceInfos GetPreventiveMaintenanceInfos();

        [OperationContract]
        bool UpdateOperation(OperationBase _Operation);

        [OperationContract]
        bool ResetOperation(OperationBase _Operation, string _Author, string _Message);

        #endregion

        #region SystemActions
        [OperationContract]
        bool SetMachineName(string _Name);

        [OperationContract]
        bool SetIPAddress(string _IP, string _Mask, string _Gateway);

        [OperationContract]
        bool ResetOPCUACertificate();

        [OperationContract]
        string GetFilterStatus();

        [OperationContract]
        bool ResetMachineName();

        [OperationContract]
        long ConnectionWatchDog();


        [OperationContract]
        void UploadProgram(string _ProgramName, string _ISOProgram);

        [OperationContract]
        string DownloadProgram(string _ProgramName);

        [OperationContract]
        string[] ReceiveProgramName();

        [OperationContract]
        void DeleteMachineProgram(string _ProgramName);

        #endregion

        #region Access to machine DateTime
        [OperationContract]
        int GetOEEServicePort();

        [OperationContract]
        bool SetUTCMachineDateTime(DateTime _DateTime);

        [OperationContract]
        DateTime GetUTCMachineDateTime();
        #endregion

        #region History
        /// <summary>
        /// The range is given as two long values, the same type as IHistoryElement.TimeStamp, not
        /// as DateTime.
        /// </summary>
        [OperationContract]
        HistoryElementList GetHistoryElementsByDate(long _From, long _To);

        /// <summary>
        /// Paired with GetHistoryCount, a caller can page through the history, for example 250
        /// entries read in batches of 100 at offsets 0, 100 and 200.
        /// </summary>
        [OperationContract]
        HistoryElementList GetHistoryElementsByBatch(long _Count, long _Offset);

        [OperationContract]
        long GetHistoryCount();

        #endregion

        #region DeclareStop
        /// <summary>
        /// EnumStopCode is a [Flags] enum, so this signature accepts combined codes as well as
        /// Default and NotDefined.
        /// </summary>
        [OperationContract]
        void SetStopCode(EnumStopCode _StopCode, string _Message);
        #endregion

        #region Part
        [OperationContract]
        Part CreatePart(string _Name, string _Remarks, string _Material, double _Diameter, string _Client);

        [OperationContract]
        Part UpdatePart(long _PartID, string _Name, string _Remarks, string _Material, double _Diameter, string _Client);

        [OperationContract]
        void DeletePart(long _PartID);

        [OperationContract]
        Part GetPart(long _PartID);

        [OperationContract]
        PartList GetAllParts();

        [OperationContract]
        Part GetCurrentPart();

        /// <summary>
        /// [Obsolete] only makes the compiler warn callers; the operation stays in the contract and
        /// stays callable through proxies.
        /// </summary>
        [OperationContract]
        [Obsolete]
        void SetCurrentPart(long _PartID);

        /// <summary>
        /// The content travels as a Base64 string and the type as free text, so the signature does
        /// not limit the type to EnumFileType values.
        /// </summary>
        [OperationContract]
        FileReference AddInfoFileToPart(string _FileType, string _Description, string _Base64Binary, long _PartID);

        [OperationContract]
        FileReference AddSetupFileToPart(string _FileType, string _Description, string _Base64Binary, long _PartID);

        [OperationContract]
        FileReference UpdateFileDescription(long _FileID, string _Description);
        #endregion

        #region Files
        [OperationContract]
        byte[] GetLogFile();

        [OperationContract]
        byte[] GetEventLogs();

        [OperationContract]
        File GetFile(long _FileID);

        [OperationContract]
        string GetImageFileThumbnail(long _FileID, double _MaxHeight, double _MaxWidth);

        [OperationContract]
        void DeleteFile(long _FileID);

        #endregion

        #region Diagnostic Service
        [OperationContract]
        DiagnosticInfos GetDiagnosticInfos();

        [OperationContract]
        SystemInfos GetSystemInfos();

        [OperationContract]
        NetworkInfos GetNetworkInfos();

        [OperationContract]
        OptionsInfos GetOptionsInfos();
        #endregion

        #region Admin

        #region Machine Groups

        [OperationContract]
        MachineGroup[] GetMachineGroups();

        [OperationContract]
        bool AddMachineGroup(string _GroupName, string _ParentGroup);

        [OperationContract]
        bool RemoveMachineGroup(string _GroupName);

        #endregion

        #region Update SolroTro Server
        /// <summary>
        /// IsOneWay = false is also the WCF default, so the caller waits for the bool result.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        bool UpdateSolroTroServer(IList<UpdateFile> _UpdateFiles);
        #endregion

        #endregion
    }
}
