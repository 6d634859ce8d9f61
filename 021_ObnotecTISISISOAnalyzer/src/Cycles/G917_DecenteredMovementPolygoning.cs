/*
 * Interprets one G917 block and turns it into a single tool move. InterpreteFunction loads the
 * tool, corrector, angle, move type, feed, X and Z parameters into the instance fields, then reads
 * the tool offset. It warns if that offset is below a computed minimum or if the move type and
 * feed do not fit together. It then derives two axis coordinates from the angle, the X value and
 * the tool offset. It writes one move between FunctionStarter.Run and FunctionFinisher.Run, with Z
 * only when Z was given. DefaultArgumentA reads current axis positions and prToolOffset, so its
 * result depends on the offset stored by InterpreteFunction.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using System.Windows;
using NumericConstants = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.NumericConstants;
using StringTable = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.StringTable;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [Function(Name = "ISOAnalyzerG917_DecenteredMovementPolygoning", HelpIdent = "G917")]
    [MacroParameters(LineOrder = 2, KeyName = "X", ParameterName = "XPosition", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G917_X_PTO.png", Name = "ISOAnalyzerEccentricPolygoningEndDiameterName", Description = "ISOAnalyzerEccentricPolygoningEndDiameterDescription")]
    [MacroParameters(LineOrder = 1, KeyName = "B", ParameterName = "TypeOfMovment", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G917_B_PTO.png", Name = "ISOAnalyzerEccentricPolygoningMoveTypeName", Description = "ISOAnalyzerEccentricPolygoningMoveTypeDescription")]
    [MacroParameters(LineOrder = 7, KeyName = "A", ParameterName = "Angle", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(double), Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G917_A_PTO.png", Name = "ISOAnalyzerEccentricPolygoningAttackAngleName", Description = "ISOAnalyzerEccentricPolygoningAttackAngleDescription")]
    [MacroParameters(LineOrder = 5, KeyName = "D", ParameterName = "CorrectorToolNumber", UnitType = EnumUnitType.None, DefaultText = "0", IsOptional = true, ParameterType = typeof(int), Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G917_D_PTO.png", Name = "ISOAnalyzerSpecialFunctionToolCorrectorName", Description = "ISOAnalyzerSpecialFunctionToolCorrectorDescription")]
    [MacroParameters(LineOrder = 6, KeyName = "F", ParameterName = "Feedrate", UnitType = EnumUnitType.Feed, IsOptional = true, ParameterType = typeof(double), Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G917_F_PTO.png", Name = "ISOAnalyzerEccentricPolygoningWorkingFeedName", Description = "ISOAnalyzerEccentricPolygoningWorkingFeedDescription")]
    [MacroParameters(LineOrder = 3, KeyName = "Z", ParameterName = "ZPosition", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G917_Z_PTO.png", Name = "ISOAnalyzerEccentricPolygoningReachableZPositionName", Description = "ISOAnalyzerEccentricPolygoningReachableZPositionDescription")]
    [MacroParameters(LineOrder = 4, KeyName = "T", ParameterName = "ToolNumber", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G917_T_PTO.png", Name = "ISOAnalyzerSpecialFunctionToolNumberName", Description = "ISOAnalyzerSpecialFunctionToolNumberDescription")]
    public class G917_DecenteredMovementPolygoning : MacroFunctionBase
    {
        // Per-instance parameter state, filled through ref arguments during InterpreteFunction;
        // prToolOffset stays at the double default of 0 until the tool lookup runs.
        double prAngle;
        double prXPosition;
        double prZPosition;
        double prFeedrate;
        int prTypeOfMovment;
        double prToolOffset;
        int prToolNumber;
        int prCorrectorNumber;
        // Sign factor that multiplies only secondPosition; it is chosen by the angle test in
        // InterpreteFunction.
        int XDirectionMove;

        #region Public Methods

        public G917_DecenteredMovementPolygoning()
        {
        }

        // Each interpreted code element gets a fresh instance, so field values from one block
        // never carry over into another; the binder fills the new instance from the element before
        // it is returned.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G917_DecenteredMovementPolygoning newFunction = new G917_DecenteredMovementPolygoning();
            InterpreterRuntime.FunctionBinder.Initialize(newFunction, _FunctionCodeElement);                        //construir la función.
            return newFunction;
        }

        #endregion

        #region Protected Methods

        protected override void InterpreteFunction()
        {
            // The channel comes from the machine and spindle selected for this interpreter context
            // and is used only to read the active tool.
            InterpretationDataChannel chanel = ServiceLocator.SingletonHolder0733.CreateChannel(ServiceLocator.SingletonHolder0163.SelectMachine(InterpreterRuntime.AxisIndexProvider.GetContext(this)), ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this)));
            // Lower bound for the tool offset, evaluated in the current context; it is used only
            // for the warning below.
            double minimumToolOffset = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), NumericConstants.GetInt(266888), NumericConstants.GetDouble(266892), NumericConstants.GetInt(266900) != 0, NumericConstants.GetInt(266904) != 0);
            ActiveToolValue activeTool = ServiceLocator.InstanceHolder11312.GetActiveTool(chanel);

            // Loads T, passing the active tool's number as a value argument, so the current tool's
            // data is at hand when the block gives no T.
            InterpreterRuntime.ParameterLoader.Apply(this, ref prToolNumber, StringTable.GetMessage(1480), NumericConstants.GetInt(266908) != 0, NumericConstants.GetInt(266912) != 0, ServiceLocator.ActiveToolNumberReader.Wrap(activeTool), NumericConstants.GetDouble(266916), NumericConstants.GetDouble(266924));
            // When T is given, the corrector load gets a constant in the slot that otherwise
            // receives the active tool's corrector number, so an explicit tool does not inherit
            // the current tool's corrector.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(1480)))
            {
                InterpreterRuntime.ParameterLoader.Apply(this, ref prCorrectorNumber, StringTable.GetMessage(9000), NumericConstants.GetInt(266932) != 0, NumericConstants.GetInt(266936) != 0, NumericConstants.GetDouble(266940), NumericConstants.GetDouble(266948), NumericConstants.GetDouble(266956));
            }
            else
            {
                InterpreterRuntime.ParameterLoader.Apply(this, ref prCorrectorNumber, StringTable.GetMessage(9000), NumericConstants.GetInt(266964) != 0, NumericConstants.GetInt(266968) != 0, ServiceLocator.SelfHolder0082.GetCorrectorNumber(activeTool), NumericConstants.GetDouble(266972), NumericConstants.GetDouble(266980));
            }

            // Tool and corrector are written and the offset is set before the lookup, so the
            // offset read next reflects this block's T and D.
            ServiceLocator.TableHolder.WriteParameter(this, prToolNumber, prCorrectorNumber);
            ServiceLocator.StaticHolder094.SetOffset(this, prToolNumber, prCorrectorNumber);
            ToolInformation toolInformation = ServiceLocator.ToolInformationLookup.FindToolInformation(this, prToolNumber, prCorrectorNumber);
            prToolOffset = ServiceLocator.SingletonHolder027.GetToolOffset(toolInformation);

            // Only a warning: interpretation continues and the small offset still enters the
            // position math.
            if (prToolOffset < minimumToolOffset)
            {
                InterpreterRuntime.WarningReporter.Report(this, StringTable.GetMessage(35266), null);
            }

            // Loads A, passing GetDefaultAngle(this) as the value used when A is omitted.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref prAngle, StringTable.GetMessage(4852), NumericConstants.GetInt(266988) != 0, NumericConstants.GetInt(266992) != 0, NumericConstants.GetInt(267004) != 0, NumericConstants.GetInt(267008) != 0, ServiceLocator.SelfHolder110.GetDefaultAngle(this), NumericConstants.GetInt(266996), NumericConstants.GetInt(267000));

            // Three specific angle values are replaced before the sign test, so the test and every
            // trigonometric call see the replacement rather than the value that was entered.
            if (prAngle == NumericConstants.GetDouble(267012))
            {
                prAngle = NumericConstants.GetDouble(267020);
            }
            else if (prAngle == NumericConstants.GetDouble(267028))
            {
                prAngle = NumericConstants.GetDouble(267036);
            }
            else if (prAngle == NumericConstants.GetDouble(267044))
            {
                prAngle = NumericConstants.GetDouble(267052);
            }

            // At or below the threshold the angle is reduced to its magnitude and the direction
            // moves into XDirectionMove; this keeps the sine and cosine terms computed from a
            // non-negative angle on this branch.
            if (prAngle <= NumericConstants.GetDouble(267060))
            {
                prAngle = InterpreterRuntime.MathOps.Abs(prAngle);
                XDirectionMove = NumericConstants.GetInt(267068);
            }
            else
            {
                XDirectionMove = NumericConstants.GetInt(267072);
            }

            // Move type B is loaded before the feed, X and Z, and its value selects both the
            // warnings and the writer used later.
            InterpreterRuntime.ParameterLoader.Apply(this, ref prTypeOfMovment, StringTable.GetMessage(4855), NumericConstants.GetInt(267076) != 0, NumericConstants.GetInt(267080) != 0, null, NumericConstants.GetDouble(267084), NumericConstants.GetInt(267092));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref prFeedrate, StringTable.GetMessage(8338), NumericConstants.GetInt(267096) != 0, NumericConstants.GetInt(267100) != 0, NumericConstants.GetInt(267112) != 0, NumericConstants.GetInt(267116) != 0, NumericConstants.GetDouble(267104), NumericConstants.GetDouble(267120), NumericConstants.GetDouble(267128));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref prXPosition, StringTable.GetMessage(2879), NumericConstants.GetInt(267136) != 0, NumericConstants.GetInt(267140) != 0, NumericConstants.GetInt(267144) != 0, NumericConstants.GetInt(267148) != 0, null, NumericConstants.GetDouble(267152), NumericConstants.GetDouble(267160));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref prZPosition, StringTable.GetMessage(3165), NumericConstants.GetInt(267168) != 0, NumericConstants.GetInt(267172) != 0, NumericConstants.GetInt(267176) != 0, NumericConstants.GetInt(267180) != 0, null, NumericConstants.GetDouble(267184), NumericConstants.GetDouble(267192));

            // With type 0, an explicit F is reported with its value formatted into the message
            // parameter; with the other listed type, a feed equal to the checked constant is
            // reported. Both are warnings only, and the move is still written.
            if (prTypeOfMovment == 0 && InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(8338)))
            {
                List<object> lstParameters = new List<object>();
                lstParameters.Add(InterpreterRuntime.RegisterNameBuilder.Format(StringTable.GetMessage(35363), InterpreterRuntime.DoubleToText.Box(ref prFeedrate)));
                InterpreterRuntime.WarningReporter.Report(this, StringTable.GetMessage(12915), lstParameters);
            }
            else if (prTypeOfMovment == NumericConstants.GetInt(267200) && prFeedrate == NumericConstants.GetDouble(267204))
            {
                List<object> lstParameters = new List<object>();
                lstParameters.Add(StringTable.GetMessage(35376));
                InterpreterRuntime.WarningReporter.Report(this, StringTable.GetMessage(12915), lstParameters);
            }

            // Starts the function's output; every move write below must come after this call and
            // before FunctionFinisher.Run.
            InterpreterRuntime.FunctionStarter.Run(this);

            // The X value is scaled by a constant to get the radius used in both coordinate terms.
            double radius = prXPosition / NumericConstants.GetDouble(267212);
            // Each trigonometric call converts prAngle through ConvertToUnit first; the sine term
            // carries an extra constant factor that the cosine term does not.
            double sineRadius = ServiceLocator.SingletonHolder23.Sine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, prAngle)) * radius * NumericConstants.GetDouble(267220);
            double cosineRadius = ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, prAngle)) * radius;
            // The offset's sine contribution is the offset minus its sine share, scaled by a
            // constant, so it is subtracted from the radius term rather than added.
            double sineOffset = (prToolOffset - ServiceLocator.SingletonHolder23.Sine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, prAngle)) * prToolOffset) * NumericConstants.GetDouble(267228);
            double cosineOffset = ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, prAngle)) * prToolOffset;
            // Example: if the converted angle has sine 0 and cosine 1, sineRadius is 0 and
            // sineOffset is prToolOffset times its constant, so firstPosition is the negative of
            // that product; secondPosition is (radius + prToolOffset) times XDirectionMove.
            double firstPosition = sineRadius - sineOffset;
            double secondPosition = (cosineRadius + cosineOffset) * XDirectionMove;

            // Type 0 uses MoveCommandWriter, which receives no feed argument. Any other type uses
            // LinearMoveWriter with prFeedrate. In both cases Z is passed only when the Z
            // parameter was present; otherwise null leaves Z out of the move.
            if (prTypeOfMovment == 0)
            {
                if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(3165)))
                {
                    // Every branch calls the pre-step handler, the post-step preparation, the
                    // write and the step completion in the same order.
                    InterpreterRuntime.PreStepHandler.Handle(this);
                    InterpreterRuntime.PostStepHandler.Prepare(this);
                    InterpreterRuntime.MoveCommandWriter.Write(this, firstPosition, secondPosition, prZPosition, null, null, null, null, null, null, null, null, null, null, null);
                    InterpreterRuntime.StepCompleter.Complete(this);
                }
                else
                {
                    InterpreterRuntime.PreStepHandler.Handle(this);
                    InterpreterRuntime.PostStepHandler.Prepare(this);
                    InterpreterRuntime.MoveCommandWriter.Write(this, firstPosition, secondPosition, null, null, null, null, null, null, null, null, null, null, null, null);
                    InterpreterRuntime.StepCompleter.Complete(this);
                }
            }
            else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(3165)))
            {
                InterpreterRuntime.PreStepHandler.Handle(this);
                InterpreterRuntime.PostStepHandler.Prepare(this);
                InterpreterRuntime.LinearMoveWriter.Write(this, firstPosition, secondPosition, prZPosition, null, null, null, null, null, null, null, null, prFeedrate, null, null, null);
                InterpreterRuntime.StepCompleter.Complete(this);
            }
            else
            {
                InterpreterRuntime.PreStepHandler.Handle(this);
                InterpreterRuntime.PostStepHandler.Prepare(this);
                InterpreterRuntime.LinearMoveWriter.Write(this, firstPosition, secondPosition, null, null, null, null, null, null, null, null, null, prFeedrate, null, null, null);
                InterpreterRuntime.StepCompleter.Complete(this);
            }

            // Closes the function's output after the single move has been written.
            InterpreterRuntime.FunctionFinisher.Run(this);
        }


        // Builds two register names by combining two message keys with indexes evaluated in the
        // current context, then resolves them to axis registers. The first key is also the one
        // used to load X.
        protected double DefaultArgumentA()
        {
            string firstRegisterKey = StringTable.GetMessage(2879);
            double registerIndex = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), NumericConstants.GetInt(267236), NumericConstants.GetDouble(267240), NumericConstants.GetInt(267248) != 0, NumericConstants.GetInt(267252) != 0);
            string firstRegisterName = InterpreterRuntime.RegisterNameBuilder.Format(firstRegisterKey, InterpreterRuntime.DoubleToText.Box(ref registerIndex));
            string secondRegisterKey = StringTable.GetMessage(2873);
            registerIndex = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), NumericConstants.GetInt(267256), NumericConstants.GetDouble(267260), NumericConstants.GetInt(267268) != 0, NumericConstants.GetInt(267272) != 0);
            string secondRegisterName = InterpreterRuntime.RegisterNameBuilder.Format(secondRegisterKey, InterpreterRuntime.DoubleToText.Box(ref registerIndex));

            AxisRegister firstRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, firstRegisterName);
            AxisRegister secondRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, secondRegisterName);

            // Distance to center is the first axis position scaled by a constant plus
            // prToolOffset. It therefore depends on the offset that InterpreteFunction stored, and
            // it stays unshifted if the method runs before the tool lookup.
            double distanceToCenter = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, firstRegister) / NumericConstants.GetDouble(267276) + prToolOffset;
            double secondPosition = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, secondRegister);
            // The second position, scaled by a constant, is divided by the distance and converted
            // to degrees before AdjustRadius. A zero distance yields an infinite or NaN ratio
            // under double arithmetic.
            return ServiceLocator.SelfHolder0522.AdjustRadius(this, ServiceLocator.SingletonHolder121.ToDegrees(secondPosition * NumericConstants.GetDouble(267284) / distanceToCenter));
        }

        #endregion
    }

}
