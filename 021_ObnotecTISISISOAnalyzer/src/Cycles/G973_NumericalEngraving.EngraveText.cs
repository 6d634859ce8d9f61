/*
 * Walks the characters of BlockText and turns each one into engraving output, then advances an
 * accumulated position and writes it out. Both text routines share one shape: take a substring at
 * the running index, choose a width correction, dispatch to one of two routines per recognised
 * character depending on EngravingType, then update and write the position. EngraveText and
 * EngraveTextAlternate differ in how they seed the position, how they grow it, and which argument
 * slot of StaticHolder0182.Write receives it. BeginEngraving and EndEngraving each write fixed
 * embedded values plus one stored property through StaticHolder0182.Write and
 * InstanceHolder466.Write.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Singletons;


namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Emits one character routine per step of the text loop and follows each with a
        /// positioning write whose value builds on the previous step's position.
        /// </summary>
        private void EngraveText()
        {
            // Starting index for the scan; if it is already at or beyond Count the loop body never
            // runs and nothing is written.
            int index = EmbeddedDataReader.ReadInt32(239204);
            double position = FeedForPenetration;
            // The initial value is never read, because the top of every iteration assigns the
            // width correction before it is used.
            double correccionWidth = EmbeddedDataReader.ReadDouble(239208);
            string caracter;
            // A single nullable reused across iterations; each pass assigns it just before the
            // write.
            double? offset = null;

            // The step comes from embedded data rather than being fixed at one, so the cursor may
            // jump several characters per pass.
            for (; index < Count; index += EmbeddedDataReader.ReadInt32(239272))
            {
                // Reads a slice of BlockText at the current index whose length comes from embedded
                // data, and compares it against the resource strings below.
                caracter = SingletonHolder077.Substring(BlockText, index, EmbeddedDataReader.ReadInt32(239216));

                // Picks the width correction for this character: one resource string gets twice
                // CurveFactor, every other character gets Coefficient plus
                // DefaultStartPointZValue.
                if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(19338)))
                    correccionWidth = CurveFactor + CurveFactor;
                else
                    correccionWidth = Coefficient + DefaultStartPointZValue;

                // Each recognised character has two candidate routines, and EngravingType compared
                // with a per-character embedded value selects one. A character matching no branch
                // calls nothing, but the position is still advanced and written below.
                if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(10163)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239220))
                        GenerateBlocks();
                    else
                        BuildEngravingSteps();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(11239)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239224))
                        EmitPrimaryNumbering();
                    else
                        EmitNumberLayout();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(11404)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239228))
                        EmitTypedNumbering();
                    else
                        EmitEngravingPass();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(11412)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239232))
                        BuildEngravingMoves2();
                    else
                        GenerateEngravingCode();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(8442)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239236))
                        EmitEngravingBlocks2();
                    else
                        BuildEngravingCommands5();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(37501)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239240))
                        BuildCycleBlocks();
                    else
                        BuildEngravingMoves3();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(37504)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239244))
                        BuildCommands();
                    else
                        GenerateEngravingCode2();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(37507)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239248))
                        GenerateCommands();
                    else
                        EmitBlocks();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(9867)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239252))
                        BuildEngravingMoves6();
                    else
                        RunNumericalEngraving();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(8341)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239256))
                        BuildEngravingCommands4();
                    else
                        EngraveNumber();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(19338)))
                {
                    // Compares against the same resource string as the width check at the top of
                    // the loop, so this branch pairs with the doubled CurveFactor correction.
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239260))
                        EmitEngravingBlocks4();
                    else
                        BuildEngravingBlocks();
                }

                // The absolute value drops the previous position's sign before the correction is
                // added, so the result's sign depends only on the embedded factor. For example, a
                // previous position of -2 and a correction times unitScale of 3 gives (2 + 3) = 5
                // before scaling.
                position = (PenRack.Abs(position) + correccionWidth * unitScale) * EmbeddedDataReader.ReadDouble(239264);

                Sentinel114.Assign(ref offset, position);
                // The position goes into the fourth argument slot; the other slots are passed as
                // null.
                StaticHolder0182.Write(this, null, null, offset, null);
            }
        }

        /// <summary>
        /// Same per-character dispatch as EngraveText, with a different routine set and a position
        /// that accumulates instead of being rebuilt from its absolute value.
        /// </summary>
        private void EngraveTextAlternate()
        {
            int index = EmbeddedDataReader.ReadInt32(239276);
            double position;
            // The starting position depends on EngravingType. In the matching case it is computed
            // by SpeedUD from CenterX and InitialValue reduced by engravingDepth times an embedded
            // factor; otherwise it is DefaultStart.
            if (EngravingType == EmbeddedDataReader.ReadInt32(239280))
                position = SingletonHolder058.SpeedUD(this, CenterX, InitialValue - engravingDepth * EmbeddedDataReader.ReadDouble(239284));
            else
                position = DefaultStart;

            // Like the width in EngraveText, this value is replaced at the top of every iteration
            // before it is read.
            double correccion = EmbeddedDataReader.ReadDouble(239292);
            string caracter;
            double? offset = null;

            for (; index < Count; index += EmbeddedDataReader.ReadInt32(239372))
            {
                caracter = SingletonHolder077.Substring(BlockText, index, EmbeddedDataReader.ReadInt32(239300));

                // Uses the same width rule as EngraveText: double CurveFactor for one resource
                // string, Coefficient plus DefaultStartPointZValue for everything else.
                if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(19338)))
                    correccion = CurveFactor + CurveFactor;
                else
                    correccion = Coefficient + DefaultStartPointZValue;

                if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(10163)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239304))
                        GenerateCommands2();
                    else
                        EmitCycleBlocks();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(11239)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239308))
                        EmitEngravingSegment();
                    else
                        WriteNumberLinesSingle();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(11404)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239312))
                        EmitEngravingByType();
                    else
                        WriteNumberLinesByType();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(11412)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239316))
                        BuildEngravingSequence3();
                    else
                        BuildEngravingBlocks3();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(8442)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239320))
                        BuildEngravingBlocks2();
                    else
                        EmitEngravingBlocks3();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(37501)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239324))
                        GenerateEngravingBlocks();
                    else
                        GenerateEngravingMoves();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(37504)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239328))
                        EmitEngravingSequence();
                    else
                        GenerateEngravingBlocks2();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(37507)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239332))
                        BuildEngravingMoves();
                    else
                        EmitEngravingBlocks();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(9867)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239336))
                        RunEngraving();
                    else
                        BuildEngravingMoves4();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(8341)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239340))
                        BuildEngravingCycle2();
                    else
                        EmitEngraving();
                }
                else if (InstanceHolder992.AreEqual(caracter, StringResources.ReadString(19338)))
                {
                    if (EngravingType == EmbeddedDataReader.ReadInt32(239344))
                        EmitCommands();
                    else
                        EmitNumericalEngraving();
                }

                // This test reads the engravingType field, while the branch tests above and below
                // read the EngravingType property. In the matching case the step is additionally
                // multiplied by an embedded factor.
                if (engravingType == EmbeddedDataReader.ReadInt32(239348))
                    position += correccion * unitScale * EmbeddedDataReader.ReadDouble(239352);
                else
                    position += correccion * unitScale;

                // Selects which argument slot of the write receives the position, and whether
                // dwell calls surround it.
                if (EngravingType == EmbeddedDataReader.ReadInt32(239360))
                {
                    // The first dwell uses an embedded value; the second, after the write, uses
                    // CurrentDepth.
                    SelfHolder086.Dwell(this, EmbeddedDataReader.ReadDouble(239364));
                    // In this branch the position is passed through ScaleToHeight before being
                    // written, and it goes into the fourth argument slot.
                    Sentinel114.Assign(ref offset, ScaleToHeight(position));
                    StaticHolder0182.Write(this, null, null, null, offset);
                    SelfHolder086.Dwell(this, CurrentDepth);
                }
                else
                {
                    Sentinel114.Assign(ref offset, position);
                    // In this branch the raw accumulated position goes into the second argument
                    // slot.
                    StaticHolder0182.Write(this, null, offset, null, null);
                }
            }
        }

        /// <summary>
        /// Writes embedded start values and FeedForPenetration through two separate Write calls.
        /// </summary>
        private void BeginEngraving()
        {
            // Calls WorkplaceControlZSecondNeg only when DefaultSensValue equals the embedded
            // value; otherwise this step is skipped.
            if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239376))
            {
                Sentinel54.WorkplaceControlZSecondNeg(this);
            }
            // Both start coordinates are fixed embedded values and do not depend on any state of
            // the cycle.
            double? startX = EmbeddedDataReader.ReadDouble(239380);
            double? startY = EmbeddedDataReader.ReadDouble(239388);
            double? value = null;
            Sentinel114.Assign(ref value, EmbeddedDataReader.ReadDouble(239396));
            // The two start values fill the first two argument slots and the embedded value fills
            // the fourth.
            StaticHolder0182.Write(this, startX, startY, null, value);

            // The same nullable is reused for the second write, now carrying FeedForPenetration
            // into the third argument slot of the fourteen-argument call.
            Sentinel114.Assign(ref value, FeedForPenetration);
            InstanceHolder466.Write(this, null, null, value, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Optionally dwells, then writes three embedded values and passes InitialValue to the
        /// fourteen-argument Write.
        /// </summary>
        private void EndEngraving()
        {
            // The dwell with an embedded duration happens only for the matching EngravingType.
            if (EngravingType == EmbeddedDataReader.ReadInt32(239404))
            {
                SelfHolder086.Dwell(this, EmbeddedDataReader.ReadDouble(239408));
            }
            double? first = null;
            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(239416));
            double? second = null;
            Sentinel114.Assign(ref second, EmbeddedDataReader.ReadDouble(239424));
            double? third = null;
            Sentinel114.Assign(ref third, EmbeddedDataReader.ReadDouble(239432));
            // The arguments are not in declaration order: second goes into the second slot, first
            // into the third, and third into the fourth.
            StaticHolder0182.Write(this, null, second, first, third);

            // InitialValue fills only the first argument slot; every other slot is null.
            InstanceHolder466.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

    }
}
