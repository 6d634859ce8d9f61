/*
 * Converts each line of an AvalonEdit document holding an ISO CNC program into text for a specific
 * machine, guided by the analyzer's interpreter results. ConvertToIsoPto walks the document lines
 * and sends each line that starts an interpreted block to one of four converters: straight move,
 * feed move, move/spindle ("tapping"), or generic. Lines without a matching block fall back to
 * variable substitution and spindle-number rewriting. Every converter calls GetConvertedIsoText,
 * which swaps variable references for interpreter values and normalises #n parameters. N numbers
 * can be prefixed, and two maps relate output lines and inserted N numbers back to source lines.
 */
using App.Holders;
using ICSharpCode.AvalonEdit.Document;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace TISIS.Generator
{
    public static partial class IsoPtoMachineConverter
    {
        #region Private Static Fields

        /// <summary>
        /// Matches D(...) and E(...) calls that begin a token, whose argument is a letter-prefixed
        /// variable, optionally with % and #, or a plain number of up to four digits with up to
        /// three decimals; the digits after the letter are what gets looked up as an interpreter
        /// variable. D and E share one set of groups.
        /// </summary>
        private static readonly Regex NonNumericExpresionsRegex = new Regex(@"(?<!\S)[DE]\((%?[A-Z](#)?(\d+)|\d{1,4}\.?(\d?\d?\d?)?)\)");
        /// <summary>
        /// Matches '#' followed by digits and captures the digits; for "X#5" the match is "#5" and
        /// the captured group is "5". It is used to detect #n arguments and to rewrite them.
        /// </summary>
        private static readonly Regex ParameterExpresionsRegex = new Regex(@"#(\d+)");
        /// <summary>
        /// Matches D(#n); ConvertToIsoPto reads the n values from it to build the set of numbers
        /// that inserted N codes must avoid.
        /// </summary>
        private static readonly Regex DExpresionsRegex = new Regex(@"D\((#(\d+))\)");
        /// <summary>
        /// Matches TNI(#n) or TIN(#n); for "TNI(#12)" the groups are "TNI", "#12" and "12", and
        /// GetLineN selects one of them by an embedded index.
        /// </summary>
        private static readonly Regex TNINExpresionsRegex = new Regex(@"(TNI|TIN)\((#(\d+))\)");
        /// <summary>
        /// Same pattern as ParameterExpresionsRegex, kept separately for JoinPTONumbers, which
        /// looks only at the first #n in a line.
        /// </summary>
        private static readonly Regex PTONumberRegex = new Regex(@"#(\d+)");

        #endregion Private Static Fields

        #region Public Static Methods

        /// <summary>
        /// Returns the converted program text. _LinesByConvertedLines maps output line counters to
        /// source line numbers, and _LinesByN maps each inserted N number to its source line.
        /// _AddNCode enables N insertion, _IsMdi disables variable substitution and limit lines,
        /// and _IsSimulator changes what the move converters emit.
        /// </summary>
        public static string ConvertToIsoPto(TextDocument _TextDocument, ISOAnalyzerChannelResult _IsoAnalyzerChannelResult, MachinePtoBase _Machine, short _Channel, bool _AddNCode, out Dictionary<int, int> _LinesByConvertedLines, out Dictionary<int, int> _LinesByN, bool _IsMdi, bool _IsSimulator)
        {
            // Both out maps are created before the null check, so callers get empty maps even when
            // the text comes back unconverted.
            _LinesByConvertedLines = new Dictionary<int, int>();
            _LinesByN = new Dictionary<int, int>();
            // Collects every n written as D(#n) anywhere in the program, so that generated N
            // numbers never collide with them.
            var _Ns = new List<int>();
            if (_IsoAnalyzerChannelResult == null)
            {
                return _TextDocument.Text;
            }
            // The first candidate N is derived from an embedded base value; _LinesByN is still
            // empty here, so this only adds the step.
            var _MinN = GetLineToInsertNCodeAfter(EmbeddedResourceReader.ReadInt32(2540), _LinesByN);
            // Running counter for output lines; it becomes the key of _LinesByConvertedLines and
            // advances once per physical line written.
            var _CurrentLine = EmbeddedResourceReader.ReadInt32(2544);
            var _ResultingText = new StringBuilder();
            foreach (var _Block in _IsoAnalyzerChannelResult.BlockList)
            {
                foreach (Match _Match in DExpresionsRegex.Matches(_Block.CompleteText))
                {
                    _Ns.Add(int.Parse(_Match.Groups[EmbeddedStringReader.ReadString(2841)].Value));
                }
            }

            // Seeds the interpretation data with the first interpreter result. Each later matched
            // line replaces it, so an unmatched line is converted with the data of the most recent
            // matched line before it.
            var _InterpreterResultForCheck = _IsoAnalyzerChannelResult.InterpreterResultList.FirstOrDefault();
            var _InterpretationDataForCheck = _InterpreterResultForCheck?.InterpretationData;
            foreach (var _Documentine in _TextDocument.Lines)
            {
                //Se utiliza el resultado para basarnos en las lineas que ha intarpretado en lugar del texto simplemente por si hay lineas que se interpretan fisicamente en mas de una
                var _BlockResult = _IsoAnalyzerChannelResult.InterpreterResultList.Where(pR => pR.Function.Block.StartOffset == _Documentine.Offset).ToList();
                StringBuilder _DocumentineConvertedText = null;
                if (_BlockResult.Count > EmbeddedResourceReader.ReadInt32(2548))
                {
                    _InterpretationDataForCheck = _BlockResult.First().InterpretationData;
                    // Dispatch order matters: a block accepted by NonTapping takes the move path
                    // even if IsFeedMoveBlock would also accept it. The tapping/generic branch is
                    // reached only when neither accepts it.
                    if (NonTapping(_BlockResult.First().Function.Block))
                    {
                        _DocumentineConvertedText = GetConvertedMoveFunction(_BlockResult.First().Function.Block, _Machine, _Channel, _TextDocument, _InterpretationDataForCheck, _IsMdi, _IsSimulator);
                    }
                    else if (IsFeedMoveBlock(_BlockResult.First().Function.Block))
                    {
                        _DocumentineConvertedText = GetConvertedFeedMoveFunction(_BlockResult.First().Function.Block, _Machine, _Channel, _TextDocument, _InterpretationDataForCheck, _IsMdi, _IsSimulator);
                    }
                    else
                    {
                        // A block counts as a move if its function, or any action in its action
                        // blocks, is a MoveFunctionBase, a ModalFunction, or an M-code move
                        // action.
                        bool _IsMove = _BlockResult.Any(pCE => pCE.Function is MoveFunctionBase);
                        _IsMove |= _BlockResult.Any(pCE => pCE.ActionBlockList.Any(pAB => pAB.ActionList.Any(pAA => pAA.Function is MoveFunctionBase)));
                        _IsMove |= _BlockResult.Any(pCE => pCE.Function is Obnotec.TISIS.ISOAnalyzer.Functions.ModalFunction);
                        // A block counts as spindle work if an action is a SpindleFunction, an
                        // M-code spindle action, or a generic M-code action whose function is a
                        // SpindleSpeedFunctionBase.
                        bool _IsSpindle = _BlockResult.Any(pCE => pCE.ActionBlockList.Any(pAB => pAB.ActionList.Any(pAA => pAA is Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.SpindleFunction)));
                        _IsMove |= _BlockResult.Any(pCE => pCE.ActionBlockList.Any(pAB => pAB.ActionList.Any(pAA => IsMCodeMoveAction(pAA))));
                        _IsSpindle |= _BlockResult.Any(pCE => pCE.ActionBlockList.Any(pAB => pAB.ActionList.Any(pAA => IsMCodeSpindleAction(pAA))));
                        _IsSpindle |= _BlockResult.Any(pCE => pCE.ActionBlockList.Any(pAB => pAB.ActionList.Any(pAA => pAA is Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.GenericMCodeAction && pAA.Function is SpindleSpeedFunctionBase)));
                        if (_IsMove | _IsSpindle)
                        {
                            // Only axes belonging to the requested channel are passed, so axis
                            // letters from other channels are not rewritten.
                            _DocumentineConvertedText = GetConvertedTappingMachineCode(_BlockResult.First().Function.Block, _Machine.Axes.Where(pA => pA.Channel == _Channel).ToList(), _Machine.Spindles, _IsMove, _IsSpindle, _TextDocument, _InterpretationDataForCheck, _IsMdi);
                        }
                        else
                        {
                            // Neither move nor spindle content: elements are copied with parameter
                            // and variable conversion only.
                            _DocumentineConvertedText = GetConvertedMachineCode(_BlockResult.First().Function.Block, _InterpretationDataForCheck, _TextDocument, _IsMdi);
                        }
                    }
                }
                // Reached when no converter ran for this line. The raw line text is used, with
                // variable substitution only once some interpretation data has been seen.
                if (_DocumentineConvertedText == null)
                {
                    _DocumentineConvertedText = new StringBuilder();
                    var _MText = _InterpretationDataForCheck != null ? GetConvertedIsoText(_TextDocument.GetText(_Documentine.Offset, _Documentine.Length), _InterpretationDataForCheck, _IsMdi) : _TextDocument.GetText(_Documentine.Offset, _Documentine.Length);
                    // When the line contains a parsable #n, the whole line text is replaced by
                    // what JoinPTONumbers returns; otherwise the text is kept.
                    var _MachineInstructionToExecute = JoinPTONumbers(_MText, _Machine.Spindles);
                    if (_MachineInstructionToExecute != null)
                    {
                        _MText = _MachineInstructionToExecute;
                    }

                    _DocumentineConvertedText.Append(_MText);
                }
                // Whitespace-only results add nothing to the output and no entries to either map.
                if (!string.IsNullOrWhiteSpace(_DocumentineConvertedText.ToString()))
                {
                    // An N is inserted only if GetContainsNInLine rejects the text, _AddNCode is
                    // set, the line has no N yet, the block count passes the embedded threshold,
                    // and the block has no "N" code element of its own.
                    if (!GetContainsNInLine(_DocumentineConvertedText.ToString()))
                    {
                        if (_AddNCode)
                        {
                            if (!_LinesByN.Values.Contains(_Documentine.LineNumber))
                            {
                                if (_BlockResult.Count > EmbeddedResourceReader.ReadInt32(2552))
                                {
                                    if (_BlockResult.First().Function.Block.CodeElementList.All(pCE => pCE.Code.Text != "N"))
                                    {
                                        // Steps past every number reserved by D(#n) calls before
                                        // choosing the N.
                                        while (_Ns.Contains(_MinN))
                                        {
                                            _MinN = _MinN + EmbeddedResourceReader.ReadInt32(2556);
                                        }
                                        // The N prefix goes into the output before the converted
                                        // text, on the same line.
                                        _ResultingText.Append($"N{_MinN} ");
                                        _LinesByN.Add(_MinN, _Documentine.LineNumber);
                                        // Moves the candidate past every number already present in
                                        // _LinesByN, ready for the next line.
                                        _MinN = GetLineToInsertNCodeAfter(_MinN, _LinesByN);
                                    }
                                }
                            }
                        }
                        var _LReplacement = _DocumentineConvertedText.ToString();
                        // Builds the separator set used to count the physical lines inside the
                        // converted text. Converters such as the move and tapping ones can return
                        // several lines for one source line.
                        var _Separators = new char[EmbeddedResourceReader.ReadInt32(2560)];
                        _Separators[EmbeddedResourceReader.ReadInt32(2564)] = (char)EmbeddedResourceReader.ReadInt32(2568);
                        // The number of split pieces bounds the loop below. Each iteration maps
                        // one output line counter to this source line.
                        var _ReplaceLinesNumber = _LReplacement.Split(_Separators).Length;
                        for (var _I = EmbeddedResourceReader.ReadInt32(2572); _I < _ReplaceLinesNumber; _I += EmbeddedResourceReader.ReadInt32(2580))
                        {
                            // Dictionary.Add throws if _CurrentLine repeats a key, so the counter
                            // must advance on every iteration.
                            _LinesByConvertedLines.Add(_CurrentLine, _Documentine.LineNumber);
                            _CurrentLine += EmbeddedResourceReader.ReadInt32(2576);
                        }
                        _ResultingText.Append(_DocumentineConvertedText);
                        // Each source line's output ends with a newline. The final Trim removes
                        // the last one and any leading whitespace.
                        _ResultingText.Append(Environment.NewLine);
                    }
                }
            }
            return _ResultingText.ToString().Trim();
        }

        #endregion Public Static Methods

        #region Private Static Methods

        /// <summary>
        /// Returns true when some code element's trimmed code equals an embedded string and its
        /// value equals a second embedded string; other cases return embedded constants. The result
        /// selects the straight-move converter.
        /// </summary>
        private static bool NonTapping(Block _Block)
        {
            var CodeElementList = _Block.CodeElementList;
            // Elements with another code, and elements whose value equals the first compared
            // string, return embedded constants instead of a comparison.
            return CodeElementList.Any(pCE =>
            {
                if (pCE.Code.Text.Trim() == EmbeddedStringReader.ReadString(3918))
                {
                    if (pCE.Value.Text != EmbeddedStringReader.ReadString(3921))
                    {
                        return pCE.Value.Text == EmbeddedStringReader.ReadString(3926);
                    }
                    return EmbeddedResourceReader.ReadInt32(3316) != 0;
                }
                return EmbeddedResourceReader.ReadInt32(3320) != 0;
            });
        }

        /// <summary>
        /// Rewrites each defined code element either as axis name, separator and converted value,
        /// or, when no axis of the channel matches, as its original document span. What follows the
        /// move depends on the last axis that matched, the simulator flag and MDI.
        /// </summary>
        private static StringBuilder GetConvertedMoveFunction(Block _Block, MachinePtoBase _Machine, short _Channel, TextDocument _TextDocument, InterpretationDataGeneral _InterpretationData, bool _IsMdi, bool _IsSimulator)
        {
            // The channel number is turned into an index into _Machine.Channels by subtracting an
            // embedded offset.
            var _ChannelOffset = _Channel - EmbeddedResourceReader.ReadInt32(2584);
            var _ResultingText = new StringBuilder();
            Axis _LastAxis = null;
            foreach (var _CodeElement in _Block.CodeElementList)
            {
                var _CEType = _CodeElement.CodeElementType;
                if (_CEType != EnumCodeElementType.Undefined)
                {
                    // An axis whose Type equals the code gets an embedded constant result.
                    // Otherwise an axis of the embedded Kind matches by Letter, and any other axis
                    // gets a second constant.
                    var _Axis = _Machine.Channels[_ChannelOffset].AxisConfiguration.Axes.FirstOrDefault(pA =>
                    {
                        if (pA.Type != _CodeElement.Code.Text)
                        {
                            if ((int)pA.Kind == EmbeddedResourceReader.ReadInt32(3332))
                            {
                                return pA.Letter == _CodeElement.Code.Text;
                            }
                            return EmbeddedResourceReader.ReadInt32(3336) != 0;
                        }
                        return EmbeddedResourceReader.ReadInt32(3340) != 0;
                    });
                    if (_Axis != null)
                    {
                        _ResultingText.Append(_Axis.Name + EmbeddedStringReader.ReadString(2861) + GetConvertedIsoText(_CodeElement.Value.Text, _InterpretationData, _IsMdi));
                        // Only the last matched axis is kept; it alone decides the limit value and
                        // wrapping appended below.
                        _LastAxis = _Axis;
                    }
                    else
                    {
                        // Copies the text from the start of the code to the end of the value, so
                        // the original spacing between them is preserved.
                        _ResultingText.Append(_TextDocument.GetText(_CodeElement.Code.Offset, _CodeElement.Value.Offset + _CodeElement.Value.Length - _CodeElement.Code.Offset));
                    }

                    _ResultingText.Append(" ");
                }
            }
            // In simulator mode, the move text built above is discarded. The result is only the
            // embedded prefix, the axis name, the separator and a signed limit.
            if (_LastAxis != null & _IsSimulator)
            {
                var _SimulatorText = new StringBuilder();
                _SimulatorText.Append(EmbeddedStringReader.ReadString(2864));
                _SimulatorText.Append(_LastAxis.Name);
                _SimulatorText.Append(EmbeddedStringReader.ReadString(2861));
                // The sign switches to the alternate embedded value only when the axis is inverted
                // and the machine is mirrored; either condition alone keeps the default.
                var _Sign = EmbeddedResourceReader.ReadInt32(2588);
                if (_LastAxis.IsInverted && _Machine.IsMirrored)
                {
                    _Sign = EmbeddedResourceReader.ReadInt32(2592);
                }
                // The positive limit is chosen when the move text contains one embedded marker,
                // and the negative limit when it contains the other. If it contains neither, no
                // number is appended.
                if (_ResultingText.ToString().Trim().Contains(EmbeddedStringReader.ReadString(2873)))
                {
                    _SimulatorText.Append(_LastAxis.PositiveLimit * _Sign);
                }
                else if (_ResultingText.ToString().Trim().Contains(EmbeddedStringReader.ReadString(2880)))
                {
                    _SimulatorText.Append(_LastAxis.NegativeLimit * _Sign);
                }
                return _SimulatorText;
            }
            var _Ret = new StringBuilder();
            if (_LastAxis != null)
            {
                // Axes of this embedded Kind get a single line: the move text, prefixed unless it
                // already contains an embedded marker. No limit line is added.
                if ((int)_LastAxis.Kind == EmbeddedResourceReader.ReadInt32(2596))
                {
                    if (!_ResultingText.ToString().Trim().Contains(EmbeddedStringReader.ReadString(2887)))
                    {
                        _Ret.Append(EmbeddedStringReader.ReadString(2894));
                        _Ret.Append(_ResultingText);
                        return _Ret;
                    }
                    return _ResultingText;
                }
                // An axis with a non-blank Type has its move line wrapped between two embedded
                // strings, one before and one after the newline.
                if (!string.IsNullOrWhiteSpace(_LastAxis.Type))
                {
                    _Ret.Append(EmbeddedStringReader.ReadString(2903));
                }
                _Ret.Append(_ResultingText);
                _Ret.Append(Environment.NewLine);
                if (!string.IsNullOrWhiteSpace(_LastAxis.Type))
                {
                    _Ret.Append(EmbeddedStringReader.ReadString(2912));
                }
                // Outside MDI a second, limit line follows, built the same way as in simulator
                // mode, with the same inverted-and-mirrored sign rule.
                if (!_IsMdi)
                {
                    _Ret.Append(EmbeddedStringReader.ReadString(2864));
                    _Ret.Append(_LastAxis.Name);
                    _Ret.Append(EmbeddedStringReader.ReadString(2861));
                    var _Sign = EmbeddedResourceReader.ReadInt32(2600);
                    if (_LastAxis.IsInverted)
                    {
                        if (_Machine.IsMirrored)
                        {
                            _Sign = EmbeddedResourceReader.ReadInt32(2604);
                        }
                    }
                    if (_ResultingText.ToString().Trim().Contains(EmbeddedStringReader.ReadString(2873)))
                    {
                        _Ret.Append(_LastAxis.PositiveLimit * _Sign);
                    }
                    else if (_ResultingText.ToString().Trim().Contains(EmbeddedStringReader.ReadString(2880)))
                    {
                        _Ret.Append(_LastAxis.NegativeLimit * _Sign);
                    }
                }
            }
            else
            {
                // No element matched an axis, so the element text is returned unchanged with no
                // trailing line.
                _Ret = _ResultingText;
            }
            return _Ret;
        }

        /// <summary>
        /// True when some element has the same trimmed code tested by NonTapping and the value
        /// equals a different embedded string; elements with other codes give an embedded constant.
        /// </summary>
        private static bool IsFeedMoveBlock(Block _Block)
        {
            var CodeElementList = _Block.CodeElementList;
            return CodeElementList.Any(pCE =>
            {
                if (pCE.Code.Text.Trim() == EmbeddedStringReader.ReadString(3918))
                {
                    return pCE.Value.Text == EmbeddedStringReader.ReadString(3931);
                }
                return EmbeddedResourceReader.ReadInt32(3324) != 0;
            });
        }

        /// <summary>
        /// Works like GetConvertedMoveFunction, but axes are matched by Letter only and no limits
        /// are used. The follow-up line repeats the last axis assignment instead.
        /// </summary>
        private static StringBuilder GetConvertedFeedMoveFunction(Block _Block, MachinePtoBase _Machine, short _Channel, TextDocument _TextDocument, InterpretationDataGeneral _InterpretationData, bool _IsMdi, bool _IsSimulator)
        {
            var _ChannelOffset = _Channel - EmbeddedResourceReader.ReadInt32(2608);
            var _ResultingText = new StringBuilder();
            var _AxisText = "";
            Axis _LastAxis = null;
            foreach (var _CodeElement in _Block.CodeElementList)
            {
                var _CEType = _CodeElement.CodeElementType;
                if (_CEType != EnumCodeElementType.Undefined)
                {
                    var _Axis = _Machine.Channels[_ChannelOffset].AxisConfiguration.Axes.FirstOrDefault(pA => pA.Letter == _CodeElement.Code.Text);
                    if (_Axis != null)
                    {
                        // _AxisText is overwritten for each matched axis, so the follow-up line
                        // carries only the last one.
                        _AxisText = _Axis.Name + EmbeddedStringReader.ReadString(2861) + GetConvertedIsoText(_CodeElement.Value.Text, _InterpretationData, _IsMdi);
                        _ResultingText.Append(_AxisText);
                        _LastAxis = _Axis;
                    }
                    else
                    {
                        _ResultingText.Append(_TextDocument.GetText(_CodeElement.Code.Offset, _CodeElement.Value.Offset + _CodeElement.Value.Length - _CodeElement.Code.Offset));
                    }

                    _ResultingText.Append(" ");
                }
            }
            var _Ret = new StringBuilder();
            if (_LastAxis != null)
            {
                // The move line is written in MDI or when not simulating. Outside MDI an embedded
                // prefix plus the last axis assignment follows, so a non-MDI simulator run emits
                // only that second part.
                if (_IsMdi || !_IsSimulator)
                {
                    _Ret.Append(_ResultingText);
                    _Ret.Append(Environment.NewLine);
                }
                if (!_IsMdi)
                {
                    _Ret.Append(EmbeddedStringReader.ReadString(2864));
                    _Ret.Append(_AxisText);
                }
            }
            else
            {
                _Ret = _ResultingText;
            }
            return _Ret;
        }

        /// <summary>
        /// Looks only at the first #n in the text. If its captured number parses, the result is
        /// another group of that match followed by the mapped spindle number. If there is no match
        /// or no parsable number, the result is null and the caller keeps the text.
        /// </summary>
        private static string JoinPTONumbers(string _Text, IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle> _Spindles)
        {
            if (PTONumberRegex.IsMatch(_Text))
            {
                var _Match = PTONumberRegex.Match(_Text);
                var _NumberString = _Match.Groups[EmbeddedResourceReader.ReadInt32(2612)].Value;
                if (int.TryParse(_NumberString, out var _ParameterNumber))
                {
                    var _FinalSpindle = GetSpindleUnitNumber(_ParameterNumber, _Spindles);
                    return _Match.Groups[EmbeddedResourceReader.ReadInt32(2620)].Value + _FinalSpindle.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the spindle whose SpindleUnit equals the given number and parses the tail of its
        /// Name from an embedded index. The input is returned unchanged when no spindle matches or
        /// the tail is not numeric.
        /// </summary>
        private static int GetSpindleUnitNumber(int _Spindle, IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle> _Spindles)
        {
            var _Ret = _Spindles.FirstOrDefault(pC => pC.SpindleUnit == _Spindle);
            if (_Ret != null && int.TryParse(_Ret.Name.Substring(EmbeddedResourceReader.ReadInt32(2760)), out var _Number))
            {
                return _Number;
            }
            return _Spindle;
        }

        /// <summary>
        /// A spindle found by unit is reported by comparing its SpindleType with an embedded value.
        /// An unknown unit gets an embedded constant.
        /// </summary>
        private static bool SpindleIsInAnyChannel(int _Spindle, IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle> _Spindles)
        {
            var _Ret = _Spindles.FirstOrDefault(pC => pC.SpindleUnit == _Spindle);
            if (_Ret != null)
            {
                return (int)_Ret.SpindleType == EmbeddedResourceReader.ReadInt32(2764);
            }
            return EmbeddedResourceReader.ReadInt32(2768) != 0;
        }

        /// <summary>
        /// Splits the parameter into a quotient and a remainder using embedded divisors. The
        /// quotient is mapped to a spindle number and the remainder is formatted with an embedded
        /// format string; the result is their concatenation.
        /// </summary>
        private static string GetConvertedPTONumber(int _ParameterNumber, IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle> _Spindles)
        {
            var _Division = _ParameterNumber / EmbeddedResourceReader.ReadInt32(2752);
            var _Remainder = _ParameterNumber % EmbeddedResourceReader.ReadInt32(2756);
            var _RemainderString = _Remainder.ToString(EmbeddedStringReader.ReadString(2996));
            var _FinalSpindle = GetSpindleUnitNumber(_Division, _Spindles);
            return _FinalSpindle.ToString() + _RemainderString;
        }

        /// <summary>
        /// Returns null when the block has no "TOMASELA" element, letting the caller skip the speed
        /// line. Otherwise it builds "TOMASELA" plus the converted value, then " S" plus its
        /// converted value if an S element exists.
        /// </summary>
        private static StringBuilder GetConvertedSpindleSpeedFunctions(Block _Block, InterpretationDataGeneral _InterpretationData, bool _IsMdi)
        {
            var _First = _Block.CodeElementList.FirstOrDefault(pCE => pCE.Code.Text == "TOMASELA");
            if (_First != null)
            {
                var _Ret = new StringBuilder();
                _Ret.Append("TOMASELA");
                _Ret.Append(GetConvertedIsoText(_First.Value.Text, _InterpretationData, _IsMdi));
                var _Second = _Block.CodeElementList.FirstOrDefault(pCE => pCE.Code.Text == "S");
                if (_Second != null)
                {
                    _Ret.Append(" S");
                    _Ret.Append(GetConvertedIsoText(_Second.Value.Text, _InterpretationData, _IsMdi));
                }

                return _Ret;
            }
            return null;
        }

        /// <summary>
        /// Copies the block element by element without separators between elements. Elements with a
        /// value get a normalised code span plus the converted value; the rest get their code span
        /// or, for the skippable type, their ToString form.
        /// </summary>
        private static StringBuilder GetConvertedMachineCode(Block _Block, InterpretationDataGeneral _InterpretationData, TextDocument _TextDocument, bool _IsMdi)
        {
            var _ResultingText = new StringBuilder();
            var _HasSkippableElements = HasSkippableElements(_Block);
            foreach (var _CodeElement in _Block.CodeElementList)
            {
                var _IsSkippableType = (int)_CodeElement.CodeElementType == EmbeddedResourceReader.ReadInt32(2676);
                // An element is dropped only when both hold: the block-level flag matches an
                // embedded value and the element is of the skippable type.
                if (!((_HasSkippableElements ? 1 : 0) == EmbeddedResourceReader.ReadInt32(2680) & _IsSkippableType))
                {
                    // A value offset above the embedded threshold means the element carries a
                    // value. The code part runs from the code start up to the value and is passed
                    // through #n normalisation.
                    if (_CodeElement.Value.Offset > EmbeddedResourceReader.ReadInt32(2684))
                    {
                        _ResultingText.Append(JoinParameterRegExMatches(_TextDocument.GetText(_CodeElement.Code.Offset, _CodeElement.Value.Offset - _CodeElement.Code.Offset)));
                        _ResultingText.Append(GetConvertedIsoText(_CodeElement.Value.Text, _InterpretationData, _IsMdi));
                    }
                    else
                    {
                        string _ElementText = null;
                        if (_IsSkippableType)
                        {
                            _ElementText = _CodeElement.ToString();
                        }
                        else
                        {
                            _ElementText = _TextDocument.GetText(_CodeElement.Code.Offset, _CodeElement.Code.Length);
                        }
                        _ResultingText.Append(_ElementText);
                    }
                }
            }
            return _ResultingText;
        }

        /// <summary>
        /// Emits an optional spindle-speed line, then rewrites each defined element: axis letters
        /// become axis names, axis types become type plus axis number, and spindle parameters are
        /// remapped. Diameter values are halved by an embedded divisor, and signs are flipped for
        /// mirrored axes.
        /// </summary>
        private static StringBuilder GetConvertedTappingMachineCode(Block _Block, IList<Axis> _Axes, IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle> _Spindles, bool _IsMove, bool _IsSpindle, TextDocument _TextDocument, InterpretationDataGeneral _InterpretationData, bool _IsMdi)
        {
            var _ResultingText = new StringBuilder();
            var _SpindleSpeedText = GetConvertedSpindleSpeedFunctions(_Block, _InterpretationData, _IsMdi);
            if (_SpindleSpeedText != null)
            {
                _ResultingText.Append(_SpindleSpeedText);
                _ResultingText.Append(Environment.NewLine);
            }
            // The spindle parameter is read only for spindle blocks, from the element with an
            // embedded code, and only if its value is a plain integer. Otherwise both spindle
            // branches below are skipped.
            int? _SpindleParameter = null;
            if (_IsSpindle)
            {
                var _ParameterElement = _Block.CodeElementList.FirstOrDefault(pCE => pCE.Code.Text.Trim() == EmbeddedStringReader.ReadString(2990));
                if (_ParameterElement != null)
                {
                    if (int.TryParse(_ParameterElement.Value.Text, out var _Parameter))
                    {
                        _SpindleParameter = _Parameter;
                    }
                }
            }
            foreach (var _CodeElement in _Block.CodeElementList)
            {
                if (_CodeElement.CodeElementType != EnumCodeElementType.Undefined)
                {
                    if (_Axes != null)
                    {
                        // TOMASELA and S were already written by
                        // GetConvertedSpindleSpeedFunctions, so they are skipped here to avoid
                        // duplicating them.
                        if (_CodeElement.Code.Text == "TOMASELA" || _CodeElement.Code.Text == "S")
                        {
                            continue;
                        }
                        var _Sign = EmbeddedResourceReader.ReadInt32(2708);
                        var _CodeAxis = _Axes.FirstOrDefault(pA =>
                        {
                            if (pA.Letter != _CodeElement.Code.Text)
                            {
                                return pA.Type == _CodeElement.Code.Text;
                            }
                            return EmbeddedResourceReader.ReadInt32(3328) != 0;
                        });
                        // The sign comes from the current channel's mirrored-axes list. When no
                        // axis matched, the lookup is done with null and the default sign stays.
                        if (_InterpretationData.ChannelDataList[_InterpretationData.CurrentChannel].MirroredAxes.Contains(_CodeAxis))
                        {
                            _Sign = EmbeddedResourceReader.ReadInt32(2712);
                        }
                        if (_IsMove && _Axes.Any(pA => pA.Letter == _CodeElement.Code.Text))
                        {
                            var _Axis = _Axes.FirstOrDefault(pA => pA.Letter == _CodeElement.Code.Text);
                            var _ValueText = GetConvertedIsoText(_CodeElement.Value.Text, _InterpretationData, _IsMdi);
                            // Diameter-programmed axes have numeric values divided by an embedded
                            // divisor before being written in invariant-culture format.
                            if (_Axis != null && _Axis.IsDiameter && double.TryParse(_ValueText, out var _Diameter))
                            {
                                var _Radius = _Diameter / EmbeddedResourceReader.ReadDouble(2716);
                                _ValueText = _Radius.ToString(CultureInfo.InvariantCulture);
                            }
                            // The value is multiplied by the sign only when the sign is below an
                            // embedded threshold and the value parses as a number.
                            if (_Sign < EmbeddedResourceReader.ReadInt32(2724) && double.TryParse(_ValueText, out var _Position))
                            {
                                _Position *= _Sign;
                                _ValueText = _Position.ToString(CultureInfo.InvariantCulture);
                            }
                            _ResultingText.Append(_Axis?.Name + EmbeddedStringReader.ReadString(2861) + _ValueText);
                        }
                        else if (_IsMove && _Axes.Any(pA => pA.Type == _CodeElement.Code.Text))
                        {
                            var _Axis = _Axes.FirstOrDefault(pA => pA.Type == _CodeElement.Code.Text);
                            // The axis number is the part of the Name after the Letter; for Name
                            // "X2" and Letter "X" it is 2. int.Parse throws if that remainder is
                            // not an integer.
                            var _AxisNumber = int.Parse(new string(_Axis != null ? _Axis.Name.Skip(_Axis.Letter.Length).ToArray() : null));
                            var _ValueText = GetConvertedIsoText(_CodeElement.Value.Text, _InterpretationData, _IsMdi);
                            if (_Axis != null && _Axis.IsDiameter && double.TryParse(_ValueText, out var _Diameter))
                            {
                                var _Radius = _Diameter / EmbeddedResourceReader.ReadDouble(2728);
                                _ValueText = _Radius.ToString(CultureInfo.InvariantCulture);
                            }
                            if (_Sign < EmbeddedResourceReader.ReadInt32(2736) && double.TryParse(_ValueText, out var _Position))
                            {
                                _Position *= _Sign;
                                _ValueText = _Position.ToString(CultureInfo.InvariantCulture);
                            }
                            _ResultingText.Append(_CodeElement.Code.Text + _AxisNumber.ToString() + EmbeddedStringReader.ReadString(2861) + _ValueText);
                        }
                        else if (_SpindleParameter.HasValue && _CodeElement.Code.Text.Trim() == EmbeddedStringReader.ReadString(2990))
                        {
                            // The parameter element is rewritten as its code followed by the
                            // spindle-mapped number from GetConvertedPTONumber.
                            _ResultingText.Append(EmbeddedStringReader.ReadString(2990) + GetConvertedPTONumber(_SpindleParameter.Value, _Spindles));
                        }
                        else if (_SpindleParameter.HasValue && _CodeElement.Code.Text.Trim() == EmbeddedStringReader.ReadString(2993))
                        {
                            // The spindle unit is the parameter divided by an embedded value. If
                            // SpindleIsInAnyChannel accepts it, the code gets the mapped spindle
                            // number; otherwise the element is written under the parameter code.
                            if (SpindleIsInAnyChannel(_SpindleParameter.Value / EmbeddedResourceReader.ReadInt32(2740), _Spindles))
                            {
                                var _SpindleNumber = GetSpindleUnitNumber(_SpindleParameter.Value / EmbeddedResourceReader.ReadInt32(2744), _Spindles);
                                _ResultingText.Append(_CodeElement.Code.Text + _SpindleNumber.ToString() + EmbeddedStringReader.ReadString(2861) + GetConvertedIsoText(_CodeElement.Value.Text, _InterpretationData, _IsMdi));
                            }
                            else
                            {
                                _ResultingText.Append(EmbeddedStringReader.ReadString(2990) + GetConvertedIsoText(_CodeElement.Value.Text, _InterpretationData, _IsMdi));
                            }
                        }
                        else
                        {
                            string _ElementText;
                            // Any other element keeps its text, including the value when it has
                            // one, after variable substitution.
                            if (_CodeElement.Value.Offset > EmbeddedResourceReader.ReadInt32(2748))
                            {
                                _ElementText = _TextDocument.GetText(_CodeElement.Code.Offset, _CodeElement.Value.Offset + _CodeElement.Value.Length - _CodeElement.Code.Offset);
                            }
                            else
                            {
                                _ElementText = _TextDocument.GetText(_CodeElement.Code.Offset, _CodeElement.Code.Length);
                            }
                            _ResultingText.Append(GetConvertedIsoText(_ElementText, _InterpretationData, _IsMdi));
                        }
                    }
                    // A space follows every defined element, including ones that were skipped or
                    // produced no text.
                    _ResultingText.Append(" ");
                }
            }
            return _ResultingText;
        }

        /// <summary>
        /// Maps the number in each line's TNI(#n) or TIN(#n) to that line's number. Two lines with
        /// the same number make Dictionary.Add throw.
        /// </summary>
        private static IDictionary<int, int> GetLinesByLineN(TextDocument _TextDocument)
        {
            var _Ret = new Dictionary<int, int>();
            foreach (var _Line in _TextDocument.Lines)
            {
                var _N = GetLineN(_TextDocument.GetText(_Line.Offset, _Line.Length).Trim());
                if (_N.HasValue)
                {
                    _Ret.Add(_N.Value, _Line.LineNumber);
                }
            }
            return _Ret;
        }

        /// <summary>
        /// Returns the first number at or after _RelativeTo plus an embedded step that is not yet a
        /// key of _LinesByN, moving by an embedded step each time.
        /// </summary>
        private static int GetLineToInsertNCodeAfter(int _RelativeTo, IDictionary<int, int> _LinesByN)
        {
            var _Ret = _RelativeTo + EmbeddedResourceReader.ReadInt32(2624);
            while (_LinesByN.ContainsKey(_Ret))
            {
                _Ret += EmbeddedResourceReader.ReadInt32(2628);
            }

            return _Ret;
        }

        /// <summary>
        /// Returns null when the line has no TNI/TIN call or the selected group does not parse as
        /// an int.
        /// </summary>
        private static int? GetLineN(string _LinString)
        {
            if (TNINExpresionsRegex.IsMatch(_LinString))
            {
                var _String = TNINExpresionsRegex.Match(_LinString).Groups[EmbeddedResourceReader.ReadInt32(2632)].Value;
                var _Ret = 0;

                if (int.TryParse(_String, out _Ret))
                {
                    return _Ret;
                }
            }

            return null;
        }

        /// <summary>
        /// For text starting with an embedded prefix, the result is whether it also contains
        /// another embedded string; any other text gets an embedded constant. A true result stops N
        /// insertion.
        /// </summary>
        private static bool GetContainsNInLine(string _LinString)
        {
            if (_LinString.StartsWith(EmbeddedStringReader.ReadString(2921)))
            {
                return _LinString.Contains(EmbeddedStringReader.ReadString(2924));
            }

            return EmbeddedResourceReader.ReadInt32(2640) != 0;
        }

        /// <summary>
        /// Outside MDI, D(...) and E(...) arguments that are not #n or a plain number are replaced
        /// with the variable's current value, looked up as local or global per the channel's
        /// rules. In MDI the text is kept except for #n normalisation.
        /// </summary>
        private static string GetConvertedIsoText(string _Content, InterpretationDataGeneral _InterpretationData, bool _IsMdi)
        {
            var _Ret = _Content;
            if (!_IsMdi)
            {
                // The matches come from the text as it was before any replacement, so substituted
                // values are not matched again.
                foreach (Match _ElementVariableMatch in NonNumericExpresionsRegex.Matches(_Ret))
                {
                    // A plain number captures no variable digits, so it does not parse and is kept.
                    if (int.TryParse(_ElementVariableMatch.Groups[EmbeddedResourceReader.ReadInt32(2664)].Value, out var _Value) && !ParameterExpresionsRegex.IsMatch(_ElementVariableMatch.Groups[EmbeddedResourceReader.ReadInt32(2668)].Value))
                    {
                        // Whether the variable is local is decided by the current channel's
                        // variable table, and the lookup then uses that scope.
                        var _IsLocal = _InterpretationData.ChannelDataList[_InterpretationData.CurrentChannel].Variables.IsLocal(_Value);
                        // The reference stays as written unless the variable exists and holds a
                        // value.
                        if (_InterpretationData.ContainsVariable(_Value, _IsLocal))
                        {
                            var _InterpretationValue = _InterpretationData.GetVariableValue(_Value, _IsLocal);
                            if (_InterpretationValue.HasValue)
                            {
                                // String.Replace swaps every occurrence of the selected group's
                                // text anywhere in the string, not only at this match.
                                _Ret = _Ret.Replace(_ElementVariableMatch.Groups[EmbeddedResourceReader.ReadInt32(2672)].Value, _InterpretationValue.ToString());
                            }
                        }
                    }
                }
            }

            // #n normalisation runs in both MDI and normal mode.
            _Ret = JoinParameterRegExMatches(_Ret);
            return _Ret;
        }

        /// <summary>
        /// For each #digits match, replaces that text everywhere in the string with "#" plus the
        /// digits, after trimming leading characters of an embedded kind.
        /// </summary>
        private static string JoinParameterRegExMatches(string _Content)
        {
            var _Ret = _Content;
            foreach (Match _ElementVariableMatch in ParameterExpresionsRegex.Matches(_Ret))
            {
                // The trim set is rebuilt on every match from embedded length, index and character
                // values.
                var _TrimChars = new char[EmbeddedResourceReader.ReadInt32(2652)];
                _TrimChars[EmbeddedResourceReader.ReadInt32(2656)] = (char)EmbeddedResourceReader.ReadInt32(2660);
                _Ret = _Ret.Replace(_ElementVariableMatch.Groups[EmbeddedResourceReader.ReadInt32(2644)].Value, "#" + _ElementVariableMatch.Groups[EmbeddedResourceReader.ReadInt32(2648)].Value.TrimStart(_TrimChars));
            }

            return _Ret;
        }

        #endregion Private Static Methods
    }
}
