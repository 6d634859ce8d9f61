/*
 * Decodes the address words of two cycle calls into typed parameter objects on an already created
 * function. For the G960 call, the first code element of each recognised letter (P, Q, A, D, S, H,
 * I) is parsed as an int or double and flagged as used. Any of these parameters still not set
 * afterwards is replaced by a new parameter that carries only its letter. Both G900 variants call
 * a shared base initialisation with the number 1 or 2, and the second variant also reads P the
 * same way.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;



namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    // the address letters of Data.Constants (Functions.TMCISOLanguageBase has a Constants class too)
    using Constants = Obnotec.TISIS.ISOAnalyzer.Data.Constants;
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Fills the parameters of an InclinedThreadMilling from the block's code elements, which
        /// are grouped by address letter.
        /// </summary>
        protected void DecodeG960Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws if the caller passes any other function type, so this decoder must
            // only be registered for the G960 cycle.
            var _Function1 = (InclinedThreadMilling) _Function;

            // Letters outside the seven handled here are skipped and their elements keep their
            // IsUsed state.
            foreach (var _SyntaxCodeElement in _SyntaxCodeElements)
            {
                if (Constants.StrP == _SyntaxCodeElement.Key)
                {
                    // Only the first element of a letter is read, so with P given twice in one
                    // block the second P is ignored and stays unflagged.
                    _Function1.P1016Parameter1 =
                        GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Token);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (Constants.StrQ == _SyntaxCodeElement.Key)
                {
                    _Function1.P1017Parameter1 =
                        GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Token);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (Constants.StrA == _SyntaxCodeElement.Key)
                {
                    _Function1.P965Parameter1 =
                        GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Token);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (Constants.StrD == _SyntaxCodeElement.Key)
                {
                    _Function1.D6430Parameter1 =
                        GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Token);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (Constants.StrS == _SyntaxCodeElement.Key)
                {
                    _Function1.S3306Parameter1 =
                        GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Token);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (Constants.StrH == _SyntaxCodeElement.Key)
                {
                    _Function1.H9033Parameter1 =
                        GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Token);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (Constants.StrI == _SyntaxCodeElement.Key)
                {
                    _Function1.I9034Parameter1 =
                        GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Token);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
            }

            // After the loop, every unset parameter gets a fresh FunctionParameter named after its
            // letter, so each of the seven properties ends up holding an object tagged with its
            // address even when the block omitted it.
            if (false == _Function1.P1016Parameter1.IsSet())
            {
                _Function1.P1016Parameter1 = new FunctionParameter<int>(Constants.StrP);
            }

            if (false == _Function1.P1017Parameter1.IsSet())
            {
                _Function1.P1017Parameter1 = new FunctionParameter<double>(Constants.StrQ);
            }

            if (false == _Function1.P965Parameter1.IsSet())
            {
                _Function1.P965Parameter1 = new FunctionParameter<double>(Constants.StrA);
            }

            if (false == _Function1.D6430Parameter1.IsSet())
            {
                _Function1.D6430Parameter1 = new FunctionParameter<int>(Constants.StrD);
            }

            if (false == _Function1.S3306Parameter1.IsSet())
            {
                _Function1.S3306Parameter1 = new FunctionParameter<int>(Constants.StrS);
            }

            if (false == _Function1.H9033Parameter1.IsSet())
            {
                _Function1.H9033Parameter1 = new FunctionParameter<double>(Constants.StrH);
            }

            if (false == _Function1.I9034Parameter1.IsSet())
            {
                _Function1.I9034Parameter1 = new FunctionParameter<double>(Constants.StrI);
            }
        }

        /// <summary>
        /// The code elements and program context are not read here; only the base initialisation
        /// with the number 1 runs.
        /// </summary>
        public void DecodeG900C1Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            DecodeG900BaseInitialisation((ProgramInitialisationCuttingC1) _Function, 1);
        }

        public void DecodeG900C2Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws unless the function is a ProgramInitialisationCounterSpindleChannel.
            var _Function1 = (ProgramInitialisationCounterSpindleChannel) _Function;
            // The base initialisation runs first, with the number 2, and P is only read after it
            // returns.
            DecodeG900BaseInitialisation(_Function1, 2);

            foreach (var _SyntaxCodeElement in _SyntaxCodeElements)
            {
                if (Constants.StrP == _SyntaxCodeElement.Key)
                {
                    // As in the G960 decoder, only the first P element is parsed, here as an int.
                    _Function1.P969Parameter1 = GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Token);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
            }

            // If the block carries no P, the parameter is replaced by an empty one named P, the
            // same defaulting the G960 decoder uses.
            if (false == _Function1.P969Parameter1.IsSet())
            {
                _Function1.P969Parameter1 = new FunctionParameter<int>(Constants.StrP);
            }
        }
    }
}
