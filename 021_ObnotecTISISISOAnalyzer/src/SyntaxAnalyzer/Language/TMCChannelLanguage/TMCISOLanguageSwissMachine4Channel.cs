using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCMachineLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage
{
    /// <summary>
    /// Derived class of TMCISOLanguageSwissMachine which performs the definition of G&M functions specific to Swiss machine with 4 channels
    /// </summary>
    public partial class TMCISOLanguageSwissMachine4Channel : TMCMachineLanguage.TMCISOLanguageSwissMachine
    {
        #region Constructor
        /// <summary>
        /// Default constructor of TMCISOLanguageSwissMachine4Channel
        /// </summary>
        /// <param name="_NbChannel">THe number of channels.</param>
        /// <param name="_Features">The features of parameters in the compiler.</param>
        public TMCISOLanguageSwissMachine4Channel(int _NbChannel, Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }
        #endregion
        #region Method(s)
        #region Protected method(s)
        /// <summary>
        /// Method which return the specific configuration of MAux functions
        /// </summary>
        /// <param name="_NbChannel">Number of target channel(s).</param>
        /// <param name="_Features">The features of parameters in the compiler.</param>
        /// <returns>The specific configuration of MAux functions</returns>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase _Features)
        {
            // Starts from the base class's MAux table, which is keyed by channel number, and
            // extends it. Each entry built below is merged into every channel from 1 to
            // _NbChannel, so a channel ends up with the base entries plus these Swiss 4-channel
            // ones.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> _Result = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            // This template is filled once and then merged into every channel. The function
            // instances in it are the same objects for all channels, because neither the merge
            // loop nor the dictionary copy creates new instances.
            Dictionary<string, IInterpretableFunction> _CurrentConfig = new Dictionary<string, IInterpretableFunction>();

            #region Part catcher
            // Fourteen plain M code keys map to part catcher functions, alternating between the E2
            // and E1 variants. The pairing follows the lines here, not the numeric order of the
            // codes: M81, M84 and M93 go to E2, while M82, M85 and M92 go to E1.
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M81, new PartCatcherE2Function());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M82, new PartCatcherE1Function());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M84, new PartCatcherE2Function());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M85, new PartCatcherE1Function());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M93, new PartCatcherE2Function());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M92, new PartCatcherE1Function());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M95, new PartCatcherE2Function());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M94, new PartCatcherE1Function());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M96, new PartCatcherE2Function());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M91, new PartCatcherE1Function());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M97, new PartCatcherE2Function());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M83, new PartCatcherE1Function());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M98, new PartCatcherE2Function());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M99, new PartCatcherE1Function());
            #endregion

            #region Channel specific
            // Each key here joins the M code constant with a channel constant, and sometimes a
            // Conf30000 constant, so these keys stay distinct from the plain M code keys above.
            // These entries use the same function types that M70xTreatment can return.
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M82 + MCISOLanguageBase.InternalConstantManagement.Channel1, new M82_Channel1());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M82 + MCISOLanguageBase.InternalConstantManagement.Channel3, new M82_Channel3());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M82 + MCISOLanguageBase.InternalConstantManagement.Channel3 + MCISOLanguageBase.InternalConstantManagement.Conf30000, new M82_Channel3_30000());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M82 + MCISOLanguageBase.InternalConstantManagement.Channel4 + MCISOLanguageBase.InternalConstantManagement.Conf30000, new M82_Channel4_30000());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M83 + MCISOLanguageBase.InternalConstantManagement.Channel4, new M83_Channel4());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M83 + MCISOLanguageBase.InternalConstantManagement.Channel7, new M83_Channel7());
            // This Conf30000 key and the plain M83 + Channel2 key below both map to M83_Channel2,
            // so both key forms resolve to the same function type. The same holds for the Channel3
            // pair.
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M83 + MCISOLanguageBase.InternalConstantManagement.Channel2 + MCISOLanguageBase.InternalConstantManagement.Conf30000, new M83_Channel2());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M83 + MCISOLanguageBase.InternalConstantManagement.Channel3 + MCISOLanguageBase.InternalConstantManagement.Conf30000, new M83_Channel3());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M83 + MCISOLanguageBase.InternalConstantManagement.Channel2, new M83_Channel2());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M83 + MCISOLanguageBase.InternalConstantManagement.Channel3, new M83_Channel3());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M84 + MCISOLanguageBase.InternalConstantManagement.Channel2, new M84_Channel2());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M84 + MCISOLanguageBase.InternalConstantManagement.Channel3, new M84_Channel3());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M84 + MCISOLanguageBase.InternalConstantManagement.Channel4 + MCISOLanguageBase.InternalConstantManagement.Conf30000, new M84_Channel4());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M84 + MCISOLanguageBase.InternalConstantManagement.Channel7 + MCISOLanguageBase.InternalConstantManagement.Conf30000, new M84_Channel7());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M85 + MCISOLanguageBase.InternalConstantManagement.Channel4, new M85_Channel4());
            _CurrentConfig.Add(MCISOLanguageBase.InternalConstantManagement.M85 + MCISOLanguageBase.InternalConstantManagement.Channel7, new M85_Channel7());
            #endregion

            // Channels are numbered from 1 to match the keys of the base result. A _NbChannel of
            // zero or less adds nothing and returns the base table unchanged.
            for (int _Index = 1; _Index <= _NbChannel; _Index++)
            {
                if (_Result.ContainsKey(_Index))
                {
                    // Adding a pair throws ArgumentException if the base table already holds that
                    // key for this channel. The base class and this class must therefore never
                    // define the same MAux key.
                    foreach (KeyValuePair<string, IInterpretableFunction> _Item in _CurrentConfig)
                    {
                        _Result[_Index].Add(_Item);
                    }
                }
                else
                {
                    // When the base has no table for this channel, a new dictionary is built from
                    // the template. This copies the key/value pairs, but the values are still the
                    // shared function instances.
                    _Result.Add(_Index, new Dictionary<string, IInterpretableFunction>(_CurrentConfig));
                }
            }

            return _Result;
        }
        /// <summary>
        /// Method which return the specific configuration of GMain functions
        /// </summary>
        /// <param name="_NbChannel">Number of target channel(s).</param>
        /// <returns>The specific configuration of GMain functions</returns>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // Unlike the MAux merge, this method indexes channels 1 to 4 directly. The base result
            // must already contain those four keys, or KeyNotFoundException is thrown, whatever
            // the value of _NbChannel.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> _Result = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // One staging dictionary per channel lets the same G code, such as G02, bind a
            // different class on each channel.
            Dictionary<string, IInterpretableFunction> _Channel1Config = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> _Channel2Config = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> _Channel3Config = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> _Channel4Config = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> _CommonConfig = new Dictionary<string, IInterpretableFunction>();

            #region Channel configurations
            // G02 gets a channel-specific screwing phase class on each of channels 1 to 4. G03,
            // G302, G303 and G304 are registered on channel 2 only, and G305 on channel 4 only.
            _Channel1Config.Add(MCISOLanguageBase.InternalConstantManagement.G02, new G02_ScrewingPhase_Channel1());
            _Channel2Config.Add(MCISOLanguageBase.InternalConstantManagement.G02, new G02_ScrewingPhase_Channel2());
            _Channel2Config.Add(MCISOLanguageBase.InternalConstantManagement.G303, new G303_Channel2());
            _Channel2Config.Add(MCISOLanguageBase.InternalConstantManagement.G03, new G03_ScrewingPhase_Channel2());
            _Channel2Config.Add(MCISOLanguageBase.InternalConstantManagement.G302, new G302_Channel2());
            _Channel2Config.Add(MCISOLanguageBase.InternalConstantManagement.G304, new G304_Channel2());
            _Channel3Config.Add(MCISOLanguageBase.InternalConstantManagement.G02, new G02_ScrewingPhase_Channel3());
            // The G03LEAD key is a literal string rather than a constant. The same type is
            // registered for channels 2, 3 and 4, with a separate instance for each channel.
            _Channel2Config.Add("G03LEAD", new G03Lead_Channel3_Channel4());
            _Channel3Config.Add("G03LEAD", new G03Lead_Channel3_Channel4());
            _Channel4Config.Add("G03LEAD", new G03Lead_Channel3_Channel4());
            _Channel4Config.Add(MCISOLanguageBase.InternalConstantManagement.G02, new G02_ScrewingPhase_Channel4());
            _Channel4Config.Add(MCISOLanguageBase.InternalConstantManagement.G305, new G305_Channel4());
            // G900 binds the same initialisation function type on channels 2 and 4.
            // GetLanguageSpecificFunctionDecoders maps this type to DecodeG900C2Function, so that
            // decoder handles its parameters.
            _Channel2Config.Add(MCISOLanguageBase.InternalConstantManagement.G900, new Functions.TMCISOLanguageBase.ProgramInitialisationCounterSpindleChannel());
            _Channel4Config.Add(MCISOLanguageBase.InternalConstantManagement.G900, new Functions.TMCISOLanguageBase.ProgramInitialisationCounterSpindleChannel());
            #endregion

            // Add with a key and value throws on a duplicate key. Each channel's base table must
            // therefore not already contain any of the G codes staged for it above.
            foreach (KeyValuePair<string, IInterpretableFunction> _Item in _Channel1Config)
            {
                _Result[1].Add(_Item.Key, _Item.Value);
            }
            foreach (KeyValuePair<string, IInterpretableFunction> _Item in _Channel2Config)
            {
                _Result[2].Add(_Item.Key, _Item.Value);
            }
            foreach (KeyValuePair<string, IInterpretableFunction> _Item in _Channel3Config)
            {
                _Result[3].Add(_Item.Key, _Item.Value);
            }
            foreach (KeyValuePair<string, IInterpretableFunction> _Item in _Channel4Config)
            {
                _Result[4].Add(_Item.Key, _Item.Value);
            }

            // No entries are put into _CommonConfig above, so this loop adds nothing. Anything
            // placed there would be added to every channel from 1 to _NbChannel, and a missing
            // channel key would throw KeyNotFoundException.
            for (int _Index = 1; _Index <= _NbChannel; _Index++)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> _Item in _CommonConfig)
                {
                    _Result[_Index].Add(_Item.Key, _Item.Value);
                }
            }

            return _Result;
        }
        /// <summary>
        /// Method which return the GAux function specific to target language
        /// </summary>
        /// <param name="_NbChannel">Number of target channel(s).</param>
        /// <returns>The GAux function specific to target language</returns>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            // The base GAux table is extended in place. It must already provide a table for every
            // channel from 1 to _NbChannel, because the loop indexes those channels without
            // checking.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> _Result = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

            Dictionary<string, IInterpretableFunction> _CommonConfig = new Dictionary<string, IInterpretableFunction>();
            // G06 is the only common GAux entry. It reaches every channel as one shared instance.
            _CommonConfig.Add(MCISOLanguageBase.InternalConstantManagement.G06, new G06());//General Configuration

            for (int _Index = 1; _Index <= _NbChannel; _Index++)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> _Item in _CommonConfig)
                {
                    // This throws ArgumentException if the base already registered G06 for that
                    // channel.
                    _Result[_Index].Add(_Item);
                }
            }

            return _Result;
        }
        /// <summary>
        /// Method which return a dictionary configuration of functions and associated decoders.
        /// </summary>
        /// <returns>The Dictionary.</returns>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Decoders are keyed by function type, and Add throws if the base already mapped the
            // type. Each function type therefore keeps exactly one decoder.
            Dictionary<Type, FunctionDecoder> _Intermediate = base.GetLanguageSpecificFunctionDecoders();

            _Intermediate.Add(typeof(Functions.TMCISOLanguageBase.ProgramInitialisationCounterSpindleChannel), DecodeG900C2Function);
            // Instances of the shifting function for more than two channels are decoded by
            // DecodeG915Function below.
            _Intermediate.Add(typeof(Functions.Shifting.CalculateShiftingMoreThan2Channels), DecodeG915Function);

            return _Intermediate;
        }
        /// <summary>
        /// Method to apply correct M70 function regarding context and code
        /// </summary>
        /// <param name="_MCodes">The M codes.</param>
        /// <param name="_Channel">The channel.</param>
        /// <returns>M70 correct function</returns>
        protected override IInterpretableFunction M70xTreatment(List<ISIS.ISOAnalyzer.Data.Tokens.CodeElement> _MCodes, int _Channel)
        {
            int _MCode;
            int _MCodeConf1;
            int _MCodeConf2;
            IInterpretableFunction _Result = null;

            // Exactly three codes are expected, read in reverse order. Index 2 is the M code that
            // selects the function, index 1 the first configuration value (111 or 1116), and index
            // 0 the second (0 or 10000). Any other count skips all checks and returns null.
            if (_MCodes.Count == 3)
            {
                // Each value is parsed from its string form. If any position is not an integer,
                // the method returns null instead of throwing.
                if (!int.TryParse(_MCodes[2].Value.ToString(), out _MCode))
                {
                    return null;
                }
                if (!int.TryParse(_MCodes[1].Value.ToString(), out _MCodeConf1))
                {
                    return null;
                }
                if (!int.TryParse(_MCodes[0].Value.ToString(), out _MCodeConf2))
                {
                    return null;
                }
                // Only M82 to M87 pass this check, and the offset _MCode - 82 picks the case. For
                // M86 and M87 the offset is 4 or 5, which falls to default and returns null.
                if (_MCode >= 82 && _MCode <= 87)
                {
                    if ((_MCodeConf1 == 111) || (_MCodeConf1 == 1116))
                    {
                        // These two checks let through any mix of the allowed values. Inside the
                        // cases, only the pairs 111 with 10000 and 1116 with 0 select a function,
                        // so a mixed pair such as 111 with 0 leaves the result null.
                        if ((_MCodeConf2 == 0) || (_MCodeConf2 == 10000))
                        {
                            switch (_MCode - 82)
                            {
                                case 0:
                                    // Example: codes [10000, 111, 82] on channel 1 give offset 0
                                    // and M82_Channel1. Codes [0, 1116, 82] on channel 4 give
                                    // M82_Channel4_30000. Any other channel leaves the result
                                    // null.
                                    if (_MCodeConf1 == 111 && _MCodeConf2 == 10000 && _Channel == 1)
                                    {
                                        _Result = new M82_Channel1();
                                    }
                                    else if (_MCodeConf1 == 1116 && _MCodeConf2 == 0 && _Channel == 3)
                                    {
                                        _Result = new M82_Channel3();
                                    }
                                    else if (_MCodeConf1 == 111 && _MCodeConf2 == 10000 && _Channel == 3)
                                    {
                                        _Result = new M82_Channel3_30000();
                                    }
                                    else if (_MCodeConf1 == 1116 && _MCodeConf2 == 0 && _Channel == 4)
                                    {
                                        _Result = new M82_Channel4_30000();
                                    }
                                    return _Result;
                                // Case 1 handles M83. Example: codes [0, 1116, 83] on channel 7
                                // give M83_Channel7, and codes [10000, 111, 83] on channel 4 give
                                // M83_Channel4.
                                case 1:
                                    if (_MCodeConf1 == 111 && _MCodeConf2 == 10000 && _Channel == 2)
                                    {
                                        _Result = new M83_Channel2();
                                    }
                                    else if (_MCodeConf1 == 1116 && _MCodeConf2 == 0 && _Channel == 3)
                                    {
                                        _Result = new M83_Channel3();
                                    }
                                    else if (_MCodeConf1 == 111 && _MCodeConf2 == 10000 && _Channel == 4)
                                    {
                                        _Result = new M83_Channel4();
                                    }
                                    else if (_MCodeConf1 == 1116 && _MCodeConf2 == 0 && _Channel == 7)
                                    {
                                        _Result = new M83_Channel7();
                                    }
                                    // Unlike the other cases, M83 breaks instead of returning.
                                    // Control then reaches the checks after the switch, which
                                    // repeat the channel 2 and channel 3 pairings with the same
                                    // types. For channels 4 and 7 neither check matches, so the
                                    // result chosen here is kept.
                                    break;
                                // M84 follows the same pattern as M83. The pair 111/10000 resolves
                                // on channels 2 and 4, and the pair 1116/0 resolves on channels 3
                                // and 7.
                                case 2:
                                    if (_MCodeConf1 == 111 && _MCodeConf2 == 10000 && _Channel == 2)
                                    {
                                        _Result = new M84_Channel2();
                                    }
                                    else if (_MCodeConf1 == 1116 && _MCodeConf2 == 0 && _Channel == 3)
                                    {
                                        _Result = new M84_Channel3();
                                    }
                                    else if (_MCodeConf1 == 111 && _MCodeConf2 == 10000 && _Channel == 4)
                                    {
                                        _Result = new M84_Channel4();
                                    }
                                    else if (_MCodeConf1 == 1116 && _MCodeConf2 == 0 && _Channel == 7)
                                    {
                                        _Result = new M84_Channel7();
                                    }
                                    return _Result;
                                case 3:
                                    // M85 resolves only on channel 4 with 111/10000 or on channel
                                    // 7 with 1116/0. Every other combination returns null.
                                    if (_MCodeConf1 == 111 && _MCodeConf2 == 10000 && _Channel == 4)
                                    {
                                        _Result = new M85_Channel4();
                                    }
                                    else if (_MCodeConf1 == 1116 && _MCodeConf2 == 0 && _Channel == 7)
                                    {
                                        _Result = new M85_Channel7();
                                    }
                                    return _Result;
                                default:
                                    return _Result;
                            }

                            // Only the M83 case reaches this point. Each assignment here creates a
                            // new instance of the same type that case 1 already chose for that
                            // channel and pairing.
                            if (_MCodeConf1 == 111 && _MCodeConf2 == 10000 && _Channel == 2)
                            {
                                _Result = new M83_Channel2();
                            }
                            else if (_MCodeConf1 == 1116 && _MCodeConf2 == 0 && _Channel == 3)
                            {
                                _Result = new M83_Channel3();
                            }
                        }
                    }
                }
            }

            // The result is null when the count, parsing, range or pairing checks fail, or when
            // the channel has no matching branch.
            return _Result;
        }
        #endregion
        #region Function decoders
        /// <summary>
        /// G915 function decoder
        /// </summary>
        /// <param name="_Function">Target function instance</param>
        /// <param name="_SyntaxCodeElements">Matching SyntaxCodeElements</param>
        /// <param name="_ProgramContext">Target program context</param>
        protected void DecodeG915Function(Functions.IInterpretableFunction _Function, IDictionary<string, List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException for any other function type. The decoder table
            // maps CalculateShiftingMoreThan2Channels to this method, so the registered type
            // matches the cast.
            Functions.Shifting.CalculateShiftingMoreThan2Channels _Instance = (Functions.Shifting.CalculateShiftingMoreThan2Channels)_Function;

            foreach (KeyValuePair<string, List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _CurrentCodeElement in _SyntaxCodeElements)
            {
                // Only the D parameter is read, and every other key is ignored.
                if (_CurrentCodeElement.Key.Equals(InternalConstantManagement.D))
                {
                    // The shifted channel comes from GetFunctionParameter called with the first D
                    // value. First() throws InvalidOperationException if the D list is empty.
                    _Instance.AddShiftingAxisChannel(GetFunctionParameter<int>(_CurrentCodeElement.Value, _CurrentCodeElement.Value.First().Value));
                    // UseShift follows the first D value: D2 sets it to true and D0 sets it to
                    // false. When no D word is present, UseShift is left as it was.
                    _ProgramContext.SimulationContext.UseShift = (_CurrentCodeElement.Value.First().Value != 0);
                }
            }

            // With no D word, ConstantManagement.D0 is added, so the shifting channel list is not
            // left without an entry.
            if (!_Instance.ShiftingAxisChannel.Any())
            {
                _Instance.AddShiftingAxisChannel(ConstantManagement.D0);
            }
        }
        /// <summary>
        /// G901 function decoder
        /// </summary>
        /// <param name="_Function">Target function instance</param>
        /// <param name="_SyntaxCodeElements">Matching SyntaxCodeElements</param>
        /// <param name="_ProgramContext">Target program context</param>
        protected void DecodeG901Function(Functions.IInterpretableFunction _Function, IDictionary<string, List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // This decoder follows the same pattern as DecodeG915Function, but fills the tool axis
            // channels of the adjustable guide bush function. The cast throws InvalidCastException
            // for any other function type.
            Functions.TMCISOLanguageBase.AdjustGuidebushMachine.ManagementAjustableGuideBush _Instance = (Functions.TMCISOLanguageBase.AdjustGuidebushMachine.ManagementAjustableGuideBush)_Function;

            foreach (KeyValuePair<string, List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _CurrentCodeElement in _SyntaxCodeElements)
            {
                if (_CurrentCodeElement.Key.Equals(InternalConstantManagement.D))
                {
                    // The D value is converted through GetFunctionParameter and added as a tool
                    // axis channel. First() throws InvalidOperationException on an empty D list.
                    _Instance.AddToolAxisChannel(GetFunctionParameter<int>(_CurrentCodeElement.Value, _CurrentCodeElement.Value.First().Value));
                    // As in the G915 decoder, a non-zero first D value turns UseShift on and D0
                    // turns it off.
                    _ProgramContext.SimulationContext.UseShift = (_CurrentCodeElement.Value.First().Value != 0);
                }
            }

            // Without any D word, ConstantManagement.D0 becomes the tool axis channel and UseShift
            // is left unchanged.
            if (!_Instance.ToolAxisChannel.Any())
            {
                _Instance.AddToolAxisChannel(ConstantManagement.D0);
            }
        }
        #endregion
        #endregion
    }
}
