/*
 * Turns the parsed syntax elements of one block into settings on two kinds of function object:
 * tool compensation and the G52 additive shift. Each decoder casts the generic function to its
 * concrete type and walks the dictionary of elements keyed by code or address letter. It converts
 * the first element of each matching entry with GetFunctionParameter<double> and stores its
 * position information. The G52 decoder then gives every shift value left unset a parsed zero.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using System.Collections.Generic;
    using System.Linq;

    public abstract partial class ISOLanguageBase : ILanguage
    {
        public void DecodeToolCompensationFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the caller passes any other function type,
            // so the caller must match the decoder to the function.
            ToolCompensationFunctionBase Function = (ToolCompensationFunctionBase)_Function;
            // Keys other than G40, G41 and G42 are ignored. Each branch overwrites the G code and
            // position, so when several of these keys are present, the one enumerated last wins.
            foreach (var SyntaxCodeElement in _SyntaxCodeElements)
            {
                // Tool offset
                if (SyntaxCodeElement.Key == @"G40")
                {
                    // Only the first element of the list is read, and First() throws if the list
                    // is empty. The code element is parsed as a double and then turned back into
                    // text.
                    Function.SetGCode(this.GetFunctionParameter<double>(SyntaxCodeElement.Value.First().CodeElement).ToString());
                    Function.SetPositionInformation(SyntaxCodeElement.Value.First().PositionInformation);
                }
                else if (SyntaxCodeElement.Key == @"G41")
                {
                    Function.SetGCode(this.GetFunctionParameter<double>(SyntaxCodeElement.Value.First().CodeElement).ToString());
                    Function.SetPositionInformation(SyntaxCodeElement.Value.First().PositionInformation);
                }
                else if (SyntaxCodeElement.Key == @"G42")
                {
                    Function.SetGCode(this.GetFunctionParameter<double>(SyntaxCodeElement.Value.First().CodeElement).ToString());
                    Function.SetPositionInformation(SyntaxCodeElement.Value.First().PositionInformation);
                }
            }
        }

        public void DecodeG52Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Same precondition as the tool compensation cast: the function must be an
            // AddingShiftingG52.
            AddingShiftingG52 Function = (AddingShiftingG52)_Function;
            // P, Z, C and X set PX, PZ, PC and Px respectively. The position information ends up
            // as that of the last matched key.
            foreach (var SyntaxCodeElement in _SyntaxCodeElements)
            {
                // Px
                if (SyntaxCodeElement.Key == @"P")
                {
                    Function.SetPX(this.GetFunctionParameter<double>(SyntaxCodeElement.Value.First().CodeElement));
                    Function.SetPositionInformation(SyntaxCodeElement.Value.First().PositionInformation);
                }
                // Pz
                else if (SyntaxCodeElement.Key == @"Z")
                {
                    Function.SetPZ(this.GetFunctionParameter<double>(SyntaxCodeElement.Value.First().CodeElement));
                    Function.SetPositionInformation(SyntaxCodeElement.Value.First().PositionInformation);
                }
                // Pc
                else if (SyntaxCodeElement.Key == @"C")
                {
                    Function.SetPC(this.GetFunctionParameter<double>(SyntaxCodeElement.Value.First().CodeElement));
                    Function.SetPositionInformation(SyntaxCodeElement.Value.First().PositionInformation);
                }
                // px
                else if (SyntaxCodeElement.Key == @"X")
                {
                    Function.SetPx(this.GetFunctionParameter<double>(SyntaxCodeElement.Value.First().CodeElement));
                    Function.SetPositionInformation(SyntaxCodeElement.Value.First().PositionInformation);
                }
            }
            // A value still null here had no address in the block. For example, "G52 X5" leaves Px
            // at 5 and sets PX, PZ and PC to a parsed 0.
            if (Function.GetPX() == null)
                Function.SetPX(this.GetFunctionParameter<double>(@"0"));
            if (Function.GetPZ() == null)
                Function.SetPZ(this.GetFunctionParameter<double>(@"0"));
            if (Function.GetPC() == null)
                Function.SetPC(this.GetFunctionParameter<double>(@"0"));
            if (Function.GetPx() == null)
                Function.SetPx(this.GetFunctionParameter<double>(@"0"));
        }
    }
}
