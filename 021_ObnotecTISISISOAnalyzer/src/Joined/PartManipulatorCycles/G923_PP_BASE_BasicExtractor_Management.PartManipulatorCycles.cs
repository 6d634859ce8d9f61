// Members the G923 basic-extractor post-processor cycle (G923_PP_BASE_BasicExtractor_Management) calls on its base
// under names MacroFunctionBase does not declare; each forwards to the member its name and types point to. The
// axis-set type and the extractor's positioning are not modelled by the analyzer, so they throw.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G923_PP_BASE_BasicExtractor_Management
    {
        /// <summary>Binds a new instance to the code element it was created from (<see cref="Functions.SimpleFunction.InitializeFunction"/>).</summary>
        protected void Assign(CodeElement _FunctionCodeElement) { InitializeFunction(_FunctionCodeElement); }

        /// <summary>True when the letter was programmed in the block (<see cref="Macros.MacroFunctionBase.ParameterHasValue"/>).</summary>
        protected bool ParameterIsPresent(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>Adds the warning of the given text with its values (<see cref="Macros.MacroFunctionBase.SetWarning"/>).</summary>
        protected void AddWarning(string _LocalizationText, List<object> _Values) { SetWarning(_LocalizationText, _Values); }

        /// <summary>Initialises the interpretation of the cycle (<see cref="Macros.MacroFunctionBase.ExecutionInitialization"/>).</summary>
        protected void InitInterpretation() { ExecutionInitialization(); }

        /// <summary>
        /// Reads the real letter (<see cref="Macros.MacroFunctionBase.DoubleArgumentInitialyzer"/>, no inch conversion: the
        /// value read so is a time). The cycle declares the letter optional (IsOptional = true, DefaultText "0") and acts on
        /// it only when it is given, so it is read as optional. The flags name the pneumatic, clamp, pusher and brake
        /// devices the value would concern; no argument of the reader stands for them.
        /// </summary>
        protected void GetMandatoryParameter(out double _Value, string _Letter, bool Pneumatic, bool ClampB, bool Pusher, bool BrakeB)
        {
            _Value = 0;
            DoubleArgumentInitialyzer(ref _Value, _Letter, true, false, false);
        }

        /// <summary>
        /// Reads the state (integer letter, optional) of a single-action system such as the ejector
        /// (<see cref="Macros.MacroFunctionBase.IntArgumentInitialyzer"/>). The cycle and pre-signal flags name no
        /// argument of the reader.
        /// </summary>
        protected void ManageSingleActionSystem(out int _Value, string _Letter, bool CycleState, bool PreSignalState)
        {
            _Value = 0;
            IntArgumentInitialyzer(ref _Value, _Letter, true);
        }

        /// <summary>Writes a dwell of the given time (<see cref="Macros.MacroFunctionBase.Dwell"/>).</summary>
        protected void GenerateDwell(double _Time) { Dwell(_Time); }

        /// <summary>Type of the axis set configured for the cycle; the analyzer's machine data hold no axis-set type.</summary>
        protected int AxisSetAxisType
        {
            get { throw new NotSupportedException("target not determined"); }
        }

        /// <summary>Positions element 8 of the cycle (the ejector) in the given speed mode; the analyzer models no such element.</summary>
        protected void GeneratePositioning8(int _SpeedMode)
        {
            throw new NotSupportedException("target not determined");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer
{
    // Numeric values of the basic extractor (axis types, ejector states, speed modes): hidden constants, so every
    // read throws.
    internal static partial class ISOAnalyzerResources
    {
        internal static int G923_BASE_AxisTypeStandard { get { throw Hidden(nameof(G923_BASE_AxisTypeStandard)); } }
        internal static int G923_BASE_AxisTypeOptioned { get { throw Hidden(nameof(G923_BASE_AxisTypeOptioned)); } }
        internal static int G923_BASE_EjectorAxisType { get { throw Hidden(nameof(G923_BASE_EjectorAxisType)); } }
        internal static int G923_BASE_Ejector_MoveAxisBackward { get { throw Hidden(nameof(G923_BASE_Ejector_MoveAxisBackward)); } }
        internal static int G923_BASE_Ejector_MoveAxisForward { get { throw Hidden(nameof(G923_BASE_Ejector_MoveAxisForward)); } }
        internal static int G923_BASE_TechnologicalAxisSetRelativeRapidSpeedG00 { get { throw Hidden(nameof(G923_BASE_TechnologicalAxisSetRelativeRapidSpeedG00)); } }
        internal static int G923_BASE_TechnologicalAxisSetRelativeRapidSpeedG00G00 { get { throw Hidden(nameof(G923_BASE_TechnologicalAxisSetRelativeRapidSpeedG00G00)); } }

        private static NotSupportedException Hidden(string _Name)
        {
            return new NotSupportedException("Resource " + _Name + " is not available.");
        }
    }
}
