/*
 * Turns one parsed block and its syntax elements into the list of interpretable functions that the
 * interpreter runs. Problems are added to SyntaxErrors rather than thrown, so most bad input still
 * yields a partial list. The work starts from the result of FindJumpFunctions. The number elements
 * are grouped by address text into one dictionary, which every later step reads and which is
 * passed on to the decoders. From that grouping the method builds, in this order, jump functions,
 * a goto, auxiliary functions, one interpolable move, variable settings and a fallback
 * ModalFunction. The period number and the auxiliary list collected along the way go to
 * FindProperties at the very end.
 */
using ExpressionInterpreter.Exceptions;
using ExpressionInterpreter.Results;
using Singletons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Locking;
using Obnotec.TISIS.ISOAnalyzer.Functions.MacroB;
using Obnotec.TISIS.ISOAnalyzer.Functions.MacroB.Conditional;
using Obnotec.TISIS.ISOAnalyzer.Functions.MacroB.Jumps;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference;
using Obnotec.TISIS.ISOAnalyzer.Functions.Variables;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    using SyntaxException = Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions.SyntaxException;
    using Variable = Obnotec.ISIS.ISOAnalyzer.Data.Functions.VariableParameter<int>;

    public abstract partial class ISOLanguageBase : ILanguage
    {
        /// <summary>
        /// Item1 is the token block and Item2 its analysed elements. The returned list is the same
        /// list that FindJumpFunctions created, with every later function appended to it, while
        /// auxiliary functions are kept apart in their own list.
        /// </summary>
        public IEnumerable<IInterpretableFunction> GetFunctions(Tuple<Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block, List<SyntaxAnalyserCodeElement>> _BlockElement, ProgramContext _ProgramContext)
        {
            {
                Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block l_Block = _BlockElement.Item1;
                List<SyntaxAnalyserCodeElement> l_CodeElement = _BlockElement.Item2;
                // This list is both the possible early result and the list that every later step
                // appends to.
                List<IInterpretableFunction> l_InterpretableFunctions = FindJumpFunctions(_BlockElement, _ProgramContext);
                // If FindJumpFunctions already found more functions than the embedded limit, those
                // are returned alone. In that case nothing else in the block is analysed and
                // FindProperties is not called.
                if (l_InterpretableFunctions.Count > EmbeddedDataReader.GetInt(19324))
                {
                    return l_InterpretableFunctions;
                }
                // Holds the block's single interpolable function. A later slot-two function either
                // pairs with it as a reference move or is reported as a second interpolable
                // function.
                IInterpretableFunction l_LastInterpolableFunction = null;
                // Starts at an embedded base value and is raised by embedded increments when a
                // conditional jump or a goto is built. It is only read by FindProperties.
                int l_PeriodNumber = EmbeddedDataReader.GetInt(19328);
                // Auxiliary functions never enter the returned list here. They are handed to
                // CreateSpindleSpeedFunction, ExistsQuickStopFunction and FindProperties instead.
                List<IInterpretableFunction> l_AuxiliaryFunctions = new List<IInterpretableFunction>();
                IDictionary<string, List<SyntaxAnalyserCodeElement>> l_AxisValues = new Dictionary<string, List<SyntaxAnalyserCodeElement>>();
                // This flag and the next one both stop the fallback ModalFunction at the end. This
                // one is set by CancelingModalFunctions, the next by the resource-9875 jump code.
                Boolean l_IsopUse = false;
                Boolean l_IsmlzUse = false;
                int l_VariableNumber = 0;

                // Groups elements by exact address text while keeping their source order. For
                // example, elements with addresses A, A and B give two keys, A with two entries
                // and B with one. Several checks below depend on this key count.
                foreach (SyntaxAnalyserCodeElement codeElement in l_CodeElement.Where(IsNumberElement))
                {
                    if (!l_AxisValues.ContainsKey(codeElement.Token.Address.Text))
                    {
                        l_AxisValues.Add(codeElement.Token.Address.Text, new List<SyntaxAnalyserCodeElement>());
                    }
                    l_AxisValues[codeElement.Token.Address.Text].Add(codeElement);
                }

                // The first element of the block is compared against these addresses to decide
                // whether the block opens a jump statement.
                String[] l_JumpCodes = {
                    StringResources.GetMessage(9870), StringResources.GetMessage(9875), StringResources.GetMessage(1460),
                    StringResources.GetMessage(1469), StringResources.GetMessage(9092), StringResources.GetMessage(9886),
                    StringResources.GetMessage(9893)
                };

                // This reads the token block's own CodeElements, not the analysed list. An empty
                // block gives null and skips the whole jump section.
                CodeElement l_FirstCodeElement = l_Block.CodeElements.FirstOrDefault();

                if (l_FirstCodeElement != null)
                {
                    // The address text must equal one of the codes exactly. A prefix match does
                    // not count here.
                    String l_JumpCode = l_JumpCodes.FirstOrDefault(x => l_FirstCodeElement.Address.Text == x);
                    if (l_JumpCode != null)
                    {
                        MacroBFunctionBase l_MacroBFunction = null;
                        // Resource codes 9870 and 9875 both build a ConditionalJumpFunction. 9875
                        // also sets l_IsmlzUse, which changes the error reported below and later
                        // blocks the ModalFunction.
                        if (l_JumpCode == StringResources.GetMessage(9870) || l_JumpCode == StringResources.GetMessage(9875))
                        {
                            if (l_JumpCode == StringResources.GetMessage(9875))
                            {
                                l_IsmlzUse = true;
                            }
                            String l_ThenExpression = String.Empty;
                            EnumConditionType l_ConditionType = EnumConditionType.None;

                            // The condition type is chosen by which key is present, either as an
                            // address group or as a prefix of the first element's value, checked
                            // in the order 1451, 9898, 9893. The number of distinct address groups
                            // then decides the type. With 1451 present, a key count equal to the
                            // value at 19380 gives Simple and one equal to 19388 gives Compound;
                            // any other count leaves None without an error.
                            if (l_AxisValues.ContainsKey(StringResources.GetMessage(1451)) ||
                                l_FirstCodeElement.Value.Text.StartsWith(StringResources.GetMessage(1451)))
                            {
                                if (l_AxisValues.Count == EmbeddedDataReader.GetInt(19380))
                                {
                                    l_ConditionType = EnumConditionType.Simple;
                                }
                                else if (l_AxisValues.Count == EmbeddedDataReader.GetInt(19388))
                                {
                                    l_ConditionType = EnumConditionType.Compound;
                                }
                            }
                            else if (l_AxisValues.ContainsKey(StringResources.GetMessage(9898)) ||
                                     l_FirstCodeElement.Value.Text.StartsWith(StringResources.GetMessage(9898)))
                            {
                                // This branch gives a Jump type only when the group count matches
                                // the embedded value. Otherwise the type stays None.
                                if (l_AxisValues.Count == EmbeddedDataReader.GetInt(19396))
                                {
                                    l_ConditionType = EnumConditionType.Jump;
                                }
                            }
                            else if (l_AxisValues.ContainsKey(StringResources.GetMessage(9893)) ||
                                     l_FirstCodeElement.Value.Text.StartsWith(StringResources.GetMessage(9893)))
                            {
                                if (l_AxisValues.Count == EmbeddedDataReader.GetInt(19404))
                                {
                                    // The then-expression is the value of the first element in
                                    // that address group. An empty value is reported and leaves
                                    // the type at None, and the function is still built.
                                    CodeElement l_ThenCodeElement = l_AxisValues[StringResources.GetMessage(9893)].First().Token;
                                    if (String.IsNullOrEmpty(l_ThenCodeElement.Value.Text))
                                    {
                                        var l_SyntaxErrors = SyntaxErrors;
                                        var l_SyntaxException = new SyntaxException(StringResources.GetMessage(9907), null);
                                        l_SyntaxException.CodeElements.Add(l_ThenCodeElement);
                                        l_SyntaxErrors.Add(l_SyntaxException);
                                    }
                                    else
                                    {
                                        l_ConditionType = EnumConditionType.Assignment;
                                        l_ThenExpression = l_ThenCodeElement.Value.Text;
                                    }
                                }
                            }
                            else if (l_IsmlzUse)
                            {
                                var l_SyntaxErrors = SyntaxErrors;
                                var l_SyntaxException = new SyntaxException(StringResources.GetMessage(9980), null);
                                l_SyntaxException.BlockCodeElements.Add(l_Block);
                                l_SyntaxErrors.Add(l_SyntaxException);
                            }
                            else
                            {
                                var l_SyntaxErrors = SyntaxErrors;
                                var l_SyntaxException = new SyntaxException(StringResources.GetMessage(10051), null);
                                l_SyntaxException.BlockCodeElements.Add(l_Block);
                                l_SyntaxErrors.Add(l_SyntaxException);
                            }

                            // The condition stays empty unless the check passes. Each syntax error
                            // is reported separately, with its own message and position.
                            String l_Condition = String.Empty;
                            // The check runs on a copy where one resource substring is swapped for
                            // another. The stored condition keeps the original text.
                            ExpressionSyntaxResult l_SyntaxResult = CheckExpressionSyntax(l_FirstCodeElement.Value.Text.Replace(StringResources.GetMessage(10140), StringResources.GetMessage(10163)));
                            if (l_SyntaxResult.IsValid)
                            {
                                l_Condition = l_FirstCodeElement.Value.Text;
                            }
                            else
                            {
                                foreach (SyntaxError l_SyntaxError in l_SyntaxResult.Errors)
                                {
                                    var l_SyntaxErrors = SyntaxErrors;
                                    var l_SyntaxException = new SyntaxException(StringResources.GetMessage(10166), new object[] { l_SyntaxError.Message, l_SyntaxError.Position });
                                    l_SyntaxException.CodeElements.Add(l_FirstCodeElement);
                                    l_SyntaxErrors.Add(l_SyntaxException);
                                }
                            }

                            // Each regex match in the first element's value is split, and its last
                            // piece becomes a line number. For example, pieces ending in 120 store
                            // 120. Convert.ToInt32 sits outside any try block here, so a
                            // non-numeric last piece throws out of the method.
                            MatchCollection l_Matches = Regex.Matches(l_FirstCodeElement.Value.Text, StringResources.GetMessage(10263));
                            int[] l_LineNumbers = new int[l_Matches.Count];
                            for (int i = 0; i < l_Matches.Count; i++)
                            {
                                Match l_Match = l_Matches[i];
                                l_LineNumbers[i] = Convert.ToInt32(Regex.Split(l_Match.Value, StringResources.GetMessage(10314)).Last());
                            }

                            // The function is built even when the condition is empty or the type
                            // is None, so a faulty condition still appears in the result alongside
                            // its reported errors.
                            ConditionalJumpFunction l_ConditionalJumpFunction = new ConditionalJumpFunction();
                            l_ConditionalJumpFunction.Parent = l_Block;
                            l_ConditionalJumpFunction.CodeElement = l_FirstCodeElement;
                            l_ConditionalJumpFunction.ConditionType = l_ConditionType;
                            l_ConditionalJumpFunction.ThenExpression = l_ThenExpression;
                            l_ConditionalJumpFunction.Condition = l_Condition;
                            l_ConditionalJumpFunction.LineNumbers = l_LineNumbers;
                            l_MacroBFunction = l_ConditionalJumpFunction;
                            // Only this conditional branch raises the period number. The plain
                            // jumps built below do not.
                            l_PeriodNumber += EmbeddedDataReader.GetInt(19432);
                        }
                        else if (l_JumpCode == StringResources.GetMessage(9893))
                        {
                            var l_SyntaxErrors = SyntaxErrors;
                            var l_SyntaxException = new SyntaxException(StringResources.GetMessage(10327), null);
                            l_SyntaxException.CodeElements.Add(l_FirstCodeElement);
                            l_SyntaxErrors.Add(l_SyntaxException);
                        }
                        else if (l_JumpCode != StringResources.GetMessage(9898))
                        {
                            // The destination is the value of the first element in the group named
                            // by the code itself. The jump type is then chosen by comparing
                            // against the four remaining codes.
                            String l_Destination = l_AxisValues[l_JumpCode].First().Token.Value.Text;
                            EnumTypeJumpFunction l_JumpType = EnumTypeJumpFunction.None;
                            if (l_JumpCode == StringResources.GetMessage(1460))
                            {
                                l_JumpType = EnumTypeJumpFunction.Call;
                            }
                            else if (l_JumpCode == StringResources.GetMessage(9092))
                            {
                                l_JumpType = EnumTypeJumpFunction.Return;
                            }
                            else if (l_JumpCode == StringResources.GetMessage(1469))
                            {
                                l_JumpType = EnumTypeJumpFunction.Loop;
                            }
                            else if (l_JumpCode == StringResources.GetMessage(9886))
                            {
                                l_JumpType = EnumTypeJumpFunction.End;
                            }

                            JumpFunction l_JumpFunction = new JumpFunction();
                            l_JumpFunction.Parent = l_Block;
                            l_JumpFunction.CodeElement = l_FirstCodeElement;
                            l_JumpFunction.JumpType = l_JumpType;
                            l_JumpFunction.Destination = l_Destination;
                            l_MacroBFunction = l_JumpFunction;
                        }

                        // Stays null on the 9893 error path, so nothing is added for it.
                        if (l_MacroBFunction != null)
                        {
                            l_InterpretableFunctions.Add(l_MacroBFunction);
                        }
                    }
                }

                // A goto is built whenever the 9898 group exists, whether or not it comes first.
                // The function is added even with an empty destination, and the error for that
                // case is reported afterwards.
                if (l_AxisValues.ContainsKey(StringResources.GetMessage(9898)))
                {
                    CodeElement l_GotoCodeElement = l_AxisValues[StringResources.GetMessage(9898)].First().Token;
                    String l_GotoDestination = l_GotoCodeElement.Value.Text;
                    JumpFunction l_GotoFunction = new JumpFunction();
                    l_GotoFunction.Parent = l_Block;
                    l_GotoFunction.CodeElement = l_GotoCodeElement;
                    l_GotoFunction.Destination = l_GotoDestination;
                    l_GotoFunction.JumpType = EnumTypeJumpFunction.Goto;
                    l_InterpretableFunctions.Add(l_GotoFunction);
                    l_PeriodNumber += EmbeddedDataReader.GetInt(19460);

                    if (String.IsNullOrEmpty(l_GotoCodeElement.Value.Text))
                    {
                        var l_SyntaxErrors = SyntaxErrors;
                        var l_SyntaxException = new SyntaxException(StringResources.GetMessage(10408), null);
                        l_SyntaxException.CodeElements.Add(l_GotoCodeElement);
                        l_SyntaxErrors.Add(l_SyntaxException);
                    }
                }

                // When a spindle value is over the limit, these record that fact and the offending
                // value's text for the slot-three errors reported later.
                Boolean l_ExistsSpindleSpeedError = false;
                String l_SpindleSpeedErrorText = "";

                // Keys are visited in sorted order, so auxiliary functions are created in key
                // order rather than in the order of the source.
                foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> l_OrderCodeElements in l_AxisValues.OrderBy(x => x.Key))
                {
                    // Only slot-one elements take part in auxiliary-function lookup.
                    List<SyntaxAnalyserCodeElement> l_OrderElements = l_OrderCodeElements.Value.Where(IsSlotOne).ToList();

                    // For key 8213, each slot-one value is parsed as a double, unless the program
                    // context disables these checks. The first value above the embedded limit
                    // stops the scan, and its text is formatted with the configured culture.
                    if (l_OrderCodeElements.Key == StringResources.GetMessage(8213))
                    {
                        foreach (SyntaxAnalyserCodeElement l_SpindleSpeedErrorCodeElement in l_OrderElements)
                        {
                            if (!_ProgramContext.DisableConditionalSpindleSpeedsValidations)
                            {
                                double l_TempCode = Convert.ToDouble(l_SpindleSpeedErrorCodeElement.Token.Value.Text);
                                if (l_TempCode > EmbeddedDataReader.GetDouble(19468))
                                {
                                    l_ExistsSpindleSpeedError = true;
                                    l_SpindleSpeedErrorText = l_TempCode.ToString( Obnotec.TISIS.ISOAnalyzer.Config.ConfigManager.Culture );
                                    break;
                                }
                            }
                        }

                        // With a spindle error the outer loop is left entirely, so this key and
                        // every later key in sorted order get no auxiliary functions. A block
                        // error is added only when the group holds more elements than the embedded
                        // count.
                        if (l_ExistsSpindleSpeedError && l_OrderElements.Count > EmbeddedDataReader.GetInt(19480))
                        {
                            var l_SyntaxErrors = SyntaxErrors;
                            var l_SyntaxException = new SyntaxException(StringResources.GetMessage(10505), null);
                            l_SyntaxException.BlockCodeElements.Add(l_Block);
                            l_SyntaxErrors.Add(l_SyntaxException);
                            break;
                        }
                        if (l_ExistsSpindleSpeedError)
                        {
                            break;
                        }
                    }

                    // A function is created only for an element that is not yet processed and
                    // whose address, then value, is found in the auxFunctions table for the
                    // program's language type.
                    foreach (SyntaxAnalyserCodeElement l_AuxCodeElement in l_OrderElements)
                    {
                        if (!l_AuxCodeElement.IsProcessed &&
                            auxFunctions[_ProgramContext.LanguageType].ContainsKey(l_AuxCodeElement.Token.Address.Text) &&
                            auxFunctions[_ProgramContext.LanguageType][l_AuxCodeElement.Token.Address.Text].ContainsKey(l_AuxCodeElement.Token.Value.Text))
                        {
                            String l_FunctionValue = l_AuxCodeElement.Token.Value.Text;
                            IInterpretableFunction l_IInterpretableFunction = auxFunctions[_ProgramContext.LanguageType][l_AuxCodeElement.Token.Address.Text][l_FunctionValue].CreateInstance(l_AuxCodeElement.Token);
                            l_IInterpretableFunction.Parent = l_Block;

                            try
                            {
                                // Mirror and rocker locking functions are built by
                                // CreateLockingFunctionExecution from the block's full element
                                // list. Every other function is decoded against the address
                                // groups.
                                if (l_IInterpretableFunction is MirrorLocking ||
                                    l_IInterpretableFunction is MirrorUnlocking ||
                                    l_IInterpretableFunction is RockerLocking ||
                                    l_IInterpretableFunction is RockerUnlocking)
                                {
                                    CreateLockingFunctionExecution(l_IInterpretableFunction, _BlockElement.Item2, _ProgramContext);
                                }
                                else
                                {
                                    DecodeFunction(_ProgramContext, l_IInterpretableFunction, l_AxisValues);
                                }
                            }
                            catch (Exception)
                            {
                                var l_SyntaxErrors = SyntaxErrors;
                                var l_SyntaxException = new SyntaxException(StringResources.GetMessage(10610), null);
                                l_SyntaxException.BlockCodeElements.Add(l_Block);
                                l_SyntaxErrors.Add(l_SyntaxException);
                            }

                            l_AuxiliaryFunctions.Add(l_IInterpretableFunction);
                        }
                    }
                }

                // Slot-two elements are looked up in functionsByContext. Unlike the auxiliary
                // loop, this one visits keys in dictionary order.
                foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> l_BlockCodeElements in l_AxisValues)
                {
                    foreach (SyntaxAnalyserCodeElement l_blockCodeElement in l_BlockCodeElements.Value.Where(IsSlotTwo))
                    {
                        // Any element that cancels modal functions sets l_IsopUse, whether or not
                        // it maps to a function.
                        if (this.CancelingModalFunctions(l_blockCodeElement.Token))
                        {
                            l_IsopUse = true;
                        }

                        if (functionsByContext[_ProgramContext.LanguageType].ContainsKey(l_blockCodeElement.Token.Address.Text) &&
                            functionsByContext[_ProgramContext.LanguageType][l_blockCodeElement.Token.Address.Text].ContainsKey(l_blockCodeElement.Token.Value.Text))
                        {
                            String l_FunctionValue = l_blockCodeElement.Token.Value.Text;
                            IInterpretableFunction interpretableFunction = functionsByContext[_ProgramContext.LanguageType][l_blockCodeElement.Token.Address.Text][l_FunctionValue].CreateInstance(l_blockCodeElement.Token);

                            // The first function found becomes the block's interpolable function
                            // and is attached to the block.
                            if (l_LastInterpolableFunction == null)
                            {
                                l_LastInterpolableFunction = interpretableFunction;
                                l_LastInterpolableFunction.Parent = l_Block;
                            }
                            else if ((l_LastInterpolableFunction is NormalLinearMove ||
                                      l_LastInterpolableFunction is RapidMoveFunction ||
                                      l_LastInterpolableFunction is CCWCircularMoveFunction ||
                                      l_LastInterpolableFunction is CWCircularMoveFunction) &&
                                     !(l_LastInterpolableFunction is ThreadingLinearMove) &&
                                     (interpretableFunction is MoveAxesToReferenceFunction || interpretableFunction is MoveAxesToSecondReferenceFunction))
                            {
                                var l_MoveAxesToReferenceFunction = (interpretableFunction as MoveAxesToReferenceFunction);
                                if (l_MoveAxesToReferenceFunction != null)
                                {
                                    l_MoveAxesToReferenceFunction.EstablishLastInterpolableFunction(l_LastInterpolableFunction);
                                }
                                else
                                {
                                    var l_MoveAxesToSecondReferenceFunction = (interpretableFunction as MoveAxesToSecondReferenceFunction);
                                    if (l_MoveAxesToSecondReferenceFunction != null)
                                    {
                                        l_MoveAxesToSecondReferenceFunction.EstablishLastInterpolableFunction(l_LastInterpolableFunction);
                                    }
                                }

                                l_LastInterpolableFunction = interpretableFunction;
                                l_LastInterpolableFunction.Parent = l_Block;
                            }
                            else if ((interpretableFunction is NormalLinearMove ||
                                      interpretableFunction is RapidMoveFunction ||
                                      interpretableFunction is CCWCircularMoveFunction ||
                                      interpretableFunction is CWCircularMoveFunction) &&
                                     !(interpretableFunction is ThreadingLinearMove) &&
                                     (l_LastInterpolableFunction is MoveAxesToReferenceFunction || l_LastInterpolableFunction is MoveAxesToSecondReferenceFunction))
                            {
                                var l_MoveAxesToReferenceFunction = (l_LastInterpolableFunction as MoveAxesToReferenceFunction);
                                if (l_MoveAxesToReferenceFunction != null)
                                {
                                    l_MoveAxesToReferenceFunction.EstablishLastInterpolableFunction(interpretableFunction);
                                }
                                else
                                {
                                    var l_MoveAxesToSecondReferenceFunction = (l_LastInterpolableFunction as MoveAxesToSecondReferenceFunction);
                                    if (l_MoveAxesToSecondReferenceFunction != null)
                                    {
                                        l_MoveAxesToSecondReferenceFunction.EstablishLastInterpolableFunction(interpretableFunction);
                                    }
                                }
                            }
                            else
                            {
                                var l_SyntaxErrors = SyntaxErrors;
                                var l_SyntaxException = new SyntaxException(StringResources.GetMessage(10703), null);
                                l_SyntaxException.BlockCodeElements.Add(l_Block);
                                l_SyntaxErrors.Add(l_SyntaxException);
                            }
                        }
                    }
                }

                try
                {
                    if (l_LastInterpolableFunction != null)
                    {
                        // Decoders are keyed by exact runtime type, so a decoder registered for a
                        // base type does not apply. If the decoder throws, the function is not
                        // added and a block error is reported.
                        if (functionDecoders.ContainsKey(l_LastInterpolableFunction.GetType()))
                        {
                            functionDecoders[l_LastInterpolableFunction.GetType()](l_LastInterpolableFunction, l_AxisValues, _ProgramContext);
                        }
                        l_InterpretableFunctions.Add(l_LastInterpolableFunction);
                    }
                }
                catch (Exception)
                {
                    var l_SyntaxErrors = SyntaxErrors;
                    var l_SyntaxException = new SyntaxException(StringResources.GetMessage(10610), null);
                    l_SyntaxException.BlockCodeElements.Add(l_Block);
                    l_SyntaxErrors.Add(l_SyntaxException);
                }

                // With a spindle error, every slot-three element under any other key gets its own
                // error, built from its task and the 8213 resource text followed by the offending
                // value.
                if (l_ExistsSpindleSpeedError)
                {
                    foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> l_BlockCodeElements in l_AxisValues)
                    {
                        if (l_BlockCodeElements.Key != StringResources.GetMessage(8213))
                        {
                            foreach (SyntaxAnalyserCodeElement l_BlockCodeElement in l_BlockCodeElements.Value.Where(IsSlotThree))
                            {
                                List<object> l_Params = new List<object>();
                                l_Params.Add(l_BlockCodeElement.Token.Task);
                                l_Params.Add(StringResources.GetMessage(8213) + l_SpindleSpeedErrorText);
                                object[] l_ParamsObject = l_Params.ToArray();

                                SyntaxException l_Exception = new SyntaxException(StringResources.GetMessage(10806), l_ParamsObject);
                                l_Exception.CodeElements.Add(l_BlockCodeElement.Token);
                                SyntaxErrors.Add(l_Exception);
                            }
                        }
                    }
                }

                Boolean l_ExistsFeed = false;
                Boolean l_ExistsS1 = false;
                Boolean l_ExistsS2 = false;
                CodeElement l_FCodeElement = null;

                // This final scan skips elements already marked as processed. For feed, a later
                // feed element overwrites l_FCodeElement.
                foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> l_BlockCodeElements in l_AxisValues)
                {
                    foreach (SyntaxAnalyserCodeElement l_BlockCodeElement in l_BlockCodeElements.Value)
                    {
                        if (l_BlockCodeElement.IsProcessed)
                        {
                            continue;
                        }

                        if (l_BlockCodeElement.Token.Address.Text == StringResources.GetMessage(9000))
                        {
                            l_ExistsFeed = true;
                            l_FCodeElement = l_BlockCodeElement.Token;
                        }
                        if (l_BlockCodeElement.Token.Address.Text == StringResources.GetMessage(1480))
                        {
                            l_ExistsS1 = true;
                            // Each 1480 element creates a spindle speed function, with the
                            // auxiliary list passed in.
                            CreateSpindleSpeedFunction(_ProgramContext, l_Block, l_BlockCodeElement, l_AxisValues, l_AuxiliaryFunctions);
                        }
                        if (l_BlockCodeElement.Token.Address.Text == StringResources.GetMessage(7801))
                        {
                            l_ExistsS2 = true;
                        }
                        // Addresses starting with resource 7804 become a VariableSetting, with the
                        // number parsed from the text after an embedded offset. If parsing fails,
                        // Variable is left unset and the element stays unprocessed, but the
                        // setting is still added with its value.
                        if (l_BlockCodeElement.Token.Address.Text.StartsWith(StringResources.GetMessage(7804)))
                        {
                            VariableSetting l_VariableSetting = new VariableSetting();
                            l_VariableSetting.Parent = l_Block;
                            l_VariableSetting.CodeElement = l_BlockCodeElement.Token;
                            if (int.TryParse(l_BlockCodeElement.Token.Address.Text.Substring(EmbeddedDataReader.GetInt(19512)), out l_VariableNumber))
                            {
                                l_VariableSetting.Variable = new Variable(StringResources.GetMessage(7804), l_VariableNumber, l_BlockCodeElement.Token);
                                l_BlockCodeElement.IsProcessed = true;
                            }
                            l_VariableSetting.Value = this.GetFunctionParameter<double>(StringResources.GetMessage(8332), l_BlockCodeElement.Token);
                            l_InterpretableFunctions.Add(l_VariableSetting);
                        }
                    }
                }

                // This runs only after the auxiliary list is complete, so it sees every auxiliary
                // function built above.
                ExistsQuickStopFunction(this, l_AxisValues, l_AuxiliaryFunctions, _ProgramContext);

                // A feed element is reported when the block has neither a 1480 nor a 7801 element.
                if (l_ExistsFeed && !l_ExistsS1 && !l_ExistsS2)
                {
                    var l_SyntaxErrors = SyntaxErrors;
                    var l_SyntaxException = new SyntaxException(StringResources.GetMessage(10907), null);
                    l_SyntaxException.CodeElements.Add(l_FCodeElement);
                    l_SyntaxErrors.Add(l_SyntaxException);
                }

                try
                {
                    // The ModalFunction is a fallback, used only when no interpolable function
                    // exists and neither flag was set.
                    if (l_LastInterpolableFunction == null &&
                        !l_IsopUse &&
                        !l_IsmlzUse)
                    {
                        ModalFunction m_ModalFunction = new ModalFunction();
                        m_ModalFunction.Parent = l_Block;

                        DoingCoordinatesAssignation(this,m_ModalFunction, l_AxisValues, _ProgramContext);

                        // The function is added at most once, on the first set parameter whose key
                        // equals resource 9875 after upper-casing or contains one of the other
                        // listed strings. The break stops a second add.
                        foreach (KeyValuePair<string, FunctionParameter<double>> l_FunctionParameterPair in m_ModalFunction.Parameters)
                        {
                            if (l_FunctionParameterPair.Value.Set.Equals(true))
                            {
                                if (l_FunctionParameterPair.Key.ToUpper() == StringResources.GetMessage(9875) ||
                                    l_FunctionParameterPair.Key.Contains(StringResources.GetMessage(2879)) ||
                                    l_FunctionParameterPair.Key.Contains(StringResources.GetMessage(2873)) ||
                                    l_FunctionParameterPair.Key.Contains(StringResources.GetMessage(3165)) ||
                                    l_FunctionParameterPair.Key.Contains(StringResources.GetMessage(4852)) ||
                                    l_FunctionParameterPair.Key.Contains(StringResources.GetMessage(4855)) ||
                                    l_FunctionParameterPair.Key.Contains(StringResources.GetMessage(2876)) ||
                                    l_FunctionParameterPair.Key.Contains(StringResources.GetMessage(8329)) ||
                                    l_FunctionParameterPair.Key.Contains(StringResources.GetMessage(8332)) ||
                                    l_FunctionParameterPair.Key.Contains(StringResources.GetMessage(8335)) ||
                                    l_FunctionParameterPair.Key.Contains(StringResources.GetMessage(9074)) ||
                                    l_FunctionParameterPair.Key.Contains(StringResources.GetMessage(1351)))
                                {
                                    l_InterpretableFunctions.Add(m_ModalFunction);
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    var l_SyntaxErrors = SyntaxErrors;
                    var l_SyntaxException = new SyntaxException(StringResources.GetMessage(10610), null);
                    l_SyntaxException.BlockCodeElements.Add(l_Block);
                    l_SyntaxErrors.Add(l_SyntaxException);
                }

                // This must run last, so it sees every returned function, the final period number
                // and the full auxiliary list.
                FindProperties(l_InterpretableFunctions, l_PeriodNumber, l_AuxiliaryFunctions);

                return l_InterpretableFunctions;
            }
        }
    }
}
