/*
 * Wraps single machine functions (counter-clockwise spindle speed, spindle stop, dwell and tool
 * selection) so that macro replacements can run them inside the current interpretation. Each
 * wrapper creates the function object, hands it the shared DataContext, fills its parameters,
 * executes it at ExecutionPointData and passes the materialised results to SetResultList. Before
 * execution, each wrapper may refresh the shared m_NewISOBlock flag from an integer in the
 * embedded data, but only when CheckSimulationData succeeds. Tool helpers look up ToolInformation
 * by a combined tool and corrector key and read per-axis geometry with a fallback value. Small
 * predicates compare post-processor steps and channel keys against this macro's own step and
 * channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ISOSynchronizedStep = Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;

namespace Obnotec.TISIS.ISOAnalyzer.Macros {
    /// <summary>
    /// Base class for the functions that must replace the calls to unwanted external functions/macros.
    /// </summary>
    public abstract partial class MacroFunctionBase : Functions.SimpleFunction {

        #region Protected Methods

        #region SetSpindleSpeedCcw

        /// <summary>
        /// Sets the counter-clockwise rotation direction plus the desired spindle speed
        /// </summary>
        /// <param name="P"></param>
        /// <param name="S"></param>
        protected void SetSpindleSpeedCcw(int P, double S)
        {
            SetSpindleRotationSpeedCounterClockWisePTO functionToExecute = SetSpindleRotationSpeedCounterClockWisePTO.Create();

            functionToExecute.DataContext = DataContext;

            // The block flag is only refreshed when CheckSimulationData returns true and either
            // this call is not in the same block or a new block is already flagged; otherwise
            // m_NewISOBlock keeps its previous value. A nonzero integer from the embedded reader
            // counts as true.
            if (CheckSimulationData())
            {
                if (m_SameBlock == false || m_NewISOBlock == true)
                {
                    m_NewISOBlock = Singletons.EmbeddedDataReader.ReadInt32(83052) != 0;
                }
            }

            functionToExecute.P = P;

            // ConvertToDouble receives S by reference and runs before the S property is assigned
            // below, so the property gets whatever value the conversion leaves in S. The SPINDLE
            // variable receives only the absolute value, so a negative speed is stored there as
            // positive.
            functionToExecute.SetVariableValue((Variable<double>)Constants.SPINDLE, Math.Abs(MacroValues.ConvertToDouble(ref S)));

            functionToExecute.S = S;

            IEnumerable<InterpreterResult> result = functionToExecute.Execute(ExecutionPointData);

            // Reuses the sequence when it already is a list and otherwise enumerates it once, so a
            // lazily produced result is run only once before it is handed to SetResultList.
            IList<InterpreterResult> resultAsList = result as IList<InterpreterResult> ?? result.ToList();

            SetResultList(resultAsList);
        }

        #endregion

        #region ExecuteStopSpindle

        /// <summary>
        /// Stops the spindle
        /// </summary>
        /// <param name="P"></param>
        protected void ExecuteStopSpindle(int P)
        {
            StopSpindle functionToExecute = StopSpindle.Create();

            functionToExecute.DataContext = DataContext;

            if (CheckSimulationData())
            {
                // Same block-flag refresh as in the other wrappers, but read from a different
                // embedded entry; only P is then passed to the stop function.
                if (m_SameBlock == false || m_NewISOBlock == true)
                {
                    m_NewISOBlock = Singletons.EmbeddedDataReader.ReadInt32(83056) != 0;
                }
            }

            functionToExecute.P = P;

            IEnumerable<InterpreterResult> result = functionToExecute.Execute(ExecutionPointData);

            IList<InterpreterResult> resultAsList = result as IList<InterpreterResult> ?? result.ToList();

            SetResultList(resultAsList);
        }

        #endregion

        #region Dwell

        /// <summary>
        /// Executes a pause, with the dwell time X (if X was defined)
        /// </summary>
        /// <param name="X"></param>
        protected void Dwell(double? X = null)
        {
            PauseFunctionIsoC functionToExecute = PauseFunctionIsoC.Create();

            functionToExecute.DataContext = DataContext;

            if (CheckSimulationData())
            {
                if (m_SameBlock == false || m_NewISOBlock == true)
                {
                    m_NewISOBlock = Singletons.EmbeddedDataReader.ReadInt32(83060) != 0;
                }
            }

            // Without X, neither the variable nor the property is set, so the pause function runs
            // with X left as it was after Create.
            if (X.HasValue)
            {
                // X is passed by reference, and X.Value is read on the next line after the
                // conversion, so the property gets the converted value while the variable gets its
                // absolute value.
                functionToExecute.SetVariableValue((Variable<double>)Constants.X, Math.Abs(MacroValues.ConvertToDouble(ref X)));

                functionToExecute.X = X.Value;
            }

            IEnumerable<InterpreterResult> result = functionToExecute.Execute(ExecutionPointData);

            IList<InterpreterResult> resultAsList = result as IList<InterpreterResult> ?? result.ToList();

            SetResultList(resultAsList);
        }

        #endregion

        #region SelectTool

        /// <summary>
        /// Sets the parameters for correct tool information identification
        /// </summary>
        /// <param name="_ToolNumber"></param>
        /// <param name="_GeometryNumber"></param>
        protected void SelectTool(int _ToolNumber, int _GeometryNumber = 0)
        {
            ToolSetFunction functionToExecute = ToolSetFunction.Create();

            functionToExecute.DataContext = DataContext;

            // Tool and geometry numbers are stored as variables before the block-flag check, the
            // reverse of the order used in the other wrappers. A geometry number of 0 is used when
            // the caller passes none.
            functionToExecute.SetVariableValue((Variable<int>)Constants.TOOL_NUMBER, MacroValues.ConvertToInt(_ToolNumber));

            functionToExecute.SetVariableValue((Variable<int>)Constants.TOOL_GEOMETRY_NUMBER, MacroValues.ConvertToInt(_GeometryNumber));

            if (CheckSimulationData())
            {
                if (m_SameBlock == false || m_NewISOBlock == true)
                {
                    m_NewISOBlock = Singletons.EmbeddedDataReader.ReadInt32(83064) != 0;
                }
            }

            IEnumerable<InterpreterResult> result = functionToExecute.Execute(ExecutionPointData);

            IList<InterpreterResult> resultAsList = result as IList<InterpreterResult> ?? result.ToList();

            SetResultList(resultAsList);
        }

        #endregion

        /// <summary>
        /// Builds the dictionary key as the tool number times a multiplier read from the embedded
        /// data, plus the corrector number; with multiplier m, tool 3 and corrector 2 give key
        /// 3*m+2. Returns null when DataContext.ToolsData has no entry for that key, so callers
        /// must check the result before passing it to ToolGeometry.
        /// </summary>
        protected Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolInformation ToolInfo(int _ToolNumber, int _CorrectorNumber)
        {
            ToolInformation toolInfo = null;

            int toolIndex = _ToolNumber * Singletons.EmbeddedDataReader.ReadInt32(83068) + _CorrectorNumber;

            IDictionary<int, ToolInformation> allTools = DataContext.ToolsData.Tools();

            if (allTools.ContainsKey(toolIndex))
            {
                toolInfo = allTools[toolIndex];
            }

            return toolInfo;
        }

        /// <summary>
        /// Returns the geometry Value for the named axis, or a fallback double from the embedded
        /// data when the axis has no entry. _ToolInfo must not be null, because its Geometry is
        /// read directly.
        /// </summary>
        public double ToolGeometry (ToolInformation _ToolInfo, string _AxisName)
        {
            double valueFromGeometry = Singletons.EmbeddedDataReader.ReadDouble(83072);
            if (_ToolInfo.Geometry.ContainsKey(_AxisName))
            {
                valueFromGeometry = _ToolInfo.Geometry[_AxisName].Value;
            }
            return valueFromGeometry;
        }

        /// <summary>
        /// Same lookup as ToolGeometry, but returns the entry's TotalValue and uses its own
        /// embedded fallback.
        /// </summary>
        public double TotalToolGeometry(ToolInformation _ToolInfo, string _AxisName)
        {
            double valueFromGeometry = Singletons.EmbeddedDataReader.ReadDouble(83080);
            if (_ToolInfo.Geometry.ContainsKey(_AxisName))
            {
                valueFromGeometry = _ToolInfo.Geometry[_AxisName].TotalValue;
            }
            return valueFromGeometry;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// True only when the post-processor data belongs to the ISO program step that
        /// GetParentISOProgramStep returns for this macro.
        /// </summary>
        private bool IsOwnPostProcessor(ISOSynchronizedStep.PostProcessorData _Data)
        {
            return _Data.ISOProgramStep == GetParentISOProgramStep();
        }

        /// <summary>
        /// Matches a channel entry whose key equals the channel index of InterpretationData_M; the
        /// three predicates below apply the same test.
        /// </summary>
        private bool IsThisChannel(KeyValuePair<int, InterpretationDataChannel> _Channel)
        {
            return _Channel.Key == InterpretationData_M.ChannelIndex;
        }

        private bool IsThisChannelEntry(KeyValuePair<int, InterpretationDataChannel> _Channel)
        {
            return _Channel.Key == InterpretationData_M.ChannelIndex;
        }

        private bool IsThisChannelKey(KeyValuePair<int, InterpretationDataChannel> _Channel)
        {
            return _Channel.Key == InterpretationData_M.ChannelIndex;
        }

        private bool IsThisChannelPair(KeyValuePair<int, InterpretationDataChannel> _Channel)
        {
            return _Channel.Key == InterpretationData_M.ChannelIndex;
        }

        #endregion

    }

}
