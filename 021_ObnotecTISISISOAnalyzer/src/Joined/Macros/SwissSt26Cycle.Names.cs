using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using SwissToolSetFunction = Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26.ToolSetFunction;

// Names the Swiss ST26 macros (src/Functions/Macros/SwissSt26Cycle/) call that the project does not
// declare. They are written against another interpreter's vocabulary (structure variables, history
// data, explicit values, CN contexts). Where a name plainly is a state the project holds, it
// forwards to it; otherwise it throws NotSupportedException saying its target is not determined.
// The extension members live in the cycle's namespace, so only these files see them.
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    /// <summary>Texts of the part variables function (PartVariables.cs); they are not in the resources.</summary>
    internal static class ResourceStrings
    {
        /// <summary>Builder of the problem added when a required part variable is missing.</summary>
        internal static SwissEmptyInterpreterException EmptyInterpreterException
        {
            get { return new SwissEmptyInterpreterException(); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesBarDiameterDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesBarDiameterDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesBarDiameterName
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesBarDiameterName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesCutToolAngleDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolAngleDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesCutToolAngleName
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolAngleName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesCutToolDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesCutToolNumberName
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolNumberName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesCutToolWidthDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolWidthDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesCutToolWidthName
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesCutToolWidthName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesDriveFactorDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesDriveFactorDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesExcessFeedingDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesExcessFeedingDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesExcessFeedingName
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesExcessFeedingName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesExtraFacingThicknessFrontworkDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesExtraFacingThicknessFrontworkDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesExtraFacingThicknessFrontworkName
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesExtraFacingThicknessFrontworkName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesInitialCuttingFeedRateDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesInitialCuttingFeedRateDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesInitialCuttingFeedRateName
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesInitialCuttingFeedRateName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesMainSpindleModeDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesMainSpindleModeDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesMainSpindleModeName
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesMainSpindleModeName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesMainSpindleSpeedDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesMainSpindleSpeedDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesMainSpindleSpeedName
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesMainSpindleSpeedName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesOverThicknessBackworkDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesOverThicknessBackworkDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesOverThicknessBackworkName
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesOverThicknessBackworkName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesPartLengthDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesPartLengthDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesPartLengthName
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesPartLengthName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesPartPickoffLengthDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesPartPickoffLengthDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesPartPickoffLengthName
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesPartPickoffLengthName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesSecondCutToolSupportDescription
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesSecondCutToolSupportDescription is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26PartVariablesSecondCutToolSupportName
        {
            get { throw new NotSupportedException("The value of ResourceStrings.ISOAnalyzerSwissST26PartVariablesSecondCutToolSupportName is not determined."); }
        }
    }

    internal sealed class SwissEmptyInterpreterException
    {
        internal InterpreterException CreateInterpreterException(object _Origin)
        {
            throw new NotSupportedException("The target of ResourceStrings.EmptyInterpreterException.CreateInterpreterException is not determined.");
        }
    }

    /// <summary>Numbers of the part structure variables (PartVariables.cs).</summary>
    internal static class structure_var
    {
        internal static int BarDiameter
        {
            get { throw new NotSupportedException("The value of structure_var.BarDiameter is not determined."); }
        }

        internal static int BarPickingDualDriveMode
        {
            get { throw new NotSupportedException("The value of structure_var.BarPickingDualDriveMode is not determined."); }
        }

        internal static int CutSpeed
        {
            get { throw new NotSupportedException("The value of structure_var.CutSpeed is not determined."); }
        }

        internal static int CutToolAngle
        {
            get { throw new NotSupportedException("The value of structure_var.CutToolAngle is not determined."); }
        }

        internal static int CutToolAngleOffset
        {
            get { throw new NotSupportedException("The value of structure_var.CutToolAngleOffset is not determined."); }
        }

        internal static int CutToolNumber
        {
            get { throw new NotSupportedException("The value of structure_var.CutToolNumber is not determined."); }
        }

        internal static int CutToolSupply
        {
            get { throw new NotSupportedException("The value of structure_var.CutToolSupply is not determined."); }
        }

        internal static int CutToolWidth
        {
            get { throw new NotSupportedException("The value of structure_var.CutToolWidth is not determined."); }
        }

        internal static int DriveFourthMainSpindleNumber
        {
            get { throw new NotSupportedException("The value of structure_var.DriveFourthMainSpindleNumber is not determined."); }
        }

        internal static int DriveMainSpindleNumber
        {
            get { throw new NotSupportedException("The value of structure_var.DriveMainSpindleNumber is not determined."); }
        }

        internal static int DriveSecondMainSpindleNumber
        {
            get { throw new NotSupportedException("The value of structure_var.DriveSecondMainSpindleNumber is not determined."); }
        }

        internal static int DriveThirdMainSpindleNumber
        {
            get { throw new NotSupportedException("The value of structure_var.DriveThirdMainSpindleNumber is not determined."); }
        }

        internal static int ExcessFeeding
        {
            get { throw new NotSupportedException("The value of structure_var.ExcessFeeding is not determined."); }
        }

        internal static int ExtraFacingThicknessFrontwork
        {
            get { throw new NotSupportedException("The value of structure_var.ExtraFacingThicknessFrontwork is not determined."); }
        }

        internal static int FeedAxisNumber
        {
            get { throw new NotSupportedException("The value of structure_var.FeedAxisNumber is not determined."); }
        }

        internal static int FeedStartSpindlePosition
        {
            get { throw new NotSupportedException("The value of structure_var.FeedStartSpindlePosition is not determined."); }
        }

        internal static int FixedDrivenMainSpindleRotationTimes
        {
            get { throw new NotSupportedException("The value of structure_var.FixedDrivenMainSpindleRotationTimes is not determined."); }
        }

        internal static int FixedLenothDrivenMainSpindleRotationTimes
        {
            get { throw new NotSupportedException("The value of structure_var.FixedLenothDrivenMainSpindleRotationTimes is not determined."); }
        }

        internal static int FixedLenothDrivenSecondSpindleRotationTimes
        {
            get { throw new NotSupportedException("The value of structure_var.FixedLenothDrivenSecondSpindleRotationTimes is not determined."); }
        }

        internal static int MainSpindleMode
        {
            get { throw new NotSupportedException("The value of structure_var.MainSpindleMode is not determined."); }
        }

        internal static int MainSpindleSpeed
        {
            get { throw new NotSupportedException("The value of structure_var.MainSpindleSpeed is not determined."); }
        }

        internal static int OverThicknessBackwork
        {
            get { throw new NotSupportedException("The value of structure_var.OverThicknessBackwork is not determined."); }
        }

        internal static int PartLength
        {
            get { throw new NotSupportedException("The value of structure_var.PartLength is not determined."); }
        }

        internal static int PartPickoffLength
        {
            get { throw new NotSupportedException("The value of structure_var.PartPickoffLength is not determined."); }
        }

        internal static int SecondCutToolSupport
        {
            get { throw new NotSupportedException("The value of structure_var.SecondCutToolSupport is not determined."); }
        }

        internal static int StationNumber
        {
            get { throw new NotSupportedException("The value of structure_var.StationNumber is not determined."); }
        }
    }

    internal static class ArithmeticHelper
    {
        internal static double CalculateFunction(InterpretationDataGeneral _InterpretationData, int _Variable, double _Default, bool _Option1, bool _Option2)
        {
            throw new NotSupportedException("The target of ArithmeticHelper.CalculateFunction is not determined.");
        }
    }

    internal static class RuleHelper
    {
        internal static void Check(InterpreterResult _Result, object _BlockInfo)
        {
            throw new NotSupportedException("The target of RuleHelper.Check is not determined.");
        }

        internal static void Validate(InterpreterResult _Result, object _BlockInfo)
        {
            throw new NotSupportedException("The target of RuleHelper.Validate is not determined.");
        }
    }

    internal static class MachineInformationManager
    {
        internal static object GetToolMagazineCopy(InterpretationDataGeneral _InterpretationData)
        {
            throw new NotSupportedException("The target of MachineInformationManager.GetToolMagazineCopy is not determined.");
        }
    }

    internal static class BlockToolHelper
    {
        internal static IDictionary<int, ToolInformation> GetMachineToolManager_ToolMagazine(object _Magazine)
        {
            throw new NotSupportedException("The target of BlockToolHelper.GetMachineToolManager_ToolMagazine is not determined.");
        }
    }

    internal static class MachineToolExtractionHelper
    {
        internal static IDictionary<string, GeometryValues> GetMachineCutToolInformation(ToolInformation _Tool)
        {
            throw new NotSupportedException("The target of MachineToolExtractionHelper.GetMachineCutToolInformation is not determined.");
        }
    }

    /// <summary>Values of the position cutting cycle (PositionCutting.cs).</summary>
    internal static class ApplicationDataManager
    {
        internal static double CNC_PositionCycle_Position_Z_Distance
        {
            get { throw new NotSupportedException("The value of ApplicationDataManager.CNC_PositionCycle_Position_Z_Distance is not determined."); }
        }

        internal static double CNC_PositionCycle_Position_Retract
        {
            get { throw new NotSupportedException("The value of ApplicationDataManager.CNC_PositionCycle_Position_Retract is not determined."); }
        }

        internal static double CNC_PositionCycle_Position_Passes
        {
            get { throw new NotSupportedException("The value of ApplicationDataManager.CNC_PositionCycle_Position_Passes is not determined."); }
        }
    }

    /// <summary>Messages of the part feeding dwell parameters (PartFeeding.cs); their names are the parameter names.</summary>
    internal enum EnumInterpreterMessage
    {
        ISOAnalyzerSwissST26PartFeedingDwellSpindleOpenChuckProblem,
        ISOAnalyzerSwissST26PartFeedingDwellSpindleBeforeCloseChuckProblem,
        ISOAnalyzerSwissST26PartFeedingDwellSpindleAfterCloseChuckProblem
    }

    /// <summary>Axis kinds the part feeding reads coordinates of (PartFeeding.cs).</summary>
    internal enum EnumAxisType
    {
        Cs
    }

    internal enum EnumAxisInterpolationType
    {
        Rapid
    }

    /// <summary>Axis an end position refers to (PartFeeding.cs passes none).</summary>
    internal sealed class AxisDefinition
    {
    }

    /// <summary>A word (letter and value) given to a function before it is interpreted (PartFeeding.cs).</summary>
    internal sealed class ExplicitValue
    {
        internal ExplicitValue(string _Name, double _Value)
        {
            this.Name = _Name;
            this.Value = _Value;
        }

        internal string Name { get; }

        internal double Value { get; }
    }

    internal enum InitialCuttingVelocityCorrectorSenseValues
    {
        Normal,
        Invert
    }

    internal enum InitialCuttingPartCorrectorValues
    {
        Corrector1
    }

    internal enum InitialCuttingNoChipBlockCorrectorValues
    {
        Corrector300
    }

    internal enum EnumTypePrecisionMachine
    {
        pulgadas
    }

    /// <summary>Spindle start at S3000 and above (PartFeeding.cs).</summary>
    internal class SetS3000SpindleRotationSpeed : SetSpindleRotationSpeed
    {
        public override double? GetSpindleSpeed(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            throw new NotSupportedException("The target of SetS3000SpindleRotationSpeed.GetSpindleSpeed is not determined.");
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            throw new NotSupportedException("The target of SetS3000SpindleRotationSpeed.CreateInstance is not determined.");
        }
    }

    /// <summary>Spindle start below S3000 (PartFeeding.cs).</summary>
    internal class S3000SpindleRotationSpeedIsOFF : SetSpindleRotationSpeed
    {
        internal static int RoundS(int _Speed)
        {
            throw new NotSupportedException("The target of S3000SpindleRotationSpeedIsOFF.RoundS is not determined.");
        }

        public override double? GetSpindleSpeed(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            throw new NotSupportedException("The target of S3000SpindleRotationSpeedIsOFF.GetSpindleSpeed is not determined.");
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            throw new NotSupportedException("The target of S3000SpindleRotationSpeedIsOFF.CreateInstance is not determined.");
        }
    }

    /// <summary>Spindle start for a negative rotation speed (InitialCutting.cs).</summary>
    internal class SetSpindleRotationSpeedM42 : SetSpindleRotationSpeed
    {
        public override double? GetSpindleSpeed(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            throw new NotSupportedException("The target of SetSpindleRotationSpeedM42.GetSpindleSpeed is not determined.");
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            throw new NotSupportedException("The target of SetSpindleRotationSpeedM42.CreateInstance is not determined.");
        }
    }

    /// <summary>
    /// Spindle start for a positive rotation speed (InitialCutting.cs, which creates the abstract
    /// <see cref="SetSpindleRotationSpeed"/> itself there).
    /// </summary>
    internal class InitialCuttingSpindleRotationSpeed : SetSpindleRotationSpeed
    {
        public override double? GetSpindleSpeed(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            throw new NotSupportedException("The target of InitialCuttingSpindleRotationSpeed.GetSpindleSpeed is not determined.");
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            throw new NotSupportedException("The target of InitialCuttingSpindleRotationSpeed.CreateInstance is not determined.");
        }
    }

    /// <summary>The part feeding's view of the block being interpreted.</summary>
    internal sealed class SwissBuffer
    {
        private readonly InterpretationDataGeneral m_Data;

        internal SwissBuffer(InterpretationDataGeneral _Data)
        {
            this.m_Data = _Data;
        }

        /// <summary>Channel the block runs on (<see cref="InterpretationDataGeneral.ActiveChannel"/>).</summary>
        internal int Channel
        {
            get { return this.m_Data.ActiveChannel; }
        }

        internal int ExternalWorkPieceNumber
        {
            get { throw new NotSupportedException("The target of Buffer.ExternalWorkPieceNumber is not determined."); }
        }
    }

    /// <summary>The run of the interpreter: its translation holds one run per channel.</summary>
    internal sealed class SwissInterpreterRun
    {
        private readonly InterpretationDataGeneral m_Data;

        internal SwissInterpreterRun(InterpretationDataGeneral _Data)
        {
            this.m_Data = _Data;
        }

        internal SwissInterpreterRun Translation
        {
            get { return this; }
        }

        /// <summary>Interpretation data of each channel (<see cref="InterpretationDataGeneral.InterpretionDataChannels"/>).</summary>
        internal Dictionary<int, InterpretationDataChannel> MachineRuns
        {
            get { return this.m_Data.InterpretionDataChannels; }
        }
    }

    internal sealed class SwissChannelVariables
    {
        internal void SetVariableValue(VariableValue _Value, bool _Global)
        {
            throw new NotSupportedException("The target of InterpretationDataChannel.VariableValues.SetVariableValue is not determined.");
        }
    }

    internal sealed class SwissHistoryData
    {
        internal double GetLastNotZeroVariable(string _Name, int _WorkPiece)
        {
            throw new NotSupportedException("The target of HistoryData.GetLastNotZeroVariable is not determined.");
        }

        internal int GetLastNotZeroSpindleRotationSpeed(int _WorkPiece)
        {
            throw new NotSupportedException("The target of HistoryData.GetLastNotZeroSpindleRotationSpeed is not determined.");
        }
    }

    internal sealed class SwissFeedAxis
    {
        internal SwissAxisView GetAxis(EnumAxisDirection _Direction)
        {
            throw new NotSupportedException("The target of GetFeedAxis(...).GetAxis is not determined.");
        }
    }

    internal sealed class SwissAxisView
    {
        internal KeyValuePair<string, int> Identifier { get; set; }
    }

    internal sealed class SwissMachineParams
    {
        internal int UnitSystem
        {
            get { throw new NotSupportedException("The target of MachineParams.UnitSystem is not determined."); }
        }
    }

    internal sealed class SwissOptionsDefinitions
    {
        internal int MachineType
        {
            get { throw new NotSupportedException("The target of OptionsDefinitions.MachineType is not determined."); }
        }
    }

    internal sealed class SwissPausePeriod
    {
        internal double ComputedValue
        {
            get { throw new NotSupportedException("The target of PauseFunctionIsoC.Period.ComputedValue is not determined."); }
            set { throw new NotSupportedException("The target of PauseFunctionIsoC.Period.ComputedValue is not determined."); }
        }
    }

    internal sealed class SwissPauseParameterNames
    {
        internal string PauseTimeInSeconds
        {
            get { throw new NotSupportedException("The target of PauseFunctionIsoC.ParameterNames.PauseTimeInSeconds is not determined."); }
        }
    }

    internal static class SwissSt26CycleNames
    {
        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>Stores the variable, not as one of the local variables 1 to 33 (<see cref="InterpretationDataGeneral.SetParameter"/>).</summary>
            internal void SetVariable(VariableValue _Value)
            {
                _Data.SetParameter(_Value);
            }

            /// <summary>Value of the variable of that name, or the default (<see cref="InterpretationDataGeneral.GetVariableValue(string, double)"/>).</summary>
            internal double GetVariable(string _Name, double _Default)
            {
                return _Data.GetVariableValue(_Name, _Default);
            }

            internal object GetCurrentBlockInfo()
            {
                throw new NotSupportedException("The target of GetCurrentBlockInfo is not determined.");
            }

            internal int CurrentStationNumber
            {
                get { throw new NotSupportedException("The target of CurrentStationNumber is not determined."); }
            }

            internal SwissInterpreterRun InterpreterRun
            {
                get { return new SwissInterpreterRun(_Data); }
            }

            internal SwissBuffer Buffer
            {
                get { return new SwissBuffer(_Data); }
            }

            internal object ActualTool
            {
                get { throw new NotSupportedException("The target of ActualTool is not determined."); }
            }

            internal double GetExtendedOptionValue(string _Option, double _Default)
            {
                throw new NotSupportedException("The target of GetExtendedOptionValue is not determined.");
            }

            internal object GetCNContextCopy()
            {
                throw new NotSupportedException("The target of GetCNContextCopy is not determined.");
            }

            /// <summary>Interpretation data of each channel (<see cref="InterpretationDataGeneral.InterpretionDataChannels"/>).</summary>
            internal Dictionary<int, InterpretationDataChannel> InterpretationParams
            {
                get { return _Data.InterpretionDataChannels; }
            }

            /// <summary>Channel being interpreted (<see cref="InterpretationDataGeneral.ActiveChannel"/>).</summary>
            internal int UsedChannelId
            {
                get { return _Data.ActiveChannel; }
            }

            internal SwissMachineParams MachineParams
            {
                get { return new SwissMachineParams(); }
            }

            internal IDictionary<int, InterpretationDataChannel> AxisChannelAssignment
            {
                get { throw new NotSupportedException("The target of AxisChannelAssignment is not determined."); }
            }

            internal int AxisChannelType
            {
                get { throw new NotSupportedException("The target of AxisChannelType is not determined."); }
            }

            internal object FunctionLibrary
            {
                get { throw new NotSupportedException("The target of FunctionLibrary is not determined."); }
            }

            internal SwissOptionsDefinitions OptionsDefinitions
            {
                get { return new SwissOptionsDefinitions(); }
            }

            internal double RetrieveDefaultValue(string _Name, double _Default)
            {
                throw new NotSupportedException("The target of RetrieveDefaultValue is not determined.");
            }
        }

        extension(MachineDefinition _Machine)
        {
            internal SwissFeedAxis GetFeedAxis(int _Station)
            {
                throw new NotSupportedException("The target of MachineDefinition.GetFeedAxis is not determined.");
            }

            internal EnumTypePrecisionMachine TypePrecisionMachine
            {
                get { throw new NotSupportedException("The target of MachineDefinition.TypePrecisionMachine is not determined."); }
            }
        }

        extension(Channel _Channel)
        {
            internal string ActualSpindle
            {
                get { throw new NotSupportedException("The target of Channel.ActualSpindle is not determined."); }
            }
        }

        extension(InterpretationDataChannel _Channel)
        {
            internal SwissChannelVariables VariableValues
            {
                get { return new SwissChannelVariables(); }
            }

            internal SwissHistoryData HistoryData
            {
                get { return new SwissHistoryData(); }
            }

            internal double GetMachineCoordinateNumber(EnumAxisType _Type, SwissBuffer _Buffer)
            {
                throw new NotSupportedException("The target of InterpretationDataChannel.GetMachineCoordinateNumber is not determined.");
            }

            internal double GetVariableData(string _Name, int _WorkPiece)
            {
                throw new NotSupportedException("The target of InterpretationDataChannel.GetVariableData is not determined.");
            }

            internal object ActualAdditionalFunction
            {
                get { throw new NotSupportedException("The target of InterpretationDataChannel.ActualAdditionalFunction is not determined."); }
            }
        }

        extension(InterpreterResult _Result)
        {
            internal void AddInformationData(SimpleFunction _Function)
            {
                throw new NotSupportedException("The target of InterpreterResult.AddInformationData is not determined.");
            }

            internal object StartActualTool
            {
                get { throw new NotSupportedException("The target of InterpreterResult.StartActualTool is not determined."); }
                set { throw new NotSupportedException("The target of InterpreterResult.StartActualTool is not determined."); }
            }

            internal object EndActualTool
            {
                get { throw new NotSupportedException("The target of InterpreterResult.EndActualTool is not determined."); }
                set { throw new NotSupportedException("The target of InterpreterResult.EndActualTool is not determined."); }
            }

            internal void AddParent(SimpleFunction _Function)
            {
                throw new NotSupportedException("The target of InterpreterResult.AddParent is not determined.");
            }

            internal void AddChild(object _Context)
            {
                throw new NotSupportedException("The target of InterpreterResult.AddChild is not determined.");
            }

            internal void SetEndContext(object _Context)
            {
                throw new NotSupportedException("The target of InterpreterResult.SetEndContext is not determined.");
            }

            /// <summary>Function the result is of (<see cref="InterpreterResult.Function"/>).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction InterpretableFunction
            {
                get { return _Result.Function; }
                set { _Result.Function = value; }
            }

            internal void AddCycleDescription(object _Library)
            {
                throw new NotSupportedException("The target of InterpreterResult.AddCycleDescription is not determined.");
            }

            internal void AddCycleEndDescription(object _Library)
            {
                throw new NotSupportedException("The target of InterpreterResult.AddCycleEndDescription is not determined.");
            }
        }

        extension(InterpreterException _Exception)
        {
            internal void SetFunctionOrigin(object _Origin)
            {
                throw new NotSupportedException("The target of InterpreterException.SetFunctionOrigin is not determined.");
            }
        }

        extension(GeometryValues _Geometry)
        {
            internal double InitialValue
            {
                get { throw new NotSupportedException("The target of GeometryValues.InitialValue is not determined."); }
            }
        }

        extension(ConstantSurfaceSpeedParameter _Parameter)
        {
            internal bool IsValid
            {
                get { throw new NotSupportedException("The target of ConstantSurfaceSpeedParameter.IsValid is not determined."); }
            }

            internal bool IsPartFeeding
            {
                get { throw new NotSupportedException("The target of ConstantSurfaceSpeedParameter.IsPartFeeding is not determined."); }
                set { throw new NotSupportedException("The target of ConstantSurfaceSpeedParameter.IsPartFeeding is not determined."); }
            }

            internal bool DoContants
            {
                get { throw new NotSupportedException("The target of ConstantSurfaceSpeedParameter.DoContants is not determined."); }
                set { throw new NotSupportedException("The target of ConstantSurfaceSpeedParameter.DoContants is not determined."); }
            }
        }

        extension(SimpleFunction _Function)
        {
            internal void NextAxisEndPosition(Tuple<double, EnumAxisInterpolationType, AxisDefinition> _Position)
            {
                throw new NotSupportedException("The target of NextAxisEndPosition is not determined.");
            }

            internal void NextExplicitValue(ExplicitValue _Value)
            {
                throw new NotSupportedException("The target of NextExplicitValue is not determined.");
            }

            internal IDictionary<string, ExplicitValue> ExplicitValues
            {
                get { throw new NotSupportedException("The target of ExplicitValues is not determined."); }
            }

            internal void AddParent(SimpleFunction _Parent)
            {
                throw new NotSupportedException("The target of AddParent is not determined.");
            }

            /// <summary>Fills the function's parameters from its code element (<see cref="SimpleFunction.Initialize(CodeElement)"/>).</summary>
            internal void FillAttributes(Type _FunctionType, CodeElement _CodeElement)
            {
                _Function.Initialize(_CodeElement);
            }

            /// <summary>Fills the function's parameters from its code element (<see cref="SimpleFunction.Initialize(CodeElement)"/>).</summary>
            internal void CopyFrom(CodeElement _CodeElement)
            {
                _Function.Initialize(_CodeElement);
            }

            /// <summary>Fills the function's parameters from its code element (<see cref="SimpleFunction.Initialize(CodeElement)"/>).</summary>
            internal void CopyFromWithoutIds(CodeElement _CodeElement)
            {
                _Function.Initialize(_CodeElement);
            }

            /// <summary>Fills the function's parameters from its code element (<see cref="SimpleFunction.Initialize(CodeElement)"/>).</summary>
            internal void AssignCodeElement(CodeElement _CodeElement)
            {
                _Function.Initialize(_CodeElement);
            }

            internal void AddReferencedCodeElement(CodeElement _CodeElement)
            {
                throw new NotSupportedException("The target of AddReferencedCodeElement is not determined.");
            }
        }

        extension(NormalLinearMove _Move)
        {
            internal void AddParameter(Data.Messages.Messages _Name, double _Value)
            {
                throw new NotSupportedException("The target of NormalLinearMove.AddParameter is not determined.");
            }

            internal FunctionParameter<double> Z
            {
                get { throw new NotSupportedException("The target of NormalLinearMove.Z is not determined."); }
                set { throw new NotSupportedException("The target of NormalLinearMove.Z is not determined."); }
            }
        }

        extension(RapidMoveFunction _Move)
        {
            internal void AddParameter(Data.Messages.Messages _Name, double _Value)
            {
                throw new NotSupportedException("The target of RapidMoveFunction.AddParameter is not determined.");
            }
        }

        extension(PauseFunctionIsoC _Pause)
        {
            internal SwissPausePeriod Period
            {
                get { return new SwissPausePeriod(); }
            }

            /// <summary>Duration of the pause (<see cref="PauseFunctionIsoC.Duration"/>).</summary>
            internal FunctionParameter<double> PauseTime
            {
                get { return _Pause.Duration; }
                set { _Pause.Duration = value; }
            }

            internal static SwissPauseParameterNames ParameterNames
            {
                get { return new SwissPauseParameterNames(); }
            }
        }

        extension(SwissToolSetFunction _Tool)
        {
            internal FunctionParameter<int> Selection
            {
                get { throw new NotSupportedException("The target of ToolSetFunction.Selection is not determined."); }
                set { throw new NotSupportedException("The target of ToolSetFunction.Selection is not determined."); }
            }

            internal FunctionParameter<int> LengthCorrector
            {
                get { throw new NotSupportedException("The target of ToolSetFunction.LengthCorrector is not determined."); }
                set { throw new NotSupportedException("The target of ToolSetFunction.LengthCorrector is not determined."); }
            }

            internal FunctionParameter<int> OffsetNumber
            {
                get { throw new NotSupportedException("The target of ToolSetFunction.OffsetNumber is not determined."); }
            }
        }

        extension(SetSpindleRotationSpeed _Function)
        {
            internal FunctionParameter<double> VelocitySpindle
            {
                get { throw new NotSupportedException("The target of SetSpindleRotationSpeed.VelocitySpindle is not determined."); }
                set { throw new NotSupportedException("The target of SetSpindleRotationSpeed.VelocitySpindle is not determined."); }
            }
        }

        extension(ConstantSurfaceSpeedFunctionON _Function)
        {
            /// <summary>Direction of the spindle under G96 (<see cref="ConstantSurfaceSpeedFunctionON.CircularDirection"/>).</summary>
            internal EnumCircularDirectionG96 e_DirectionG96
            {
                get { return _Function.CircularDirection; }
                set { _Function.CircularDirection = value; }
            }

            /// <summary>The S word under G96, the surface speed (<see cref="ConstantSurfaceSpeedFunctionON.SurfaceSpeed"/>).</summary>
            internal FunctionParameter<double> S
            {
                get { return _Function.SurfaceSpeed; }
                set { _Function.SurfaceSpeed = value; }
            }
        }

        extension(EnumCircularDirectionG96)
        {
            /// <summary>Clockwise, the direction of M3.</summary>
            internal static EnumCircularDirectionG96 M3
            {
                get { return EnumCircularDirectionG96.Clockwise; }
            }

            /// <summary>Counter-clockwise, the direction of M4.</summary>
            internal static EnumCircularDirectionG96 M4
            {
                get { return EnumCircularDirectionG96.CounterClockwise; }
            }

            internal static EnumCircularDirectionG96 G96
            {
                get { throw new NotSupportedException("The target of EnumCircularDirectionG96.G96 is not determined."); }
            }

            internal static EnumCircularDirectionG96 G97
            {
                get { throw new NotSupportedException("The target of EnumCircularDirectionG96.G97 is not determined."); }
            }
        }

        extension(FunctionParameter<double> _Parameter)
        {
            /// <summary>True when the parameter was given a value (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool IsValueDefined
            {
                get { return _Parameter.HasValue; }
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle.Data.Messages
{
    /// <summary>Messages the position cutting reads (PositionCutting.cs).</summary>
    internal enum Messages
    {
        ISOAnalyzerDialogFeedRateCaptionName,
        ISOAnalyzerLinearMovePositionFeedRateName,
        ISOAnalyzerLinearMovePositionZName,
        ISOAnalyzerPositionCyclePositionPassesName,
        ISOAnalyzerPositionCyclePositionRetractName,
        ISOAnalyzerPositionCyclePositionZDistanceVariableName
    }

    internal static class MessagesManager
    {
        internal static string GetMessage(Messages _Message)
        {
            throw new NotSupportedException("The text of message " + _Message + " is not determined.");
        }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data.Mathematic
{
    /// <summary>Letters of the words the Swiss ST26 part feeding gives its sub-functions (PartFeeding.cs).</summary>
    internal static class Variable
    {
        internal const string Char_F = "F";
        internal const string Char_M = "M";
        internal const string Char_P = "P";
        internal const string Char_S = "S";
        internal const string Char_X = "X";
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data.Resources
{
    /// <summary>Texts the temperature compensation sensing reads (SwissSt26Cycle/TemperatureCompensationSensing.cs); they are not in the resources.</summary>
    internal static class ISOAnalyzer
    {
        internal static string ISOAnalyzerMoveFunctionFeedName
        {
            get { throw new NotSupportedException("The value of ISOAnalyzer.ISOAnalyzerMoveFunctionFeedName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26SensingCompensationValueName
        {
            get { throw new NotSupportedException("The value of ISOAnalyzer.ISOAnalyzerSwissST26SensingCompensationValueName is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26SensingMeasureValueGang1Name
        {
            get { throw new NotSupportedException("The value of ISOAnalyzer.ISOAnalyzerSwissST26SensingMeasureValueGang1Name is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26SensingMeasureValueGang2Name
        {
            get { throw new NotSupportedException("The value of ISOAnalyzer.ISOAnalyzerSwissST26SensingMeasureValueGang2Name is not determined."); }
        }

        internal static string ISOAnalyzerSwissST26SensingTemporisationName
        {
            get { throw new NotSupportedException("The value of ISOAnalyzer.ISOAnalyzerSwissST26SensingTemporisationName is not determined."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources
{
    /// <summary>Texts the temperature compensation sensing reads (SwissSt26Cycle/TemperatureCompensationSensing.cs); they are not in the resources.</summary>
    internal static class ISOAnalyzer
    {
        internal static string ParameterIsToHigh
        {
            get { throw new NotSupportedException("The value of ISOAnalyzer.ParameterIsToHigh is not determined."); }
        }
    }
}
