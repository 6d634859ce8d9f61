/*
 * Writes the fixed sequence of tool moves for one engraved figure by calling the interpreter
 * runtime's move writers in order. It starts with a positioning move and a linear move that uses
 * the depth, then alternates between groups of curved moves and linear connecting moves, and ends
 * with a command that carries InitialValue. Every coordinate is a table constant read through
 * NumericConstants, scaled by unitScale and sometimes by numberHeight. The first value of each
 * move also passes through ScaleToHeight. At three points engravingType is compared with its own
 * table constant, which picks one of two curved-move variants for that group. RunEngraving reads
 * the instance fields unitScale, numberHeight, numberScale, engravingDepth, totalNumberWidth,
 * engravingType, NumberHeight and InitialValue, so these must hold their intended values before it
 * is called.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    #region Codi del Cycle G973

    /// <summary>
    /// Implementació del cicle G973
    /// Aquest cicle realitza el gravat de qualsevol número com font de text
    /// </summary>
    [Function(Name = "ISOAnalyzerNumericalEngravingName", HelpIdent = "G973")]
    [MacroParameters(
        LineOrder = 1,
        KeyName = "N",
        ParameterName = "Number",
        Name = "ISOAnalyzerNumberName",
        Description = "ISOAnalyzerNumberDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_N_PTO.png",
        IsOptional = false,
        ParameterType = typeof(double),
        UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None
    )]
    [MacroParameters(
        LineOrder = 2,
        KeyName = "B",
        ParameterName = "EngravingType",
        Name = "ISOAnalyzerEngravingTypeName",
        Description = "ISOAnalyzerEngravingTypeDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_B_PTO.png",
        IsOptional = false,
        ParameterType = typeof(int),
        UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None
    )]
    [MacroParameters(
        LineOrder = 3,
        KeyName = "M",
        ParameterName = "MachiningMode",
        Name = "ISOAnalyzerMachiningModeName",
        Description = "ISOAnalyzerMachiningModeDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_M_PTO.png",
        DefaultText = "1",
        IsOptional = true,
        ParameterType = typeof(int)
    )]
    [MacroParameters(
        LineOrder = 4,
        KeyName = "D",
        ParameterName = "SensOfNumber",
        Name = "ISOAnalyzerSensOfNumberName",
        Description = "ISOAnalyzerSensOfNumberDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_D_PTO.png",
        DefaultText = "1",
        IsOptional = true,
        ParameterType = typeof(int),
        UnitType = EnumUnitType.None
    )]
    [MacroParameters(
        LineOrder = 5,
        KeyName = "J",
        ParameterName = "MirrorMode",
        Name = "ISOAnalyzerMirrorModeName",
        Description = "ISOAnalyzerMirrorModeName",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_J_PTO.png",
        DefaultText = "1",
        IsOptional = true,
        ParameterType = typeof(int),
        UnitType = EnumUnitType.None
    )]
    [MacroParameters(
        LineOrder = 6,
        KeyName = "H",
        ParameterName = "NumberHeight",
        Name = "ISOAnalyzerNumberHeightName",
        Description = "ISOAnalyzerNumberHeightDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_H_PTO.png",
        IsOptional = true,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Length
    )]
    [MacroParameters(
        LineOrder = 7,
        KeyName = "L",
        ParameterName = "TotalNumberWidth",
        Name = "ISOAnalyzerTotalNumberWidthName",
        Description = "ISOAnalyzerTotalNumberWidthDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_L_PTO.png",
        IsOptional = true,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Length
    )]
    [MacroParameters(
        LineOrder = 8,
        KeyName = "P",
        ParameterName = "Depth",
        Name = "ISOAnalyzerEngravingDepthName",
        Description = "ISOAnalyzerEngravingDepthDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_P_PTO.png",
        IsOptional = false,
        ParameterType = typeof(double)
    )]
    [MacroParameters(
        LineOrder = 9,
        KeyName = "E",
        ParameterName = "FeedForPenetration",
        Name = "ISOAnalyzerFeedForPenetrationName",
        Description = "ISOAnalyzerFeedForPenetrationDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_E_PTO.png",
        DefaultText = "F",
        IsOptional = true,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Feed
    )]
    [MacroParameters(
        LineOrder = 10,
        KeyName = "F",
        ParameterName = "Feed",
        Name = "ISOAnalyzerFeedName",
        Description = "ISOAnalyzerFeedDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_F_PTO.png",
        IsOptional = false,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Feed
    )]
    [MacroParameters(
        LineOrder = 11,
        KeyName = "C",
        ParameterName = "Orientation",
        Name = "ISOAnalyzerOrientationPartName",
        Description = "ISOAnalyzerOrientationPartDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_C_PTO.png",
        DefaultText = "0",
        IsOptional = true,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Angle
    )]
    [MacroParameters(
        LineOrder = 12,
        KeyName = "X",
        ParameterName = "StartPointX",
        Name = "ISOAnalyzerStartPointXName",
        Description = "ISOAnalyzerStartPointXDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_X_PTO.png",
        IsOptional = true,
        ParameterType = typeof(double)
    )]
    [MacroParameters(
        LineOrder = 13,
        KeyName = "Y",
        ParameterName = "StartPointY",
        Name = "ISOAnalyzerStartPointYName",
        Description = "ISOAnalyzerStartPointYDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_Y_PTO.png",
        IsOptional = true,
        ParameterType = typeof(double)
    )]
    [MacroParameters(
        LineOrder = 14,
        KeyName = "Z",
        ParameterName = "StartPointZ",
        Name = "ISOAnalyzerStartPointZName",
        Description = "ISOAnalyzerStartPointZDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_Z_PTO.png",
        IsOptional = true,
        ParameterType = typeof(double)
    )]
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Codi del gravat

        /// <summary>
        /// Genera els moviments del gravat del número
        /// </summary>
        private void RunEngraving()
        {
            // Five nullable scratch locals are reused for every move. The letter does not fix the
            // meaning: valueA is the ScaleToHeight result at 184, the width at 189 and
            // NumberHeight at 205. What counts is the argument slot each local is passed in.
            double? valueA = null;
            double? valueB = null;
            double? valueC = null;
            double? valueD = null;
            double? valueE = null;

            // The first value of a move is computed as constant × unitScale × numberHeight and
            // then passed to ScaleToHeight. For example, with unitScale 2 and numberHeight 3, the
            // constant is multiplied by 6 before ScaleToHeight sees it.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(249904) * unitScale * numberHeight));
            // Unlike valueA, this second value is scaled only by unitScale and does not depend on
            // numberHeight or ScaleToHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(249912) * unitScale);
            // This is the opening positioning move. valueB goes in the third slot after this and
            // valueA in the sixth, and the remaining slots are passed null.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, valueB, null, null, valueA, null, null, null, null, null, null, null, null);

            // This overwrites valueB only after 186 has used it, so the order matters. The depth
            // is negated and multiplied by numberScale: engravingDepth 0.5 with numberScale 2
            // gives -1.0.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, -engravingDepth * numberScale);
            // totalNumberWidth is stored as is, with no unitScale factor, unlike every
            // table-derived value in this method.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, totalNumberWidth);
            // LinearMoveWriter takes a different argument list from MoveCommandWriter. Here the
            // depth goes in the seventh slot and the width in the twelfth, so slot positions
            // cannot be carried over from one writer to another.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, valueB, null, null, null, null, valueA, null, null, null);

            // This is the first of three independent choices on engravingType. Each choice reads
            // its own constant, so changing one table entry changes only that group's branch.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(249920))
            {
                // The matching branch writes three curved moves: ArcMoveWriter, ArcMoveWriter,
                // then CircularMoveWriter. Each move uses five values: a ScaleToHeight result, a
                // unitScale-only value, a value scaled by unitScale × numberHeight, another
                // unitScale-only value, and NumberHeight.
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(249924) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(249932) * unitScale);
                // This third value is scaled by numberHeight but not passed through ScaleToHeight.
                // It goes to the fifteenth slot of the arc writer.
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(249940) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(249948) * unitScale);
                // NumberHeight, not the numberHeight field used in the products above, is passed
                // in the twelfth slot of every curved and connecting move.
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                // The last argument is true for any nonzero table integer, so each move has its
                // own flag read from its own constant. Slots 3, 6, 12, 15 and 16 hold valueB,
                // valueA, valueE, valueC and valueD.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueB, null, null, valueA, null, null, null, null, null, valueE, null, null, valueC, valueD, null, null, InterpreterRuntime.NumericConstants.ReadInt32(249956) != 0);

                // The letters are rotated compared with 194–198: valueE now gets the ScaleToHeight
                // result and valueA gets NumberHeight. Because 206 passes valueD, valueE, valueA,
                // valueC and valueB, the slot layout still matches 199.
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(249960) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(249968) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(249976) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(249984) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
                // The same slot pattern as 199 is used with different letters. Any renaming here
                // has to keep each computed value in its slot.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueD, null, null, valueE, null, null, null, null, null, valueA, null, null, valueC, valueB, null, null, InterpreterRuntime.NumericConstants.ReadInt32(249992) != 0);

                // The third move reuses the letter layout of 194 but writes through
                // CircularMoveWriter. Its argument list has the same shape as the arc writes,
                // ending in a flag from its own constant.
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(249996) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(250004) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(250012) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(250020) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                // This write ends the first branch. Both branches leave the scratch locals holding
                // the last group's values, and the connecting move that follows overwrites the
                // ones it uses.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueB, null, null, valueA, null, null, null, null, null, valueE, null, null, valueC, valueD, null, null, InterpreterRuntime.NumericConstants.ReadInt32(250028) != 0);
            }
            else
            {
                // The other branch also writes three curved moves, but in the order
                // CircularMoveWriter, CircularMoveWriter, ArcMoveWriter. Each of these moves reads
                // its own table constants, separate from those of the matching branch.
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250032) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(250040) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(250048) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(250056) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
                // The slots receive valueD, valueE, valueA, valueC and valueB, which places the
                // ScaleToHeight result in slot 6 and NumberHeight in slot 12, as in the other
                // curved moves.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueD, null, null, valueE, null, null, null, null, null, valueA, null, null, valueC, valueB, null, null, InterpreterRuntime.NumericConstants.ReadInt32(250064) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref valueA, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250068) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(250076) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(250084) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(250092) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                // This middle move uses the valueA/valueB letter layout again. Its flag comes from
                // a separate constant.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueB, null, null, valueA, null, null, null, null, null, valueE, null, null, valueC, valueD, null, null, InterpreterRuntime.NumericConstants.ReadInt32(250100) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref valueE, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250104) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(250112) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(250120) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(250128) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
                // ArcMoveWriter closes this branch. After it, both branches continue to the same
                // connecting linear move.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueD, null, null, valueE, null, null, null, null, null, valueA, null, null, valueC, valueB, null, null, InterpreterRuntime.NumericConstants.ReadInt32(250136) != 0);
            }

            // A connecting linear move is written regardless of which branch ran. It fills slots
            // 3, 6 and 12 with the same kinds of values as the curved moves, but has no extra
            // values and no flag.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250140) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(250148) * unitScale);
            // valueC takes NumberHeight here, so the letter that carries NumberHeight changes from
            // group to group.
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, valueB, null, null, valueA, null, null, null, null, null, valueC, null, null, null);

            // The second choice on engravingType writes a single curved move: CircularMoveWriter
            // when it matches and ArcMoveWriter when it does not.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(250156))
            {
                // Here valueC holds the ScaleToHeight result and valueA holds the
                // numberHeight-scaled value. The write at 251 still puts them in slots 6 and 15.
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250160) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(250168) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(250176) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(250184) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                // Slots 3, 6, 12, 15 and 16 receive valueB, valueC, valueE, valueA and valueD,
                // keeping the same value kinds as the earlier curved moves.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueB, null, null, valueC, null, null, null, null, null, valueE, null, null, valueA, valueD, null, null, InterpreterRuntime.NumericConstants.ReadInt32(250192) != 0);
            }
            else
            {
                // The alternative single move uses separate constants. Its NumberHeight ends up in
                // valueC, which 260 passes in slot 12.
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250196) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(250204) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(250212) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(250220) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
                // ArcMoveWriter is used in place of CircularMoveWriter, with its own flag
                // constant.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueD, null, null, valueE, null, null, null, null, null, valueC, null, null, valueA, valueB, null, null, InterpreterRuntime.NumericConstants.ReadInt32(250228) != 0);
            }

            // A second connecting linear move follows, with the same structure as 239–242. The
            // letters change, but slots 3, 6 and 12 keep the same kinds of values.
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250232) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(250240) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, valueB, null, null, valueC, null, null, null, null, null, valueA, null, null, null);

            // The third choice on engravingType has the same shape as the second: one
            // CircularMoveWriter move when it matches and one ArcMoveWriter move otherwise, each
            // with its own constants.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(250248))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250252) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(250260) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(250268) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(250276) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                // The flag and all five values come from constants that no other move uses.
                // Editing one table entry affects only this move.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueB, null, null, valueA, null, null, null, null, null, valueE, null, null, valueC, valueD, null, null, InterpreterRuntime.NumericConstants.ReadInt32(250284) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250288) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(250296) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(250304) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(250312) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
                // The alternative closing curve passes valueD, valueE, valueA, valueC and valueB,
                // keeping the usual slot layout.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueD, null, null, valueE, null, null, null, null, null, valueA, null, null, valueC, valueB, null, null, InterpreterRuntime.NumericConstants.ReadInt32(250320) != 0);
            }

            // The final command is written on every path, after all three groups. It passes
            // InitialValue in the first slot and null everywhere else.
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
        #endregion

    }
    #endregion
}
