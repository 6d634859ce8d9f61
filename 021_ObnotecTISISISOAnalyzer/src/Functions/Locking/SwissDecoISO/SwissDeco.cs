/*
 * Interprets two locking functions by handing the work to a MirrorLocking that is set up for the
 * call's DNC localization, then merging its output into a single result. LockingX2X1 guides on
 * AXIS_X/AXIS_Y and refuses X3X4, while LockingY1Y2Mirror guides on AXIS_V/AXIS_X and refuses
 * X1X2. When the localization is refused, no mirror is run and the result carries an
 * InterpreterException instead. Either way, each Interprete call returns a list holding exactly
 * one InterpreterResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    public class LockingX2X1 : SimpleFunction
    {
        #region Constructor
        public LockingX2X1()
        {
            
        }
        #endregion
        #region Override METHODS
        /// <summary>
        /// Builds one result stamped with this function and the input's ActionType, fills it from
        /// the mirror or with an error, then attaches the parameters.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var first = new InterpreterResult();
            first.Sender = this;
            first.ActionType = _InterpretationData.ActionType;

            // X3X4 is the only localization rejected here; every other value goes to the mirror.
            if (_InterpretationData.DncLocalization != (int)LocalizationDNC.X3X4)
            {
                MirrorLocking functionedSide = new MirrorLocking();
                functionedSide.Sender = this;

                // Only X1X2 counts as the outer side, so IsInner is false for X1X2 and true for
                // any other accepted value.
                functionedSide.IsInner = _InterpretationData.DncLocalization != (int)LocalizationDNC.X1X2;
                functionedSide.GuideCoordinateX = "AXIS_X";
                functionedSide.GuideCoordinateY = "AXIS_Y";
                
                // ToList takes the mirror's results once, so both queries below walk the same
                // list.
                var results = functionedSide.Interprete(_InterpretationData).ToList();
                // Flattens the blocks from all mirror results, in order, into the single returned
                // result.
                var actionBlocks = from x in results
                                   from actionBlock in x.ActionBlocksGenerated
                                   select actionBlock;
                foreach (var block in actionBlocks)
                    first.ActionBlocksGenerated.Add(block);
                // Mirror exceptions are kept, not thrown, so callers see them alongside the
                // generated blocks.
                first.InterpretingExceptions.AddRange(from x in results
                                                      from ex in x.InterpretingExceptions
                                                      select ex);
            }
            else
            {
                var parameters = new List<Object>();
                parameters.Add("_RootCodeElement.FirstTokenGroupParameters.FirstOrDefault().ActionValue");
                parameters.Add(_InterpretationData.DncLocalization);

                // The second parameter carries the localization value that was refused.
                var syntaxException = new InterpreterException("INTERPRETER_LOCKING_RETAINED_WRONG_LOCALIZATION_SYNTAX_VIOLATION", parameters.ToArray());
                syntaxException.Sender = this;
                first.InterpretingExceptions.Add(syntaxException);
            }
            // Runs on both branches, so even a rejected call carries its parameters.
            first.AddParameter(_InterpretationData, this);

            var resultsList = new List<InterpreterResult>();
            resultsList.Add(first);
            return resultsList;
        }
        /// <summary>
        /// Returns a fresh function bound to the given code element, so each use works on its own
        /// object.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var newFunction = new LockingX2X1();
            newFunction.FunctionCodeElement = _FunctionCodeElement;
            return newFunction;
        }
        #endregion

        
    }
    /// <summary>
    /// Mirrors LockingX2X1 with the sides swapped: it rejects X1X2 and guides on AXIS_V and AXIS_X.
    /// </summary>
    public class LockingY1Y2Mirror : SimpleFunction
    {
        #region Constructor
        public LockingY1Y2Mirror()
        {
            
        }
        #endregion
        #region Override METHODS
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var first = new InterpreterResult();
            first.Sender = this;
            first.ActionType = _InterpretationData.ActionType;

            // X1X2 is the only localization rejected here.
            if (_InterpretationData.DncLocalization != (int)LocalizationDNC.X1X2)
            {
                MirrorLocking functionedSide = new MirrorLocking();
                functionedSide.Sender = this;

                // Here X3X4 is the outer side, so IsInner is false only for X3X4.
                functionedSide.IsInner = _InterpretationData.DncLocalization != (int)LocalizationDNC.X3X4;
                functionedSide.GuideCoordinateX = "AXIS_V";
                functionedSide.GuideCoordinateY = "AXIS_X";
                
                // ToList takes the mirror's output once, so the block and exception queries read
                // the same results.
                var results = functionedSide.Interprete(_InterpretationData).ToList();
                var actionBlocks = from x in results
                                   from actionBlock in x.ActionBlocksGenerated
                                   select actionBlock;
                foreach (var block in actionBlocks)
                    first.ActionBlocksGenerated.Add(block);
                // Mirror exceptions are merged into the returned result instead of being thrown.
                first.InterpretingExceptions.AddRange(from x in results
                                                      from ex in x.InterpretingExceptions
                                                      select ex);
            }
            else
            {
                var parameters = new List<Object>();
                parameters.Add("_RootCodeElement.FirstTokenGroupParameters.FirstOrDefault().ActionValue");
                parameters.Add(_InterpretationData.DncLocalization);

                // Same error key as LockingX2X1, raised here for an X1X2 localization.
                var syntaxException = new InterpreterException("INTERPRETER_LOCKING_RETAINED_WRONG_LOCALIZATION_SYNTAX_VIOLATION", parameters.ToArray());
                syntaxException.Sender = this;
                first.InterpretingExceptions.Add(syntaxException);
            }
            // Runs whether the mirror ran or the localization was rejected.
            first.AddParameter(_InterpretationData, this);

            var resultsList = new List<InterpreterResult>();
            resultsList.Add(first);
            return resultsList;
        }
        /// <summary>
        /// Creates a fresh instance tied to the supplied code element.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var newFunction = new LockingY1Y2Mirror();
            newFunction.FunctionCodeElement = _FunctionCodeElement;
            return newFunction;
        }
        #endregion
    }
}
