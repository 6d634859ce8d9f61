/*
 * Turns each spindle's recorded positions into post-processed text, one block per spindle that has
 * any positions. For each such spindle it makes sure postProcessorResult has a PostProcessorCode
 * entry. It then writes a header, walks the positions in ascending Pos order appending formatted
 * lines, and ends with a footer. Every appended line is paired with a matching Add*Line call on
 * that spindle's TableChannelSizePto from ChannelSizes, so the table's tally follows the text.
 * Values carried from one position to the next (state, lastPosition, lastFeed, lastToolNumber,
 * previous, pendingStart) decide whether a position is skipped and which lines close the old state
 * and open the new one.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using App.Holders;
using TISIS.Generator.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.DNCLib.Part.Data;

namespace TISIS.Generator
{
    public partial class Generator
    {
        /// <summary>
        /// Escribe el código post procesado de cada husillo a partir de sus posiciones.
        /// </summary>
        private void WriteSpindleCode(Program program, GeneratorResult result, PostProcessorResult postProcessorResult)
        {
            #region Variables
            // The footer and all format strings are read once, before any spindle is processed.
            // Each format's placeholders must fit the argument count passed to AppendFormat below,
            // or AppendFormat throws FormatException.
            string headerFormat = EmbeddedStringReader.ReadString(738);
            string footerText = EmbeddedStringReader.ReadString(727);
            string positionFormat = EmbeddedStringReader.ReadString(803);
            string strokeFormat = EmbeddedStringReader.ReadString(830);
            string entryFormat = EmbeddedStringReader.ReadString(851);
            string parameterFormat = EmbeddedStringReader.ReadString(878);
            string splitParameterFormat = EmbeddedStringReader.ReadString(937);
            string secondKindFormat = EmbeddedStringReader.ReadString(1008);
            string shortParameterFormat = EmbeddedStringReader.ReadString(1031);
            string firstKindFormat = EmbeddedStringReader.ReadString(1068);
            string speedFormat = EmbeddedStringReader.ReadString(1087);
            string transitionFormat = EmbeddedStringReader.ReadString(1120);
            #endregion

            // Obtenemos la velocidad del corte.
            int cuttingSpeed = program.Surfacevelocityltheo * EmbeddedResourceReader.ReadInt32(552) + EmbeddedResourceReader.ReadInt32(556);

            // Obtenemos información de las posiciones de los husillos
            Dictionary<Spindle, List<SpindlePosition>> spindlesTimes = result.SpindlesTimes;
            // Spindles whose position list is empty are filtered out here, so this method gives
            // them no header, footer, channel count or PostProcessorCode entry.
            var spindlePositions = spindlesTimes.Where(spindlePosition => spindlePosition.Value.Count > 0);

            // Iteramos por cada Spindle
            foreach (var spindlePosition in spindlePositions)
            {
                // The entry is added only when the spindle's ID is missing, so the indexer lookup
                // below finds a value instead of throwing KeyNotFoundException.
                if (!postProcessorResult.GetPostProcessorCode().ContainsKey(spindlePosition.Key.ID))
                {
                    postProcessorResult.GetPostProcessorCode().Add(spindlePosition.Key.ID, new PostProcessorCode());
                }

                // Obtenemos información para el husillo actual.
                PostProcessorCode postProcessorCode = postProcessorResult.GetPostProcessorCode()[spindlePosition.Key.ID];

                // Obtenemos la tabla de tamaño de canales Pto.
                TableChannelSizePto channelSizePto = this.ChannelSizes[spindlePosition.Key.ID];

                // These tracking values restart from resource-read defaults for every spindle.
                // lastPosition is the furthest position already emitted, lastFeed is the feed of
                // the last speed or position line, and lastToolNumber is the tool of the last
                // plain position line.
                double lastPosition = EmbeddedResourceReader.ReadDouble(560);
                double lastFeed = EmbeddedResourceReader.ReadDouble(568);
                int lastToolNumber = EmbeddedResourceReader.ReadInt32(576);

                // Lines are appended straight into the spindle's CodigoPostProcesado builder, so
                // the text lands in postProcessorCode without a separate assignment.
                StringBuilder sbPostProcessed = postProcessorCode.CodigoPostProcesado;

                // Cabecera del código post procesado
                sbPostProcessed.AppendFormat(headerFormat, cuttingSpeed, spindlePosition.Key.ToString());
                // The header line is counted in the channel size table. Every later AppendFormat
                // is followed by the Add*Line call for its kind of line in the same way.
                channelSizePto.AddHeaderLine();

                // ChannelCount grows by a resource-read amount once per spindle that gets a block,
                // and the sum is cast back to short.
                postProcessorResult.ChannelCount = (short)(postProcessorResult.ChannelCount + EmbeddedResourceReader.ReadInt32(580));

                // state holds the Id of the last SpindleFunction whose opening was handled.
                // previous is the last position that passed the skip check. pendingStart marks
                // that the entry block has not run yet.
                EnumSpindleState state = (EnumSpindleState)EmbeddedResourceReader.ReadInt32(584);
                SpindlePosition previous = null;
                bool pendingStart = EmbeddedResourceReader.ReadInt32(588) != 0;

                // Positions are handled sorted by Pos, which the lastPosition comparisons rely on.
                // Equal positions keep their list order because OrderBy is a stable sort.
                foreach (SpindlePosition sp in spindlePosition.Value.OrderBy(actualSpindlePosition => actualSpindlePosition.Pos))
                {
                    if (pendingStart)
                    {
                        // pendingStart is reassigned from a resource value, and that value decides
                        // whether later positions run this entry block again.
                        pendingStart = EmbeddedResourceReader.ReadInt32(592) != 0;

                        SpindleFunction startFunction = sp.Function as SpindleFunction;
                        // The entry line uses the first position's SpindleFunction Speed when it
                        // has one, otherwise a resource-read default speed. Its position argument
                        // is a resource-read integer, not sp.Pos.
                        double startSpeed = startFunction == null ? EmbeddedResourceReader.ReadDouble(600) : startFunction.Speed;

                        sbPostProcessed.AppendFormat(entryFormat, EmbeddedResourceReader.ReadInt32(596), startSpeed);
                        channelSizePto.AddMoveLine();

                        if (sp.Function is SpindleFunction)
                        {
                            // A first position close to zero, with a stroke above a threshold and
                            // a specific function Id, gets its stroke line written at once.
                            // lastPosition jumps to the stroke end and the rest of the loop body
                            // is skipped, so state stays unchanged for it.
                            if (Math.Abs(sp.Pos) < EmbeddedResourceReader.ReadDouble(608) &&
                                sp.Function.Stroke > EmbeddedResourceReader.ReadDouble(616) &&
                                (int)((SpindleFunction)sp.Function).Id == EmbeddedResourceReader.ReadInt32(624))
                            {
                                sbPostProcessed.AppendFormat(strokeFormat,
                                    (int)Math.Round(sp.Function.Stroke * EmbeddedResourceReader.ReadDouble(628)),
                                    sp.Feed);
                                channelSizePto.AddMoveLine();

                                // For example, Pos 0 with Stroke 12.5 gives lastPosition 12.5,
                                // rounded to a resource-read digit count. Later positions up to
                                // 12.5 then go through the skip check below.
                                lastPosition = Math.Round(sp.Pos + sp.Function.Stroke, EmbeddedResourceReader.ReadInt32(636));
                                previous = sp;
                                continue;
                            }
                        }
                    }

                    // Se descartan las posiciones que no aportan cambios
                    if (sp.Pos <= lastPosition)
                    {
                        // A position at or behind lastPosition is dropped when it and previous
                        // both carry SpindleFunctions with the same Id. If both carry
                        // SpindleFunctions with different Ids, it is kept. If either lacks one, it
                        // is dropped when its Selected value equals previous's.
                        if (previous?.Function is SpindleFunction && sp.Function is SpindleFunction)
                        {
                            if (((SpindleFunction)previous.Function).Id == ((SpindleFunction)sp.Function).Id)
                            {
                                continue;
                            }
                        }
                        else if (previous?.Selected == sp.Selected)
                        {
                            continue;
                        }
                    }

                    // Every position that passes the skip check becomes previous, even when
                    // nothing is written for it below.
                    previous = sp;

                    if (sp.Function is SpindleFunction)
                    {
                        SpindleFunction function = (SpindleFunction)sp.Function;

                        // Only a change of function Id writes lines that close the old state and
                        // open the new one. A repeated Id goes to the else branch further down.
                        if (state != function.Id)
                        {
                            // extraOffset adds a margin when the new position lies within
                            // Settings.Offset of lastPosition. With Offset 2, lastPosition 5 and
                            // Pos 10 give 5 >= 8, false, so the default stays. lastPosition 9 and
                            // Pos 10 give 9 >= 8, true, so extraOffset is 2, and it becomes 4 if
                            // |9 - 10| is below the resource-read threshold.
                            double extraOffset = EmbeddedResourceReader.ReadDouble(640);
                            if (lastPosition >= sp.Pos - this.Settings.Offset)
                            {
                                extraOffset = this.Settings.Offset;
                                if (Math.Abs(lastPosition - sp.Pos) < EmbeddedResourceReader.ReadDouble(648))
                                {
                                    extraOffset += this.Settings.Offset;
                                }
                            }

                            // Cierre del estado anterior
                            if ((int)state == EmbeddedResourceReader.ReadInt32(660))
                            {
                                // In this closing branch the stroke line is written only when the
                                // rounded point Offset before the new position is still ahead of
                                // lastPosition. Otherwise no close line is written at all.
                                if (Math.Round(sp.Pos - this.Settings.Offset, EmbeddedResourceReader.ReadInt32(676)) > lastPosition)
                                {
                                    sbPostProcessed.AppendFormat(strokeFormat,
                                        (int)Math.Round((sp.Pos - this.Settings.Offset) * EmbeddedResourceReader.ReadDouble(680)),
                                        function.Speed);
                                    channelSizePto.AddMoveLine();
                                }
                            }
                            else if ((int)state == EmbeddedResourceReader.ReadInt32(664))
                            {
                                // Close lines for the other states are placed at Pos - Offset +
                                // extraOffset, then scaled to an integer by a resource-read
                                // factor. With a one-Offset margin this lands exactly on Pos; with
                                // the default margin it stays Offset before Pos.
                                sbPostProcessed.AppendFormat(firstKindFormat,
                                    (int)Math.Round((sp.Pos - this.Settings.Offset + extraOffset) * EmbeddedResourceReader.ReadDouble(712)));
                                channelSizePto.AddFirstKindLine();
                            }
                            else if ((int)state == EmbeddedResourceReader.ReadInt32(668))
                            {
                                // For this state the type of close line follows the new function's
                                // Operation.Kind. A Kind that matches neither value writes no
                                // close line.
                                if ((int)function.Operation.Kind == EmbeddedResourceReader.ReadInt32(688))
                                {
                                    sbPostProcessed.AppendFormat(firstKindFormat,
                                        (int)Math.Round((sp.Pos - this.Settings.Offset + extraOffset) * EmbeddedResourceReader.ReadDouble(692)));
                                    channelSizePto.AddFirstKindLine();
                                }
                                else if ((int)function.Operation.Kind == EmbeddedResourceReader.ReadInt32(700))
                                {
                                    sbPostProcessed.AppendFormat(secondKindFormat,
                                        (int)Math.Round((sp.Pos - this.Settings.Offset + extraOffset) * EmbeddedResourceReader.ReadDouble(704)));
                                    channelSizePto.AddSecondKindLine();
                                }
                            }
                            else if ((int)state == EmbeddedResourceReader.ReadInt32(672))
                            {
                                // The transition close line uses the same Pos - Offset +
                                // extraOffset placement as the other close lines, with its own
                                // scale factor.
                                sbPostProcessed.AppendFormat(transitionFormat,
                                    (int)Math.Round((sp.Pos - this.Settings.Offset + extraOffset) * EmbeddedResourceReader.ReadDouble(720)));
                                channelSizePto.AddTransitionLine();
                            }

                            // Apertura del nuevo estado
                            if ((int)function.Id == EmbeddedResourceReader.ReadInt32(732))
                            {
                                // Opening this Id writes an entry line at Pos + extraOffset. If
                                // Stroke passes a threshold, it also writes a stroke line at the
                                // stroke end. lastPosition then moves to the stroke end whether or
                                // not that second line was written.
                                sbPostProcessed.AppendFormat(entryFormat,
                                    (int)Math.Round((sp.Pos + extraOffset) * EmbeddedResourceReader.ReadDouble(748)),
                                    sp.Feed);
                                channelSizePto.AddMoveLine();

                                if (function.Stroke > EmbeddedResourceReader.ReadDouble(756))
                                {
                                    sbPostProcessed.AppendFormat(strokeFormat,
                                        (int)Math.Round((sp.Pos + function.Stroke + extraOffset) * EmbeddedResourceReader.ReadDouble(764)),
                                        sp.Feed);
                                    channelSizePto.AddMoveLine();
                                }

                                lastPosition = Math.Round(sp.Pos + sp.Function.Stroke + extraOffset, EmbeddedResourceReader.ReadInt32(772));
                            }
                            else if ((int)function.Id == EmbeddedResourceReader.ReadInt32(740))
                            {
                                // If the new position plus its margin is past lastPosition, the
                                // parameter line goes at Pos + extraOffset. Otherwise it is pushed
                                // to Pos + Offset, and lastPosition follows to Pos + Offset, so
                                // emitted positions keep moving forward.
                                if (sp.Pos + extraOffset > lastPosition)
                                {
                                    if ((int)function.Operation.Kind == EmbeddedResourceReader.ReadInt32(776))
                                    {
                                        // The argument array's length and every index in it are
                                        // read from resources. Those indexes must stay inside the
                                        // array and match the placeholders in parameterFormat.
                                        object[] arguments = new object[EmbeddedResourceReader.ReadInt32(780)];
                                        arguments[EmbeddedResourceReader.ReadInt32(784)] =
                                            (int)Math.Round((sp.Pos + extraOffset) * EmbeddedResourceReader.ReadDouble(788));
                                        arguments[EmbeddedResourceReader.ReadInt32(796)] = function.Parameters.Mode.ToString();
                                        arguments[EmbeddedResourceReader.ReadInt32(800)] = function.Parameters.Primary;
                                        arguments[EmbeddedResourceReader.ReadInt32(804)] = function.Parameters.Secondary;
                                        arguments[EmbeddedResourceReader.ReadInt32(808)] = function.Parameters.Tertiary;
                                        sbPostProcessed.AppendFormat(parameterFormat, arguments);
                                        channelSizePto.AddParameterLine();
                                    }
                                    else if ((int)function.Operation.Kind == EmbeddedResourceReader.ReadInt32(812))
                                    {
                                        object[] arguments = new object[EmbeddedResourceReader.ReadInt32(816)];
                                        arguments[EmbeddedResourceReader.ReadInt32(820)] =
                                            (int)Math.Round((sp.Pos + extraOffset) * EmbeddedResourceReader.ReadDouble(824));
                                        arguments[EmbeddedResourceReader.ReadInt32(832)] = function.Parameters.Primary;
                                        // The split line's second position lies past the first by
                                        // Stroke divided by a resource-read divisor, and is scaled
                                        // to an integer the same way as the first.
                                        arguments[EmbeddedResourceReader.ReadInt32(836)] =
                                            (int)Math.Round((sp.Pos + extraOffset + function.Stroke / EmbeddedResourceReader.ReadDouble(840)) * EmbeddedResourceReader.ReadDouble(848));
                                        arguments[EmbeddedResourceReader.ReadInt32(856)] = function.Parameters.Secondary;
                                        arguments[EmbeddedResourceReader.ReadInt32(860)] = function.Parameters.Tertiary;
                                        sbPostProcessed.AppendFormat(splitParameterFormat, arguments);
                                        channelSizePto.AddSplitParameterLine();
                                    }

                                    // lastPosition is set to the rounded Pos without extraOffset,
                                    // although the line itself was placed at Pos + extraOffset.
                                    lastPosition = Math.Round(sp.Pos, EmbeddedResourceReader.ReadInt32(864));
                                }
                                else
                                {
                                    // These are the same two Kinds as above, but both positions
                                    // are based on Pos + Offset. A Kind matching neither writes
                                    // nothing, yet lastPosition still advances to Pos + Offset at
                                    // the end of this branch.
                                    if ((int)function.Operation.Kind == EmbeddedResourceReader.ReadInt32(868))
                                    {
                                        object[] arguments = new object[EmbeddedResourceReader.ReadInt32(872)];
                                        arguments[EmbeddedResourceReader.ReadInt32(876)] =
                                            (int)Math.Round((sp.Pos + this.Settings.Offset) * EmbeddedResourceReader.ReadDouble(880));
                                        arguments[EmbeddedResourceReader.ReadInt32(888)] = function.Parameters.Mode.ToString();
                                        arguments[EmbeddedResourceReader.ReadInt32(892)] = function.Parameters.Primary;
                                        arguments[EmbeddedResourceReader.ReadInt32(896)] = function.Parameters.Secondary;
                                        arguments[EmbeddedResourceReader.ReadInt32(900)] = function.Parameters.Tertiary;
                                        sbPostProcessed.AppendFormat(parameterFormat, arguments);
                                        channelSizePto.AddParameterLine();
                                    }
                                    else if ((int)function.Operation.Kind == EmbeddedResourceReader.ReadInt32(904))
                                    {
                                        object[] arguments = new object[EmbeddedResourceReader.ReadInt32(908)];
                                        arguments[EmbeddedResourceReader.ReadInt32(912)] =
                                            (int)Math.Round((sp.Pos + this.Settings.Offset) * EmbeddedResourceReader.ReadDouble(916));
                                        arguments[EmbeddedResourceReader.ReadInt32(924)] = function.Parameters.Primary;
                                        arguments[EmbeddedResourceReader.ReadInt32(928)] =
                                            (int)Math.Round((sp.Pos + this.Settings.Offset + function.Stroke / EmbeddedResourceReader.ReadDouble(932)) * EmbeddedResourceReader.ReadDouble(940));
                                        arguments[EmbeddedResourceReader.ReadInt32(948)] = function.Parameters.Secondary;
                                        arguments[EmbeddedResourceReader.ReadInt32(952)] = function.Parameters.Tertiary;
                                        sbPostProcessed.AppendFormat(splitParameterFormat, arguments);
                                        channelSizePto.AddSplitParameterLine();
                                    }

                                    lastPosition = Math.Round(sp.Pos + this.Settings.Offset, EmbeddedResourceReader.ReadInt32(956));
                                }
                            }
                            else if ((int)function.Id == EmbeddedResourceReader.ReadInt32(736))
                            {
                                if (sp.Pos + extraOffset > lastPosition)
                                {
                                    // The short parameter line carries only the position, the Mode
                                    // text and Primary. Its placement follows the same
                                    // ahead-or-push-forward rule as the parameter lines above.
                                    sbPostProcessed.AppendFormat(shortParameterFormat,
                                        (int)Math.Round((sp.Pos + extraOffset) * EmbeddedResourceReader.ReadDouble(960)),
                                        function.Parameters.Mode.ToString(),
                                        function.Parameters.Primary);
                                    channelSizePto.AddShortParameterLine();
                                    lastPosition = Math.Round(sp.Pos, EmbeddedResourceReader.ReadInt32(968));
                                }
                                else
                                {
                                    sbPostProcessed.AppendFormat(shortParameterFormat,
                                        (int)Math.Round((sp.Pos + this.Settings.Offset) * EmbeddedResourceReader.ReadDouble(972)),
                                        function.Parameters.Mode.ToString(),
                                        function.Parameters.Primary);
                                    channelSizePto.AddShortParameterLine();
                                    lastPosition = Math.Round(sp.Pos + this.Settings.Offset, EmbeddedResourceReader.ReadInt32(980));
                                }
                            }
                            else if ((int)function.Id == EmbeddedResourceReader.ReadInt32(744))
                            {
                                if (sp.Pos + extraOffset > lastPosition)
                                {
                                    // The speed line uses sp.Feed for the new speed.
                                    sbPostProcessed.AppendFormat(speedFormat,
                                        (int)Math.Round((sp.Pos + extraOffset) * EmbeddedResourceReader.ReadDouble(984)),
                                        sp.Feed);
                                    channelSizePto.AddSpeedLine();
                                    lastPosition = Math.Round(sp.Pos, EmbeddedResourceReader.ReadInt32(992));
                                }
                                else
                                {
                                    // When the new speed position is not ahead, the line is placed
                                    // at lastPosition + Offset, not Pos + Offset. lastPosition is
                                    // then set to Pos + Offset.
                                    sbPostProcessed.AppendFormat(speedFormat,
                                        (int)Math.Round((lastPosition + this.Settings.Offset) * EmbeddedResourceReader.ReadDouble(996)),
                                        sp.Feed);
                                    channelSizePto.AddSpeedLine();
                                    lastPosition = Math.Round(sp.Pos + this.Settings.Offset, EmbeddedResourceReader.ReadInt32(1004));
                                }

                                // Among the openings, only this Id updates lastFeed. That feed is
                                // then used for the lead-in position lines written on a tool
                                // change below.
                                lastFeed = sp.Feed;
                            }

                            // state takes the new Id only after its close and open lines are
                            // written, so the next change closes this one.
                            state = function.Id;
                        }
                        else if ((int)state != EmbeddedResourceReader.ReadInt32(1008))
                        {
                            // For a repeated Id, unless state equals a resource-read value, a
                            // stroke line at Pos is written only when the rounded stroke exceeds a
                            // threshold. lastPosition becomes the rounded Pos either way.
                            if (Math.Round(sp.Function.Stroke, EmbeddedResourceReader.ReadInt32(1016)) > EmbeddedResourceReader.ReadDouble(1020))
                            {
                                sbPostProcessed.AppendFormat(strokeFormat,
                                    (int)Math.Round(sp.Pos * EmbeddedResourceReader.ReadDouble(1028)),
                                    sp.Feed);
                                channelSizePto.AddMoveLine();
                            }

                            state = function.Id;
                            lastPosition = Math.Round(sp.Pos, EmbeddedResourceReader.ReadInt32(1036));
                        }
                    }
                    else if ((int)state != EmbeddedResourceReader.ReadInt32(1040))
                    {
                        // A position without a SpindleFunction writes plain position lines unless
                        // state equals a resource-read value. gap is its rounded distance past
                        // lastPosition.
                        double gap = Math.Round(sp.Pos - lastPosition, EmbeddedResourceReader.ReadInt32(1044));

                        // On a tool change with a gap larger than Offset, a lead-in line at Pos -
                        // Offset is written with the previous feed. Example with Offset 2 and
                        // lastPosition 10: Pos 15 gives gap 5 > 2, so a line at 13 with lastFeed,
                        // then one at 15. Pos 11 gives gap 1, so only the line at 11 is written.
                        // These positions are before scaling.
                        if (lastToolNumber != sp.ToolNumber)
                        {
                            if (gap > this.Settings.Offset)
                            {
                                sbPostProcessed.AppendFormat(positionFormat,
                                    (int)Math.Round((sp.Pos - this.Settings.Offset) * EmbeddedResourceReader.ReadDouble(1048)),
                                    lastFeed);
                                channelSizePto.AddMoveLine();
                            }
                        }

                        // The line at the position itself is always written in this branch, with
                        // its own feed and scaled by a resource-read factor.
                        sbPostProcessed.AppendFormat(positionFormat,
                            (int)Math.Round(sp.Pos * EmbeddedResourceReader.ReadDouble(1056)),
                            sp.Feed);
                        channelSizePto.AddMoveLine();

                        // All three tracking values move to this position, so the next tool
                        // comparison and lead-in feed are based on it.
                        lastPosition = Math.Round(sp.Pos, EmbeddedResourceReader.ReadInt32(1064));
                        lastFeed = sp.Feed;
                        lastToolNumber = sp.ToolNumber;
                    }
                }

                // Cierre del código post procesado
                sbPostProcessed.Append(footerText);
            }
        }
    }
}
