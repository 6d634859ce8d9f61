/*
 * Decodes one keyword group of a parsed program line (the keyword text paired with every element
 * found for it) into a move function object. Both methods first report repeated occurrences of a
 * keyword as syntax errors, except for G28, G00 and G0. They then convert the first element's
 * value to a double and store it in the move's G28Points dictionary when the key belongs to a
 * fixed set of keywords. DecodeMoveValues does the same on a MoveFunction and also reads Inv into
 * aInv. Each element that is consumed is flagged IsParsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Base for creation of ISO languages
    /// </summary>
    public abstract partial class ISOLanguageBase : ILanguage
    {
        /// <summary>
        /// Works on any MoveFunctionBase and fills only G28Points; the key is the keyword text and
        /// the list holds every element found for that keyword.
        /// </summary>
        public void DecodeG28MoveValues(MoveFunctionBase _MoveFunction, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement, ProgramContext _ProgramContext)
        {
            // The three nested checks mean repeats are tolerated only for G28, G00 and G0; for
            // every other key, each element after the first is reported, so a key with three
            // elements logs two errors and only the first element is decoded.
            if (_SyntaxCodeElement.Key != SyntaxKeywords.G28.ToString())
            {
                if (_SyntaxCodeElement.Key != SyntaxKeywords.G00.ToString())
                {
                    if (_SyntaxCodeElement.Key != SyntaxKeywords.G0.ToString())
                    {
                        if (_SyntaxCodeElement.Value.Count > 1)
                        {
                            using (var _OtherSyntaxElementsIEnumerator = _SyntaxCodeElement.Value.Skip(1).GetEnumerator())
                            {
                                while (_OtherSyntaxElementsIEnumerator.MoveNext())
                                {
                                    SyntaxAnalyserCodeElement _currentSyntaxElement = _OtherSyntaxElementsIEnumerator.Current;
                                    // The exception is not thrown, only passed to
                                    // SyntaxErrorEventLog together with the offending element's
                                    // value, so decoding carries on after a repeat.
                                    SyntaxException _SyntaxException = new SyntaxException(SyntaxExceptionMessages.SyntaxErrorInSourceCode.ToString(), null);
                                    _SyntaxException.AddExceptionInformation(_currentSyntaxElement.Value);
                                    this.SyntaxErrorEventLog(_SyntaxException);
                                }
                            }
                        }
                    }
                }
            }
            // Only these keys are written to G28Points; string.Equals compares ordinally and
            // case-sensitively, so L and l are kept as separate entries.
            if (_SyntaxCodeElement.Key.Equals(SyntaxKeywords.G28u.ToString()) || _SyntaxCodeElement.Key.Equals(SyntaxKeywords.G28a.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.G28x.ToString()) || _SyntaxCodeElement.Key.Equals(SyntaxKeywords.G28y.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.G28z.ToString()) || _SyntaxCodeElement.Key.Equals(SyntaxKeywords.G29.ToString()) || 
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.v.ToString()) || _SyntaxCodeElement.Key.Equals(SyntaxKeywords.w.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.L.ToString()) || _SyntaxCodeElement.Key.Equals(SyntaxKeywords.l.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.P.ToString()))
            {
                // First() requires the list to hold at least one element; an element whose Name is
                // null is skipped and stays unflagged.
                if (_SyntaxCodeElement.Value.First().Name != (null))
                {
                    var _Name = _SyntaxCodeElement.Key;
                    // Checking ContainsKey before choosing between the indexer and Add keeps a
                    // repeated key from making Add throw; a later call for the same key replaces
                    // the stored value.
                    if (_MoveFunction.G28Points.ContainsKey(_Name))
                    {
                        // GetFunctionParameter receives both the keyword and the raw value text
                        // and returns the value as a double.
                        _MoveFunction.G28Points[_Name] = this.GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
                    }
                    else
                    {
                        _MoveFunction.G28Points.Add(_Name, this.GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value));
                    }
                    // Only the first element is flagged; the surplus elements reported above keep
                    // their current IsParsed state.
                    _SyntaxCodeElement.Value.First().IsParsed = true;
                }
            }
        }
        /// <summary>
        /// Follows the same repeat check and G28Points steps as DecodeG28MoveValues, but on a
        /// MoveFunction, and adds handling for the Inv keyword.
        /// </summary>
        public void DecodeMoveValues(MoveFunction _MoveFunction, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement, ProgramContext _ProgramContext)
        {
            if (_SyntaxCodeElement.Key != SyntaxKeywords.G28.ToString())
            {
                if (_SyntaxCodeElement.Key != SyntaxKeywords.G00.ToString())
                {
                    if (_SyntaxCodeElement.Key != SyntaxKeywords.G0.ToString())
                    {
                        if (_SyntaxCodeElement.Value.Count > 1)
                        {
                            using (var _OtherSyntaxElementsIEnumerator = _SyntaxCodeElement.Value.Skip(1).GetEnumerator())
                            {
                                while (_OtherSyntaxElementsIEnumerator.MoveNext())
                                {
                                    SyntaxAnalyserCodeElement _currentSyntaxElement = _OtherSyntaxElementsIEnumerator.Current;
                                    SyntaxException _SyntaxException = new SyntaxException(SyntaxExceptionMessages.SyntaxErrorInSourceCode.ToString(), null);
                                    _SyntaxException.AddExceptionInformation(_currentSyntaxElement.Value);
                                    this.SyntaxErrorEventLog(_SyntaxException);
                                }
                            }
                        }
                    }
                }
            }
            if (_SyntaxCodeElement.Key.Equals(SyntaxKeywords.G28u.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.G28a.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.G28x.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.G28y.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.G28z.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.G29.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.v.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.w.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.L.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.l.ToString()) ||
                _SyntaxCodeElement.Key.Equals(SyntaxKeywords.P.ToString()))
            {
                // Same precondition as above: the list must not be empty, and an element with a
                // null Name is neither stored nor flagged.
                if (_SyntaxCodeElement.Value.First().Name != (null))
                {
                    var _Name = _SyntaxCodeElement.Key;
                    if (_MoveFunction.G28Points.ContainsKey(_Name))
                    {
                        _MoveFunction.G28Points[_Name] = this.GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
                    }
                    else
                    {
                        _MoveFunction.G28Points.Add(_Name, this.GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value));
                    }
                    _SyntaxCodeElement.Value.First().IsParsed = true;
                }
            }
            // Inv is checked separately from the key set above and has no Name check, so the first
            // element's value is always converted when the key matches.
            if (_SyntaxCodeElement.Key.Equals(SyntaxKeywords.Inv.ToString()))
            {
                // Each call carrying Inv overwrites aInv, so the last Inv decoded for this move
                // wins.
                _MoveFunction.aInv = this.GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
                _SyntaxCodeElement.Value.First().IsParsed = true;
            }
        }
    }
}
