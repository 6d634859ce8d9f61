using System;
using System.Collections.Generic;
using System.Text;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>Names MacroFunctionBase.EmitRapidMove.cs (EmitRapidMove) uses; each joins the member the other parts of the macro base use for it.</summary>
    public abstract partial class MacroFunctionBase
    {
        /// <summary>True while the macro writes post-processor text (<see cref="PostProcessor"/>).</summary>
        private bool GenerateISOCode
        {
            get { return this.PostProcessor; }
        }

        /// <summary>The program the macro writes and runs its moves in.</summary>
        private ISOProgram Program
        {
            get { return new ISOProgram(this); }
        }

        /// <summary>Merges the results of the macro's move into the macro's result (<see cref="GetResults"/>).</summary>
        private void WriteISO(IList<InterpreterResult> _Results)
        {
            this.GetResults(_Results);
        }

        private static partial class Resources
        {
            /// <summary>Keys of the macro's messages.</summary>
            internal enum Message
            {
                TheaxisPositioningisinthesameblock,
            }

            /// <summary>Text of a message; the texts are not part of the source.</summary>
            internal static string GetString(Message _Message)
            {
                throw new NotSupportedException("Resource " + _Message + " is not available.");
            }
        }

        /// <summary>The program of the macro: its ISO text (the start file) and its type (the G code of the macro).</summary>
        internal sealed class ISOProgram
        {
            internal ISOProgram(MacroFunctionBase _Macro)
            {
                this.Macro = _Macro;
            }

            internal MacroFunctionBase Macro { get; private set; }

            /// <summary>File the macro's ISO text is written to.</summary>
            internal object StartFile
            {
                get { return new MacroFile(this.Macro); }
            }

            /// <summary>Type of the program: the code of the macro's G code (<see cref="MacroGCodeView.Code"/>).</summary>
            internal int ProgramType
            {
                get { return new MacroGCodeView(this.Macro).Code; }
            }
        }

        /// <summary>File the macro's ISO text is written to.</summary>
        internal sealed class MacroFile
        {
            private readonly MacroFunctionBase m_Macro;

            internal MacroFile(MacroFunctionBase _Macro)
            {
                this.m_Macro = _Macro;
            }

            /// <summary>ISO text of the macro (<see cref="PostProcessorData"/>).</summary>
            internal StringBuilder ISOBlock
            {
                get { return this.m_Macro.PostProcessorData.ISOCode; }
            }
        }

        /// <summary>Positions of the axes on the macro's moves.</summary>
        private static class ISIOMachineOption
        {
            /// <summary>Writes the value as the move's word of the axis (as <c>AddCharToChar</c> and <c>Parsing.Append</c> do).</summary>
            internal static void AddPosition(MoveFunctionBase _Move, Axis _Axis, double _Value, MacroFunctionBase _Macro)
            {
                _Move.AxisValues[_Axis.Name] = new FunctionParameter<double>(_Axis.Name, _Value);
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    public partial class RapidMoveFunction
    {
        /// <summary>Rapid move a macro builds (MacroFunctionBase.EmitRapidMove.cs); it runs in the macro's state (<see cref="Exec"/>).</summary>
        internal RapidMoveFunction(MacroFunctionBase _Macro) : this()
        {
        }

        /// <summary>Interprets the move in the state of the macro that owns the program (as the macro's ParseFunction does).</summary>
        internal IEnumerable<InterpreterResult> Exec(MacroFunctionBase.ISOProgram _Program)
        {
            return this.Interprete(_Program.Macro.InterpretationDataGeneral);
        }
    }
}
