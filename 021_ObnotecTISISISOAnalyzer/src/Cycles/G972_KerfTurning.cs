/*
 * Interprets one kerf (groove) turning cycle call and turns its parameters into tool moves.
 * InterpreteFunction runs a fixed sequence: a runtime starter, ReadParameters, GenerateMovements,
 * then a runtime finisher. ReadParameters loads the values declared by the MacroParameters
 * attributes into fields. It also reads the spindle, the tool correctors and the current X
 * position from the machine state, and works out every target point of the path into further
 * fields. It ends by calling CheckParameters, which reports errors and warnings. GenerateMovements
 * only reads those fields and writes the approach, entry, bottom, face and exit moves, so it must
 * run after ReadParameters.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using ISOData=Obnotec.ISIS.ISOAnalyzer.Data;
using NumericConstants = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.NumericConstants;
using StringTable = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.StringTable;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // Each attribute ties a key letter to a parameter name, type, unit and display order. Six
    // entries are mandatory: Z, X, W, A, B and F. The feeds L, M, N and O show DefaultText "F",
    // which matches ReadParameters passing vTurningFeedMoveZ as their default value.
    [MacroParameters(KeyName = "Z", ParameterName = "StartPositionOfKerfInZ", ParameterType = typeof(double), LineOrder = 3, UnitType = ISOData.EnumUnitType.Length, IsOptional = false, Name = "ISOAnalyzerStartPositionOfKerfInZName", Description = "ISOAnalyzerStartPositionOfKerfInZDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_Z_PTO.png")]
    [MacroParameters(KeyName = "X", ParameterName = "EndDiameterOfKerf", ParameterType = typeof(double), LineOrder = 2, UnitType = ISOData.EnumUnitType.Length, IsOptional = false, Name = "ISOAnalyzerEndDiameterOfKerfName", Description = "ISOAnalyzerEndDiameterOfKerfDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_X_PTO.png")]
    [MacroParameters(KeyName = "W", ParameterName = "WidthOfKerf", ParameterType = typeof(double), LineOrder = 4, UnitType = ISOData.EnumUnitType.Length, IsOptional = false, Name = "ISOAnalyzerWidthOfKerfName", Description = "ISOAnalyzerWidthOfKerfDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_W_PTO.png")]
    [MacroParameters(KeyName = "A", ParameterName = "EntryAngleOfKerf", ParameterType = typeof(double), LineOrder = 1, UnitType = ISOData.EnumUnitType.Angle, IsOptional = false, Name = "ISOAnalyzerEntryAngleOfKerfName", Description = "ISOAnalyzerEntryAngleOfKerfDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_A_PTO.png")]
    [MacroParameters(KeyName = "Q", ParameterName = "RadiusKerfN1", ParameterType = typeof(double), LineOrder = 5, UnitType = ISOData.EnumUnitType.Length, DefaultText = "0", IsOptional = true, Name = "ISOAnalyzerRadiusKerfN1Name", Description = "ISOAnalyzerRadiusKerfN1Description", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_Q_PTO.png")]
    [MacroParameters(KeyName = "R", ParameterName = "RadiusKerfN2", ParameterType = typeof(double), LineOrder = 6, UnitType = ISOData.EnumUnitType.Length, DefaultText = "0", IsOptional = true, Name = "ISOAnalyzerRadiusKerfN2Name", Description = "ISOAnalyzerRadiusKerfN2Description", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_R_PTO.png")]
    [MacroParameters(KeyName = "B", ParameterName = "DiameterBeforeKerf", ParameterType = typeof(double), LineOrder = 7, UnitType = ISOData.EnumUnitType.Length, IsOptional = false, Name = "ISOAnalyzerDiameterBeforeKerfName", Description = "ISOAnalyzeDiameterBeforeKerfDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_B_PTO.png")]
    [MacroParameters(KeyName = "H", ParameterName = "PenetrationOnFace", ParameterType = typeof(double), LineOrder = 8, UnitType = ISOData.EnumUnitType.Length, DefaultText = "0", IsOptional = true, Name = "ISOAnalyzerPenetrationOnFaceName", Description = "ISOAnalyzePenetrationOnFaceDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_H_PTO.png")]
    [MacroParameters(KeyName = "I", ParameterName = "HeightTurningOnFace", ParameterType = typeof(double), LineOrder = 9, UnitType = ISOData.EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerHeightTurningOnFaceName", Description = "ISOAnalyzeHeightTurningOnFaceDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_I_PTO.png")]
    [MacroParameters(KeyName = "J", ParameterName = "ExitAngleOnFace", ParameterType = typeof(double), LineOrder = 10, UnitType = ISOData.EnumUnitType.Angle, IsOptional = true, Name = "ISOAnalyzerExitAngleOnFaceName", Description = "ISOAnalyzerExitAngleOnFaceDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_J_PTO.png")]
    [MacroParameters(KeyName = "K", ParameterName = "WithFaceStraightening", ParameterType = typeof(int), LineOrder = 11, UnitType = ISOData.EnumUnitType.None, IsOptional = true, Name = "ISOAnalyzerFaceStraighteningName", Description = "ISOAnalyzerFaceStraighteningDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_K_PTO.png")]
    [MacroParameters(KeyName = "D", ParameterName = "SecondCorrectorOfTool", ParameterType = typeof(int), LineOrder = 13, UnitType = ISOData.EnumUnitType.None, IsOptional = true, Name = "ISOAnalyzerSecondCorrectorOfToolName", Description = "ISOAnalyzerSecondCorrectorOfToolDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_D_PTO.png")]
    [MacroParameters(KeyName = "E", ParameterName = "WidthOfTool", ParameterType = typeof(double), LineOrder = 14, UnitType = ISOData.EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerWidthOfToolName", Description = "ISOAnalyzerWidthOfToolDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_E_PTO.png")]
    [MacroParameters(KeyName = "C", ParameterName = "DiameterAfterKerf", ParameterType = typeof(double), LineOrder = 12, UnitType = ISOData.EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerDiameterAfterKerfName", Description = "ISOAnalyzeDiameterAfterKerfDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_C_PTO.png")]
    [MacroParameters(KeyName = "F", ParameterName = "TurningFeedMoveZ", ParameterType = typeof(double), LineOrder = 15, UnitType = ISOData.EnumUnitType.Feed, IsOptional = false, Name = "ISOAnalyzerTurningFeedMoveZName", Description = "ISOAnalyzerTurningFeedMoveZDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_F_PTO.png")]
    [MacroParameters(KeyName = "L", ParameterName = "TurningFeedForDiving", ParameterType = typeof(double), LineOrder = 16, UnitType = ISOData.EnumUnitType.Feed, DefaultText = "F", IsOptional = true, Name = "ISOAnalyzerTurningFeedForDivingName", Description = "ISOAnalyzerTurningFeedForDivingDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_L_PTO.png")]
    [MacroParameters(KeyName = "M", ParameterName = "TurningFeedRadiusN1", ParameterType = typeof(double), LineOrder = 17, UnitType = ISOData.EnumUnitType.Feed, DefaultText = "F", IsOptional = true, Name = "ISOAnalyzerTurningFeedRadiusN1Name", Description = "ISOAnalyzerTurningFeedRadiusN1Description", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_M_PTO.png")]
    [MacroParameters(KeyName = "N", ParameterName = "TurningFeedRadiusN2", ParameterType = typeof(double), LineOrder = 18, UnitType = ISOData.EnumUnitType.Feed, DefaultText = "F", IsOptional = true, Name = "ISOAnalyzerTurningFeedRadiusN2Name", Description = "ISOAnalyzerTurningFeedRadiusN2Description", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_N_PTO.png")]
    [MacroParameters(KeyName = "O", ParameterName = "TurningFeedForFaceStraightening", ParameterType = typeof(double), LineOrder = 19, UnitType = ISOData.EnumUnitType.Feed, DefaultText = "F", IsOptional = true, Name = "ISOAnalyzerTurningFeedForFaceStraighteningName", Description = "ISOAnalyzerTurningFeedForFaceStraighteningDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_O_PTO.png")]
    [MacroParameters(KeyName = "S", ParameterName = "SpindleSpeed", ParameterType = typeof(int), LineOrder = 20, UnitType = ISOData.EnumUnitType.SpindleSpeed, IsOptional = true, Name = "ISOAnalyzerSpindleSpeedName", Description = "ISOAnalyzerSpindleSpeedDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_S_PTO.png")]
    [Function(HelpIdent = "G972", Name = "ISOAnalyzerKerfTurningFunctionName")]
    public class G972_KerfTurning : MacroFunctionBase
    {
        // These hold the cycle parameters. ReadParameters fills each one through a ref argument,
        // either from the call or from the default that is passed alongside it.
        private double vStartPositionOfKerfInZ;
        private double vEndDiameterOfKerf;
        private double vWidthOfKerf;
        private double vEntryAngleOfKerf;
        private double vRadiusKerfN1;
        private double vRadiusKerfN2;
        private double vDiameterBeforeKerf;
        private double vPenetrationOnFace;
        private double vHeightTurningOnFace;
        private double vExitAngleOnFace;
        private int vFaceStraightening;
        // Read after vDiameterBeforeKerf, which is its default. It becomes the X of the
        // straightening retract point.
        private double vDiameterAfterKerf; //Codigo C
        // Only set when the corrector key is present. Both the tool width and the offset handling
        // in GenerateMovements then take the two-corrector path.
        private int vSecondCorrector;
        // Either the absolute difference of the tool lengths under the two correctors, or a value
        // read from its own key. CheckParameters compares it with vWidthOfKerf.
        private double vWidthOfTool;
        private double vTurningFeedMoveZ;
        private double vTurningFeedForDiving;
        private double vTurningFeedRadiusN1;
        private double vTurningFeedRadiusN2;
        private double vTurningFeedForFaceStraightening;
        // Defaults to the spindle speed read from the machine, so leaving the key out keeps the
        // current speed.
        private int vSpindleSpeed;

        // vToolSide is decided by comparing the current X with the end diameter. It multiplies
        // every X offset in the geometry, and it is compared with constants to pick the arc writer
        // and the direction checks.
        private int vSpindle;
        private int vToolSide;
        // Corrector index active before the cycle. It is restored after the entry moves when a
        // second corrector was used.
        private int vFirstCorrector;

        // Derived geometry, written only by ReadParameters and read by GenerateMovements. Each X/Z
        // pair is one end point in the path.
        private double vCurrentPositionX;
        private double vToolOffsetValue;
        private double vEntryLength;
        private double vTotalLength;
        private double vApproachX;
        private double vApproachZ;
        private double vRadiusN1StartX;
        private double vRadiusN1StartZ;
        private double vRadiusN1EndX;
        private double vRadiusN1EndZ;
        private double vBottomEndX;
        private double vBottomEndZ;
        private double vRadiusN2EndX;
        private double vRadiusN2EndZ;
        private double vFaceEndX;
        private double vFaceEndZ;
        private double vRetractX;
        private double vRetractZ;
        private double vExitX;
        private double vExitZ;

        // Both distances are read once, when the instance fields are initialized, and are not
        // changed afterwards. vSafetyDistance sets how far the approach point stands off.
        // vExitDistance sets how far the exit point moves along Z.
        private double vSafetyDistance = NumericConstants.ReadDouble(256472);
        private double vExitDistance = NumericConstants.ReadDouble(256480);

        // Returns a different object from this one. The new instance comes from SingletonHolder072
        // and is bound to the given code element before it is handed back.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G972_KerfTurning vFunction = ServiceLocator.SingletonHolder072.Create();
            InterpreterRuntime.FunctionBinder.Initialize(vFunction, _FunctionCodeElement);
            return vFunction;
        }

        // The order matters: the movements depend on the fields that ReadParameters computes, and
        // the finisher runs after all moves are written.
        protected override void InterpreteFunction()
        {
            InterpreterRuntime.FunctionStarter.Run(this);
            this.ReadParameters();
            this.GenerateMovements();
            InterpreterRuntime.FunctionFinisher.Run(this);
        }

        // Fills all parameter fields and then computes the path points from them. Defaults that
        // depend on other parameters are read only after those parameters, so the order of the
        // reads below must be kept.
        private void ReadParameters()
        {
            // The spindle index and the current offset value are evaluated from constant arguments
            // in the current context. The spindle index is truncated to int by the cast.
            this.vSpindle = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(255444), NumericConstants.ReadDouble(255448), NumericConstants.ReadInt32(255456) != 0, NumericConstants.ReadInt32(255460) != 0);
            this.vToolOffsetValue = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(255464), NumericConstants.ReadDouble(255468), NumericConstants.ReadInt32(255476) != 0, NumericConstants.ReadInt32(255480) != 0);

            // The channel combines the selected machine and spindle. It is used to fetch the
            // active tool and, further down, the default passed for the Z feed.
            InterpretationDataChannel vChannel = ServiceLocator.SingletonHolder0733.CreateChannel(ServiceLocator.SingletonHolder0163.SelectMachine(InterpreterRuntime.AxisIndexProvider.GetContext(this)), ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this)));
            ServiceLocator.ColorPalette.GetCompensation(vChannel);
            ActiveToolValue vActiveTool = ServiceLocator.InstanceHolder11312.GetActiveTool(vChannel);

            // Builds a register name from a string-table pattern and the spindle index. The speed
            // read from that register becomes the default for vSpindleSpeed at the S read below.
            string vSpindleRegisterName = InterpreterRuntime.RegisterNameBuilder.Format(StringTable.ReadString(9003), InterpreterRuntime.ValueBoxer.Box(ref this.vSpindle));
            SpindleRegister vSpindleRegister = InterpreterRuntime.SpindleRegisterLookup.FindSpindleRegister(this, vSpindleRegisterName);
            int vCurrentSpindleSpeed = (int)InterpreterRuntime.SpindleStateGetter.ReadSpindleValue(this, vSpindleRegister);

            // The tool change is handled before the tool lookups that follow, which use the
            // current tool number and offset index.
            ServiceLocator.SingletonHolder0703.HandleToolChange(this);
            ToolInformation vFirstToolInformation = ServiceLocator.ToolInformationLookup.FindToolInformation(this, ServiceLocator.SelfHolder0632.GetCurrentToolNumber(this), ServiceLocator.SingletonHolder1083.GetToolOffsetIndex(this));
            // The axis name comes from the same string-table key used later to read
            // vStartPositionOfKerfInZ. Tool lengths are measured along that axis.
            string vAxisZName = ServiceLocator.SingletonHolder093.ResolveAxisName(this, StringTable.ReadString(3165), ServiceLocator.TokenHolder92.GetAxisIndex(this));
            double vFirstToolLength = ServiceLocator.SingletonHolder15.CalculateToolLength(this, vFirstToolInformation, vAxisZName);
            // Saved so the entry section can switch to the second corrector and then switch back.
            this.vFirstCorrector = ServiceLocator.SingletonHolder1083.GetToolOffsetIndex(this);

            // With a second corrector, the width is measured rather than given. For example, tool
            // lengths of 100 and 96 under the two correctors give a width of 4, and 96 and 100
            // give 4 as well, because Abs drops the sign.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)))
            {
                InterpreterRuntime.ParameterLoader.Apply(this, ref this.vSecondCorrector, StringTable.ReadString(9000), NumericConstants.ReadInt32(255484) != 0, NumericConstants.ReadInt32(255488) != 0, null, NumericConstants.ReadDouble(255492), NumericConstants.ReadInt32(255500));
                // The second corrector is written to the table for the active tool before its tool
                // information is looked up.
                ServiceLocator.TableHolder.WriteParameter(this, ServiceLocator.ActiveToolNumberReader.Wrap(vActiveTool), this.vSecondCorrector);
                ToolInformation vSecondToolInformation = ServiceLocator.ToolInformationLookup.FindToolInformation(this, ServiceLocator.SelfHolder0632.GetCurrentToolNumber(this), this.vSecondCorrector);
                double vSecondToolLength = ServiceLocator.SingletonHolder15.CalculateToolLength(this, vSecondToolInformation, vAxisZName);
                this.vWidthOfTool = InterpreterRuntime.MathOps.Abs(vFirstToolLength - vSecondToolLength);
                // A width equal to this constant only raises a warning; the cycle carries on with
                // it.
                if (this.vWidthOfTool == NumericConstants.ReadDouble(255504))
                {
                    InterpreterRuntime.WarningReporter.Report(this, StringTable.ReadString(36326), null);
                }
                // Compares absolute lengths, so the warning depends only on magnitudes. The
                // message lists the first and then the second corrector.
                if (InterpreterRuntime.MathOps.Abs(vFirstToolLength) > InterpreterRuntime.MathOps.Abs(vSecondToolLength))
                {
                    List<object> vMessageCorrectors = InterpreterRuntime.ObjectListFactory.CreateList();
                    InterpreterRuntime.ListAdder.Add(vMessageCorrectors, ServiceLocator.SingletonHolder0822.Format(StringTable.ReadString(9000), InterpreterRuntime.ValueBoxer.Box(ref this.vFirstCorrector), StringTable.ReadString(36417), InterpreterRuntime.ValueBoxer.Box(ref this.vSecondCorrector)));
                    InterpreterRuntime.WarningReporter.Report(this, StringTable.ReadString(36426), vMessageCorrectors);
                }
            }
            else
            {
                // Without a second corrector, the width comes from its own key, with the default
                // given in the last arguments.
                InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vWidthOfTool, StringTable.ReadString(9089), NumericConstants.ReadInt32(255512) != 0, NumericConstants.ReadInt32(255516) != 0, NumericConstants.ReadInt32(255528) != 0, NumericConstants.ReadInt32(255532) != 0, null, NumericConstants.ReadDouble(255520), NumericConstants.ReadDouble(255536));
            }

            // When neither the corrector key nor the width key is present, a warning is reported.
            // The width then keeps whatever the read above produced.
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)) && !InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9089)))
            {
                List<object> vMessageWidth = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(vMessageWidth, StringTable.ReadString(36527));
                InterpreterRuntime.WarningReporter.Report(this, StringTable.ReadString(13587), vMessageWidth);
            }

            //Parametros Obligatorios
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vEntryAngleOfKerf, StringTable.ReadString(4852), NumericConstants.ReadInt32(255544) != 0, NumericConstants.ReadInt32(255548) != 0, NumericConstants.ReadInt32(255568) != 0, NumericConstants.ReadInt32(255572) != 0, null, NumericConstants.ReadDouble(255552), NumericConstants.ReadDouble(255560));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vEndDiameterOfKerf, StringTable.ReadString(2879), NumericConstants.ReadInt32(255576) != 0, NumericConstants.ReadInt32(255580) != 0, NumericConstants.ReadInt32(255584) != 0, NumericConstants.ReadInt32(255588) != 0, null, NumericConstants.ReadDouble(255592), NumericConstants.ReadDouble(255600));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vStartPositionOfKerfInZ, StringTable.ReadString(3165), NumericConstants.ReadInt32(255608) != 0, NumericConstants.ReadInt32(255612) != 0, NumericConstants.ReadInt32(255616) != 0, NumericConstants.ReadInt32(255620) != 0, null, NumericConstants.ReadDouble(255624), NumericConstants.ReadDouble(255632));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vWidthOfKerf, StringTable.ReadString(8335), NumericConstants.ReadInt32(255640) != 0, NumericConstants.ReadInt32(255644) != 0, NumericConstants.ReadInt32(255648) != 0, NumericConstants.ReadInt32(255652) != 0, null, NumericConstants.ReadDouble(255656), NumericConstants.ReadDouble(255664));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vRadiusKerfN1, StringTable.ReadString(9098), NumericConstants.ReadInt32(255672) != 0, NumericConstants.ReadInt32(255676) != 0, NumericConstants.ReadInt32(255696) != 0, NumericConstants.ReadInt32(255700) != 0, NumericConstants.ReadDouble(255680), NumericConstants.ReadDouble(255688), NumericConstants.ReadDouble(255704));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vRadiusKerfN2, StringTable.ReadString(9101), NumericConstants.ReadInt32(255712) != 0, NumericConstants.ReadInt32(255716) != 0, NumericConstants.ReadInt32(255736) != 0, NumericConstants.ReadInt32(255740) != 0, NumericConstants.ReadDouble(255720), NumericConstants.ReadDouble(255728), NumericConstants.ReadDouble(255744));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vDiameterBeforeKerf, StringTable.ReadString(4855), NumericConstants.ReadInt32(255752) != 0, NumericConstants.ReadInt32(255756) != 0, NumericConstants.ReadInt32(255768) != 0, NumericConstants.ReadInt32(255772) != 0, null, NumericConstants.ReadDouble(255760), NumericConstants.ReadDouble(255776));

            //Parametros Opcionales
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vPenetrationOnFace, StringTable.ReadString(9074), NumericConstants.ReadInt32(255784) != 0, NumericConstants.ReadInt32(255796) != 0, NumericConstants.ReadInt32(255808) != 0, NumericConstants.ReadInt32(255812) != 0, NumericConstants.ReadDouble(255788), NumericConstants.ReadDouble(255800), NumericConstants.ReadDouble(255816));
            // The face values are read only when the penetration exceeds this constant. Otherwise
            // vHeightTurningOnFace and vExitAngleOnFace keep the values they already hold.
            if (this.vPenetrationOnFace > NumericConstants.ReadDouble(255824))
            {
                // When the exit angle is given, the height defaults to vRadiusKerfN2 plus the
                // penetration divided by the angle term. The else branch reverses this and derives
                // a default angle from a given height. Either way, the missing value stays
                // consistent with the one supplied.
                if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9080)))
                {
                    InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vExitAngleOnFace, StringTable.ReadString(9080), NumericConstants.ReadInt32(255832) != 0, NumericConstants.ReadInt32(255836) != 0, NumericConstants.ReadInt32(255856) != 0, NumericConstants.ReadInt32(255860) != 0, null, NumericConstants.ReadDouble(255840), NumericConstants.ReadDouble(255848));
                    InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vHeightTurningOnFace, StringTable.ReadString(9077), NumericConstants.ReadInt32(255864) != 0, NumericConstants.ReadInt32(255868) != 0, NumericConstants.ReadInt32(255880) != 0, NumericConstants.ReadInt32(255884) != 0, this.vRadiusKerfN2 + this.vPenetrationOnFace / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.vExitAngleOnFace)), NumericConstants.ReadDouble(255872), NumericConstants.ReadDouble(255888));
                }
                else
                {
                    // The height is read before the angle because the angle default uses it:
                    // penetration / (height − vRadiusKerfN2), converted by ToDegrees and
                    // AdjustRadius.
                    InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vHeightTurningOnFace, StringTable.ReadString(9077), NumericConstants.ReadInt32(255896) != 0, NumericConstants.ReadInt32(255900) != 0, NumericConstants.ReadInt32(255912) != 0, NumericConstants.ReadInt32(255916) != 0, null, NumericConstants.ReadDouble(255904), NumericConstants.ReadDouble(255920));
                    InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vExitAngleOnFace, StringTable.ReadString(9080), NumericConstants.ReadInt32(255928) != 0, NumericConstants.ReadInt32(255932) != 0, NumericConstants.ReadInt32(255952) != 0, NumericConstants.ReadInt32(255956) != 0, ServiceLocator.SelfHolder0522.AdjustRadius(this, ServiceLocator.SingletonHolder121.ToDegrees(this.vPenetrationOnFace / (this.vHeightTurningOnFace - this.vRadiusKerfN2))), NumericConstants.ReadDouble(255936), NumericConstants.ReadDouble(255944));
                }
            }
            InterpreterRuntime.ParameterLoader.Apply(this, ref this.vFaceStraightening, StringTable.ReadString(9083), NumericConstants.ReadInt32(255960) != 0, NumericConstants.ReadInt32(255984) != 0, NumericConstants.ReadDouble(255964), NumericConstants.ReadDouble(255972), NumericConstants.ReadInt32(255980));
            // Passing vDiameterBeforeKerf as the default makes the retract diameter equal the
            // starting diameter when this key is absent.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vDiameterAfterKerf, StringTable.ReadString(2876), NumericConstants.ReadInt32(255988) != 0, NumericConstants.ReadInt32(255992) != 0, NumericConstants.ReadInt32(255996) != 0, NumericConstants.ReadInt32(256000) != 0, this.vDiameterBeforeKerf, NumericConstants.ReadDouble(256004), NumericConstants.ReadDouble(256012));

            //Avances
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vTurningFeedMoveZ, StringTable.ReadString(8338), NumericConstants.ReadInt32(256020) != 0, NumericConstants.ReadInt32(256024) != 0, NumericConstants.ReadInt32(256036) != 0, NumericConstants.ReadInt32(256040) != 0, ServiceLocator.InstanceHolder243.GetCompensationAngle(vChannel), NumericConstants.ReadDouble(256028), NumericConstants.ReadDouble(256044));
            // The diving, radius and straightening feeds all fall back to vTurningFeedMoveZ, so
            // that feed must be read first.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vTurningFeedForDiving, StringTable.ReadString(9086), NumericConstants.ReadInt32(256052) != 0, NumericConstants.ReadInt32(256056) != 0, NumericConstants.ReadInt32(256068) != 0, NumericConstants.ReadInt32(256072) != 0, this.vTurningFeedMoveZ, NumericConstants.ReadDouble(256060), NumericConstants.ReadDouble(256076));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vTurningFeedRadiusN1, StringTable.ReadString(7801), NumericConstants.ReadInt32(256084) != 0, NumericConstants.ReadInt32(256088) != 0, NumericConstants.ReadInt32(256100) != 0, NumericConstants.ReadInt32(256104) != 0, this.vTurningFeedMoveZ, NumericConstants.ReadDouble(256092), NumericConstants.ReadDouble(256108));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vTurningFeedRadiusN2, StringTable.ReadString(9092), NumericConstants.ReadInt32(256116) != 0, NumericConstants.ReadInt32(256120) != 0, NumericConstants.ReadInt32(256132) != 0, NumericConstants.ReadInt32(256136) != 0, this.vTurningFeedMoveZ, NumericConstants.ReadDouble(256124), NumericConstants.ReadDouble(256140));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.vTurningFeedForFaceStraightening, StringTable.ReadString(9095), NumericConstants.ReadInt32(256148) != 0, NumericConstants.ReadInt32(256152) != 0, NumericConstants.ReadInt32(256164) != 0, NumericConstants.ReadInt32(256168) != 0, this.vTurningFeedMoveZ, NumericConstants.ReadDouble(256156), NumericConstants.ReadDouble(256172));

            //Control del cabezal
            InterpreterRuntime.ParameterLoader.Apply(this, ref this.vSpindleSpeed, StringTable.ReadString(9003), NumericConstants.ReadInt32(256180) != 0, NumericConstants.ReadInt32(256184) != 0, vCurrentSpindleSpeed, NumericConstants.ReadDouble(256188), NumericConstants.ReadDouble(256196));
            if (this.vSpindleSpeed == 0)
            {
                InterpreterRuntime.WarningReporter.Report(this, StringTable.ReadString(26904), null);
            }

            // The X register name is built from the same string-table key used to read
            // vEndDiameterOfKerf, combined with the evaluated axis index. The position read from
            // it decides the tool side.
            int vAxisXIndex = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(256204), NumericConstants.ReadDouble(256208), NumericConstants.ReadInt32(256216) != 0, NumericConstants.ReadInt32(256220) != 0);
            string vAxisXRegisterName = InterpreterRuntime.RegisterNameBuilder.Format(StringTable.ReadString(2879), InterpreterRuntime.ValueBoxer.Box(ref vAxisXIndex));
            AxisRegister vAxisXRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, vAxisXRegisterName);
            this.vCurrentPositionX = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, vAxisXRegister);
            // A current X equal to the end diameter falls into the first branch.
            if (this.vCurrentPositionX >= this.vEndDiameterOfKerf)
            {
                this.vToolSide = NumericConstants.ReadInt32(256224);
            }
            else
            {
                this.vToolSide = NumericConstants.ReadInt32(256228);
            }

            // The entry length is the radial depth, |B − X| divided by a constant, divided again
            // by the Invert result of the entry angle after ConvertToUnit.
            this.vEntryLength = InterpreterRuntime.MathOps.Abs(this.vDiameterBeforeKerf - this.vEndDiameterOfKerf) / NumericConstants.ReadDouble(256232) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.vEntryAngleOfKerf));
            // For example, an entry length of 2, a kerf width of 5 and a penetration of 1 give a
            // total length of 8.
            this.vTotalLength = this.vEntryLength + this.vWidthOfKerf + this.vPenetrationOnFace;
            // Both angles are built from constants and the entry angle. The half angle drives the
            // tangent length of the first radius, and the complement angle places that radius's
            // start point in Z.
            double vHalfAngle = (NumericConstants.ReadDouble(256240) - this.vEntryAngleOfKerf) / NumericConstants.ReadDouble(256248);
            double vComplementAngle = NumericConstants.ReadDouble(256256) - (NumericConstants.ReadDouble(256264) - this.vEntryAngleOfKerf) / NumericConstants.ReadDouble(256272);
            // When vRadiusKerfN1 is 0, the tangent length is 0. The N1 start point then reduces to
            // (vEndDiameterOfKerf, Z − entry length), which is the same as the N1 end point.
            double vTangentLength = this.vRadiusKerfN1 / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, vHalfAngle));

            // The approach X is offset from the diameter before the kerf by the safety distance
            // times a constant times vToolSide. The approach Z is the start Z plus the safety
            // distance, so with Z = 0 it lies at +safety.
            this.vApproachX = this.vDiameterBeforeKerf + this.vSafetyDistance * NumericConstants.ReadDouble(256280) * this.vToolSide;
            this.vApproachZ = this.vStartPositionOfKerfInZ + this.vSafetyDistance;
            this.vRadiusN1StartX = vTangentLength * ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.vEntryAngleOfKerf)) * NumericConstants.ReadDouble(256288) * this.vToolSide + this.vEndDiameterOfKerf;
            this.vRadiusN1StartZ = this.vStartPositionOfKerfInZ - this.vEntryLength + vTangentLength * ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.vEntryAngleOfKerf)) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, vComplementAngle));
            // The end of the first radius, or of the straight entry when there is no radius, sits
            // on the end diameter at Z minus the entry length.
            this.vRadiusN1EndX = this.vEndDiameterOfKerf;
            this.vRadiusN1EndZ = this.vStartPositionOfKerfInZ - this.vEntryLength;
            this.vBottomEndX = this.vEndDiameterOfKerf;
            // The bottom stops vRadiusKerfN2 short of the full length, leaving room for the second
            // radius. With Z = 0, a total of 8 and R2 = 0.5, the bottom ends at −7.5 and the N2
            // end Z at 224 is −8.
            this.vBottomEndZ = this.vStartPositionOfKerfInZ - this.vTotalLength + this.vRadiusKerfN2;
            // vRadiusN2EndX is written only when the exit angle exceeds this constant.
            if (this.vExitAngleOnFace > NumericConstants.ReadDouble(256296))
            {
                this.vRadiusN2EndX = this.vEndDiameterOfKerf + this.vHeightTurningOnFace * NumericConstants.ReadDouble(256304) * this.vToolSide - this.vPenetrationOnFace / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.vExitAngleOnFace)) * NumericConstants.ReadDouble(256312) * this.vToolSide;
            }
            this.vRadiusN2EndZ = this.vStartPositionOfKerfInZ - this.vTotalLength;
            // With penetration, the face ends at the turning height from the end diameter. Without
            // it, the face ends one radius R2 away.
            if (this.vPenetrationOnFace > NumericConstants.ReadDouble(256320))
            {
                this.vFaceEndX = this.vEndDiameterOfKerf + this.vHeightTurningOnFace * NumericConstants.ReadDouble(256328) * this.vToolSide;
            }
            else
            {
                this.vFaceEndX = this.vEndDiameterOfKerf + this.vRadiusKerfN2 * NumericConstants.ReadDouble(256336) * this.vToolSide;
            }
            // The face end and the retract point share the same Z, start Z − entry − width. With Z
            // = 0, entry 2 and width 5, that is −7.
            this.vFaceEndZ = this.vStartPositionOfKerfInZ - this.vEntryLength - this.vWidthOfKerf;
            this.vRetractX = this.vDiameterAfterKerf;
            this.vRetractZ = this.vStartPositionOfKerfInZ - this.vEntryLength - this.vWidthOfKerf;
            // The exit point is computed only when the exit angle exceeds this constant. It moves
            // vExitDistance back toward the start in Z, and in X by the height plus the exit
            // distance over the angle term.
            if (this.vExitAngleOnFace > NumericConstants.ReadDouble(256344))
            {
                this.vExitX = this.vEndDiameterOfKerf + (this.vHeightTurningOnFace * NumericConstants.ReadDouble(256352) + this.vExitDistance / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.vExitAngleOnFace)) * NumericConstants.ReadDouble(256360)) * this.vToolSide;
                this.vExitZ = this.vStartPositionOfKerfInZ - this.vEntryLength - this.vWidthOfKerf + this.vExitDistance;
            }

            // Called last because the checks compare derived values such as the width of the tool
            // and the diameter after the kerf.
            this.CheckParameters();
        }

        // Writes the cycle as a sequence of moves from the fields computed in ReadParameters. Arc
        // direction is chosen by vToolSide, and each section is skipped or shortened according to
        // the radii, the penetration and the straightening flag.
        private void GenerateMovements()
        {
            // The compensation is queried again from a freshly created channel for the same
            // machine and spindle. It decides both the opening move and whether the closing block
            // is written.
            EnumToolCompensation vCompensation = ServiceLocator.ColorPalette.GetCompensation(ServiceLocator.SingletonHolder0733.CreateChannel(ServiceLocator.SingletonHolder0163.SelectMachine(InterpreterRuntime.AxisIndexProvider.GetContext(this)), ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this))));
            // The unsigned cast makes any negative enum value compare as greater than the
            // constant.
            bool vCompensationActive = (uint)vCompensation > (uint)NumericConstants.ReadInt32(256368);

            InterpreterRuntime.PostStepHandler.Prepare(this);
            ServiceLocator.InstanceHolder764.SetFlag(this, NumericConstants.ReadInt32(256372) != 0);
            ServiceLocator.InstanceHolder1039.Reset(this);
            // A move is written from a different holder for each tool side, and only when the
            // compensation differs from the constant checked for that side.
            if (this.vToolSide == NumericConstants.ReadInt32(256376))
            {
                if ((int)vCompensation != NumericConstants.ReadInt32(256380))
                {
                    ServiceLocator.StaticHolder0542.WriteMove(this);
                }
            }
            else if ((int)vCompensation != NumericConstants.ReadInt32(256384))
            {
                ServiceLocator.InstanceHolder1175.WriteMove(this);
            }

            //Control del cabezal
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9003)))
            {
                ServiceLocator.StaticHolder056.SetSpindle(this, this.vSpindle, this.vSpindleSpeed);
            }

            //Correctores
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)))
            {
                ServiceLocator.StaticHolder094.SetOffset(this, ServiceLocator.SelfHolder0632.GetCurrentToolNumber(this), this.vSecondCorrector);
            }
            else
            {
                ServiceLocator.StaticHolder094.SetOffset(this, ServiceLocator.SelfHolder0632.GetCurrentToolNumber(this), ServiceLocator.SingletonHolder1083.GetToolOffsetIndex(this));
                ServiceLocator.StaticHolder0182.Write(this, null, null, this.vToolOffsetValue - this.vWidthOfTool, null);
            }

            //Aproximacion
            InterpreterRuntime.MoveCommandWriter.Write(this, this.vApproachX, null, this.vApproachZ, null, null, null, null, null, null, null, null, null, null, null);

            //Entrada
            if (this.vRadiusKerfN1 > NumericConstants.ReadDouble(256388))
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, this.vRadiusN1StartX, null, this.vRadiusN1StartZ, null, null, null, null, null, null, null, null, this.vTurningFeedForDiving, null, null, null);
                if (this.vToolSide == NumericConstants.ReadInt32(256396))
                {
                    InterpreterRuntime.ArcMoveWriter.Write(this, this.vRadiusN1EndX, null, this.vRadiusN1EndZ, null, null, null, null, null, null, null, null, this.vTurningFeedRadiusN1, this.vRadiusKerfN1, null, null, null, null, null, NumericConstants.ReadInt32(256400) != 0);
                }
                else
                {
                    InterpreterRuntime.CircularMoveWriter.Write(this, this.vRadiusN1EndX, null, this.vRadiusN1EndZ, null, null, null, null, null, null, null, null, this.vTurningFeedRadiusN1, this.vRadiusKerfN1, null, null, null, null, null, NumericConstants.ReadInt32(256404) != 0);
                }
            }
            else
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, this.vRadiusN1EndX, null, this.vRadiusN1EndZ, null, null, null, null, null, null, null, null, this.vTurningFeedForDiving, null, null, null);
            }

            //Reseteo de correctores
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)))
            {
                ServiceLocator.StaticHolder094.SetOffset(this, ServiceLocator.SelfHolder0632.GetCurrentToolNumber(this), this.vFirstCorrector);
            }
            else
            {
                ServiceLocator.StaticHolder0182.Write(this, null, null, this.vToolOffsetValue, null);
            }

            //Fondo
            InterpreterRuntime.LinearMoveWriter.Write(this, this.vBottomEndX, null, this.vBottomEndZ, null, null, null, null, null, null, null, null, this.vTurningFeedMoveZ, null, null, null);

            //Cara
            if (this.vPenetrationOnFace > NumericConstants.ReadDouble(256408))
            {
                if (this.vToolSide == NumericConstants.ReadInt32(256416))
                {
                    InterpreterRuntime.ArcMoveWriter.Write(this, this.vRadiusN2EndX, null, this.vRadiusN2EndZ, null, null, null, null, null, null, null, null, this.vTurningFeedRadiusN2, this.vRadiusKerfN2, null, null, null, null, null, NumericConstants.ReadInt32(256420) != 0);
                }
                else
                {
                    InterpreterRuntime.CircularMoveWriter.Write(this, this.vRadiusN2EndX, null, this.vRadiusN2EndZ, null, null, null, null, null, null, null, null, this.vTurningFeedRadiusN2, this.vRadiusKerfN2, null, null, null, null, null, NumericConstants.ReadInt32(256424) != 0);
                }
                InterpreterRuntime.LinearMoveWriter.Write(this, this.vFaceEndX, null, this.vFaceEndZ, null, null, null, null, null, null, null, null, this.vTurningFeedRadiusN2, null, null, null);
            }
            else if (this.vRadiusKerfN2 > NumericConstants.ReadDouble(256428))
            {
                if (this.vToolSide == NumericConstants.ReadInt32(256436))
                {
                    InterpreterRuntime.ArcMoveWriter.Write(this, this.vFaceEndX, null, this.vFaceEndZ, null, null, null, null, null, null, null, null, this.vTurningFeedRadiusN2, this.vRadiusKerfN2, null, null, null, null, null, NumericConstants.ReadInt32(256440) != 0);
                }
                else
                {
                    InterpreterRuntime.CircularMoveWriter.Write(this, this.vFaceEndX, null, this.vFaceEndZ, null, null, null, null, null, null, null, null, this.vTurningFeedRadiusN2, this.vRadiusKerfN2, null, null, null, null, null, NumericConstants.ReadInt32(256444) != 0);
                }
            }

            //Salida
            if (this.vFaceStraightening == NumericConstants.ReadInt32(256448))
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, this.vRetractX, null, this.vRetractZ, null, null, null, null, null, null, null, null, this.vTurningFeedForFaceStraightening, null, null, null);
            }
            else if (this.vPenetrationOnFace > NumericConstants.ReadDouble(256452))
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, this.vExitX, null, this.vExitZ, null, null, null, null, null, null, null, null, null, null, null, null);
            }

            // The closing calls run only when compensation is not active. They pass a constant in
            // the ninth argument of MoveCommandWriter.Write.
            if (!vCompensationActive)
            {
                ServiceLocator.InstanceHolder416.Finish(this);
                InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, null, null, NumericConstants.ReadDouble(256460), null, null, null, null, null);
            }
        }

        // Reports errors for a tool wider than the kerf and for diameters on the wrong side of the
        // end diameter. It also warns about face values that cannot take effect.
        private void CheckParameters()
        {
            // The error is reported against the corrector key if it is present, otherwise against
            // the width key. When neither key is present, no error is raised even if the width
            // exceeds the kerf.
            if (this.vWidthOfTool > this.vWidthOfKerf)
            {
                if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)))
                {
                    ServiceLocator.ErrorReporter.ReportError(this, StringTable.ReadString(9000), StringTable.ReadString(8335), "", "", "");
                }
                else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9089)))
                {
                    ServiceLocator.ErrorReporter.ReportError(this, StringTable.ReadString(9089), StringTable.ReadString(8335), "", "", "");
                }
            }

            // Which diameter order is required depends on vToolSide. On one side the end diameter
            // must lie below both the before and after diameters, and on the other side above
            // both. Equal values are errors in both branches.
            if (this.vToolSide == NumericConstants.ReadInt32(256468))
            {
                if (this.vEndDiameterOfKerf >= this.vDiameterBeforeKerf)
                {
                    ServiceLocator.ErrorReporter.ReportError(this, StringTable.ReadString(2879), StringTable.ReadString(4855), "", "", "");
                }
                if (this.vEndDiameterOfKerf >= this.vDiameterAfterKerf)
                {
                    ServiceLocator.ErrorReporter.ReportError(this, StringTable.ReadString(2879), StringTable.ReadString(2876), "", "", "");
                }
            }
            else
            {
                if (this.vEndDiameterOfKerf <= this.vDiameterBeforeKerf)
                {
                    ServiceLocator.ErrorReporter.ReportError(this, StringTable.ReadString(2879), StringTable.ReadString(4855), "", "", "");
                }
                if (this.vEndDiameterOfKerf <= this.vDiameterAfterKerf)
                {
                    ServiceLocator.ErrorReporter.ReportError(this, StringTable.ReadString(2879), StringTable.ReadString(2876), "", "", "");
                }
            }

            // A height or an exit angle given without a penetration is reported, because the face
            // reads and moves depend on the penetration.
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9074)) && InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9077)))
            {
                List<object> vMessageHeight = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(vMessageHeight, InterpreterRuntime.RegisterNameBuilder.Format(StringTable.ReadString(37367), InterpreterRuntime.DoubleToText.Box(ref this.vHeightTurningOnFace)));
                InterpreterRuntime.WarningReporter.Report(this, StringTable.ReadString(13810), vMessageHeight);
            }

            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9074)) && InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9080)))
            {
                List<object> vMessageExitAngle = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(vMessageExitAngle, InterpreterRuntime.RegisterNameBuilder.Format(StringTable.ReadString(37380), InterpreterRuntime.DoubleToText.Box(ref this.vExitAngleOnFace)));
                InterpreterRuntime.WarningReporter.Report(this, StringTable.ReadString(13810), vMessageExitAngle);
            }

            // Warns whenever both the height and the exit angle are given, quoting both values in
            // one message.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9077)) && InterpreterRuntime.ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9080)))
            {
                List<object> vMessageBoth = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(vMessageBoth, ServiceLocator.SingletonHolder0822.Format(StringTable.ReadString(9077), InterpreterRuntime.DoubleToText.Box(ref this.vHeightTurningOnFace), StringTable.ReadString(18491), InterpreterRuntime.DoubleToText.Box(ref this.vExitAngleOnFace)));
                InterpreterRuntime.WarningReporter.Report(this, StringTable.ReadString(13810), vMessageBoth);
            }
        }
    }
}
