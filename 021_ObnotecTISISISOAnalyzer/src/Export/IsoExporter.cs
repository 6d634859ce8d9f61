/*
 * Builds a text export of interpreted ISO results by appending to one shared StringBuilder. The
 * caller sets MainFunctions, AuxFunctions and IsoChannelResult, calls ProcessBlocks for a channel,
 * and reads the accumulated text through GetResult. ProcessBlocks walks each interpreter result
 * and works out a pending feed-mode note from the change in channel state. It then writes one of
 * four things: a header, the raw source, the block elements, or one line per action built by
 * AddTempFunctionBlocks. Each action line names its function by matching the runtime type against
 * the type/name list from GetAllFundtionsInCycle, then appends axis values and reflected
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation;
using Obnotec.TISIS.ISOAnalyzer.Functions.Variables;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Export
{
    /// <summary>
    /// An instance keeps its output and the last channel number across calls, so several
    /// ProcessBlocks calls on one instance add to one text.
    /// </summary>
    public class IsoExporter
    {
        /// <summary>
        /// Keyed by channel number, then by a group key, then by function name.
        /// GetAllFundtionsInCycle reads two groups from this map, each under its own resource key.
        /// </summary>
        private IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> cmainfunctions;
        private IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> cauxiliaryfunctions;
        /// <summary>
        /// ProcessBlocks iterates this result whatever channel number it is given, so it must be
        /// set to the matching channel's result before each call.
        /// </summary>
        private ISOAnalyzerChannelResult cisochannelresult;
        /// <summary>
        /// Pending note from GetFeedMode for the current result. Only WriteHeader and
        /// AddTempFunctionBlocks write it, and they clear it after use. In other branches it is
        /// overwritten at the next result.
        /// </summary>
        private string c_feedmode;
        /// <summary>
        /// Last channel that got a heading. It starts at a configured value, so the first
        /// ProcessBlocks call writes a heading unless its channel equals that value.
        /// </summary>
        private int cc_actchannel = EmbeddedDataReader.GetInt(85812);
        /// <summary>
        /// Never cleared. All calls append here, and GetResult hands out this same instance.
        /// </summary>
        private StringBuilder c_myret = new StringBuilder();

        public IsoExporter()
        {
        }

        /// <summary>
        /// Write-only. It must be set before ProcessBlocks, which indexes it by channel and would
        /// throw on null.
        /// </summary>
        public IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> MainFunctions
        {
            set
            {
                cmainfunctions = value;
            }
        }

        /// <summary>
        /// Write-only like MainFunctions, and read by ProcessBlocks in the same way.
        /// </summary>
        public IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> AuxFunctions
        {
            set
            {
                cauxiliaryfunctions = value;
            }
        }

        public ISOAnalyzerChannelResult IsoChannelResult
        {
            set
            {
                cisochannelresult = value;
            }
        }

        public void ProcessBlocks(int _Channel)
        {
            // These are shallow copies of the outer maps. GetAllFundtionsInCycle makes its own
            // copies of the inner maps it changes, so the stored dictionaries stay untouched.
            Dictionary<string, IDictionary<string, IInterpretableFunction>> mainFunctions = new Dictionary<string, IDictionary<string, IInterpretableFunction>>(cmainfunctions[_Channel]);
            Dictionary<string, IDictionary<string, IInterpretableFunction>> auxFunctions = new Dictionary<string, IDictionary<string, IInterpretableFunction>>(cauxiliaryfunctions[_Channel]);
            // The heading is written only when the channel differs from the previous call.
            // Repeated calls for the same channel continue under the existing heading.
            if (_Channel != cc_actchannel)
            {
                ProcessChannelTop(_Channel);
            }

            cc_actchannel = _Channel;
            // The type/name list is built once per call and reused for every action of every
            // result.
            List<Tuple<Type, string>> functionTypes = GetAllFundtionsInCycle(mainFunctions, auxFunctions);
            foreach (InterpreterResult interpreterResult in cisochannelresult.Results)
            {
                // Recomputed for each result, so a note left unwritten by the previous result is
                // discarded.
                c_feedmode = GetFeedMode(interpreterResult);
                // Results without action blocks only go through WriteHeader and produce no action
                // lines.
                if (interpreterResult.ActionBlocks.Count == 0)
                {
                    WriteHeader(interpreterResult);
                } else if (interpreterResult.Function is VariableSetting)
                {
                    StringBuilder stringBuilder = c_myret.Append(interpreterResult.Function.Source);
                    StringBuilder stringBuilder2 = c_myret.Append(Environment.NewLine);
                } else
                {
                    // Compact case: the block count equals a configured value, the first block has
                    // more actions than another configured value, and its first action is the
                    // result's own function. Exactly one line is written and per-action detail is
                    // skipped.
                    if (interpreterResult.ActionBlocks.Count == EmbeddedDataReader.GetInt(85552)
                        && interpreterResult.ActionBlocks[0].Actions.Count > EmbeddedDataReader.GetInt(85560)
                        && interpreterResult.ActionBlocks[0].Actions[0].Function == interpreterResult.Function)
                    {
                        // For parallel functions only the first member's source elements are
                        // written. Unlike WriteFunctionResult, this loop also writes elements of
                        // type None.
                        if (interpreterResult.Function is ParallelFunctions)
                        {
                            foreach (CodeElement element in (interpreterResult.Function as ParallelFunctions).Functions[0].Source.Block.Elements)
                            {
                                c_myret.Append(element);
                                c_myret.Append(StringResources.GetMessage(15880));
                            }

                            c_myret.Append(Environment.NewLine);
                            continue;
                        }

                        Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction firstFunction = interpreterResult.ActionBlocks[0].Actions[0].Function;
                        // The element count is compared with a configured threshold. Above it, the
                        // filtered elements are written; otherwise the function's Source text is
                        // appended as is.
                        bool writeAsElements = firstFunction.Source.Block.Elements.Count > EmbeddedDataReader.GetInt(85584);
                        bool shouldWrite = true;
                        // A tool set line is dropped if any element of the first function's block
                        // starts with the main group key. Once shouldWrite becomes false it stays
                        // false.
                        if (interpreterResult.Function is ToolSetFunction)
                        {
                            foreach (CodeElement blockElement in firstFunction.Block.Elements)
                            {
                                shouldWrite = shouldWrite && !blockElement.ToString().StartsWith(StringResources.GetMessage(8213));
                            }
                        }

                        if (!shouldWrite)
                        {
                            continue;
                        }

                        if (writeAsElements)
                        {
                            WriteFunctionResult(firstFunction.Block);
                        } else
                        {
                            c_myret.Append(firstFunction.Source);
                        }

                        c_myret.Append(Environment.NewLine);
                        continue;
                    }

                    // General case: the result's block elements go on one line, followed by one
                    // line per action in each action block.
                    WriteFunctionResult(interpreterResult.Function.Block);
                    c_myret.Append(Environment.NewLine);
                    foreach (ActionBlock actionBlock in interpreterResult.ActionBlocks)
                    {
                        AddTempFunctionBlocks(actionBlock, functionTypes);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live builder. Text appended by later ProcessBlocks calls also shows up in a
        /// reference obtained earlier.
        /// </summary>
        public StringBuilder GetResult()
        {
            return c_myret;
        }

        /// <summary>
        /// Writes a blank line, a label followed by the channel number, and a second label line,
        /// each ended by a newline.
        /// </summary>
        private void ProcessChannelTop(int _channelnumber)
        {
            c_myret.Append(Environment.NewLine);
            c_myret.Append(StringResources.GetMessage(15916) + _channelnumber.ToString());
            c_myret.Append(Environment.NewLine);
            c_myret.Append(StringResources.GetMessage(15935));
            c_myret.Append(Environment.NewLine);
        }

        /// <summary>
        /// Takes the main group, removes one excluded name and merges in the auxiliary functions of
        /// that same group. The other auxiliary group is taken as is, and every name is prefixed
        /// with its group key. Add throws ArgumentException if an auxiliary name already exists in
        /// the main group.
        /// </summary>
        private List<Tuple<Type, string>> GetAllFundtionsInCycle(Dictionary<string, IDictionary<string, IInterpretableFunction>> ipmainfunctions, Dictionary<string, IDictionary<string, IInterpretableFunction>> ipauxiliaryfunctions)
        {
            IDictionary<string, IInterpretableFunction> mainFunctions = new Dictionary<string, IInterpretableFunction>(ipmainfunctions[StringResources.GetMessage(8213)]);
            List<Tuple<Type, string>> mainTypes = new List<Tuple<Type, string>>();
            List<Tuple<Type, string>> auxTypes = new List<Tuple<Type, string>>();
            List<Tuple<Type, string>> allTypes = new List<Tuple<Type, string>>();
            if (mainFunctions.ContainsKey(StringResources.GetMessage(11394)))
            {
                mainFunctions.Remove(StringResources.GetMessage(11394));
            }

            foreach (KeyValuePair<string, IInterpretableFunction> pair in ipauxiliaryfunctions[StringResources.GetMessage(8213)])
            {
                mainFunctions.Add(pair.Key, pair.Value);
            }

            Dictionary<string, IInterpretableFunction> auxFunctions = new Dictionary<string, IInterpretableFunction>(ipauxiliaryfunctions[StringResources.GetMessage(7801)]);
            // Inverts each map to function → name. ToDictionary throws if two entries hold
            // functions that compare equal.
            IDictionary<Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction, string> mainNames = mainFunctions.ToDictionary(pair => (Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction)pair.Value, pair => pair.Key);
            IDictionary<Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction, string> auxNames = auxFunctions.ToDictionary(pair => (Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction)pair.Value, pair => pair.Key);

            foreach (Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction mainFunction in mainNames.Keys.ToList())
            {
                // A name N stored under group key K becomes K followed by N. AddTempFunctionBlocks
                // later tests this prefix to tell auxiliary names apart.
                mainNames[mainFunction] = StringResources.GetMessage(8213) + mainNames[mainFunction];
            }

            foreach (Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction auxFunction in auxNames.Keys.ToList())
            {
                auxNames[auxFunction] = StringResources.GetMessage(7801) + auxNames[auxFunction];
            }

            // Each entry becomes (runtime type, prefixed name). Main entries come before auxiliary
            // ones, and AddTempFunctionBlocks stops at the first type match, so on shared types
            // the main names win.
            mainTypes = mainNames.Select(pair => new { Function = pair.Key, Name = pair.Value }).AsEnumerable().Select(entry => new Tuple<Type, string>(entry.Function.GetType(), entry.Name)).ToList();
            auxTypes = auxNames.Select(pair => new { Function = pair.Key, Name = pair.Value }).AsEnumerable().Select(entry => new Tuple<Type, string>(entry.Function.GetType(), entry.Name)).ToList();

            allTypes.AddRange(mainTypes);
            allTypes.AddRange(auxTypes);

            return allTypes;
        }

        /// <summary>
        /// Returns empty when there is no previous state or nothing relevant changed. Switching
        /// compensation on replaces any feed-mode text, while switching it off appends. Example:
        /// feed mode turns to LengthByTime and compensation turns off, giving both texts; if
        /// compensation turns on instead, only its text remains.
        /// </summary>
        private string GetFeedMode(InterpreterResult interpreterResult)
        {
            string feedMode = "";
            if (interpreterResult.PreviousState != null)
            {
                // Each state is read at its own active channel, so the comparison is between
                // whichever channels were active before and after.
                var previousChannel = interpreterResult.PreviousState.Channels[interpreterResult.PreviousState.ActiveChannel];
                var actualChannel = interpreterResult.State.Channels[interpreterResult.State.ActiveChannel];
                if (previousChannel.FeedMode != actualChannel.FeedMode)
                {
                    if (actualChannel.FeedMode == EnumFeedMode.LengthByTime)
                    {
                        feedMode = feedMode + StringResources.GetMessage(14104);
                    }
                }

                if (previousChannel.ToolCompensationActive != actualChannel.ToolCompensationActive)
                {
                    if (actualChannel.ToolCompensationActive)
                    {
                        feedMode = StringResources.GetMessage(14086);
                    }
                    else
                    {
                        feedMode = feedMode + StringResources.GetMessage(14077);
                    }
                }
            }

            return feedMode;
        }

        /// <summary>
        /// Writes one line per action, made of a fixed resource prefix followed by the trimmed
        /// parts collected in lineBuilder.
        /// </summary>
        private void AddTempFunctionBlocks(ActionBlock actionBlock, List<Tuple<Type, string>> functionTypes)
        {
            foreach (MachineAction action in actionBlock.Actions)
            {
                StringBuilder lineBuilder = new StringBuilder();
                // The pending note goes only into the first action's line and is cleared there, so
                // later actions don't repeat it.
                if (!string.IsNullOrEmpty(c_feedmode))
                {
                    lineBuilder.AppendFormat(StringResources.GetMessage(15985), c_feedmode);
                    c_feedmode = "";
                }

                // The first code is always formatted. The second and third are added, each with
                // the auxiliary prefix, only when they differ from their configured sentinel
                // values.
                if (action.Function is ThreeMCodeFunctionBase)
                {
                    ThreeMCodeFunctionBase threeMCodeFunction = action.Function as ThreeMCodeFunctionBase;
                    string secondCode = "";
                    if (threeMCodeFunction.SecondCode != EmbeddedDataReader.GetInt(85624))
                    {
                        secondCode = StringResources.GetMessage(7801) + threeMCodeFunction.SecondCode.ToString();
                    }

                    string thirdCode = "";
                    if (threeMCodeFunction.ThirdCode != EmbeddedDataReader.GetInt(85628))
                    {
                        thirdCode = StringResources.GetMessage(7801) + threeMCodeFunction.ThirdCode.ToString();
                    }

                    StringBuilder stringBuilder2 = lineBuilder.AppendFormat(StringResources.GetMessage(15992), threeMCodeFunction.FirstCode, secondCode, thirdCode);
                }

                // Matching is by exact runtime type, so subclasses don't match entries for their
                // base types. The break keeps only the first match.
                foreach (Tuple<Type, string> functionType in functionTypes)
                {
                    try
                    {
                        if (functionType.Item1 == action.Function.GetType())
                        {
                            string functionName = functionType.Item2;
                            // For auxiliary spindle functions the name is rebuilt from the
                            // auxiliary prefix, a slice of the spindle name and the trailing
                            // characters of the registered name. All offsets are configured
                            // values.
                            if (functionType.Item2.StartsWith(StringResources.GetMessage(7801)))
                            {
                                string spindle = "";
                                // Cases are tested in order, and the first pattern that matches
                                // supplies the spindle name. Other function types leave it empty,
                                // which keeps the registered name.
                                switch (action.Function)
                                {
                                    case SetSpindleRotationSpeedCounterClockWise counterClockWise:
                                        spindle = counterClockWise.SpindleName;
                                        break;
                                    case SetSpindleRotationSpeed setSpindleRotationSpeed:
                                        spindle = setSpindleRotationSpeed.SpindleName;
                                        break;
                                    case StopSpindle stopSpindle:
                                        spindle = stopSpindle.SpindleName;
                                        break;
                                    case SpindleIndexing spindleIndexing:
                                        spindle = spindleIndexing.SpindleName;
                                        break;
                                }

                                if (!string.IsNullOrEmpty(spindle))
                                {
                                    // If the spindle name or registered name is too short for the
                                    // configured offsets, Substring throws. The catch below logs
                                    // the exception and the search moves on to the next entry.
                                    functionName = string.Concat(StringResources.GetMessage(7801), spindle.Substring(EmbeddedDataReader.GetInt(85632), spindle.Length - EmbeddedDataReader.GetInt(85636)), functionType.Item2.Substring(functionType.Item2.Length - EmbeddedDataReader.GetInt(85640), EmbeddedDataReader.GetInt(85644)));
                                }
                            }

                            lineBuilder.AppendFormat(StringResources.GetMessage(16017), functionType.Item1.Name, functionName);
                            break;
                        }
                    } catch (Exception ex)
                    {
                        Logger.Instance.Log(ex, (short)EmbeddedDataReader.GetInt(85648), (EventLogEntryType)EmbeddedDataReader.GetInt(85652), EmbeddedDataReader.GetInt(85656));
                    }
                }

                // Only axes that carry a value are written. Each is rounded to a configured number
                // of decimals and formatted as name and value.
                if (action.Function is Obnotec.TISIS.ISOAnalyzer.Functions.Moves.MoveFunctionBase)
                {
                    foreach (KeyValuePair<string, FunctionParameter<double>> axis in (action.Function as Obnotec.TISIS.ISOAnalyzer.Functions.Moves.MoveFunctionBase).Axes)
                    {
                        if (axis.Value.HasValue)
                        {
                            StringBuilder stringBuilder3 = lineBuilder.AppendFormat(StringResources.GetMessage(16034), axis.Key, Math.Round(axis.Value.Value, EmbeddedDataReader.GetInt(85660)));
                        }
                    }
                }

                // Every public property marked with FunctionParameterAttribute, inherited ones
                // included, is read through its getter. Non-null values are converted to double
                // and rounded.
                PropertyInfo[] properties = action.Function.GetType().GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    PropertyInfo propertyInfo = properties[i];
                    try
                    {
                        if (propertyInfo.GetCustomAttributes(typeof(FunctionParameterAttribute), true).Length != 0)
                        {
                            FunctionParameter functionParameter = (FunctionParameter)propertyInfo.GetGetMethod().Invoke(action.Function, null);
                            if (functionParameter.Value != null)
                            {
                                lineBuilder.AppendFormat(StringResources.GetMessage(16034), functionParameter.Name, Math.Round(Convert.ToDouble(functionParameter.Value), EmbeddedDataReader.GetInt(85792)));
                            }
                        }
                    } catch (Exception propertyException)
                    {
                        Logger.Instance.Log(propertyException, (short)EmbeddedDataReader.GetInt(85796), (EventLogEntryType)EmbeddedDataReader.GetInt(85800), EmbeddedDataReader.GetInt(85804));
                    }
                }

                c_myret.Append(StringResources.GetMessage(16085));
                // Trim removes leading and trailing whitespace the format strings may have left
                // around the parts.
                c_myret.Append(lineBuilder.ToString().Trim());
                c_myret.Append(Environment.NewLine);
            }
        }

        /// <summary>
        /// Skips elements of type None and follows each written element with a separator. No
        /// newline is added here; callers append it.
        /// </summary>
        private void WriteFunctionResult(Block block)
        {
            foreach (CodeElement element in block.Elements)
            {
                if (element.ElementType != EnumCodeElementType.None)
                {
                    c_myret.Append(element);
                    c_myret.Append(StringResources.GetMessage(15880));
                }
            }
        }

        private void WriteHeader(InterpreterResult interpreterResult)
        {
            // A pending feed-mode note takes precedence: it is written alone on its line, and the
            // result's own block is not written.
            if (!string.IsNullOrEmpty(c_feedmode))
            {
                StringBuilder myret = c_myret.Append(c_feedmode);
                c_feedmode = "";
                c_myret.Append(Environment.NewLine);
                return;
            }

            Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction pic = interpreterResult.Function;
            // Compensation and feed-mode functions are skipped entirely, so their only trace in
            // the output is a note GetFeedMode derived. G55 is written as a fixed resource text
            // instead of its block.
            if (!((pic is ToolCompensationOff) || (pic is RightToolCompensation) || (pic is LeftToolCompensation) || (pic is SetFeedModeLengthByRotation) || (pic is SetFeedModeLengthByTime)))
            {
                if (!(pic is OriginShiftingG55))
                {
                    WriteFunctionResult(interpreterResult.Function.Block);
                    c_myret.Append(Environment.NewLine);
                } else
                {
                    c_myret.Append(StringResources.GetMessage(15978));
                    c_myret.Append(Environment.NewLine);
                }
            }
        }
    }
}
