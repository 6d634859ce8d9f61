/*
 * Generates the G937 two-tool threading cycle for a post-processor. It reads the call's letter
 * parameters, then writes pairs of thread passes: the first tool moves from the A side to the Z
 * side, and the second tool comes back, each pass at a depth taken from CalculPas.
 * InterpreteFunction runs the steps in a fixed order. InterpretationSequence fills the private
 * fields that every later step reads. InterpretStart writes the opening steps and an optional M
 * code, InterpretationThreading writes the passes for the chosen penetration mode, and
 * InterpretationRetractedPosition writes the closing M code.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // Declares the call letters the cycle accepts, in LineOrder sequence; values 7 and 8 are not
    // used. A, B, F, M, T and Z are marked as not optional, and the others as optional. The
    // default texts include "0.6133*F" for H, "60" for K, "3" for L and "M" for X. The letter
    // comments after each read in InterpretationSequence pair that read with one of these entries.
    [FunctionAttribute(HelpIdent="G937", Name = "ISOAnalyzerG937_AlternativeThreadingFunctionName", PostProcessor = true)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_A_ISO.png",
            KeyName = "A",
            ParameterName = "StartPointZ",  
            LineOrder = 1,                     
            Description = "ISOAnalyzerStartPointZThreadingDescription",             
            ParameterType = typeof(double), 
            UnitType = EnumUnitType.Length, 
            Name = "ISOAnalyzerStartPointZThreadingName",
            IsOptional = false)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_B_ISO.png",
            KeyName = "B",
            ParameterName = "NumberPass",
            DefaultText = "0",
            LineOrder = 2,
            Description = "ISOAnalyzerNumberPassThreadingName",            
            ParameterType = typeof(int),
            UnitType = EnumUnitType.None, 
            Name = "ISOAnalyzerNumberPassThreadingName",
            IsOptional = false)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_D_ISO.png",
            KeyName = "D",
            ParameterName = "NumberEmptyPass",
            DefaultText = "0",
            LineOrder = 3,
            Description = "ISOAnalyzerNumberEmptyPassThreadingName",            
            ParameterType = typeof(int),
            UnitType = EnumUnitType.None, 
            Name = "ISOAnalyzerNumberEmptyPassThreadingName",
            IsOptional = true)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_E_ISO.png",
            KeyName = "E",
            ParameterName = "PenetrationMode",            
            DefaultText = "0",
            LineOrder = 4,
            Description = "ISOAnalyzerPenetrationModeThreadingName",            
            ParameterType = typeof(int),
            UnitType = EnumUnitType.None, 
            Name = "ISOAnalyzerPenetrationModeThreadingName",
            IsOptional = true)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_F_ISO.png",
            KeyName = "F",
            ParameterName = "Pitch",
            LineOrder = 5,            
            Description = "ISOAnalyzerPitchThreadingDescription",            
            ParameterType = typeof(double),
            UnitType = EnumUnitType.Length, 
            Name = "ISOAnalyzerPitchThreadingName",
            IsOptional = false)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_H_ISO.png",
            KeyName = "H",
            ParameterName = "HeightOfPitch", 
            DefaultText= "0.6133*F",
            LineOrder = 6,
            Description = "ISOAnalyzerHeightOfPitchThreadingDescription", 
            ParameterType = typeof(double),
            UnitType = EnumUnitType.Length, 
            Name = "ISOAnalyzerHeightOfPitchThreadingName",
            IsOptional = true)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_K_ISO.png",
            KeyName = "K",
            ParameterName = "ToolAngle", 
            DefaultText= "60",
            LineOrder = 9,
            Description = "ISOAnalyzerToolAngleThreadingName",
            ParameterType = typeof(double),
            UnitType = EnumUnitType.Angle, 
            Name = "ISOAnalyzerToolAngleThreadingName",
            IsOptional = true)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_L_ISO.png",
            KeyName = "L",
            ParameterName = "CorrectionAngleOfDivingForOblicPenetration",
            DefaultText= "3",
            LineOrder = 10,
            Description = "ISOAnalyzerCorrectionAngleOfDivingForOblicPenetrationName",
            ParameterType = typeof(double),
            UnitType = EnumUnitType.Angle, 
            Name = "ISOAnalyzerCorrectionAngleOfDivingForOblicPenetrationName",
            IsOptional = true)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_M_ISO.png",
            KeyName = "M",
            ParameterName = "NominalDiameter",
            LineOrder = 11,
            Description = "ISOAnalyzerNominalDiameterThreadingDescription",            
            ParameterType = typeof(double),
            UnitType = EnumUnitType.Length, 
            Name = "ISOAnalyzerNominalDiameterThreadingName",
            IsOptional = false)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_Q_ISO.png",
            KeyName = "Q",
            ParameterName = "FirstToolNumber",
            LineOrder = 12,
            Description = "ISOAnalyzerToolNumberThreadingDescription",            
            ParameterType = typeof(int),
            UnitType = EnumUnitType.None, 
            Name = "ISOAnalyzerFirstToolNumberThreadingName",
            IsOptional = true)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_T_ISO.png",
            KeyName = "T",
            ParameterName = "SecondToolNumber",
            LineOrder = 13,
            Description = "ISOAnalyzerToolNumberThreadingDescription",            
            ParameterType = typeof(int),
            UnitType = EnumUnitType.None, 
            Name = "ISOAnalyzerSecondToolNumberThreadingName",
            IsOptional = false)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_S_ISO.png",
            KeyName = "S",
            ParameterName = "SpindleSpeed",           
            LineOrder = 14,
            Description = "ISOAnalyzerSpindleSpeedDescription",            
            ParameterType = typeof(int),
            UnitType = EnumUnitType.SpindleSpeed, 
            Name = "ISOAnalyzerSpindleSpeedName",
            IsOptional = true)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_X_ISO.png",
            KeyName = "X",
            ParameterName = "EndThreadingX", 
            DefaultText= "M",           
            LineOrder = 15,
            Description = "ISOAnalyzerEndThreadingXDescription",            
            ParameterType = typeof(double),
            UnitType = EnumUnitType.Length, 
            Name = "ISOAnalyzerEndThreadingXName",
            IsOptional = true)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_Z_ISO.png",
            KeyName = "Z",
            ParameterName = "EndThreadingZ", 
            LineOrder = 16,
            Description = "ISOAnalyzerEndThreadingZDescription",
            ParameterType = typeof(double),
            UnitType = EnumUnitType.Length, 
            Name = "ISOAnalyzerEndThreadingZName",
            IsOptional = false)]
    [MacroParametersAttribute(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G937_O_ISO.png",
            KeyName = "O",
            ParameterName = "OverrideAxesToSpindle",
            LineOrder = 17,
            Description = "ISOAnalyzerOverrideAxesToSpindleName",
            ParameterType = typeof(int),
            UnitType = EnumUnitType.None, 
            Name = "ISOAnalyzerOverrideAxesToSpindleName",
            IsOptional = true)]
    public class G937_PP_AlternativeThreading : MacroFunctionBase
    {
        // Index of the spindle the cycle drives. It is found once in InterpretationSequence, used
        // to build the spindle register name, and passed to every SetSpindle and SetSpindleReverse
        // call.
        private int m_SpindleIndex;
        private int m_SpindleSpeed;
        private int m_PenetrationMode;
        private int m_FirstToolNumber;
        private int m_SecondToolNumber;
        // Tool and corrector pairs split from Q and T. Each pass hands one pair to
        // StaticHolder094.SetOffset: the first pair on the outward pass and the second pair on the
        // return pass.
        private int m_FirstTool;
        private int m_FirstToolCorrector;
        private int m_SecondTool;
        private int m_SecondToolCorrector;
        private double m_Pitch;
        private double m_StartPointZ;
        // B and D together set how many passes are written; every branch compares Step against
        // their sum.
        private int m_NumberPass;
        private int m_NumberEmptyPass;
        // H is used two ways: it is the numerator of every CalculPas depth, and it is the base of
        // the depth limit each branch applies to Y.
        private double m_HeightOfPitch;
        private double m_NominalDiameter;
        // X is read only to derive m_RetractDistanceX and is not used after that.
        private double m_EndThreadingX;
        private double m_EndThreadingZ;
        // Multiplier applied to every CalculPas result. It is set from a stored constant, not from
        // a parameter, and it is separate from CalculPas's own parameter of the same name.
        private int m_AdvanceEachStep;
        // Angle used only by the angle-based branch through CalculPenetrationAngle; it is derived
        // from K and L.
        private double m_PenetrationAngle;
        private double m_ToolAngle;
        // Radial offset added to Y for the far end of each pass. It is zero when X equals M.
        private double m_RetractDistanceX;
        private int m_OverrideAxesToSpindle;
        private double m_CorrectionAngleOfDivingForOblicPenetration;

        public G937_PP_AlternativeThreading() : base()
        {
        }

        // Builds a new instance for each code element and lets WarehouseBins.Initialize bind it to
        // that element, so each G937 call starts from a fresh set of m_ fields.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G937_PP_AlternativeThreading XReturn = new G937_PP_AlternativeThreading();
            WarehouseBins.Initialize(XReturn, _FunctionCodeElement);
            return XReturn;
        }

        // The parameter read must come first, because InterpretStart, the pass loops and the
        // closing step all read fields it sets. TokenHolder50.Run and FunctionEndHook.Run bracket
        // the whole cycle.
        protected override void InterpreteFunction()
        {
            TokenHolder50.Run(this);

            InterpretationSequence();

            InterpretStart();

            InterpretationThreading();

            InterpretationRetractedPosition();

            FunctionEndHook.Run(this);
        }

        #region Sub Functions

        // Reads the parameters and derives the values the passes use. The order of the reads
        // matters. F is read before H because the H read receives m_Pitch times a stored factor. M
        // is read before X because the X read receives m_NominalDiameter. These match the
        // attribute default texts "0.6133*F" and "M".
        private void InterpretationSequence()
        {
            m_SpindleIndex = StaticHolder026.GetSpindleIndex(this);
            // The spindle name is built from a resource string and the index. The same resource
            // string names the S parameter read below.
            string SpindleName = SingletonHolder1074.Format(StringResources.ReadString(9003), InstanceHolder10.Box(ref m_SpindleIndex));
            SpindleRegister cSpindle = InstanceHolder662.FindSpindleRegister(this, SpindleName);
            // The value read here from the spindle register is passed to the S read below. It goes
            // in the same argument slot where H gets an m_Pitch-based value and X gets
            // m_NominalDiameter.
            int CurrentSpindleSpeed = (int)InstanceHolder111.ReadSpindleValue(this, cSpindle);

            // The tool-change handling runs only when the parameter named by this resource string
            // is absent. The Q read below uses the same string, so this depends on whether Q
            // appears in the call.
            if (!SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9098)))
            {
                SingletonHolder0703.HandleToolChange(this);
            }

            // Each read fills its field by reference and passes flags and numbers read from
            // embedded data. The argument after the flags is null for A, B, F, M, Q, T and Z. It
            // is a value for D, E, H, K, L, S, X and O.
            InstanceHolder1198.Invoke(this, ref m_StartPointZ, StringResources.ReadString(4852), EmbeddedDataReader.ReadInt32(137976) != 0, EmbeddedDataReader.ReadInt32(137980) != 0, EmbeddedDataReader.ReadInt32(137984) != 0, EmbeddedDataReader.ReadInt32(137988) != 0, null, EmbeddedDataReader.ReadDouble(137992), EmbeddedDataReader.ReadDouble(138000));  //A
            ParameterReader.Apply(this, ref m_NumberPass, StringResources.ReadString(4855), EmbeddedDataReader.ReadInt32(138008) != 0, EmbeddedDataReader.ReadInt32(138012) != 0, null, EmbeddedDataReader.ReadInt32(138016), EmbeddedDataReader.ReadDouble(138020));  //B
            ParameterReader.Apply(this, ref m_NumberEmptyPass, StringResources.ReadString(9000), EmbeddedDataReader.ReadInt32(138028) != 0, EmbeddedDataReader.ReadInt32(138032) != 0, EmbeddedDataReader.ReadDouble(138036), EmbeddedDataReader.ReadDouble(138044), EmbeddedDataReader.ReadDouble(138052));  //D
            ParameterReader.Apply(this, ref m_PenetrationMode, StringResources.ReadString(9089), EmbeddedDataReader.ReadInt32(138060) != 0, EmbeddedDataReader.ReadInt32(138064) != 0, EmbeddedDataReader.ReadInt32(138068), EmbeddedDataReader.ReadInt32(138072), EmbeddedDataReader.ReadInt32(138076));  //E
            InstanceHolder1198.Invoke(this, ref m_Pitch, StringResources.ReadString(8338), EmbeddedDataReader.ReadInt32(138080) != 0, EmbeddedDataReader.ReadInt32(138084) != 0, EmbeddedDataReader.ReadInt32(138088) != 0, EmbeddedDataReader.ReadInt32(138092) != 0, null, EmbeddedDataReader.ReadDouble(138096), EmbeddedDataReader.ReadDouble(138104));  //F
            InstanceHolder1198.Invoke(this, ref m_HeightOfPitch, StringResources.ReadString(9074), EmbeddedDataReader.ReadInt32(138112) != 0, EmbeddedDataReader.ReadInt32(138116) != 0, EmbeddedDataReader.ReadInt32(138128) != 0, EmbeddedDataReader.ReadInt32(138132) != 0, m_Pitch * EmbeddedDataReader.ReadDouble(138120), EmbeddedDataReader.ReadDouble(138136), EmbeddedDataReader.ReadDouble(138144));  //H
            InstanceHolder1198.Invoke(this, ref m_ToolAngle, StringResources.ReadString(9083), EmbeddedDataReader.ReadInt32(138152) != 0, EmbeddedDataReader.ReadInt32(138156) != 0, EmbeddedDataReader.ReadInt32(138172) != 0, EmbeddedDataReader.ReadInt32(138176) != 0, EmbeddedDataReader.ReadInt32(138160), EmbeddedDataReader.ReadInt32(138164), EmbeddedDataReader.ReadInt32(138168));  //K
            InstanceHolder1198.Invoke(this, ref m_CorrectionAngleOfDivingForOblicPenetration, StringResources.ReadString(9086), EmbeddedDataReader.ReadInt32(138180) != 0, EmbeddedDataReader.ReadInt32(138200) != 0, EmbeddedDataReader.ReadInt32(138204) != 0, EmbeddedDataReader.ReadInt32(138208) != 0, EmbeddedDataReader.ReadInt32(138196), EmbeddedDataReader.ReadDouble(138184), EmbeddedDataReader.ReadInt32(138192));  //L
            InstanceHolder1198.Invoke(this, ref m_NominalDiameter, StringResources.ReadString(7801), EmbeddedDataReader.ReadInt32(138212) != 0, EmbeddedDataReader.ReadInt32(138216) != 0, EmbeddedDataReader.ReadInt32(138220) != 0, EmbeddedDataReader.ReadInt32(138224) != 0, null, EmbeddedDataReader.ReadDouble(138228), EmbeddedDataReader.ReadDouble(138236));  //M
            ParameterReader.Apply(this, ref m_FirstToolNumber, StringResources.ReadString(9098), EmbeddedDataReader.ReadInt32(138244) != 0, EmbeddedDataReader.ReadInt32(138248) != 0, null, EmbeddedDataReader.ReadInt32(138252), EmbeddedDataReader.ReadInt32(138256));  //Q
            ParameterReader.Apply(this, ref m_SpindleSpeed, StringResources.ReadString(9003), EmbeddedDataReader.ReadInt32(138260) != 0, EmbeddedDataReader.ReadInt32(138264) != 0, CurrentSpindleSpeed, EmbeddedDataReader.ReadDouble(138268), EmbeddedDataReader.ReadDouble(138276));  //S
            ParameterReader.Apply(this, ref m_SecondToolNumber, StringResources.ReadString(1480), EmbeddedDataReader.ReadInt32(138284) != 0, EmbeddedDataReader.ReadInt32(138288) != 0, null, EmbeddedDataReader.ReadInt32(138292), EmbeddedDataReader.ReadInt32(138296));  //T
            InstanceHolder1198.Invoke(this, ref m_EndThreadingX, StringResources.ReadString(2879), EmbeddedDataReader.ReadInt32(138300) != 0, EmbeddedDataReader.ReadInt32(138304) != 0, EmbeddedDataReader.ReadInt32(138308) != 0, EmbeddedDataReader.ReadInt32(138312) != 0, m_NominalDiameter, EmbeddedDataReader.ReadDouble(138316), EmbeddedDataReader.ReadDouble(138324));  //X
            InstanceHolder1198.Invoke(this, ref m_EndThreadingZ, StringResources.ReadString(3165), EmbeddedDataReader.ReadInt32(138332) != 0, EmbeddedDataReader.ReadInt32(138336) != 0, EmbeddedDataReader.ReadInt32(138340) != 0, EmbeddedDataReader.ReadInt32(138344) != 0, null, EmbeddedDataReader.ReadDouble(138348), EmbeddedDataReader.ReadDouble(138356));  //Z
            ParameterReader.Apply(this, ref m_OverrideAxesToSpindle, StringResources.ReadString(9095), EmbeddedDataReader.ReadInt32(138364) != 0, EmbeddedDataReader.ReadInt32(138368) != 0, EmbeddedDataReader.ReadInt32(138384), EmbeddedDataReader.ReadDouble(138372), EmbeddedDataReader.ReadInt32(138380));  //O

            // Q is split into a tool and a corrector. The tool is Q divided by one stored value
            // and passed through FloorCalculator.Floor. The corrector is Q minus the tool times a
            // second stored value, also passed through Floor.
            m_FirstTool = (int)FloorCalculator.Floor(m_FirstToolNumber / EmbeddedDataReader.ReadDouble(138388));
            m_FirstToolCorrector = (int)FloorCalculator.Floor(m_FirstToolNumber - (double)(m_FirstTool * EmbeddedDataReader.ReadInt32(138396)));
            // The same split applied to T gives the second tool and corrector pair.
            m_SecondTool = (int)FloorCalculator.Floor(m_SecondToolNumber / EmbeddedDataReader.ReadDouble(138400));
            m_SecondToolCorrector = (int)FloorCalculator.Floor(m_SecondToolNumber - (double)(m_SecondTool * EmbeddedDataReader.ReadInt32(138408)));

            // Both pairs are handed to TableHolder.WriteParameter before any pass is written.
            TableHolder.WriteParameter(this, m_FirstTool, m_FirstToolCorrector);
            TableHolder.WriteParameter(this, m_SecondTool, m_SecondToolCorrector);

            // A zero speed triggers a report through Holder53.Report, whether it came from S or
            // from the spindle reading. Nothing here returns after the report, so the passes are
            // still written with that speed.
            if (m_SpindleSpeed == 0)
            {
                Holder53.Report(this, StringResources.ReadString(26904), null);
            }

            // The oblique angle is K divided by a stored value, minus the L correction.
            // CalculPenetrationAngle is the only reader of this field.
            m_PenetrationAngle = m_ToolAngle / EmbeddedDataReader.ReadDouble(138444) - m_CorrectionAngleOfDivingForOblicPenetration;

            // Because this is one constant, it scales every pass depth from CalculPas by the same
            // factor.
            m_AdvanceEachStep = EmbeddedDataReader.ReadInt32(138452);

            // The outward pass ends its thread move at Y plus this offset, and the return pass
            // starts there. Example: M = 16 and X = 20 give 4, so a pass at Y = 15.2 ends at 19.2.
            // If X equals M, both ends share the same Y.
            m_RetractDistanceX = m_EndThreadingX - m_NominalDiameter;
        }

        // Writes the opening steps before any pass. When O equals a stored value, it also writes
        // an M code read from embedded data. InterpretationRetractedPosition makes a like check on
        // O after the passes.
        private void InterpretStart()
        {
            InstanceHolder0502.HandlePreStep(this);
            SingletonHolder0873.Prepare(this);
            MotionEnder.EndMotion(this);
            Registry.CompleteStep(this);

            if (m_OverrideAxesToSpindle == EmbeddedDataReader.ReadInt32(138456))
            {
                InstanceHolder0792.WriteMCode(this, EmbeddedDataReader.ReadInt32(138460), null);
            }
        }

        private void InterpretationThreading()
        {
            // Step numbers the passes across both tools. Its start value, the loop bounds and
            // every increment come from embedded data. Each branch advances Step between the two
            // passes of an iteration, so the return pass gets the next depth.
            int Step = EmbeddedDataReader.ReadInt32(138464);
            double Y;

            // The branch is chosen by comparing E with four stored values. If E matches none of
            // them, no pass is written and the cycle goes straight to the closing step.
            if (m_PenetrationMode == EmbeddedDataReader.ReadInt32(138468))
            {
                // In this branch the passes start at A or Z with no shift along Z; only Y changes
                // from pass to pass, unlike the three branches below.
                for (; Step < m_NumberPass + m_NumberEmptyPass + EmbeddedDataReader.ReadInt32(138532); Step += EmbeddedDataReader.ReadInt32(138528))
                {
                    // Y is M minus CalculPas(Step). If Y goes below M minus a stored multiple of
                    // H, it is replaced by M minus another stored multiple of H. Every pass past
                    // that point therefore reuses one fixed Y, however large B is.
                    Y = m_NominalDiameter - CalculPas(Step);
                    if (Y < m_NominalDiameter - EmbeddedDataReader.ReadDouble(138472) * m_HeightOfPitch)
                    {
                        Y = m_NominalDiameter - EmbeddedDataReader.ReadDouble(138480) * m_HeightOfPitch;
                    }
                    // Outward pass: set the first tool pair's offset, move to Y at A, set the
                    // spindle through StaticHolder056.SetSpindle, complete the step, then write a
                    // thread move to Y + m_RetractDistanceX at Z with pitch F.
                    InstanceHolder0502.HandlePreStep(this);
                    StaticHolder094.SetOffset(this, m_FirstTool, m_FirstToolCorrector);
                    InstanceHolder466.Write(this, Y, EmbeddedDataReader.ReadDouble(138488), m_StartPointZ, null, null, null, null, null, null, null, null, null, null, null);
                    StaticHolder056.SetSpindle(this, m_SpindleIndex, m_SpindleSpeed);
                    Registry.CompleteStep(this);
                    InstanceHolder103.WriteThreadCut(this, Y + m_RetractDistanceX, null, m_EndThreadingZ, null, null, null, m_Pitch);

                    // After the outward pass Step advances. If Step, less a stored value, now
                    // equals B + D, the method returns before the return pass, so the final pass
                    // can fall to either tool.
                    Step += EmbeddedDataReader.ReadInt32(138496);
                    if (Step - EmbeddedDataReader.ReadInt32(138500) == m_NumberPass + m_NumberEmptyPass)
                    {
                        return;
                    }

                    // Return pass, mirroring the outward one: second tool pair, start at Y +
                    // m_RetractDistanceX at Z, spindle through
                    // InstanceHolder953.SetSpindleReverse, and a thread move back to Y at A.
                    Y = m_NominalDiameter - CalculPas(Step);
                    if (Y < m_NominalDiameter - EmbeddedDataReader.ReadDouble(138504) * m_HeightOfPitch)
                    {
                        Y = m_NominalDiameter - EmbeddedDataReader.ReadDouble(138512) * m_HeightOfPitch;
                    }
                    InstanceHolder0502.HandlePreStep(this);
                    StaticHolder094.SetOffset(this, m_SecondTool, m_SecondToolCorrector);
                    InstanceHolder466.Write(this, Y + m_RetractDistanceX, EmbeddedDataReader.ReadDouble(138520), m_EndThreadingZ, null, null, null, null, null, null, null, null, null, null, null);
                    InstanceHolder953.SetSpindleReverse(this, m_SpindleIndex, m_SpindleSpeed);
                    Registry.CompleteStep(this);
                    InstanceHolder103.WriteThreadCut(this, Y, null, m_StartPointZ, null, null, null, m_Pitch);
                }
            }
            else if (m_PenetrationMode == EmbeddedDataReader.ReadInt32(138536))
            {
                // Angle branch. LastY keeps M until Step equals a stored value, then holds that
                // pass's Y. ZLength is A minus Z: with A = 0 and Z = -30 it is 30.
                double LastY = m_NominalDiameter;
                double ZLength = m_StartPointZ - m_EndThreadingZ;

                for (; Step < m_NumberPass + m_NumberEmptyPass + EmbeddedDataReader.ReadInt32(138620); Step += EmbeddedDataReader.ReadInt32(138616))
                {
                    Y = m_NominalDiameter - CalculPas(Step);
                    // LastY is taken from Y before the clamp below, so a clamped pass can still
                    // measure its shift from an unclamped depth.
                    if (Step == EmbeddedDataReader.ReadInt32(138540))
                    {
                        LastY = Y;
                    }
                    if (Y < m_NominalDiameter - EmbeddedDataReader.ReadDouble(138544) * m_HeightOfPitch)
                    {
                        Y = m_NominalDiameter - EmbeddedDataReader.ReadDouble(138552) * m_HeightOfPitch;
                    }
                    InstanceHolder0502.HandlePreStep(this);
                    StaticHolder094.SetOffset(this, m_FirstTool, m_FirstToolCorrector);
                    // The start Z is A minus CalculPenetrationAngle of (LastY - Y) divided by a
                    // stored value. The shift is always subtracted here, while the next two
                    // branches scale it by Direction.
                    InstanceHolder466.Write(this, Y, EmbeddedDataReader.ReadDouble(138560), m_StartPointZ - CalculPenetrationAngle((LastY - Y) / EmbeddedDataReader.ReadDouble(138568)), null, null, null, null, null, null, null, null, null, null, null);
                    StaticHolder056.SetSpindle(this, m_SpindleIndex, m_SpindleSpeed);
                    Registry.CompleteStep(this);
                    // Unlike the other branches, the thread move gets no absolute Z. It gets
                    // -ZLength in a later argument, and the return pass gets +ZLength. With
                    // ZLength = 30, the two moves pass -30 and 30.
                    InstanceHolder103.WriteThreadCut(this, Y + m_RetractDistanceX, null, null, null, null, -ZLength, m_Pitch);

                    Step += EmbeddedDataReader.ReadInt32(138576);
                    if (Step - EmbeddedDataReader.ReadInt32(138580) == m_NumberPass + m_NumberEmptyPass)
                    {
                        return;
                    }

                    Y = m_NominalDiameter - CalculPas(Step);
                    if (Y < m_NominalDiameter - EmbeddedDataReader.ReadDouble(138584) * m_HeightOfPitch)
                    {
                        Y = m_NominalDiameter - EmbeddedDataReader.ReadDouble(138592) * m_HeightOfPitch;
                    }
                    InstanceHolder0502.HandlePreStep(this);
                    StaticHolder094.SetOffset(this, m_SecondTool, m_SecondToolCorrector);
                    // The return pass starts at Z minus the same angle-based shift, computed from
                    // its own Y.
                    InstanceHolder466.Write(this, Y + m_RetractDistanceX, EmbeddedDataReader.ReadDouble(138600), m_EndThreadingZ - CalculPenetrationAngle((LastY - Y) / EmbeddedDataReader.ReadDouble(138608)), null, null, null, null, null, null, null, null, null, null, null);
                    InstanceHolder953.SetSpindleReverse(this, m_SpindleIndex, m_SpindleSpeed);
                    Registry.CompleteStep(this);
                    InstanceHolder103.WriteThreadCut(this, Y, null, null, null, null, ZLength, m_Pitch);
                }
            }
            else if (m_PenetrationMode == EmbeddedDataReader.ReadInt32(138624))
            {
                // Direction is one of two stored values, picked by whether A lies above Z. In this
                // branch LastY is updated after every pass, so each shift depends only on the
                // depth gained since the previous pass. The shift is computed by CalculPenetration
                // rather than CalculPenetrationAngle.
                double LastY = m_NominalDiameter;
                int Direction;
                if (m_StartPointZ > m_EndThreadingZ)
                {
                    Direction = EmbeddedDataReader.ReadInt32(138628);
                }
                else
                {
                    Direction = EmbeddedDataReader.ReadInt32(138632);
                }

                while (Step < m_NumberPass + m_NumberEmptyPass + EmbeddedDataReader.ReadInt32(138712))
                {
                    Y = m_NominalDiameter - CalculPas(Step);
                    if (Y < m_NominalDiameter - EmbeddedDataReader.ReadDouble(138636) * m_HeightOfPitch)
                    {
                        Y = m_NominalDiameter - EmbeddedDataReader.ReadDouble(138644) * m_HeightOfPitch;
                    }
                    InstanceHolder0502.HandlePreStep(this);
                    StaticHolder094.SetOffset(this, m_FirstTool, m_FirstToolCorrector);
                    // The outward pass starts at A plus Direction times the shift. The return pass
                    // starts at Z minus Direction times its shift, so the two tools shift with
                    // opposite signs.
                    InstanceHolder466.Write(this, Y, EmbeddedDataReader.ReadDouble(138652), m_StartPointZ + Direction * CalculPenetration((LastY - Y) / EmbeddedDataReader.ReadDouble(138660)), null, null, null, null, null, null, null, null, null, null, null);
                    StaticHolder056.SetSpindle(this, m_SpindleIndex, m_SpindleSpeed);
                    Registry.CompleteStep(this);
                    InstanceHolder103.WriteThreadCut(this, Y + m_RetractDistanceX, null, m_EndThreadingZ, null, null, null, m_Pitch);
                    LastY = Y;

                    // The while loop has no iterator, so Step advances twice inside the body: once
                    // here and once after the return pass.
                    Step += EmbeddedDataReader.ReadInt32(138668);
                    if (Step - EmbeddedDataReader.ReadInt32(138672) == m_NumberPass + m_NumberEmptyPass)
                    {
                        return;
                    }

                    Y = m_NominalDiameter - CalculPas(Step);
                    if (Y < m_NominalDiameter - EmbeddedDataReader.ReadDouble(138676) * m_HeightOfPitch)
                    {
                        Y = m_NominalDiameter - EmbeddedDataReader.ReadDouble(138684) * m_HeightOfPitch;
                    }
                    InstanceHolder0502.HandlePreStep(this);
                    StaticHolder094.SetOffset(this, m_SecondTool, m_SecondToolCorrector);
                    InstanceHolder466.Write(this, Y + m_RetractDistanceX, EmbeddedDataReader.ReadDouble(138692), m_EndThreadingZ - Direction * CalculPenetration((LastY - Y) / EmbeddedDataReader.ReadDouble(138700)), null, null, null, null, null, null, null, null, null, null, null);
                    InstanceHolder953.SetSpindleReverse(this, m_SpindleIndex, m_SpindleSpeed);
                    Registry.CompleteStep(this);
                    InstanceHolder103.WriteThreadCut(this, Y, null, m_StartPointZ, null, null, null, m_Pitch);
                    LastY = Y;

                    Step += EmbeddedDataReader.ReadInt32(138708);
                }
            }
            else if (m_PenetrationMode == EmbeddedDataReader.ReadInt32(138716))
            {
                // Alternating branch. PassIndex runs through a cycle of stored values, and Side is
                // one of two stored values chosen from it. Side multiplies Direction, so the shift
                // switches between two factors as PassIndex cycles.
                double LastY = m_NominalDiameter;
                int Direction;
                int PassIndex = EmbeddedDataReader.ReadInt32(138720);
                if (m_StartPointZ > m_EndThreadingZ)
                {
                    Direction = EmbeddedDataReader.ReadInt32(138724);
                }
                else
                {
                    Direction = EmbeddedDataReader.ReadInt32(138728);
                }

                while (Step < m_NumberPass + m_NumberEmptyPass + EmbeddedDataReader.ReadInt32(138864))
                {
                    // PassIndex is wrapped back at the top of each iteration, and again after the
                    // outward pass, to keep it inside the range the Side test checks.
                    if (PassIndex == EmbeddedDataReader.ReadInt32(138732))
                    {
                        PassIndex = EmbeddedDataReader.ReadInt32(138736);
                    }
                    int Side;
                    // Side takes the first stored value when PassIndex equals either of two stored
                    // values, and the second stored value for any other PassIndex.
                    if (PassIndex == EmbeddedDataReader.ReadInt32(138740) || PassIndex == EmbeddedDataReader.ReadInt32(138744))
                    {
                        Side = EmbeddedDataReader.ReadInt32(138748);
                    }
                    else
                    {
                        Side = EmbeddedDataReader.ReadInt32(138752);
                    }

                    Y = m_NominalDiameter - CalculPas(Step);
                    if (Y < m_NominalDiameter - EmbeddedDataReader.ReadDouble(138756) * m_HeightOfPitch)
                    {
                        Y = m_NominalDiameter - EmbeddedDataReader.ReadDouble(138764) * m_HeightOfPitch;
                    }
                    InstanceHolder0502.HandlePreStep(this);
                    StaticHolder094.SetOffset(this, m_FirstTool, m_FirstToolCorrector);
                    InstanceHolder466.Write(this, Y, EmbeddedDataReader.ReadDouble(138772), m_StartPointZ + Side * Direction * CalculPenetration((LastY - Y) / EmbeddedDataReader.ReadDouble(138780)), null, null, null, null, null, null, null, null, null, null, null);
                    StaticHolder056.SetSpindle(this, m_SpindleIndex, m_SpindleSpeed);
                    Registry.CompleteStep(this);
                    InstanceHolder103.WriteThreadCut(this, Y + m_RetractDistanceX, null, m_EndThreadingZ, null, null, null, m_Pitch);

                    // PassIndex advances and Side is recomputed before the return pass, so the two
                    // passes of one iteration can use different Side factors.
                    PassIndex += EmbeddedDataReader.ReadInt32(138788);
                    if (PassIndex == EmbeddedDataReader.ReadInt32(138792))
                    {
                        PassIndex = EmbeddedDataReader.ReadInt32(138796);
                    }
                    if (PassIndex == EmbeddedDataReader.ReadInt32(138800) || PassIndex == EmbeddedDataReader.ReadInt32(138804))
                    {
                        Side = EmbeddedDataReader.ReadInt32(138808);
                    }
                    else
                    {
                        Side = EmbeddedDataReader.ReadInt32(138812);
                    }
                    LastY = Y;

                    Step += EmbeddedDataReader.ReadInt32(138816);
                    if (Step - EmbeddedDataReader.ReadInt32(138820) == m_NumberPass + m_NumberEmptyPass)
                    {
                        return;
                    }

                    Y = m_NominalDiameter - CalculPas(Step);
                    if (Y < m_NominalDiameter - EmbeddedDataReader.ReadDouble(138824) * m_HeightOfPitch)
                    {
                        Y = m_NominalDiameter - EmbeddedDataReader.ReadDouble(138832) * m_HeightOfPitch;
                    }
                    InstanceHolder0502.HandlePreStep(this);
                    StaticHolder094.SetOffset(this, m_SecondTool, m_SecondToolCorrector);
                    // The return pass subtracts Side times Direction times the shift from Z,
                    // mirroring the added shift at A on the outward pass.
                    InstanceHolder466.Write(this, Y + m_RetractDistanceX, EmbeddedDataReader.ReadDouble(138840), m_EndThreadingZ - Side * Direction * CalculPenetration((LastY - Y) / EmbeddedDataReader.ReadDouble(138848)), null, null, null, null, null, null, null, null, null, null, null);
                    InstanceHolder953.SetSpindleReverse(this, m_SpindleIndex, m_SpindleSpeed);
                    Registry.CompleteStep(this);
                    InstanceHolder103.WriteThreadCut(this, Y, null, m_StartPointZ, null, null, null, m_Pitch);

                    // PassIndex advances again after the return pass and is wrapped at the top of
                    // the next iteration, before Side is chosen.
                    PassIndex += EmbeddedDataReader.ReadInt32(138856);
                    LastY = Y;
                    Step += EmbeddedDataReader.ReadInt32(138860);
                }
            }
        }

        // Computes the depth for a pass number; the parameter is the Step passed in, not the field
        // of the same name. The result is H divided by InstanceHolder0083.Calculate of (B minus a
        // stored value), times Calculate of a second term, times m_AdvanceEachStep. If the
        // divisor's Calculate result is zero, the double division gives an infinite or NaN depth
        // rather than an exception.
        private double CalculPas(int AdvanceEachStep)
        {
            double PenetrationByFollowAngleStep;

            // The second term is a stored double for the one pass number equal to a stored value.
            // For every other pass number it is Step minus another stored value.
            if (AdvanceEachStep == EmbeddedDataReader.ReadInt32(138868))
            {
                PenetrationByFollowAngleStep = m_HeightOfPitch / InstanceHolder0083.Calculate(m_NumberPass - EmbeddedDataReader.ReadInt32(138872)) * InstanceHolder0083.Calculate(EmbeddedDataReader.ReadDouble(138876));
            }
            else
            {
                PenetrationByFollowAngleStep = m_HeightOfPitch / InstanceHolder0083.Calculate(m_NumberPass - EmbeddedDataReader.ReadInt32(138884)) * InstanceHolder0083.Calculate(AdvanceEachStep - EmbeddedDataReader.ReadInt32(138888));
            }

            PenetrationByFollowAngleStep = PenetrationByFollowAngleStep * m_AdvanceEachStep;
            return PenetrationByFollowAngleStep;
        }

        // Z shift for the angle branch: InstanceHolder0603.Invert of m_PenetrationAngle after
        // InstanceHolder1213.ConvertToUnit, times the depth span passed in. The span is the change
        // in Y divided by a stored value.
        private double CalculPenetrationAngle(double PenetrationSpace)
        {
            return InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, m_PenetrationAngle)) * PenetrationSpace;
        }

        // Same form as CalculPenetrationAngle, but built from K divided by a stored value, without
        // the L correction. It is used by the two Direction-based branches.
        private double CalculPenetration(double PenetrationSpace)
        {
            return InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, m_ToolAngle / EmbeddedDataReader.ReadDouble(138892))) * PenetrationSpace;
        }

        // Closing step after the last pass. When O equals a stored value, it writes an M code read
        // from embedded data, pairing with the check in InterpretStart. When O does not match,
        // nothing is written here.
        private void InterpretationRetractedPosition()
        {
            if (m_OverrideAxesToSpindle == EmbeddedDataReader.ReadInt32(138900))
            {
                InstanceHolder0792.WriteMCode(this, EmbeddedDataReader.ReadInt32(138904), null);
            }
        }

        #endregion


    }
}
