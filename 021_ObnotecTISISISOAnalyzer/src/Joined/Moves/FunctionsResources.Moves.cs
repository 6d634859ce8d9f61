using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources
{
    /// <summary>Stand-in for the analyzer's resource strings read by the mode functions (Functions/Resources/Resources.resx), which are not part of the source: every read throws NotSupportedException.</summary>
    internal static partial class Resources
    {
        private static string MissingModeResource(string _Name)
        {
            throw new NotSupportedException("Resource " + _Name + " is not available.");
        }

        internal static string ISOAnalyzerConstantSurfaceSpeedFunctionONSurfaceSpeedName { get { return MissingModeResource(nameof(ISOAnalyzerConstantSurfaceSpeedFunctionONSurfaceSpeedName)); } }
        internal static string ISOAnalyzerConstantSurfaceSpeedFunctionOFFSpindleCommand { get { return MissingModeResource(nameof(ISOAnalyzerConstantSurfaceSpeedFunctionOFFSpindleCommand)); } }
        internal static string ISOAnalyzerConstantSurfaceSpeedFunctionONSpindleCircularIsNotSupportedExceptionMessage { get { return MissingModeResource(nameof(ISOAnalyzerConstantSurfaceSpeedFunctionONSpindleCircularIsNotSupportedExceptionMessage)); } }
        internal static string Standard_Module_Function_Exception_15 { get { return MissingModeResource(nameof(Standard_Module_Function_Exception_15)); } }
        internal static string Standard_Module_Function_Exception_26 { get { return MissingModeResource(nameof(Standard_Module_Function_Exception_26)); } }
        internal static string Standard_Module_Function_Exception_29 { get { return MissingModeResource(nameof(Standard_Module_Function_Exception_29)); } }
        internal static string Standard_Module_Function_Exception_37 { get { return MissingModeResource(nameof(Standard_Module_Function_Exception_37)); } }
        internal static string ISOAnalyzerMachineWithoutRotatingAxisName { get { return MissingModeResource(nameof(ISOAnalyzerMachineWithoutRotatingAxisName)); } }
        internal static string ISOAnalyzerMachineWithoutSpindelName { get { return MissingModeResource(nameof(ISOAnalyzerMachineWithoutSpindelName)); } }
        internal static string ISOAnalyzerMachineWithoutXAxisName { get { return MissingModeResource(nameof(ISOAnalyzerMachineWithoutXAxisName)); } }

        internal static class Language
        {
            internal static class LanguageResources
            {
                internal static string G096_ISPINDLE_COMBINATION_NOT_VALID { get { return MissingModeResource(nameof(G096_ISPINDLE_COMBINATION_NOT_VALID)); } }
                internal static string G096_SPINDLE_SPEED_LIMIT_EXCEEDED { get { return MissingModeResource(nameof(G096_SPINDLE_SPEED_LIMIT_EXCEEDED)); } }
                internal static string ISOAnalyzerSetSpindleRotationSpeedSpindleNumber { get { return MissingModeResource(nameof(ISOAnalyzerSetSpindleRotationSpeedSpindleNumber)); } }
            }
        }
    }

}
