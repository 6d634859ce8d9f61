/*
 * These protected helpers let a macro drive single operations through the interpreter: a linear
 * axis move, exact-stop or continuous mode, energy optimization on or off, and the SLO oscillation
 * command. Each helper builds a function object, gives it the current configuration with
 * SetConfigurationSource, passes it to ExecuteG79.Interpret together with ExecutionData, and
 * appends the results to All. In Normal execution mode, the move and the exact-stop and
 * continuous-mode helpers also edit the shared merged block text returned by GetMergedBlockValues,
 * guided by the m_SameBlock and m_NewISOBlock fields. The move additionally writes each supplied
 * axis word and the feed into that text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.EnergyOptimization;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.SLOFunction;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode.ContinuousMode;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    using LinearMoveSecondConfiguration = Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.NormalLinearMove;
    public abstract partial class MacroFunctionBase:SimpleFunction
    {
        
        #region protected Methods

        
        //--- These functions allow to eas1Dcutting for folowing macros
        protected void ApplyAxisWordsMove(double? X = null,
            double? Y = null,
            double? Z = null,
            double? U = null,
            double? V = null,
            double? W = null,
            double? F = null)
        {


            // IsG7Activated picks the move class: LinearMoveSecondConfiguration (an alias of
            // NormalLinearMove) when it is true, LinearMove otherwise. Both branches set the same
            // configuration source before any coordinate setter runs, so the setters below always
            // act on a configured move.
            LinearMoveFunction curMove = null;
            if (IsG7Activated(this))
            {
                curMove = new LinearMoveSecondConfiguration();
                curMove.SetConfigurationSource(ActualConfig(this));
            }
            else
            {
                curMove = new LinearMove();
                curMove.SetConfigurationSource(ActualConfig(this));
            }
            // The merged block text is edited only in Normal execution mode. In any other mode the
            // move is still built and interpreted, but the shared text is left unchanged.
            if (oExecuteFunction.ActualConfig(this).ExecutionMode ==
                MotorEncoderData.Entities.ExecutionModeOption.Normal)
            {
                if (m_SameBlock)
                {
                    // m_NewISOBlock is recomputed only while it is false, so once set it stays
                    // true here. IndexOf('N') > 0 ignores an N at index 0: "N10 G1" gives 0 and so
                    // false. After an earlier call has prepended "\r\n", the same N sits at index
                    // 2 and gives true.
                    if (!m_NewISOBlock)
                    {
                        StringBuilder ISOBlocks = GetMergedBlockValues(this);
                        m_NewISOBlock = ISOBlocks.ToString().IndexOf('N') > 0;
                    }
                    // Inserting at index 0 puts a line break ahead of the existing text. This
                    // happens on every call while m_SameBlock is set, whether or not m_NewISOBlock
                    // was just computed.
                    GetMergedBlockValues(this).Insert(0, "\r\n");
                }
            }

            // Each axis is handled only when its argument is non-null, so callers pass just the
            // axes that move. The setter is called by name with the value and the configuration.
            // In Normal mode the same value is then formatted into the merged text under the
            // letter taken from Resources.
            if (X != null)
            {
                curMove.ActionCallWithParameters("SetX", new Parameter("X", X.Value), new Parameter("Config", ActualConfig(this)));
                if (oExecuteFunction.ActualConfig(this).ExecutionMode ==
                    MotorEncoderData.Entities.ExecutionModeOption.Normal)
                    SetValueFormated(GetMergedBlockValues(this), Resources.X, X, ActualConfig(this));
            }

            if (Y != null)
            {
                curMove.ActionCallWithParameters("SetY", new Parameter("Y", Y.Value), new Parameter("Config", ActualConfig(this)));
                if (oExecuteFunction.ActualConfig(this).ExecutionMode ==
                    MotorEncoderData.Entities.ExecutionModeOption.Normal)
                    SetValueFormated(GetMergedBlockValues(this), Resources.Y, Y, ActualConfig(this));
            }
            if (Z != null)
            {
                curMove.ActionCallWithParameters("SetZ", new Parameter("Z", Z.Value), new Parameter("Config", ActualConfig(this)));
                if (oExecuteFunction.ActualConfig(this).ExecutionMode ==
                    MotorEncoderData.Entities.ExecutionModeOption.Normal)
                    SetValueFormated(GetMergedBlockValues(this), Resources.Z, Z, ActualConfig(this));
            }
            if (U != null)
            {
                curMove.ActionCallWithParameters("SetU", new Parameter("U", U.Value), new Parameter("Config", ActualConfig(this)));
                if (oExecuteFunction.ActualConfig(this).ExecutionMode ==
                    MotorEncoderData.Entities.ExecutionModeOption.Normal)
                    SetValueFormated(GetMergedBlockValues(this), Resources.U, U, ActualConfig(this));
            }

            if (V != null)
            {
                curMove.ActionCallWithParameters("SetV", new Parameter("V", V.Value), new Parameter("Config", ActualConfig(this)));
                if (oExecuteFunction.ActualConfig(this).ExecutionMode ==
                    MotorEncoderData.Entities.ExecutionModeOption.Normal)
                    SetValueFormated(GetMergedBlockValues(this), Resources.V, V, ActualConfig(this));
            }
            if (W != null)
            {
                curMove.ActionCallWithParameters("SetW", new Parameter("W", W.Value), new Parameter("Config", ActualConfig(this)));
                if (oExecuteFunction.ActualConfig(this).ExecutionMode ==
                    MotorEncoderData.Entities.ExecutionModeOption.Normal)
                    SetValueFormated(GetMergedBlockValues(this), Resources.W, W, ActualConfig(this));
            }

            // The feed is passed as a parameter named "Feed" with no Config parameter, unlike the
            // axis setters. Its word is written after all axis words because the checks run in
            // fixed X, Y, Z, U, V, W, F order.
            if (F != null)
            {
                curMove.ActionCallWithParameters("SetF", new Parameter("Feed", F.Value));
                if (oExecuteFunction.ActualConfig(this).ExecutionMode ==
                    MotorEncoderData.Entities.ExecutionModeOption.Normal)
                    SetValueFormated(GetMergedBlockValues(this), Resources.F, F, ActualConfig(this));
            }


            // Interpret returns an enumerable. It is converted with ToList only when it is not
            // already an IList, so the sequence is enumerated once before being appended to All.
            var executionResult = ExecuteG79.Interpret(curMove, ExecutionData);
            IList<InterpreterResult> Result = executionResult as IList<InterpreterResult> ?? executionResult.ToList();
            All.AddRange(Result);

        }
 
        //declaracion de funciones G

        protected void ActivateExactStopMode()
        {
            // Exact-stop mode uses the same merged-block handling as the move but adds no words to
            // the text. It only prepends the line break and may set m_NewISOBlock.
            var currentExecutionlocal = new SetExactStopMode();
            currentExecutionlocal.SetConfigurationSource(ActualConfig(this));
            //add merged block
            if (oExecuteFunction.ActualConfig(this).ExecutionMode ==
                MotorEncoderData.Entities.ExecutionModeOption.Normal)
            {

                if (m_SameBlock)
                {
                    if (!m_NewISOBlock)
                    {
                        var ISOBlocks =
                        GetMergedBlockValues(this);
                        m_NewISOBlock = ISOBlocks.ToString().IndexOf('N') > 0;
                    }
                    GetMergedBlockValues(this).Insert(0, "\r\n");
                }
            }

            var executionResult = ExecuteG79.Interpret(currentExecutionlocal, ExecutionData);
            IList<InterpreterResult> Result = executionResult as IList<InterpreterResult> ?? executionResult.ToList();
            All.AddRange(Result);
        }

        /// <summary>
        /// Continuous mode mirrors ActivateExactStopMode: the same line-break and m_NewISOBlock
        /// handling in Normal mode when m_SameBlock is set, followed by interpretation.
        /// </summary>
        protected void ActivateContinuousMode()
        {
            var currentExecutionlocal = new SetContinuousMode();
            currentExecutionlocal.SetConfigurationSource(ActualConfig(this));
            //add merged block
            if (oExecuteFunction.ActualConfig(this).ExecutionMode ==
                MotorEncoderData.Entities.ExecutionModeOption.Normal)
            {

                if (m_SameBlock)
                {
                    if (!m_NewISOBlock)
                    {
                        GetMergedBlockValues(this);
                        m_NewISOBlock = GetMergedBlockValues(this).ToString().IndexOf('N') > 0;
                    }
                    GetMergedBlockValues(this).Insert(0, "\r\n");
                }
            }
            var executionResult = ExecuteG79.Interpret(currentExecutionlocal, ExecutionData);
            IList<InterpreterResult> Result = executionResult as IList<InterpreterResult> ?? executionResult.ToList();
            All.AddRange(Result);
        }


        /// <summary>
        /// Unlike ActivateContinuousMode, this variant skips the merged-block step entirely. The
        /// block text and m_NewISOBlock are untouched in every execution mode.
        /// </summary>
        protected void ActivateContinuousModeNoBinding()
        {
            var currentExecutionlocal = new SetContinuousModeNoBinding();
            currentExecutionlocal.SetConfigurationSource(ActualConfig(this));

            var executionResult = ExecuteG79.Interpret(currentExecutionlocal, ExecutionData);
            IList<InterpreterResult> Result = executionResult as IList<InterpreterResult> ?? executionResult.ToList();
            All.AddRange(Result);
        }

        /// <summary>
        /// Energy optimization activation only interprets the function object and collects its
        /// results. It does not touch the merged block text.
        /// </summary>
        protected void ActivateEnergyOptimization()
        {
            var currentExecutionlocal = new EnergyOptimizationActivation();
            currentExecutionlocal.SetConfigurationSource(ActualConfig(this));

            var executionResult = ExecuteG79.Interpret(currentExecutionlocal, ExecutionData);
            IList<InterpreterResult> Result = executionResult as IList<InterpreterResult> ?? executionResult.ToList();
            All.AddRange(Result);
        }

        /// <summary>
        /// This is the counterpart of ActivateEnergyOptimization and uses the same
        /// interpret-and-collect sequence with no block text changes.
        /// </summary>
        protected void DeactivateEnergyOptimization()
        {
            var currentExecutionlocal = new EnergyOptimizationDeactivation();
            currentExecutionlocal.SetConfigurationSource(ActualConfig(this));

            var executionResult = ExecuteG79.Interpret(currentExecutionlocal, ExecutionData);
            IList<InterpreterResult> Result = executionResult as IList<InterpreterResult> ?? executionResult.ToList();
            All.AddRange(Result);
        }

        /// <summary>
        /// Launch the SLO Command
        /// </summary>
        /// <param name="_Activation">Activation state</param>
        /// <param name="_Frequency">Frequency of the oscillation</param>
        /// <param name="_Amplitude">Amplitude of the oscillation</param>
        /// <param name="_OscillationAxis">Axe choice </param>
        protected void SLOFunctionTreatment(
            bool _Activation, 
            double _Frequency, 
            double _Amplitude, 
            int _OscillationAxis)
        {
            // The configuration source is set first, as in the other helpers, before the
            // oscillation settings.
            var currentExecutionlocal = new SLOFunction();
            currentExecutionlocal.SetConfigurationSource(ActualConfig(this));

            // All four settings are applied before Interpret, so the interpreter sees the complete
            // command. The axis arrives as an int and is passed on unchanged.
            currentExecutionlocal.Set_Activation(_Activation);
            currentExecutionlocal.Set_Frequency(_Frequency);
            currentExecutionlocal.Set_Amplitude(_Amplitude);
            currentExecutionlocal.Set_OscillationAxis(_OscillationAxis);

            // The results are collected into All the same way as the other helpers, keeping the
            // output of successive calls in call order.
            var executionResult = ExecuteG79.Interpret(currentExecutionlocal, ExecutionData);
            IList<InterpreterResult> Result = executionResult as IList<InterpreterResult> ?? executionResult.ToList();
            All.AddRange(Result);
        }

        #endregion


    }
}
