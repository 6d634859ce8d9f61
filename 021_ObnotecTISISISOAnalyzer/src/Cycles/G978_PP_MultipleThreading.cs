/*
 * Generates the toolpath for a multi-pass threading cycle, registered as G978 through the Function
 * attribute, with its letter parameters declared by the MacroParameters attributes.
 * InterpreteFunction runs a fixed sequence. ReadParameters fills the instance fields from the call
 * and from the machine state. ApproachStartPoint sets the spindle and moves to a start Z chosen by
 * penetration mode. ExecutePasses writes each cutting pass with its exit and return moves.
 * RestoreSpindleMode then undoes the optional axis override. GetPassDepth, GetFlankShift and
 * GetCorrectionShift turn the pass count and the stored angles into X depths and Z shifts. All
 * working state lives in instance fields, and CreateInstance makes a fresh object for every code
 * element it is given.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using System;
	using Obnotec.ISIS.ISOAnalyzer.Data;
	using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
	using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
	using Obnotec.TISIS.ISOAnalyzer.Functions;
	using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
	using Obnotec.TISIS.ISOAnalyzer.Macros;

	/// <summary>
	/// G978 Yivlerin Çıkartılması
	/// </summary>
	[Function(Name = "ISOAnalyzerG978_MultipleThreadingFunctionName", HelpIdent = "G978", PostProcessor = true)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_A_ISO.png", Description = @"ISOAnalyzerStartPointZThreadingDescription", KeyName = "A", LineOrder = 1, ParameterName = "StartPointZ", Name = "ISOAnalyzerStartPointZThreadingName", ParameterType = typeof(double), IsOptional = false, UnitType = EnumUnitType.Length )]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_B_ISO.png", Description = @"ISOAnalyzerNumberPassThreadingName", KeyName = "B", LineOrder = 2, ParameterName = "NumberPass", Name = "ISOAnalyzerNumberPassThreadingName", ParameterType = typeof(Int32), IsOptional = false, DefaultText = "0", UnitType = EnumUnitType.None)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_D_ISO.png", Description = @"ISOAnalyzerNumberEmptyPassThreadingName", KeyName = "D", LineOrder = 3, ParameterName = "NumberEmptyPass", Name = "ISOAnalyzerNumberEmptyPassThreadingName", ParameterType = typeof(Int32), IsOptional = true, DefaultText = "0", UnitType = EnumUnitType.None)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_E_ISO.png", Description = @"ISOAnalyzerPenetrationModeThreadingName", KeyName = "E", LineOrder = 4, ParameterName = "PenetrationMode", Name = "ISOAnalyzerPenetrationModeThreadingName", ParameterType = typeof(Int32), IsOptional = true, DefaultText = "0", UnitType = EnumUnitType.None)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_F_ISO.png", Description = @"ISOAnalyzerPitchThreadingDescription", KeyName = "F", LineOrder = 5, ParameterName = "Pitch", Name = "ISOAnalyzerPitchThreadingName", ParameterType = typeof(Double), IsOptional = false, UnitType = EnumUnitType.Length)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_H_ISO.png", Description = @"ISOAnalyzerHeightOfPitchThreadingDescription", KeyName = "H", LineOrder = 6, ParameterName = "HeightOfPitch", Name = "ISOAnalyzerHeightOfPitchThreadingName", ParameterType = typeof(Double), IsOptional = true, DefaultText = "0.6133*F", UnitType = EnumUnitType.Length)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_I_ISO.png", Description = @"ISOAnalyzerInputAngleThreadingDescription", KeyName = "I", LineOrder = 7, ParameterName = "InputAngle", Name = "ISOAnalyzerInputAngleThreadingName", ParameterType = typeof(Double), IsOptional = true, DefaultText = "45", UnitType = EnumUnitType.Feed)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_J_ISO.png", Description = @"ISOAnalyzerOutputAngleThreadingDescription", KeyName = "J", LineOrder = 8, ParameterName = "OutputAngle", Name = "ISOAnalyzerOutputAngleThreadingName", ParameterType = typeof(Double), IsOptional = true, DefaultText = "45", UnitType = EnumUnitType.Feed)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_K_ISO.png", Description = @"ISOAnalyzerToolAngleThreadingName", KeyName = "K", LineOrder = 9, ParameterName = "ToolAngle", Name = "ISOAnalyzerToolAngleThreadingName", ParameterType = typeof(Double), IsOptional = true, DefaultText = "60", UnitType = EnumUnitType.Feed)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_L_ISO.png", Description = @"ISOAnalyzerCorrectionAngleOfDivingForPenetrationName", KeyName = "L", LineOrder = 10, ParameterName = "CorrectionAngleOfDivingForOblicPenetration", Name = "ISOAnalyzerCorrectionAngleOfDivingForPenetrationName", ParameterType = typeof(Double), IsOptional = true, DefaultText = "3", UnitType = EnumUnitType.Feed)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_M_ISO.png", Description = @"ISOAnalyzerThreadingDiameterName", KeyName = "M", LineOrder = 11, ParameterName = "ThreadingDiameter", Name = "ISOAnalyzerThreadingDiameterName", ParameterType = typeof(Double), IsOptional = false, UnitType = EnumUnitType.Length)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_S_ISO.png", Description = @"ISOAnalyzerSpindleSpeedDescription", KeyName = "S", LineOrder = 14, ParameterName = "SpindleSpeed", Name = "ISOAnalyzerSpindleSpeedName", ParameterType = typeof(Int32), IsOptional = true, UnitType = EnumUnitType.SpindleSpeed)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_X_ISO.png", Description = @"ISOAnalyzerEndThreadingXDescription", KeyName = "X", LineOrder = 15, ParameterName = "EndThreadingX", Name = "ISOAnalyzerEndThreadingXName", ParameterType = typeof(Double), IsOptional = true, DefaultText = "M", UnitType = EnumUnitType.Length)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_Z_ISO.png", Description = @"ISOAnalyzerEndThreadingZDescription", KeyName = "Z", LineOrder = 16, ParameterName = "EndThreadingZ", Name = "ISOAnalyzerEndThreadingZName", ParameterType = typeof(Double), IsOptional = false, UnitType = EnumUnitType.Length)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_O_ISO.png", Description = @"ISOAnalyzerOverrideAxesToSpindleName", KeyName = "O", LineOrder = 18, ParameterName = "OverrideAxesToSpindle", Name = "ISOAnalyzerOverrideAxesToSpindleName", ParameterType = typeof(Int32), IsOptional = true, UnitType = EnumUnitType.None)]
	[MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_Q_ISO.png", Description = @"ISOAnalyzerPercentageReturnFeedName", KeyName = "Q", LineOrder = 17, ParameterName = "PercentageReturnFeed", Name = "ISOAnalyzerPercentageReturnFeedName", ParameterType = typeof(Double), IsOptional = true, DefaultText = "100", UnitType = EnumUnitType.Purcent)]
    public class G978_PP_MultipleThreading : MacroFunctionBase
    {
        // Spindle index read at the start of ReadParameters. It is used to build the spindle
        // register key name and is passed to SetSpindle in ApproachStartPoint.
        private int cSpindleIndex;
        // Spindle speed from parameter S. It defaults to the speed currently held in the spindle
        // register, and a value of zero triggers a report in ReadParameters.
        private int cSpindledSpeed;
        // Selects one of three branch families in both ApproachStartPoint and ExecutePasses, each
        // tested against its own embedded value. If the value matches none of them, no start-Z
        // move and no passes are written.
        private int cPenetrationMode;
        private double cPitch;
        private double cStartPointZThreading;
        // Scales GetPassDepth through its denominator term. Together with cNumberEmptyPass and an
        // embedded term, it sets the upper bound of every pass loop.
        private int cNumberPass;
        private int cNumberEmptyPass;
        // Thread height used as the scale for every pass depth and for the clamp on the final
        // penetration. Its default is cPitch times an embedded factor.
        private double cHeightOfPitch;
        private double cInputAngle;
        private double cOutputAngle;
        private double cThreadingDiameter;
        // Defaults to cThreadingDiameter, so when X is omitted cXOffset becomes zero.
        private double cEndThreadingX;
        private double cEndThreadingZ;
        // Multiplies every result of GetPassDepth. It is set from an embedded integer in
        // ReadParameters rather than from a call parameter.
        private int cPassFactor;
        // ToolAngle divided by an embedded value, minus the correction angle L. GetFlankShift and
        // cFlankOffset read it.
        private double cFlankAngle;
        private double cToolAngle;
        // EndThreadingX minus ThreadingDiameter. It is added to the X of every move that ends at
        // EndThreadingZ or at the exit point, so a non-zero value makes each pass drift in X along
        // its length.
        private double cXOffset;
        private int cOverrideAxesToSpindle;
        private double cCorrectionAngleOfDivingForOblicPenetration;
        // Axis position captured once at the end of ReadParameters. Every approach, exit and
        // return move uses it as the retract X, so later axis motion does not shift this
        // reference.
        private double cCurrentX;
        // Set and read only in the third penetration-mode branch of ApproachStartPoint, where it
        // is subtracted from the start-Z offset.
        private double cFlankCorrection;
        // Set only in the second penetration-mode branch of ApproachStartPoint. The matching
        // branch of ExecutePasses reads it, so ApproachStartPoint must run before ExecutePasses or
        // this field stays zero.
        private double cFlankOffset;
        // Chosen by comparing ThreadingDiameter with the current axis position. It switches every
        // depth, clamp and Z formula between its two forms.
        private bool cExternalThread;
        // Compared against an embedded value on each return move. On a match, a plain return move
        // is written; otherwise it scales the return feed linearly.
        private double cPercentageReturnFeed;
        // The initializer value is replaced in ReadParameters. Every Z offset in approach, exit
        // and return moves is multiplied by this value, so its sign decides the side the offsets
        // fall on.
        private double cZDirection = ServiceLocator.EmbeddedDataReader.ReadDouble(187432);
        // Base of the return feed: it is divided by an embedded value and multiplied by
        // cPercentageReturnFeed. For example, a percentage of 50 gives exactly half the feed that
        // 100 gives.
        private double cReturnFeedBase = ServiceLocator.EmbeddedDataReader.ReadDouble(187440);

        // Left empty. CreateInstance builds new objects through it, and the field initializers for
        // cZDirection and cReturnFeedBase run as part of it.
        public G978_PP_MultipleThreading()
        {
        }

        // Returns a new instance for the given code element instead of reusing this one, so the
        // state held in fields is never shared between two G978 calls.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G978_PP_MultipleThreading aFunctionInstance = new G978_PP_MultipleThreading();

            // The new instance, not this one, is handed with the code element to
            // WarehouseBins.Initialize before it is returned.
            ServiceLocator.WarehouseBins.Initialize(aFunctionInstance, _FunctionCodeElement);

            return aFunctionInstance;
        }

        // The order of the four steps matters. Every later step reads fields that ReadParameters
        // fills, and ExecutePasses reads cFlankOffset, which only ApproachStartPoint sets.
        protected override void InterpreteFunction()
        {
            // Runs before any parameter is read, with this instance passed in.
            ServiceLocator.TokenHolder50.Run(this);

            // Must come first: the spindle, axis, thread geometry and direction fields are all
            // zero until it runs.
            this.ReadParameters();
            this.ApproachStartPoint();
            this.ExecutePasses();
            // Runs after all passes are written, so any override switched on in ApproachStartPoint
            // stays active for the whole cutting sequence.
            this.RestoreSpindleMode();

            // Called last, after the spindle mode has been restored.
            ServiceLocator.FunctionEndHook.Run(this);
        }

        // Reads every call parameter into a field, then derives the flank angle, X offset, retract
        // X, thread side and Z direction. Reads that take defaults from other fields must keep
        // their order: HeightOfPitch after Pitch, and EndThreadingX after ThreadingDiameter.
        private void ReadParameters()
        {
            this.cSpindleIndex = ServiceLocator.StaticHolder026.ReadSpindleIndex(this);
            // Builds the spindle register key by formatting a resource string with the spindle
            // index, then finds the register under that name.
            String lSpindleKN = ServiceLocator.SingletonHolder1074.Format(ServiceLocator.StringResources.ReadString(9003), this.cSpindleIndex.ToString());
            SpindleRegister lSpindleRegister = ServiceLocator.InstanceHolder662.FindSpindleRegister(this, lSpindleKN);

            // Current spindle speed, taken before S is read so it can serve as the default for
            // cSpindledSpeed.
            Int32 lCurrentSpindleSpeed = (Int32)ServiceLocator.InstanceHolder111.ReadSpindleValue(this, lSpindleRegister);
            // Resolves the axis named by the same resource string as the EndThreadingX parameter,
            // for the axis index given by TokenHolder92. Its register supplies the positions read
            // at the end of this method.
            String lAxisKN = ServiceLocator.SingletonHolder093.ResolveAxisName(this, ServiceLocator.StringResources.ReadString(2879), ServiceLocator.TokenHolder92.GetAxisIndex(this));
            AxisRegister lTan = ServiceLocator.InstanceHolder0574.FindAxisRegister(this, lAxisKN);

            // Handles the tool change before any geometry parameter is read.
            ServiceLocator.SingletonHolder0703.HandleToolChange(this);

            // Start Z is read with no default (null), matching its IsOptional = false declaration
            // in the attributes.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref this.cStartPointZThreading, ServiceLocator.StringResources.ReadString(4852),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186152) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186156) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186160) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186164) != 0,
                null, ServiceLocator.EmbeddedDataReader.ReadDouble(186168), ServiceLocator.EmbeddedDataReader.ReadDouble(186176));

            // Integer parameters go through ParameterReader.Apply, and double parameters through
            // InstanceHolder1198.Invoke. Each call passes a resource key name, flags from embedded
            // data, a default and two more numeric arguments.
            ServiceLocator.ParameterReader.Apply(this, ref this.cNumberPass, ServiceLocator.StringResources.ReadString(4855),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186184) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186188) != 0,
                null, ServiceLocator.EmbeddedDataReader.ReadInt32(186192), ServiceLocator.EmbeddedDataReader.ReadDouble(186196));

            // Empty-pass count. A default is passed here instead of null, matching its optional D
            // declaration.
            ServiceLocator.ParameterReader.Apply(this, ref this.cNumberEmptyPass, ServiceLocator.StringResources.ReadString(9000),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186204) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186208) != 0,
                ServiceLocator.EmbeddedDataReader.ReadDouble(186212), ServiceLocator.EmbeddedDataReader.ReadDouble(186220), ServiceLocator.EmbeddedDataReader.ReadDouble(186228));

            ServiceLocator.ParameterReader.Apply(this, ref this.cPenetrationMode, ServiceLocator.StringResources.ReadString(9089),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186236) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186240) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186244), ServiceLocator.EmbeddedDataReader.ReadInt32(186248), ServiceLocator.EmbeddedDataReader.ReadInt32(186252));

            // Pitch must be read before HeightOfPitch, whose default is computed from it.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref this.cPitch, ServiceLocator.StringResources.ReadString(8338),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186256) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186260) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186264) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186268) != 0,
                null, ServiceLocator.EmbeddedDataReader.ReadDouble(186272), ServiceLocator.EmbeddedDataReader.ReadDouble(186280));

            // The default is cPitch times an embedded factor. If this read were moved above the
            // Pitch read, cPitch would still be 0 and the default height would be 0.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref this.cHeightOfPitch, ServiceLocator.StringResources.ReadString(9074),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186288) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186292) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186304) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186308) != 0,
                this.cPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(186296), ServiceLocator.EmbeddedDataReader.ReadDouble(186312), ServiceLocator.EmbeddedDataReader.ReadDouble(186320));

            // Input angle. It is later passed through ConvertToUnit and Invert to scale X
            // distances into Z offsets for approach and return moves.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref this.cInputAngle, ServiceLocator.StringResources.ReadString(9077),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186328) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186332) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186352) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186356) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186336), ServiceLocator.EmbeddedDataReader.ReadDouble(186340), ServiceLocator.EmbeddedDataReader.ReadInt32(186348));

            // Output angle, used the same way for the exit move at the end of each pass.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref this.cOutputAngle, ServiceLocator.StringResources.ReadString(9080),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186360) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186364) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186384) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186388) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186368), ServiceLocator.EmbeddedDataReader.ReadDouble(186372), ServiceLocator.EmbeddedDataReader.ReadInt32(186380));

            // Tool angle. It feeds cFlankAngle and the inline angle term in GetCorrectionShift.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref this.cToolAngle, ServiceLocator.StringResources.ReadString(9083),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186392) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186396) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186412) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186416) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186400), ServiceLocator.EmbeddedDataReader.ReadInt32(186404), ServiceLocator.EmbeddedDataReader.ReadInt32(186408));

            // Correction angle L, subtracted from the scaled tool angle in both cFlankAngle and
            // GetCorrectionShift.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref this.cCorrectionAngleOfDivingForOblicPenetration, ServiceLocator.StringResources.ReadString(9086),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186420) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186440) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186444) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186448) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186436), ServiceLocator.EmbeddedDataReader.ReadDouble(186424), ServiceLocator.EmbeddedDataReader.ReadInt32(186432));

            // Must be read before EndThreadingX, which takes this value as its default.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref this.cThreadingDiameter, ServiceLocator.StringResources.ReadString(7801),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186452) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186456) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186460) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186464) != 0,
                null, ServiceLocator.EmbeddedDataReader.ReadDouble(186468), ServiceLocator.EmbeddedDataReader.ReadDouble(186476));

            // The spindle speed read from the register is passed as the default here, so omitting
            // S leaves the speed that was already set.
            ServiceLocator.ParameterReader.Apply(this, ref this.cSpindledSpeed, ServiceLocator.StringResources.ReadString(9003),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186484) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186488) != 0,
                lCurrentSpindleSpeed, ServiceLocator.EmbeddedDataReader.ReadDouble(186492), ServiceLocator.EmbeddedDataReader.ReadDouble(186500));

            // Passes cThreadingDiameter as the default. For example, a diameter of 20 with X
            // omitted gives cXOffset = 20 - 20 = 0.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref this.cEndThreadingX, ServiceLocator.StringResources.ReadString(2879),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186508) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186512) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186516) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186520) != 0,
                this.cThreadingDiameter, ServiceLocator.EmbeddedDataReader.ReadDouble(186524), ServiceLocator.EmbeddedDataReader.ReadDouble(186532));

            ServiceLocator.InstanceHolder1198.Invoke(this, ref this.cEndThreadingZ, ServiceLocator.StringResources.ReadString(3165),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186540) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186544) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186548) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186552) != 0,
                null, ServiceLocator.EmbeddedDataReader.ReadDouble(186556), ServiceLocator.EmbeddedDataReader.ReadDouble(186564));

            ServiceLocator.InstanceHolder1198.Invoke(this, ref this.cPercentageReturnFeed, ServiceLocator.StringResources.ReadString(9098),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186572) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186576) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186592) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186596) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186588), ServiceLocator.EmbeddedDataReader.ReadInt32(186580), ServiceLocator.EmbeddedDataReader.ReadInt32(186584));

            ServiceLocator.ParameterReader.Apply(this, ref this.cOverrideAxesToSpindle, ServiceLocator.StringResources.ReadString(9095),
                ServiceLocator.EmbeddedDataReader.ReadInt32(186600) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(186604) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(186620), ServiceLocator.EmbeddedDataReader.ReadDouble(186608), ServiceLocator.EmbeddedDataReader.ReadInt32(186616));

            // A zero speed is reported through Holder53 with a resource message. This method does
            // not return afterwards, so the remaining reads still happen.
            if (this.cSpindledSpeed == 0)
            {
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(26904), null);
            }

            // An input angle equal to one embedded value is replaced by another embedded value
            // before any angle arithmetic uses it.
            if (this.cInputAngle == ServiceLocator.EmbeddedDataReader.ReadDouble(186624))
                this.cInputAngle = ServiceLocator.EmbeddedDataReader.ReadDouble(186632);

            // Same substitution for the output angle, with its own pair of embedded values.
            if (this.cOutputAngle == ServiceLocator.EmbeddedDataReader.ReadDouble(186640))
                this.cOutputAngle = ServiceLocator.EmbeddedDataReader.ReadDouble(186648);

            // Computed once here. GetCorrectionShift repeats the same expression inline instead of
            // reading this field.
            this.cFlankAngle = this.cToolAngle / ServiceLocator.EmbeddedDataReader.ReadDouble(186656) - this.cCorrectionAngleOfDivingForOblicPenetration;
            this.cPassFactor = ServiceLocator.EmbeddedDataReader.ReadInt32(186664);
            // For example, ThreadingDiameter 20 and EndThreadingX 21 give cXOffset 1, so each pass
            // ends one unit further out in X than it starts.
            this.cXOffset = this.cEndThreadingX - this.cThreadingDiameter;
            // The retract X for the whole cycle, taken from the axis register resolved above.
            this.cCurrentX = ServiceLocator.ToolHolder.ReadAxisPosition(this, lTan);

            // The axis position is read again for this comparison. A diameter at or below the
            // current position selects one embedded flag; a larger diameter selects the other.
            if (this.cThreadingDiameter <= ServiceLocator.ToolHolder.ReadAxisPosition(this, lTan))
                this.cExternalThread = ServiceLocator.EmbeddedDataReader.ReadInt32(186668) != 0;
            else
                this.cExternalThread = ServiceLocator.EmbeddedDataReader.ReadInt32(186680) != 0;

            // A start Z at or beyond the end Z selects one embedded direction value, and a start Z
            // below it selects the other. All later Z offsets are multiplied by the chosen value.
            if (this.cStartPointZThreading >= this.cEndThreadingZ)
                this.cZDirection = ServiceLocator.EmbeddedDataReader.ReadDouble(186684);
            else
                this.cZDirection = ServiceLocator.EmbeddedDataReader.ReadDouble(186692);
        }

        // Runs the setup calls, sets the spindle, and then writes one move to (cCurrentX, start
        // Z). The start Z is offset from StartPointZ by an amount set by penetration mode and
        // thread side, and the optional axis override is switched on last.
        private void ApproachStartPoint()
        {
            // These four calls run before the spindle is set, with this instance passed to each in
            // turn.
            ServiceLocator.InstanceHolder0502.Handle(this);
            ServiceLocator.SingletonHolder0873.Prepare(this);
            ServiceLocator.MotionEnder.End(this);
            ServiceLocator.Registry.Complete(this);
            // Applies the spindle index and the speed chosen in ReadParameters.
            ServiceLocator.StaticHolder056.SetSpindle(this, this.cSpindleIndex, this.cSpindledSpeed);

            // Writes a move in which only the second argument is given, an embedded value; every
            // other argument is null.
            ServiceLocator.InstanceHolder466.Write(this, null, ServiceLocator.EmbeddedDataReader.ReadDouble(186700), null, null, null, null, null, null, null, null, null, null, null, null);

            // First penetration-mode branch. The start Z is offset from StartPointZ only by the
            // approach along the input angle.
            if (this.cPenetrationMode == ServiceLocator.EmbeddedDataReader.ReadInt32(186708))
            {
                if (this.cExternalThread)
                {
                    // Takes the radial distance between the first-pass X (the same form as the
                    // external penetration in ExecutePasses) and cCurrentX. It divides that by an
                    // embedded value and by Invert of the converted input angle, signs it with
                    // cZDirection, and adds it to StartPointZ.
                    Double? lStartZ = this.cStartPointZThreading + (this.cThreadingDiameter - this.cHeightOfPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(186712) - this.cCurrentX + this.GetPassDepth(ServiceLocator.EmbeddedDataReader.ReadInt32(186720)))
                        / ServiceLocator.EmbeddedDataReader.ReadDouble(186724) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) * this.cZDirection;

                    ServiceLocator.InstanceHolder466.Write(this, this.cCurrentX, null, lStartZ, null, null, null, null, null, null, null, null, null, null, null);
                }
                else
                {
                    // Internal counterpart: the distance is cCurrentX minus (diameter minus the
                    // first-pass depth), with no height term, and is then scaled the same way.
                    Double? lStartZ = this.cStartPointZThreading + (this.cCurrentX - (this.cThreadingDiameter - this.GetPassDepth(ServiceLocator.EmbeddedDataReader.ReadInt32(186732))))
                        / ServiceLocator.EmbeddedDataReader.ReadDouble(186736) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) * this.cZDirection;

                    ServiceLocator.InstanceHolder466.Write(this, this.cCurrentX, null, lStartZ, null, null, null, null, null, null, null, null, null, null, null);
                }
            }
            else if (this.cPenetrationMode == ServiceLocator.EmbeddedDataReader.ReadInt32(186744))
            {
                // Stored for the second mode's passes in ExecutePasses: Invert of the converted
                // flank angle times the thread height.
                this.cFlankOffset = ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cFlankAngle)) * this.cHeightOfPitch;

                if (this.cExternalThread)
                {
                    // Same approach distance as the first mode, but cFlankOffset is added inside
                    // the parentheses, so it is signed by cZDirection together with the approach
                    // term.
                    Double? lStartZ = this.cStartPointZThreading + ((this.cThreadingDiameter - this.cHeightOfPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(186748) - this.cCurrentX + this.GetPassDepth(ServiceLocator.EmbeddedDataReader.ReadInt32(186756)))
                        / ServiceLocator.EmbeddedDataReader.ReadDouble(186760) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) + this.cFlankOffset) * this.cZDirection;

                    ServiceLocator.InstanceHolder466.Write(this, this.cCurrentX, null, lStartZ, null, null, null, null, null, null, null, null, null, null, null);
                }
                else
                {
                    // Internal form of the second-mode start Z, again adding cFlankOffset before
                    // the direction multiply.
                    Double? lStartZ = this.cStartPointZThreading + ((this.cCurrentX - (this.cThreadingDiameter - this.GetPassDepth(ServiceLocator.EmbeddedDataReader.ReadInt32(186768))))
                        / ServiceLocator.EmbeddedDataReader.ReadDouble(186772) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) + this.cFlankOffset) * this.cZDirection;

                    ServiceLocator.InstanceHolder466.Write(this, this.cCurrentX, null, lStartZ, null, null, null, null, null, null, null, null, null, null, null);
                }
            }
            else if (this.cPenetrationMode == ServiceLocator.EmbeddedDataReader.ReadInt32(186780))
            {
                // GetCorrectionShift is evaluated at the diameter minus one pass depth. The result
                // is stored for the two start-Z formulas that follow.
                this.cFlankCorrection = this.GetCorrectionShift(this.cThreadingDiameter - this.GetPassDepth(ServiceLocator.EmbeddedDataReader.ReadInt32(186784)));

                if (this.cExternalThread)
                {
                    // Third-mode external start Z: the same approach term as the other modes,
                    // minus cFlankCorrection, then signed by cZDirection.
                    Double? lStartZ = this.cStartPointZThreading + ((this.cThreadingDiameter - this.cHeightOfPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(186788) - this.cCurrentX + this.GetPassDepth(ServiceLocator.EmbeddedDataReader.ReadInt32(186796)))
                        / ServiceLocator.EmbeddedDataReader.ReadDouble(186800) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) - this.cFlankCorrection) * this.cZDirection;

                    ServiceLocator.InstanceHolder466.Write(this, this.cCurrentX, null, lStartZ, null, null, null, null, null, null, null, null, null, null, null);
                }
                else
                {
                    // Third-mode internal start Z, subtracting cFlankCorrection from the internal
                    // approach term.
                    Double? lStartZ = this.cStartPointZThreading + ((this.cCurrentX - (this.cThreadingDiameter - this.GetPassDepth(ServiceLocator.EmbeddedDataReader.ReadInt32(186808))))
                        / ServiceLocator.EmbeddedDataReader.ReadDouble(186812) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) - this.cFlankCorrection) * this.cZDirection;

                    ServiceLocator.InstanceHolder466.Write(this, this.cCurrentX, null, lStartZ, null, null, null, null, null, null, null, null, null, null, null);
                }
            }

            // When the override parameter equals an embedded value, InstanceHolder0792 is executed
            // with another embedded value. RestoreSpindleMode makes the matching call after the
            // passes.
            if (this.cOverrideAxesToSpindle == ServiceLocator.EmbeddedDataReader.ReadInt32(186820))
            {
                ServiceLocator.InstanceHolder0792.Execute(this, ServiceLocator.EmbeddedDataReader.ReadInt32(186824), null);
            }
        }

        // Writes every pass for the selected penetration mode. Each pass has two threaded moves:
        // to the pass X at the start Z, then to the pass X plus cXOffset at EndThreadingZ. A
        // threaded exit move to cCurrentX plus cXOffset follows along the output angle. A return
        // move back toward StartPointZ closes the pass, either with a computed feed or as a plain
        // move.
        private void ExecutePasses()
        {
            // Resolves the same axis register as ReadParameters does. It is read after the
            // threaded moves to size each exit move.
            String lAxisKN = ServiceLocator.SingletonHolder093.ResolveAxisName(this, ServiceLocator.StringResources.ReadString(2879), ServiceLocator.TokenHolder92.GetAxisIndex(this));
            AxisRegister lTan = ServiceLocator.InstanceHolder0574.FindAxisRegister(this, lAxisKN);

            // Starting pass count. It is the loop variable in all three branches and is passed to
            // GetPassDepth.
            Int32 lPassCount = ServiceLocator.EmbeddedDataReader.ReadInt32(186828);

            if (this.cPenetrationMode == ServiceLocator.EmbeddedDataReader.ReadInt32(186832))
            {
                // Runs from the embedded start value in embedded steps while the count stays below
                // NumberPass plus NumberEmptyPass plus an embedded term. Empty passes therefore
                // add iterations without changing how GetPassDepth scales.
                for (; lPassCount < this.cNumberPass + this.cNumberEmptyPass + ServiceLocator.EmbeddedDataReader.ReadInt32(186968); lPassCount += ServiceLocator.EmbeddedDataReader.ReadInt32(186964))
                {
                    Double lPassPenetration;

                    if (this.cExternalThread)
                    {
                        // External penetration rises from the diameter minus a multiple of the
                        // height. It is clamped so it never exceeds cThreadingDiameter, so passes
                        // that would go deeper, such as empty passes, repeat the final X.
                        lPassPenetration = this.cThreadingDiameter - this.cHeightOfPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(186836) + this.GetPassDepth(lPassCount);
                        if (lPassPenetration > this.cThreadingDiameter)
                            lPassPenetration = this.cThreadingDiameter;
                    }
                    else
                    {
                        // Internal penetration falls from the diameter by the pass depth. It is
                        // clamped at the diameter minus an embedded multiple of the height, so
                        // further passes repeat that X.
                        lPassPenetration = this.cThreadingDiameter - this.GetPassDepth(lPassCount);
                        if (lPassPenetration < this.cThreadingDiameter - ServiceLocator.EmbeddedDataReader.ReadDouble(186844) * this.cHeightOfPitch)
                            lPassPenetration = this.cThreadingDiameter - ServiceLocator.EmbeddedDataReader.ReadDouble(186852) * this.cHeightOfPitch;
                    }

                    // The first move reaches the pass X at StartPointZ. Every threaded move passes
                    // cPitch.
                    ServiceLocator.InstanceHolder103.WriteThread(this, lPassPenetration, null, this.cStartPointZThreading, null, null, null, this.cPitch);
                    // Ends at EndThreadingZ with cXOffset added to the pass X, so a taper comes
                    // from the X offset alone.
                    ServiceLocator.InstanceHolder103.WriteThread(this, lPassPenetration + this.cXOffset, null, this.cEndThreadingZ, null, null, null, this.cPitch);

                    // The exit Z backs off from EndThreadingZ by the distance between cCurrentX
                    // and the axis position read now, after the two threaded moves. That distance
                    // is divided by an embedded value and by Invert of the converted output angle,
                    // then signed.
                    Double? lOutputZ = this.cEndThreadingZ - ServiceLocator.PenRack.Abs(this.cCurrentX - ServiceLocator.ToolHolder.ReadAxisPosition(this, lTan))
                        / ServiceLocator.EmbeddedDataReader.ReadDouble(186860) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cOutputAngle)) * this.cZDirection;
                    // Exit X is the retract X plus cXOffset, keeping the same offset as the end of
                    // the cut.
                    ServiceLocator.InstanceHolder103.WriteThread(this, this.cCurrentX + this.cXOffset, null, lOutputZ, null, null, null, this.cPitch);

                    if (this.cExternalThread)
                    {
                        // A percentage other than the embedded value selects a return move with an
                        // explicit feed. It is bracketed by the Handle and Execute calls before
                        // and by Complete and End after.
                        if (this.cPercentageReturnFeed != ServiceLocator.EmbeddedDataReader.ReadDouble(186868))
                        {
                            ServiceLocator.InstanceHolder0502.Handle(this);
                            ServiceLocator.InstanceHolder575.Execute(this);

                            // The return Z uses the depth for lPassCount shifted by an embedded
                            // increment, so the retract point is computed from a different pass
                            // count than the cut just written.
                            Double? lReturnZ = this.cStartPointZThreading + (this.cThreadingDiameter - this.cHeightOfPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(186876) - this.cCurrentX + this.GetPassDepth(lPassCount + ServiceLocator.EmbeddedDataReader.ReadInt32(186884)))
                                / ServiceLocator.EmbeddedDataReader.ReadDouble(186888) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) * this.cZDirection;
                            // For example, with percentage 100 the feed is cReturnFeedBase divided
                            // by the embedded divisor, times 100.
                            Double? lReturnFeed = this.cReturnFeedBase / ServiceLocator.EmbeddedDataReader.ReadDouble(186896) * this.cPercentageReturnFeed;

                            // Moves to the retract X at the computed Z with the feed in the feed
                            // position. Registry.Complete and MotionEnder.End follow in that
                            // order.
                            ServiceLocator.SingletonHolder0444.Write(this, this.cCurrentX, null, lReturnZ, null, null, null, null, null, null, null, null, lReturnFeed, null, null, null);
                            ServiceLocator.Registry.Complete(this);
                            ServiceLocator.MotionEnder.End(this);
                        }
                        else
                        {
                            // Same return Z as the feed branch, written as a plain move with no
                            // feed.
                            Double? lReturnZ = this.cStartPointZThreading + (this.cThreadingDiameter - this.cHeightOfPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(186904) - this.cCurrentX + this.GetPassDepth(lPassCount + ServiceLocator.EmbeddedDataReader.ReadInt32(186912)))
                                / ServiceLocator.EmbeddedDataReader.ReadDouble(186916) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) * this.cZDirection;

                            ServiceLocator.InstanceHolder466.Write(this, this.cCurrentX, null, lReturnZ, null, null, null, null, null, null, null, null, null, null, null);
                        }
                    }
                    else if (this.cPercentageReturnFeed != ServiceLocator.EmbeddedDataReader.ReadDouble(186924))
                    {
                        // Internal thread with a non-matching return percentage: the same setup
                        // calls, feed and closing calls as the external branch, but with the
                        // internal return Z.
                        ServiceLocator.InstanceHolder0502.Handle(this);
                        ServiceLocator.InstanceHolder575.Execute(this);

                        // Internal return Z takes the absolute distance from cCurrentX to
                        // (diameter minus the shifted-pass depth), so the offset keeps its sign
                        // even if cCurrentX lies on the other side.
                        Double? lReturnZ = this.cStartPointZThreading + ServiceLocator.PenRack.Abs(this.cCurrentX - (this.cThreadingDiameter - this.GetPassDepth(lPassCount + ServiceLocator.EmbeddedDataReader.ReadInt32(186932))))
                            / ServiceLocator.EmbeddedDataReader.ReadDouble(186936) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) * this.cZDirection;
                        Double? lReturnFeed = this.cReturnFeedBase / ServiceLocator.EmbeddedDataReader.ReadDouble(186944) * this.cPercentageReturnFeed;

                        ServiceLocator.SingletonHolder0444.Write(this, this.cCurrentX, null, lReturnZ, null, null, null, null, null, null, null, null, lReturnFeed, null, null, null);
                        ServiceLocator.Registry.Complete(this);
                        ServiceLocator.MotionEnder.End(this);
                    }
                    else
                    {
                        // Plain internal return, with the same absolute-distance Z as the feed
                        // branch.
                        Double? lReturnZ = this.cStartPointZThreading + ServiceLocator.PenRack.Abs(this.cCurrentX - (this.cThreadingDiameter - this.GetPassDepth(lPassCount + ServiceLocator.EmbeddedDataReader.ReadInt32(186952))))
                            / ServiceLocator.EmbeddedDataReader.ReadDouble(186956) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) * this.cZDirection;

                        ServiceLocator.InstanceHolder466.Write(this, this.cCurrentX, null, lReturnZ, null, null, null, null, null, null, null, null, null, null, null);
                    }
                }
            }
            else if (this.cPenetrationMode == ServiceLocator.EmbeddedDataReader.ReadInt32(186972))
            {
                // Second-mode loop, with the same bounds and step pattern as the first, each read
                // from its own embedded values.
                for (; lPassCount < this.cNumberPass + this.cNumberEmptyPass + ServiceLocator.EmbeddedDataReader.ReadInt32(187140); lPassCount += ServiceLocator.EmbeddedDataReader.ReadInt32(187136))
                {
                    Double lPassPenetration;

                    if (this.cExternalThread)
                    {
                        // Same clamped external penetration as the first mode.
                        lPassPenetration = this.cThreadingDiameter - this.cHeightOfPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(186976) + this.GetPassDepth(lPassCount);
                        if (lPassPenetration > this.cThreadingDiameter)
                            lPassPenetration = this.cThreadingDiameter;

                        // Start Z is StartPointZ minus (GetFlankShift of the absolute radial depth
                        // over an embedded divisor, minus cFlankOffset), signed by cZDirection.
                        // Deeper passes therefore start at a different Z along the flank.
                        Double? lStartZ = this.cStartPointZThreading - (this.GetFlankShift(ServiceLocator.PenRack.Abs(this.cThreadingDiameter - this.cHeightOfPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(186984) - lPassPenetration)
                            / ServiceLocator.EmbeddedDataReader.ReadDouble(186992)) - this.cFlankOffset) * this.cZDirection;
                        // The first threaded move goes to the pass X at this shifted start Z
                        // instead of at StartPointZ.
                        ServiceLocator.InstanceHolder103.WriteThread(this, lPassPenetration, null, lStartZ, null, null, null, this.cPitch);
                        // The end of the cut is still EndThreadingZ, plus cXOffset in X, so only
                        // the start point follows the flank.
                        ServiceLocator.InstanceHolder103.WriteThread(this, lPassPenetration + this.cXOffset, null, this.cEndThreadingZ, null, null, null, this.cPitch);

                        // Exit Z is computed the same way as in the first mode, from the axis
                        // position read after the cut.
                        Double? lOutputZ = this.cEndThreadingZ - ServiceLocator.PenRack.Abs(this.cCurrentX - ServiceLocator.ToolHolder.ReadAxisPosition(this, lTan))
                            / ServiceLocator.EmbeddedDataReader.ReadDouble(187000) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cOutputAngle)) * this.cZDirection;
                        ServiceLocator.InstanceHolder103.WriteThread(this, this.cCurrentX + this.cXOffset, null, lOutputZ, null, null, null, this.cPitch);

                        // The feed-return choice follows the first mode.
                        if (this.cPercentageReturnFeed != ServiceLocator.EmbeddedDataReader.ReadDouble(187008))
                        {
                            ServiceLocator.InstanceHolder0502.Handle(this);
                            ServiceLocator.InstanceHolder575.Execute(this);

                            // Return Z adds cFlankOffset to the approach term before the direction
                            // multiply, matching the second-mode start Z in ApproachStartPoint.
                            Double? lReturnZ = this.cStartPointZThreading + ((this.cThreadingDiameter - this.cHeightOfPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(187016) - this.cCurrentX + this.GetPassDepth(lPassCount + ServiceLocator.EmbeddedDataReader.ReadInt32(187024)))
                                / ServiceLocator.EmbeddedDataReader.ReadDouble(187028) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) + this.cFlankOffset) * this.cZDirection;
                            Double? lReturnFeed = this.cReturnFeedBase / ServiceLocator.EmbeddedDataReader.ReadDouble(187036) * this.cPercentageReturnFeed;

                            ServiceLocator.SingletonHolder0444.Write(this, this.cCurrentX, null, lReturnZ, null, null, null, null, null, null, null, null, lReturnFeed, null, null, null);
                            ServiceLocator.Registry.Complete(this);
                            ServiceLocator.MotionEnder.End(this);
                        }
                        else
                        {
                            // Plain return with the same flank-offset Z.
                            Double? lReturnZ = this.cStartPointZThreading + ((this.cThreadingDiameter - this.cHeightOfPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(187044) - this.cCurrentX + this.GetPassDepth(lPassCount + ServiceLocator.EmbeddedDataReader.ReadInt32(187052)))
                                / ServiceLocator.EmbeddedDataReader.ReadDouble(187056) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) + this.cFlankOffset) * this.cZDirection;

                            ServiceLocator.InstanceHolder466.Write(this, this.cCurrentX, null, lReturnZ, null, null, null, null, null, null, null, null, null, null, null);
                        }
                    }
                    else
                    {
                        // Same clamped internal penetration as the first mode.
                        lPassPenetration = this.cThreadingDiameter - this.GetPassDepth(lPassCount);
                        if (lPassPenetration < this.cThreadingDiameter - ServiceLocator.EmbeddedDataReader.ReadDouble(187064) * this.cHeightOfPitch)
                            lPassPenetration = this.cThreadingDiameter - ServiceLocator.EmbeddedDataReader.ReadDouble(187072) * this.cHeightOfPitch;

                        // The internal flank shift uses (diameter minus penetration) over an
                        // embedded divisor without Abs, since the clamp keeps penetration at or
                        // below the diameter only through the depth sign.
                        Double? lStartZ = this.cStartPointZThreading - (this.GetFlankShift((this.cThreadingDiameter - lPassPenetration) / ServiceLocator.EmbeddedDataReader.ReadDouble(187080)) - this.cFlankOffset) * this.cZDirection;
                        ServiceLocator.InstanceHolder103.WriteThread(this, lPassPenetration, null, lStartZ, null, null, null, this.cPitch);
                        ServiceLocator.InstanceHolder103.WriteThread(this, lPassPenetration + this.cXOffset, null, this.cEndThreadingZ, null, null, null, this.cPitch);

                        Double? lOutputZ = this.cEndThreadingZ - ServiceLocator.PenRack.Abs(this.cCurrentX - ServiceLocator.ToolHolder.ReadAxisPosition(this, lTan))
                            / ServiceLocator.EmbeddedDataReader.ReadDouble(187088) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cOutputAngle)) * this.cZDirection;
                        ServiceLocator.InstanceHolder103.WriteThread(this, this.cCurrentX + this.cXOffset, null, lOutputZ, null, null, null, this.cPitch);

                        if (this.cPercentageReturnFeed != ServiceLocator.EmbeddedDataReader.ReadDouble(187096))
                        {
                            ServiceLocator.InstanceHolder0502.Handle(this);
                            ServiceLocator.InstanceHolder575.Execute(this);

                            // Internal return Z: the absolute approach distance, plus
                            // cFlankOffset, then signed.
                            Double? lReturnZ = this.cStartPointZThreading + (ServiceLocator.PenRack.Abs(this.cCurrentX - (this.cThreadingDiameter - this.GetPassDepth(lPassCount + ServiceLocator.EmbeddedDataReader.ReadInt32(187104))))
                                / ServiceLocator.EmbeddedDataReader.ReadDouble(187108) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) + this.cFlankOffset) * this.cZDirection;
                            Double? lReturnFeed = this.cReturnFeedBase / ServiceLocator.EmbeddedDataReader.ReadDouble(187116) * this.cPercentageReturnFeed;

                            ServiceLocator.SingletonHolder0444.Write(this, this.cCurrentX, null, lReturnZ, null, null, null, null, null, null, null, null, lReturnFeed, null, null, null);
                            ServiceLocator.Registry.Complete(this);
                            ServiceLocator.MotionEnder.End(this);
                        }
                        else
                        {
                            Double? lReturnZ = this.cStartPointZThreading + (ServiceLocator.PenRack.Abs(this.cCurrentX - (this.cThreadingDiameter - this.GetPassDepth(lPassCount + ServiceLocator.EmbeddedDataReader.ReadInt32(187124))))
                                / ServiceLocator.EmbeddedDataReader.ReadDouble(187128) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle)) + this.cFlankOffset) * this.cZDirection;

                            ServiceLocator.InstanceHolder466.Write(this, this.cCurrentX, null, lReturnZ, null, null, null, null, null, null, null, null, null, null, null);
                        }
                    }
                }
            }
            else if (this.cPenetrationMode == ServiceLocator.EmbeddedDataReader.ReadInt32(187144))
            {
                // Third-mode loop. It alternates the flank side on each pass instead of following
                // one flank.
                for (; lPassCount < this.cNumberPass + this.cNumberEmptyPass + ServiceLocator.EmbeddedDataReader.ReadInt32(187340); lPassCount += ServiceLocator.EmbeddedDataReader.ReadInt32(187336))
                {
                    Double lPassPenetration;
                    Double lFlankSide;

                    // Passes whose count leaves no remainder by the embedded divisor take the
                    // first side factor; all others take the second. The Z shifts below are
                    // multiplied by this factor.
                    if (lPassCount % ServiceLocator.EmbeddedDataReader.ReadInt32(187148) == 0)
                        lFlankSide = ServiceLocator.EmbeddedDataReader.ReadDouble(187152);
                    else
                        lFlankSide = ServiceLocator.EmbeddedDataReader.ReadDouble(187160);

                    if (this.cExternalThread)
                    {
                        // Same clamped external penetration as the other modes.
                        lPassPenetration = this.cThreadingDiameter - this.cHeightOfPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(187168) + this.GetPassDepth(lPassCount);
                        if (lPassPenetration > this.cThreadingDiameter)
                            lPassPenetration = this.cThreadingDiameter;

                        // Start Z is StartPointZ plus GetCorrectionShift at this penetration,
                        // times the side factor and cZDirection. The start point therefore moves
                        // with both depth and side.
                        Double? lStartZ = this.cStartPointZThreading + this.GetCorrectionShift(lPassPenetration) * lFlankSide * this.cZDirection;
                        ServiceLocator.InstanceHolder103.WriteThread(this, lPassPenetration, null, lStartZ, null, null, null, this.cPitch);
                        ServiceLocator.InstanceHolder103.WriteThread(this, lPassPenetration + this.cXOffset, null, this.cEndThreadingZ, null, null, null, this.cPitch);

                        Double? lOutputZ = this.cEndThreadingZ - ServiceLocator.PenRack.Abs(this.cCurrentX - ServiceLocator.ToolHolder.ReadAxisPosition(this, lTan))
                            / ServiceLocator.EmbeddedDataReader.ReadDouble(187176) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cOutputAngle)) * this.cZDirection;
                        ServiceLocator.InstanceHolder103.WriteThread(this, this.cCurrentX + this.cXOffset, null, lOutputZ, null, null, null, this.cPitch);

                        if (this.cPercentageReturnFeed != ServiceLocator.EmbeddedDataReader.ReadDouble(187184))
                        {
                            ServiceLocator.InstanceHolder0502.Handle(this);
                            ServiceLocator.InstanceHolder575.Execute(this);

                            // The return Z adds the same correction shift times the side factor,
                            // further scaled by an embedded factor, to the approach term, so the
                            // retract follows the side of the pass just cut.
                            Double? lReturnZ = this.cStartPointZThreading + ((this.cThreadingDiameter - this.cHeightOfPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(187192) - this.cCurrentX + this.GetPassDepth(lPassCount + ServiceLocator.EmbeddedDataReader.ReadInt32(187200)))
                                / ServiceLocator.EmbeddedDataReader.ReadDouble(187204) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle))
                                + this.GetCorrectionShift(lPassPenetration) * lFlankSide * ServiceLocator.EmbeddedDataReader.ReadDouble(187212)) * this.cZDirection;
                            Double? lReturnFeed = this.cReturnFeedBase / ServiceLocator.EmbeddedDataReader.ReadDouble(187220) * this.cPercentageReturnFeed;

                            ServiceLocator.SingletonHolder0444.Write(this, this.cCurrentX, null, lReturnZ, null, null, null, null, null, null, null, null, lReturnFeed, null, null, null);
                            ServiceLocator.Registry.Complete(this);
                            ServiceLocator.MotionEnder.End(this);
                        }
                        else
                        {
                            // Plain return with the same side-dependent Z.
                            Double? lReturnZ = this.cStartPointZThreading + ((this.cThreadingDiameter - this.cHeightOfPitch * ServiceLocator.EmbeddedDataReader.ReadDouble(187228) - this.cCurrentX + this.GetPassDepth(lPassCount + ServiceLocator.EmbeddedDataReader.ReadInt32(187236)))
                                / ServiceLocator.EmbeddedDataReader.ReadDouble(187240) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle))
                                + this.GetCorrectionShift(lPassPenetration) * lFlankSide * ServiceLocator.EmbeddedDataReader.ReadDouble(187248)) * this.cZDirection;

                            ServiceLocator.InstanceHolder466.Write(this, this.cCurrentX, null, lReturnZ, null, null, null, null, null, null, null, null, null, null, null);
                        }
                    }
                    else
                    {
                        // Same clamped internal penetration as the other modes.
                        lPassPenetration = this.cThreadingDiameter - this.GetPassDepth(lPassCount);
                        if (lPassPenetration < this.cThreadingDiameter - ServiceLocator.EmbeddedDataReader.ReadDouble(187256) * this.cHeightOfPitch)
                            lPassPenetration = this.cThreadingDiameter - ServiceLocator.EmbeddedDataReader.ReadDouble(187264) * this.cHeightOfPitch;

                        // Internal start Z, computed the same way from GetCorrectionShift, the
                        // side factor and the direction.
                        Double? lStartZ = this.cStartPointZThreading + this.GetCorrectionShift(lPassPenetration) * lFlankSide * this.cZDirection;
                        ServiceLocator.InstanceHolder103.WriteThread(this, lPassPenetration, null, lStartZ, null, null, null, this.cPitch);
                        ServiceLocator.InstanceHolder103.WriteThread(this, lPassPenetration + this.cXOffset, null, this.cEndThreadingZ, null, null, null, this.cPitch);

                        Double? lOutputZ = this.cEndThreadingZ - ServiceLocator.PenRack.Abs(this.cCurrentX - ServiceLocator.ToolHolder.ReadAxisPosition(this, lTan))
                            / ServiceLocator.EmbeddedDataReader.ReadDouble(187272) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cOutputAngle)) * this.cZDirection;
                        ServiceLocator.InstanceHolder103.WriteThread(this, this.cCurrentX + this.cXOffset, null, lOutputZ, null, null, null, this.cPitch);

                        if (this.cPercentageReturnFeed != ServiceLocator.EmbeddedDataReader.ReadDouble(187280))
                        {
                            ServiceLocator.InstanceHolder0502.Handle(this);
                            ServiceLocator.InstanceHolder575.Execute(this);

                            // Internal return Z: the absolute approach distance plus the scaled
                            // side correction, then signed.
                            Double? lReturnZ = this.cStartPointZThreading + (ServiceLocator.PenRack.Abs(this.cCurrentX - (this.cThreadingDiameter - this.GetPassDepth(lPassCount + ServiceLocator.EmbeddedDataReader.ReadInt32(187288))))
                                / ServiceLocator.EmbeddedDataReader.ReadDouble(187292) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle))
                                + this.GetCorrectionShift(lPassPenetration) * lFlankSide * ServiceLocator.EmbeddedDataReader.ReadDouble(187300)) * this.cZDirection;
                            Double? lReturnFeed = this.cReturnFeedBase / ServiceLocator.EmbeddedDataReader.ReadDouble(187308) * this.cPercentageReturnFeed;

                            ServiceLocator.SingletonHolder0444.Write(this, this.cCurrentX, null, lReturnZ, null, null, null, null, null, null, null, null, lReturnFeed, null, null, null);
                            ServiceLocator.Registry.Complete(this);
                            ServiceLocator.MotionEnder.End(this);
                        }
                        else
                        {
                            // Plain internal return with the same Z as the feed branch.
                            Double? lReturnZ = this.cStartPointZThreading + (ServiceLocator.PenRack.Abs(this.cCurrentX - (this.cThreadingDiameter - this.GetPassDepth(lPassCount + ServiceLocator.EmbeddedDataReader.ReadInt32(187316))))
                                / ServiceLocator.EmbeddedDataReader.ReadDouble(187320) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cInputAngle))
                                + this.GetCorrectionShift(lPassPenetration) * lFlankSide * ServiceLocator.EmbeddedDataReader.ReadDouble(187328)) * this.cZDirection;

                            ServiceLocator.InstanceHolder466.Write(this, this.cCurrentX, null, lReturnZ, null, null, null, null, null, null, null, null, null, null, null);
                        }
                    }
                }
            }
        }

        // Returns the X depth for a pass count. It is the height divided by Calculate of a
        // NumberPass-based term, times Calculate of a pass-based term, times cPassFactor. The
        // depth therefore grows with the pass count through Calculate and shrinks as NumberPass
        // grows.
        private Double GetPassDepth(Int32 _PassNumber)
        {
            Double lDepth;
            // One embedded pass number takes a separate numerator: Calculate of a fixed embedded
            // double instead of a term built from the pass number.
            if (_PassNumber == ServiceLocator.EmbeddedDataReader.ReadInt32(187344))
            {
                // Both branches share the same denominator, Calculate of NumberPass minus an
                // embedded integer.
                lDepth = this.cHeightOfPitch / ServiceLocator.InstanceHolder0083.Calculate(this.cNumberPass - ServiceLocator.EmbeddedDataReader.ReadInt32(187348))
                    * ServiceLocator.InstanceHolder0083.Calculate(ServiceLocator.EmbeddedDataReader.ReadDouble(187352));
            }
            else
            {
                lDepth = this.cHeightOfPitch / ServiceLocator.InstanceHolder0083.Calculate(this.cNumberPass - ServiceLocator.EmbeddedDataReader.ReadInt32(187360))
                    * ServiceLocator.InstanceHolder0083.Calculate(_PassNumber - ServiceLocator.EmbeddedDataReader.ReadInt32(187364));
            }
            // Applied after either branch, so cPassFactor scales every returned depth.
            lDepth *= this.cPassFactor;
            return lDepth;
        }

        // Scales a radial value into a Z shift by Invert of the flank angle converted by
        // ConvertToUnit. Only the second-mode start Z uses it.
        private Double GetFlankShift(Double _Value)
        {
            return ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cFlankAngle)) * _Value;
        }

        // Returns a Z shift for a penetration: Invert of the converted corrected tool angle times
        // a radial difference. The difference takes a different form for external and internal
        // threads.
        private Double GetCorrectionShift(Double _PassPenetration)
        {
            // The initial embedded value is overwritten in both branches below.
            Double lShift = ServiceLocator.EmbeddedDataReader.ReadDouble(187368);
            if (this.cExternalThread)
            {
                // External form: the diameter over one embedded divisor minus the penetration over
                // another. The shift therefore shrinks as the penetration grows toward the
                // diameter.
                lShift = ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cToolAngle / ServiceLocator.EmbeddedDataReader.ReadDouble(187376) - this.cCorrectionAngleOfDivingForOblicPenetration))
                    * (this.cThreadingDiameter / ServiceLocator.EmbeddedDataReader.ReadDouble(187384) - _PassPenetration / ServiceLocator.EmbeddedDataReader.ReadDouble(187392));
            }
            else
            {
                // Internal form: the same difference with the thread height also subtracted, so
                // for the same penetration the result is smaller by the angle factor times
                // cHeightOfPitch.
                lShift = ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.cToolAngle / ServiceLocator.EmbeddedDataReader.ReadDouble(187400) - this.cCorrectionAngleOfDivingForOblicPenetration))
                    * (this.cThreadingDiameter / ServiceLocator.EmbeddedDataReader.ReadDouble(187408) - this.cHeightOfPitch - _PassPenetration / ServiceLocator.EmbeddedDataReader.ReadDouble(187416));
            }
            return lShift;
        }

        // Mirrors the override step at the end of ApproachStartPoint. The action runs only when
        // the override parameter equals the embedded value tested here.
        private void RestoreSpindleMode()
        {
            if (this.cOverrideAxesToSpindle == ServiceLocator.EmbeddedDataReader.ReadInt32(187424))
            {
                ServiceLocator.InstanceHolder0792.Execute(this, ServiceLocator.EmbeddedDataReader.ReadInt32(187428), null);
            }
        }
    }
}
