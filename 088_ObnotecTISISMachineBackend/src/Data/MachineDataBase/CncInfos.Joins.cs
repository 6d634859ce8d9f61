using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.Data.Machine;
using TISIS.MachineBackend.Access.DataAccess;
using TISIS.MachineBackend.Access.Log;
using TISIS.MachineBackend.Common.Data;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Construction of the CNC information: it reads the identification of the CNC, builds one
    /// PathInfos per path of the CNC and binds its data items to the CNC variables of the same
    /// names, polled or read on request as their types say.
    /// </summary>
    public partial class CncInfos
    {
        public CncInfos(ushort _FocasConnectionHandle, Machine _Machine, StaticsMachineInformations _StaticsMachineInformations, MachineInfos _MachineInfos, bool _IsoMachine)
        {
            Machine = _Machine;
            StaticsMachineInformations = _StaticsMachineInformations;
            MachineInfos = _MachineInfos;
            _MachineInfos.CncInfos = this;
            IsoMachine = _IsoMachine;

            CncModel = CncDataAccessService.GetCncInformations<string>(_FocasConnectionHandle, EnumCncInformations.CncSerieCode);
            CncType = CncDataAccessService.GetCncInformations<string>(_FocasConnectionHandle, EnumCncInformations.CncType);
            CncSoftware = CncDataAccessService.GetCncInformations<string>(_FocasConnectionHandle, EnumCncInformations.CncId);
            CnIdentifier = CncDataAccessService.GetCncIdentifier(_FocasConnectionHandle);
            MaxPath = CncDataAccessService.GetCncInformations<short>(_FocasConnectionHandle, EnumCncInformations.CncPath);

            TimeSpan polled = MachineConstants.Refresh100MilliSecond;
            TimeSpan onRequest = MachineConstants.GetAlways;
            CurrentCncLanguage = new SingleValueData<short>(nameof(CurrentCncLanguage), onRequest);
            SelectedCncLanguage = new SingleValueData<short>(nameof(SelectedCncLanguage), onRequest);
            CncUnit = new SingleValueData<bool>(nameof(CncUnit), MachineConstants.GetOnlyOnce);
            NumberAxisE = new SingleValueData<byte>(nameof(NumberAxisE), MachineConstants.GetOnlyOnce);
            NumberAxis5 = new SingleValueData<byte>(nameof(NumberAxis5), MachineConstants.GetOnlyOnce);
            FeedOverrideMax = new SingleValueData<short>(nameof(FeedOverrideMax), MachineConstants.GetOnlyOnce);
            SpindleOverrideMax = new SingleValueData<short>(nameof(SpindleOverrideMax), MachineConstants.GetOnlyOnce);
            ChaPrOk = new SingleValueData<bool>(nameof(ChaPrOk), onRequest);
            PtoOk = new SingleValueData<bool>(nameof(PtoOk), onRequest);
            PtoTableExist = new MultipleValueData<byte>(nameof(PtoTableExist), onRequest);
            CommunicationStart = new SingleValueData<bool>(nameof(CommunicationStart), onRequest);
            EnableCommunication = new SingleValueData<bool>(nameof(EnableCommunication), onRequest);
            LoadProgramRequest = new PooledSingleValueData<bool>(nameof(LoadProgramRequest), polled);
            ActiveChannelData = new PooledSingleValueData<byte>(nameof(ActiveChannelData), polled);
            ChannelRequest = new SingleValueData<short>(nameof(ChannelRequest), onRequest);
            DirectoryNumberFromPcode = new SingleValueData<double>(nameof(DirectoryNumberFromPcode), onRequest);
            DirectoryNumberToPmc = new SingleValueData<short>(nameof(DirectoryNumberToPmc), onRequest);
            PtoMemoryAllocation20Mo = new SingleValueData<bool>(nameof(PtoMemoryAllocation20Mo), onRequest);
            PtoHighSpeedDownload = new SingleValueData<bool>(nameof(PtoHighSpeedDownload), onRequest);
            CncModeRequestData = new PooledSingleValueData<byte>(nameof(CncModeRequestData), polled);
            Mode = new PooledSingleValueData<short>(nameof(Mode), polled);
            FeedOverrideValue = new SingleValueData<short>(nameof(FeedOverrideValue), onRequest);
            FeedOverride = new PooledSpecialValueData<short>(nameof(FeedOverride), polled, () => FeedOverrideValue.Value);
            SpindleOverride = new PooledSingleValueData<short>(nameof(SpindleOverride), polled);
            CncAutoSelected = new PooledSingleValueData<bool>(nameof(CncAutoSelected), polled);
            IsWithoutMaterial = new PooledSingleValueData<bool>(nameof(IsWithoutMaterial), polled);
            SafetyTestTimeRemaing = new PooledSingleValueData<double>(nameof(SafetyTestTimeRemaing), polled);
            FocasProgramLoading = new SingleValueData<bool>(nameof(FocasProgramLoading), onRequest);
            FocasInitLoad = new SingleValueData<bool>(nameof(FocasInitLoad), onRequest);
            FocasEspBypass = new SingleValueData<bool>(nameof(FocasEspBypass), onRequest);
            AllowRestartMiddleprogram = new SingleValueData<bool>(nameof(AllowRestartMiddleprogram), onRequest);
            PtoStartMiddleProgram = new PooledSingleValueData<bool>(nameof(PtoStartMiddleProgram), polled);
            StartAtBlockEvent = new PooledSingleValueData<bool>(nameof(StartAtBlockEvent), polled);
            RestartPointEnabled = new SingleValueData<bool>(nameof(RestartPointEnabled), onRequest);
            ToolLifeWarningNumberT = new SingleValueData<int>(nameof(ToolLifeWarningNumberT), onRequest);
            ToolLifeWarningNumberD = new SingleValueData<int>(nameof(ToolLifeWarningNumberD), onRequest);
            ToolLifeAlarmNumberT = new SingleValueData<int>(nameof(ToolLifeAlarmNumberT), onRequest);
            ToolLifeAlarmNumberD = new SingleValueData<int>(nameof(ToolLifeAlarmNumberD), onRequest);
            CncRestartRequested = new SingleValueData<bool>(nameof(CncRestartRequested), onRequest);
            WatchDogTisis = new SingleValueData<bool>(nameof(WatchDogTisis), onRequest);
            ExternalReset = new SingleValueData<bool>(nameof(ExternalReset), onRequest);
            CncMaxWearValue = new SingleValueData<double>(nameof(CncMaxWearValue), MachineConstants.GetOnlyOnce);
            CncOperating = new PooledSingleValueData<bool>(nameof(CncOperating), polled);
            CycleRun = new PooledSingleValueData<bool>(nameof(CycleRun), polled);
            Mestop = new PooledSingleValueData<bool>(nameof(Mestop), polled);
            ActiveMachineEvent = new PooledSingleValueData<double>(nameof(ActiveMachineEvent), polled);
            ItpInfos = new PooledMultipleValueData<int>(nameof(ItpInfos), polled);

            ActiveChannelData.PropertyChanged += ActiveChannelData_OnPropertyChanged;
            CncModeRequestData.PropertyChanged += CncModeChanged;
            Mode.PropertyChanged += CncModeRequestChanged;

            CncPathInfos = Enumerable.Range(0, MaxPath).Select(path => new PathInfos(_FocasConnectionHandle, this, path)).ToList();
        }

        /// <summary>The paths of the CNC.</summary>
        public List<PathInfos> Paths => CncPathInfos;

        public int PathCount => CncPathInfos.Count;

        /// <summary>Connection handle of the calling thread.</summary>
        private ushort _itpContext => CncDataAccessService.GetFocasConnectionHandle();
    }

    /// <summary>The CNC variable mapping of 016 under the name of the mode request.</summary>
    public static class CncVariableAccess
    {
        public static List<CncVariable> CncVariables => CncDataAccessService.CncVariableMapping;
    }

    /// <summary>Access information of the CNC variables the CNC information writes directly.</summary>
    public static class EnumCncVariableID
    {
        /// <summary>The mode request variable, or null when the mapping has none.</summary>
        public static CncData CLOCALM => CncDataAccessService.CncVariableMapping.FirstOrDefault(v => v.CncVariableName == nameof(CLOCALM))?.CncVariableData;
    }

    public static class CncVariableDefinitionNames
    {
        extension(CncVariable _Variable)
        {
            /// <summary>Access information of the variable.</summary>
            public CncData DefinitionNb => _Variable.CncVariableData;
        }
    }

    /// <summary>Writes the backend's notifications to 016's log.</summary>
    public static class NotificationIss
    {
        public static void MachineBackend_TreatNotification(string _Code, Exception _Exception, short _Category, EventLogEntryType _EntryType, short _EventId)
            => Log.Logger.Error(_Exception, _Category, _EntryType, _EventId);
    }

    /// <summary>Language of the notifications.</summary>
    public class LocalisationService
    {
        public static LocalisationService Instance { get; } = new LocalisationService();

        public string GetNotificationIssCode() => CultureInfo.CurrentUICulture.Name;
    }

    /// <summary>Software parts named as the source of a notification.</summary>
    public enum TisisSoftware : short
    {
        MachineBackend
    }

    /// <summary>Ids of the backend's notifications.</summary>
    public enum NotificationIssId : short
    {
        CLREXCEPTION
    }

    /// <summary>The PMC data exchange of 016.</summary>
    public static class PmcDataRefresher
    {
        /// <summary>Drops the connection handle so the next access opens a new one.</summary>
        public static void ResetCommunication() => CncDataAccessService.NeedNewConnectionHandle();
    }

    /// <summary>Index of each value in the interpreter information array (ItpInfos).</summary>
    public enum ItpParamInfos
    {
        ProgramNumber,
        PartId
    }

    /// <summary>Channel (path) index, 0-based.</summary>
    public enum Channel
    {
        CH1
    }

    /// <summary>Values of the channel selection flag: the absolute channel, then channel 1, 2...</summary>
    public static class EnumChannelSelect
    {
        public const short CHANNELABS = 0;
        public const short CHANNEL1 = 1;
    }

    /// <summary>CNC variables the CNC information reads and writes by cursor.</summary>
    public enum EnumCncCursorID
    {
        FlagChanSelect,
        CSTATCHAN,
        SAXESCORRES
    }

    /// <summary>The cursor variables, each a CNC variable of the same name read on request.</summary>
    public class CncCursors
    {
        public static CncCursors Cursors { get; } = new CncCursors();

        public CncCursor this[EnumCncCursorID _Id] => new CncCursor(_Id.ToString());
    }

    public class CncCursor
    {
        private readonly string m_Name;

        public CncCursor(string _Name)
        {
            m_Name = _Name;
        }

        public T GetValue<T>() where T : IConvertible => new SingleValueData<T>(m_Name, MachineConstants.GetAlways).CncDataValue;

        public void SetValue<T>(T _Value) where T : IConvertible => new SingleValueData<T>(m_Name, MachineConstants.GetAlways).CncDataValue = _Value;
    }
}
