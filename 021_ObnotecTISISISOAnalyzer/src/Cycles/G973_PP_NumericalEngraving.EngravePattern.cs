/*
 * Walks a label string one slice at a time and, for each slice matching one of eleven resource
 * strings, calls one of two per-character routines chosen by comparing PrimaryMode with an
 * embedded value. It then advances a running position by that character's width and passes it to
 * Goto. The forward and reverse walks share the width rule and the eleven matches, but call
 * different routines and feed the position into different Goto arguments. RunNumericalEngraving is
 * a separate short sequence: an optional SetMirrorCoord, a Goto with three embedded coordinates,
 * then a Goto carrying PenetrationFeed.
 */
using Singletons;
using System;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Starts the running position from PenetrationFeed. Each slice of LabelText runs its
        /// routine and then moves through the third Goto argument, so characters are laid out one
        /// after another along that coordinate.
        /// </summary>
        private void EngravePatternForward()
        {
            // Start index, loop step and slice length are all read from embedded data rather than
            // fixed in code.
            int index = EmbeddedDataReader.ReadInt32(147216);
            double position = this.PenetrationFeed;
            double charWidth = EmbeddedDataReader.ReadDouble(147220);
            // The loop is bounded by MachiningModeValue, not by LabelText.Length. If index plus
            // the slice length passes the end of LabelText, Substring throws
            // ArgumentOutOfRangeException.
            for (; index < this.MachiningModeValue; index += EmbeddedDataReader.ReadInt32(147300))
            {
                string digit = this.LabelText.Substring(index, EmbeddedDataReader.ReadInt32(147228));
                // The width is decided before dispatch. Slices equal to resource string 19338 take
                // twice ReferenceSpeed, and every other slice, matched or not, takes ReferenceFeed
                // plus ReferenceZ. The same string is also the last branch of the chain below.
                if (digit == StringResources.ReadString(19338))
                {
                    charWidth = this.ReferenceSpeed + this.ReferenceSpeed;
                }
                else
                {
                    charWidth = this.ReferenceFeed + this.ReferenceZ;
                }
                // A slice that matches none of the eleven strings runs no routine but still
                // advances the position by its width, so it leaves a gap.
                if (digit == StringResources.ReadString(10163))
                {
                    // Each branch compares PrimaryMode with its own embedded value, so the choice
                    // between its two routines is made per branch.
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147232))
                    {
                        this.GenerateEngravingCommands();
                    }
                    else
                    {
                        this.BuildEngravingMoves4();
                    }
                }
                else if (digit == StringResources.ReadString(11239))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147236))
                    {
                        this.BuildFirstPass();
                    }
                    else
                    {
                        this.BuildEngravingPassOne();
                    }
                }
                else if (digit == StringResources.ReadString(11404))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147240))
                    {
                        this.BuildSecondPass();
                    }
                    else
                    {
                        this.BuildEngravingPassTwo();
                    }
                }
                else if (digit == StringResources.ReadString(11412))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147244))
                    {
                        this.GenerateEngravingMoves();
                    }
                    else
                    {
                        this.GenerateEngravingSequence();
                    }
                }
                else if (digit == StringResources.ReadString(8442))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147248))
                    {
                        this.BuildEngravingMoves2();
                    }
                    else
                    {
                        this.EmitNumericalEngraving();
                    }
                }
                else if (digit == StringResources.ReadString(37501))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147252))
                    {
                        this.BuildEngravingSequence9();
                    }
                    else
                    {
                        this.BuildEngravingPath();
                    }
                }
                else if (digit == StringResources.ReadString(37504))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147256))
                    {
                        this.EmitEngravingSequence2();
                    }
                    else
                    {
                        this.BuildEngravingPath2();
                    }
                }
                else if (digit == StringResources.ReadString(37507))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147260))
                    {
                        this.BuildEngravingSequence5();
                    }
                    else
                    {
                        this.BuildEngravingSequence3();
                    }
                }
                else if (digit == StringResources.ReadString(9867))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147264))
                    {
                        this.BuildEngravingSequence8();
                    }
                    else
                    {
                        this.BuildEngravingSequence6();
                    }
                }
                else if (digit == StringResources.ReadString(8341))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147268))
                    {
                        this.BuildEngravingSequence7();
                    }
                    else
                    {
                        this.ExecuteEngraving();
                    }
                }
                else if (digit == StringResources.ReadString(19338))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147272))
                    {
                        this.BuildEngravingCommands5();
                    }
                    else
                    {
                        this.EmitEngravingMoves();
                    }
                }
                // The magnitude of the previous position is grown by the scaled width, then
                // multiplied by an embedded factor k. For example, position -3, charWidth 2.5 and
                // unitScale 1 give (3 + 2.5) * k = 5.5k.
                position = (Math.Abs(position) + charWidth * this.unitScale) * EmbeddedDataReader.ReadDouble(147276);
                // When PrimaryMode matches, x is set to an embedded value before the move and set
                // to ExtraDistance after it, so the Goto sees the temporary value.
                if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147284))
                {
                    this.x = EmbeddedDataReader.ReadDouble(147288);
                }
                // Only the third argument is given; it carries the freshly computed position.
                this.Goto(null, null, position, null);
                // This restore uses its own embedded comparison, separate from the check above.
                if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147296))
                {
                    this.x = this.ExtraDistance;
                }
            }
        }

        /// <summary>
        /// Mirror of the forward walk. It uses a different set of routines for each character and
        /// moves through the second or fourth Goto argument, depending on PrimaryMode.
        /// </summary>
        private void EngravePatternReverse()
        {
            int index = EmbeddedDataReader.ReadInt32(147304);
            double position;
            // The starting position depends on PrimaryMode. One case derives it from
            // StartPointYValue and numberHeight reduced by Depth times an embedded factor; the
            // other uses FeedForPenetrationValue.
            if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147308))
            {
                position = this.Abs(this.StartPointYValue, this.numberHeight - this.Depth * EmbeddedDataReader.ReadDouble(147312));
            }
            else
            {
                position = this.FeedForPenetrationValue;
            }
            double charWidth = EmbeddedDataReader.ReadDouble(147320);
            // Same bound and Substring precondition as the forward loop.
            for (; index < this.MachiningModeValue; index += EmbeddedDataReader.ReadInt32(147400))
            {
                string digit = this.LabelText.Substring(index, EmbeddedDataReader.ReadInt32(147328));
                // Same width rule as the forward walk: twice ReferenceSpeed for resource string
                // 19338, ReferenceFeed plus ReferenceZ otherwise.
                if (digit == StringResources.ReadString(19338))
                {
                    charWidth = this.ReferenceSpeed + this.ReferenceSpeed;
                }
                else
                {
                    charWidth = this.ReferenceFeed + this.ReferenceZ;
                }
                // Unmatched slices again skip dispatch but still advance the position below.
                if (digit == StringResources.ReadString(10163))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147332))
                    {
                        this.GenerateEngravingMoves2();
                    }
                    else
                    {
                        this.EmitEngravingSequence();
                    }
                }
                else if (digit == StringResources.ReadString(11239))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147336))
                    {
                        this.AppendMainPass();
                    }
                    else
                    {
                        this.DeuxTierVertical();
                    }
                }
                else if (digit == StringResources.ReadString(11404))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147340))
                    {
                        this.AppendAlternatePass();
                    }
                    else
                    {
                        this.TroisTierVertical();
                    }
                }
                else if (digit == StringResources.ReadString(11412))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147344))
                    {
                        this.RunNumericalEngraving2();
                    }
                    else
                    {
                        this.BuildEngravingCommands3();
                    }
                }
                else if (digit == StringResources.ReadString(8442))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147348))
                    {
                        this.BuildEngravingSequence2();
                    }
                    else
                    {
                        this.EmitEngravingBlocks2();
                    }
                }
                else if (digit == StringResources.ReadString(37501))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147352))
                    {
                        this.EmitEngravingMoves2();
                    }
                    else
                    {
                        this.BuildEngravingPath3();
                    }
                }
                else if (digit == StringResources.ReadString(37504))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147356))
                    {
                        this.GenerateEngravingSequence2();
                    }
                    else
                    {
                        this.EmitEngravingSequence3();
                    }
                }
                else if (digit == StringResources.ReadString(37507))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147360))
                    {
                        this.EmitEngravingBlocks();
                    }
                    else
                    {
                        this.BuildEngravingCommands();
                    }
                }
                else if (digit == StringResources.ReadString(9867))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147364))
                    {
                        this.BuildEngravingSequence4();
                    }
                    else
                    {
                        this.BuildEngravingMoves3();
                    }
                }
                else if (digit == StringResources.ReadString(8341))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147368))
                    {
                        this.GenerateEngravingCommands2();
                    }
                    else
                    {
                        this.EmitEngravingPath();
                    }
                }
                else if (digit == StringResources.ReadString(19338))
                {
                    if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147372))
                    {
                        this.BuildEngravingMoves();
                    }
                    else
                    {
                        this.GenerateEngravingPath();
                    }
                }
                // Unlike the forward walk, the position is accumulated without Math.Abs. When
                // engravingType matches, each step is also scaled by an extra embedded factor. For
                // example, charWidth 2.5 and unitScale 2 add 5 per character, or 5 times that
                // factor.
                if (this.engravingType == EmbeddedDataReader.ReadInt32(147376))
                {
                    position += charWidth * this.unitScale * EmbeddedDataReader.ReadDouble(147380);
                }
                else
                {
                    position += charWidth * this.unitScale;
                }
                // Chooses the axis of the move. The matching mode sends the position through
                // ScaleToWidth into the fourth argument; the other sends it unchanged as the
                // second.
                if (this.PrimaryMode == EmbeddedDataReader.ReadInt32(147388))
                {
                    // x holds the embedded value only for this one Goto and is set to
                    // ExtraDistance right after.
                    this.x = EmbeddedDataReader.ReadDouble(147392);
                    this.Goto(null, null, null, this.ScaleToWidth(position));
                    this.x = this.ExtraDistance;
                }
                else
                {
                    this.Goto(null, position, null, null);
                }
            }
        }

        /// <summary>
        /// Performs a fixed three-step sequence, whose order is kept: the optional mirror call, the
        /// coordinate move, then the move carrying PenetrationFeed.
        /// </summary>
        private void RunNumericalEngraving()
        {
            // SetMirrorCoord runs only when SensOfNumber equals the embedded value, and always
            // before both moves.
            if (this.SensOfNumber == EmbeddedDataReader.ReadInt32(147404))
            {
                this.SetMirrorCoord();
            }
            // The first, second and fourth arguments come from embedded data; the third is left
            // null.
            this.Goto(EmbeddedDataReader.ReadDouble(147408), EmbeddedDataReader.ReadDouble(147416), null, EmbeddedDataReader.ReadDouble(147424));
            // Uses the fourteen-argument Goto overload with only the third argument set, to
            // PenetrationFeed, after the coordinate move above.
            this.Goto(null, null, this.PenetrationFeed, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
