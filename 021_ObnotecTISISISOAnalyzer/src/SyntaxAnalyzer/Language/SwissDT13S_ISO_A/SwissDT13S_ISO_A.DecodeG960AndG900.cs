/*
 * Decodes the address words of G960 and G900 blocks for this Swiss-type control into the fields of
 * cycle objects that already exist. Each decoder casts the generic function to its concrete cycle
 * type. It then walks the code elements, which are grouped by address letter. For each address it
 * knows, it converts the first element through GetFunctionParameter and flags that element as
 * processed, so later stages can tell which words were used. After the loop, any field that
 * CanBeHandled rejects is filled from GetDefaultParameterValue, so a value written in the block
 * takes precedence over the default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        #region Methods

        /// <summary>
        /// Fills an InclinedThreadMilling cycle from addresses A, P, H, H2, H3, H6 and H7. The cast
        /// throws InvalidCastException if a function of another type is passed in.
        /// </summary>
        protected void DecodeG960Function(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            InclinedThreadMilling InclinedThreadMilling = (InclinedThreadMilling)_Function;

            // Only the first element of each address list is read and marked. Repeated occurrences
            // of the same address stay unprocessed, as do addresses missing from the switch. An
            // empty list would make First throw.
            foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> FunctionCode in _SyntaxCodeElements)
            {
                switch (FunctionCode.Key)
                {
                    case "A":
                        {
                            // A is read as an integer and cast straight to CutDirectionType, so
                            // the cast itself accepts any integer, even one that matches no named
                            // member.
                            InclinedThreadMilling.CutDirection = (CutDirectionType)GetFunctionParameter<int>(FunctionCode.Key, FunctionCode.Value.First());
                            FunctionCode.Value.First().IsProcessed = true;
                            break;
                        }
                    case "P":
                        {
                            InclinedThreadMilling.AxisNUmberRevolutionC5 = GetFunctionParameter<double>(FunctionCode.Key, FunctionCode.Value.First());
                            FunctionCode.Value.First().IsProcessed = true;
                            break;
                        }
                    case "H":
                        {
                            InclinedThreadMilling.PitchThreadAngle = GetFunctionParameter<double>(FunctionCode.Key, FunctionCode.Value.First());
                            FunctionCode.Value.First().IsProcessed = true;
                            break;
                        }
                    case "H2":
                        {
                            // H2 and H3 are read as integers, while H, H6 and H7 are read as
                            // doubles. The default lookups below use the same types for each
                            // address.
                            InclinedThreadMilling.Pitch2ThreadAngle = GetFunctionParameter<int>(FunctionCode.Key, FunctionCode.Value.First());
                            FunctionCode.Value.First().IsProcessed = true;
                            break;
                        }
                    case "H3":
                        {
                            InclinedThreadMilling.Pitch3ThreadAngle = GetFunctionParameter<int>(FunctionCode.Key, FunctionCode.Value.First());
                            FunctionCode.Value.First().IsProcessed = true;
                            break;
                        }
                    case "H6":
                        {
                            InclinedThreadMilling.Pitch6ThreadAngle = GetFunctionParameter<double>(FunctionCode.Key, FunctionCode.Value.First());
                            FunctionCode.Value.First().IsProcessed = true;
                            break;
                        }
                    case "H7":
                        {
                            InclinedThreadMilling.Pitch7ThreadAngle = GetFunctionParameter<double>(FunctionCode.Key, FunctionCode.Value.First());
                            FunctionCode.Value.First().IsProcessed = true;
                            break;
                        }
                    default:
                        break;
                }
            }

            // Completa los datos obligatorios

            if (!CanBeHandled(InclinedThreadMilling.CutDirection))
            {
                // These checks run after the loop so that a parsed value is replaced only when
                // CanBeHandled rejects it. For example, a block without A leaves CutDirection as
                // it was, and if CanBeHandled rejects that value it receives the default
                // registered for A.
                InclinedThreadMilling.CutDirection = (CutDirectionType)GetDefaultParameterValue<int>("A");
            }

            if (!CanBeHandled(InclinedThreadMilling.AxisNUmberRevolutionC5))
            {
                InclinedThreadMilling.AxisNUmberRevolutionC5 = GetDefaultParameterValue<double>("P");
            }

            if (!CanBeHandled(InclinedThreadMilling.PitchThreadAngle))
            {
                InclinedThreadMilling.PitchThreadAngle = GetDefaultParameterValue<double>("H");
            }

            if (!CanBeHandled(InclinedThreadMilling.Pitch2ThreadAngle))
            {
                InclinedThreadMilling.Pitch2ThreadAngle = GetDefaultParameterValue<int>("H2");
            }

            if (!CanBeHandled(InclinedThreadMilling.Pitch3ThreadAngle))
            {
                InclinedThreadMilling.Pitch3ThreadAngle = GetDefaultParameterValue<int>("H3");
            }

            if (!CanBeHandled(InclinedThreadMilling.Pitch6ThreadAngle))
            {
                InclinedThreadMilling.Pitch6ThreadAngle = GetDefaultParameterValue<double>("H6");
            }

            if (!CanBeHandled(InclinedThreadMilling.Pitch7ThreadAngle))
            {
                InclinedThreadMilling.Pitch7ThreadAngle = GetDefaultParameterValue<double>("H7");
            }
        }

        /// <summary>
        /// Reads no address words from the block and only sets AtTheEnd to the enum value 1 on the
        /// C1 initialisation cycle. None of its code elements are flagged as processed.
        /// </summary>
        public void DecodeG900C1Function(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            ProgramInitialisationCuttingC1 l_ProgramInitialisationCuttingC2 = (ProgramInitialisationCuttingC1)_Function;

            l_ProgramInitialisationCuttingC2.AtTheEnd = (SubprogramEndMode)1;
        }

        public void DecodeG900C2Function(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            ProgramInitialisationCounterSpindleChannel l_ProgramInitialisationCounterSpindleChannel = (ProgramInitialisationCounterSpindleChannel)_Function;

            // No address in this block sets this flag, so it is cleared here and a G900 C2 block
            // always leaves it false.
            l_ProgramInitialisationCounterSpindleChannel.TheMachinePartA6 = false;
                        
            foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> l_KeyValuePair in _SyntaxCodeElements)
            {
                switch (l_KeyValuePair.Key)
				{
                    // A is the only address this block reads. Every other key falls through the
                    // switch without being marked as processed.
                    case "A":
                    {
                        l_ProgramInitialisationCounterSpindleChannel.Group = GetFunctionParameter<int>(l_KeyValuePair.Key, l_KeyValuePair.Value.First());
                        l_KeyValuePair.Value.First().IsProcessed = true;
                        break;
                    }
                }
            }

            if (!CanBeHandled(l_ProgramInitialisationCounterSpindleChannel.Group))
            {
                // The default for A is used when A is absent or when the parsed Group fails
                // CanBeHandled.
                l_ProgramInitialisationCounterSpindleChannel.Group = GetDefaultParameterValue<int>("A");
            }
        }
        #endregion
    }
}
