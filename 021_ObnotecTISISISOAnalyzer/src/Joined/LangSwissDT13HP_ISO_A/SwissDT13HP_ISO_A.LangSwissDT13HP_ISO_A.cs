// Members SwissDT13HP_ISO_A's decoders (SyntaxAnalyzer/Language/SwissDT13HP_ISO_A) call that stand nowhere under these names.
// Throwing members (target not determined): SyntaxAnalyserCodeElement.DefaultValue, SyntaxAnalyserCodeElement.CheckValidValue,
// the dictionary's ProgramContext(), FeaturesManagementBase.BooleanFeature.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>The element's default (SwissDT13HP_ISO_A.ProbeAndHFSpindleManagement.cs keeps it beside each probe / HF spindle value); what it holds is not shown.</summary>
        public object DefaultValue
        {
            get { throw new NotSupportedException("SyntaxAnalyserCodeElement.DefaultValue: target not determined"); }
        }

        /// <summary>Checks the element's value, flagging it with the given message when not valid (SwissDT13HP_ISO_A.DecodeG926Function.cs); the rule is not shown.</summary>
        public void CheckValidValue(string _Message)
        {
            throw new NotSupportedException("SyntaxAnalyserCodeElement.CheckValidValue: target not determined");
        }
    }

    public static class SyntaxCodeElements
    {
        extension(IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements)
        {
            /// <summary>The program context of a block's elements (SwissDT13HP_ISO_A.DecodeG926Function.cs); nothing shows where the elements hold it.</summary>
            public ProgramContext ProgramContext()
            {
                throw new NotSupportedException("SyntaxCodeElements.ProgramContext: target not determined");
            }
        }
    }
}


namespace Obnotec.TISIS.ISOAnalyzer.Data.Features
{
    public abstract partial class FeaturesManagementBase
    {
        /// <summary>A switch of the feature set read by its number (SwissDT13HP_ISO_A.MAuxFunctionsAndToolParameters.cs); the numbering is not shown.</summary>
        public bool BooleanFeature(int _Feature)
        {
            throw new NotSupportedException("FeaturesManagementBase.BooleanFeature: target not determined");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOFanucTypeA
    {
        /// <summary>The numeric value of an element: its code element (<see cref="SyntaxAnalyserCodeElement.GetNumericValue"/>).</summary>
        protected CodeElement GetSyntaxAnalyserCodeElementNumeric(SyntaxAnalyserCodeElement _Element)
        {
            return _Element.GetNumericValue();
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class BAxisWorkingPlaneFunction
    {
        /// <summary>The program context the function was decoded in (SwissDT13HP_ISO_A.DecodeG926Function.cs).</summary>
        public ProgramContext ProgramContext { get; set; }
    }

    public partial class InitialCutting
    {
        /// <summary>The function's code number, which the decoder sets (SwissDT13HP_ISO_A.CuttingAndPartFeeding.cs).</summary>
        public new int FunctionCode { get; set; }
    }

    public partial class PartFeeding
    {
        /// <summary>The function's code number, which the decoder sets (SwissDT13HP_ISO_A.CuttingAndPartFeeding.cs).</summary>
        public new int FunctionCode { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    public partial class PositionCutting
    {
        /// <summary>The function's code number, which the decoder sets (SwissDT13HP_ISO_A.CuttingAndPartFeeding.cs).</summary>
        public new int FunctionCode { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G947_PP_ManagementProbes
    {
        public object LeftRightPalping_DefaultValue { get; set; }
        public object FrontRearPalping_DefaultValue { get; set; }
        public object ICGLinePalping_DefaultValue { get; set; }
        public object Degrees_DefaultValue { get; set; }
    }

    public partial class G948_PP_ManagementHFSpindles
    {
        public object FreeRotation_DefaultValue { get; set; }
        public object Angle_DefaultValue { get; set; }
        public object O9092_G0_DefaultValue { get; set; }
        public object CSref_X_DefaultValue { get; set; }
        public object CSref_Z_DefaultValue { get; set; }
        public object CSref_CPolar_DefaultValue { get; set; }
    }
}

namespace Singletons
{
    // The length parameter of the part's variable initialisation (read by InstanceHolder1097.Get, set under the same key).
    internal static partial class SingletonHolder009
    {
        internal static void Set(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _Function, FunctionParameter<double> _Parameter) { _Function.PartLength = _Parameter; }
    }

    // The Radius parameter of InclinedThreadMilling, tested before its default is set (SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs; same order
    // and type as its declared parameters, as its neighbours DepthPresence.Get etc.).
    internal static partial class Holder34
    {
        internal static FunctionParameter Get(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _Function) { return _Function.Radius; }
    }

    // ProgramInitialisationCuttingC1's ident, as SelfHolder0232.Declare (ProgramInitialisationCuttingC1.cs).
    internal static partial class SelfHolder0232
    {
        internal static void Set(SimpleFunction _Function, int _Ident) { Declare(_Function, _Ident); }
    }
}
