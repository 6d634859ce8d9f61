/*
 * Interprets a chip-removal cycle call for the active channel and records its settings in a
 * ChipsRemovalParameters object. That object is kept in the channel's ModalValues under its own
 * type, so later interpretation steps of the same channel find it there. Interprete takes one of
 * two paths, depending on whether StartBlockNumber has a calculated value. With a start block, it
 * stores the block range, per-plane overlay depths, feed, spindle speed and tool, and flags a
 * specific profile. Without one, it stores a single absolute depth chosen by plane and
 * TurningMode, plus an absolute disengagement. A required parameter with no value does not stop
 * interpretation; it adds an InterpreterException to the returned result.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.ChipRemoval
{
    #region Using

    using System;
    using System.Collections.Generic;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

    #endregion Using

    /// <summary>
    /// It represents the functionality of the chips removal turning function.
    /// </summary>
    /// <seealso cref="SimpleFunction" />
    [Function(Name = "ISOAnalyzerChipsRemovalTurningName")]
    public abstract partial class ChipsRemovalBase : SimpleFunction
    {
        #region Fields

        /// <summary>
        /// Copied unchanged into ChipsRemovalParameters.InversingFactor on each Interprete call;
        /// the constructor starts it at 1.
        /// </summary>
        private int m_InversingFactor;
        private FunctionParameter<int> m_StartBlockNumber;
        private FunctionParameter<int> m_EndBlockNumber;
        private FunctionParameter<double> m_OverlayDepthAxisX;
        private FunctionParameter<double> m_OverlayDepthAxisY;
        private FunctionParameter<double> m_OverlayDepthAxisZ;
        private FunctionParameter<double> m_Feed;
        private FunctionParameter<double> m_SpindleSpeed;
        private FunctionParameter<int> m_ToolNumber;
        private FunctionParameter<double> m_Disengagement;
        /// <summary>
        /// Picks which plane axis supplies the depth on the path without a start block, and is also
        /// copied into ChipsRemovalParameters.TurningType.
        /// </summary>
        private bool m_TurningMode;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Carries no FunctionParameter attribute, unlike the numbered parameters below, so it is a
        /// plain integer set in code. Interprete passes its current value on as-is.
        /// </summary>
        public int InversingFactor
        {
            get
            {
                return m_InversingFactor;
            }

            set
            {
                m_InversingFactor = value;
            }
        }

        /// <summary>
        /// Gets or sets the start block number.
        /// </summary>
        /// <value>
        /// The start block number.
        /// </value>
        [FunctionParameter(LineOrder = 1, Name = "ISOAnalyzerChipsRemovalTurningStartBlockName")]
        public FunctionParameter<int> StartBlockNumber
        {
            get
            {
                return m_StartBlockNumber;
            }

            set
            {
                m_StartBlockNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the end block number.
        /// </summary>
        /// <value>
        /// The end block number.
        /// </value>
        [FunctionParameter(LineOrder = 2, Name = "ISOAnalyzerChipsRemovalTurningEndBlockName")]
        public FunctionParameter<int> EndBlockNumber
        {
            get
            {
                return m_EndBlockNumber;
            }

            set
            {
                m_EndBlockNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the depth axis x.
        /// </summary>
        /// <value>
        /// The depth axis x.
        /// </value>
        [FunctionParameter(LineOrder = 3, Name = "ISOAnalyzerChipsRemovalTurningOverlayDepthAxisXName", Description = "ISOAnalyzerChipsRemovalTurningOverlayDepthDescription", UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> OverlayDepthAxisX
        {
            get
            {
                return m_OverlayDepthAxisX;
            }

            set
            {
                m_OverlayDepthAxisX = value;
            }
        }

        /// <summary>
        /// Gets or sets the depth axis y.
        /// </summary>
        /// <value>
        /// The depth axis y.
        /// </value>
        [FunctionParameter(LineOrder = 4, Name = "ISOAnalyzerChipsRemovalTurningOverlayDepthAxisYName", Description = "ISOAnalyzerChipsRemovalTurningOverlayDepthDescription", UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> OverlayDepthAxisY
        {
            get
            {
                return m_OverlayDepthAxisY;
            }

            set
            {
                m_OverlayDepthAxisY = value;
            }
        }

        /// <summary>
        /// Gets or sets the depth axis z.
        /// </summary>
        /// <value>
        /// The depth axis z.
        /// </value>
        [FunctionParameter(LineOrder = 5, Name = "ISOAnalyzerChipsRemovalTurningOverlayDepthAxisZName", Description = "ISOAnalyzerChipsRemovalTurningOverlayDepthDescription", UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> OverlayDepthAxisZ
        {
            get
            {
                return m_OverlayDepthAxisZ;
            }

            set
            {
                m_OverlayDepthAxisZ = value;
            }
        }

        /// <summary>
        /// Gets or sets the feed.
        /// </summary>
        /// <value>
        /// The feed.
        /// </value>
        [FunctionParameter(LineOrder = 6, Name = "ISOAnalyzerMoveFunctionFeedName", UnitType = EnumUnitType.Feed)]
        public FunctionParameter<double> Feed
        {
            get
            {
                return m_Feed;
            }

            set
            {
                m_Feed = value;
            }
        }

        /// <summary>
        /// Gets or sets the spindle speed.
        /// </summary>
        /// <value>
        /// The spindle speed.
        /// </value>
        [FunctionParameter(LineOrder = 7, Name = "ISOAnalyzerVariableInitializationSpindleSpeedName", UnitType = EnumUnitType.SpindleSpeed)]
        public FunctionParameter<double> SpindleSpeed
        {
            get
            {
                return m_SpindleSpeed;
            }

            set
            {
                m_SpindleSpeed = value;
            }
        }

        /// <summary>
        /// Gets or sets the tool number.
        /// </summary>
        /// <value>
        /// The tool number.
        /// </value>
        [FunctionParameter(LineOrder = 8, Name = "ISOAnalyzerToolSetFunctionToolNumberName")]
        public FunctionParameter<int> ToolNumber
        {
            get
            {
                return m_ToolNumber;
            }

            set
            {
                m_ToolNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the disengagement.
        /// </summary>
        /// <value>
        /// The disengagement.
        /// </value>
        [FunctionParameter(LineOrder = 9, Name = "ISOAnalyzerChipsRemovalTurningDisengagementName", UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> Disengagement
        {
            get
            {
                return m_Disengagement;
            }

            set
            {
                m_Disengagement = value;
            }
        }

        /// <summary>
        /// Carries no FunctionParameter attribute and is set in code. When true, the no-start-block
        /// path takes depth from the plane's second axis instead of its first (XY reads Y rather
        /// than X).
        /// </summary>
        public bool TurningMode
        {
            get
            {
                return m_TurningMode;
            }

            set
            {
                m_TurningMode = value;
            }
        }

        #endregion Properties

        /// <summary>
        /// Initializes a new instance of the <see cref="ChipsRemovalBase" /> class.
        /// </summary>
        protected ChipsRemovalBase()
        {
            // Every parameter starts from a resource default value, so none of them is null when
            // Interprete reads IsCalculated or Expression on it.
            StartBlockNumber = new FunctionParameter<int>(Properties.Resources.FunctionDefaultValueInt);
            EndBlockNumber = new FunctionParameter<int>(Properties.Resources.FunctionDefaultValueInt);
            OverlayDepthAxisX = new FunctionParameter<double>(Properties.Resources.FunctionDefaultValueDecimal);
            OverlayDepthAxisY = new FunctionParameter<double>(Properties.Resources.FunctionDefaultValueDecimal);
            OverlayDepthAxisZ = new FunctionParameter<double>(Properties.Resources.FunctionDefaultValueDecimal);
            Feed = new FunctionParameter<double>(Properties.Resources.FunctionDefaultValueDecimal);
            SpindleSpeed = new FunctionParameter<double>(Properties.Resources.FunctionDefaultValueDecimal);
            ToolNumber = new FunctionParameter<int>(Properties.Resources.FunctionDefaultValueInt);
            Disengagement = new FunctionParameter<double>(Properties.Resources.FunctionDefaultValueDecimal);
            // Starts at 1 so that Interprete passes 1 to the stored parameters unless a caller
            // sets another value.
            InversingFactor = 1;
        }

        /// <summary>
        /// Fills the channel's shared ChipsRemovalParameters from this function's parameters and
        /// returns a list holding exactly one InterpreterResult. Values are evaluated through
        /// GetFunctionParameterValue, which also receives the result, so evaluation and reporting
        /// are tied to that result. Missing required values are added to the result's
        /// InterpreterExceptionCollection, tagged with LineNumber, instead of being thrown. Fields
        /// that a branch does not assign keep whatever an earlier call left in the modal object.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Only the channel selected by ActiveChannel is read and updated; other channels'
            // modal state is untouched.
            InterpretationDataChannel a_oInterpretationDataChannel = _InterpretationData.Channels[_InterpretationData.ActiveChannel];

            InterpreterResult a_oInterpreterResult = new InterpreterResult();
            a_oInterpreterResult.Function = this;
            a_oInterpreterResult.Cycles = _InterpretationData.GetCycles();

            // Creates the modal entry on first use in this channel. After that, the existing
            // instance is reused, so its values persist from one call to the next.
            if (!a_oInterpretationDataChannel.ModalValues.ContainsKey(typeof(ChipsRemovalParameters)))
            {
                a_oInterpretationDataChannel.ModalValues.Add(typeof(ChipsRemovalParameters), new ChipsRemovalParameters());
            }
            // The cast holds because this method only stores ChipsRemovalParameters under this
            // key.
            ChipsRemovalParameters a_oParameters = (ChipsRemovalParameters)a_oInterpretationDataChannel.ModalValues[typeof(ChipsRemovalParameters)];

            // These three values are written on every call, whichever branch follows.
            // StartPosition is the channel's ActualPosition at the moment this function is
            // interpreted.
            a_oParameters.InversingFactor = InversingFactor;
            a_oParameters.StartPosition = a_oInterpretationDataChannel.ActualPosition;
            a_oParameters.TurningType = TurningMode;

            // A calculated start block number selects the specific-profile path, which reads the
            // block range and machining data. Otherwise the path reads depth and disengagement
            // instead.
            if (StartBlockNumber.IsCalculated)
            {
                if (StartBlockNumber.IsCalculated)
                {
                    // The start block number is evaluated and stored as the first bound of the
                    // profile's block range.
                    a_oParameters.StartBlockNumber = this.GetFunctionParameterValue<int>(StartBlockNumber, _InterpretationData, a_oInterpreterResult);
                }
                else
                {
                    List<object> a_oParametersList = new List<object>();
                    a_oParametersList.Add(StartBlockNumber.Expression);
                    List<object> a_oParametersExpression = a_oParametersList;

                    List<InterpreterException> a_oInnerInterpreterExceptionCollection = a_oInterpreterResult.InterpreterExceptionCollection;
                    InterpreterException a_oInterpreterException = new InterpreterException(Properties.Resources.FunctionParameterWithoutValue, InterpreterHelper.TransformExpressionParameterToString(a_oParametersExpression));
                    a_oInterpreterException.LineNumber = LineNumber;
                    a_oInnerInterpreterExceptionCollection.Add(a_oInterpreterException);
                }

                // The end block number has its own check. If it has no value, an error is logged,
                // but the remaining settings are still filled in.
                if (EndBlockNumber.IsCalculated)
                {
                    // The evaluated end block number is stored as the second bound of the range.
                    a_oParameters.EndBlockNumber = this.GetFunctionParameterValue<int>(EndBlockNumber, _InterpretationData, a_oInterpreterResult);
                }
                else
                {
                    List<object> a_oParametersList = new List<object>();
                    a_oParametersList.Add(EndBlockNumber.Expression);
                    List<object> a_oParametersExpression = a_oParametersList;

                    List<InterpreterException> a_oInnerInterpreterExceptionCollection = a_oInterpreterResult.InterpreterExceptionCollection;
                    // The error message combines the no-value resource text with the parameter's
                    // unevaluated expression. It is stamped with this function's LineNumber so it
                    // can be traced to the source block.
                    InterpreterException a_oInterpreterException = new InterpreterException(Properties.Resources.FunctionParameterWithoutValue, InterpreterHelper.TransformExpressionParameterToString(a_oParametersExpression));
                    a_oInterpreterException.LineNumber = LineNumber;
                    a_oInnerInterpreterExceptionCollection.Add(a_oInterpreterException);
                }

                // Plane is read from the stored modal parameters and is not set in this method.
                // Each plane maps its two axes in order: XY gives X then Y, YZ gives Y then Z, and
                // ZX gives Z then X. The axis outside the plane is ignored. An uncalculated depth
                // leaves the previous stored value without logging an error. A plane other than
                // these three assigns neither depth.
                if (a_oParameters.Plane == EnumPlane.XY)
                {
                    if (OverlayDepthAxisX.IsCalculated)
                    {
                        // In XY, X is the first axis and Y the second.
                        a_oParameters.OverlayDepthFirstAxis = this.GetFunctionParameterValue<double>(OverlayDepthAxisX, _InterpretationData, a_oInterpreterResult);
                    }

                    if (OverlayDepthAxisY.IsCalculated)
                    {
                        a_oParameters.OverlayDepthSecondAxis = this.GetFunctionParameterValue<double>(OverlayDepthAxisY, _InterpretationData, a_oInterpreterResult);
                    }
                }
                else if (a_oParameters.Plane == EnumPlane.YZ)
                {
                    if (OverlayDepthAxisY.IsCalculated)
                    {
                        // In YZ, Y is the first axis and Z the second, so the X parameter is not
                        // read here.
                        a_oParameters.OverlayDepthFirstAxis = this.GetFunctionParameterValue<double>(OverlayDepthAxisY, _InterpretationData, a_oInterpreterResult);
                    }

                    if (OverlayDepthAxisZ.IsCalculated)
                    {
                        a_oParameters.OverlayDepthSecondAxis = this.GetFunctionParameterValue<double>(OverlayDepthAxisZ, _InterpretationData, a_oInterpreterResult);
                    }
                }
                else if (a_oParameters.Plane == EnumPlane.ZX)
                {
                    if (OverlayDepthAxisZ.IsCalculated)
                    {
                        // In ZX, the first axis is Z and the second is X, so Z is read before X.
                        a_oParameters.OverlayDepthFirstAxis = this.GetFunctionParameterValue<double>(OverlayDepthAxisZ, _InterpretationData, a_oInterpreterResult);
                    }

                    if (OverlayDepthAxisX.IsCalculated)
                    {
                        a_oParameters.OverlayDepthSecondAxis = this.GetFunctionParameterValue<double>(OverlayDepthAxisX, _InterpretationData, a_oInterpreterResult);
                    }
                }

                // Without its own feed value, the cycle takes the channel's current Feed, so the
                // profile always gets a feed.
                a_oParameters.Feed = Feed.IsCalculated ? this.GetFunctionParameterValue<double>(Feed, _InterpretationData, a_oInterpreterResult) : a_oInterpretationDataChannel.Feed;

                // Spindle speed has no fallback. If it is uncalculated, the stored value stays as
                // it was.
                if (SpindleSpeed.IsCalculated)
                {
                    a_oParameters.SpindleSpeed = this.GetFunctionParameterValue<double>(SpindleSpeed, _InterpretationData, a_oInterpreterResult);
                }

                // Without an explicit tool number, the cycle takes the number of the channel's
                // ActiveTool.
                a_oParameters.ToolNumber = ToolNumber.IsCalculated ? this.GetFunctionParameterValue<int>(ToolNumber, _InterpretationData, a_oInterpreterResult) : a_oInterpretationDataChannel.ActiveTool.Number;
                // This path sets the flag to true; the other path does not write it.
                a_oParameters.IsSpecificProfile = true;
            }
            else
            {
                // On this path, the pair of Plane and TurningMode selects exactly one depth axis.
                // For XY it is Y when TurningMode is true and X when false; for YZ it is Z or Y;
                // for ZX it is X or Z. The chosen axis must have a value, otherwise an error is
                // logged.
                if (a_oParameters.Plane == EnumPlane.XY)
                {
                    if (TurningMode)
                    {
                        if (OverlayDepthAxisY.IsCalculated)
                        {
                            // Math.Abs drops the sign, so an entry of -2.5 on Y and an entry of
                            // 2.5 both store a Depth of 2.5.
                            a_oParameters.Depth = Math.Abs(this.GetFunctionParameterValue<double>(OverlayDepthAxisY, _InterpretationData, a_oInterpreterResult));
                        }
                        else
                        {
                            // The error report uses only the missing parameter's raw expression,
                            // wrapped in a one-item list for TransformExpressionParameterToString.
                            List<object> a_oParametersList = new List<object>();
                            a_oParametersList.Add(OverlayDepthAxisY.Expression);
                            List<object> a_oParametersExpression = a_oParametersList;

                            List<InterpreterException> a_oInnerInterpreterExceptionCollection = a_oInterpreterResult.InterpreterExceptionCollection;
                            InterpreterException a_oInterpreterException = new InterpreterException(Properties.Resources.FunctionParameterWithoutValue, InterpreterHelper.TransformExpressionParameterToString(a_oParametersExpression));
                            a_oInterpreterException.LineNumber = LineNumber;
                            a_oInnerInterpreterExceptionCollection.Add(a_oInterpreterException);
                        }
                    }
                    else if (OverlayDepthAxisX.IsCalculated)
                    {
                        // With TurningMode false in XY, depth comes from the first axis X, and its
                        // absolute value is stored.
                        a_oParameters.Depth = Math.Abs(this.GetFunctionParameterValue<double>(OverlayDepthAxisX, _InterpretationData, a_oInterpreterResult));
                    }
                    else
                    {
                        List<object> a_oParametersList = new List<object>();
                        a_oParametersList.Add(OverlayDepthAxisX.Expression);
                        List<object> a_oParametersExpression = a_oParametersList;

                        List<InterpreterException> a_oInnerInterpreterExceptionCollection = a_oInterpreterResult.InterpreterExceptionCollection;
                        InterpreterException a_oInterpreterException = new InterpreterException(Properties.Resources.FunctionParameterWithoutValue, InterpreterHelper.TransformExpressionParameterToString(a_oParametersExpression));
                        a_oInterpreterException.LineNumber = LineNumber;
                        a_oInnerInterpreterExceptionCollection.Add(a_oInterpreterException);
                    }
                }
                else if (a_oParameters.Plane == EnumPlane.YZ)
                {
                    // YZ follows the same rule as XY: turning reads the second axis Z, otherwise
                    // the first axis Y.
                    if (TurningMode)
                    {
                        if (OverlayDepthAxisZ.IsCalculated)
                        {
                            a_oParameters.Depth = Math.Abs(this.GetFunctionParameterValue<double>(OverlayDepthAxisZ, _InterpretationData, a_oInterpreterResult));
                        }
                        else
                        {
                            List<object> a_oParametersList = new List<object>();
                            a_oParametersList.Add(OverlayDepthAxisZ.Expression);
                            List<object> a_oParametersExpression = a_oParametersList;

                            List<InterpreterException> a_oInnerInterpreterExceptionCollection = a_oInterpreterResult.InterpreterExceptionCollection;
                            InterpreterException a_oInterpreterException = new InterpreterException(Properties.Resources.FunctionParameterWithoutValue, InterpreterHelper.TransformExpressionParameterToString(a_oParametersExpression));
                            a_oInterpreterException.LineNumber = LineNumber;
                            a_oInnerInterpreterExceptionCollection.Add(a_oInterpreterException);
                        }
                    }
                    else if (OverlayDepthAxisY.IsCalculated)
                    {
                        // With TurningMode false in YZ, Y supplies the depth; a Y entry of -1.2
                        // stores 1.2.
                        a_oParameters.Depth = Math.Abs(this.GetFunctionParameterValue<double>(OverlayDepthAxisY, _InterpretationData, a_oInterpreterResult));
                    }
                    else
                    {
                        List<object> a_oParametersList = new List<object>();
                        a_oParametersList.Add(OverlayDepthAxisY.Expression);
                        List<object> a_oParametersExpression = a_oParametersList;

                        List<InterpreterException> a_oInnerInterpreterExceptionCollection = a_oInterpreterResult.InterpreterExceptionCollection;
                        InterpreterException a_oInterpreterException = new InterpreterException(Properties.Resources.FunctionParameterWithoutValue, InterpreterHelper.TransformExpressionParameterToString(a_oParametersExpression));
                        a_oInterpreterException.LineNumber = LineNumber;
                        a_oInnerInterpreterExceptionCollection.Add(a_oInterpreterException);
                    }
                }
                else if (a_oParameters.Plane == EnumPlane.ZX)
                {
                    // ZX follows the same rule: turning reads the second axis X, otherwise the
                    // first axis Z.
                    if (TurningMode)
                    {
                        if (OverlayDepthAxisX.IsCalculated)
                        {
                            a_oParameters.Depth = Math.Abs(this.GetFunctionParameterValue<double>(OverlayDepthAxisX, _InterpretationData, a_oInterpreterResult));
                        }
                        else
                        {
                            List<object> a_oParametersList = new List<object>();
                            a_oParametersList.Add(OverlayDepthAxisX.Expression);
                            List<object> a_oParametersExpression = a_oParametersList;

                            List<InterpreterException> a_oInnerInterpreterExceptionCollection = a_oInterpreterResult.InterpreterExceptionCollection;
                            InterpreterException a_oInterpreterException = new InterpreterException(Properties.Resources.FunctionParameterWithoutValue, InterpreterHelper.TransformExpressionParameterToString(a_oParametersExpression));
                            a_oInterpreterException.LineNumber = LineNumber;
                            a_oInnerInterpreterExceptionCollection.Add(a_oInterpreterException);
                        }
                    }
                    else if (OverlayDepthAxisZ.IsCalculated)
                    {
                        // With TurningMode false in ZX, the absolute value of Z becomes the Depth.
                        a_oParameters.Depth = Math.Abs(this.GetFunctionParameterValue<double>(OverlayDepthAxisZ, _InterpretationData, a_oInterpreterResult));
                    }
                    else
                    {
                        List<object> a_oParametersList = new List<object>();
                        a_oParametersList.Add(OverlayDepthAxisZ.Expression);
                        List<object> a_oParametersExpression = a_oParametersList;

                        List<InterpreterException> a_oInnerInterpreterExceptionCollection = a_oInterpreterResult.InterpreterExceptionCollection;
                        InterpreterException a_oInterpreterException = new InterpreterException(Properties.Resources.FunctionParameterWithoutValue, InterpreterHelper.TransformExpressionParameterToString(a_oParametersExpression));
                        a_oInterpreterException.LineNumber = LineNumber;
                        a_oInnerInterpreterExceptionCollection.Add(a_oInterpreterException);
                    }
                }

                // Disengagement is required on this path whatever the plane, so it is checked even
                // when no depth was assigned. A value of -0.5 is stored as 0.5.
                if (Disengagement.IsCalculated)
                {
                    a_oParameters.Disengagement = Math.Abs(this.GetFunctionParameterValue<double>(Disengagement, _InterpretationData, a_oInterpreterResult));
                }
                else
                {
                    List<object> a_oParametersList = new List<object>();
                    a_oParametersList.Add(Disengagement.Expression);
                    List<object> a_oParametersExpression = a_oParametersList;

                    List<InterpreterException> a_oInnerInterpreterExceptionCollection = a_oInterpreterResult.InterpreterExceptionCollection;
                    // Same error reporting as for depth: the raw expression plus LineNumber, added
                    // to the result rather than thrown.
                    InterpreterException a_oInterpreterException = new InterpreterException(Properties.Resources.FunctionParameterWithoutValue, InterpreterHelper.TransformExpressionParameterToString(a_oParametersExpression));
                    a_oInterpreterException.LineNumber = LineNumber;
                    a_oInnerInterpreterExceptionCollection.Add(a_oInterpreterException);
                }
            }

            // The closing cycle count is taken after all parameter evaluation. Together with
            // Cycles, it measures the cycles spent on this call.
            a_oInterpreterResult.EndCycles = _InterpretationData.GetCycles();

            // The method returns a list with exactly one InterpreterResult. That single result
            // carries every exception logged in either branch.
            List<InterpreterResult> a_oInterpreterResultCollection = new List<InterpreterResult>();
            a_oInterpreterResultCollection.Add(a_oInterpreterResult);
            return a_oInterpreterResultCollection;
        }
    }
}
