using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Pmc;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.DataAccess;
using TISIS.MachineBackend.Common.Enums;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Elements;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

// Names under which the CNC parameter, diagnostic and PMC editors read and write their entries,
// values and managers. They join the members declared in these classes and the CNC access of 016
// (ParametersAccess, DiagnosticsAccess, PmcDataAccess, CncDataAccessService): the "providers",
// "places" and "channels" the managers ask for are the FOCAS connection handle of the thread.

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas
{
    public abstract partial class CncDataParameterBase
    {
        /// <summary>The value read from the CNC (Value).</summary>
        public CncValueBase CncData { get => Value; set => Value = value; }

        public CncValueBase GetValues() => Value;

        public EnumPmcDataType GetPmcDataType() => ValueType;

        /// <summary>Entry without a real address in the CNC.</summary>
        public bool IsVirtual { get; set; }

        public int InternalHeight { get => Height; set => Height = value; }

        /// <summary>How the entry is read: as a parameter, a diagnostic or PMC data.</summary>
        public EnumCncDataType SchemaType => DataType;

        public bool IsValueReadOnly { get => IsReadOnly; set => IsReadOnly = value; }
    }

    /// <summary>Byte size of the values of a PMC data type.</summary>
    public static class EnumPmcDataTypeManager
    {
        public static int GetDataTypeLength(EnumPmcDataType _DataType)
        {
            switch (_DataType)
            {
                case EnumPmcDataType.Word:
                case EnumPmcDataType.Timer:
                    return 2;
                case EnumPmcDataType.Long:
                case EnumPmcDataType.Real:
                    return 4;
                default:
                    return 1;
            }
        }

        extension(EnumPmcDataType _DataType)
        {
            public int GetElementLength() => GetDataTypeLength(_DataType);
        }
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas
{
    public abstract partial class CncParameterBase
    {
        private CncValueBase m_Value => Value;

        public string Description { get; set; }

        /// <summary>Information of the entry read from the CNC (ParameterInformation).</summary>
        public CncParameterInfoBase Info { get => ParameterInformation; set => ParameterInformation = value; }

        /// <summary>Byte values are read unsigned when set.</summary>
        public bool Element => Unsigned;

        /// <summary>Axis the entry is written for (0: no axis).</summary>
        public short AxisNumber { get; set; }

        /// <summary>Number of the parameter.</summary>
        public ushort Name => ParameterNumber;

        public int Address => ParameterNumber;

        /// <summary>Offset of the value in the parameter.</summary>
        public int Offset { get; set; }

        public CncParameterInfoBase GetInformation() => ParameterInformation;

        public void SetInformation(CncParameterInfoBase _Information) => ParameterInformation = _Information;

        public void Add(CncParameterInfoBase _Information) => ParameterInformation = _Information;

        public void AddAxisNumber(short _AxisNumber) => AxisNumber = _AxisNumber;

        public void SetPmcDataType(EnumPmcDataType _ValueType) => ValueType = _ValueType;

        public void SetParameterDataType(EnumPmcDataType _ValueType) => ValueType = _ValueType;

        public void SetParameterNumber(ushort _ParameterNumber) => ParameterNumber = _ParameterNumber;

        private void RaisePropertyChanged(string _PropertyName) => OnPropertyChanged(_PropertyName);

        private static string MakeSynchronousPropertyName([CallerMemberName] string _PropertyName = null) => _PropertyName;
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Values
{
    /// <summary>Names of the notifications the parameter values raise.</summary>
    public static class ProcessMementoHistoryNames
    {
        public const string CHECK_BOX_HAS_CHANGED = "IsSelected";
    }

    public abstract partial class CncParameterValueBase
    {
        public bool Selected { get => IsSelected; set => IsSelected = value; }

        /// <summary>Processed: the user's tick has been taken into account.</summary>
        public bool IsProcessed { get; private set; }

        public void SetProcessed(bool _Processed) => IsProcessed = _Processed;

        public void NotifyValueHasChangedUI(string _PropertyName) => OnPropertyChanged(_PropertyName);

        /// <summary>Has the views read the value again.</summary>
        public void Reload() => OnPropertyChanged("Value");

        /// <summary>
        /// Raised by a value whose content was set. "Value" is raised on every set, also when the
        /// value is taken from the CNC; any other reason ("Valor", raised only when the value
        /// really differs, or the merge of element values) marks the value changed.
        /// </summary>
        protected void OnValueChanged(object _Sender, string _Reason)
        {
            if (_Reason != "Value")
            {
                HasChanged = true;
            }
            OnPropertyChanged("Value");
        }
    }

    public abstract partial class CncElementParameterValueBase
    {
        /// <summary>Path the element values were read for (ActualPathNumber).</summary>
        public short PathNumber { get => ActualPathNumber; set => ActualPathNumber = value; }

        public int Path => ActualPathNumber;

        public int ChannelNumber { get; set; }

        public bool IsPathNumber(short _PathNumber) => ActualPathNumber == _PathNumber;

        public void SetChange(bool _HasChanged) => HasChanged = _HasChanged;
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Elements
{
    public abstract partial class ElementParameterBase
    {
        public int Path => PathNumber;

        public int ChannelNumber { get; set; }

        public int FocasAxisNumber { get; set; }

        public int FocasPath { get; set; }

        public EnumParameterArrangeType ArrangeType => Type;

        public EnumParameterArrangeType GetNumberCNC() => Type;

        public int GetAxisNumber() => PathNumber;

        /// <summary>Offset of the element's value in the parameter: its FOCAS axis number.</summary>
        public int GetOffset() => FocasAxisNumber;
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Managers
{
    /// <summary>Number of parameters read in one request (ParametersAccess reads 20 at most).</summary>
    public static class GeneralConstants
    {
        public const int MaximumParametersToRead = 20;
    }

    /// <summary>The parameter information of 016 (ParametersAccess) on the thread's connection.</summary>
    public static class MonitorWrapper
    {
        /// <summary>The FOCAS handle of the thread.</summary>
        public static ushort GetMaxNumberParameters() => CncDataAccessService.GetFocasConnectionHandle();

        public static int GetMaxNumberParameters(ushort _FocasHandle) => ParametersAccess.GetTotalNumberParameters(_FocasHandle);

        public static int GetAvaliableMinimunParameter(ushort _FocasHandle) => ParametersAccess.GetMinimumParameterNumber(_FocasHandle);

        public static int GetAvaliableMaximunParameter(ushort _FocasHandle) => ParametersAccess.GetMaximumParameterNumber(_FocasHandle);

        public static CncParameterInfo GetParamPointer(ushort _FocasHandle, short _Number) => ParametersAccess.ReadParamInfo(_FocasHandle, _Number);

        public static List<CncParameterInfo> GetParamPointer(ushort _FocasHandle, short _Number, short _NumberToRead)
            => ParametersAccess.ReadParamInfo(_FocasHandle, _Number, _NumberToRead) ?? new List<CncParameterInfo>();
    }

    /// <summary>The diagnostic information of 016 (DiagnosticsAccess).</summary>
    public static class FWENCParameterDiagInfo
    {
        public static CncParameterDiagnosticInfo GetInformation(ushort _FocasHandle, short _Number) => DiagnosticsAccess.ReadParamInfo(_FocasHandle, _Number);

        public static int GetMinimumDataNumber(ushort _FocasHandle) => DiagnosticsAccess.GetMinimumDiagnosticNumber(_FocasHandle);

        public static int GetMaximumDataNumber(ushort _FocasHandle) => DiagnosticsAccess.GetMaximumDiagnosticNumber(_FocasHandle);

        public static int GetNumberOfRegisters(ushort _FocasHandle) => DiagnosticsAccess.GetTotalNumberDiagnostics(_FocasHandle);

        public static List<CncParameterDiagnosticInfo> GetInformationCollectionEx(ushort _FocasHandle, short _Number, short _NumberToRead)
            => DiagnosticsAccess.ReadParamInfo(_FocasHandle, _Number, _NumberToRead);

        public static List<CncParameterInfoBase> GetInformationCollectionEx(List<CncParameterDiagnosticInfo> _Informations)
            => _Informations?.Cast<CncParameterInfoBase>().ToList();
    }

    /// <summary>Diagnostic type the CNC reports for bit (logical) values.</summary>
    public enum ODBNCDIAG_DataType : short
    {
        DT_BIT = EnumPmcDataType.LogicalValue
    }

    public abstract partial class CncParameterManagerBase
    {
        protected readonly Dictionary<int, CncParameterBase> m_CncParameters = new Dictionary<int, CncParameterBase>();
        private readonly object m_StateLock = new object();
        private bool m_Available;
        private bool m_Active;

        /// <summary>Entries built so far, by number.</summary>
        protected Dictionary<int, CncParameterBase> dctParametersCache => m_CncParameters;

        protected EnumCncDataType m_CncDataType { get => DataType; set => DataType = value; }

        protected EnumCncDataType TypeParameter { get => DataType; set => DataType = value; }

        /// <summary>The information of the entries has been read.</summary>
        public bool Available { get { lock (m_StateLock) return m_Available; } private set { lock (m_StateLock) m_Available = value; } }

        public bool Active { get { lock (m_StateLock) return m_Active; } private set { lock (m_StateLock) m_Active = value; } }

        protected ushort m_FocasHandle => CncDataAccessService.GetFocasConnectionHandle();

        protected ushort FocasHandle => m_FocasHandle;

        protected int MaximumToRead => GetMaximumToRead();

        protected int MinimumNumber => m_Minimum;

        /// <summary>Highest number to read.</summary>
        protected int ParameterNumbertToRead => m_Maximum;

        protected Machine HandlerMachine => Machine;

        protected List<ElementParameterBase> GetElements() => Elements;

        protected static class ConnectionInfo
        {
            public static ushort FocasLibraryHandle => CncDataAccessService.GetFocasConnectionHandle();
        }

        /// <summary>Widens the limits of the manager to take in the number.</summary>
        protected void UpdateLimits(int _Number)
        {
            if (_Number < m_Minimum) m_Minimum = _Number;
            if (_Number > m_Maximum) m_Maximum = _Number;
        }

        /// <summary>Clears the entries read so far; they are read again when next asked for.</summary>
        protected void DeleteDictionaryValues()
        {
            DictionaryCncDataValues.Clear();
            m_CncParameters.Clear();
        }

        protected CncDataParameterBase CreateParameter(EnumPmcDataType _ValueType, ushort _ParameterNumber) => GetInstance(_ValueType, _ParameterNumber);

        protected CncParameterBase CreateParameterData(EnumPmcDataType _ValueType, ushort _ParameterNumber) => GetInstance(_ValueType, _ParameterNumber) as CncParameterBase;

        /// <summary>An entry of the value type; its number and information are set by the caller.</summary>
        protected CncParameterBase CreateParameterData(EnumPmcDataType _ValueType, EnumParameterArrangeType _ArrangeType) => GetInstance(_ValueType, 0) as CncParameterBase;
    }

    public partial class CncDiagnosticManager
    {
        /// <summary>Value types, indicators and arrangements the CNC's diagnostics use.</summary>
        public HashSet<EnumPmcDataType> CncValueTypes { get; } = new HashSet<EnumPmcDataType>();
        public HashSet<bool> CncValueIndicators { get; } = new HashSet<bool>();
        public HashSet<EnumParameterArrangeType> CncArrangeTypes { get; } = new HashSet<EnumParameterArrangeType>();
    }

    /// <summary>Name of the property that selects how entries are read.</summary>
    public static class PublicNameString
    {
        public const string NAME_PROP_STR_SCHEMA = "SchemaType";
    }

    public static class UtilitiesProperty
    {
        public static bool CheckPropertyName(string _PropertyName, string _Name) => string.Equals(_PropertyName, _Name, StringComparison.Ordinal);
    }
}

namespace TISIS.MachineBackend.Wrapper
{
    public static class Constants
    {
        /// <summary>Diagnostic informations read in one request (DiagnosticsAccess reads 10 at most).</summary>
        public const int MaxNcData = 10;
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc
{
    public partial class CncDictValue
    {
        public CncDataParameterBase ParameterValue => CncParameter;
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas
{
    public abstract partial class CncPmcParameterBase
    {
        /// <summary>Text of a PMC entry: its number and address type.</summary>
        private static class SR
        {
            public static string GetString(string _Format, params object[] _Arguments) => string.Format(_Format, _Arguments);
        }

        private static class SRName
        {
            public const string F_PMC_INFO_ = "{0} ({1})";
        }
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values
{
    public partial class CncPmcCounterValue<T>
    {
        public T PreSetValue { get => Preset; set => Preset = value; }
        public T CounterValue { get => Current; set => Current = value; }
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Managers
{
    /// <summary>Values of the PMC address tables.</summary>
    public static class CNCConstantsData
    {
        /// <summary>Added to end - start to count both ends of a range.</summary>
        public const int VALUE_RANGE = 1;
        public const int SIZE_SHORT = 2;
        public const int SIZE_INTEGER = 4;
        /// <summary>First index, and the count a defined address exceeds.</summary>
        public const int INDEX_START_MACHINE_NUMBER = 0;
        /// <summary>Index of an address not found (List.IndexOf).</summary>
        public const int INDEX_DONT_FOUND = -1;
        public static int INDEX_DONT_FOUND_EXCEPTION => NotInSource.Value<int>(nameof(INDEX_DONT_FOUND_EXCEPTION));
        public static int COUNT_ITEMS_BASED_XML_SETTINGS => NotInSource.Value<int>(nameof(COUNT_ITEMS_BASED_XML_SETTINGS));
    }

    public static class PMCTables
    {
        public static int NumberParametersByTable => NotInSource.Value<int>(nameof(NumberParametersByTable));
    }

    /// <summary>The FOCAS handle of the thread, on which the PMC is read.</summary>
    public static class Place
    {
        public static ushort GetNumberOfCurrentPlace() => CncDataAccessService.GetFocasConnectionHandle();
    }

    public static class PmcLenghtProvider
    {
        public static ushort Provide() => CncDataAccessService.GetFocasConnectionHandle();
    }

    /// <summary>The PMC data table (groups) read from the CNC.</summary>
    public static class PmcRegisterDataTableProvider
    {
        public static List<PmcGroupDataTable> Provide(ushort _FocasHandle) => PmcDataAccess.ReadDataTable(_FocasHandle);
    }

    public static class PmcGroupDataTableProvider
    {
        public static ObservableCollection<PmcGroupDataTable> Provide(List<PmcGroupDataTable> _Groups)
            => _Groups == null ? null : new ObservableCollection<PmcGroupDataTable>(_Groups);
    }

    public abstract partial class CncPmcParameterManagerBase
    {
        protected bool Virtual { get; set; }

        protected EnumCncDataType CncDataType { get => DataType; set => DataType = value; }

        public void SetCncDataType(EnumCncDataType _DataType) => DataType = _DataType;

        public EnumCncDataType GetCNCType() => DataType;

        public void SetPmcDataType(EnumPmcDataType _DataType) => CurrentValueType = _DataType;

        public EnumPmcDataType GetPmcDataType() => CurrentValueType;

        public EnumPmcDataType GetDataType() => CurrentValueType;

        public EnumPmcAddressType GetAddressType() => AddressType;

        public bool IsVirtual() => Virtual;

        /// <summary>Main data type of the manager; it is also an allowed type.</summary>
        protected void AddValidDataType(EnumPmcDataType _DataType)
        {
            CurrentValueType = _DataType;
            if (!AllowDataTypes.Contains(_DataType)) AllowDataTypes.Add(_DataType);
        }

        protected void AddValidAdditionalDataType(List<EnumPmcDataType> _DataTypes)
        {
            foreach (EnumPmcDataType _DataType in _DataTypes)
                if (!AllowDataTypes.Contains(_DataType)) AllowDataTypes.Add(_DataType);
        }

        /// <summary>The types the values are read through.</summary>
        public void SetPmcSubDataTypes(List<EnumPmcDataType> _DataTypes) => AllowDataTypes = _DataTypes;

        protected bool CheckValidData(EnumPmcDataType _DataType) => AllowDataTypes.Contains(_DataType);

        protected static int GetNumberOctetForDataType(EnumPmcDataType _DataType) => EnumPmcDataTypeManager.GetDataTypeLength(_DataType);

        protected bool IsAddressesDefined() => PmcAddressRangeInfo != null && PmcAddressRangeInfo.Count > 0;

        protected List<PmcAddressRangeInfo> InternalGetPmcAddressRange() => PmcAddressRangeInfo ?? new List<PmcAddressRangeInfo>();

        /// <summary>Address ranges of the manager's address type.</summary>
        protected List<PmcAddressRangeInfo> GetPmcAddressRangeInfo(ushort _FocasHandle, EnumCncDataType _DataType) => PmcDataAccess.ReadDataInformation(_FocasHandle, AddressType);

        /// <summary>Writes the groups of the PMC data table.</summary>
        protected static int GetMyHashCode(ushort _FocasHandle, List<PmcGroupDataTable> _GroupsDataTable) => PmcDataAccess.WriteGroupDataTable(_FocasHandle, _GroupsDataTable);

        protected CncDataParameterBase CreateDataToParameter(EnumPmcDataType _ValueType, ushort _ParameterNumber) => GetInstance(_ValueType, _ParameterNumber);

        /// <summary>The entry at this address, of the manager's data type.</summary>
        protected CncDataParameterBase GetInstance(ushort _ParameterNumber, byte _SubNumber) => GetInstance(GetPmcDataType(), _ParameterNumber);

        protected CncDataParameterBase GetInstance(byte _SubNumber, ushort _ParameterNumber) => GetInstance(GetPmcDataType(), _ParameterNumber);

        /// <summary>Error of a data type the manager does not read.</summary>
        protected const string sErrorDataType = "Data type {0} is not handled.";

        protected static Exception CreateException(string _Format, EnumPmcDataType _DataType) => new NotSupportedException(string.Format(_Format, _DataType));
    }

    public partial class CncCounterParameterManager
    {
        /// <summary>A counter is a preset followed by the current value, one value each.</summary>
        private const int _PmcPreSetStepLength = 1;
        private const int _PmcCounterStepLength = 1;
    }

    public partial class CncTimerParameterManager
    {
        /// <summary>Precision of the timer (PmcDataAccess, one timer number).</summary>
        private EnumPmcTimerType GetType(ushort _FocasHandle, ushort _TimerNumber) => PmcDataAccess.GetTimerType(_FocasHandle, _TimerNumber);

        private bool SetType(ushort _FocasHandle, ushort _TimerNumber, EnumPmcTimerType _TimerType) => PmcDataAccess.SetTimerType(_FocasHandle, _TimerNumber, _TimerType);
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Processing
{
    /// <summary>The connection the CNC values are read on.</summary>
    public static class CncConnectionManager
    {
        public static ushort Channel => CncDataAccessService.GetFocasConnectionHandle();

        public static string MachineName => Environment.MachineName;

        /// <summary>File the written values are logged to; none unless set.</summary>
        public static string LogTorDataPath { get; set; }
    }

    public static class CncLogger
    {
        public static void Warn(string _Message) => Trace.TraceWarning(_Message);
    }

    public static class Logger
    {
        public static void LogEvent(string _MachineName, Exception _Exception, int _Category, EventLogEntryType _EntryType, int _EventId)
            => global::TISIS.MachineBackend.Access.Log.Log.Logger.Error(_Exception, (short)_Category, _EntryType, _EventId);
    }
}
