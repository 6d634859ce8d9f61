/*
 * Checks the axis settings of a synchronized axis-switching function tied to channel 2, and
 * records each rejected setting by adding an InterpreterException to the result's exception list
 * instead of throwing it. CreateInstance builds a fresh object for each code element and
 * pre-initializes it. TestSwitchingAxis reads the extension fields and axis fields of that object
 * and can add up to six errors in one pass. The SynchronizationConstraint property reports that
 * the function belongs to the SynchronizedChannel2 constraint.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    using System;
    using System.Collections.Generic;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

    /// Provides function <see cref="FreeAxisForSwitchingSynchronizedChannel2"/>
    [Function(HelpIdent = "G921")]
    public partial class FreeAxisForSwitchingSynchronizedChannel2 : AxisSwitchingSynchronizedBase
    {
        /// Initializes a new instance of the <see cref="FreeAxisForSwitchingSynchronizedChannel2"/>
        public FreeAxisForSwitchingSynchronizedChannel2()
        { }

        /// Implements <see cref="IInterpretable.CreateInstance"/>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new object is created for each code element, so parsed state is never shared
            // between calls of the same function.
            FreeAxisForSwitchingSynchronizedChannel2 ReturnValue =
                new FreeAxisForSwitchingSynchronizedChannel2();
            // Pre-initialization acts on the new instance and not on this one, which serves only
            // as a factory.
            ReturnValue.PreInitialize(_FunctionCodeElement);
            return ReturnValue;
        }

        /// Test<see cref="AxisSwitchingSynchronizedBase.SwitchingAxis"/> to
        /// prevent illegal axis switching operations
        protected override void TestSwitchingAxis(
            InterpretationDataGeneral _InterpretationData,
            InterpreterResult _Result)
        {
            // The E1 extension is always rejected when present, whatever its value, because this
            // function permits no open-path port change. E2, U2 and U1 follow the same pattern.
            if (this.AxisExtensionE1 != null)
            {
                List<Object> ParamsE1 = new List<Object>();

                // The enum is cast to int so that the message shows the member's number and not
                // its name.
                int N1 = (int)this.AxisExtensionE1;
                ParamsE1.Add(String.Format(Resources.ParameterE1, N1.ToString()));
                // The channel is the second message argument, so each extension error says which
                // channel the rejected change came from.
                ParamsE1.Add(_InterpretationData.Channel);
                InterpreterException ExceptionE1 = new InterpreterException(
                    Resources.ErrorIllegalOpenPath_ChangePort,
                    ParamsE1.ToArray());
                // Position data ties the error to the E1 token, so the error points at that
                // parameter and not at the whole block.
                ExceptionE1.SetPositionData(this.AxisExtensionE1);
                _Result.Exceptions.Add(ExceptionE1);
            }

            if (this.AxisExtensionE2 != null)
            {
                List<Object> ParamsE2 = new List<Object>();

                int N2 = (int)this.AxisExtensionE2;
                ParamsE2.Add(String.Format(Resources.ParameterE2, N2.ToString()));
                ParamsE2.Add(_InterpretationData.Channel);
                InterpreterException ExceptionE2 = new InterpreterException(
                    Resources.ErrorIllegalOpenPath_ChangePort,
                    ParamsE2.ToArray());
                ExceptionE2.SetPositionData(this.AxisExtensionE2);
                _Result.Exceptions.Add(ExceptionE2);
            }

            if (this.AxisExtensionU2 != null)
            {
                List<Object> ParamsU2 = new List<Object>();

                int U2 = (int)this.AxisExtensionU2;
                ParamsU2.Add(String.Format(Resources.ParameterU2, U2.ToString()));
                ParamsU2.Add(_InterpretationData.Channel);
                InterpreterException ExceptionU2 = new InterpreterException(
                    Resources.ErrorIllegalOpenPath_ChangePort,
                    ParamsU2.ToArray());
                ExceptionU2.SetPositionData(this.AxisExtensionU2);
                _Result.Exceptions.Add(ExceptionU2);
            }

            if (this.AxisExtensionU1 != null)
            {
                List<Object> ParamsU1 = new List<Object>();

                int U1 = (int)this.AxisExtensionU1;
                ParamsU1.Add(String.Format(Resources.ParameterU1, U1.ToString()));
                ParamsU1.Add(_InterpretationData.Channel);
                InterpreterException ExceptionU1 = new InterpreterException(
                    Resources.ErrorIllegalOpenPath_ChangePort,
                    ParamsU1.ToArray());
                ExceptionU1.SetPositionData(this.AxisExtensionU1);
                _Result.Exceptions.Add(ExceptionU1);
            }

            // Each axis check is independent, so a block with a bad switching axis and a bad
            // target axis reports two errors.
            if (this.SwitchingAxis != null)
            {
                // The check rejects x1 and any member whose underlying number is greater than
                // x3's. So x2 and x3 pass, and so would any member numbered below x1 or between x1
                // and x3.
                if (this.SwitchingAxis == TMCAxisBioMode.x1 ||
                    this.SwitchingAxis > TMCAxisBioMode.x3)
                {
                    List<Object> ParamsAxis = new List<Object>();

                    int N = (int)this.SwitchingAxis;
                    ParamsAxis.Add(String.Format(Resources.ParameterAxis, N.ToString()));
                    // Axis errors use ErrorIllegalAxisValue and receive no channel argument,
                    // unlike the extension errors above.
                    InterpreterException ExceptionAxis = new InterpreterException(
                        Resources.ErrorIllegalAxisValue, ParamsAxis.ToArray());
                    ExceptionAxis.SetPositionData(this.SwitchingAxis);
                    _Result.Exceptions.Add(ExceptionAxis);
                }
            }

            if (this.TargetAxis != null)
            {
                // The target axis obeys the same range rule as the switching axis. Only the
                // message parameter differs.
                if (this.TargetAxis == TMCAxisBioMode.x1 ||
                    this.TargetAxis > TMCAxisBioMode.x3)
                {
                    List<Object> ParamsTargetAxis = new List<Object>();

                    int T = (int)this.TargetAxis;
                    ParamsTargetAxis.Add(String.Format(Resources.ParameterTargetAxis, T.ToString()));
                    InterpreterException ExceptionTargetAxis = new InterpreterException(
                        Resources.ErrorIllegalAxisValue, ParamsTargetAxis.ToArray());
                    ExceptionTargetAxis.SetPositionData(this.TargetAxis);
                    _Result.Exceptions.Add(ExceptionTargetAxis);
                }
            }
        }

        #region Attribute

        /// Denotes the function constraint <see cref="EnumSynchronizationConstraint"/>
        public override EnumSynchronizationConstraint SynchronizationConstraint
        {
            // A fixed value that classifies this function as synchronized with channel 2.
            get { return EnumSynchronizationConstraint.SynchronizedChannel2; }
        }

        #endregion
    }
}
