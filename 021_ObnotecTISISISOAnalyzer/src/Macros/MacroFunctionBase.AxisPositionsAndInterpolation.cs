/*
 * Gives macro functions helpers to report warnings, read axis positions and channel numbers, and
 * switch cylindrical interpolation and polar coordinate modes. The mode helpers each run a
 * dedicated function object on the active channel and merge its results into this macro's
 * interpreterResult through GetResults. When NewBlock(this) is true they also extend
 * m_ISOTextFromNcProgram. In same-block mode the pending ISO block is written once before that,
 * and m_NewISOBlock records that it was.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        /// <summary>
        /// Warnings are recorded as InterpreterException entries in Errors, not Exceptions, and are
        /// tagged with this macro's NestedLevel. Without values the exception gets a null argument
        /// array.
        /// </summary>
        protected void SetWarning(string _LocalizationText, List<object> _Values = null)
        {
            if (_Values == null)
            {
                var warning = new InterpreterException(_LocalizationText, null);
                warning.NestedLevel = NestedLevel;
                interpreterResult.Errors.Add(warning);
            }
            else
            {
                var warning = new InterpreterException(_LocalizationText, _Values.ToArray());
                warning.NestedLevel = NestedLevel;
                interpreterResult.Errors.Add(warning);
            }
        }

        /// <summary>
        /// Returns the programmed position of the named axis on the active channel, or 0 when the
        /// channel's machine has no axis of that name. Item2 of the lookup result is the key passed
        /// to the axis accumulator.
        /// </summary>
        protected double AxisProgramPosition(string _UsualName)
        {
            var result = default(double);

            var machineBlock = MacroData.DataChannels.FirstOrDefault(IsThisChannelKey);
            var axis = MachineStructure.GetAxisByName(machineBlock.Value, _UsualName);

            if (axis != null)
            {
                result = MacroData.AxisProcessor(this).Channel(MacroData.ChannelNumber(this)).AxisAccumulator(axis.Item2).CurrentProgrammedPosition;
            }

            return result;
        }

        /// <summary>
        /// Same lookup as AxisProgramPosition, but it selects the channel entry with
        /// IsThisChannelPair and reads the machine position rather than the programmed one.
        /// </summary>
        protected double AxisMachinePosition(string _UsualName)
        {
            double result = default(double);

            var machineBlock = MacroData.DataChannels.FirstOrDefault(IsThisChannelPair);
            var axis = MachineStructure.GetAxisByName(machineBlock.Value, _UsualName);

            if (axis != null)
            {
                result = MacroData.AxisProcessor(this).Channel(MacroData.ChannelNumber(this)).AxisAccumulator(axis.Item2).CurrentMachinePosition;
            }

            return result;
        }

        /// <summary>
        /// Gives the Number of the machine accumulator for the active channel's current machine.
        /// This can differ from ActiveChannel, which returns the channel index itself.
        /// </summary>
        protected int ChannelNumber()
        {
            return MacroData.MachineAccumulators.MachineAccumulator(MacroData.AxisProcessor(this).Channel(MacroData.ChannelNumber(this)).CurrentMachine).Number;
        }

        protected int ActiveChannel()
        {
            return MacroData.ChannelNumber(this);
        }

        /// <summary>
        /// Flattens every action from every result into one ActionBlock. That block is the last
        /// existing one in same-block mode, or a new block otherwise or when none exists yet.
        /// Exceptions and errors are appended in result order.
        /// </summary>
        protected void GetResults(IList<InterpreterResult> _InterpreterResults)
        {
            if (!m_SameBlock || interpreterResult.ActionBlocks.Count <= 0)
            {
                interpreterResult.ActionBlocks.Add(new ActionBlock());
            }

            var block = interpreterResult.ActionBlocks.Last();

            foreach (var actionBlock in _InterpreterResults.SelectMany(elem => elem.ActionBlocks))
            {
                foreach (var machineAction in actionBlock.Actions)
                {
                    block.Actions.Add(machineAction);
                }
            }

            foreach (var exception in _InterpreterResults.SelectMany(elem => elem.Exceptions))
            {
                interpreterResult.Exceptions.Add(exception);
            }

            foreach (var exception in _InterpreterResults.SelectMany(elem => elem.Errors))
            {
                interpreterResult.Errors.Add(exception);
            }
        }

        /// <summary>
        /// Unlike GetResults, this always puts the action in its own new block.
        /// </summary>
        protected void AddMachineAction(MachineAction _MachineAction)
        {
            var block = new ActionBlock();

            block.Actions.Add(_MachineAction);

            interpreterResult.ActionBlocks.Add(block);
        }

        /// <summary>
        /// Switches cylindrical interpolation. With C the function receives a "C" parameter
        /// formatted with the invariant culture, so C = 12.5 becomes "C12.5" whatever the current
        /// locale. Without C it receives "L0".
        /// </summary>
        protected void CylindricalInterpolation(double? C = null)
        {
            var cylindricalInterpolationFunction = new CylindricalInterpolationFunction();
            cylindricalInterpolationFunction.NestedLevel(NestedLevel);

            if (NewBlock(this))
            {
                if (m_SameBlock && !m_NewISOBlock)
                {
                    // Flushes the current block's ISO text once, so the mode code is appended
                    // after it instead of before it.
                    m_ISOTextFromNcProgram.Append(GetISOBlock(this));
                    m_NewISOBlock = true;
                }

                m_ISOTextFromNcProgram.Append(string.Format(" G107L0;"));
            }

            cylindricalInterpolationFunction.AddParameter("G107", C != null ? string.Format("C{0}", C.Value.ToString(CultureInfo.InvariantCulture)) : string.Format("L0"));

            // The ISO text still holds " G107L0;" from above, so a given C is written as a
            // separate " C<value>;" entry.
            if (C != null && NewBlock(this)) m_ISOTextFromNcProgram.Append(string.Format(" C{0};", C.Value.ToString(CultureInfo.InvariantCulture)));

            var interpreterResults = cylindricalInterpolationFunction.Execute(MacroData.ChannelNumber(this));

            // Materialises the results once, because GetResults enumerates them three times and a
            // lazy sequence would run again on each pass.
            var results = interpreterResults as IList<InterpreterResult> ?? interpreterResults.ToList();
            GetResults(results);
        }

        /// <summary>
        /// Turns polar coordinate mode on, writing " G112;" to the ISO text, and follows the same
        /// flush-and-merge steps as CylindricalInterpolation.
        /// </summary>
        protected void PolarCoordinateOn()
        {
            var polarCoordinateFunction = new PolarCoordinateFunctionOn();
            polarCoordinateFunction.NestedLevel(NestedLevel);

            if (NewBlock(this))
            {
                if (m_SameBlock && !m_NewISOBlock)
                {
                    m_ISOTextFromNcProgram.Append(GetISOBlock(this));
                    m_NewISOBlock = true;
                }

                m_ISOTextFromNcProgram.Append(" G112;");
            }

            var interpreterResults = polarCoordinateFunction.Execute(MacroData.ChannelNumber(this));

            var results = interpreterResults as IList<InterpreterResult> ?? interpreterResults.ToList();
            GetResults(results);
        }

        /// <summary>
        /// Turns polar coordinate mode off with " G113;" and otherwise mirrors PolarCoordinateOn.
        /// </summary>
        protected void PolarCoordinateOff()
        {
            var polarCoordinateFunction = new PolarCoordinateFunctionOff();
            polarCoordinateFunction.NestedLevel(NestedLevel);

            if (NewBlock(this))
            {
                if (m_SameBlock && !m_NewISOBlock)
                {
                    m_ISOTextFromNcProgram.Append(GetISOBlock(this));
                    m_NewISOBlock = true;
                }

                m_ISOTextFromNcProgram.Append(" G113;");
            }

            var interpreterResults = polarCoordinateFunction.Execute(MacroData.ChannelNumber(this));

            var results = interpreterResults as IList<InterpreterResult> ?? interpreterResults.ToList();
            GetResults(results);
        }
    }
}
