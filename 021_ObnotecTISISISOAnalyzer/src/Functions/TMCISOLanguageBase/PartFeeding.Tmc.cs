using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Names PartFeeding.cs reads that it does not declare: its resource names, register numbers and
    /// defaults (packed with the analyzer, not part of the source), the feeding types, and its
    /// initialisation from a code element.
    /// </summary>
    public partial class PartFeeding
    {
        private static NotSupportedException Hidden(string _Name)
        {
            return new NotSupportedException("Packed value " + _Name + " is not available.");
        }

        /// <summary>Message shown when G912 must be processed in soft mode.</summary>
        public string SoftProcessing { get; set; }

        /// <summary>Factor the feeding lengths are multiplied by before they are programmed.</summary>
        private static double UnitFactor
        {
            get { throw Hidden("UnitFactor"); }
        }

        /// <summary>Binds the new instance to the code element it was parsed from.</summary>
        public void CopyFrom(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Feeding types stored in the G912 feeding-type register.</summary>
        internal enum EnumTypeOfFeedingG912
        {
            Length,
            Time
        }

        /// <summary>Values of the G912 rest-mode register.</summary>
        internal enum EnumTypeOfFeedRegisterValue
        {
            Disable
        }

        /// <summary>Axis roles the feeding looks for among the main channel's axes (not in the machine data's enumeration).</summary>
        internal static class EnumAxisType
        {
            internal static Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType MainSpindleZ { get { throw Hidden("EnumAxisType.MainSpindleZ"); } }
            internal static Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType CounterSpindleZ { get { throw Hidden("EnumAxisType.CounterSpindleZ"); } }
            internal static Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType BarFeeder { get { throw Hidden("EnumAxisType.BarFeeder"); } }
        }

        /// <summary>Resource strings of G912 (parameter names and register keys).</summary>
        internal static class Resources
        {
            internal static string G912_A_P_PartFeedingFeed { get { throw Hidden("G912_A_P_PartFeedingFeed"); } }
            internal static string G912_B_P_PartFeedingSpindleSpeed { get { throw Hidden("G912_B_P_PartFeedingSpindleSpeed"); } }
            internal static string G912_C_P_EndSpindleSpeed { get { throw Hidden("G912_C_P_EndSpindleSpeed"); } }
            internal static string G912_Z_P_LenghtLoaded { get { throw Hidden("G912_Z_P_LenghtLoaded"); } }
            internal static string G912_P_RegisterTypeOfFeeding { get { throw Hidden("G912_P_RegisterTypeOfFeeding"); } }
            internal static string G912_P_RegisterTypeofRestMode { get { throw Hidden("G912_P_RegisterTypeofRestMode"); } }
            internal static string G912_PartFeedingSpindleSpeedMissing { get { throw Hidden("G912_PartFeedingSpindleSpeedMissing"); } }
            internal static string G912_SimulationPositionMismatch { get { throw Hidden("G912_SimulationPositionMismatch"); } }
            internal static string G912_P_F { get { throw Hidden("G912_P_F"); } }
            internal static string G912_P_FeedAxis { get { throw Hidden("G912_P_FeedAxis"); } }
            internal static string G912_P_Z { get { throw Hidden("G912_P_Z"); } }
            internal static string G912_P_S { get { throw Hidden("G912_P_S"); } }
            internal static string G912_P_P { get { throw Hidden("G912_P_P"); } }
            internal static string G912_P_RegisterEndSpindleSpeed { get { throw Hidden("G912_P_RegisterEndSpindleSpeed"); } }
            internal static string G912_P_RegisterPauseBeforeClose { get { throw Hidden("G912_P_RegisterPauseBeforeClose"); } }
            internal static string G912_P_RegisterPauseAfterClose { get { throw Hidden("G912_P_RegisterPauseAfterClose"); } }
            internal static string G912_P_RegisterPauseAfterOpen { get { throw Hidden("G912_P_RegisterPauseAfterOpen"); } }
            internal static string G912_P_RegisterFeedPosition { get { throw Hidden("G912_P_RegisterFeedPosition"); } }
            internal static string G912_P_RegisterFeedOffset { get { throw Hidden("G912_P_RegisterFeedOffset"); } }
            internal static string G912_P_ToolHead { get { throw Hidden("G912_P_ToolHead"); } }
            internal static string G912_P_ToolNumber { get { throw Hidden("G912_P_ToolNumber"); } }
        }

        /// <summary>Resource strings of the function library.</summary>
        internal static class LibraryResources
        {
            internal static string G912MustBeProcessedInSoftMode { get { throw Hidden("G912MustBeProcessedInSoftMode"); } }
        }

        /// <summary>Collet codes G912 gives the collet functions it runs.</summary>
        internal static class DefaultParameter
        {
            internal static int CloseColletHessentialParameter { get { throw Hidden("DefaultParameter.CloseColletHessentialParameter"); } }
            internal static int CloseColletFlagsParameter { get { throw Hidden("DefaultParameter.CloseColletFlagsParameter"); } }
            internal static int CloseColletOptionalParameter { get { throw Hidden("DefaultParameter.CloseColletOptionalParameter"); } }
            internal static int OpenColletHessentialParameter { get { throw Hidden("DefaultParameter.OpenColletHessentialParameter"); } }
            internal static int OpenColletFlagsParameter { get { throw Hidden("DefaultParameter.OpenColletFlagsParameter"); } }
            internal static int OpenColletOptionalParameter { get { throw Hidden("DefaultParameter.OpenColletOptionalParameter"); } }
        }

        /// <summary>Register (variable) numbers G912 reads and writes, and the defaults it reads them with.</summary>
        internal static class DefaultRegister
        {
            internal static int SimulationModeRegister { get { throw Hidden("DefaultRegister.SimulationModeRegister"); } }
            internal static double DefaultSimulationMode { get { throw Hidden("DefaultRegister.DefaultSimulationMode"); } }
            internal static int SimulationModeOffset { get { throw Hidden("DefaultRegister.SimulationModeOffset"); } }
            internal static int SimulationRegisterGroup { get { throw Hidden("DefaultRegister.SimulationRegisterGroup"); } }
            internal static int SimulationModeResultRegister { get { throw Hidden("DefaultRegister.SimulationModeResultRegister"); } }
            internal static int FeedPositionRegister { get { throw Hidden("DefaultRegister.FeedPositionRegister"); } }
            internal static double DefaultFeedPosition { get { throw Hidden("DefaultRegister.DefaultFeedPosition"); } }
            internal static int FeedPositionResultRegister { get { throw Hidden("DefaultRegister.FeedPositionResultRegister"); } }
            internal static int PositionDecimals { get { throw Hidden("DefaultRegister.PositionDecimals"); } }
            internal static int ExpectedFeedPositionRegister { get { throw Hidden("DefaultRegister.ExpectedFeedPositionRegister"); } }
            internal static double PositionTolerance { get { throw Hidden("DefaultRegister.PositionTolerance"); } }
            internal static int ActualFeedPositionRegister { get { throw Hidden("DefaultRegister.ActualFeedPositionRegister"); } }
            internal static int FeedToPositionSimulationMode { get { throw Hidden("DefaultRegister.FeedToPositionSimulationMode"); } }
            internal static double SimulationResetValue { get { throw Hidden("DefaultRegister.SimulationResetValue"); } }
            internal static int AxisUpdateSimulationMode { get { throw Hidden("DefaultRegister.AxisUpdateSimulationMode"); } }
            internal static int MainChannelNumber { get { throw Hidden("DefaultRegister.MainChannelNumber"); } }
            internal static int ToolOffsetNumberRegister { get { throw Hidden("DefaultRegister.ToolOffsetNumberRegister"); } }
            internal static double DefaultToolOffsetNumber { get { throw Hidden("DefaultRegister.DefaultToolOffsetNumber"); } }
            internal static int ToolOffsetBaseRegister { get { throw Hidden("DefaultRegister.ToolOffsetBaseRegister"); } }
            internal static int FirstToolOffsetNumber { get { throw Hidden("DefaultRegister.FirstToolOffsetNumber"); } }
            internal static int ToolOffsetRegisterStep { get { throw Hidden("DefaultRegister.ToolOffsetRegisterStep"); } }
            internal static double DefaultToolOffset { get { throw Hidden("DefaultRegister.DefaultToolOffset"); } }
            internal static int SimulationPositionOffsetRegister { get { throw Hidden("DefaultRegister.SimulationPositionOffsetRegister"); } }
            internal static double DefaultPositionOffset { get { throw Hidden("DefaultRegister.DefaultPositionOffset"); } }
            internal static int SimulationPositionVariable { get { throw Hidden("DefaultRegister.SimulationPositionVariable"); } }
            internal static int PositionVariableType { get { throw Hidden("DefaultRegister.PositionVariableType"); } }
            internal static int RestPositionRegister1 { get { throw Hidden("DefaultRegister.RestPositionRegister1"); } }
            internal static int RestPositionRegister2 { get { throw Hidden("DefaultRegister.RestPositionRegister2"); } }
            internal static int RestPositionRegister3 { get { throw Hidden("DefaultRegister.RestPositionRegister3"); } }
            internal static int RestPositionRegister4 { get { throw Hidden("DefaultRegister.RestPositionRegister4"); } }
            internal static int RestPositionRegister5 { get { throw Hidden("DefaultRegister.RestPositionRegister5"); } }
            internal static double DefaultRestPosition { get { throw Hidden("DefaultRegister.DefaultRestPosition"); } }
            internal static int RestPositionVariable { get { throw Hidden("DefaultRegister.RestPositionVariable"); } }
            internal static int NoRestPositionVariable { get { throw Hidden("DefaultRegister.NoRestPositionVariable"); } }
            internal static double DefaultEndSpindleSpeed { get { throw Hidden("DefaultRegister.DefaultEndSpindleSpeed"); } }
            internal static int CloseColletTimeFactorRegister { get { throw Hidden("DefaultRegister.CloseColletTimeFactorRegister"); } }
            internal static int OpenColletTimeFactorRegister { get { throw Hidden("DefaultRegister.OpenColletTimeFactorRegister"); } }
            internal static double DefaultTimeFactor { get { throw Hidden("DefaultRegister.DefaultTimeFactor"); } }
            internal static double TimeFactorTolerance { get { throw Hidden("DefaultRegister.TimeFactorTolerance"); } }
            internal static double DefaultPause { get { throw Hidden("DefaultRegister.DefaultPause"); } }
            internal static double DefaultFeedOffset { get { throw Hidden("DefaultRegister.DefaultFeedOffset"); } }
            internal static int FeedingToolHeadRegister { get { throw Hidden("DefaultRegister.FeedingToolHeadRegister"); } }
            internal static double DefaultFeedingToolHead { get { throw Hidden("DefaultRegister.DefaultFeedingToolHead"); } }
            internal static int FeedingToolNumberRegister { get { throw Hidden("DefaultRegister.FeedingToolNumberRegister"); } }
            internal static double DefaultFeedingToolNumber { get { throw Hidden("DefaultRegister.DefaultFeedingToolNumber"); } }
            internal static int RestLengthRegister { get { throw Hidden("DefaultRegister.RestLengthRegister"); } }
            internal static double DefaultRestLength { get { throw Hidden("DefaultRegister.DefaultRestLength"); } }
            internal static int FirstRestMode { get { throw Hidden("DefaultRegister.FirstRestMode"); } }
        }
    }
}
