/*
 * Generates the moves of a pecking drilling cycle along one axis, with an optional centering move
 * and optional repeated drillings at angular steps. InterpreteFunction runs the steps in a fixed
 * order. ValidaParametrosCiclos loads every parameter into fields and reads the start position
 * from an axis register. ComprobacionHusillo checks the spindle state. CalculaProgresion moves
 * start and end into an internal frame and fits the peck-depth curve. CicloCentrado,
 * CicloTaladrado and RetornoPosicionInicial then write the moves, and each later step relies on
 * the instance fields set by the earlier ones.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // Each MacroParameters attribute declares one cycle parameter: its key letter, display order,
    // image, unit, value type and whether it may be left out. DrillingFeed is the only one marked
    // as not optional.
    [MacroParameters(LineOrder = 7,
         KeyName = "J",
         ParameterName = "NDiameterFirstDrilling",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_J_PTO.png",
         Description = "ISOAnalyzerPeckingNDiameterFirstDrillingDescription",
         DefaultText = "5",
         UnitType = EnumUnitType.None,
         IsOptional = true,
         ParameterType = typeof(double),
         Name = "ISOAnalyzerPeckingNDiameterFirstDrillingName"
      )]
    [MacroParameters(LineOrder = 8,
         KeyName = "K",
         ParameterName = "NDiameterSecondDrilling",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_K_PTO.png",
         Description = "ISOAnalyzerPeckingNDiameterSecondDrillingDescription",
         DefaultText = "3",
         UnitType = EnumUnitType.None,
         IsOptional = true,
         ParameterType = typeof(double),
         Name = "ISOAnalyzerPeckingNDiameterSecondDrillingName"
      )]
    [MacroParameters(KeyName = "A",
         LineOrder = 1,
         ParameterName = "DeburringType",
         Description = "ISOAnalyzerPeckingDeburringTypeDescription",
         IsOptional = true,
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_A_PTO.png",
         ParameterType = typeof(int),
         UnitType = EnumUnitType.None,
         Name = "ISOAnalyzerPeckingDeburringTypeName"
      )]
    [MacroParameters(LineOrder = 9,
         KeyName = "M",
         ParameterName = "ProgressivePasses",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_M_PTO.png",
         Description = "ISOAnalyzerPeckingProgressivePassesDescription",
         DefaultText = "3",
         UnitType = EnumUnitType.None,
         IsOptional = true,
         ParameterType = typeof(int),
         Name = "ISOAnalyzerPeckingProgressivePassesName"
      )]
    [MacroParameters(LineOrder = 6,
         KeyName = "I",
         ParameterName = "RapidApproachLength",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_I_PTO.png",
         Description = "ISOAnalyzerPeckingRapidApproachLengthDescription",
         DefaultText = "0.2",
         UnitType = EnumUnitType.Length,
         IsOptional = true,
         ParameterType = typeof(double),
         Name = "ISOAnalyzerPeckingRapidApproachLengthName"
      )]
    [MacroParameters(LineOrder = 3,
         KeyName = "Z",
         ParameterName = "DrillingEndZ",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_Z_PTO.png",
         Description = "ISOAnalyzerPeckingDrillingEndZDescription",
         UnitType = EnumUnitType.Length,
         IsOptional = true,
         ParameterType = typeof(double),
         Name = "ISOAnalyzerPeckingDrillingEndZName"
      )]
    [MacroParameters(LineOrder = 4,
         KeyName = "F",
         ParameterName = "DrillingFeed",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_F_PTO.png",
         Description = "ISOAnalyzerPeckingDrillingFeedDescription",
         UnitType = EnumUnitType.Feed,
         IsOptional = false,
         ParameterType = typeof(double),
         Name = "ISOAnalyzerPeckingDrillingFeedName"
      )]
    [MacroParameters(LineOrder = 5,
         KeyName = "H",
         ParameterName = "DeburringLength",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_H_PTO.png",
         Description = "ISOAnalyzerPeckingDeburringLengthDescription",
         DefaultText = "1",
         UnitType = EnumUnitType.Length,
         IsOptional = true,
         ParameterType = typeof(double),
         Name = "ISOAnalyzerPeckingDeburringLengthName"
      )]
    [MacroParameters(LineOrder = 2,
         KeyName = "X",
         ParameterName = "DrillingEndX",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_X_PTO.png",
         Description = "ISOAnalyzerPeckingDrillingEndXDescription",
         UnitType = EnumUnitType.Length,
         IsOptional = true,
         ParameterType = typeof(double),
         Name = "ISOAnalyzerPeckingDrillingEndXName"
      )]
    [MacroParameters(LineOrder = 11,
         KeyName = "R",
         ParameterName = "CenteringFeed",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_R_PTO.png",
         Description = "ISOAnalyzerPeckingCenteringFeedDescription",
         UnitType = EnumUnitType.Feed,
         IsOptional = true,
         ParameterType = typeof(double),
         Name = "ISOAnalyzerPeckingCenteringFeedName"
      )]
    [MacroParameters(LineOrder = 16,
         KeyName = "O",
         ParameterName = "AngleBetweenRepetition",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_O_PTO.png",
         Description = "ISOAnalyzerAngleBetweenRepetitionDescription",
         UnitType = EnumUnitType.Angle,
         IsOptional = true,
         ParameterType = typeof(double),
         Name = "ISOAnalyzerAngleBetweenRepetitionName"
      )]
    [Function(HelpIdent = "G977", Name = "ISOAnalyzerG977_Pecking")]
    [MacroParameters(LineOrder = 10,
         KeyName = "Q",
         ParameterName = "PosEndOfCentering",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_Q_PTO.png",
         Description = "ISOAnalyzerPeckingPosEndOfCenteringDescription",
         UnitType = EnumUnitType.Length,
         IsOptional = true,
         ParameterType = typeof(double),
         Name = "ISOAnalyzerPeckingPosEndOfCenteringName"
      )]
    [MacroParameters(LineOrder = 15,
         KeyName = "N",
         ParameterName = "NumberOfTimes",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_N_PTO.png",
         Description = "ISOAnalyzerNumberOfTimesDescription",
         DefaultText = "1",
         UnitType = EnumUnitType.None,
         IsOptional = true,
         ParameterType = typeof(int),
         Name = "ISOAnalyzerNumberOfTimesName"
      )]
    [MacroParameters(LineOrder = 12,
         KeyName = "S",
         ParameterName = "RetractingFeed",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_S_PTO.png",
         Description = "ISOAnalyzerPeckingRetractingFeedDescription",
         DefaultText = "G0",
         UnitType = EnumUnitType.Feed,
         IsOptional = true,
         ParameterType = typeof(double),
         Name = "ISOAnalyzerPeckingRetractingFeedName"
      )]
    [MacroParameters(LineOrder = 13,
         KeyName = "T",
         ParameterName = "DrillingEndDwell",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_T_PTO.png",
         Description = "ISOAnalyzerPeckingDrillingEndDwellDescription",
         DefaultText = "0",
         UnitType = EnumUnitType.Time,
         IsOptional = true,
         ParameterType = typeof(double),
         Name = "ISOAnalyzerPeckingDrillingEndDwellName"
      )]
    [MacroParameters(LineOrder = 14,
         KeyName = "U",
         ParameterName = "ReturningFeed",
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_U_PTO.png",
         Description = "ISOAnalyzerPeckingReturningFeedDescription",
         DefaultText = "G0",
         UnitType = EnumUnitType.Feed,
         IsOptional = true,
         ParameterType = typeof(double),
         Name = "ISOAnalyzerPeckingReturningFeedName"
      )]
public class G977_Pecking : MacroFunctionBase
{
    // Compared with two constants after each peck. One value selects a short back-off to
    // deburringPosition, and another selects a full return through RetornoPosicionInicial. Any
    // nonzero value also enables the approach move before a peck.
    private int deburringType;

    // endX and endZ hold the target positions read from their parameters. Whichever key is present
    // is copied into endPosition, and Z wins when both are present.
    private double endX;

    private double endZ;

    // Set in ValidaParametrosCiclos as an absolute value, so it is never negative. Both peck sizes
    // are multiples of it, and it is also the smallest peck CicloTaladrado allows.
    private double diameter;

    // Axis position read from the register of the chosen axis. CalculaProgresion later negates it
    // together with endPosition when it lies below the end, and may divide both by constants.
    private double startPosition;

    private double endPosition;

    // Added to the current depth to give deburringPosition.
    private double deburringLength;

    // Distance beyond the previous depth at which the approach move before a peck stops.
    private double approachLength;

    // Multiplied by diameter to give firstPeck. It also sets the limit in the centering distance
    // check.
    private double firstPeckFactor;

    private double secondPeckFactor;

    // Loaded as a parameter and used by CalculaProgresion as the pass at which the curve reaches
    // diameter. CicloTaladrado then overwrites it and uses the same field as its running pass
    // counter.
    private int progressivePasses;

    private double drillingFeed;

    private double centeringEnd;

    private double centeringFeed;

    // retractingFeed and returningFeed hold either a feed or a fixed constant. The constant
    // switches their move to MoveCommandWriter, which writes no feed.
    private double retractingFeed;

    // Stays zero unless the key loaded into endX or endZ is present. Zero routes every coordinate
    // into the third position argument of the move writers, and any other value routes it into the
    // first.
    private int axisSelector;

    // Passed to FeedLimitApplier once a pass reaches the end.
    private double endDwell;

    private double returningFeed;

    // Set from one of two constants, depending on whether the start lay below the end. Every depth
    // coordinate CicloTaladrado writes is multiplied by it and by diameterFactor.
    private int direction;

    // firstPeck and secondPeck are the two peck factors multiplied by diameter. firstPeck is the
    // curve's value at pass zero and the starting value of lastPeck.
    private double firstPeck;

    private double secondPeck;

    // Rounded estimate of how many passes the curve may span; it is computed only when firstPeck
    // exceeds secondPeck.
    private int maxPasses;

    // Coefficients of peck(n) = A·n² + B·n + firstPeck. They are fitted only when firstPeck
    // exceeds secondPeck; otherwise they keep their earlier values, which are zero on a new
    // instance, so every computed peck equals firstPeck.
    private double peckCoefficientA;

    private double peckCoefficientB;

    // Depth in the internal frame. Each peck reduces it, and it is clamped to endPosition on the
    // pass that would go past it.
    private double currentPosition;

    // Smallest peck used so far in the current drilling. Later pecks are capped to it, so peck
    // depths never grow from one pass to the next.
    private double lastPeck;

    private double peck;

    // Output-frame coordinate deburringLength above the current depth. It is updated only on
    // passes that stop short of the end.
    private double deburringPosition;

    private double returnPosition;

    // Number of drillings and the angle passed to AxisMoveInvoker between them.
    private int repetitions;

    private double repetitionAngle;

    // Starts from a constant and grows by a constant after each extra drilling. It is not reset
    // anywhere in this class.
    private int repetitionCounter = InterpreterRuntime.NumericConstants.ReadInt32(264488);
    // Scale applied to every depth coordinate CicloTaladrado writes. CalculaProgresion replaces it
    // for one axisSelector value, the same case in which it divides start and end.
    private int diameterFactor = InterpreterRuntime.NumericConstants.ReadInt32(264492);

    // Creates a fresh instance for each code element and lets FunctionBinder initialize it from
    // that element, so each element works on its own field state.
    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
    {
        G977_Pecking tmp = new G977_Pecking();
        InterpreterRuntime.FunctionBinder.Initialize(tmp, _FunctionCodeElement);
        return tmp;
    }

    // The order is required. CalculaProgresion needs the fields loaded by ValidaParametrosCiclos,
    // and the drilling methods need the frame and coefficients from CalculaProgresion. The first
    // drilling always runs.
    protected override void InterpreteFunction()
    {
        InterpreterRuntime.FunctionStarter.Run(this);
        ValidaParametrosCiclos();
        ComprobacionHusillo();
        CalculaProgresion();
        InterpreterRuntime.FunctionPreparer.Run(this);

        // Centering runs only when the parameter whose key fills centeringEnd is present.
        if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9098)))
        {
            CicloCentrado();
        }

        CicloTaladrado();
        RetornoPosicionInicial();
        // Further drillings run only when repetitions exceeds a constant. Each one first rotates
        // by repetitionAngle, then repeats centering, drilling and return from the same
        // startPosition. The do-while stops once repetitionCounter reaches repetitions.
        if (repetitions > InterpreterRuntime.NumericConstants.ReadInt32(263620))
        {
            do
            {
                InterpreterRuntime.AxisMoveInvoker.Invoke(this, repetitionAngle);
                if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9098)))
                {
                    CicloCentrado();
                }
                CicloTaladrado();
                RetornoPosicionInicial();
                repetitionCounter += InterpreterRuntime.NumericConstants.ReadInt32(263624);
            } while (repetitionCounter < repetitions);
        }

        InterpreterRuntime.FunctionFinisher.Run(this);
    }

    // Loads every parameter into its field, reports warnings for missing or conflicting inputs,
    // and picks the drilling axis and its start position. Warnings do not stop the method, so
    // later checks still run with whatever values were loaded.
    private void ValidaParametrosCiclos()
    {
        // When FeedModeReader returns a specific constant, a warning is reported and diameter
        // keeps its value, which is zero on a new instance. CicloTaladrado then writes no pecks.
        if (InterpreterRuntime.FeedModeReader.Read(this) == InterpreterRuntime.NumericConstants.ReadDouble(263628))
        {
            InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(38152), null);
        }
        else
        {
            diameter = InterpreterRuntime.MathOps.Abs(InterpreterRuntime.FeedModeReader.Read(this) * InterpreterRuntime.NumericConstants.ReadDouble(263636));
        }

        // ParameterLoader.Apply and MacroBlockWriter.Invoke each fill the referenced field from
        // the parameter named by the string-table key. The flags and numbers after the key come
        // from NumericConstants.
        InterpreterRuntime.ParameterLoader.Apply(this, ref deburringType, InterpreterRuntime.StringTable.ReadString(4852),
            InterpreterRuntime.NumericConstants.ReadInt32(263644) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263648) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263652),
            InterpreterRuntime.NumericConstants.ReadDouble(263656),
            InterpreterRuntime.NumericConstants.ReadInt32(263664));

        InterpreterRuntime.MacroBlockWriter.Invoke(this, ref drillingFeed, InterpreterRuntime.StringTable.ReadString(8338),
            InterpreterRuntime.NumericConstants.ReadInt32(263668) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263672) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263684) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263688) != 0,
            null,
            InterpreterRuntime.NumericConstants.ReadDouble(263676),
            InterpreterRuntime.NumericConstants.ReadDouble(263692));

        InterpreterRuntime.MacroBlockWriter.Invoke(this, ref deburringLength, InterpreterRuntime.StringTable.ReadString(9074),
            InterpreterRuntime.NumericConstants.ReadInt32(263700) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263704) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263720) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263724) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263708),
            InterpreterRuntime.NumericConstants.ReadDouble(263712),
            InterpreterRuntime.NumericConstants.ReadDouble(263728));

        InterpreterRuntime.MacroBlockWriter.Invoke(this, ref approachLength, InterpreterRuntime.StringTable.ReadString(9077),
            InterpreterRuntime.NumericConstants.ReadInt32(263736) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263740) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263760) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263764) != 0,
            InterpreterRuntime.NumericConstants.ReadDouble(263744),
            InterpreterRuntime.NumericConstants.ReadDouble(263752),
            InterpreterRuntime.NumericConstants.ReadDouble(263768));

        InterpreterRuntime.MacroBlockWriter.Invoke(this, ref firstPeckFactor, InterpreterRuntime.StringTable.ReadString(9080),
            InterpreterRuntime.NumericConstants.ReadInt32(263776) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263780) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263796) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263800) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263784),
            InterpreterRuntime.NumericConstants.ReadDouble(263788),
            InterpreterRuntime.NumericConstants.ReadDouble(263804));

        InterpreterRuntime.MacroBlockWriter.Invoke(this, ref secondPeckFactor, InterpreterRuntime.StringTable.ReadString(9083),
            InterpreterRuntime.NumericConstants.ReadInt32(263812) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263816) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263832) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263836) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263820),
            InterpreterRuntime.NumericConstants.ReadDouble(263824),
            InterpreterRuntime.NumericConstants.ReadDouble(263840));

        InterpreterRuntime.ParameterLoader.Apply(this, ref progressivePasses, InterpreterRuntime.StringTable.ReadString(7801),
            InterpreterRuntime.NumericConstants.ReadInt32(263848) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263852) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263856),
            InterpreterRuntime.NumericConstants.ReadDouble(263860),
            InterpreterRuntime.NumericConstants.ReadDouble(263868));

        InterpreterRuntime.MacroBlockWriter.Invoke(this, ref retractingFeed, InterpreterRuntime.StringTable.ReadString(9003),
            InterpreterRuntime.NumericConstants.ReadInt32(263876) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263880) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263900) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263904) != 0,
            InterpreterRuntime.NumericConstants.ReadDouble(263884),
            InterpreterRuntime.NumericConstants.ReadDouble(263892),
            InterpreterRuntime.NumericConstants.ReadDouble(263908));

        InterpreterRuntime.MacroBlockWriter.Invoke(this, ref endDwell, InterpreterRuntime.StringTable.ReadString(1480),
            InterpreterRuntime.NumericConstants.ReadInt32(263916) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263920) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263940) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263944) != 0,
            InterpreterRuntime.NumericConstants.ReadDouble(263924),
            InterpreterRuntime.NumericConstants.ReadDouble(263932),
            InterpreterRuntime.NumericConstants.ReadDouble(263948));

        InterpreterRuntime.MacroBlockWriter.Invoke(this, ref returningFeed, InterpreterRuntime.StringTable.ReadString(8329),
            InterpreterRuntime.NumericConstants.ReadInt32(263956) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263960) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263980) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(263984) != 0,
            InterpreterRuntime.NumericConstants.ReadDouble(263964),
            InterpreterRuntime.NumericConstants.ReadDouble(263972),
            InterpreterRuntime.NumericConstants.ReadDouble(263988));

        InterpreterRuntime.MacroBlockWriter.Invoke(this, ref centeringEnd, InterpreterRuntime.StringTable.ReadString(9098),
            InterpreterRuntime.NumericConstants.ReadInt32(263996) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264000) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264004) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264008) != 0,
            null,
            InterpreterRuntime.NumericConstants.ReadDouble(264012),
            InterpreterRuntime.NumericConstants.ReadDouble(264020));

        InterpreterRuntime.MacroBlockWriter.Invoke(this, ref centeringFeed, InterpreterRuntime.StringTable.ReadString(9101),
            InterpreterRuntime.NumericConstants.ReadInt32(264028) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264032) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264036) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264040) != 0,
            null,
            InterpreterRuntime.NumericConstants.ReadDouble(264044),
            InterpreterRuntime.NumericConstants.ReadDouble(264052));

        // Asking for centering without the centering-feed key only reports a warning that names
        // the missing key; the cycle still runs.
        if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9098)))
        {
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9101)))
            {
                List<object> array = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(array, InterpreterRuntime.StringTable.ReadString(9101));

                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13587), array);
            }
        }

        InterpreterRuntime.ParameterLoader.Apply(this, ref repetitions, InterpreterRuntime.StringTable.ReadString(9092),
            InterpreterRuntime.NumericConstants.ReadInt32(264060) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264064) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264068),
            InterpreterRuntime.NumericConstants.ReadInt32(264072),
            InterpreterRuntime.NumericConstants.ReadDouble(264076));

        // repetitions must be loaded first, because this default is a constant divided by
        // repetitions. The division is done in double, so zero repetitions gives an infinite or
        // NaN default rather than an exception.
        InterpreterRuntime.MacroBlockWriter.Invoke(this, ref repetitionAngle, InterpreterRuntime.StringTable.ReadString(9095),
            InterpreterRuntime.NumericConstants.ReadInt32(264084) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264088) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264108) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264112) != 0,
            (double)InterpreterRuntime.NumericConstants.ReadInt32(264092) / repetitions,
            InterpreterRuntime.NumericConstants.ReadDouble(264096),
            InterpreterRuntime.NumericConstants.ReadInt32(264104));

        // AXISX is an axis index from NumberParser. If the endX key is present but the index is
        // zero, a warning is reported, and the register lookup below still runs with index zero.
        int AXISX = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
            InterpreterRuntime.NumericConstants.ReadInt32(264116),
            InterpreterRuntime.NumericConstants.ReadDouble(264120),
            InterpreterRuntime.NumericConstants.ReadInt32(264128) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264132) != 0);
        if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) && AXISX == 0)
        {
            InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(38257), null);
        }

        InterpreterRuntime.MacroBlockWriter.Invoke(this, ref endX, InterpreterRuntime.StringTable.ReadString(2879),
            InterpreterRuntime.NumericConstants.ReadInt32(264136) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264140) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264144) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264148) != 0,
            null,
            InterpreterRuntime.NumericConstants.ReadDouble(264152),
            InterpreterRuntime.NumericConstants.ReadDouble(264160));

        // With the endX key present, the register named from that key and AXISX supplies
        // startPosition, and endX becomes the target.
        if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)))
        {
            axisSelector = InterpreterRuntime.NumericConstants.ReadInt32(264168);
            string registerName = InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(2879), InterpreterRuntime.ValueBoxer.Box(ref AXISX));
            AxisRegister register = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, registerName);
            startPosition = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, register);
            endPosition = endX;
        }

        int AXISZ = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
            InterpreterRuntime.NumericConstants.ReadInt32(264172),
            InterpreterRuntime.NumericConstants.ReadDouble(264176),
            InterpreterRuntime.NumericConstants.ReadInt32(264184) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264188) != 0);
        if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)) && AXISZ == 0)
        {
            InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(38257), null);
        }

        InterpreterRuntime.MacroBlockWriter.Invoke(this, ref endZ, InterpreterRuntime.StringTable.ReadString(3165),
            InterpreterRuntime.NumericConstants.ReadInt32(264192) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264196) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264200) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264204) != 0,
            null,
            InterpreterRuntime.NumericConstants.ReadDouble(264208),
            InterpreterRuntime.NumericConstants.ReadDouble(264216));

        // This block runs after the X block, so when both keys are present its axisSelector,
        // startPosition and endPosition replace the X values. The warning just below reports that
        // case.
        if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
        {
            axisSelector = InterpreterRuntime.NumericConstants.ReadInt32(264224);
            string registerName = InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(3165), InterpreterRuntime.ValueBoxer.Box(ref AXISZ));
            AxisRegister register = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, registerName);
            startPosition = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, register);
            endPosition = endZ;
        }

        // Taken before CalculaProgresion negates or divides startPosition, so the return move goes
        // back to the raw position read from the register.
        returnPosition = startPosition;

        if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)))
        {
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(35505), null);
            }
        }

        // With neither key present, the positions keep their earlier values (zero on a new
        // instance), and only a warning with one string argument is reported.
        if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)))
        {
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
            {
                List<object> array = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(array, InterpreterRuntime.StringTable.ReadString(35835));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13587), array);
            }
        }

        // Centering check: the distance from startPosition to centeringEnd, divided by a divisor
        // that depends on axisSelector, must not exceed |diameter × firstPeckFactor|. With
        // diameter 10 and firstPeckFactor 5 the limit is 50, so the warning appears once that
        // divided distance exceeds 50.
        if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9098)))
        {
            int divisor = InterpreterRuntime.NumericConstants.ReadInt32(264228);
            if (axisSelector == InterpreterRuntime.NumericConstants.ReadInt32(264232))
            {
                divisor = InterpreterRuntime.NumericConstants.ReadInt32(264236);
            }
            if (InterpreterRuntime.MathOps.Abs(startPosition - centeringEnd) / divisor > InterpreterRuntime.MathOps.Abs(diameter * firstPeckFactor))
            {
                // The warning gets one argument: a single string joined from text pieces and the
                // formatted centeringEnd and firstPeckFactor values.
                List<object> array = InterpreterRuntime.ObjectListFactory.CreateList();
                string[] parts = new string[InterpreterRuntime.NumericConstants.ReadInt32(264240)];
                parts[InterpreterRuntime.NumericConstants.ReadInt32(264244)] = InterpreterRuntime.StringTable.ReadString(38370);
                parts[InterpreterRuntime.NumericConstants.ReadInt32(264248)] = InterpreterRuntime.DoubleToText.Box(ref centeringEnd);
                parts[InterpreterRuntime.NumericConstants.ReadInt32(264252)] = InterpreterRuntime.StringTable.ReadString(38375);
                parts[InterpreterRuntime.NumericConstants.ReadInt32(264256)] = InterpreterRuntime.DoubleToText.Box(ref firstPeckFactor);
                parts[InterpreterRuntime.NumericConstants.ReadInt32(264260)] = InterpreterRuntime.StringTable.ReadString(837);
                InterpreterRuntime.ListAdder.Add(array, InterpreterRuntime.StringArrayJoiner.Join(parts));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(38388), array);
            }
        }
    }

    // Negates start and end when the start lies below the end, so the drilling loop can always
    // subtract pecks. For one axisSelector value it also divides both by constants. Then it fits
    // the peck curve, using the progressivePasses value loaded as a parameter.
    private void CalculaProgresion()
    {
        if (startPosition < endPosition)
        {
            startPosition = -startPosition;
            endPosition = -endPosition;
            direction = InterpreterRuntime.NumericConstants.ReadInt32(264264);
        }
        else
        {
            direction = InterpreterRuntime.NumericConstants.ReadInt32(264268);
        }

        if (axisSelector == InterpreterRuntime.NumericConstants.ReadInt32(264272))
        {
            startPosition /= InterpreterRuntime.NumericConstants.ReadDouble(264276);
            endPosition /= InterpreterRuntime.NumericConstants.ReadDouble(264284);
            diameterFactor = InterpreterRuntime.NumericConstants.ReadInt32(264292);
        }

        // Example: diameter 10 with factors 5 and 4 gives firstPeck 50 and secondPeck 40, so
        // maxPasses = round(40 / 10) = 4. With progressivePasses 3, A = (10 − 50 + 30) / 6 ≈
        // −1.667 and B ≈ −8.333. The pecks at n = 1, 2 and 3 are then 40, 26.67 and 10.
        firstPeck = firstPeckFactor * diameter;
        secondPeck = secondPeckFactor * diameter;
        if (firstPeck > secondPeck)
        {
            // The ratio divides the drop still needed after firstPeck by the drop from firstPeck
            // to secondPeck. The guard keeps the denominator positive. A progressivePasses above
            // maxPasses is reduced once by a constant, then raised to a constant floor if it falls
            // below it.
            maxPasses = (int)InterpreterRuntime.MathRounder.Round((firstPeck - diameter) / (firstPeck - secondPeck));
            if (progressivePasses > maxPasses)
            {
                progressivePasses -= InterpreterRuntime.NumericConstants.ReadInt32(264296);
            }
            if (progressivePasses < InterpreterRuntime.NumericConstants.ReadInt32(264300))
            {
                progressivePasses = InterpreterRuntime.NumericConstants.ReadInt32(264304);
            }
            // Solving peck(1) = secondPeck and peck(progressivePasses) = diameter gives A. B then
            // follows from the first condition.
            peckCoefficientA = (diameter - firstPeck - (secondPeck - firstPeck) * progressivePasses) / (progressivePasses * progressivePasses - progressivePasses);
            peckCoefficientB = secondPeck - firstPeck - peckCoefficientA;
        }
    }

    // Writes a single feed move to centeringEnd at centeringFeed. The target is raw, with no
    // direction or diameterFactor scaling; axisSelector only chooses the argument slot.
    private void CicloCentrado()
    {
        if (axisSelector == 0)
        {
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, centeringEnd, null, null, null, null, null, null, null, null, centeringFeed, null, null, null);
            return;
        }

        InterpreterRuntime.LinearMoveWriter.Write(this, centeringEnd, null, null, null, null, null, null, null, null, null, null, centeringFeed, null, null, null);
    }

    // Writes the peck passes of one drilling from startPosition toward endPosition in the internal
    // frame. It first resets currentPosition, the pass counter and lastPeck, so each repetition
    // starts from the same state.
    private void CicloTaladrado()
    {
        // Both start from constants. overshoot is overwritten only on the pass that reaches the
        // end.
        double overshoot = InterpreterRuntime.NumericConstants.ReadDouble(264308);
        double approachPosition = InterpreterRuntime.NumericConstants.ReadDouble(264316);
        currentPosition = startPosition;
        progressivePasses = InterpreterRuntime.NumericConstants.ReadInt32(264324);
        lastPeck = firstPeck;
        // When the start is already at or past the end, or no tool diameter was read, no peck
        // and no dwell are written.
        while (currentPosition > endPosition && diameter > 0)
        {
            // Evaluates the fitted curve at the pass counter, then bounds the result below by
            // diameter and above by lastPeck. For example, with lastPeck 40 a computed 45 becomes
            // 40, and with diameter 10 a computed 6 becomes 10.
            peck = peckCoefficientA * progressivePasses * progressivePasses + peckCoefficientB * progressivePasses + firstPeck;
            if (peck < diameter)
            {
                peck = diameter;
            }

            if (peck > lastPeck)
            {
                peck = lastPeck;
            }
            else
            {
                lastPeck = peck;
            }

            currentPosition -= peck;

            // A peck that would pass the end is cut short: overshoot records the excess and the
            // position is clamped. For example, at 15 with end 0 and peck 20, the position becomes
            // 0 with overshoot 5.
            if (currentPosition < endPosition)
            {
                overshoot = endPosition - currentPosition;
                currentPosition = endPosition;
            }
            else
            {
                deburringPosition = (currentPosition + deburringLength) * direction * diameterFactor;
            }

            // Before the cut, the tool moves to approachLength beyond the previous depth.
            // currentPosition + lastPeck is the position before this peck, and subtracting
            // overshoot undoes the clamp on the final pass. This move is skipped while the pass
            // counter or deburringType is zero.
            if (progressivePasses != 0 && deburringType != 0)
            {
                approachPosition = currentPosition * direction * diameterFactor
                    + lastPeck * direction * diameterFactor
                    + approachLength * direction * diameterFactor
                    - overshoot * direction * diameterFactor;
                // A returningFeed equal to a fixed constant sends the approach through
                // MoveCommandWriter with no feed. Any other value is used as the feed of a
                // LinearMoveWriter move.
                if (returningFeed == InterpreterRuntime.NumericConstants.ReadDouble(264328))
                {
                    if (axisSelector == 0)
                    {
                        InterpreterRuntime.MoveCommandWriter.Write(this, null, null, approachPosition, null, null, null, null, null, null, null, null, null, null, null);
                    }
                    else
                    {
                        InterpreterRuntime.MoveCommandWriter.Write(this, approachPosition, null, null, null, null, null, null, null, null, null, null, null, null, null);
                    }
                }
                else if (axisSelector == 0)
                {
                    InterpreterRuntime.LinearMoveWriter.Write(this, null, null, approachPosition, null, null, null, null, null, null, null, null, returningFeed, null, null, null);
                }
                else
                {
                    InterpreterRuntime.LinearMoveWriter.Write(this, approachPosition, null, null, null, null, null, null, null, null, null, null, returningFeed, null, null, null);
                }
            }

            // Cutting move at drillingFeed to the new depth, converted out of the internal frame
            // by direction and diameterFactor.
            if (axisSelector == 0)
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, currentPosition * direction * diameterFactor, null, null, null, null, null, null, null, null, drillingFeed, null, null, null);
            }
            else
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, currentPosition * direction * diameterFactor, null, null, null, null, null, null, null, null, null, null, drillingFeed, null, null, null);
            }

            // endDwell is applied only on the pass that reaches the end.
            if (currentPosition <= endPosition)
            {
                InterpreterRuntime.FeedLimitApplier.Apply(this, endDwell);
            }

            // With one deburringType value, the tool backs off to deburringPosition on every pass
            // except the last. With the other, it returns to the start after every pass including
            // the last, and the caller then returns once more.
            if (deburringType == InterpreterRuntime.NumericConstants.ReadInt32(264336))
            {
                if (currentPosition > endPosition)
                {
                    // Same feed rule as the approach move, but using retractingFeed.
                    if (retractingFeed == InterpreterRuntime.NumericConstants.ReadDouble(264340))
                    {
                        if (axisSelector == 0)
                        {
                            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, deburringPosition, null, null, null, null, null, null, null, null, null, null, null);
                        }
                        else
                        {
                            InterpreterRuntime.MoveCommandWriter.Write(this, deburringPosition, null, null, null, null, null, null, null, null, null, null, null, null, null);
                        }
                    }
                    else if (axisSelector == 0)
                    {
                        InterpreterRuntime.LinearMoveWriter.Write(this, null, null, deburringPosition, null, null, null, null, null, null, null, null, retractingFeed, null, null, null);
                    }
                    else
                    {
                        InterpreterRuntime.LinearMoveWriter.Write(this, deburringPosition, null, null, null, null, null, null, null, null, null, null, retractingFeed, null, null, null);
                    }
                }
            }
            else if (deburringType == InterpreterRuntime.NumericConstants.ReadInt32(264348))
            {
                RetornoPosicionInicial();
            }

            // Each pass reduces the position by at least diameter, which the loop condition keeps
            // positive, and the clamp makes the last position equal endPosition, so the loop
            // always ends.
            progressivePasses += InterpreterRuntime.NumericConstants.ReadInt32(264352);
        }
    }

    // Writes a move without feed to returnPosition, with PreStepHandler and PostStepHandler before
    // it and StepCompleter after. The coordinate is the raw register value, not scaled by
    // direction or diameterFactor.
    private void RetornoPosicionInicial()
    {
        if (axisSelector == 0)
        {
            InterpreterRuntime.PreStepHandler.Run(this);
            InterpreterRuntime.PostStepHandler.Prepare(this);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, returnPosition, null, null, null, null, null, null, null, null, null, null, null);
            InterpreterRuntime.StepCompleter.Run(this);
            return;
        }

        InterpreterRuntime.PreStepHandler.Run(this);
        InterpreterRuntime.PostStepHandler.Prepare(this);
        InterpreterRuntime.MoveCommandWriter.Write(this, returnPosition, null, null, null, null, null, null, null, null, null, null, null, null, null);
        InterpreterRuntime.StepCompleter.Run(this);
    }

    // Finds a spindle index, falling back to a second NumberParser evaluation when the first gives
    // zero. It then checks that spindle when the endX key is present or an axis is out of limits.
    // Because of the short-circuit ||, EjesDentroDeLimites runs only when the endX key is absent.
    private void ComprobacionHusillo()
    {
        int spindleIndex = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
            InterpreterRuntime.NumericConstants.ReadInt32(264356),
            InterpreterRuntime.NumericConstants.ReadDouble(264360),
            InterpreterRuntime.NumericConstants.ReadInt32(264368) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264372) != 0);
        if (spindleIndex == 0)
        {
            spindleIndex = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                InterpreterRuntime.NumericConstants.ReadInt32(264376),
                InterpreterRuntime.NumericConstants.ReadDouble(264380),
                InterpreterRuntime.NumericConstants.ReadInt32(264388) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(264392) != 0);
        }

        if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) || !EjesDentroDeLimites())
        {
            if (spindleIndex != 0)
            {
                string registerName = InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(9003), InterpreterRuntime.ValueBoxer.Box(ref spindleIndex));
                SpindleRegister register = InterpreterRuntime.SpindleRegisterLookup.FindSpindleRegister(this, registerName);
                // When the spindle state reads zero, a notification is reported. ParameterSetter
                // is then called with the index unless the spindle value equals a constant.
                if (InterpreterRuntime.SpindleStateReader.Read(this, register) == 0)
                {
                    InterpreterRuntime.NotificationReporter.Report(this, InterpreterRuntime.StringTable.ReadString(38526), null);
                    if (InterpreterRuntime.SpindleStateGetter.ReadSpindleValue(this, register) != InterpreterRuntime.NumericConstants.ReadDouble(264396))
                    {
                        InterpreterRuntime.ParameterSetter.Set(this, spindleIndex);
                    }
                }
            }
        }
    }

    // Starts from a constant result and changes it only when the endZ key is present and one of
    // two axes lies outside constant bounds; a zero axis index skips that axis. Each axis sets the
    // result from its own constant, so the second check can overwrite the first.
    private bool EjesDentroDeLimites()
    {
        int firstAxis = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
            InterpreterRuntime.NumericConstants.ReadInt32(264404),
            InterpreterRuntime.NumericConstants.ReadDouble(264408),
            InterpreterRuntime.NumericConstants.ReadInt32(264416) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264420) != 0);
        int secondAxis = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
            InterpreterRuntime.NumericConstants.ReadInt32(264424),
            InterpreterRuntime.NumericConstants.ReadDouble(264428),
            InterpreterRuntime.NumericConstants.ReadInt32(264436) != 0,
            InterpreterRuntime.NumericConstants.ReadInt32(264440) != 0);
        bool result = InterpreterRuntime.NumericConstants.ReadInt32(264444) != 0;

        if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
        {
            if (firstAxis != 0)
            {
                string registerName = InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(2879), InterpreterRuntime.ValueBoxer.Box(ref firstAxis));
                AxisRegister register = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, registerName);
                double position = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, register);
                // The bounds are inclusive: a position equal to either limit leaves the result
                // unchanged.
                if (position > InterpreterRuntime.NumericConstants.ReadDouble(264448) || position < InterpreterRuntime.NumericConstants.ReadDouble(264456))
                {
                    result = InterpreterRuntime.NumericConstants.ReadInt32(264464) != 0;
                }
            }
            if (secondAxis != 0)
            {
                string registerName = InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(2873), InterpreterRuntime.ValueBoxer.Box(ref secondAxis));
                AxisRegister register = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, registerName);
                double position = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, register);
                if (position > InterpreterRuntime.NumericConstants.ReadDouble(264468) || position < InterpreterRuntime.NumericConstants.ReadDouble(264476))
                {
                    result = InterpreterRuntime.NumericConstants.ReadInt32(264484) != 0;
                }
            }
        }

        return result;
    }
}
}
