/*
 * Generates the tool path that engraves a number as two strokes. Each stroke is a fixed series of
 * linear and curved moves sent through the interpreter runtime's move writers. The class
 * attributes declare fourteen lettered parameters, N to Z, with LineOrder 1 to 14. N, B, P and F
 * are required and the rest are optional, with default text "1" for M, D and J, "F" for E and "0"
 * for C. GenerateEngravingMoves reads instance state (unitScale, numberHeight2, numberHeight,
 * feedRate, feedForPenetration, engravingType, Depth, DepthFactor and BaseHeight), so this state
 * must be set before the method runs. Every coordinate comes from a numbered NumericConstants
 * entry scaled by that state, not from a literal.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Clase que implementa el ciclo grabado numérico
    /// </summary>
    [MacroParameters(KeyName = "N", ParameterName = "Number", LineOrder = 1, ParameterType = typeof(double), UnitType = EnumUnitType.None, IsOptional = false,
        Name = "ISOAnalyzerNumberName", Description = "ISOAnalyzerNumberDescription",
        Image =  "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_N_PTO.png")]
    [MacroParameters(KeyName = "B", ParameterName = "EngravingType", LineOrder = 2, ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = false,
        Name = "ISOAnalyzerEngravingTypeName", Description = "ISOAnalyzerEngravingTypeDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_B_PTO.png")]
    [MacroParameters(KeyName = "M", ParameterName = "MachiningMode", LineOrder = 3, ParameterType = typeof(int),
        DefaultText = "1", IsOptional = true,
        Name = "ISOAnalyzerMachiningModeName", Description = "ISOAnalyzerMachiningModeDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_M_PTO.png")]
    [MacroParameters(KeyName = "D", ParameterName = "SensOfNumber", LineOrder = 4, ParameterType = typeof(int), UnitType = EnumUnitType.None,
        DefaultText = "1", IsOptional = true,
        Name = "ISOAnalyzerSensOfNumberName", Description = "ISOAnalyzerSensOfNumberDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_D_PTO.png")]
    [MacroParameters(KeyName = "J", ParameterName = "MirrorMode", LineOrder = 5, ParameterType = typeof(int), UnitType = EnumUnitType.None,
        DefaultText = "1", IsOptional = true,
        Name = "ISOAnalyzerMirrorModeName", Description = "ISOAnalyzerMirrorModeName",
Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_J_PTO.png")]
    [MacroParameters(KeyName = "H", ParameterName = "NumberHeight", LineOrder = 6, ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = true,
        Name = "ISOAnalyzerNumberHeightName", Description = "ISOAnalyzerNumberHeightDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_H_PTO.png")]
    [MacroParameters(KeyName = "L", ParameterName = "TotalNumberWidth", LineOrder = 7, ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = true,
        Name = "ISOAnalyzerTotalNumberWidthName", Description = "ISOAnalyzerTotalNumberWidthDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_L_PTO.png")]
    [MacroParameters(KeyName = "P", ParameterName = "Depth", LineOrder = 8, ParameterType = typeof(double), IsOptional = false,
        Name = "ISOAnalyzerEngravingDepthName", Description = "ISOAnalyzerEngravingDepthDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_P_PTO.png")]
    [MacroParameters(KeyName = "E", ParameterName = "FeedForPenetration", LineOrder = 9, ParameterType = typeof(double), UnitType = EnumUnitType.Feed, DefaultText = "F", IsOptional = true,
        Name = "ISOAnalyzerFeedForPenetrationName", Description = "ISOAnalyzerFeedForPenetrationDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_E_PTO.png")]
    [MacroParameters(KeyName = "F", ParameterName = "Feed", LineOrder = 10, ParameterType = typeof(double), UnitType = EnumUnitType.Feed, IsOptional = false,
        Name = "ISOAnalyzerFeedName", Description = "ISOAnalyzerFeedDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_F_PTO.png")]
    [MacroParameters(KeyName = "C", ParameterName = "Orientation", LineOrder = 11, ParameterType = typeof(double), UnitType = EnumUnitType.Angle, DefaultText = "0", IsOptional = true,
        Name = "ISOAnalyzerOrientationPartName", Description = "ISOAnalyzerOrientationPartDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_C_PTO.png")]
    [MacroParameters(KeyName = "X", ParameterName = "StartPointX", LineOrder = 12, ParameterType = typeof(double), IsOptional = true,
        Name = "ISOAnalyzerStartPointXName", Description = "ISOAnalyzerStartPointXDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_X_PTO.png")]
    [MacroParameters(KeyName = "Y", ParameterName = "StartPointY", LineOrder = 13, ParameterType = typeof(double), IsOptional = true,
        Name = "ISOAnalyzerStartPointYName", Description = "ISOAnalyzerStartPointYDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_Y_PTO.png")]
    [MacroParameters(KeyName = "Z", ParameterName = "StartPointZ", LineOrder = 14, ParameterType = typeof(double), IsOptional = true,
        Name = "ISOAnalyzerStartPointZName", Description = "ISOAnalyzerStartPointZDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_Z_PTO.png")]
    [Function(HelpIdent = "G973", Name = "ISOAnalyzerNumericalEngravingName", PostProcessor = true)]
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        #region Methods

        /// <summary>
        /// Genera los movimientos de grabado del número
        /// </summary>
        private void GenerateEngravingMoves()
        {
            // All six nullable locals start empty and are shared by every move below. Before each
            // move, the method calls Assign for every local that the move passes, so no move sends
            // a value that was left over from an earlier one.
            double? firstAxis = null;
            double? secondAxis = null;
            double? depthAxis = null;
            double? firstCenter = null;
            double? secondCenter = null;
            double? feed = null;

            #region Aproximación
            // Approach point of stroke one. The first-axis value is a table constant times
            // unitScale. The second-axis value runs the scaled constant through ScaleToWidth and
            // then multiplies it by numberHeight2. Every end point below is built in this same
            // way.
            InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159104) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159112) * unitScale) * numberHeight2);
            // Approach moves use feedRate. The cutting moves of each stroke switch to
            // feedForPenetration.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            // After this, the positional arguments put firstAxis in the third slot, secondAxis in
            // the sixth and feed in the twelfth. Every other slot is null.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, null);
            #endregion

            #region Penetración
            // The plunge target is the negated product of Depth and DepthFactor, so a positive
            // depth gives a negative value. For example, Depth 0.5 with DepthFactor 2 gives -1.
            InterpreterRuntime.NullableAssigner.Assign(ref depthAxis, -Depth * DepthFactor);
            // The plunge puts BaseHeight in the feed slot, not feedRate or feedForPenetration.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, BaseHeight);
            // Only the seventh slot (depthAxis) and the feed slot are filled, so this move carries
            // no first-axis or second-axis value.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depthAxis, null, null, null, null, feed, null, null, null);
            #endregion

            #region Primer trazo
            // The first cut of stroke one is a straight segment to the next table point at
            // feedForPenetration. It is the only straight segment that comes before a curve in
            // either stroke.
            InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159120) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159128) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, null);

            // engravingType chooses the writer for each curved segment. A match with the integer
            // read here uses CircularMoveWriter, and any other value uses ArcMoveWriter. The two
            // branches also read different table entries, so they can trace different geometry.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(159136))
            {
                // The end point of the curve is scaled like every other end point, with
                // ScaleToWidth applied only on the second axis.
                InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159140) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159148) * unitScale) * numberHeight2);
                // The centres are scaled like the end point, except that the second centre skips
                // ScaleToWidth. For instance, with unitScale 1 and numberHeight2 3, a table value
                // c gives a first centre of c and a second centre of 3c.
                InterpreterRuntime.NullableAssigner.Assign(ref firstCenter, InterpreterRuntime.NumericConstants.GetDouble(159156) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondCenter, InterpreterRuntime.NumericConstants.GetDouble(159164) * unitScale * numberHeight2);
                // Curves use the same cutting feed as the straight segments around them.
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // The centres are passed as secondCenter and then firstCenter, the reverse of the
                // axis order. The final boolean is true only when its table integer is non-zero.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, secondCenter, firstCenter, null, null, InterpreterRuntime.NumericConstants.GetInt(159172) != 0);
            }
            else
            {
                // For any engravingType that does not match, the same scaling rules are used, with
                // separate table entries for the end point and the centres.
                InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159176) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159184) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref firstCenter, InterpreterRuntime.NumericConstants.GetDouble(159192) * unitScale);
                // The second centre is multiplied by numberHeight2 without ScaleToWidth, as in the
                // circular branch.
                InterpreterRuntime.NullableAssigner.Assign(ref secondCenter, InterpreterRuntime.NumericConstants.GetDouble(159200) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // ArcMoveWriter receives the same argument layout as CircularMoveWriter: end
                // point, feed, centres in reversed order, and a flag taken from its own table
                // integer.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, secondCenter, firstCenter, null, null, InterpreterRuntime.NumericConstants.GetInt(159208) != 0);
            }

            // A straight segment joins the first curve to the second. It starts from whichever end
            // point the chosen branch produced.
            InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159212) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159220) * unitScale) * numberHeight2);
            // The feed is reassigned before every move, even when the value has not changed.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            // This uses the same slot layout as the approach move: third, sixth and twelfth slots
            // only.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, null);

            // The second curve of stroke one is chosen by a fresh comparison of engravingType
            // against another table integer, not by reusing the earlier result.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(159228))
            {
                // End point of the second circular curve, scaled by unitScale and, on the second
                // axis, by ScaleToWidth and numberHeight2.
                InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159232) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159240) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref firstCenter, InterpreterRuntime.NumericConstants.GetDouble(159248) * unitScale);
                // The second centre again gets numberHeight2 but no ScaleToWidth.
                InterpreterRuntime.NullableAssigner.Assign(ref secondCenter, InterpreterRuntime.NumericConstants.GetDouble(159256) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // The centres are passed in reversed order, and the final flag comes from its
                // table integer compared with zero.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, secondCenter, firstCenter, null, null, InterpreterRuntime.NumericConstants.GetInt(159264) != 0);
            }
            else
            {
                // Non-matching branch of the second curve, reading its own end point and centre
                // entries.
                InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159268) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159276) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref firstCenter, InterpreterRuntime.NumericConstants.GetDouble(159284) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondCenter, InterpreterRuntime.NumericConstants.GetDouble(159292) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // This ArcMoveWriter call mirrors the circular call's argument positions.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, secondCenter, firstCenter, null, null, InterpreterRuntime.NumericConstants.GetInt(159300) != 0);
            }

            // The closing straight cut of stroke one, still at feedForPenetration.
            InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159304) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159312) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            // The last cutting move of stroke one. The tool stays at the plunge depth until the
            // numberHeight move that follows.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, null);
            #endregion

            #region Altura de número
            // Feed returns to feedRate for the move that follows the stroke.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            // Only the first positional slot (numberHeight) and the feed slot are filled. No axis
            // locals are passed.
            InterpreterRuntime.LinearMoveWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
            #endregion

            #region Aproximación al segundo trazo
            // Approach to stroke two at feedRate, starting from the position left by the
            // numberHeight move. The end point is built with the same scaling as the other points.
            InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159320) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159328) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            // Same third, sixth and twelfth slot layout as the first approach.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, null);
            #endregion

            #region Penetración
            // The second plunge repeats the first one, recomputing -Depth * DepthFactor. Changing
            // one plunge without the other would give the two strokes different depths.
            InterpreterRuntime.NullableAssigner.Assign(ref depthAxis, -Depth * DepthFactor);
            // BaseHeight again fills the feed slot of the plunge.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, BaseHeight);
            // As with the first plunge, only depthAxis and the feed are passed.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depthAxis, null, null, null, null, feed, null, null, null);
            #endregion

            #region Segundo trazo
            // Stroke two follows the pattern curve, line, curve, line. Unlike stroke one, it
            // starts with a curve right after the plunge. engravingType is compared with a new
            // table integer here.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(159336))
            {
                // End point of the first curve of stroke two.
                InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159340) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159348) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref firstCenter, InterpreterRuntime.NumericConstants.GetDouble(159356) * unitScale);
                // Second centre scaled by numberHeight2 without ScaleToWidth.
                InterpreterRuntime.NullableAssigner.Assign(ref secondCenter, InterpreterRuntime.NumericConstants.GetDouble(159364) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // Reversed centre order and a flag from its table integer, as in stroke one.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, secondCenter, firstCenter, null, null, InterpreterRuntime.NumericConstants.GetInt(159372) != 0);
            }
            else
            {
                // Non-matching branch, reading its own table entries for the end point and
                // centres.
                InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159376) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159384) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref firstCenter, InterpreterRuntime.NumericConstants.GetDouble(159392) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondCenter, InterpreterRuntime.NumericConstants.GetDouble(159400) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // ArcMoveWriter call with the same layout as the circular branch.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, secondCenter, firstCenter, null, null, InterpreterRuntime.NumericConstants.GetInt(159408) != 0);
            }

            // A straight segment between the two curves of stroke two.
            InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159412) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159420) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            // Cut at feedForPenetration in the third, sixth and twelfth slots.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, null);

            // The last curve selection, once more comparing engravingType with a separate table
            // integer.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(159428))
            {
                // End point of the final circular curve.
                InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159432) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159440) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref firstCenter, InterpreterRuntime.NumericConstants.GetDouble(159448) * unitScale);
                // Second centre gets numberHeight2 but no ScaleToWidth.
                InterpreterRuntime.NullableAssigner.Assign(ref secondCenter, InterpreterRuntime.NumericConstants.GetDouble(159456) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // Flag is true when its table integer is non-zero. Centres are passed second
                // first.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, secondCenter, firstCenter, null, null, InterpreterRuntime.NumericConstants.GetInt(159464) != 0);
            }
            else
            {
                // Non-matching branch of the final curve, with its own table entries.
                InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159468) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159476) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref firstCenter, InterpreterRuntime.NumericConstants.GetDouble(159484) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondCenter, InterpreterRuntime.NumericConstants.GetDouble(159492) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // ArcMoveWriter call with the same argument layout as the others.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, secondCenter, firstCenter, null, null, InterpreterRuntime.NumericConstants.GetInt(159500) != 0);
            }

            // The final straight cut of stroke two, ending at the last table point.
            InterpreterRuntime.NullableAssigner.Assign(ref firstAxis, InterpreterRuntime.NumericConstants.GetDouble(159504) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref secondAxis, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(159512) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            // The last cutting move. The tool is still at the plunge depth when this call returns.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, firstAxis, null, null, secondAxis, null, null, null, null, null, feed, null, null, null);
            #endregion

            #region Altura de número
            // Feed goes back to feedRate for the closing move, just as after stroke one.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            // The method ends with this numberHeight move, which passes only that value and the
            // feed. Nothing is written after it.
            InterpreterRuntime.LinearMoveWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
            #endregion
        }

        #endregion
    }
}
