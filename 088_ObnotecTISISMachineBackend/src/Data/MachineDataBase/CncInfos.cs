/*
 * Holds the static and live state of one CNC for the machine backend and reports changes through
 * INotifyPropertyChanged. Most properties store a value and raise PropertyChanged with their own
 * name. Several pooled data wrappers are wired so that a change of their Value raises a derived
 * notification instead: SatetyTestTime, ProgramNumber and ItpValue, or the IsCycleRunning event.
 * Channel and axis values are read and written through CncCursors entries. Mode requests are
 * written to the CLOCALM CNC variable through CncDataAccessService, with one communication reset
 * and one retry when the write throws.
 */
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase;


using DNCLib;



using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

using global::TISIS.MachineBackend.Access.Data;
using global::TISIS.MachineBackend.Access.Data.Enum;
using global::TISIS.MachineBackend.Access.DataAccess;

public partial class CncInfos : INotifyPropertyChanged
{
/********************************************
 * Attributes
 * *****************************************/

private string _cncModel;

private string _cncType;

private string _cncSoftware;

private uint _cnIdentifier;

private int _maxOffset;

private bool _offsetsEnabledX;

private bool _offsetsEnabledY;

private bool _offsetsEnabledZ;

private bool _offsetsEnabledE;

private bool _offsetsEnabled5;

private bool _offsetsEnabledR;

private bool _offsetsEnabledT;

/// <summary>
/// Backs Mode; CncModeRequestChanged maps its Value onto EnumCncModeRead's sibling EnumCncMode to
/// set CncModeRequest.
/// </summary>
private PooledSingleValueData<short> _mode;

private PooledSpecialValueData<short> _feedOverride;

private PooledSingleValueData<short> _spindleOverride;

/// <summary>
/// Backs the CncAutoSelected property.
/// </summary>
private PooledSingleValueData<bool> _isMachineSelected;

private PooledSingleValueData<bool> _isWithoutMaterial;

/// <summary>
/// Written only through CncMode's private setter, which CncModeChanged calls.
/// </summary>
private EnumCncModeRead _cncMode;

private EnumCncMode _cncModeRequest;

/// <summary>
/// Holds the 1-based channel number produced by GetChannel.
/// </summary>
private short _activeChannel;

private List<PathInfos> _cncPathInfos;

/// <summary>
/// Remaining safety test time in seconds, as SatetyTestTime converts it with TimeSpan.FromSeconds.
/// </summary>
private PooledSingleValueData<double> _safetyTestTimeRemaing;

private RexrothBarrelAxisInfos _rexRothBarrelAxisInfos;

private List<BetaAxisInfos> _cncBetaAxisInfos;

private PooledSingleValueData<bool> _cncOperating;

private PooledSingleValueData<bool> _cycleRun;

/// <summary>
/// Integer array whose slots, indexed by ItpParamInfos members, feed ProgramNumber and ItpValue.
/// </summary>
private PooledMultipleValueData<int> _itpInfos;

#region Events

/// <summary>
/// Sont emises, lorsque les variables suivantes changent, cela implique que le mode d'execution de la machine change.
/// -CLOCALC
/// -...
/// </summary>
public event EventHandler<bool> IsCycleRunning;

/// <summary>
/// Raised by OnPropertyChanged for every notifying setter and for the derived properties
/// SatetyTestTime, ProgramNumber and ItpValue.
/// </summary>
public event PropertyChangedEventHandler PropertyChanged;

#endregion Events

#region Properties

// FROM STATIC
// ----------------------------------------------------------------

public readonly StaticsMachineInformations StaticsMachineInformations;

public Machine Machine { get; private set; }

public readonly MachineInfos MachineInfos;

public readonly bool IsoMachine;

// Cnc model type information
public string CncModel
    {
	  get => _cncModel;
	  // This setter and most others raise PropertyChanged on every assignment, even when the value
	  // is unchanged; CncMode and CncModeRequest are the only setters that skip equal values.
	  set
	  {
	      _cncModel = value;
	      OnPropertyChanged( nameof(CncModel) );
    }
    }

// Cnc type information
public string CncType
    {
	  get => _cncType;
	  set
	  {
	      _cncType = value;
	      OnPropertyChanged( nameof(CncType) );
    }
    }

// Cnc software information
public string CncSoftware
    {
	  get => _cncSoftware;
	  set
	  {
	      _cncSoftware = value;
	      OnPropertyChanged( nameof(CncSoftware) );
    }
    }

// Cn Machine ID
public uint CnIdentifier
    {
	  get => _cnIdentifier;
	  set
	  {
	      _cnIdentifier = value;
	      OnPropertyChanged( nameof(CnIdentifier) );
    }
    }

public short MaxPath { get; set; }

public SingleValueData<short> CurrentCncLanguage { get; set; }

public SingleValueData<short> SelectedCncLanguage { get; set; }

public SingleValueData<bool> CncUnit { get; set; }

public double CncUnitValue { get; set; }

public double MaxWearValue { get; set; }

public double MinWearValue { get; set; }

// FOR DISPLAY //
public short AxisDigits { get; set; }

public short SpindlePositionDigits { get; set; }

public short OffsetDigits { get; set; }

public short MacroDigits { get; set; }

public double AxisResolution { get; set; }

public double AxisUnit { get; set; }

public double OffsetResolution { get; set; }

public double OffsetUnit { get; set; }

public double MacroResolution { get; set; }

public double MacroUnit { get; set; }

public short PtoMaximumMemoryAllocation { get; set; }

// CODE INTERPRETER
public int MaxOffset
    {
	  get => _maxOffset;
	  set
	  {
	      _maxOffset = value;
	      OnPropertyChanged( nameof(MaxOffset) );
    }
    }

// OFFSETS
public bool OffsetsEnabledX
    {
	  get => _offsetsEnabledX;
	  set
	  {
	      _offsetsEnabledX = value;
	      OnPropertyChanged( nameof(OffsetsEnabledX) );
    }
    }


public bool OffsetsEnabledY
    {
	  get => _offsetsEnabledY;
	  set
	  {
	      _offsetsEnabledY = value;
	      OnPropertyChanged( nameof(OffsetsEnabledY) );
    }
    }

public bool OffsetsEnabledZ
    {
	  get => _offsetsEnabledZ;
	  set
	  {
	      _offsetsEnabledZ = value;
	      OnPropertyChanged( nameof(OffsetsEnabledZ) );
    }
    }

public bool OffsetsEnabledE
    {
	  get => _offsetsEnabledE;
	  set
	  {
	      _offsetsEnabledE = value;
	      OnPropertyChanged( nameof(OffsetsEnabledE) );
    }
    }

public bool OffsetsEnabled5
    {
	  get => _offsetsEnabled5;
	  set
	  {
	      _offsetsEnabled5 = value;
	      OnPropertyChanged( nameof(OffsetsEnabled5) );
    }
    }


public bool OffsetsEnabledR
    {
	  get => _offsetsEnabledR;
	  set
	  {
	      _offsetsEnabledR = value;
	      OnPropertyChanged( nameof(OffsetsEnabledR) );
    }
    }

public bool OffsetsEnabledT
    {
	  get => _offsetsEnabledT;
	  set
	  {
	      _offsetsEnabledT = value;
	      OnPropertyChanged( nameof(OffsetsEnabledT) );
    }
    }



public SingleValueData<byte> NumberAxisE { get; set; }

// Collision limit, only if rexroth barrel
public SingleValueData<byte> NumberAxis5 { get; set; }

// FROM DYNAMIC
// ----------------------------------------------------------------

public SingleValueData<short> FeedOverrideMax { get; set; }

public SingleValueData<short> SpindleOverrideMax { get; set; }

// CNC STATUS
public SingleValueData<bool> ChaPrOk { get; set; } // If a channel/path is not ok, cnc is not ok.

public SingleValueData<bool> PtoOk { get; set; }

public MultipleValueData<byte> PtoTableExist { get; set; }

public SingleValueData<bool> CommunicationStart { get; set; }

public SingleValueData<bool> EnableCommunication { get; set; }

// CNC PROGRAM MANAGEMENT
public PooledSingleValueData<bool> LoadProgramRequest { get; set; }

public PooledSingleValueData<byte> ActiveChannelData { get; set; }

public SingleValueData<short> ChannelRequest { get; set; }

public SingleValueData<double> DirectoryNumberFromPcode { get; set; }

public SingleValueData<short> DirectoryNumberToPmc { get; set; }

// PTO MANAGEMENT
public SingleValueData<bool> PtoMemoryAllocation20Mo { get; set; }

public SingleValueData<bool> PtoHighSpeedDownload { get; set; }


/// <summary>
/// Raw mode byte; CncModeChanged casts its Value to EnumCncModeRead to update CncMode.
/// </summary>
public PooledSingleValueData<byte> CncModeRequestData { get; set; }

/// <summary>
/// Writes the requested mode to the CLOCALM CNC variable and does not touch CncModeRequest, which
/// only follows Mode.
/// </summary>
public void SetCncModeRequest(EnumCncMode _Mode)
    {
	  // The enum is narrowed to one byte, so only its low 8 bits reach the CNC.
	  byte _data = (byte)_Mode;

	  // If no CLOCALM entry is registered in CncVariableAccess, the request is dropped without
	  // notice.
	  CncVariable _cncVariable =
		CncVariableAccess.CncVariables.FirstOrDefault(x => x.DefinitionNb == EnumCncVariableID.CLOCALM);
	  if (_cncVariable != null)
	  {
	      try
	      {
		    // Clocalm
		    short _out = CncDataAccessService.SetSingleCncDataValue<byte>( _itpContext, _cncVariable.DefinitionNb , _data);
	      }
	      catch (Exception _ex)
	      {
		    // This exeption should not occur, it is treated internally in CncDataAccessService
		    NotificationIss.MachineBackend_TreatNotification( LocalisationService.Instance.GetNotificationIssCode( ),
		                                        _ex,
		                                        (short)TisisSoftware.MachineBackend,
		                                        System.Diagnostics.EventLogEntryType.Information,
		                                        (short)NotificationIssId.CLREXCEPTION );

		    // Resets the PMC communication before the single retry; the retry is outside the try,
		    // so a second failure propagates to the caller.
		    PmcDataRefresher.ResetCommunication();

		    // retry
		    short _out1 = CncDataAccessService.SetSingleCncDataValue<byte>( _itpContext, _cncVariable.DefinitionNb , _data);
	      }
	  }
    }


#region Variable ???

// Mode values
public PooledSingleValueData<short> Mode
    {
	  get => _mode;
	  set
	  {
	      _mode = value;
	      OnPropertyChanged( nameof(Mode) );
    }
    }

public PooledSpecialValueData<short> FeedOverride
    {
	  get => _feedOverride;
	  set
	  {
	      _feedOverride = value;
	      OnPropertyChanged( nameof(FeedOverride) );
    }
    }

// FREE ROT
public PooledSingleValueData<short> SpindleOverride
    {
	  get => _spindleOverride;
	  set
	  {
	      _spindleOverride = value;
	      OnPropertyChanged( nameof(SpindleOverride) );
    }
    }

public PooledSingleValueData<bool> CncAutoSelected
    {
	  get => _isMachineSelected;
	  set
	  {
	      _isMachineSelected = value;
	      OnPropertyChanged( nameof(CncAutoSelected) );
    }
    }

public PooledSingleValueData<bool> IsWithoutMaterial
    {
	  get => _isWithoutMaterial;
	  set
	  {
	      _isWithoutMaterial = value;
	      OnPropertyChanged( nameof(IsWithoutMaterial) );
    }
    }

public EnumCncModeRead CncMode
    {
	  get => _cncMode;
	  private set
	  {
	      // Equal values return early so listeners only hear real mode changes.
	      if (value == _cncMode)
		  return;
	      _cncMode = value;
	      OnPropertyChanged( nameof(CncMode) );
    }
    }

public EnumCncMode CncModeRequest
    {
	  get => _cncModeRequest;
	  private set
	  {
	      // Same early return as CncMode: repeated polls of the same Mode value raise nothing.
	      if (value == _cncModeRequest)
		  return;
	      _cncModeRequest = value;
	      OnPropertyChanged( nameof(CncModeRequest) );
    }
    }

#endregion Variable ???

public short ActiveChannel
    {
	  get => _activeChannel;
	  // Private setter: ActiveChannel changes only when ActiveChannelData_OnPropertyChanged
	  // rereads the channel.
	  private set
	  {
	      _activeChannel = value;
	      OnPropertyChanged( nameof(ActiveChannel) );
    }
    }

public List<PathInfos> CncPathInfos
    {
	  get => _cncPathInfos;
	  set
	  {
	      _cncPathInfos = value;
	      OnPropertyChanged( nameof(CncPathInfos) );
    }
    }

public PooledSingleValueData<double> SafetyTestTimeRemaing
    {
	  get => _safetyTestTimeRemaing;
	  set
	  {
	      // The if guards only the next statement: the handler is detached from the previous
	      // wrapper so it stops raising SatetyTestTime for a source no longer in use.
	      if (_safetyTestTimeRemaing != null)

	      _safetyTestTimeRemaing.PropertyChanged -= SafetyTestTimeRemaing_OnPropertyChanged;

	      _safetyTestTimeRemaing = value;

	      // Attaching to the new wrapper makes each change of its Value raise SatetyTestTime.
	      _safetyTestTimeRemaing.PropertyChanged += SafetyTestTimeRemaing_OnPropertyChanged;

	      OnPropertyChanged( nameof(SafetyTestTimeRemaing) );
    }
    }

/// <summary>
/// Computed on each read; a remaining Value of 90.5 gives a TimeSpan of 1 minute 30.5 seconds.
/// </summary>
public TimeSpan SatetyTestTime => TimeSpan.FromSeconds( _safetyTestTimeRemaing.Value );

public string MotionControlVersion { get; set; }

/// <summary>
/// Exists on a Safety CNC, tell the TISIS to init the focas system to load a program with focas instead of using PTO.
/// </summary>
public SingleValueData<bool> FocasProgramLoading { get; set; }

// Allow TISIS to load program lines from the program memory on a safety CNC.
// Exists on a Safety CNC, tell the TISIS to init the focas system to load a program with focas instead of using PTO.
public SingleValueData<bool> FocasInitLoad { get; set; }

public SingleValueData<bool> FocasEspBypass { get; set; }

public SingleValueData<bool> AllowRestartMiddleprogram { get; set; }

public PooledSingleValueData<bool> PtoStartMiddleProgram { get; set; }

public PooledSingleValueData<bool> StartAtBlockEvent { get; set; }

#region ADVANCED MODBUS IMPLEMENTATION ( exclusive )

public RexrothBarrelAxisInfos RexRothBarrelAxisInfos
    {
	  get => _rexRothBarrelAxisInfos;
	  set
	  {
	      _rexRothBarrelAxisInfos = value;
	      OnPropertyChanged( nameof(RexRothBarrelAxisInfos) );
    }
    }

public List<BetaAxisInfos> CncBetaAxisInfos
    {
	  get => _cncBetaAxisInfos;
	  set
	  {
	      _cncBetaAxisInfos = value;
	      OnPropertyChanged( nameof(CncBetaAxisInfos) );
    }
    }

#endregion ADVANCED MODBUS IMPLEMENTATION ( exclusive )

// CYCLE REQUEST
public SingleValueData<bool> RestartPointEnabled { get; set; }

public SingleValueData<int> ToolLifeWarningNumberT { get; set; }

public SingleValueData<int> ToolLifeWarningNumberD { get; set; }

public SingleValueData<int> ToolLifeAlarmNumberT { get; set; }

public SingleValueData<int> ToolLifeAlarmNumberD { get; set; }

// CNC RESTART REQUEST
public SingleValueData<bool> CncRestartRequested { get; set; }

public SingleValueData<bool> WatchDogTisis { get; set; }

public SingleValueData<bool> ExternalReset { get; set; }

#endregion Properties

private SingleValueData<double> CncMaxWearValue { get; set; }

private SingleValueData<short> FeedOverrideValue { get; set; }

/********************************************
 * Methods
 * *****************************************/

private void ActiveChannelData_OnPropertyChanged( object sender, PropertyChangedEventArgs e )
    {
	  // Only Value changes matter; the channel is reread from the CSTATCHAN cursor instead of
	  // being taken from the sender.
	  if (e.PropertyName == nameof(PooledSingleValueData<short>.Value))
	      ActiveChannel = GetChannel( );
    }

public void SetChannel( short _Channel )
    {
	  // Channel numbers are 1-based. Channel N maps to CHANNEL1 + (N - 1), so channel 3
	  // selects CHANNEL1 + 2. Zero or negative values select
	  // CHANNELABS.
	  if (_Channel > 0)
	      CncCursors.Cursors[EnumCncCursorID.FlagChanSelect].SetValue( (short)( EnumChannelSelect.CHANNEL1 + ( _Channel - 1 ) ) );
	  else
	      CncCursors.Cursors[EnumCncCursorID.FlagChanSelect].SetValue(EnumChannelSelect.CHANNELABS);
    }

/// <summary>
/// Adds 1 to the CSTATCHAN value, so a raw 0 yields 1, the same numbering that SetChannel maps onto
/// CHANNEL1.
/// </summary>
public short GetChannel( ) =>
	  (short)( CncCursors.Cursors[EnumCncCursorID.CSTATCHAN].GetValue<short>( ) + 1 );

/// <summary>
/// Inverts the SAXESCORRES value and keeps its low 6 bits, so each bit cleared on the CNC reads as
/// set here; a raw 5 (000101) gives 58 (111010).
/// </summary>
private short AxisCorrespondanceData => (short)( ~CncCursors.Cursors[EnumCncCursorID.SAXESCORRES].GetValue<short>( ) & 63 );

/// <summary>
/// Reads CncModeRequestData rather than the sender; a value not defined in EnumCncModeRead is
/// ignored and CncMode keeps its last value.
/// </summary>
private void CncModeChanged( object sender, PropertyChangedEventArgs e )
    {
	  if (typeof(EnumCncModeRead).IsEnumDefined( (int)CncModeRequestData.Value ))
	  {
	      CncMode = (EnumCncModeRead)CncModeRequestData.Value;
	  }
    }

/// <summary>
/// Reads Mode rather than the sender; a value not defined in EnumCncMode is ignored and
/// CncModeRequest keeps its last value.
/// </summary>
private void CncModeRequestChanged( object sender, PropertyChangedEventArgs e )
    {
	  if (typeof(EnumCncMode).IsEnumDefined( (int)Mode.Value ))
	  {
	      CncModeRequest = (EnumCncMode)Mode.Value;
	  }
    }

private void SafetyTestTimeRemaing_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
	  // Translates a change of the raw seconds into a change of the derived SatetyTestTime, which
	  // has no setter of its own.
	  if (e.PropertyName == nameof(PooledSingleValueData<double>.Value))
	      OnPropertyChanged( nameof(SatetyTestTime) );
    }

/// <summary>
/// With CallerMemberName, a call without argument from a setter would pass that setter's property
/// name; the callers here pass nameof explicitly.
/// </summary>
protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
	  if (PropertyChanged == null)
	      return;
	  PropertyChanged( this, new PropertyChangedEventArgs( _PropertyName ) );
    }

/// <summary>
/// Does nothing when no handler is attached, so the cycle state is raised only to current
/// subscribers and never stored.
/// </summary>
protected virtual void OnIsCycleRunning( bool _E )
    {
	  if (IsCycleRunning == null)
	      return;
	  IsCycleRunning( this, _E );
    }

/// <summary>
/// Pooled property indicates, cnc is beginning the execution sequence (for cycle is activated not for running axes) 
/// </summary>
public PooledSingleValueData<bool> CncOperating
    {
	  // Unlike the other pooled properties, assigning CncOperating raises no PropertyChanged and
	  // attaches no handler.
	  get => _cncOperating;

	  set
	  {
	      _cncOperating = value;
    }
    }

public PooledSingleValueData<bool> CycleRun
    {
	  get => _cycleRun;
	  
	  set
	  {
	      // Detaching first keeps a replaced wrapper from still raising IsCycleRunning; both null
	      // checks allow clearing the property.
	      if (_cycleRun != null)
		  _cycleRun.PropertyChanged -= OnCycleRunPropertyChanged;

	      _cycleRun = value;
	      
	      if (_cycleRun != null)
		  _cycleRun.PropertyChanged += OnCycleRunPropertyChanged;
    }
    }

private void OnCycleRunPropertyChanged( object sender, PropertyChangedEventArgs e )
    {
	  // Only Value changes are forwarded; CycleRun's current Value becomes the IsCycleRunning
	  // event argument.
	  if (e.PropertyName == nameof(PooledSingleValueData<bool>.Value))
	  {
	      OnIsCycleRunning( CycleRun.Value );
	  }
    }

public PooledSingleValueData<bool> Mestop { get; set; }

public PooledSingleValueData<double> ActiveMachineEvent { get; set; }

/// <summary>
/// Both this and ItpValue read one slot of the ItpInfos array on each call and are announced
/// through ItpInfos_OnPropertyChanged.
/// </summary>
public int ProgramNumber => ItpInfos.Value[(int)ItpParamInfos.ProgramNumber];

public int ItpValue => ItpInfos.Value[(int)ItpParamInfos.PartId];

public PooledMultipleValueData<int> ItpInfos
    {
	  get => _itpInfos;
	  set
	  {
	      _itpInfos = value;
	      // Subscribes so that ProgramNumber and ItpValue are announced whenever the array's Value
	      // changes.
	      _itpInfos.PropertyChanged += ItpInfos_OnPropertyChanged;
	      OnPropertyChanged( nameof(ItpInfos) );
    }
    }

private void ItpInfos_OnPropertyChanged( object sender, PropertyChangedEventArgs e )
    {
	  // nameof yields the plain string Value, so this matches the Value change raised by the
	  // PooledMultipleValueData wrapper.
	  if (e.PropertyName == nameof(PooledSingleValueData<int>.Value))
	  {
	      OnPropertyChanged( nameof(ProgramNumber) );
	      OnPropertyChanged( nameof(ItpValue) );
	  }
    }

/// <summary>
/// Returns the StatValue of the path at index Channel.CH1 when the list holds more entries than
/// that index, otherwise null.
/// </summary>
public StatInfos StatInfos => CncPathInfos.Count > (int)Channel.CH1 ? CncPathInfos[(int)Channel.CH1].StatValue : null;

}
