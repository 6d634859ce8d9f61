/*
 * Turns the G978 multi-pass threading cycle into machine moves. It captures the spindle and X/Z
 * positions, loads the lettered parameters and derives the thread geometry, then writes an
 * approach, a loop of passes and a return to the starting point. InterpreteFunction calls
 * ReadParameters, WriteApproach, WritePasses and WriteReturn in that order, between the runtime
 * starter and finisher. These steps pass state through instance fields, and each later step reads
 * fields set by an earlier one, such as m_ExternalMode, m_ZDirection, m_ApproachX and, for
 * slope-mode passes, m_SlopeOffset from WriteApproach. The penetration mode E decides how each
 * pass enters the thread in Z.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Runtime = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime;
using Constants = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.NumericConstants;
using Texts = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.StringTable;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	/// <summary>
    /// -> A		- Posición Z inicial
    /// -> B		- Número de pasadas
    /// -> D		- Número de pasadas en vacío [fuera de material]
    /// -> E		- Forma de penetración
    ///	-> F		- Paso de la rosca
    ///	-> H		- Altura de la rosca
    ///	-> I		- Ángulo de chaflán de entrada
    ///	-> J		- Ángulo de chaflán de salida
    ///	-> K		- Ángulo de herramienta
    ///	-> L		- Ángulo de corrección para penetración oblicua
    ///	-> M		- Diámetro del roscado
    ///	-> S		- Rpm
    ///	-> X		- Diámetro final
    ///	-> Z		- Posición Z final
    ///	-> Q		- Porcentaje de avance en la vuelta
    ///	-> O		- Definición de ejes
    /// </summary>
    [Function(HelpIdent = "G978",PostProcessor =true, Name = "ISOAnalyzerG978_MultipleThreadingFunctionName")]
    [MacroParameters(KeyName = "A", ParameterName = "StartPointZ", LineOrder = 1, 
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_A_ISO.png", Description = "ISOAnalyzerStartPointZThreadingDescription", UnitType = EnumUnitType.Length, 
                        IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerStartPointZThreadingName")]
    [MacroParameters(KeyName = "B", ParameterName = "NumberPass", LineOrder = 2,
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_B_ISO.png", Description = "ISOAnalyzerNumberPassThreadingName", DefaultText = "0", UnitType = EnumUnitType.None,
                        IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerNumberPassThreadingName")]
    [MacroParameters(KeyName = "D", ParameterName = "NumberEmptyPass", LineOrder = 3,
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_D_ISO.png", Description = "ISOAnalyzerNumberEmptyPassThreadingName", DefaultText = "0", UnitType = EnumUnitType.None,
                        IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerNumberEmptyPassThreadingName")]
    [MacroParameters(KeyName = "E", ParameterName = "PenetrationMode", LineOrder = 4, 
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_E_ISO.png", Description = "ISOAnalyzerPenetrationModeThreadingName", DefaultText = "0", UnitType = EnumUnitType.None,
                        IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerPenetrationModeThreadingName")]
    [MacroParameters(KeyName = "F", ParameterName = "Pitch", LineOrder = 5, 
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_F_ISO.png", Description = "ISOAnalyzerPitchThreadingDescription", UnitType = EnumUnitType.Length,
                        IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerPitchThreadingName")]
    [MacroParameters(KeyName = "H", ParameterName = "HeightOfPitch", LineOrder = 6,
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_H_ISO.png", Description = "ISOAnalyzerHeightOfPitchThreadingDescription", DefaultText="0.6133*F", UnitType = EnumUnitType.Length,
                        IsOptional =  true, ParameterType = typeof(double), Name = "ISOAnalyzerHeightOfPitchThreadingName")]
    [MacroParameters(KeyName = "I", ParameterName = "InputAngle", LineOrder = 7,
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_I_ISO.png", Description = "ISOAnalyzerInputAngleThreadingDescription", DefaultText = "45", UnitType = EnumUnitType.Angle,
                        IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerInputAngleThreadingName")]
    [MacroParameters(KeyName = "J", ParameterName = "OutputAngle", LineOrder = 8,
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_J_ISO.png", Description = "ISOAnalyzerOutputAngleThreadingDescription", DefaultText = "45", UnitType = EnumUnitType.Angle,
                        IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerOutputAngleThreadingName")]
    [MacroParameters(KeyName = "K", ParameterName = "ToolAngle", LineOrder = 9,
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_K_ISO.png", Description = "ISOAnalyzerToolAngleThreadingName", DefaultText="60", UnitType = EnumUnitType.Angle,
                        IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerToolAngleThreadingName")]
    [MacroParameters(KeyName = "L", ParameterName = "CorrectionAngleOfDivingForOblicPenetration", LineOrder = 10,
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_L_ISO.png", Description = "ISOAnalyzerCorrectionAngleOfDivingForPenetrationName", DefaultText = "3", UnitType = EnumUnitType.Angle,
                        IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerCorrectionAngleOfDivingForPenetrationName")]
    [MacroParameters(KeyName = "M", ParameterName = "ThreadingDiameter", LineOrder = 11,
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_M_ISO.png", Description = "ISOAnalyzerThreadingDiameterName", UnitType = EnumUnitType.Length,
                        IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerThreadingDiameterName")]
    [MacroParameters(KeyName = "S", ParameterName = "SpindleSpeed", LineOrder = 14, 
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_S_ISO.png", Description = "ISOAnalyzerSpindleSpeedDescription", UnitType = EnumUnitType.SpindleSpeed, 
                        IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerSpindleSpeedName")]
    [MacroParameters(KeyName = "X", ParameterName = "EndThreadingX", LineOrder = 15, 
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_X_ISO.png", Description = "ISOAnalyzerEndThreadingXDescription", DefaultText = "M", UnitType = EnumUnitType.Length,
                        IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerEndThreadingXName")]
    [MacroParameters(KeyName = "Z", ParameterName = "EndThreadingZ", LineOrder = 16, 
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_Z_ISO.png", Description = "ISOAnalyzerEndThreadingZDescription", UnitType = EnumUnitType.Length,
                        IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerEndThreadingZName")]
    [MacroParameters(KeyName = "Q", ParameterName = "PercentageReturnFeed", LineOrder = 17, 
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_Q_ISO.png", Description = "ISOAnalyzerPercentageReturnFeedName", DefaultText = "100", UnitType = EnumUnitType.Purcent,
                        IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerPercentageReturnFeedName")]
    [MacroParameters(KeyName = "O", ParameterName = "OverrideAxesToSpindle", LineOrder = 18,
                        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G978_O_ISO.png", Description = "ISOAnalyzerOverrideAxesToSpindleName", UnitType = EnumUnitType.None,
                        IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerOverrideAxesToSpindleName")]
	public class G978_MultipleThreading : MacroFunctionBase
	{
        #region NC Variables

        // Index of the spindle that is selected when the cycle starts. ReadParameters reads it,
        // and WriteApproach passes it together with S to SpindleSetter.
        private int     m_SpindleIndex;                 // Selected spindle
        private int     m_SpindleSpeed;                 // S
        private int     m_PenetrationMode;              // E
        private double  m_Pitch;                        // F
        private double  m_StartPointZ;                  // A
        private int     m_NumberPass;                   // B
        private int     m_NumberEmptyPass;              // D
        private double  m_ThreadHeight;                 // H
        private double  m_InputAngle;                   // I
        private double  m_OutputAngle;                  // J
        private double  m_ThreadDiameter;               // M
        private double  m_EndThreadingX;                // X
        private double  m_EndThreadingZ;                // Z
        // ReadParameters reads this from the constant table, and GetPassDepth multiplies every
        // result by it. It therefore sets the sign of each pass depth relative to the thread
        // diameter M.
        private int     m_DepthSign;
        // ReadParameters derives this as K divided by a table constant, minus L. GetSlopeShift and
        // m_SlopeOffset turn it into Z shifts through AngleOps.Invert after unit conversion.
        private double  m_PenetrationAngle;
        private double  m_ToolAngle;                    // K
        // Holds X minus M and is added to the X of every threading and exit move, so a pass can
        // end at a different diameter than it starts. For example, M = 20 and X = 22 give 2.
        // Because the X loader receives M as its default, an omitted X gives 0 and a straight
        // thread.
        private double  m_DiameterOffset;
        private int     m_OverrideAxesToSpindle;        // O
        private double  m_CorrectionAngle;              // L
        private double  m_CoreDiameter;
        // X-axis position read after the tool change in ReadParameters. Each exit move heads to
        // this X plus m_DiameterOffset, each return comes back to it, and the loop's final move
        // goes to it together with m_ApproachZ.
        private double  m_ApproachX;
        // Z shift set only by the third penetration mode in WriteApproach, from the first pass's
        // diameter, and subtracted from that mode's approach Z. The passes of that mode do not
        // read it; they compute a fresh shift per pass with GetHarmonicShift.
        private double  m_HarmonicOffset;
        // Set only by the second penetration mode in WriteApproach, as the inverted penetration
        // angle times H. The second-mode passes in WritePasses read it for entry and return Z, so
        // WriteApproach must run before them.
        private double  m_SlopeOffset;
        // ReadParameters sets this from one of two table values, depending on whether M is at or
        // below the current X. It chooses which pass-diameter formula, clamp, return formula and
        // harmonic-shift formula each mode uses.
        private bool    m_ExternalMode;
        private double  m_ReturnFeedPercentage;         // Q
        private double  m_StartX;
        // Z of the approach point, computed in WriteApproach by the penetration-mode branch. The
        // approach move uses it, and WritePasses ends with a move back to it at the approach X.
        private double  m_ApproachZ;
        // These positions and m_InitialZ below are captured in ReadParameters before the tool
        // change and before any move is written. WriteReturn moves back to both as the last step
        // of the cycle.
        private double  m_InitialX;
        private double  m_InitialZ;
        // Factor applied to every Z offset of the approach, entry, exit and return moves.
        // ReadParameters replaces this initializer on both of its branches, with one of two table
        // values depending on whether A is at or above Z, before any move reads it.
        private double  m_ZDirection                = Constants.ReadDouble(236132);
        // Feed for the return moves. When Q differs from a table value, the return feed becomes
        // this value divided by a table constant and multiplied by Q, so Q = 50 gives half the
        // feed that Q = 100 gives.
        private double  m_ReturnFeed                = Constants.ReadDouble(236140);

        #endregion

        // Parameterless constructor that CreateInstance uses to make a fresh cycle object for each
        // code element.
        public G978_MultipleThreading() : base()
        {
        }

        // Creates a separate instance for each code element and passes it, with the element, to
        // the runtime binder before returning it. Fields such as m_ApproachZ or m_SlopeOffset from
        // one cycle call therefore never leak into another.
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            G978_MultipleThreading _Function = new G978_MultipleThreading();
            Runtime.FunctionBinder.Initialize(_Function, _FunctionCodeElement);
            return _Function;
        }

        // Runs the fixed sequence of starter, parameter read, approach, passes, return and
        // finisher. Each stage reads fields that an earlier stage set, so reordering these calls
        // would make later stages work from field defaults.
        protected override void InterpreteFunction()
		{
            // Runs the runtime's start hook on this instance before any register is read or any
            // move is written.
            Runtime.FunctionStarter.Run(this);

            // Parse parameters
            this.ReadParameters();

            // Approach
            this.WriteApproach();

            // Main body of g978
            this.WritePasses();

            // Return to the start position
            this.WriteReturn();

            // The finisher runs only after WriteReturn has written the move back to the initial X
            // and Z.
            Runtime.FunctionFinisher.Run(this);
        }

        // Reads machine state, loads every lettered parameter into its field and derives the
        // values that the writing stages need. The start positions are captured before the tool
        // change, while the approach X is read after it. Loaders that receive a computed default
        // depend on fields loaded earlier: H gets F times a table factor, X gets M, and S gets the
        // current spindle speed. The order of the loader calls therefore matters.
        private void ReadParameters()
        {
            // Current spindle state
            m_SpindleIndex = Runtime.SelectedSpindleGetter.Get(this);
            // The spindle register name is formatted from a string-table entry and the selected
            // spindle index. ValueBoxer receives the index by reference.
            string r_SpindleName = Runtime.RegisterNameBuilder.Format(Texts.ReadString(9003), Runtime.ValueBoxer.Box(ref m_SpindleIndex));
            Interpreter.Data.SpindleRegister r_SpindleRegister = Runtime.SpindleRegisterLookup.FindSpindleRegister(this, r_SpindleName);
            // Current spindle speed, truncated to int, which is passed further down to the S
            // loader as its default value.
            int r_CurrentSpeed = (int)Runtime.SpindleStateGetter.ReadSpindleValue(this, r_SpindleRegister);

            // Current X position
            string r_XAxisName = Runtime.AxisNameResolver.ResolveAxisName(this, Texts.ReadString(2879), Runtime.AxisIndexGetter.GetAxisIndex(this));
            // When the resolver returns an empty name, the default resolver is asked with the same
            // string key and axis index. The Z lookup below and WritePasses use the same fallback.
            if (Runtime.EmptyStringChecker.IsEmpty(r_XAxisName))
            {
                r_XAxisName = Runtime.DefaultAxisNameResolver.Resolve(this, Texts.ReadString(2879), Runtime.AxisIndexGetter.GetAxisIndex(this));
            }
            Interpreter.Data.AxisRegister r_XAxis = Runtime.AxisRegisterLookup.FindAxisRegister(this, r_XAxisName);
            // Captured before the tool change and the approach, so WriteReturn can send the tool
            // back to where the cycle found it.
            m_InitialX = Runtime.AxisPositionReader.ReadAxisPosition(this, r_XAxis);

            // Current Z position
            string r_ZAxisName = Runtime.AxisNameResolver.ResolveAxisName(this, Texts.ReadString(3165), Runtime.AxisIndexGetter.GetAxisIndex(this));
            if (Runtime.EmptyStringChecker.IsEmpty(r_ZAxisName))
            {
                r_ZAxisName = Runtime.DefaultAxisNameResolver.Resolve(this, Texts.ReadString(3165), Runtime.AxisIndexGetter.GetAxisIndex(this));
            }
            Interpreter.Data.AxisRegister r_ZAxis = Runtime.AxisRegisterLookup.FindAxisRegister(this, r_ZAxisName);
            m_InitialZ = Runtime.AxisPositionReader.ReadAxisPosition(this, r_ZAxis);

            // Runs after both starting positions are captured and before the parameters are
            // loaded. The loader calls that follow each take a string-table key, flags read from
            // the constant table, an optional default and further table values. The loaded values
            // fill the fields that the derivations below rely on.
            Runtime.ToolChangeHandler.HandleToolChange(this);

            // A: start point Z
            Runtime.MacroBlockWriter.Invoke(this, ref m_StartPointZ, Texts.ReadString(4852),
                Constants.ReadInt32(234804) != 0, Constants.ReadInt32(234808) != 0, Constants.ReadInt32(234812) != 0, Constants.ReadInt32(234816) != 0,
                null, Constants.ReadDouble(234820), Constants.ReadDouble(234828));

            // B: number of passes
            Runtime.ParameterLoader.Apply(this, ref m_NumberPass, Texts.ReadString(4855),
                Constants.ReadInt32(234836) != 0, Constants.ReadInt32(234840) != 0,
                null, Constants.ReadInt32(234844), Constants.ReadDouble(234848));

            // D: number of empty passes
            Runtime.ParameterLoader.Apply(this, ref m_NumberEmptyPass, Texts.ReadString(9000),
                Constants.ReadInt32(234856) != 0, Constants.ReadInt32(234860) != 0,
                Constants.ReadDouble(234864), Constants.ReadDouble(234872), Constants.ReadDouble(234880));

            // E: penetration mode
            Runtime.ParameterLoader.Apply(this, ref m_PenetrationMode, Texts.ReadString(9089),
                Constants.ReadInt32(234888) != 0, Constants.ReadInt32(234892) != 0,
                Constants.ReadInt32(234896), Constants.ReadInt32(234900), Constants.ReadInt32(234904));

            // F: pitch
            Runtime.MacroBlockWriter.Invoke(this, ref m_Pitch, Texts.ReadString(8338),
                Constants.ReadInt32(234908) != 0, Constants.ReadInt32(234912) != 0, Constants.ReadInt32(234916) != 0, Constants.ReadInt32(234920) != 0,
                null, Constants.ReadDouble(234924), Constants.ReadDouble(234932));

            // H: height of thread
            Runtime.MacroBlockWriter.Invoke(this, ref m_ThreadHeight, Texts.ReadString(9074),
                Constants.ReadInt32(234940) != 0, Constants.ReadInt32(234944) != 0, Constants.ReadInt32(234956) != 0, Constants.ReadInt32(234960) != 0,
                m_Pitch * Constants.ReadDouble(234948), Constants.ReadDouble(234964), Constants.ReadDouble(234972));

            // I: entry cone angle
            Runtime.MacroBlockWriter.Invoke(this, ref m_InputAngle, Texts.ReadString(9077),
                Constants.ReadInt32(234980) != 0, Constants.ReadInt32(234984) != 0, Constants.ReadInt32(235004) != 0, Constants.ReadInt32(235008) != 0,
                Constants.ReadInt32(234988), Constants.ReadDouble(234992), Constants.ReadInt32(235000));

            // J: exit cone angle
            Runtime.MacroBlockWriter.Invoke(this, ref m_OutputAngle, Texts.ReadString(9080),
                Constants.ReadInt32(235012) != 0, Constants.ReadInt32(235016) != 0, Constants.ReadInt32(235036) != 0, Constants.ReadInt32(235040) != 0,
                Constants.ReadInt32(235020), Constants.ReadDouble(235024), Constants.ReadInt32(235032));

            // K: tool angle
            Runtime.MacroBlockWriter.Invoke(this, ref m_ToolAngle, Texts.ReadString(9083),
                Constants.ReadInt32(235044) != 0, Constants.ReadInt32(235048) != 0, Constants.ReadInt32(235064) != 0, Constants.ReadInt32(235068) != 0,
                Constants.ReadInt32(235052), Constants.ReadInt32(235056), Constants.ReadInt32(235060));

            // L: correction angle
            Runtime.MacroBlockWriter.Invoke(this, ref m_CorrectionAngle, Texts.ReadString(9086),
                Constants.ReadInt32(235072) != 0, Constants.ReadInt32(235092) != 0, Constants.ReadInt32(235096) != 0, Constants.ReadInt32(235100) != 0,
                Constants.ReadInt32(235088), Constants.ReadDouble(235076), Constants.ReadInt32(235084));

            // M: thread diameter
            Runtime.MacroBlockWriter.Invoke(this, ref m_ThreadDiameter, Texts.ReadString(7801),
                Constants.ReadInt32(235104) != 0, Constants.ReadInt32(235108) != 0, Constants.ReadInt32(235112) != 0, Constants.ReadInt32(235116) != 0,
                null, Constants.ReadDouble(235120), Constants.ReadDouble(235128));

            // S: spindle speed
            Runtime.ParameterLoader.Apply(this, ref m_SpindleSpeed, Texts.ReadString(9003),
                Constants.ReadInt32(235136) != 0, Constants.ReadInt32(235140) != 0,
                r_CurrentSpeed, Constants.ReadDouble(235144), Constants.ReadDouble(235152));

            // X: end diameter
            Runtime.MacroBlockWriter.Invoke(this, ref m_EndThreadingX, Texts.ReadString(2879),
                Constants.ReadInt32(235160) != 0, Constants.ReadInt32(235164) != 0, Constants.ReadInt32(235168) != 0, Constants.ReadInt32(235172) != 0,
                m_ThreadDiameter, Constants.ReadDouble(235176), Constants.ReadDouble(235184));

            // Z: end position
            Runtime.MacroBlockWriter.Invoke(this, ref m_EndThreadingZ, Texts.ReadString(3165),
                Constants.ReadInt32(235192) != 0, Constants.ReadInt32(235196) != 0, Constants.ReadInt32(235200) != 0, Constants.ReadInt32(235204) != 0,
                null, Constants.ReadDouble(235208), Constants.ReadDouble(235216));

            // Q: return feed percentage
            Runtime.MacroBlockWriter.Invoke(this, ref m_ReturnFeedPercentage, Texts.ReadString(9098),
                Constants.ReadInt32(235224) != 0, Constants.ReadInt32(235228) != 0, Constants.ReadInt32(235244) != 0, Constants.ReadInt32(235248) != 0,
                Constants.ReadInt32(235240), Constants.ReadInt32(235232), Constants.ReadInt32(235236));

            // O: axes definition
            Runtime.ParameterLoader.Apply(this, ref m_OverrideAxesToSpindle, Texts.ReadString(9095),
                Constants.ReadInt32(235252) != 0, Constants.ReadInt32(235256) != 0,
                Constants.ReadInt32(235272), Constants.ReadDouble(235260), Constants.ReadInt32(235268));

            // A zero S only raises a warning through WarningReporter. The cycle continues, and
            // SpindleSetter in WriteApproach still receives 0.
            if (m_SpindleSpeed == 0)
            {
                Runtime.WarningReporter.Report(this, Texts.ReadString(26904), null);
            }

            if (m_InputAngle == Constants.ReadDouble(235276))
            {
                m_InputAngle = Constants.ReadDouble(235284);
            }

            if (m_OutputAngle == Constants.ReadDouble(235292))
            {
                m_OutputAngle = Constants.ReadDouble(235300);
            }

            // Computed after K and L are loaded. GetHarmonicShift builds a similar expression from
            // K and L with its own table divisor instead of reading this field.
            m_PenetrationAngle = m_ToolAngle / Constants.ReadDouble(235308) - m_CorrectionAngle;
            m_DepthSign = Constants.ReadInt32(235316);
            // Must come after the X load, because that load received M as its default.
            m_DiameterOffset = m_EndThreadingX - m_ThreadDiameter;
            // Read after HandleToolChange, so it may differ from m_InitialX if the tool change
            // moved X. This X becomes the approach and return diameter for every pass.
            m_ApproachX = Runtime.AxisPositionReader.ReadAxisPosition(this, r_XAxis);

            // With the tool at X 30 and M 20 the first branch runs; with the tool at X 10 and M 20
            // the second branch runs. Each branch sets m_ExternalMode and the core diameter from
            // its own table values.
            if (m_ThreadDiameter <= Runtime.AxisPositionReader.ReadAxisPosition(this, r_XAxis))
            {
                m_ExternalMode = Constants.ReadInt32(235320) != 0;
                m_CoreDiameter = m_ThreadDiameter - Constants.ReadDouble(235324) * m_ThreadHeight;
            }
            else
            {
                m_ExternalMode = Constants.ReadInt32(235332) != 0;
                m_CoreDiameter = m_ThreadDiameter;
            }

            // A 0 and Z −40 take the first branch, and A −40 and Z 0 take the second. Equal A and
            // Z also take the first branch.
            if (m_StartPointZ >= m_EndThreadingZ)
            {
                m_ZDirection = Constants.ReadDouble(235336);
            }
            else
            {
                m_ZDirection = Constants.ReadDouble(235344);
            }
        }

        // Writes the moves from the current position to the start of the first pass: spindle
        // setup, an approach point computed by the penetration mode, an optional M code selected
        // by O, and the thread-mode setup moves. It reads the geometry fields from ReadParameters
        // and sets m_ApproachZ and, depending on the mode, m_SlopeOffset or m_HarmonicOffset for
        // WritePasses.
        private void WriteApproach()
        {
            // Pre-step, post-step preparation, motion end and step completion run in this order,
            // so the spindle command that follows comes after a completed step.
            Runtime.PreStepHandler.Begin(this);
            Runtime.PostStepHandler.Prepare(this);
            Runtime.MotionEnder.Run(this);
            Runtime.StepCompleter.Complete(this);
            // Uses the spindle index captured in ReadParameters and the loaded S, which is the
            // running speed whenever the loader kept the default it was given.
            Runtime.SpindleSetter.SetSpindle(this, m_SpindleIndex, m_SpindleSpeed);

            Runtime.MoveCommandWriter.Write(this, null, Constants.ReadDouble(235352), null, null, null, null, null, null, null, null, null, null, null, null);

            // E is compared with three table values in turn. If it matches none of them, no branch
            // sets m_ApproachZ, m_SlopeOffset or m_HarmonicOffset, and the approach move uses
            // their field defaults. WritePasses compares E with its own three table values and
            // writes no pass loop when none of them matches.
            if (m_PenetrationMode == Constants.ReadInt32(235360))
            {
                if (m_ExternalMode)
                {
                    m_StartX = m_ApproachX;
                    // The radial gap between the first pass's diameter and the approach X is
                    // turned into a Z offset. That diameter is M less H times a table factor, plus
                    // the depth of a table-chosen pass. The gap is divided by a table constant and
                    // by AngleOps.Invert of I, which places the approach away from A along the
                    // entry angle. m_ZDirection sets the sign of the offset.
                    m_ApproachZ = m_StartPointZ + (m_ThreadDiameter - m_ThreadHeight * Constants.ReadDouble(235364) - m_ApproachX + GetPassDepth(Constants.ReadInt32(235372))) / Constants.ReadDouble(235376) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) * m_ZDirection;
                }
                else
                {
                    m_StartX = m_ApproachX;
                    // The inner form measures the gap as the approach X minus (M less the first
                    // pass's depth), which matches the inner pass diameter used in WritePasses.
                    m_ApproachZ = m_StartPointZ + (m_ApproachX - (m_ThreadDiameter - GetPassDepth(Constants.ReadInt32(235384)))) / Constants.ReadDouble(235388) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) * m_ZDirection;
                }
            }
            else if (m_PenetrationMode == Constants.ReadInt32(235396))
            {
                // Converts H into a Z offset through the penetration angle. This mode adds the
                // offset to the entry-angle offset, so the approach Z moves further by the flank
                // shift of the full thread height.
                m_SlopeOffset = Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_PenetrationAngle)) * m_ThreadHeight;
                if (m_ExternalMode)
                {
                    m_StartX = m_ApproachX;
                    // Same entry-angle term as the first mode, with m_SlopeOffset added inside the
                    // bracket, so m_ZDirection multiplies both parts together.
                    m_ApproachZ = m_StartPointZ + ((m_ThreadDiameter - m_ThreadHeight * Constants.ReadDouble(235400) - m_ApproachX + GetPassDepth(Constants.ReadInt32(235408))) / Constants.ReadDouble(235412) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) + m_SlopeOffset) * m_ZDirection;
                }
                else
                {
                    m_StartX = m_ApproachX;
                    // Inner form of the same sum: the inner gap over the entry angle, plus
                    // m_SlopeOffset, times m_ZDirection.
                    m_ApproachZ = m_StartPointZ + ((m_ApproachX - (m_ThreadDiameter - GetPassDepth(Constants.ReadInt32(235420)))) / Constants.ReadDouble(235424) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) + m_SlopeOffset) * m_ZDirection;
                }
            }
            else if (m_PenetrationMode == Constants.ReadInt32(235432))
            {
                // The shift is taken at the first pass's inner-style diameter, M less its depth,
                // even when the outer form follows. GetHarmonicShift chooses its own outer or
                // inner formula from m_ExternalMode.
                m_HarmonicOffset = GetHarmonicShift(m_ThreadDiameter - GetPassDepth(Constants.ReadInt32(235436)));
                if (m_ExternalMode)
                {
                    m_StartX = m_ApproachX;
                    // Here the harmonic offset is subtracted inside the bracket, the opposite sign
                    // to the slope mode, where m_SlopeOffset is added.
                    m_ApproachZ = m_StartPointZ + ((m_ThreadDiameter - m_ThreadHeight * Constants.ReadDouble(235440) - m_ApproachX + GetPassDepth(Constants.ReadInt32(235448))) / Constants.ReadDouble(235452) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) - m_HarmonicOffset) * m_ZDirection;
                }
                else
                {
                    m_StartX = m_ApproachX;
                    m_ApproachZ = m_StartPointZ + ((m_ApproachX - (m_ThreadDiameter - GetPassDepth(Constants.ReadInt32(235460)))) / Constants.ReadDouble(235464) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) - m_HarmonicOffset) * m_ZDirection;
                }
            }

            // Only X and Z are filled. X is the approach X read in ReadParameters, so if X has not
            // moved since then, this move changes Z alone.
            Runtime.MoveCommandWriter.Write(this, m_ApproachX, null, m_ApproachZ, null, null, null, null, null, null, null, null, null, null, null);

            // This M code and the one in WriteReturn are each guarded by comparing O with a table
            // value. O therefore decides whether an M code is written before the passes and
            // another after them.
            if (m_OverrideAxesToSpindle == Constants.ReadInt32(235472))
            {
                Runtime.MCodeWriter.Write(this, Constants.ReadInt32(235476), null);
            }

            // Thread mode is started, then a move fills the seventh and ninth slots,
            // FeedLimitApplier runs with a table value, and a second move fills the same slots
            // again. The whole sequence sits after the approach move and before the first pass.
            Runtime.ThreadModeStarter.Run(this);
            Runtime.MoveCommandWriter.Write(this, null, null, null, null, null, null, Constants.ReadDouble(235480), null, Constants.ReadDouble(235488), null, null, null, null, null);
            Runtime.FeedLimitApplier.Apply(this, Constants.ReadDouble(235496));
            Runtime.MoveCommandWriter.Write(this, null, null, null, null, null, null, Constants.ReadDouble(235504), null, Constants.ReadDouble(235512), null, null, null, null, null);
        }

        // Writes every pass for the chosen penetration mode. Each pass computes a target diameter
        // from GetPassDepth and clamps it. It then writes an entry near A, the threading move to
        // Z, an exit along the exit angle J toward the approach X, and a return whose Z uses the
        // depth of a shifted pass index. The modes differ mainly in the Z shifts of entry and
        // return: none, a slope shift, or a harmonic shift whose side can alternate.
        private void WritePasses()
        {
            // The X register is resolved again with the same fallback, because each exit move
            // reads the current X position from it.
            string r_XAxisName = Runtime.AxisNameResolver.ResolveAxisName(this, Texts.ReadString(2879), Runtime.AxisIndexGetter.GetAxisIndex(this));
            if (Runtime.EmptyStringChecker.IsEmpty(r_XAxisName))
            {
                r_XAxisName = Runtime.DefaultAxisNameResolver.Resolve(this, Texts.ReadString(2879), Runtime.AxisIndexGetter.GetAxisIndex(this));
            }
            Interpreter.Data.AxisRegister r_XAxis = Runtime.AxisRegisterLookup.FindAxisRegister(this, r_XAxisName);
            // The starting pass index comes from the table, and each mode's loop counts up from
            // it.
            int r_Pass = Constants.ReadInt32(235520);

            if (m_PenetrationMode == Constants.ReadInt32(235524))
            {
                // Loops while the index stays below B plus D plus a table offset, stepping by a
                // table constant. With B = 5 and D = 2 the bound is 7 plus that offset, so D adds
                // iterations after the cutting passes, and the clamp below limits how far those
                // extra passes go.
                for (; r_Pass < m_NumberPass + m_NumberEmptyPass + Constants.ReadInt32(235660); r_Pass += Constants.ReadInt32(235656))
                {
                    double r_X;
                    if (m_ExternalMode)
                    {
                        // Outer diameter: M less H times a table factor, plus this pass's signed
                        // depth, then capped so no pass's X exceeds M. For example, with M = 20 a
                        // computed 20.4 becomes 20.
                        r_X = m_ThreadDiameter - m_ThreadHeight * Constants.ReadDouble(235528) + GetPassDepth(r_Pass);
                        if (r_X > m_ThreadDiameter)
                        {
                            r_X = m_ThreadDiameter;
                        }
                    }
                    else
                    {
                        // Inner diameter: M less this pass's signed depth, held no lower than M
                        // less a table multiple of H.
                        r_X = m_ThreadDiameter - GetPassDepth(r_Pass);
                        if (r_X < m_ThreadDiameter - Constants.ReadDouble(235536) * m_ThreadHeight)
                        {
                            r_X = m_ThreadDiameter - Constants.ReadDouble(235544) * m_ThreadHeight;
                        }
                    }

                    // Entry
                    Runtime.PreStepHandler.Begin(this);
                    // MoveModeSetter is applied after PreStepHandler before each entry, exit and
                    // return move in this loop.
                    Runtime.MoveModeSetter.Apply(this);
                    // The entry goes to the pass diameter at A, with m_Pitch as the last argument.
                    // The threading move after the completion below has no PreStepHandler or
                    // StepCompleter call of its own.
                    Runtime.LinearMoveWriter.Write(this, r_X, null, m_StartPointZ, null, null, null, m_Pitch);
                    Runtime.StepCompleter.Complete(this);

                    // Threading
                    Runtime.LinearMoveWriter.Write(this, r_X + m_DiameterOffset, null, m_EndThreadingZ, null, null, null, m_Pitch);

                    // Exit
                    Runtime.PreStepHandler.Begin(this);
                    Runtime.MoveModeSetter.Apply(this);
                    // The exit reads the X register after the threading move. It divides the
                    // distance from there to the approach X by a table constant and by
                    // AngleOps.Invert of J, so the Z run-out past the end point grows with that
                    // distance.
                    Runtime.LinearMoveWriter.Write(this, m_ApproachX + m_DiameterOffset, null,
                        m_EndThreadingZ - Runtime.MathOps.Abs(m_ApproachX - Runtime.AxisPositionReader.ReadAxisPosition(this, r_XAxis)) / Constants.ReadDouble(235552) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_OutputAngle)) * m_ZDirection,
                        null, null, null, m_Pitch);
                    Runtime.StepCompleter.Complete(this);

                    // Return
                    if (m_ExternalMode)
                    {
                        // The return feed is scaled by Q only when Q differs from a table value;
                        // otherwise m_ReturnFeed is used unchanged. Every mode repeats this choice
                        // for both the outer and inner returns.
                        if (m_ReturnFeedPercentage != Constants.ReadDouble(235560))
                        {
                            Runtime.PreStepHandler.Begin(this);
                            Runtime.MoveModeSetter.Apply(this);
                            // The return Z uses the depth of r_Pass plus a table offset, not of
                            // r_Pass itself. This gives it the same form as the approach Z, built
                            // from that shifted pass's entry-angle gap.
                            Runtime.LinearMoveWriter.Write(this, m_ApproachX, null,
                                m_StartPointZ + (m_ThreadDiameter - m_ThreadHeight * Constants.ReadDouble(235568) - m_ApproachX + GetPassDepth(r_Pass + Constants.ReadInt32(235576))) / Constants.ReadDouble(235580) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) * m_ZDirection,
                                null, null, null, m_ReturnFeed / Constants.ReadDouble(235588) * m_ReturnFeedPercentage);
                            Runtime.StepCompleter.Complete(this);
                        }
                        else
                        {
                            Runtime.PreStepHandler.Begin(this);
                            Runtime.MoveModeSetter.Apply(this);
                            Runtime.LinearMoveWriter.Write(this, m_ApproachX, null,
                                m_StartPointZ + (m_ThreadDiameter - m_ThreadHeight * Constants.ReadDouble(235596) - m_ApproachX + GetPassDepth(r_Pass + Constants.ReadInt32(235604))) / Constants.ReadDouble(235608) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) * m_ZDirection,
                                null, null, null, m_ReturnFeed);
                            Runtime.StepCompleter.Complete(this);
                        }
                    }
                    else if (m_ReturnFeedPercentage != Constants.ReadDouble(235616))
                    {
                        // The inner return takes the absolute gap between the approach X and M
                        // less the shifted pass's depth. The sign of its Z offset therefore comes
                        // only from the angle term and m_ZDirection.
                        Runtime.PreStepHandler.Begin(this);
                        Runtime.MoveModeSetter.Apply(this);
                        Runtime.LinearMoveWriter.Write(this, m_ApproachX, null,
                            m_StartPointZ + Runtime.MathOps.Abs(m_ApproachX - (m_ThreadDiameter - GetPassDepth(r_Pass + Constants.ReadInt32(235624)))) / Constants.ReadDouble(235628) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) * m_ZDirection,
                            null, null, null, m_ReturnFeed / Constants.ReadDouble(235636) * m_ReturnFeedPercentage);
                        Runtime.StepCompleter.Complete(this);
                    }
                    else
                    {
                        Runtime.PreStepHandler.Begin(this);
                        Runtime.MoveModeSetter.Apply(this);
                        Runtime.LinearMoveWriter.Write(this, m_ApproachX, null,
                            m_StartPointZ + Runtime.MathOps.Abs(m_ApproachX - (m_ThreadDiameter - GetPassDepth(r_Pass + Constants.ReadInt32(235644)))) / Constants.ReadDouble(235648) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) * m_ZDirection,
                            null, null, null, m_ReturnFeed);
                        Runtime.StepCompleter.Complete(this);
                    }
                }
            }
            else if (m_PenetrationMode == Constants.ReadInt32(235664))
            {
                // The slope-mode loop has its own bound and step from the table, with the same
                // structure of B plus D plus an offset.
                for (; r_Pass < m_NumberPass + m_NumberEmptyPass + Constants.ReadInt32(235832); r_Pass += Constants.ReadInt32(235828))
                {
                    double r_X;
                    if (m_ExternalMode)
                    {
                        r_X = m_ThreadDiameter - m_ThreadHeight * Constants.ReadDouble(235668) + GetPassDepth(r_Pass);
                        if (r_X > m_ThreadDiameter)
                        {
                            r_X = m_ThreadDiameter;
                        }

                        // Entry
                        Runtime.PreStepHandler.Begin(this);
                        Runtime.MoveModeSetter.Apply(this);
                        // Entry Z is A minus (GetSlopeShift of the radial gap over a table
                        // constant, less m_SlopeOffset), times m_ZDirection. Both terms use
                        // AngleOps.Invert of the penetration angle, so this equals A minus that
                        // inverted angle times (gap over constant minus H), times m_ZDirection.
                        // The entry Z therefore shifts with each pass's depth.
                        Runtime.LinearMoveWriter.Write(this, r_X, null,
                            m_StartPointZ - (GetSlopeShift(Runtime.MathOps.Abs(m_ThreadDiameter - m_ThreadHeight * Constants.ReadDouble(235676) - r_X) / Constants.ReadDouble(235684)) - m_SlopeOffset) * m_ZDirection,
                            null, null, null, m_Pitch);
                        Runtime.StepCompleter.Complete(this);

                        // Threading
                        Runtime.LinearMoveWriter.Write(this, r_X + m_DiameterOffset, null, m_EndThreadingZ, null, null, null, m_Pitch);

                        // Exit
                        Runtime.PreStepHandler.Begin(this);
                        Runtime.MoveModeSetter.Apply(this);
                        Runtime.LinearMoveWriter.Write(this, m_ApproachX + m_DiameterOffset, null,
                            m_EndThreadingZ - Runtime.MathOps.Abs(m_ApproachX - Runtime.AxisPositionReader.ReadAxisPosition(this, r_XAxis)) / Constants.ReadDouble(235692) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_OutputAngle)) * m_ZDirection,
                            null, null, null, m_Pitch);
                        Runtime.StepCompleter.Complete(this);

                        // Return
                        if (m_ReturnFeedPercentage != Constants.ReadDouble(235700))
                        {
                            Runtime.PreStepHandler.Begin(this);
                            Runtime.MoveModeSetter.Apply(this);
                            // The return adds m_SlopeOffset to the entry-angle offset, in the same
                            // form as this mode's approach Z but with the shifted pass index.
                            Runtime.LinearMoveWriter.Write(this, m_ApproachX, null,
                                m_StartPointZ + ((m_ThreadDiameter - m_ThreadHeight * Constants.ReadDouble(235708) - m_ApproachX + GetPassDepth(r_Pass + Constants.ReadInt32(235716))) / Constants.ReadDouble(235720) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) + m_SlopeOffset) * m_ZDirection,
                                null, null, null, m_ReturnFeed / Constants.ReadDouble(235728) * m_ReturnFeedPercentage);
                            Runtime.StepCompleter.Complete(this);
                        }
                        else
                        {
                            Runtime.PreStepHandler.Begin(this);
                            Runtime.MoveModeSetter.Apply(this);
                            Runtime.LinearMoveWriter.Write(this, m_ApproachX, null,
                                m_StartPointZ + ((m_ThreadDiameter - m_ThreadHeight * Constants.ReadDouble(235736) - m_ApproachX + GetPassDepth(r_Pass + Constants.ReadInt32(235744))) / Constants.ReadDouble(235748) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) + m_SlopeOffset) * m_ZDirection,
                                null, null, null, m_ReturnFeed);
                            Runtime.StepCompleter.Complete(this);
                        }
                    }
                    else
                    {
                        // The inner form uses the same clamp rule as the first mode, with its own
                        // table multiple of H as the floor.
                        r_X = m_ThreadDiameter - GetPassDepth(r_Pass);
                        if (r_X < m_ThreadDiameter - Constants.ReadDouble(235756) * m_ThreadHeight)
                        {
                            r_X = m_ThreadDiameter - Constants.ReadDouble(235764) * m_ThreadHeight;
                        }

                        // Entry
                        Runtime.PreStepHandler.Begin(this);
                        Runtime.MoveModeSetter.Apply(this);
                        // The inner entry passes M − r_X over a table constant straight to
                        // GetSlopeShift, while the outer form takes the absolute value of its gap
                        // first.
                        Runtime.LinearMoveWriter.Write(this, r_X, null,
                            m_StartPointZ - (GetSlopeShift((m_ThreadDiameter - r_X) / Constants.ReadDouble(235772)) - m_SlopeOffset) * m_ZDirection,
                            null, null, null, m_Pitch);
                        Runtime.StepCompleter.Complete(this);

                        // Threading
                        Runtime.LinearMoveWriter.Write(this, r_X + m_DiameterOffset, null, m_EndThreadingZ, null, null, null, m_Pitch);

                        // Exit
                        Runtime.PreStepHandler.Begin(this);
                        Runtime.MoveModeSetter.Apply(this);
                        Runtime.LinearMoveWriter.Write(this, m_ApproachX + m_DiameterOffset, null,
                            m_EndThreadingZ - Runtime.MathOps.Abs(m_ApproachX - Runtime.AxisPositionReader.ReadAxisPosition(this, r_XAxis)) / Constants.ReadDouble(235780) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_OutputAngle)) * m_ZDirection,
                            null, null, null, m_Pitch);
                        Runtime.StepCompleter.Complete(this);

                        // Return
                        if (m_ReturnFeedPercentage != Constants.ReadDouble(235788))
                        {
                            Runtime.PreStepHandler.Begin(this);
                            Runtime.LinearMoveWriter.Write(this, m_ApproachX, null,
                                m_StartPointZ + (Runtime.MathOps.Abs(m_ApproachX - (m_ThreadDiameter - GetPassDepth(r_Pass + Constants.ReadInt32(235796)))) / Constants.ReadDouble(235800) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) + m_SlopeOffset) * m_ZDirection,
                                null, null, null, m_ReturnFeed / Constants.ReadDouble(235808) * m_ReturnFeedPercentage);
                            Runtime.StepCompleter.Complete(this);
                        }
                        else
                        {
                            Runtime.PreStepHandler.Begin(this);
                            Runtime.MoveModeSetter.Apply(this);
                            Runtime.LinearMoveWriter.Write(this, m_ApproachX, null,
                                m_StartPointZ + (Runtime.MathOps.Abs(m_ApproachX - (m_ThreadDiameter - GetPassDepth(r_Pass + Constants.ReadInt32(235816)))) / Constants.ReadDouble(235820) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) + m_SlopeOffset) * m_ZDirection,
                                null, null, null, m_ReturnFeed);
                            Runtime.StepCompleter.Complete(this);
                        }
                    }
                }
            }
            else if (m_PenetrationMode == Constants.ReadInt32(235836))
            {
                // Third mode: its own bound and step from the table, and a harmonic Z shift per
                // pass instead of a fixed offset.
                for (; r_Pass < m_NumberPass + m_NumberEmptyPass + Constants.ReadInt32(236032); r_Pass += Constants.ReadInt32(236028))
                {
                    double r_X;
                    double r_Side;
                    // r_Side takes one of two table values depending on whether r_Pass divides
                    // evenly by a table constant. The Z shift of entry and return can therefore
                    // switch side from pass to pass.
                    if (r_Pass % Constants.ReadInt32(235840) == 0)
                    {
                        r_Side = Constants.ReadDouble(235844);
                    }
                    else
                    {
                        r_Side = Constants.ReadDouble(235852);
                    }

                    if (m_ExternalMode)
                    {
                        r_X = m_ThreadDiameter - m_ThreadHeight * Constants.ReadDouble(235860) + GetPassDepth(r_Pass);
                        if (r_X > m_ThreadDiameter)
                        {
                            r_X = m_ThreadDiameter;
                        }

                        // Entry
                        Runtime.PreStepHandler.Begin(this);
                        Runtime.MoveModeSetter.Apply(this);
                        // Entry Z is A plus GetHarmonicShift of this pass's clamped diameter,
                        // times r_Side and m_ZDirection, so the shift follows the diameter
                        // actually cut.
                        Runtime.LinearMoveWriter.Write(this, r_X, null, m_StartPointZ + GetHarmonicShift(r_X) * r_Side * m_ZDirection, null, null, null, m_Pitch);
                        Runtime.StepCompleter.Complete(this);

                        // Threading
                        Runtime.LinearMoveWriter.Write(this, r_X + m_DiameterOffset, null, m_EndThreadingZ, null, null, null, m_Pitch);

                        // Exit
                        Runtime.PreStepHandler.Begin(this);
                        Runtime.MoveModeSetter.Apply(this);
                        Runtime.LinearMoveWriter.Write(this, m_ApproachX + m_DiameterOffset, null,
                            m_EndThreadingZ - Runtime.MathOps.Abs(m_ApproachX - Runtime.AxisPositionReader.ReadAxisPosition(this, r_XAxis)) / Constants.ReadDouble(235868) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_OutputAngle)) * m_ZDirection,
                            null, null, null, m_Pitch);
                        Runtime.StepCompleter.Complete(this);

                        // Return
                        if (m_ReturnFeedPercentage != Constants.ReadDouble(235876))
                        {
                            Runtime.PreStepHandler.Begin(this);
                            Runtime.MoveModeSetter.Apply(this);
                            // The return repeats the approach-style entry-angle offset for a
                            // shifted pass and adds this pass's harmonic shift times r_Side times
                            // a further table factor.
                            Runtime.LinearMoveWriter.Write(this, m_ApproachX, null,
                                m_StartPointZ + ((m_ThreadDiameter - m_ThreadHeight * Constants.ReadDouble(235884) - m_ApproachX + GetPassDepth(r_Pass + Constants.ReadInt32(235892))) / Constants.ReadDouble(235896) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) + GetHarmonicShift(r_X) * r_Side * Constants.ReadDouble(235904)) * m_ZDirection,
                                null, null, null, m_ReturnFeed / Constants.ReadDouble(235912) * m_ReturnFeedPercentage);
                            Runtime.StepCompleter.Complete(this);
                        }
                        else
                        {
                            Runtime.PreStepHandler.Begin(this);
                            Runtime.MoveModeSetter.Apply(this);
                            Runtime.LinearMoveWriter.Write(this, m_ApproachX, null,
                                m_StartPointZ + ((m_ThreadDiameter - m_ThreadHeight * Constants.ReadDouble(235920) - m_ApproachX + GetPassDepth(r_Pass + Constants.ReadInt32(235928))) / Constants.ReadDouble(235932) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) + GetHarmonicShift(r_X) * r_Side * Constants.ReadDouble(235940)) * m_ZDirection,
                                null, null, null, m_ReturnFeed);
                            Runtime.StepCompleter.Complete(this);
                        }
                    }
                    else
                    {
                        r_X = m_ThreadDiameter - GetPassDepth(r_Pass);
                        if (r_X < m_ThreadDiameter - Constants.ReadDouble(235948) * m_ThreadHeight)
                        {
                            r_X = m_ThreadDiameter - Constants.ReadDouble(235956) * m_ThreadHeight;
                        }

                        // Entry
                        Runtime.PreStepHandler.Begin(this);
                        Runtime.MoveModeSetter.Apply(this);
                        // Same entry rule as the outer form. GetHarmonicShift switches to its
                        // inner formula through m_ExternalMode, so the shift includes its H term
                        // here.
                        Runtime.LinearMoveWriter.Write(this, r_X, null, m_StartPointZ + GetHarmonicShift(r_X) * r_Side * m_ZDirection, null, null, null, m_Pitch);
                        Runtime.StepCompleter.Complete(this);

                        // Threading
                        Runtime.LinearMoveWriter.Write(this, r_X + m_DiameterOffset, null, m_EndThreadingZ, null, null, null, m_Pitch);

                        // Exit
                        Runtime.PreStepHandler.Begin(this);
                        Runtime.MoveModeSetter.Apply(this);
                        Runtime.LinearMoveWriter.Write(this, m_ApproachX + m_DiameterOffset, null,
                            m_EndThreadingZ - Runtime.MathOps.Abs(m_ApproachX - Runtime.AxisPositionReader.ReadAxisPosition(this, r_XAxis)) / Constants.ReadDouble(235964) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_OutputAngle)) * m_ZDirection,
                            null, null, null, m_Pitch);
                        Runtime.StepCompleter.Complete(this);

                        // Return
                        if (m_ReturnFeedPercentage != Constants.ReadDouble(235972))
                        {
                            Runtime.PreStepHandler.Begin(this);
                            Runtime.MoveModeSetter.Apply(this);
                            // Inner return: the absolute gap over the entry angle, plus the
                            // side-signed harmonic shift times a table factor, all times
                            // m_ZDirection.
                            Runtime.LinearMoveWriter.Write(this, m_ApproachX, null,
                                m_StartPointZ + (Runtime.MathOps.Abs(m_ApproachX - (m_ThreadDiameter - GetPassDepth(r_Pass + Constants.ReadInt32(235980)))) / Constants.ReadDouble(235984) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) + GetHarmonicShift(r_X) * r_Side * Constants.ReadDouble(235992)) * m_ZDirection,
                                null, null, null, m_ReturnFeed / Constants.ReadDouble(236000) * m_ReturnFeedPercentage);
                            Runtime.StepCompleter.Complete(this);
                        }
                        else
                        {
                            Runtime.PreStepHandler.Begin(this);
                            Runtime.MoveModeSetter.Apply(this);
                            Runtime.LinearMoveWriter.Write(this, m_ApproachX, null,
                                m_StartPointZ + (Runtime.MathOps.Abs(m_ApproachX - (m_ThreadDiameter - GetPassDepth(r_Pass + Constants.ReadInt32(236008)))) / Constants.ReadDouble(236012) / Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_InputAngle)) + GetHarmonicShift(r_X) * r_Side * Constants.ReadDouble(236020)) * m_ZDirection,
                                null, null, null, m_ReturnFeed);
                            Runtime.StepCompleter.Complete(this);
                        }
                    }
                }
            }

            // Back to the approach point
            Runtime.LinearMoveWriter.Write(this, m_ApproachX, null, m_ApproachZ, null, null, null, m_ReturnFeed / Constants.ReadDouble(236036) * m_ReturnFeedPercentage);
        }

        // Returns the signed radial depth for a pass index. It divides H by PassScaler.Scale of (B
        // minus a table constant) and multiplies by Scale of (pass minus another table constant).
        // One table-chosen pass index uses Scale of a fixed table value instead. The result scales
        // linearly with H: doubling H from 0.6 to 1.2 doubles every depth. It reads
        // m_ThreadHeight, m_NumberPass and m_DepthSign, so it needs ReadParameters to have run
        // first.
        private double GetPassDepth(int _Pass)
        {
            double r_Depth;
            if (_Pass == Constants.ReadInt32(236044))
            {
                // For this single pass index the second factor is a fixed table value, so that
                // pass's depth does not depend on its index.
                r_Depth = m_ThreadHeight / Runtime.PassScaler.Scale(m_NumberPass - Constants.ReadInt32(236048)) * Runtime.PassScaler.Scale(Constants.ReadDouble(236052));
            }
            else
            {
                r_Depth = m_ThreadHeight / Runtime.PassScaler.Scale(m_NumberPass - Constants.ReadInt32(236060)) * Runtime.PassScaler.Scale(_Pass - Constants.ReadInt32(236064));
            }
            // The sign is applied last, so the clamps in WritePasses compare signed depths against
            // M.
            r_Depth *= m_DepthSign;
            return r_Depth;
        }

        // Converts a radial amount into a Z shift by multiplying it by AngleOps.Invert of the
        // penetration angle after unit conversion. m_SlopeOffset is this same product taken for H.
        private double GetSlopeShift(double _Value)
        {
            return Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_PenetrationAngle)) * _Value;
        }

        // Returns the Z shift for a diameter _X along an angle built from K divided by a table
        // constant, minus L. The result is linear in _X, so it changes by a fixed amount per unit
        // of diameter. m_ExternalMode chooses between the outer and inner formulas.
        private double GetHarmonicShift(double _X)
        {
            double r_Shift = Constants.ReadDouble(236068);
            if (m_ExternalMode)
            {
                // Outer form: the inverted angle times (M over a table divisor minus _X over
                // another table divisor).
                r_Shift = Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_ToolAngle / Constants.ReadDouble(236076) - m_CorrectionAngle)) * (m_ThreadDiameter / Constants.ReadDouble(236084) - _X / Constants.ReadDouble(236092));
            }
            else
            {
                // Inner form: the same product, with H also subtracted inside the bracket, which
                // moves the shift by the inverted angle times H.
                r_Shift = Runtime.AngleOps.Invert(Runtime.UnitConverter.ConvertToUnit(this, m_ToolAngle / Constants.ReadDouble(236100) - m_CorrectionAngle)) * (m_ThreadDiameter / Constants.ReadDouble(236108) - m_ThreadHeight - _X / Constants.ReadDouble(236116));
            }
            return r_Shift;
        }

        // After the passes, runs the return preparer, writes the closing M code when O matches a
        // table value, and then moves X and Z back to the positions captured at the start of
        // ReadParameters.
        private void WriteReturn()
        {
            Runtime.ReturnPreparer.Run(this);

            // Pairs with the check in WriteApproach: each compares O with its own table value, and
            // each writes its own M code.
            if (m_OverrideAxesToSpindle == Constants.ReadInt32(236124))
            {
                Runtime.MCodeWriter.Write(this, Constants.ReadInt32(236128), null);
            }

            // Return to the initial position
            Runtime.MoveCommandWriter.Write(this, m_InitialX, null, m_InitialZ, null, null, null, null, null, null, null, null, null, null, null);
        }
	}
}
