/*
 * Extends the base Swiss machine tables of M auxiliary functions, G main functions and function
 * decoders, and supplies decoders that fill function objects from parsed syntax elements. The two
 * table builders start from the tables the base methods return and set entries channel by channel,
 * so the base must already hold every channel those writes touch. Each decoder casts the function
 * to its concrete type and walks the keyword-to-element dictionary. It reads only the first
 * element under a matched keyword and marks that element Used. Most decoders then apply defaults
 * to the parameters the program did not set.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;


using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.SwissNanoMachine;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissNano
{
    public partial class SwissNanoISO
    {
        /// <summary>
        /// Builds one table X of M codes and writes it into every channel from
        /// EnumChannel.EOS_CHANNEL_A up to _NbChannel, stepping by EnumChannel.EOS_CHANNEL_B. A
        /// channel missing from the base result gets its own dictionary copied from X. A channel
        /// already present keeps its other codes and only has the codes in X set. Either way, the
        /// function instances are shared across channels, because the copy holds the same object
        /// references.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> result = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            var X = new Dictionary<string, IInterpretableFunction>();

            // The feature set decides which implementation handles codes 11 to 13. Each of the
            // three codes still gets its own instance.
            if (_Features.HasGammaCNCUnit())
            {
                X["11"] = new SwissMachineMAux11_2GammaCNCUnit();
                X["12"] = new SwissMachineMAux11_2GammaCNCUnit();
                X["13"] = new SwissMachineMAux11_2GammaCNCUnit();
            }
            else
            {
                X["11"] = new SwissMachineMAux11_2();
                X["12"] = new SwissMachineMAux11_2();
                X["13"] = new SwissMachineMAux11_2();
            }
            // Codes 31 to 33 share one class but not one instance. Codes 34, 36 and 38 map to
            // SwissMachineMAux34_2, and 35, 37 and 39 map to SwissMachineMAux35_2.
            X["31"] = new SwissMachineMAux31_2();
            X["32"] = new SwissMachineMAux31_2();
            X["33"] = new SwissMachineMAux31_2();
            X["34"] = new SwissMachineMAux34_2();
            X["35"] = new SwissMachineMAux35_2();
            X["36"] = new SwissMachineMAux34_2();
            X["37"] = new SwissMachineMAux35_2();
            X["38"] = new SwissMachineMAux34_2();
            X["39"] = new SwissMachineMAux35_2();

            // The upper bound is inclusive, so a channel equal to _NbChannel is filled. If
            // _NbChannel is below EOS_CHANNEL_A, nothing is written and the base result is
            // returned as it came.
            for (int i = EnumChannel.EOS_CHANNEL_A; i <= _NbChannel; i += EnumChannel.EOS_CHANNEL_B)
            {
                if (!result.ContainsKey(i))
                {
                    // Copying X gives each new channel its own dictionary. Adding or removing a
                    // code in one channel's table later does not show up in another channel.
                    result[i] = new Dictionary<string, IInterpretableFunction>(X);
                }
                else
                {
                    foreach (KeyValuePair<string, IInterpretableFunction> _Function in X)
                    {
                        // Only keys present in X are set. Codes the base class placed in this
                        // channel under other keys are left as they were.
                        result[i][_Function.Key] = _Function.Value;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the G-G functions specific to the language
        /// </summary>
        /// <param name="_NbChannel">The number of channels of the machine</param>
        /// <returns>The functions per channel and corresponding implementation</returns>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // Three staging tables route G codes by channel. X and Z go only to channel A, and Y
            // goes to every channel from EOS_CHANNEL_B to _NbChannel. Reading result[...] on a
            // Dictionary throws KeyNotFoundException for a missing key, so the base result must
            // hold channel A and every channel the loop visits.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> result = base.GetLanguageSpecificGMainFunctions(_NbChannel);
            var X = new Dictionary<string, IInterpretableFunction>();
            var Y = new Dictionary<string, IInterpretableFunction>();
            var Z = new Dictionary<string, IInterpretableFunction>();

            // Channel A receives G20 from X, plus G180, G192, G193 and G274 from Z. The later
            // channels receive G935, G190, G191 and G275 from Y.
            X[EnumGFunctions.EOS_G_20] = new SwissMachineGSpindleWorkingGangLoadUnload();
            Y[EnumGFunctions.EOS_G_935] = new SwissNano2CSelectedTransmission();
            Z[EnumGFunctions.EOS_G_180] = new SwissNano2CPrecisionCutOff();
            Y[EnumGFunctions.EOS_G_190] = new SwissNano2CCutOffDelay();
            Y[EnumGFunctions.EOS_G_191] = new SwissNano2CPartialCutOff();
            Z[EnumGFunctions.EOS_G_192] = new SwissNano2CByBarFeed();
            Z[EnumGFunctions.EOS_G_193] = new SwissNano2CStandardCutOff();
            Z[EnumGFunctions.EOS_G_274] = new SwissNano2CMainSpindleCutOffPosition();
            Y[EnumGFunctions.EOS_G_275] = new SwissNano2CCounterSpindleCutOffPosition();

            foreach (KeyValuePair<string, IInterpretableFunction> _Function in X)
            {
                result[EnumChannel.EOS_CHANNEL_A][_Function.Key] = _Function.Value;
            }

            // A single instance per Y code is shared by all these channels. If _NbChannel is below
            // EOS_CHANNEL_B, the loop does not run and no channel receives the Y codes.
            for (int i = EnumChannel.EOS_CHANNEL_B; i <= _NbChannel; i += EnumChannel.EOS_CHANNEL_B)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> _Function in Y)
                {
                    result[i][_Function.Key] = _Function.Value;
                }
            }

            // Z is applied to channel A after X. If Z held a key that is also in X, Z's entry
            // would be the one left in the table.
            foreach (KeyValuePair<string, IInterpretableFunction> _Function in Z)
            {
                result[EnumChannel.EOS_CHANNEL_A][_Function.Key] = _Function.Value;
            }

            return result;
        }

        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Dictionary.Add throws ArgumentException when the key already exists, so none of
            // these types may already be mapped by the base table. Each entry links a function
            // type to the method that fills its parameters.
            Dictionary<Type, FunctionDecoder> result = base.GetLanguageSpecificFunctionDecoders();
            result.Add(typeof(VariableInitializationPart), DecodeG800Function);
            result.Add(typeof(ToolIndexing), DecodeToolManagementFunction);
            result.Add(typeof(CounterSpindleWorkingGangSwissnanoMachine), DecodeG904Function);
            result.Add(typeof(G908_PP_SwissNano_CoolantManagement), Decodeg908coolantmanagementFunction);
            result.Add(typeof(G923_PP_BASE_BasicExtractor_Management), DecodeG923priorityExtractorFunction);
            result.Add(typeof(G945_PP_SwissNano_CleaningBackSpindleManagement), DecodeG945cleaningBackSpindleFunction);

            return result;
        }

        private void DecodeToolManagementFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the function is not a ToolIndexing. The loop
            // sets TEscape, MEscape, HEscape, DEscape, ScrewNut and ToolChangeBegin from the
            // keywords T, M, H, D, S and MAUX, each read as an int.
            ToolIndexing _MAuxChangeTool = (ToolIndexing)_Function;
            foreach (var _Element in _SyntaxCodeElements)
            {
                if (string.Equals(_Element.Key, EnumSyntaxKeyWord.EOS_KW_T))
                {
                    // Only the first element under a keyword is read and marked Used, so further
                    // elements under the same keyword stay unused. An empty element list would
                    // make First() throw InvalidOperationException.
                    _MAuxChangeTool.TEscape = GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.EOS_KW_M))
                {
                    _MAuxChangeTool.MEscape = GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.EOS_KW_H))
                {
                    _MAuxChangeTool.HEscape = GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.EOS_KW_D))
                {
                    _MAuxChangeTool.DEscape = GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.EOS_KW_S))
                {
                    _MAuxChangeTool.ScrewNut = GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.MAUX))
                {
                    _MAuxChangeTool.ToolChangeBegin = GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
            }
            // The defaults run after the loop, so they only fill parameters the program left out.
            // Each KEOS_TOOL_ constant goes through Convert.ToInt32, so it must hold a value
            // convertible to int.
            if (!_MAuxChangeTool.IsParameterProgrammed(EnumSyntaxKeyWord.EOS_KW_T))
            {
                _MAuxChangeTool.TEscape = System.Convert.ToInt32(KEOS_TOOL_INDEX_VALUE);
            }
            if (!_MAuxChangeTool.IsParameterProgrammed(EnumSyntaxKeyWord.EOS_KW_M))
            {
                _MAuxChangeTool.MEscape = System.Convert.ToInt32(KEOS_TOOL_M_VALUE);
            }
            if (!_MAuxChangeTool.IsParameterProgrammed(EnumSyntaxKeyWord.EOS_KW_H))
            {
                _MAuxChangeTool.HEscape = System.Convert.ToInt32(KEOS_TOOL_H_VALUE);
            }
            if (!_MAuxChangeTool.IsParameterProgrammed(EnumSyntaxKeyWord.EOS_KW_D))
            {
                _MAuxChangeTool.DEscape = System.Convert.ToInt32(KEOS_TOOL_D_VALUE);
            }
            if (!_MAuxChangeTool.IsParameterProgrammed(EnumSyntaxKeyWord.EOS_KW_S))
            {
                _MAuxChangeTool.ScrewNut = System.Convert.ToInt32(KEOS_TOOL_SCREW_NUT_VALUE);
            }
            if (!_MAuxChangeTool.IsParameterProgrammed(EnumSyntaxKeyWord.MAUX))
            {
                _MAuxChangeTool.ToolChangeBegin = System.Convert.ToInt32(KEOS_TOOL_TOOL_CHANGE_BEGIN_VALUE);
            }
        }

        private void Decodeg908coolantmanagementFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Fills the G908 coolant function. The FLUIDIQUE keyword gives CoolamentSystem as an
            // int, while Xc, Yc, Zc and both CS1 valve openings are read as doubles.
            G908_PP_SwissNano_CoolantManagement _MAuxCoolantManagement = (G908_PP_SwissNano_CoolantManagement)_Function;
            foreach (var _Element in _SyntaxCodeElements)
            {
                if (string.Equals(_Element.Key, EnumSyntaxKeyWord.FLUIDIQUE))
                {
                    _MAuxCoolantManagement.CoolamentSystem = GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.X_C))
                {
                    _MAuxCoolantManagement.m_Xc = GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.Y_C))
                {
                    _MAuxCoolantManagement.m_Yc = GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.Z_C))
                {
                    _MAuxCoolantManagement.m_Zc = GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.Y_VALVEOPENING_CS1))
                {
                    _MAuxCoolantManagement.m_YValveopeningCS1 = GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.X_VALVEOPENING_CS1))
                {
                    _MAuxCoolantManagement.m_XValveopeningCS1 = GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
            }

            // Parameters that were not programmed fall back as follows: CoolamentSystem to 0, Xc
            // to SwissNano64_Additional_258, Yc to _227, Zc to _286, the Y valve opening to _293
            // and the X valve opening to _292. The constants are used directly, with no unit
            // divider applied here.
            if (!_MAuxCoolantManagement.IsParameterProgrammed(EnumSyntaxKeyWord.FLUIDIQUE))
            {
                _MAuxCoolantManagement.CoolamentSystem = 0;
            }
            if (!_MAuxCoolantManagement.IsParameterProgrammed(EnumSyntaxKeyWord.X_C))
            {
                _MAuxCoolantManagement.m_Xc = SwissNano64_Additional_258;
            }
            if (!_MAuxCoolantManagement.IsParameterProgrammed(EnumSyntaxKeyWord.Y_C))
            {
                _MAuxCoolantManagement.m_Yc = SwissNano64_Additional_227;
            }
            if (!_MAuxCoolantManagement.IsParameterProgrammed(EnumSyntaxKeyWord.Z_C))
            {
                _MAuxCoolantManagement.m_Zc = SwissNano64_Additional_286;
            }
            if (!_MAuxCoolantManagement.IsParameterProgrammed(EnumSyntaxKeyWord.Y_VALVEOPENING_CS1))
            {
                _MAuxCoolantManagement.m_YValveopeningCS1 = SwissNano64_Additional_293;
            }
            if (!_MAuxCoolantManagement.IsParameterProgrammed(EnumSyntaxKeyWord.X_VALVEOPENING_CS1))
            {
                _MAuxCoolantManagement.m_XValveopeningCS1 = SwissNano64_Additional_292;
            }
        }

        private void DecodeG923priorityExtractorFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Sets only Xc and the X valve opening and applies no defaults. Any parameter the
            // program omits keeps whatever value the G923 object already had.
            G923_PP_BASE_BasicExtractor_Management _MAux = (G923_PP_BASE_BasicExtractor_Management)_Function;
            foreach (var _Element in _SyntaxCodeElements)
            {
                if (string.Equals(_Element.Key, EnumSyntaxKeyWord.X_C))
                {
                    // Xc is parsed as a double, as in the G908 decoder.
                    _MAux.m_Xc = GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.X_VALVEOPENING_CS1))
                {
                    _MAux.m_XValveopeningCS1 = GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
            }
        }

        private void DecodeG945cleaningBackSpindleFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Reads the back-spindle cleaning parameters. L, C, V and A are read as ints, and G
            // and E as doubles, matching the field types they fill.
            G945_PP_SwissNano_CleaningBackSpindleManagement _MAux = (G945_PP_SwissNano_CleaningBackSpindleManagement)_Function;
            foreach (var _Element in _SyntaxCodeElements)
            {
                if (string.Equals(_Element.Key, EnumSyntaxKeyWord.EOS_KW_L))
                {
                    _MAux.CleaningBackSpindleLength = GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.EOS_KW_C))
                {
                    _MAux.FlowRateRate = GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.EOS_KW_V))
                {
                    _MAux.CleaningBackSpindleSpeed = GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.EOS_KW_G))
                {
                    _MAux.StepFeedRate = GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.EOS_KW_A))
                {
                    _MAux.StepLength = GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
                else if (string.Equals(_Element.Key, EnumSyntaxKeyWord.EOS_KW_E))
                {
                    _MAux.StepGap = GetFunctionParameter<double>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }
            }
            // Each of the six parameters that was not programmed defaults to zero: 0 for the int
            // fields, and 0.0 for StepFeedRate and StepGap.
            if (!_MAux.IsParameterProgrammed(EnumSyntaxKeyWord.EOS_KW_L))
            {
                _MAux.CleaningBackSpindleLength = 0;
            }
            if (!_MAux.IsParameterProgrammed(EnumSyntaxKeyWord.EOS_KW_C))
            {
                _MAux.FlowRateRate = 0;
            }
            if (!_MAux.IsParameterProgrammed(EnumSyntaxKeyWord.EOS_KW_V))
            {
                _MAux.CleaningBackSpindleSpeed = 0;
            }
            if (!_MAux.IsParameterProgrammed(EnumSyntaxKeyWord.EOS_KW_G))
            {
                _MAux.StepFeedRate = 0.0;
            }
            if (!_MAux.IsParameterProgrammed(EnumSyntaxKeyWord.EOS_KW_A))
            {
                _MAux.StepLength = 0;
            }
            if (!_MAux.IsParameterProgrammed(EnumSyntaxKeyWord.EOS_KW_E))
            {
                _MAux.StepGap = 0.0;
            }
        }

        /// <summary>
        /// Decode the intermediate syntax elements of SetSpindleRotationSpeedTapping function
        /// </summary>
        /// <param name="_Function">The function node of abstract syntax tree</param>
        /// <param name="_SyntaxCodeElements">The list of function's intermediate syntax elements</param>
        /// <param name="_ProgramContext">The context of execution</param>
        public override void DecodeSetSpindleRotationSpeedTappingFunction(SetSpindleRotationSpeedTapping _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // MAUX sets ShortAxisDisp. S is read through the child operators of its first element.
            // Each child's keyword picks the spindle selection (G, MAUXT or P), and the child's
            // Address names another entry of _SyntaxCodeElements whose first value becomes
            // SelectionSpeed.
            foreach (var _Element in _SyntaxCodeElements)
            {
                if (string.Equals(_Element.Key, EnumSyntaxKeyWord.MAUX))
                {
                    _Function.ShortAxisDisp = GetFunctionParameter<int>(_Element.Key, _Element.Value.First().ElementValue);
                    _Element.Value.First().Used = true;
                }

                if (string.Equals(_Element.Key, EnumSyntaxKeyWord.EOS_KW_S))
                {
                    // With several children, each pass overwrites the fields, so the last child
                    // decides SpindleSelection and SelectionSpeed. A child whose keyword matches
                    // none of the three leaves the selection unchanged but still sets
                    // SelectionSpeed.
                    foreach (SyntaxAnalyserCodeElement _InternalElement in _Element.Value.First().ChildOperators)
                    {
                        string _SyntaxKeyWord = EnumSyntaxKeyWord.GetSyntaxKeyWordCode(_InternalElement.ElementValue);
                        if (string.Equals(_SyntaxKeyWord, EnumSyntaxKeyWord.EOS_KW_G))
                        {
                            _Function.SpindleSelection = SetSpindleRotationSpeedTapping.EnumSpindleSelection.EOS_SPINDLE_SELECTION_OPERATOR_G;
                        }
                        else if (string.Equals(_SyntaxKeyWord, EnumSyntaxKeyWord.MAUXT))
                        {
                            _Function.SpindleSelection = SetSpindleRotationSpeedTapping.EnumSpindleSelection.EOS_SPINDLE_SELECTION_OPERATOR_M;
                        }
                        else if (string.Equals(_SyntaxKeyWord, EnumSyntaxKeyWord.EOS_KW_P))
                        {
                            _Function.SpindleSelection = SetSpindleRotationSpeedTapping.EnumSpindleSelection.EOS_SPINDLE_SELECTION_OPERATOR_P;
                        }
                        // The speed is looked up by the child's Address, so that address must be a
                        // key in _SyntaxCodeElements. The S keyword, not the child's own, is
                        // passed as the parameter name, and the element found here is not marked
                        // Used.
                        _Function.SelectionSpeed = GetFunctionParameter<int>(_Element.Key, _SyntaxCodeElements[_InternalElement.Address].First().ElementValue);
                    }
                }
            }
            // The defaults are ShortAxisDisp 0, SpindleSelection 560 and SelectionSpeed 0, each
            // applied only when its own check reports the parameter missing. The selection and
            // speed checks are separate, so one can take its default while the other keeps its
            // decoded value.
            if (!_Function.IsParameterProgrammed(EnumSyntaxKeyWord.MAUX))
            {
                _Function.ShortAxisDisp = 0;
            }
            if (!_Function.IsOperatorSIsParameterProgrammed())
            {
                _Function.SpindleSelection = 560;
            }
            if (!_Function.IsOperatorSPIsParameterProgrammed())
            {
                _Function.SelectionSpeed = 0;
            }
        }

    }
}
