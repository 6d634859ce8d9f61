using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System.Windows;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    #region ISOLanguageBase

    /// <summary>
    /// Base class for all the ISO Languages
    /// </summary>
    public abstract partial class ISOLanguageBase: ILanguage
    {
        /// <summary>
        /// Creates the objects of the functions that depend on the 70s M codes in the programs (like GotoLine, EndOfProgram
        /// etc..)
        /// </summary>
        /// <param name="_MCodes">M codes of the 70s type.</param>
        /// <param name="_Channel">Channel number (zero based).</param>
        protected virtual IInterpretableFunction M70xTreatment(List<CodeElement> _MCodes, int _Channel)
        {
            // The base language returns null, so no 70x function is created here. A language must
            // override this to produce one, such as EndOfProgram.
            return null;
        }

        /// <summary>
        /// Analyses all the M codes (out of the 9,00, 70s, etc.) groups (for example TISIS or 738) and create the
        /// corresponding auxiliary functions.
        /// </summary>
        /// <param name="_CodeElements">Syntax Analyzer code elements.</param>
        /// <param name="_AuxFunctions">Returns the list of auxiliary function (used to start and stop the NC devices like
        /// closing the collet.</param>
        /// <param name="_ProgramContext">Program context.</param>
        protected virtual void MCodeTreatment(IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeElements,
            List<IInterpretableFunction> _AuxFunctions, ProgramContext _ProgramContext)
        {
            // For every channel
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValuePair in _CodeElements)
            {
                // 3M code
                double threeMCode = 0.0;

                // For every block in the channel
                foreach (SyntaxAnalyserCodeElement syntaxAnalyserCodeElement in keyValuePair.Value)
                {
                    // If the block is not a comment or tapesearch only
                    if (!syntaxAnalyserCodeElement.IsTapeSearchOnly && !syntaxAnalyserCodeElement.IsComment)
                    {
                        // If the block contains a GroupNumber element (M code)
                        if (syntaxAnalyserCodeElement.CodeElements.Exists(ce => ce is GroupNumber))
                        {
                            // Old MCodeFunction variable
                            string prevMCode = "";

                            // If the line contain previous M code
                            if (syntaxAnalyserCodeElement.CodeElements.Exists(ce=> ce is GroupNumber && ce.GetType() == ((GroupNumber)ce).DefaultMCodeGroup.GetType() && ((GroupNumber)ce).Type != NumberType.LabelFunction && ((GroupNumber)ce).Type != NumberType.OodLabelFunction))
                            {
                                // Only the first M code of the default group counts, and label
                                // functions are ignored. Its text is parsed to a number, so a
                                // block carrying M2 gives 2.0.
                                prevMCode = syntaxAnalyserCodeElement.CodeElements.OfType<GroupNumber>().FirstOrDefault(ce => ce.GetType() == ce.DefaultMCodeGroup.GetType() && ce.Type != NumberType.LabelFunction && ce.Type != NumberType.OodLabelFunction).ToString();
                                // threeMCode is reset only per channel, not per block. A block
                                // whose M codes are all outside the default group keeps the value
                                // from the last block that had one.
                                threeMCode = prevMCode.Extract<double>();
                            }

                            // If the current M code is 70x
                            if (threeMCode >= 700 && threeMCode < 800)
                            {
                                #region M70xx

                                // Get the M codes that ele of 70x
                                List<CodeElement> _MCodes = syntaxAnalyserCodeElement.CodeElements.Where(ce => ce is GroupNumber).ToList();

                                // If it's only one
                                if (_MCodes.Count == 1)
                                {
                                    // M70 could affect the previous code
                                    string prevMCodeText = "";
                                    // This stays 0.0 when the block has its own default-group M
                                    // code. The comparison below then differs for any 70x value,
                                    // so the function is built.
                                    double prevMCodeNumberText = 0.0;

                                    // If the previous code existed
                                    if (!syntaxAnalyserCodeElement.CodeElements.Exists(ce => ce is GroupNumber && ce.GetType() == ((GroupNumber)_MCodes[0]).DefaultMCodeGroup.GetType() && ((GroupNumber)ce).Type != NumberType.LabelFunction && ((GroupNumber)ce).Type != NumberType.OodLabelFunction))
                                    {
                                        // Old MCodeFunction variable
                                        prevMCodeText = syntaxAnalyserCodeElement.CodeElements[syntaxAnalyserCodeElement.CodeElements.IndexOf(_MCodes[0]) - 1].ToString();

                                        // Extract the value
                                        prevMCodeText.Extract<double>(out prevMCodeNumberText);
                                    }

                                    // It true it's not the
                                    if (threeMCode != prevMCodeNumberText)
                                    {
                                        // 7 only M codes
                                        IInterpretableFunction ecodeFunction = null;
                                        // Only 700 is mapped. Any other 70x value leaves
                                        // ecodeFunction null, and no MCodeFunction is added for
                                        // it.
                                        switch (threeMCode)
                                        {
                                            case 700.0:  // /* EndOfProgram */ - No param
                                                // The channel key is text, and its number is passed
                                                // as the zero-based channel.
                                                ecodeFunction = M70xTreatment(_MCodes, keyValuePair.Key.Extract<int>());
                                                break;
                                        }

                                        // If the function is null nothing to do do
                                        if (null != ecodeFunction)
                                        {
                                            // It more than 70, add it to the list
                                            MCodeFunction mCodeEndOfProgramFunction;
                                            // This branch is reached only with exactly one M code,
                                            // so the single-code constructor is the one used here.
                                            if (_MCodes.Count > 1)
                                            {
                                                // Nesting 1 is passed as false and any other nesting
                                                // as true.
                                                mCodeEndOfProgramFunction = new MCodeFunction(_MCodes, prevMCode == null ? "" : prevMCode, _ProgramContext, syntaxAnalyserCodeElement.NumberBlockNesting == 1 ? false : true);
                                            }
                                            else
                                            {
                                                // A lone M code carries no previous M code text.
                                                mCodeEndOfProgramFunction = new MCodeFunction(_MCodes[0], "", _ProgramContext);
                                            }
                                            // The disabled blocks are attached before the device
                                            // function, matching the order used for every other
                                            // function built in this method.
                                            mCodeEndOfProgramFunction.AddDisabledBlocks(syntaxAnalyserCodeElement.DisabledBlocks);
                                            mCodeEndOfProgramFunction.AddFunction(ecodeFunction);

                                            // Add to the list of Aux functions
                                            _AuxFunctions.Add(mCodeEndOfProgramFunction);
                                        }
                                    }
                                }
                                else
                                {
                                    // M70 could affect the previous code
                                    string prevMCodeText = "", lastMCodeText = "";
                                    // lastMCodeNumberNumber stays 0.0 when the last M code is
                                    // itself in the default group. In that case the switch below
                                    // matches no case and nothing is built.
                                    double prevMCodeNumberText = 0.0, lastMCodeNumberNumber = 0.0;

                                    // If the previous code existed
                                    if (!syntaxAnalyserCodeElement.CodeElements.Exists(ce => ce is GroupNumber && ce.GetType() == ((GroupNumber)_MCodes[0]).DefaultMCodeGroup.GetType() && ((GroupNumber)ce).Type != NumberType.LabelFunction && ((GroupNumber)ce).Type != NumberType.OodLabelFunction))
                                    {
                                        // Old MCodeFunction variable
                                        prevMCodeText = syntaxAnalyserCodeElement.CodeElements[syntaxAnalyserCodeElement.CodeElements.IndexOf(_MCodes[0]) - 1].ToString();

                                        // Extract the value
                                        prevMCodeText.Extract<double>(out prevMCodeNumberText);
                                    }

                                    // It true it's not the
                                    if (threeMCode != prevMCodeNumberText)
                                    {
                                        // If the last _MCode is not the prev
                                        if (!syntaxAnalyserCodeElement.CodeElements.Exists(ce => ce is GroupNumber && ce.GetType() == ((GroupNumber)_MCodes[_MCodes.Count - 1]).DefaultMCodeGroup.GetType() && ((GroupNumber)ce).Type != NumberType.LabelFunction && ((GroupNumber)ce).Type != NumberType.OodLabelFunction))
                                        {
                                            // Old MCodeFunction variable
                                            lastMCodeText = syntaxAnalyserCodeElement.CodeElements[syntaxAnalyserCodeElement.CodeElements.IndexOf(_MCodes[_MCodes.Count - 1]) - 1].ToString();

                                            // Extract the value
                                            lastMCodeText.Extract<double>(out lastMCodeNumberNumber);
                                        }

                                        // 7 only M codes
                                        IInterpretableFunction ecodeFunction = null;
                                        // In this branch the count is above one, so the value read
                                        // before the last M code decides. For example, a preceding
                                        // element of 700 selects EndOfProgram even when threeMCode
                                        // is 7xx.
                                        switch ((_MCodes.Count == 1 ? threeMCode : lastMCodeNumberNumber))
                                        {
                                            case 700.0:  // /* EndOfProgram */ - No param
                                                // M70xTreatment receives every M code of the block,
                                                // not only the one that matched.
                                                ecodeFunction = M70xTreatment(_MCodes, keyValuePair.Key.Extract<int>());
                                                break;
                                        }

                                        // If the function is null nothing to do do
                                        if (null != ecodeFunction)
                                        {
                                            // It more than 70, add it to the list
                                            MCodeFunction mCodeEndOfProgramFunction;
                                            // More than one M code keeps the whole list, together
                                            // with the previous M code text, in the function.
                                            if (_MCodes.Count > 1)
                                            {
                                                mCodeEndOfProgramFunction = new MCodeFunction(_MCodes, prevMCode == null ? "" : prevMCode, _ProgramContext, syntaxAnalyserCodeElement.NumberBlockNesting == 1 ? false : true);
                                            }
                                            else
                                            {
                                                mCodeEndOfProgramFunction = new MCodeFunction(_MCodes[0], "", _ProgramContext);
                                            }
                                            mCodeEndOfProgramFunction.AddDisabledBlocks(syntaxAnalyserCodeElement.DisabledBlocks);
                                            mCodeEndOfProgramFunction.AddFunction(ecodeFunction);

                                            // Add to the list of Aux functions
                                            _AuxFunctions.Add(mCodeEndOfProgramFunction);
                                        }
                                    }
                                }

                                #endregion
                            }

                            // If it's not already treated by the MFunctionDefine
                            if (!syntaxAnalyserCodeElement.IsTapeSearchOnly)
                            {
                                // This runs for every block with an M code, including those
                                // already handled as 70x above. A 700 block therefore also falls
                                // to the default case and gets a ThreeMCodeFunctionISO.
                                switch (threeMCode)
                                {
                                    // Each device case takes its own bit in the axes and timing
                                    // masks and shares mask 8. CloseCollet uses axes 128 (bit 7)
                                    // and timing 32 (bit 5).
                                    case 2.0:   // CloseCollet
                                    {
                                        CloseColletFunction closeColletFunction0 = new CloseColletFunction();
                                        closeColletFunction0.AddDisabledBlocks(syntaxAnalyserCodeElement.DisabledBlocks);
                                        closeColletFunction0.AddChannel(keyValuePair.Key.Extract<int>());  // We do the extract always for several channels
                                        // The group comes from the last non-label M code in the
                                        // block, which may differ from the first one that set
                                        // threeMCode.
                                        closeColletFunction0.AddMCodeGroup(((GroupNumber)syntaxAnalyserCodeElement.CodeElements.Last(ce => (ce is GroupNumber && ((GroupNumber)ce).Type != NumberType.LabelFunction && ((GroupNumber)ce).Type != NumberType.OodLabelFunction))).Group);
                                        closeColletFunction0.AddMCode(threeMCode);
                                        // The returned register comes from the client API for this
                                        // device, so a ProgramContext with a client is required.
                                        closeColletFunction0.AddReturnedRegister(_ProgramContext.Client.API.AuxiliaryWFunctionCloseCollet);
                                        closeColletFunction0.AddAxesMask(128);
                                        closeColletFunction0.AddTimingMask(32);
                                        closeColletFunction0.AddMask(8);
                                        // Marking the block tape-search-only makes every later
                                        // pass that tests this flag skip the block. This prevents
                                        // a second device function for the same block.
                                        syntaxAnalyserCodeElement.IsTapeSearchOnly = true;   // For the next ones, skip it
                                        _AuxFunctions.Add(closeColletFunction0);

                                        break;
                                    }
                                    // OpenCollet uses axes 256 (bit 8) and timing 64 (bit 6).
                                    case 3.0:   // OpenCollet
                                    {
                                        OpenColletFunction openColletFunction0 = new OpenColletFunction();
                                        openColletFunction0.AddDisabledBlocks(syntaxAnalyserCodeElement.DisabledBlocks);
                                        openColletFunction0.AddChannel(keyValuePair.Key.Extract<int>());  // We do the extract always for several channels
                                        openColletFunction0.AddMCodeGroup(((GroupNumber)syntaxAnalyserCodeElement.CodeElements.Last(ce => (ce is GroupNumber && ((GroupNumber)ce).Type != NumberType.LabelFunction && ((GroupNumber)ce).Type != NumberType.OodLabelFunction))).Group);
                                        openColletFunction0.AddMCode(threeMCode);
                                        openColletFunction0.AddReturnedRegister(_ProgramContext.Client.API.AuxiliaryWFunctionOpenCollet);
                                        // This mask must not overlap the CloseCollet bit 128.
                                        openColletFunction0.AddAxesMask(256);
                                        openColletFunction0.AddTimingMask(64);
                                        openColletFunction0.AddMask(8);
                                        syntaxAnalyserCodeElement.IsTapeSearchOnly = true;   // For the next ones, skip it
                                        _AuxFunctions.Add(openColletFunction0);

                                        break;
                                    }
                                    // StartTimer uses axes 512 (bit 9) and timing 128 (bit 7). The
                                    // case order does not matter because the cases are matched by
                                    // value.
                                    case 4.0:   // StartTimer
                                    {
                                        StartTimerFunction startTimerFunction0 = new StartTimerFunction();
                                        startTimerFunction0.AddDisabledBlocks(syntaxAnalyserCodeElement.DisabledBlocks);
                                        startTimerFunction0.AddChannel(keyValuePair.Key.Extract<int>());  // We do the extract always for several channels
                                        startTimerFunction0.AddMCodeGroup(((GroupNumber)syntaxAnalyserCodeElement.CodeElements.Last(ce => (ce is GroupNumber && ((GroupNumber)ce).Type != NumberType.LabelFunction && ((GroupNumber)ce).Type != NumberType.OodLabelFunction))).Group);
                                        startTimerFunction0.AddMCode(threeMCode);
                                        startTimerFunction0.AddReturnedRegister(_ProgramContext.Client.API.AuxiliaryWFunctionStartTimer);
                                        startTimerFunction0.AddAxesMask(512);
                                        startTimerFunction0.AddTimingMask(128);
                                        startTimerFunction0.AddMask(8);
                                        syntaxAnalyserCodeElement.IsTapeSearchOnly = true;   // For the next ones, skip it
                                        _AuxFunctions.Add(startTimerFunction0);

                                        break;
                                    }
                                    // StopTimer uses axes 1024 (bit 10) and timing 256 (bit 8).
                                    case 5.0:   // StopTimer
                                    {
                                        StopTimerFunction stopTimerFunction0 = new StopTimerFunction();
                                        stopTimerFunction0.AddDisabledBlocks(syntaxAnalyserCodeElement.DisabledBlocks);
                                        stopTimerFunction0.AddChannel(keyValuePair.Key.Extract<int>());  // We do the extract always for several channels
                                        stopTimerFunction0.AddMCodeGroup(((GroupNumber)syntaxAnalyserCodeElement.CodeElements.Last(ce => (ce is GroupNumber && ((GroupNumber)ce).Type != NumberType.LabelFunction && ((GroupNumber)ce).Type != NumberType.OodLabelFunction))).Group);
                                        stopTimerFunction0.AddMCode(threeMCode);
                                        stopTimerFunction0.AddReturnedRegister(_ProgramContext.Client.API.AuxiliaryWFunctionStopTimer);
                                        stopTimerFunction0.AddAxesMask(1024);
                                        stopTimerFunction0.AddTimingMask(256);
                                        stopTimerFunction0.AddMask(8);
                                        syntaxAnalyserCodeElement.IsTapeSearchOnly = true;   // For the next ones, skip it
                                        _AuxFunctions.Add(stopTimerFunction0);

                                        break;
                                    }
                                    // Every other value lands here. That includes 0.0 when no
                                    // default-group M code has been seen yet in the channel, and
                                    // values carried over from an earlier block.
                                    default:  // 3MCode
                                    {
                                        // A general M code call gets only a channel, a group and a
                                        // code, with no register or masks.
                                        ThreeMCodeFunctionISO threeMCodeFunction0 = new ThreeMCodeFunctionISO();
                                        threeMCodeFunction0.AddDisabledBlocks(syntaxAnalyserCodeElement.DisabledBlocks);
                                        threeMCodeFunction0.AddChannel(keyValuePair.Key.Extract<int>());  // We do the extract always for several channels
                                        threeMCodeFunction0.AddMCodeGroup(((GroupNumber)syntaxAnalyserCodeElement.CodeElements.Last(ce => (ce is GroupNumber && ((GroupNumber)ce).Type != NumberType.LabelFunction && ((GroupNumber)ce).Type != NumberType.OodLabelFunction))).Group);
                                        threeMCodeFunction0.AddMCode(threeMCode);
                                        // The flag is set for the same reason as in the device
                                        // cases, so later passes do not build this block a second
                                        // time.
                                        syntaxAnalyserCodeElement.IsTapeSearchOnly = true;   // For the next ones, skip it
                                        _AuxFunctions.Add(threeMCodeFunction0);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion
}
