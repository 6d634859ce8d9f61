/*
 * Converts a G963 call into the motion blocks of a polygon milling cycle whose Z steps down while
 * the tool goes round the sides. The parameters are loaded and cross-checked, the contour geometry
 * and per-step depths are derived, and then the approach, milling and retract moves are written.
 * InterpreteFunction runs everything in a fixed order. LoadParameters has to come before
 * InitializeContourDiameters and CalcDepthAndPitch, and those before MillPolygon, because each
 * later step reads the fields and properties the earlier ones set. CurrentZ and CurrentAngle are
 * running state that CalcNextZ and CalcNextAngle change on every call, so the number and order of
 * those calls shapes the toolpath. Each CreateInstance call builds a new object, so this state
 * starts from default values.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using System.Windows;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using ExpressionInterpreter;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    #region Function Definition

    // Each MacroParameters attribute ties a key letter to the field named in its ParameterName,
    // and LineOrder runs from 1 (B) to 10 (Z). Depth (Z) is the only entry with IsOptional =
    // false, and MillingFeed (F) sets no IsOptional. H, E, D, C and R carry a DefaultText.
    [MacroParameters(LineOrder = 8, KeyName = "J", ParameterName = "InscribedDiameter", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_J_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionInscribedDiameterDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerHexagonalMillingFunctionInscribedDiameterName")]
    [MacroParameters(LineOrder = 6, KeyName = "H", ParameterName = "SidesNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_H_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionSidesNumberDescription", DefaultText = "6", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionSidesNumberName")]
    [MacroParameters(LineOrder = 9, KeyName = "R", ParameterName = "ExternalRadius", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_R_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionExternalRadiusDescription", DefaultText = "0", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerHexagonalMillingFunctionExternalRadiusName")]
    [MacroParameters(LineOrder = 10, KeyName = "Z", ParameterName = "Depth", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_Z_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionDepthDescription", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerHexagonalMillingFunctionDepthName")]

    [Function(HelpIdent = "G963", PostProcessor = true, Name = "ISOAnalyzerHexagonalMillingCycleFunctionName")]
    [MacroParameters(LineOrder = 2, KeyName = "C", ParameterName = "Orientation", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_C_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionOrientationDescription", DefaultText = "0", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerHexagonalMillingFunctionOrientationName")]
    [MacroParameters(LineOrder = 7, KeyName = "I", ParameterName = "CircumscribedDiameter", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_I_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionCircumscribedDiameterDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerHexagonalMillingFunctionCircumscribedDiameterName")]
    [MacroParameters(LineOrder = 1, KeyName = "B", ParameterName = "MachiningMode", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_B_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionMachiningModeDescription", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionMachiningModeName")]
    [MacroParameters(LineOrder = 5, KeyName = "F", ParameterName = "MillingFeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_F_ALL.png", Description = "ISOAnalyzerMillingFeedDescription", ParameterType = typeof(double), Name = "ISOAnalyzerMillingFeedName")]
    [MacroParameters(LineOrder = 4, KeyName = "E", ParameterName = "IdleCuttingNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_E_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberDescription", DefaultText = "1", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberName")]
    [MacroParameters(LineOrder = 3, KeyName = "D", ParameterName = "SpiralDiveDepth", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_D_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionSpiralDiveDepthDescription", DefaultText = "0.5", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerHexagonalMillingFunctionSpiralDiveDepthName")]

    public class G963_PP_HexagonalMillingCycle : MacroFunctionBase
    {
        #region Macro Signature Parameters
        /// <summary>
        /// Machining mode
        /// </summary>
        private int MachiningMode;

        /// <summary>
        /// Orientation
        /// </summary>
        private double Orientation;

        /// <summary>
        /// Pitch / spiral lining
        /// </summary>
        private double SpiralDiveDepth;

        /// <summary>
        /// Number of idle cutting
        /// </summary>
        private int IdleCuttingNumber;

        /// <summary>
        /// Milling feed
        /// </summary>
        private double MillingFeed;

        /// <summary>
        /// Sides number
        /// </summary>
        private int SidesNumber;

        /// <summary>
        /// Circumscribed diameter
        /// </summary>
        private double CircumscribedDiameter;

        /// <summary>
        /// Inscribed diameter
        /// </summary>
        private double InscribedDiameter;

        /// <summary>
        /// Depth
        /// </summary>
        private double Depth;

        /// <summary>
        /// External radius
        /// </summary>
        private double ExternalRadius;
        #endregion

        /// <summary>
        /// Circumscribed diameter used for the contour
        /// </summary>
        private double ContourCircumscribedDiameter { get; set; }

        /// <summary>
        /// Inscribed diameter used for the contour
        /// </summary>
        private double ContourInscribedDiameter { get; set; }

        /// <summary>
        /// Offset applied to the contour start points
        /// </summary>
        private double ContourOffset { get; set; }

        /// <summary>
        /// Total depth to machine
        /// </summary>
        private double TotalDepth { get; set; }

        /// <summary>
        /// Number of turns needed for the depth
        /// </summary>
        private double TurnsCount { get; set; }

        /// <summary>
        /// Rounded number of turns
        /// </summary>
        private int RoundedTurns { get; set; }

        /// <summary>
        /// Depth step per side
        /// </summary>
        private double StepDepth { get; set; }

        /// <summary>
        /// Total number of steps
        /// </summary>
        private int TotalSteps { get; set; }

        /// <summary>
        /// Depth remaining after all steps
        /// </summary>
        private double DepthRemainder { get; set; }

        /// <summary>
        /// Z position at the start of the spiral
        /// </summary>
        private double StartZ { get; set; }

        /// <summary>
        /// Current Z position
        /// </summary>
        private double CurrentZ { get; set; }

        /// <summary>
        /// Feed mode
        /// </summary>
        private int FeedMode { get; set; }

        /// <summary>
        /// Z position before the cycle
        /// </summary>
        private double InitialZ { get; set; }

        /// <summary>
        /// Current feed
        /// </summary>
        private double CurrentFeed { get; set; }

        /// <summary>
        /// Current angle
        /// </summary>
        private double CurrentAngle { get; set; }

        /// <summary>
        /// Spindle index
        /// </summary>
        private int SpindleIndex { get; set; }

        /// <summary>
        /// Creates the instance.
        /// </summary>
        /// <param name="_FunctionCodeElement">The function code element.</param>
        /// <returns></returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new object is returned rather than this one, so the running state (CurrentZ,
            // CurrentAngle and the rest) never carries over between calls.
            G963_PP_HexagonalMillingCycle k_Result = new G963_PP_HexagonalMillingCycle();
            // Binds the new instance, not this one, to the code element before it is handed back.
            InterpreterRuntime.FunctionBinder.Initialize(k_Result, _FunctionCodeElement);
            return k_Result;
        }

        /// <summary>
        /// Interpretates the function.
        /// </summary>
        protected override void InterpreteFunction()
        {
            // SpindleIndex is read first because both branches of ManageSpindle pass it on.
            this.SpindleIndex = ServiceLocator.StaticHolder026.Get(this);
            InterpreterRuntime.FunctionStarter.Run(this);
            // Fills every signature field and also derives the missing diameter, ExternalRadius,
            // CurrentFeed and FeedMode. All later steps read these values.
            this.LoadParameters();
            // Seeds the running angle from Orientation. The activating branch of ManageSpindle may
            // overwrite it, and CalcNextAngle then counts from that value instead.
            this.CurrentAngle = this.Orientation;

            // Looks up an axis from the context, the spindle that Sentinel5.SelectSpindle picks
            // for that context, and a direction taken from a constant. A null result stops the
            // function after a warning. Nothing is computed, no move is written and
            // FunctionEndHook is not called.
            if (ServiceLocator.SingletonHolder0945.GetAxis(InterpreterRuntime.AxisIndexProvider.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this)), (EnumAxisDirection)InterpreterRuntime.NumericConstants.GetInt(141008)) == null)
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.GetMessage(13324), null);
                return;
            }

            // Must run before the approach and milling, which build every X position from the
            // contour values set here.
            this.InitializeContourDiameters();
            // Sets StepDepth, TotalSteps, DepthRemainder, StartZ and CurrentZ. CalcNextZ depends
            // on all of these, so this call has to come before MillPolygon.
            this.CalcDepthAndPitch();
            // ManageSpindle and ManageApproach serve both sides of MillPolygon. Which branch each
            // call takes comes from a flag read from a constant, not from where the call sits.
            this.ManageSpindle(InterpreterRuntime.NumericConstants.GetInt(141012) != 0);
            this.ManageApproach(InterpreterRuntime.NumericConstants.GetInt(141016) != 0);
            // Writes the cutting moves. It changes CurrentZ and CurrentAngle as it goes.
            this.MillPolygon();
            this.ManageApproach(InterpreterRuntime.NumericConstants.GetInt(141020) != 0);
            this.ManageSpindle(InterpreterRuntime.NumericConstants.GetInt(141024) != 0);

            // InitialZ was captured in CalcDepthAndPitch before the offset move. Writing it in the
            // third slot, the same slot CalcNextZ results use, returns to that value once milling
            // is done.
            double? initialZ = null;
            InterpreterRuntime.NullableAssigner.Assign(ref initialZ, this.InitialZ);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, initialZ, null, null, null, null, null, null, null, null, null, null, null);
            // Runs only on the path that passed the axis check.
            ServiceLocator.FunctionEndHook.Invoke(this);
        }

        /// <summary>
        /// Loads the parameters.
        /// </summary>
        private void LoadParameters()
        {
            // The int parameters (MachiningMode, IdleCuttingNumber, SidesNumber) go through
            // ParameterLoader.Apply, and the double parameters through MacroBlockWriter.Invoke.
            // Each call receives the key text from StringTable together with flags and numeric
            // values taken from constants. SidesNumber must be loaded before the diameter
            // conversions below, which divide by it.
            InterpreterRuntime.ParameterLoader.Apply(this, ref this.MachiningMode, InterpreterRuntime.StringTable.GetMessage(4855),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141028) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141032) != 0),
                new double?(InterpreterRuntime.NumericConstants.GetInt(141036)),
                new double?(InterpreterRuntime.NumericConstants.GetInt(141040)),
                new double?(InterpreterRuntime.NumericConstants.GetInt(141044)));

            // Orientation gets two leading flags plus two more inside the call, and three numeric
            // values built through NullableAssigner.
            bool? orientationFlag1 = new bool?(InterpreterRuntime.NumericConstants.GetInt(141048) != 0);
            bool? orientationFlag2 = new bool?(InterpreterRuntime.NumericConstants.GetInt(141052) != 0);
            double? orientationValue1 = null;
            InterpreterRuntime.NullableAssigner.Assign(ref orientationValue1, InterpreterRuntime.NumericConstants.GetDouble(141056));
            double? orientationValue2 = null;
            InterpreterRuntime.NullableAssigner.Assign(ref orientationValue2, InterpreterRuntime.NumericConstants.GetDouble(141064));
            double? orientationValue3 = null;
            InterpreterRuntime.NullableAssigner.Assign(ref orientationValue3, InterpreterRuntime.NumericConstants.GetInt(141072));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.Orientation, InterpreterRuntime.StringTable.GetMessage(2876), orientationFlag1, orientationFlag2,
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141076) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141080) != 0),
                orientationValue1, orientationValue2, orientationValue3);

            // SpiralDiveDepth is loaded before the depth split. CalcTurnsCount divides TotalDepth
            // by it, and CalcDepthAndPitch divides it by SidesNumber.
            bool? pitchFlag1 = new bool?(InterpreterRuntime.NumericConstants.GetInt(141084) != 0);
            bool? pitchFlag2 = new bool?(InterpreterRuntime.NumericConstants.GetInt(141088) != 0);
            double? pitchValue = null;
            InterpreterRuntime.NullableAssigner.Assign(ref pitchValue, InterpreterRuntime.NumericConstants.GetDouble(141092));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.SpiralDiveDepth, InterpreterRuntime.StringTable.GetMessage(9000), pitchFlag1, pitchFlag2,
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141100) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141104) != 0),
                pitchValue,
                new double?(InterpreterRuntime.NumericConstants.GetDouble(141108)),
                new double?(InterpreterRuntime.NumericConstants.GetDouble(141116)));

            // IdleCuttingNumber only matters in MillPolygon, where it lengthens the loop by whole
            // rounds of sides.
            InterpreterRuntime.ParameterLoader.Apply(this, ref this.IdleCuttingNumber, InterpreterRuntime.StringTable.GetMessage(9089),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141124) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141128) != 0),
                new double?(InterpreterRuntime.NumericConstants.GetInt(141132)),
                new double?(InterpreterRuntime.NumericConstants.GetDouble(141136)),
                new double?(InterpreterRuntime.NumericConstants.GetDouble(141144)));

            InterpreterRuntime.ParameterLoader.Apply(this, ref this.SidesNumber, InterpreterRuntime.StringTable.GetMessage(9074),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141152) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141156) != 0),
                new double?(InterpreterRuntime.NumericConstants.GetInt(141160)),
                new double?(InterpreterRuntime.NumericConstants.GetInt(141164)),
                new double?(InterpreterRuntime.NumericConstants.GetDouble(141168)));

            // Message key 3165 names Depth here. CalcDepthAndPitch and CalcTurnsCount pass the
            // same key to InstanceHolder36.GetValue when they read the current position.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.Depth, InterpreterRuntime.StringTable.GetMessage(3165),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141176) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141180) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141184) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141188) != 0),
                null,
                new double?(InterpreterRuntime.NumericConstants.GetDouble(141192)),
                new double?(InterpreterRuntime.NumericConstants.GetDouble(141200)));

            // MillingFeed feeds every linear move. It also seeds CurrentFeed for the arcs and
            // decides FeedMode just below.
            bool? feedFlag1 = new bool?(InterpreterRuntime.NumericConstants.GetInt(141208) != 0);
            bool? feedFlag2 = new bool?(InterpreterRuntime.NumericConstants.GetInt(141212) != 0);
            double? feedValue = null;
            InterpreterRuntime.NullableAssigner.Assign(ref feedValue, InterpreterRuntime.NumericConstants.GetDouble(141216));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.MillingFeed, InterpreterRuntime.StringTable.GetMessage(8338), feedFlag1, feedFlag2,
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141224) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141228) != 0),
                null,
                feedValue,
                new double?(InterpreterRuntime.NumericConstants.GetDouble(141232)));

            // CurrentFeed is assigned nowhere else in this class, so the arcs and lines in
            // MillPolygon run at the same value.
            this.CurrentFeed = this.MillingFeed;
            // FeedMode takes one of two constants, depending on whether the feed is below a
            // threshold. PromiseHolder.Apply receives it before the feed moves in ManageApproach
            // and MillPolygon.
            if (this.MillingFeed < InterpreterRuntime.NumericConstants.GetDouble(141240))
            {
                this.FeedMode = InterpreterRuntime.NumericConstants.GetInt(141248);
            }
            else
            {
                this.FeedMode = InterpreterRuntime.NumericConstants.GetInt(141252);
            }

            // Key 9077 is CircumscribedDiameter and key 9080 is InscribedDiameter, as the loads
            // below show. If neither was given, a warning with message 36319 is reported, but
            // loading carries on.
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.GetMessage(9077)))
            {
                if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.GetMessage(9080)))
                {
                    List<object> missingParameters = InterpreterRuntime.ObjectListFactory.CreateList();
                    InterpreterRuntime.ListAdder.Add(missingParameters, InterpreterRuntime.StringTable.GetMessage(36319));
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.GetMessage(13587), missingParameters);
                }
            }
            // If both were given, a different warning is reported. Loading still carries on: the
            // circumscribed branch below wins and overwrites the entered inscribed value.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.GetMessage(9077)) && InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.GetMessage(9080)))
            {
                List<object> conflictingParameters = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(conflictingParameters, InterpreterRuntime.StringTable.GetMessage(36319));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.GetMessage(12915), conflictingParameters);
            }

            // Both diameters are loaded before either presence test decides which one to derive.
            // The derived value then overwrites the loaded one.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.CircumscribedDiameter, InterpreterRuntime.StringTable.GetMessage(9077),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141256) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141260) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141264) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141268) != 0),
                null,
                new double?(InterpreterRuntime.NumericConstants.GetDouble(141272)),
                new double?(InterpreterRuntime.NumericConstants.GetDouble(141280)));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.InscribedDiameter, InterpreterRuntime.StringTable.GetMessage(9080),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141288) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141292) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141296) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141300) != 0),
                null,
                new double?(InterpreterRuntime.NumericConstants.GetDouble(141304)),
                new double?(InterpreterRuntime.NumericConstants.GetDouble(141312)));

            // The missing diameter is derived from the given one through
            // SingletonHolder23.Calculate of an angle. That angle is a constant divided by
            // SidesNumber and then by another constant, and InstanceHolder1213.ConvertToUnit
            // converts it. This branch multiplies by the factor and the other divides by it. If
            // neither key is present, both fields keep their loaded values.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.GetMessage(9077)))
            {
                double halfInscribed = ServiceLocator.SingletonHolder23.Calculate(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, (double)InterpreterRuntime.NumericConstants.GetInt(141320) / this.SidesNumber / InterpreterRuntime.NumericConstants.GetInt(141324))) * (this.CircumscribedDiameter / InterpreterRuntime.NumericConstants.GetDouble(141328));
                this.InscribedDiameter = halfInscribed * InterpreterRuntime.NumericConstants.GetDouble(141336);
            }
            else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.GetMessage(9080)))
            {
                // The same angle form as above, built with its own constants.
                double halfSideAngle = ServiceLocator.InstanceHolder1213.ConvertToUnit(this, (double)InterpreterRuntime.NumericConstants.GetInt(141344) / this.SidesNumber / InterpreterRuntime.NumericConstants.GetInt(141348));
                double halfCircumscribed = this.InscribedDiameter / InterpreterRuntime.NumericConstants.GetDouble(141352) / ServiceLocator.SingletonHolder23.Calculate(halfSideAngle);
                this.CircumscribedDiameter = halfCircumscribed * InterpreterRuntime.NumericConstants.GetDouble(141360);
            }

            // Must come after the derivation above because it reads InscribedDiameter, which may
            // just have been computed. sideLength is used only to build the third value for the
            // ExternalRadius load.
            double sideLength = ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, (double)InterpreterRuntime.NumericConstants.GetInt(141368) / this.SidesNumber / InterpreterRuntime.NumericConstants.GetInt(141372))) * this.InscribedDiameter * InterpreterRuntime.NumericConstants.GetDouble(141376);

            bool? radiusFlag1 = new bool?(InterpreterRuntime.NumericConstants.GetInt(141384) != 0);
            bool? radiusFlag2 = new bool?(InterpreterRuntime.NumericConstants.GetInt(141388) != 0);
            double? radiusValue1 = null;
            InterpreterRuntime.NullableAssigner.Assign(ref radiusValue1, InterpreterRuntime.NumericConstants.GetDouble(141392));
            double? radiusValue2 = null;
            InterpreterRuntime.NullableAssigner.Assign(ref radiusValue2, InterpreterRuntime.NumericConstants.GetDouble(141400));
            double? radiusValue3 = null;
            // This third value for ExternalRadius is derived from sideLength divided by one
            // constant plus another.
            InterpreterRuntime.NullableAssigner.Assign(ref radiusValue3, sideLength / InterpreterRuntime.NumericConstants.GetDouble(141408) + InterpreterRuntime.NumericConstants.GetDouble(141416));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.ExternalRadius, InterpreterRuntime.StringTable.GetMessage(9101), radiusFlag1, radiusFlag2,
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141424) != 0),
                new bool?(InterpreterRuntime.NumericConstants.GetInt(141428) != 0),
                radiusValue1, radiusValue2, radiusValue3);

            // Any ExternalRadius below the threshold, including a negative entry, is replaced by a
            // constant. CalcStartPoints later divides by ExternalRadius plus ContourOffset.
            if (this.ExternalRadius < InterpreterRuntime.NumericConstants.GetDouble(141432))
            {
                this.ExternalRadius = InterpreterRuntime.NumericConstants.GetDouble(141440);
            }
        }

        /// <summary>
        /// Initializes the contour diameters.
        /// </summary>
        private void InitializeContourDiameters()
        {
            // The contour values are set only when both diameters pass their thresholds. Otherwise
            // they, and ContourOffset, stay at the default 0 a new instance starts with, and the
            // approach and milling work from those 0 values.
            if (this.CircumscribedDiameter > InterpreterRuntime.NumericConstants.GetDouble(141448))
            {
                if (this.InscribedDiameter > InterpreterRuntime.NumericConstants.GetDouble(141456))
                {
                    this.ContourCircumscribedDiameter = this.CircumscribedDiameter;
                    this.ContourInscribedDiameter = this.InscribedDiameter;
                    this.ContourOffset = InterpreterRuntime.NumericConstants.GetDouble(141464);
                }
            }
        }

        /// <summary>
        /// Calcs the depth and pitch.
        /// </summary>
        private void CalcDepthAndPitch()
        {
            // InitialZ is captured before the offset move below changes the position.
            // InterpreteFunction writes it back after milling.
            this.InitialZ = ServiceLocator.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.GetMessage(3165));
            // Sets TotalDepth, TurnsCount and RoundedTurns, which every line below depends on.
            this.CalcTurnsCount();
            // TurnsCount equals TotalDepth / SpiralDiveDepth, so this reduces to RoundedTurns *
            // SpiralDiveDepth - TotalDepth, the overshoot of whole turns. For example, with
            // TotalDepth 10 and SpiralDiveDepth 3, TurnsCount is 3.333. If RoundedTurns is 4,
            // depthOffset = 4 * 10 / 3.333 - 10 = 2.
            double depthOffset = this.RoundedTurns * this.TotalDepth / this.TurnsCount - this.TotalDepth;
            // StepDepth is the drop per step: the pitch shared over the sides and then divided by
            // a constant.
            this.StepDepth = this.SpiralDiveDepth / this.SidesNumber / InterpreterRuntime.NumericConstants.GetDouble(141472);
            // InstanceHolder82.Calculate adjusts the quotient with an int constant. The adjusted
            // value, not the raw one, is what TotalSteps * StepDepth uses below.
            this.StepDepth = ServiceLocator.InstanceHolder82.Calculate(this.StepDepth, InterpreterRuntime.NumericConstants.GetInt(141480));
            // TotalSteps scales with both turns and sides. It is the count MillPolygon's loop
            // counter runs up to before the idle steps are added.
            this.TotalSteps = this.RoundedTurns * this.SidesNumber * InterpreterRuntime.NumericConstants.GetInt(141484);
            // DepthRemainder absorbs whatever TotalSteps * StepDepth misses of TotalDepth +
            // depthOffset. With 10 + 2 = 12, TotalSteps 48 and StepDepth 0.25, it is 0. If the
            // adjustment made StepDepth 0.24, it is 12 - 11.52 = 0.48. CalcNextZ subtracts it
            // once, on the first step.
            this.DepthRemainder = this.TotalDepth + depthOffset - this.TotalSteps * this.StepDepth;

            double? offsetValue = null;
            InterpreterRuntime.NullableAssigner.Assign(ref offsetValue, depthOffset);
            // Writes depthOffset in the ninth coordinate slot of MoveCommandWriter.Write, before
            // the position is read again below.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, null, null, offsetValue, null, null, null, null, null);

            // CurrentZ is read again after the move, so the descent starts from wherever it left
            // the position. StartZ equal to CurrentZ is the test CalcNextZ uses to add
            // DepthRemainder.
            this.CurrentZ = ServiceLocator.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.GetMessage(3165));
            this.StartZ = this.CurrentZ;
        }

        /// <summary>
        /// Calcs the number of turns.
        /// </summary>
        private void CalcTurnsCount()
        {
            // TotalDepth adds the current value read under key 3165 to Depth. For example, Depth 8
            // and a current value of 2 give 10.
            this.TotalDepth = this.Depth + ServiceLocator.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.GetMessage(3165));
            // Double division, so a SpiralDiveDepth of 0 yields infinity or NaN rather than an
            // exception.
            this.TurnsCount = this.TotalDepth / this.SpiralDiveDepth;
            // Compares the fractional part (TurnsCount minus its floor) against a constant. When
            // they differ, RoundedTurns is the floor plus a constant, so 3.333 gives 3 plus that
            // constant. Otherwise TurnsCount is truncated as it is.
            if (this.TurnsCount - ServiceLocator.FloorCalculator.Calculate(this.TurnsCount) != InterpreterRuntime.NumericConstants.GetDouble(141488))
            {
                this.RoundedTurns = (int)(ServiceLocator.FloorCalculator.Calculate(this.TurnsCount) + InterpreterRuntime.NumericConstants.GetDouble(141496));
            }
            else
            {
                this.RoundedTurns = (int)this.TurnsCount;
            }
            // A single adjustment: when RoundedTurns leaves a given remainder by a constant,
            // another constant is added once. That shifts TotalSteps and depthOffset with it.
            if (this.RoundedTurns % InterpreterRuntime.NumericConstants.GetInt(141504) == InterpreterRuntime.NumericConstants.GetInt(141508))
            {
                this.RoundedTurns += InterpreterRuntime.NumericConstants.GetInt(141512);
            }
        }

        /// <summary>
        /// Manages the spindle before or after the cycle.
        /// </summary>
        /// <param name="activate">True before the cycle.</param>
        private void ManageSpindle(bool activate)
        {
            // The activating branch loads spindle parameters, applies SliderHolder and a feed
            // limit, and writes Orientation as a move. It then calls SingletonHolder007 with two
            // flags and, for one MachiningMode, SelfHolder118. It returns early, so the closing
            // calls below never run in the same call.
            if (activate)
            {
                InterpreterRuntime.ParameterSetter.Apply(this, this.SpindleIndex);
                ServiceLocator.SliderHolder.Apply(this, this.SpindleIndex, null);
                InterpreterRuntime.FeedLimitApplier.Apply(this, new double?(InterpreterRuntime.NumericConstants.GetDouble(141516)));
                double? orientationValue = null;
                InterpreterRuntime.NullableAssigner.Assign(ref orientationValue, this.Orientation);
                // Orientation goes in the sixth slot, the same slot ManageApproach and MillPolygon
                // use for their second value in the mode-specific branch.
                InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, orientationValue, null, null, null, null, null, null, null, null);
                ServiceLocator.SingletonHolder007.Apply(this, InterpreterRuntime.NumericConstants.GetInt(141524) != 0, InterpreterRuntime.NumericConstants.GetInt(141528) != 0);
                // SelfHolder118 applies only for the MachiningMode matching this constant.
                if (this.MachiningMode == InterpreterRuntime.NumericConstants.GetInt(141532))
                {
                    ServiceLocator.SelfHolder118.Apply(this);
                }
                // Overrides the Orientation seeded in InterpreteFunction. CalcNextAngle treats a
                // CurrentAngle equal to its own constant as the starting state.
                this.CurrentAngle = InterpreterRuntime.NumericConstants.GetDouble(141536);
                return;
            }
            // The closing branch calls Sentinel54 only for one MachiningMode. It then calls
            // ParameterSetter.Apply with the same SpindleIndex as the activating branch.
            if (this.MachiningMode == InterpreterRuntime.NumericConstants.GetInt(141544))
            {
                ServiceLocator.Sentinel54.Apply(this);
            }
            InterpreterRuntime.ParameterSetter.Apply(this, this.SpindleIndex);
        }

        /// <summary>
        /// Manages the approach or the retract movements.
        /// </summary>
        /// <param name="approach">True for the approach.</param>
        private void ManageApproach(bool approach)
        {
            // Both nullable values are reused across the moves below and reassigned before each
            // write, so no value leaks from one move into the next.
            double? positionValue = null;
            double? feedValue = null;
            if (approach)
            {
                // The motion is split by MachiningMode. The matching mode puts its second
                // coordinate in the sixth slot, and the other modes use the second slot.
                // MillPolygon keeps the same split, so both must agree on the mode constants.
                if (this.MachiningMode == InterpreterRuntime.NumericConstants.GetInt(141548))
                {
                    // PreStepHandler.Invoke and PostStepHandler.Prepare open a step, and
                    // StepCompleter.Complete closes it after the rapid move.
                    InterpreterRuntime.PreStepHandler.Invoke(this);
                    InterpreterRuntime.PostStepHandler.Prepare(this);
                    double? rapidX = new double?(InterpreterRuntime.NumericConstants.GetDouble(141552));
                    InterpreterRuntime.NullableAssigner.Assign(ref positionValue, InterpreterRuntime.NumericConstants.GetDouble(141560));
                    InterpreterRuntime.MoveCommandWriter.Write(this, rapidX, null, null, null, null, positionValue, null, null, null, null, null, null, null, null);
                    InterpreterRuntime.StepCompleter.Complete(this);
                    // The feed mode chosen in LoadParameters is applied before the first feed
                    // move.
                    ServiceLocator.PromiseHolder.Apply(this, this.FeedMode);

                    // A two-stage entry: first to ContourInscribedDiameter divided by a constant,
                    // then to ContourInscribedDiameter itself, both at MillingFeed.
                    // InstanceHolder1175.WriteMove and InstanceHolder1039.Reset run between the
                    // two moves.
                    double? firstX = new double?(this.ContourInscribedDiameter / InterpreterRuntime.NumericConstants.GetDouble(141568));
                    InterpreterRuntime.NullableAssigner.Assign(ref positionValue, InterpreterRuntime.NumericConstants.GetDouble(141576));
                    InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.MillingFeed);
                    InterpreterRuntime.LinearMoveWriter.Write(this, firstX, null, null, null, null, positionValue, null, null, null, null, null, feedValue, null, null, null);
                    InterpreterRuntime.PreStepHandler.Invoke(this);
                    ServiceLocator.InstanceHolder1175.WriteMove(this);
                    ServiceLocator.InstanceHolder1039.Reset(this);

                    // The second entry move ends on the X where MillPolygon's closing move also
                    // lands.
                    double? secondX = new double?(this.ContourInscribedDiameter);
                    InterpreterRuntime.NullableAssigner.Assign(ref positionValue, InterpreterRuntime.NumericConstants.GetDouble(141584));
                    InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.MillingFeed);
                    InterpreterRuntime.LinearMoveWriter.Write(this, secondX, null, null, null, null, positionValue, null, null, null, null, null, feedValue, null, null, null);
                    InterpreterRuntime.StepCompleter.Complete(this);
                    return;
                }

                // The other modes use a rapid move to two constant coordinates in the first and
                // second slots, then a feed move to ContourInscribedDiameter and a constant Y.
                InterpreterRuntime.PreStepHandler.Invoke(this);
                InterpreterRuntime.PostStepHandler.Prepare(this);
                InterpreterRuntime.MoveCommandWriter.Write(this,
                    new double?(InterpreterRuntime.NumericConstants.GetDouble(141592)),
                    new double?(InterpreterRuntime.NumericConstants.GetDouble(141600)),
                    null, null, null, null, null, null, null, null, null, null, null, null);
                InterpreterRuntime.StepCompleter.Complete(this);
                InterpreterRuntime.PreStepHandler.Invoke(this);
                // The same WriteMove and Reset pair as the mode branch runs here, after
                // PromiseHolder.Apply.
                ServiceLocator.PromiseHolder.Apply(this, this.FeedMode);
                ServiceLocator.InstanceHolder1175.WriteMove(this);
                ServiceLocator.InstanceHolder1039.Reset(this);

                // The entry ends at ContourInscribedDiameter, the X that MillPolygon's closing
                // move returns to.
                double? startX = new double?(this.ContourInscribedDiameter);
                double? startY = new double?(InterpreterRuntime.NumericConstants.GetDouble(141608));
                InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.MillingFeed);
                InterpreterRuntime.LinearMoveWriter.Write(this, startX, startY, null, null, null, null, null, null, null, null, null, feedValue, null, null, null);
                InterpreterRuntime.StepCompleter.Complete(this);
                return;
            }

            // The retract for the matching mode calls InstanceHolder416.Finish and
            // SerializerHolder.Apply, then feeds to ContourInscribedDiameter divided by a
            // constant, and then to a constant X.
            if (this.MachiningMode == InterpreterRuntime.NumericConstants.GetInt(141616))
            {
                InterpreterRuntime.PreStepHandler.Invoke(this);
                ServiceLocator.InstanceHolder416.Finish(this);
                ServiceLocator.SerializerHolder.Apply(this);

                // Mirrors the first stage of the entry, with constants of its own for divisor and
                // position.
                double? retractX = new double?(this.ContourInscribedDiameter / InterpreterRuntime.NumericConstants.GetDouble(141620));
                InterpreterRuntime.NullableAssigner.Assign(ref positionValue, InterpreterRuntime.NumericConstants.GetDouble(141628));
                InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.MillingFeed);
                InterpreterRuntime.LinearMoveWriter.Write(this, retractX, null, null, null, null, positionValue, null, null, null, null, null, feedValue, null, null, null);
                InterpreterRuntime.StepCompleter.Complete(this);

                // The final X and sixth-slot value both come from constants, independent of the
                // contour.
                double? finalX = new double?(InterpreterRuntime.NumericConstants.GetDouble(141636));
                InterpreterRuntime.NullableAssigner.Assign(ref positionValue, InterpreterRuntime.NumericConstants.GetDouble(141644));
                InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.MillingFeed);
                InterpreterRuntime.LinearMoveWriter.Write(this, finalX, null, null, null, null, positionValue, null, null, null, null, null, feedValue, null, null, null);
                return;
            }

            // The other modes finish with a single feed move to two constant coordinates, after
            // the same Finish and Serializer calls.
            InterpreterRuntime.PreStepHandler.Invoke(this);
            ServiceLocator.InstanceHolder416.Finish(this);
            ServiceLocator.SerializerHolder.Apply(this);
            double? endX = new double?(InterpreterRuntime.NumericConstants.GetDouble(141652));
            double? endY = new double?(InterpreterRuntime.NumericConstants.GetDouble(141660));
            InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.MillingFeed);
            InterpreterRuntime.LinearMoveWriter.Write(this, endX, endY, null, null, null, null, null, null, null, null, null, feedValue, null, null, null);
            InterpreterRuntime.StepCompleter.Complete(this);
        }

        /// <summary>
        /// Mills the polygon sides.
        /// </summary>
        private void MillPolygon()
        {
            // Despite its name, angle is a step counter compared with step counts. endAngle is
            // TotalSteps plus IdleCuttingNumber * SidesNumber * a constant. With TotalSteps 48,
            // IdleCuttingNumber 1 and SidesNumber 6, that is 48 plus 6 times the constant.
            double angle = InterpreterRuntime.NumericConstants.GetDouble(141668);
            // IdleCuttingNumber lengthens the loop beyond TotalSteps. With the default text of 1,
            // it adds one round of sides scaled by the constant.
            double endAngle = this.TotalSteps + this.IdleCuttingNumber * this.SidesNumber * InterpreterRuntime.NumericConstants.GetInt(141676);
            double lastAngle = endAngle - InterpreterRuntime.NumericConstants.GetDouble(141680);
            // Two constant factors select the base corner. The tuple holds two coordinate pairs.
            // TupleItemReader1 and InstanceHolder872 read the pair used for the entry and the side
            // lines, and TupleItemReader3 and InstanceHolder1137 read the pair used for the arc
            // ends.
            Tuple<double, double, double, double> startPoints = this.CalcStartPoints(InterpreterRuntime.NumericConstants.GetDouble(141688), InterpreterRuntime.NumericConstants.GetDouble(141696));
            // This first call starts from StartZ, so it subtracts StepDepth and DepthRemainder
            // together.
            double zPosition = this.CalcNextZ();
            // FeedMode is applied again before the cutting moves.
            ServiceLocator.PromiseHolder.Apply(this, this.FeedMode);

            double? zValue = null;
            double? secondValue = null;
            double? feedValue = null;
            double? radiusValue = null;

            // The first feed move to the start point follows the same mode split as
            // ManageApproach.
            if (this.MachiningMode == InterpreterRuntime.NumericConstants.GetInt(141704))
            {
                double? firstValue = new double?(ServiceLocator.TupleItemReader1.Get(startPoints) * InterpreterRuntime.NumericConstants.GetDouble(141708));
                InterpreterRuntime.NullableAssigner.Assign(ref secondValue, ServiceLocator.InstanceHolder872.Get(startPoints));
                InterpreterRuntime.NullableAssigner.Assign(ref zValue, zPosition);
                InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.MillingFeed);
                InterpreterRuntime.LinearMoveWriter.Write(this, firstValue, null, zValue, null, null, secondValue, null, null, null, null, null, feedValue, null, null, null);
            }
            else
            {
                double? firstValue = new double?(ServiceLocator.TupleItemReader1.Get(startPoints) * InterpreterRuntime.NumericConstants.GetDouble(141716));
                double? pointY = new double?(ServiceLocator.InstanceHolder872.Get(startPoints));
                double? pointZ = new double?(zPosition);
                InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.MillingFeed);
                InterpreterRuntime.LinearMoveWriter.Write(this, firstValue, pointY, pointZ, null, null, null, null, null, null, null, null, feedValue, null, null, null);
            }

            // The counter advances once for the entry move before the loop tests it against
            // endAngle.
            angle += InterpreterRuntime.NumericConstants.GetDouble(141724);
            // Each pass writes one arc and then either a side line or the closing move, calling
            // CalcNextZ twice, so Z drops by StepDepth on both.
            while (angle < endAngle)
            {
                // CurrentAngle advances once per pass. The arc end and the line end within one
                // pass are rotated by the same value.
                double rotation = this.CalcNextAngle();
                // The arc end is the arc pair rotated by the accumulated angle.
                Tuple<double, double> point = this.RotatePoint(ServiceLocator.TupleItemReader3.Get(startPoints), ServiceLocator.InstanceHolder1137.Get(startPoints), rotation);
                // The arc descends as it is cut. For example, StartZ 0, StepDepth 0.1 and
                // DepthRemainder 0.05 give -0.15 on the entry and -0.25 here.
                zPosition = this.CalcNextZ();
                if (this.MachiningMode == InterpreterRuntime.NumericConstants.GetInt(141732))
                {
                    double? firstValue = new double?(ServiceLocator.SelfHolder0612.Get(point) * InterpreterRuntime.NumericConstants.GetDouble(141736));
                    InterpreterRuntime.NullableAssigner.Assign(ref zValue, zPosition);
                    InterpreterRuntime.NullableAssigner.Assign(ref secondValue, ServiceLocator.SingletonHolder0013.Get(point));
                    InterpreterRuntime.NullableAssigner.Assign(ref radiusValue, this.ExternalRadius);
                    InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.CurrentFeed);
                    // The arc uses ExternalRadius and CurrentFeed. Its final argument is a flag
                    // taken from a constant.
                    InterpreterRuntime.CircularMoveWriter.Write(this, firstValue, null, zValue, null, null, secondValue, null, null, null, null, null, feedValue, radiusValue, null, null, null, null, null, InterpreterRuntime.NumericConstants.GetInt(141744) != 0);
                }
                else
                {
                    double? firstValue = new double?(ServiceLocator.SelfHolder0612.Get(point) * InterpreterRuntime.NumericConstants.GetDouble(141748));
                    InterpreterRuntime.NullableAssigner.Assign(ref zValue, zPosition);
                    double? pointY = new double?(ServiceLocator.SingletonHolder0013.Get(point));
                    InterpreterRuntime.NullableAssigner.Assign(ref radiusValue, this.ExternalRadius);
                    InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.CurrentFeed);
                    InterpreterRuntime.CircularMoveWriter.Write(this, firstValue, pointY, zValue, null, null, null, null, null, null, null, null, feedValue, radiusValue, null, null, null, null, null, InterpreterRuntime.NumericConstants.GetInt(141756) != 0);
                }

                // The counter moves by a constant after each arc.
                angle += InterpreterRuntime.NumericConstants.GetDouble(141760);
                // Exact double equality. The closing move is written only when the counter lands
                // exactly on lastAngle; otherwise every pass takes the side-line branch.
                if (angle == lastAngle)
                {
                    // The closing move returns to ContourInscribedDiameter and a constant second
                    // coordinate, still descending by one step.
                    zPosition = this.CalcNextZ();
                    if (this.MachiningMode == InterpreterRuntime.NumericConstants.GetInt(141768))
                    {
                        double? firstValue = new double?(this.ContourInscribedDiameter);
                        InterpreterRuntime.NullableAssigner.Assign(ref zValue, zPosition);
                        InterpreterRuntime.NullableAssigner.Assign(ref secondValue, InterpreterRuntime.NumericConstants.GetDouble(141772));
                        InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.MillingFeed);
                        InterpreterRuntime.LinearMoveWriter.Write(this, firstValue, null, zValue, null, null, secondValue, null, null, null, null, null, feedValue, null, null, null);
                    }
                    else
                    {
                        double? firstValue = new double?(this.ContourInscribedDiameter);
                        InterpreterRuntime.NullableAssigner.Assign(ref zValue, zPosition);
                        double? pointY = new double?(InterpreterRuntime.NumericConstants.GetDouble(141780));
                        InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.MillingFeed);
                        InterpreterRuntime.LinearMoveWriter.Write(this, firstValue, pointY, zValue, null, null, null, null, null, null, null, null, feedValue, null, null, null);
                    }
                    // After the closing move the counter is bumped by another constant, which can
                    // carry it to or past endAngle and end the loop.
                    angle += InterpreterRuntime.NumericConstants.GetDouble(141788);
                }
                else
                {
                    // The side line ends at the first pair rotated by the same angle as the arc,
                    // at MillingFeed rather than CurrentFeed.
                    point = this.RotatePoint(ServiceLocator.TupleItemReader1.Get(startPoints), ServiceLocator.InstanceHolder872.Get(startPoints), rotation);
                    zPosition = this.CalcNextZ();
                    if (this.MachiningMode == InterpreterRuntime.NumericConstants.GetInt(141796))
                    {
                        double? firstValue = new double?(ServiceLocator.SelfHolder0612.Get(point) * InterpreterRuntime.NumericConstants.GetDouble(141800));
                        InterpreterRuntime.NullableAssigner.Assign(ref zValue, zPosition);
                        InterpreterRuntime.NullableAssigner.Assign(ref secondValue, ServiceLocator.SingletonHolder0013.Get(point));
                        InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.MillingFeed);
                        InterpreterRuntime.LinearMoveWriter.Write(this, firstValue, null, zValue, null, null, secondValue, null, null, null, null, null, feedValue, null, null, null);
                    }
                    else
                    {
                        double? firstValue = new double?(ServiceLocator.SelfHolder0612.Get(point) * InterpreterRuntime.NumericConstants.GetDouble(141808));
                        InterpreterRuntime.NullableAssigner.Assign(ref zValue, zPosition);
                        double? pointY = new double?(ServiceLocator.SingletonHolder0013.Get(point));
                        InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.MillingFeed);
                        InterpreterRuntime.LinearMoveWriter.Write(this, firstValue, pointY, zValue, null, null, null, null, null, null, null, null, feedValue, null, null, null);
                    }
                    // Each side line advances the counter by a constant, so every pass adds two
                    // increments in total.
                    angle += InterpreterRuntime.NumericConstants.GetDouble(141816);
                }
            }
        }

        /// <summary>
        /// Calcs the start points of the contour.
        /// </summary>
        /// <param name="x">The x factor.</param>
        /// <param name="y">The y factor.</param>
        /// <returns></returns>
        private Tuple<double, double, double, double> CalcStartPoints(double x, double y)
        {
            // Rotates the factor pair by a constant divided by SidesNumber and another constant.
            // Only the SingletonHolder0013 component of the result is used, for cornerY.
            Tuple<double, double> rotated = this.RotatePoint(x, y, InterpreterRuntime.NumericConstants.GetDouble(141824) / this.SidesNumber / InterpreterRuntime.NumericConstants.GetDouble(141832));
            // Both start coordinates scale the reduced ContourInscribedDiameter plus ContourOffset
            // by the caller's factors, so those factors set the sign and size of the base point.
            double startX = (this.ContourInscribedDiameter / InterpreterRuntime.NumericConstants.GetDouble(141840) + this.ContourOffset) * x;
            double startY = (this.ContourInscribedDiameter / InterpreterRuntime.NumericConstants.GetDouble(141848) + this.ContourOffset) * y;
            // cornerY uses the circumscribed size minus the corner radius, so a larger
            // ExternalRadius pulls this value inward.
            double cornerY = (this.ContourCircumscribedDiameter / InterpreterRuntime.NumericConstants.GetDouble(141864) - this.ExternalRadius) * ServiceLocator.SingletonHolder0013.Get(rotated);
            double deltaY = startY - cornerY;
            // The divisor is ExternalRadius + ContourOffset. It therefore depends on the floor
            // that LoadParameters puts on ExternalRadius.
            double factor = InterpreterRuntime.NumericConstants.GetDouble(141880) / (this.ExternalRadius + this.ContourOffset) * deltaY;
            // Both offsets scale with ContourOffset.
            double offsetX = InterpreterRuntime.NumericConstants.GetDouble(141888) * this.ContourOffset;
            double offsetY = factor * this.ContourOffset;
            // The second pair repeats startX - offsetX and negates the Y sum. With ContourOffset 0
            // and a finite factor, both offsets vanish and the result is (startX, startY, startX,
            // -startY).
            return ServiceLocator.StaticHolder006.Create(startX - offsetX, startY + offsetY, startX - offsetX, -startY - offsetY);
        }

        /// <summary>
        /// Rotates a point by an angle.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="angle">The angle.</param>
        /// <returns></returns>
        private Tuple<double, double> RotatePoint(double x, double y, double angle)
        {
            // The angle is converted by two constant multipliers and one divisor before use.
            double radians = angle * InterpreterRuntime.NumericConstants.GetDouble(141896) * InterpreterRuntime.NumericConstants.GetDouble(141904) / InterpreterRuntime.NumericConstants.GetDouble(141912);
            // Both outputs mix x and y through SingletonHolder23.Calculate and
            // InstanceHolder102.Cosine of the same converted angle, with the Cosine term entering
            // rotatedY negated on x.
            double rotatedX = x * ServiceLocator.SingletonHolder23.Calculate(radians) + y * ServiceLocator.InstanceHolder102.Cosine(radians);
            double rotatedY = -x * ServiceLocator.InstanceHolder102.Cosine(radians) + y * ServiceLocator.SingletonHolder23.Calculate(radians);
            return ServiceLocator.StaticHolder0062.Create(rotatedX, rotatedY);
        }

        /// <summary>
        /// Calcs the next Z position.
        /// </summary>
        /// <returns></returns>
        private double CalcNextZ()
        {
            double z;
            // Once CurrentZ equals Depth times a constant, z stays where it is, so the remaining
            // passes, including idle ones, repeat that level.
            if (this.Depth * InterpreterRuntime.NumericConstants.GetDouble(141928) == this.CurrentZ)
            {
                z = this.CurrentZ;
            }
            else
            {
                // The first step from StartZ also takes DepthRemainder, and every later one only
                // StepDepth. With StartZ 0, StepDepth 0.1 and DepthRemainder 0.05, the calls give
                // -0.15, -0.25, -0.35.
                z = this.CurrentZ != this.StartZ ? this.CurrentZ - this.StepDepth : this.CurrentZ - this.StepDepth - this.DepthRemainder;
            }
            // A z below the threshold whose magnitude exceeds |Depth| is reset to Depth times a
            // constant. For example, Depth 5 and z -5.3 qualify, since 5.3 > 5.
            if (z < InterpreterRuntime.NumericConstants.GetDouble(141936))
            {
                if (InterpreterRuntime.MathOps.Abs(z) > InterpreterRuntime.MathOps.Abs(this.Depth))
                {
                    z = this.Depth * InterpreterRuntime.NumericConstants.GetDouble(141944);
                }
            }
            // Storing z back is what makes the next call continue from here. This is why the
            // number of CalcNextZ calls fixes the descent.
            this.CurrentZ = z;
            return z;
        }

        /// <summary>
        /// Calcs the next angle.
        /// </summary>
        /// <returns></returns>
        private double CalcNextAngle()
        {
            // A single step is a constant divided by SidesNumber, so six sides give that constant
            // over 6.
            double step = InterpreterRuntime.NumericConstants.GetDouble(141952) / this.SidesNumber;
            // A CurrentAngle equal to this constant counts as the starting state and jumps
            // straight to one step. Any other value accumulates, giving step, 2 * step and so on.
            if (this.CurrentAngle == InterpreterRuntime.NumericConstants.GetDouble(141960))
            {
                this.CurrentAngle = step;
            }
            else
            {
                this.CurrentAngle = this.CurrentAngle + step;
            }
            return this.CurrentAngle;
        }
    }

    #endregion
}
