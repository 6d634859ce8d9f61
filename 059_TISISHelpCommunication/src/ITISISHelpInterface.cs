/*
 * Declares a WCF service contract with two operations: a one-way-looking help request that carries
 * an optional HelpData payload, and a query for the service's Version.
 */
using System;
using System.ServiceModel;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using TISIS.Help.Common.Enums;

namespace TISIS.Help.Communication
{
    public struct HelpData
    {
        public HelpData(string _Name, int _Lcid, EnumMachineType _MachineType, EnumHelpDocumentationType _HelpDocumentationType)
        {
            Name=_Name;
            LCID = _Lcid;
            MachineType = _MachineType;
            HelpDocumentationType = _HelpDocumentationType;
        }
        public string Name { get; set; }
        public int LCID { get; set; }
        public EnumMachineType MachineType { get; set; }
        public EnumHelpDocumentationType HelpDocumentationType { get; set; }
    }

    [ServiceContract]
    public interface ITISISHelpInterface
    {
        [OperationContract]
        void Help(HelpData? _HelpData);

        [OperationContract]
        Version GetServiceVersion();
    }
}
