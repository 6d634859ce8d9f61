/*
 * Turns code elements whose address matches a resource string into auxiliary function objects and
 * appends them to the caller's list. Each untreated element's value is parsed, and if it falls
 * below an embedded limit, the companion codes on the same block are gathered and a speed is read
 * from secondary codes. The number of companions, then the main value, decides which function type
 * is built. Syntax errors are added to this.Exceptions rather than thrown, and the Treated flags
 * on the elements are the state this pass reads and changes.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    using System.Collections.Generic;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using System;
    using System.Globalization;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using System.Linq;
    using Singletons;

    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// Builds nothing when _CodeElements is empty. Results go only into _AuxFunctions,
        /// this.Exceptions and the Treated flags, so elements already flagged by an earlier pass
        /// are skipped here.
        /// </summary>
        protected override void MCodeTreatment(
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeElements,
            List<IInterpretableFunction> _AuxFunctions,
            ProgramContext _ProgramContext)
        {
            // Each dictionary entry is one group of elements, and the companion lookup and the
            // final Treated marking only look inside the current group.
            foreach (var _Token in _CodeElements)
            {
                // Reset for every group, so at most one "UnexpectedValue" error is recorded per
                // group; later bad values in the same group are skipped without a second report.
                bool error = false;
                foreach (var _CodeElement in _Token.Value)
                {
                    // Treated elements were consumed either by an earlier pass or by this loop,
                    // through the speed or companion marking below.
                    if (!_CodeElement.Treated)
                    {
                        // Only elements whose address literal equals this resource string are
                        // handled; all others are left untouched and untreated.
                        if (_CodeElement.Token.Address.Literal == StringResources.ReadString(7801))
                        {
                            // Stays empty when the value parses as an integer, so MCodeText is
                            // non-empty only for the special literal handled below.
                            string t = "";
                            int mCode;
                            // A numeric literal such as "12" gives mCode 12; anything else falls
                            // through to the special-literal check or an error.
                            if (!int.TryParse(_CodeElement.Token.Value.Literal, out mCode))
                            {
                                // The one accepted non-numeric literal keeps its text in t and
                                // gets a fixed numeric value from embedded data, so the later
                                // range checks and switch still see an integer.
                                if (_CodeElement.Token.Value.Literal == StringResources.ReadString(7804))
                                {
                                    t = _CodeElement.Token.Value.Literal;
                                    mCode = EmbeddedDataReader.ReadInt32(15424);
                                }
                                else
                                {
                                    // In retry compilation mode, or once this group already has an
                                    // error, the bad element is skipped silently and no second
                                    // exception is added.
                                    if (_ProgramContext.IsInRetryCompilationMode || error)
                                    {
                                        continue;
                                    }
                                    // Set before recording the exception so that later bad
                                    // literals in the same group are not reported again.
                                    error = true;
                                    var _Exceptions = this.Exceptions;
                                    var _SyntaxException = SyntaxExceptionFactory.CreateSyntaxException("UnexpectedValue", null);
                                    _SyntaxException.AddFileInformation(_CodeElement.Token.Line);
                                    _Exceptions.Add(_SyntaxException);
                                    // Moves on to the next element of the group, leaving this one
                                    // untreated and building no function for it.
                                    continue;
                                }
                            }
                            // Values at or above this embedded limit are ignored: no function is
                            // built and nothing is marked treated.
                            if (mCode < EmbeddedDataReader.ReadInt32(15432))
                            {
                                // Collects the rigid-tapping codes on the same block whose
                                // matching entry in the current group is still untreated; its
                                // count selects the branch below.
                                var _3MCodes = new List<CodeElement>();
                                foreach (var _3MCode in _CodeElement.Token.Line.CodeElements.Where(CycleFilters.DefaultInstance.IsRigidTappingCode))
                                {
                                    var filter = new CodeElementFilter();
                                    filter.TargetElement = _3MCode;
                                    // The matching entry is looked up in the current group only,
                                    // so a code on the block that belongs to another group is not
                                    // checked here.
                                    if (!_Token.Value.FirstOrDefault(filter.IsTargetElement).Treated)
                                    {
                                        _3MCodes.Add(filter.TargetElement);
                                    }
                                }

                                // Starts at an embedded default and is replaced by any untreated
                                // secondary cycle code on the block.
                                double _Speed = EmbeddedDataReader.ReadDouble(15436);
                                // When several secondary codes are untreated, the last one in
                                // block order wins; with values 800 then 1000 the speed ends as
                                // 1000.
                                foreach (var _SpeedCode in _CodeElement.Token.Line.CodeElements.Where(CycleFilters.DefaultInstance.IsSecondaryCycleCode))
                                {
                                    var scope = new ElementSearchScope();
                                    scope.ExpectedElement = _SpeedCode;
                                    // Unlike the companion lookup, this search covers every group,
                                    // so a speed code owned by another group is found and
                                    // consumed.
                                    var _Owner = _CodeElements.FirstOrDefault(scope.ContainsExpectedElement);
                                    var _Match = _Owner.Value.FirstOrDefault(scope.IsExpectedElement);
                                    if (_Match != null && !_Match.Treated)
                                    {
                                        // double.Parse throws on a non-numeric literal and uses
                                        // the invariant culture's decimal separator.
                                        _Speed = double.Parse(scope.ExpectedElement.Value.Literal, CultureInfo.InvariantCulture);
                                        // Marking the speed code treated here keeps it from being
                                        // read again by this or a later pass.
                                        _Match.Treated = true;
                                    }
                                }

                                // Exceeding the embedded maximum is reported even in retry mode
                                // and even after an earlier error in the group, and no function is
                                // built for the block.
                                if (_3MCodes.Count > EmbeddedDataReader.ReadInt32(15448))
                                {
                                    var _Exceptions = this.Exceptions;
                                    var _SyntaxException = SyntaxExceptionFactory.CreateSyntaxException("PtoMIncompatibleWithLEfaOT", null);
                                    _SyntaxException.AddFileInformation(_CodeElement.Token.Line);
                                    _Exceptions.Add(_SyntaxException);
                                }
                                else if (_3MCodes.Count == EmbeddedDataReader.ReadInt32(15452))
                                {
                                    // Empty unless the companion carries the special literal,
                                    // mirroring how t is filled for the main value.
                                    string secondText = "";
                                    string thirdText = "";
                                    int secondValue;
                                    int thirdValue;
                                    // The index into _3MCodes and the fallback value come from
                                    // embedded data, and the same parse, special-literal and error
                                    // pattern used for the main value repeats here.
                                    if (!int.TryParse(_3MCodes[EmbeddedDataReader.ReadInt32(15456)].Value.Literal, out secondValue))
                                    {
                                        if (_3MCodes[EmbeddedDataReader.ReadInt32(15460)].Value.Literal == StringResources.ReadString(7804))
                                        {
                                            secondText = _3MCodes[EmbeddedDataReader.ReadInt32(15464)].Value.Literal;
                                            secondValue = EmbeddedDataReader.ReadInt32(15468);
                                        }
                                        else
                                        {
                                            // The same skip rules as for the main value apply, so
                                            // a bad companion in retry mode simply drops the block
                                            // without any function.
                                            if (_ProgramContext.IsInRetryCompilationMode || error)
                                            {
                                                continue;
                                            }
                                            error = true;
                                            var _Exceptions = this.Exceptions;
                                            var _SyntaxException = SyntaxExceptionFactory.CreateSyntaxException("UnexpectedValue", null);
                                            _SyntaxException.AddFileInformation(_CodeElement.Token.Line);
                                            _Exceptions.Add(_SyntaxException);
                                            continue;
                                        }
                                    }

                                    // Parsed only after the second value succeeded; a failure on
                                    // either one stops the block before any function is created.
                                    if (!int.TryParse(_3MCodes[EmbeddedDataReader.ReadInt32(15476)].Value.Literal, out thirdValue))
                                    {
                                        if (_3MCodes[EmbeddedDataReader.ReadInt32(15480)].Value.Literal == StringResources.ReadString(7804))
                                        {
                                            thirdText = _3MCodes[EmbeddedDataReader.ReadInt32(15484)].Value.Literal;
                                            thirdValue = EmbeddedDataReader.ReadInt32(15488);
                                        }
                                        else
                                        {
                                            if (_ProgramContext.IsInRetryCompilationMode || error)
                                            {
                                                continue;
                                            }
                                            error = true;
                                            var _Exceptions = this.Exceptions;
                                            var _SyntaxException = SyntaxExceptionFactory.CreateSyntaxException("UnexpectedValue", null);
                                            _SyntaxException.AddFileInformation(_CodeElement.Token.Line);
                                            _Exceptions.Add(_SyntaxException);
                                            continue;
                                        }
                                    }

                                    // All three parsed values and their optional texts are
                                    // combined into one function attached to the block and token
                                    // of the main element.
                                    var t3mCodeFunction = new ThreeMCodeFunctionPTO();
                                    t3mCodeFunction.Block = _CodeElement.Token.Line;
                                    t3mCodeFunction.Token = _CodeElement.Token;
                                    t3mCodeFunction._next_value = EmbeddedDataReader.ReadDouble(15496);
                                    t3mCodeFunction.MCodeValue = mCode;
                                    t3mCodeFunction.MCodeText = t;
                                    t3mCodeFunction.MCodeValue2 = secondValue;
                                    t3mCodeFunction.MCodeText2 = secondText;
                                    t3mCodeFunction.MCodeValue3 = thirdValue;
                                    t3mCodeFunction.MCodeText3 = thirdText;
                                    // Stored as a magnitude, so a parsed speed of -1200 becomes
                                    // 1200.
                                    t3mCodeFunction._speed = Math.Abs(_Speed);
                                    _AuxFunctions.Add(t3mCodeFunction);
                                }
                                else if (_3MCodes.Count == EmbeddedDataReader.ReadInt32(15504))
                                {
                                    // This branch handles a different embedded companion count, so
                                    // only one extra value is parsed.
                                    string secondText = "";
                                    int secondValue;
                                    if (!int.TryParse(_3MCodes[EmbeddedDataReader.ReadInt32(15508)].Value.Literal, out secondValue))
                                    {
                                        if (_3MCodes[EmbeddedDataReader.ReadInt32(15512)].Value.Literal == StringResources.ReadString(7804))
                                        {
                                            secondText = _3MCodes[EmbeddedDataReader.ReadInt32(15516)].Value.Literal;
                                            secondValue = EmbeddedDataReader.ReadInt32(15520);
                                        }
                                        else
                                        {
                                            if (_ProgramContext.IsInRetryCompilationMode || error)
                                            {
                                                continue;
                                            }
                                            error = true;
                                            var _Exceptions = this.Exceptions;
                                            var _SyntaxException = SyntaxExceptionFactory.CreateSyntaxException("UnexpectedValue", null);
                                            _SyntaxException.AddFileInformation(_CodeElement.Token.Line);
                                            _Exceptions.Add(_SyntaxException);
                                            continue;
                                        }
                                    }

                                    // Built like the three-value case, except that the third value
                                    // is a fixed embedded number instead of a parsed one.
                                    var t3mCodeMption = new ThreeMCodeFunctionPTO();
                                    t3mCodeMption.Block = _CodeElement.Token.Line;
                                    t3mCodeMption.Token = _CodeElement.Token;
                                    t3mCodeMption._next_value = EmbeddedDataReader.ReadDouble(15528);
                                    t3mCodeMption.MCodeValue = mCode;
                                    t3mCodeMption.MCodeText = t;
                                    t3mCodeMption.MCodeValue2 = secondValue;
                                    t3mCodeMption.MCodeText2 = secondText;
                                    t3mCodeMption.MCodeValue3 = EmbeddedDataReader.ReadInt32(15536);
                                    t3mCodeMption._speed = Math.Abs(_Speed);
                                    _AuxFunctions.Add(t3mCodeMption);
                                }
                                else
                                {
                                    // Subtracting the embedded base maps the four consecutive
                                    // values base to base+3 onto cases 0 to 3; for example, a
                                    // value of base+2 selects case 2 and builds a close-collet
                                    // function.
                                    switch (mCode - EmbeddedDataReader.ReadInt32(15540))
                                    {
                                        case 0:
                                            var coolantEnable = new CoolantEnableDisable();
                                            coolantEnable.Block = _CodeElement.Token.Line;
                                            coolantEnable.Token = _CodeElement.Token;
                                            coolantEnable.MCodeValue = mCode;
                                            coolantEnable.MCodeValue2 = EmbeddedDataReader.ReadInt32(15552);
                                            coolantEnable.MCodeValue3 = EmbeddedDataReader.ReadInt32(15556);
                                            coolantEnable._next_value = EmbeddedDataReader.ReadDouble(15560);
                                            // The flag is true when the embedded integer is
                                            // non-zero, so the coolant direction comes from data,
                                            // not from the code.
                                            coolantEnable._is_enable_coolant = EmbeddedDataReader.ReadInt32(15568) != 0;
                                            coolantEnable._speed = Math.Abs(_Speed);
                                            _AuxFunctions.Add(coolantEnable);
                                            break;
                                        case 1:
                                            var coolantDisable = new CoolantEnableDisable();
                                            coolantDisable.Block = _CodeElement.Token.Line;
                                            coolantDisable.Token = _CodeElement.Token;
                                            coolantDisable.MCodeValue = mCode;
                                            coolantDisable.MCodeValue2 = EmbeddedDataReader.ReadInt32(15572);
                                            coolantDisable.MCodeValue3 = EmbeddedDataReader.ReadInt32(15576);
                                            coolantDisable._next_value = EmbeddedDataReader.ReadDouble(15580);
                                            coolantDisable._is_enable_coolant = EmbeddedDataReader.ReadInt32(15588) != 0;
                                            coolantDisable._speed = Math.Abs(_Speed);
                                            _AuxFunctions.Add(coolantDisable);
                                            break;
                                        case 2:
                                            // Both collet cases share fields and differ only in
                                            // the function type and its embedded values.
                                            var closeCollet = new CloseColletFunction();
                                            closeCollet.Block = _CodeElement.Token.Line;
                                            closeCollet.Token = _CodeElement.Token;
                                            closeCollet.MCodeValue = mCode;
                                            closeCollet.MCodeValue2 = EmbeddedDataReader.ReadInt32(15592);
                                            closeCollet.MCodeValue3 = EmbeddedDataReader.ReadInt32(15596);
                                            closeCollet._next_value = EmbeddedDataReader.ReadDouble(15600);
                                            closeCollet._speed = Math.Abs(_Speed);
                                            _AuxFunctions.Add(closeCollet);
                                            break;
                                        case 3:
                                            var openCollet = new OpenColletFunction();
                                            openCollet.Block = _CodeElement.Token.Line;
                                            openCollet.Token = _CodeElement.Token;
                                            openCollet.MCodeValue = mCode;
                                            openCollet.MCodeValue2 = EmbeddedDataReader.ReadInt32(15608);
                                            openCollet.MCodeValue3 = EmbeddedDataReader.ReadInt32(15612);
                                            openCollet._next_value = EmbeddedDataReader.ReadDouble(15616);
                                            openCollet._speed = Math.Abs(_Speed);
                                            _AuxFunctions.Add(openCollet);
                                            break;
                                        // Values outside the four switch cases are matched against
                                        // two more embedded values before the generic fallback is
                                        // used.
                                        default:
                                            if (mCode == EmbeddedDataReader.ReadInt32(15544))
                                            {
                                                var startTimer = new StartTimerFunction();
                                                startTimer.Block = _CodeElement.Token.Line;
                                                startTimer.Token = _CodeElement.Token;
                                                startTimer.MCodeValue = mCode;
                                                startTimer.MCodeValue2 = EmbeddedDataReader.ReadInt32(15624);
                                                startTimer.MCodeValue3 = EmbeddedDataReader.ReadInt32(15628);
                                                startTimer._next_value = EmbeddedDataReader.ReadDouble(15632);
                                                startTimer._speed = Math.Abs(_Speed);
                                                _AuxFunctions.Add(startTimer);
                                            }
                                            else if (mCode == EmbeddedDataReader.ReadInt32(15548))
                                            {
                                                var stopTimer = new StopTimerFunction();
                                                stopTimer.Block = _CodeElement.Token.Line;
                                                stopTimer.Token = _CodeElement.Token;
                                                stopTimer.MCodeValue = mCode;
                                                stopTimer.MCodeValue2 = EmbeddedDataReader.ReadInt32(15640);
                                                stopTimer.MCodeValue3 = EmbeddedDataReader.ReadInt32(15644);
                                                stopTimer._next_value = EmbeddedDataReader.ReadDouble(15648);
                                                stopTimer._speed = Math.Abs(_Speed);
                                                _AuxFunctions.Add(stopTimer);
                                            }
                                            else
                                            {
                                                // In the fallback, MCodeValue comes from a companion
                                                // literal in _3MCodes chosen by an embedded index,
                                                // not from mCode.
                                                ThreeMCodeFunctionBase _mCodeFunction = new ThreeMCodeFunctionPTO();
                                                _mCodeFunction.Block = _CodeElement.Token.Line;
                                                _mCodeFunction.Token = _CodeElement.Token;
                                                _mCodeFunction._next_value = EmbeddedDataReader.ReadDouble(15656);
                                                // int.Parse throws on a non-integer literal, unlike
                                                // the TryParse checks used in the other branches.
                                                _mCodeFunction.MCodeValue = int.Parse(_3MCodes[EmbeddedDataReader.ReadInt32(15664)].Value.Literal);
                                                _mCodeFunction.MCodeValue2 = EmbeddedDataReader.ReadInt32(15668);
                                                _mCodeFunction.MCodeValue3 = EmbeddedDataReader.ReadInt32(15672);
                                                _mCodeFunction._speed = Math.Abs(_Speed);
                                                _AuxFunctions.Add(_mCodeFunction);
                                            }
                                            break;
                                    }
                                }

                                foreach (var _Consumed in _Token.Value.Where(CycleFilters.DefaultInstance.HasRigidTappingCode))
                                {
                                    _Consumed.Treated = true;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
