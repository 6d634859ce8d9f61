// Names the PtoLanguageBase parts (PtoLanguageBase.cs, .ProgramVariablesAndToolParameters.cs, .GAuxFunctionsAndThreadingMove.cs, .SpindleAxisAndG900Functions.cs, .ApplyEccentricalTurning.cs, .CuttingAndBarFunctions.cs) use for members of the token
// model, the function parameters and the cycles that those types do not declare.
// Targets not determined (each throws NotSupportedException): Block.Tool, CycleFilters.IsRigidTappingCode,
// CycleFilters.IsSecondaryCycleCode, CycleFilters.HasRigidTappingCode. Hidden texts: MessagesISO.*, ISOLanguageData.PARAM065.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    internal static class PtoLanguageBaseNames
    {
        extension(CodeElement _Element)
        {
            /// <summary>Program line (block) the element stands on (<see cref="CodeElement.Block"/>).</summary>
            internal Block Line { get { return _Element.Block; } }
        }

        extension(Block _Block)
        {
            /// <summary>Key of the tool word of the block.</summary>
            internal string Tool { get { throw new NotSupportedException("Block.Tool: target not determined"); } }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary>Marks the parameter as programmed (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal void SetIsSet() { _Parameter.HasValue = true; }
        }

        extension(G910_InitialCutting _Cycle)
        {
            /// <summary>Parameter Z of the cycle, as the decoder stored it (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            internal FunctionParameter<double> Z { get { return CycleParameter<double>(_Cycle, "Z"); } }

            /// <summary>Parameter I of the cycle, as the decoder stored it (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            internal FunctionParameter<double> I { get { return CycleParameter<double>(_Cycle, "I"); } }
        }

        extension(G911_PositionForCutting _Cycle)
        {
            /// <summary>Parameter C of the cycle, as the decoder stored it (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            internal FunctionParameter<int> C { get { return CycleParameter<int>(_Cycle, "C"); } }
        }

        extension(G912_PartFeeding _Cycle)
        {
            /// <summary>Parameter C of the cycle, as the decoder stored it (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            internal FunctionParameter<int> C { get { return CycleParameter<int>(_Cycle, "C"); } }

            /// <summary>Parameter X of the cycle, as the decoder stored it (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            internal FunctionParameter<double> X { get { return CycleParameter<double>(_Cycle, "X"); } }
        }

        extension(G901_ManagementAjustableGuideBush _Cycle)
        {
            /// <summary>Stores the input variable of the guide bush cycle under its name (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            internal void SetUilInputVariable(string _Name, FunctionParameter _Parameter)
            {
                Singletons.ParameterSetter.SetParameter(_Cycle, _Name, _Parameter);
            }
        }

        extension(G969_EccentricalTurning _Cycle)
        {
            /// <summary>
            /// Stores a decoded parameter of the cycle under its name (<see cref="MacroFunctionBase.Parameters"/>); whether its
            /// value was written as an expression is given by the caller, the cycle keeps no separate record of it.
            /// </summary>
            internal void SetParameter(string _Name, FunctionParameter _Parameter, bool _IsExpression)
            {
                Singletons.ParameterSetter.SetParameter(_Cycle, _Name, _Parameter);
            }
        }

        /// <summary>Parameter of the cycle stored under that name; null when none is stored.</summary>
        private static FunctionParameter<T> CycleParameter<T>(MacroFunctionBase _Cycle, string _Name)
        {
            FunctionParameter l_Parameter;
            if (_Cycle.Parameters != null && _Cycle.Parameters.TryGetValue(_Name, out l_Parameter))
            {
                return l_Parameter as FunctionParameter<T>;
            }
            return null;
        }
    }

    /// <summary>Filters of the code elements of a line the M code treatment selects with.</summary>
    internal sealed class CycleFilters
    {
        /// <summary>The one instance the treatment uses.</summary>
        internal static readonly CycleFilters DefaultInstance = new CycleFilters();

        /// <summary>Whether the code element of the line is one the M code treatment groups with the M code.</summary>
        internal bool IsRigidTappingCode(CodeElement _Element)
        {
            throw new NotSupportedException("CycleFilters.IsRigidTappingCode: target not determined");
        }

        /// <summary>Whether the code element of the line is the speed word the M code treatment reads.</summary>
        internal bool IsSecondaryCycleCode(CodeElement _Element)
        {
            throw new NotSupportedException("CycleFilters.IsSecondaryCycleCode: target not determined");
        }

        /// <summary>Whether the syntax element is one the M code treatment marks as treated after building the function.</summary>
        internal bool HasRigidTappingCode(SyntaxAnalyserCodeElement _Element)
        {
            throw new NotSupportedException("CycleFilters.HasRigidTappingCode: target not determined");
        }
    }

    /// <summary>Finds the syntax element that wraps a given code element.</summary>
    internal sealed class CodeElementFilter
    {
        /// <summary>The code element looked for.</summary>
        internal CodeElement TargetElement;

        /// <summary>Whether the syntax element wraps <see cref="TargetElement"/>.</summary>
        internal bool IsTargetElement(SyntaxAnalyserCodeElement _Element)
        {
            return _Element.CodeElement == this.TargetElement;
        }
    }

    /// <summary>Finds the entry and the syntax element that wrap a given code element.</summary>
    internal sealed class ElementSearchScope
    {
        /// <summary>The code element looked for.</summary>
        internal CodeElement ExpectedElement;

        /// <summary>Whether one of the entry's syntax elements wraps <see cref="ExpectedElement"/>.</summary>
        internal bool ContainsExpectedElement(KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Entry)
        {
            return _Entry.Value != null && _Entry.Value.Exists(this.IsExpectedElement);
        }

        /// <summary>Whether the syntax element wraps <see cref="ExpectedElement"/>.</summary>
        internal bool IsExpectedElement(SyntaxAnalyserCodeElement _Element)
        {
            return _Element.CodeElement == this.ExpectedElement;
        }
    }

    /// <summary>Words of the PTO spindle-axis and threading decoders (PtoLanguageBase.SpindleAxisAndG900Functions.cs); the texts are not in the source.</summary>
    internal static class MessagesISO
    {
        internal static string ChainThreadType { get { throw Hidden("ChainThreadType"); } }
        internal static string UilInputVariable { get { throw Hidden("UilInputVariable"); } }
        internal static string EndSpindleAxisFunction { get { throw Hidden("EndSpindleAxisFunction"); } }
        internal static string NoDrivingFunctionXG { get { throw Hidden("NoDrivingFunctionXG"); } }
        internal static string DrivingFunctionXG { get { throw Hidden("DrivingFunctionXG"); } }
        internal static string NoDrivingFunctionYG { get { throw Hidden("NoDrivingFunctionYG"); } }
        internal static string DrivingFunctionYG { get { throw Hidden("DrivingFunctionYG"); } }
        internal static string NoDrivingFunctionZG { get { throw Hidden("NoDrivingFunctionZG"); } }
        internal static string DrivingFunctionZG { get { throw Hidden("DrivingFunctionZG"); } }
        internal static string DrivingFunctionCG { get { throw Hidden("DrivingFunctionCG"); } }
        internal static string FeedBackLeftSpindle { get { throw Hidden("FeedBackLeftSpindle"); } }
        internal static string FeedBackRightSpindle { get { throw Hidden("FeedBackRightSpindle"); } }
        internal static string PlateTurningSpindle { get { throw Hidden("PlateTurningSpindle"); } }
        internal static string ToolSpindle { get { throw Hidden("ToolSpindle"); } }
        internal static string Chasis1 { get { throw Hidden("Chasis1"); } }
        internal static string Chasis2 { get { throw Hidden("Chasis2"); } }
        internal static string AxisW1 { get { throw Hidden("AxisW1"); } }
        internal static string AxisW2 { get { throw Hidden("AxisW2"); } }

        private static NotSupportedException Hidden(string _Name)
        {
            return new NotSupportedException("Text MessagesISO." + _Name + " is not available.");
        }
    }

    /// <summary>Values of the PTO threading decoder (PtoLanguageBase.GAuxFunctionsAndThreadingMove.cs); the texts are not in the source.</summary>
    internal static class ISOLanguageData
    {
        internal static string PARAM065 { get { throw new NotSupportedException("Text ISOLanguageData.PARAM065 is not available."); } }
    }
}

namespace Singletons
{
    /// <summary>Creates the syntax errors the PTO M code treatment reports.</summary>
    internal static partial class SyntaxExceptionFactory
    {
        internal static Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions.SyntaxException CreateSyntaxException(string _Message, object[] _Values)
        {
            return new Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions.SyntaxException(_Message, _Values);
        }
    }
}
