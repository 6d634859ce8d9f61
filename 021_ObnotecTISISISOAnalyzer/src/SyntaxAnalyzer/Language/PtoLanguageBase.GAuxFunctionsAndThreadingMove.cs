/*
 * Maps one parsed parameter entry onto a threading linear move, and builds the per-channel table
 * of auxiliary functions for this language. DecodeThreadingMoveValuePto handles one key and its
 * list of code elements per call, so its checks run independently for each key. Because of that,
 * the imperial flag set by an earlier key can be overwritten by a later one.
 * GetLanguageSpecificGAuxFunctions fills one table of named functions and gives each channel from
 * 2 upward its own copy of it.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// Handles one key per call; a key matched by none of the branches changes nothing except
        /// through the final imperial check, which runs on every call.
        /// </summary>
        public void DecodeThreadingMoveValuePto(ThreadingLinearMovePto _MoveFunction, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement)
        {
            if (_SyntaxCodeElement.Key == "PARAM023")
            {
                if (_SyntaxCodeElement.Key == "PARAM024")
                {
                    if (_SyntaxCodeElement.Value.Count() > 16)
                    {
                        foreach (var _Element in _SyntaxCodeElement.Value.Skip(15))
                        {
                            var ___Exception = new SyntaxException("Parameter not Semantically bound", _Element.LINE);
                            Errors.Add(___Exception);
                        }
                    }
                }
            }
            // Any of these six keys sets ThreadingType from the first element; First() throws if
            // the element list is empty.
            if (_SyntaxCodeElement.Key == "PARAM026" || _SyntaxCodeElement.Key == "PARAM030" || _SyntaxCodeElement.Key == "PARAM045" || _SyntaxCodeElement.Key == "PARAM061" || _SyntaxCodeElement.Key == "PARAM062" || _SyntaxCodeElement.Key == "PARAM063")
            {
                _MoveFunction.ThreadingType = GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First());
                // IsImperial becomes true only when the first element's LINE equals 1, so a later
                // matching key can reset it to false.
                _MoveFunction.IsImperial = _SyntaxCodeElement.Value.First().LINE == 1;
            }
            if (_SyntaxCodeElement.Key == "PARAM065")
            {
                _MoveFunction.ThreadingPerUnit = GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First());
                _MoveFunction.IsImperial = _SyntaxCodeElement.Value.First().LINE == 1;
            }
            // Whenever IsImperial is false after the checks above, ThreadingPerUnit is replaced by
            // the integer parsed from ISOLanguageData.PARAM065, so a PARAM065 value read on a
            // non-imperial call does not survive; int.Parse throws if that text is not an integer.
            if (!_MoveFunction.IsImperial)
                _MoveFunction.ThreadingPerUnit = int.Parse(ISOLanguageData.PARAM065);
        }
        /// <summary>
        /// Channel 1 gets no entry here; only channels numbered 2 and above receive this table.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> _Res = new Dictionary<int, IDictionary<string, IInterpretableFunction>>();
            var _Dico = new Dictionary<string, IInterpretableFunction>();
            _Dico.Add("START_TOOL95", new StartToolPtoFunction());
            _Dico.Add("END_TOOL95", new StartToolPtoFunction());
            _Dico.Add("PAUSE_IN_ROOT", new PauseInRootPtoFunction());
            _Dico.Add("BREAK_CRANKSHAFT", new BreakCrankShaftPtoFunction());
            _Dico.Add("END_CRANKSHAFT_BREAK", new CrankShaftBreakEndPtoFunction());
            _Dico.Add("SET_CUTTING_RESTING_CRANKSHAFT_BREAK", new SetCrankShaftCuttingRestingPtoFunction());
            _Dico.Add("CRANKSHAFT_ERROR_CORRECTION", new CrankShaftErrorCorrectionPtoFunction());
            _Dico.Add("CLOSE_TEMP_FILE", new CloseTempFilePtoFunction());
            _Dico.Add("OPEN_TEMP_FILE", new OpenTempFilePtoFunction());
            _Dico.Add("FULL_CORRECTION_TOOLS_WITH_TABLE", new FullCorrectionToolsWithTablesPtoFunction());
            _Dico.Add("FIND_PAIR", new FindPairComponentPtoFunction());
            _Dico.Add("FEED_INIT_TOOL", new FeedInitToolPtoFunction());
            _Dico.Add("FEED_FIN_TOOL", new FeedFinToolPtoFunction());
            _Dico.Add("UN_USE_TOOLS", new UnUseToolsPtoFunction());
            _Dico.Add("FORCE_M0_TOOL", new ForceM0ToolPtoFunction());
            _Dico.Add("GET_SET_POINT_ANGLE_POSIT", new GetSetPointAnglePositionPtoFunction());
            _Dico.Add("SET_SET_POINT_ANGLE_POSIT", new SetSetPointAnglePositionFunction());
            // Every channel number from 2 up to _NbChannel gets an entry. With _NbChannel
            // below 2 the result is empty. For example, _NbChannel = 5 yields keys 2 to 5.
            for (int _I = 2; _I <= _NbChannel; _I++)
            {
                // Copying before each Add gives every channel its own dictionary holding the same
                // function instances, so adding or removing a key for one channel leaves the
                // others unchanged.
                _Dico = new Dictionary<string, IInterpretableFunction>(_Dico);
                _Res.Add(_I, _Dico);
            }
            return _Res;
        }
    }
}
