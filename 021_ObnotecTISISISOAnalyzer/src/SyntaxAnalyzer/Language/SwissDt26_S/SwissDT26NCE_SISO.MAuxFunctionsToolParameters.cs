/*
 * Extends the Fanuc type A analysis with this language's codes: one method builds, per channel,
 * tables that map M code strings to function objects, and another turns a T code element into a
 * ToolSetFunction. The table method starts from the base class result and appends one shared set
 * of codes to each channel from 1 to the channel count. The tool path creates the function, sets
 * its geometry in DecodeGeometryTool from a P4201 element or else from the tool number, and puts
 * it at the front of the block's function list.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

#endregion NameSpaces

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    /// <summary>
    /// .ISO analysis of codes for the SwissDT26 version
    /// </summary>
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        /// <summary>
        /// Retrieves the list of specific m codes for the given ISO version.
        /// </summary>
        /// <param name="_NbChannel">Number of channels in the current context.</param>
        /// <param name="_Features">List of features for the given ISO version.</param>
        /// <returns>Returns the list of specific m codes for the given ISO version.</returns>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // Starts from the base class tables, so entries the base already defines stay in place
            // and this same dictionary object is what gets returned.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> _AuxFunctions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            // Built once and then shared, so every channel receives references to the same
            // function instances rather than separate ones.
            Dictionary<string, IInterpretableFunction> _LanguageSpecificMCodes = new Dictionary<string, IInterpretableFunction>();
            // The flag only picks which of the two classes handles the five codes; the set of code
            // strings is the same in both branches.
            if (_Features.IsGeometryToolManagement)
            {
                // Five code strings map to one class, each with its own instance.
                _LanguageSpecificMCodes.Add("M11162", new M11162Function());
                _LanguageSpecificMCodes.Add("M11169", new M11162Function());
                _LanguageSpecificMCodes.Add("M11176", new M11162Function());
                _LanguageSpecificMCodes.Add("M11194", new M11162Function());
                _LanguageSpecificMCodes.Add("M11230", new M11162Function());
            }
            else
            {
                // Same five codes as the other branch, handled by the _Geom class instead.
                _LanguageSpecificMCodes.Add("M11162", new M11162Function_Geom());
                _LanguageSpecificMCodes.Add("M11169", new M11162Function_Geom());
                _LanguageSpecificMCodes.Add("M11176", new M11162Function_Geom());
                _LanguageSpecificMCodes.Add("M11194", new M11162Function_Geom());
                _LanguageSpecificMCodes.Add("M11230", new M11162Function_Geom());
            }
            _LanguageSpecificMCodes.Add("M11071", new M11071Function());
            _LanguageSpecificMCodes.Add("M8356", new M8356Function());
            _LanguageSpecificMCodes.Add("M12253", new M12253Function());
            _LanguageSpecificMCodes.Add("M12612", new M12612Function());
            _LanguageSpecificMCodes.Add("M8349", new M8349Function());
            _LanguageSpecificMCodes.Add("M12619", new M12619Function());
            _LanguageSpecificMCodes.Add("M12626", new M12626Function());
            _LanguageSpecificMCodes.Add("M12633", new M12633Function());
            _LanguageSpecificMCodes.Add("M12640", new M12640Function());
            _LanguageSpecificMCodes.Add("M12647", new M12647Function());
            _LanguageSpecificMCodes.Add("M12654", new M12654Function());
            _LanguageSpecificMCodes.Add("M12661", new M12661Function());
            _LanguageSpecificMCodes.Add("M12668", new M12668Function());
            _LanguageSpecificMCodes.Add("M8796", new M8796Function());
            _LanguageSpecificMCodes.Add("M8803", new M8803Function());
            // From here on, the codes come in pairs that alternate between M8796Function and
            // M8803Function, so each pair reuses those two classes.
            _LanguageSpecificMCodes.Add("M8817", new M8796Function());
            _LanguageSpecificMCodes.Add("M8824", new M8803Function());
            _LanguageSpecificMCodes.Add("M8838", new M8796Function());
            _LanguageSpecificMCodes.Add("M8847", new M8803Function());
            _LanguageSpecificMCodes.Add("M8892", new M8796Function());
            _LanguageSpecificMCodes.Add("M8901", new M8803Function());
            _LanguageSpecificMCodes.Add("M11085", new M8796Function());
            _LanguageSpecificMCodes.Add("M11076", new M8803Function());

            // Channels are numbered from 1 up to and including _NbChannel; with a count of 0 or
            // less the loop does nothing and the base tables come back unchanged.
            for (int i = 1; i <= _NbChannel; i++)
            {
                // A channel the base did not define gets its own copy of the dictionary, so later
                // additions to one channel do not show up in another.
                if (!_AuxFunctions.ContainsKey(i))
                    _AuxFunctions.Add(i, new Dictionary<string, IInterpretableFunction>(_LanguageSpecificMCodes));
                else
                {
                    // Merging uses Add, so a code string the base already placed in this channel
                    // breaks the IDictionary Add contract on duplicate keys instead of being
                    // overwritten.
                    foreach (KeyValuePair<string, IInterpretableFunction> pair in _LanguageSpecificMCodes)
                        _AuxFunctions[i].Add(pair.Key, pair.Value);
                }
            }

            return _AuxFunctions;
        }

        /// <summary>
        /// Call to set tool parameters.
        /// </summary>
        /// <param name="_ProgramContext">Program context for the current analysis.</param>
        /// <param name="_Block">Block with T code.</param>
        /// <param name="_SyntaxAnalyserCodeElement">Syntax Analyzer element for T code with parameters.</param>
        /// <param name="_CodeElements">Block code elements.</param>
        /// <param name="_AuxFunctions">Function list.</param>
        public override void SetToolParameters(ProgramContext _ProgramContext, Block _Block, SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement, IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeElements, List<IInterpretableFunction> _AuxFunctions)
        {
            ToolSetFunction _Function = new ToolSetFunction();

            _Function.SetBlock(_Block);
            _Function.AllAxes = true;
            // NumeroOutil holds the T code's value, which DecodeGeometryTool later uses as the
            // fallback source for the geometry.
            _Function.NumeroOutil = _SyntaxAnalyserCodeElement.GetValue();
            _Function.NombreOutilMoteur = GetFunctionParameter<int>("PARAM_1480", _SyntaxAnalyserCodeElement.GetValue());

            // Must run after NumeroOutil is set, because the geometry fallback reads it.
            DecodeGeometryTool(_Function, _CodeElements, _ProgramContext);

            // Inserting at index 0 puts the tool change ahead of any functions already collected
            // for this block.
            _AuxFunctions.Insert(0, _Function);
        }

        /// <summary>
        /// Decodes geometry tool code elements and sets tool geometry.
        /// </summary>
        /// <param name="_Function">Function with tool information.</param>
        /// <param name="_SyntaxCodeElements">List of codes and their code elements.</param>
        /// <param name="_ProgramContext">Program context for syntax analysis.</param>
        public void DecodeGeometryTool(ToolSetFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Only the "P4201" key is acted on; every other code in the block is passed over here.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Pair in _SyntaxCodeElements)
            {
                if (_Pair.Key.Equals("P4201"))
                {
                    // Only the first element under P4201 is read; any further elements under that
                    // key are ignored.
                    _Function.SetGeometrieOutil(GetFunctionParameter<int>(
                        "P4201",
                        _Pair.Value.First().GetValue()));
                    // Only that first element is marked as processed; other P4201 elements keep
                    // whatever flag they already had.
                    _Pair.Value.First().IsProcessed = true;
                }
            }

            // The fallback runs only when no geometry was set, either because the block has no
            // P4201 or because the decoded value left GeometrieOutil empty.
            if (!_Function.GeometrieOutil.HasValue)
            {
                // Reuses the P4201 parameter lookup but feeds it the tool number, so a T code with
                // no P4201 still gets a geometry taken from the tool number itself.
                _Function.SetGeometrieOutil(GetFunctionParameter<int>("P4201", _Function.NumeroOutil));
            }
        }
    }
}
