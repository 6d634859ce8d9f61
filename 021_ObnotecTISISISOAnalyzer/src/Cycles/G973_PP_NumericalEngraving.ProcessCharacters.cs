/*
 * Emits the machine blocks of the engraving cycle by calling shared helpers with this instance.
 * Each helper takes a long run of optional arguments, where null leaves a slot empty, and the
 * filled nullable values are set through Sentinel114.Assign first. ProcessCharacters walks
 * LabelText index by index and calls one emitter per recognised value. The SensOfNumber test picks
 * which of the pair of emitters runs. After each value it moves a running position forward by a
 * scaled step. BuildEngravingCommands4, EmitNumberLayout and EmitDepthPass emit the start,
 * positioning and depth-pass blocks. ComputeScaleFactor turns DepthValue into a ratio against a
 * width sum built from the Reference values.
 */
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Ciclo para marcar o grabar número
    /// </summary>
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        #region Metodos privados

        private void BuildEngravingCommands4()
        {
            // The first six calls emit a start sequence whatever the mode. The SensOfNumber and
            // PrimaryMode tests below only decide what follows it.
            SingletonHolder0985.Invoke(this, EngravingTypeCode);
            SliderHolder.Invoke(this, EngravingTypeCode, null);
            SelfHolder0242.Invoke(this, EmbeddedDataReader.ReadDouble(147044));

            // first and second are reused as argument slots for several calls, so each call sees
            // whatever they hold at that point.
            double? first = null;
            double? second = null;
            Sentinel114.Assign(ref first, StartPointYValue);
            Larch.Invoke(this, null, null, null, first);
            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(147052));
            InstanceHolder466.Write(this, null, null, null, null, null, first, null, null, null, null, null, null, null, null);
            InstanceHolder575.Invoke(this);

            // When SensOfNumber equals the value read here, nothing is emitted after the start
            // sequence.
            if (SensOfNumber != EmbeddedDataReader.ReadInt32(147060))
            {
                if (PrimaryMode == EmbeddedDataReader.ReadInt32(147064))
                {
                    // ExtraDistance is derived from numberHeight reduced by a multiple of Depth,
                    // then divided by a stored constant. It is not used until the SelfHolder086
                    // call at the end of this branch.
                    ExtraDistance = (numberHeight - Depth * EmbeddedDataReader.ReadDouble(147068)) / EmbeddedDataReader.ReadDouble(147076);
                    Sentinel114.Assign(ref first, FeedForPenetrationValue);
                    Sentinel114.Assign(ref second, PenetrationFeed);
                    Larch.Invoke(this, null, first, second, null);
                    InstanceHolder0502.Invoke(this);
                    SingletonHolder0873.Prepare(this);
                    Sentinel114.Assign(ref second, feedRate);
                    // first still holds the value assigned above. It is cleared so that the
                    // following Write call carries only numberHeight and feedRate.
                    first = null;
                    SingletonHolder0444.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, first, second, null, null, null);
                    Registry.Invoke(this);
                    InstanceHolder0502.Invoke(this);
                    // The stored integer is turned into a flag, where any non-zero value means
                    // true.
                    InstanceHolder073.Invoke(this, EmbeddedDataReader.ReadInt32(147084) != 0);
                    Sentinel114.Assign(ref second, EmbeddedDataReader.ReadDouble(147088));
                    Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(147096));
                    // Here the two slots carry stored constants in different argument positions
                    // from the earlier Write call: first goes before second.
                    SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, first, second, null, null, null, null, null);
                    Registry.Invoke(this);
                    SelfHolder086.Invoke(this, ExtraDistance);
                    // The return ends the method after this branch, so the next PrimaryMode test
                    // is reached only when this one fails.
                    return;
                }
                // In this mode only the flag call and the penetration-feed move are emitted, with
                // no ExtraDistance or depth pass.
                if (PrimaryMode == EmbeddedDataReader.ReadInt32(147104))
                {
                    InstanceHolder073.Invoke(this, EmbeddedDataReader.ReadInt32(147108) != 0);
                    Sentinel114.Assign(ref first, FeedForPenetrationValue);
                    Sentinel114.Assign(ref second, PenetrationFeed);
                    Larch.Invoke(this, null, first, second, null);
                }
            }
        }

        /// <summary>
        /// Returns DepthValue divided by a width sum. MachiningModeValue weights ReferenceZ, and a
        /// count reduced by a stored integer weights ReferenceFeed.
        /// </summary>
        private double ComputeScaleFactor()
        {
            double retval;
            // When the LoggerHolder test of LabelText against this resource string passes, a
            // ReferenceSpeed term is added to the sum. ProcessCharacters uses the same string to
            // choose its wider step.
            if (LoggerHolder.Call(LabelText, StringResources.ReadString(19338)))
                retval = MachiningModeValue * ReferenceZ + (MachiningModeValue - EmbeddedDataReader.ReadInt32(147112)) * ReferenceFeed + EmbeddedDataReader.ReadDouble(147116) * ReferenceSpeed;
            else
                retval = MachiningModeValue * ReferenceZ + (MachiningModeValue - EmbeddedDataReader.ReadInt32(147124)) * ReferenceFeed;
            // If the sum is zero, the double division yields infinity or NaN instead of throwing.
            return (DepthValue / retval);
        }

        private void EmitNumberLayout()
        {
            // In one orientation the height move is followed by SelfHolder118. In the other,
            // FeedForPenetrationValue goes with it in the same Larch call.
            if (SensOfNumber == EmbeddedDataReader.ReadInt32(147128))
            {
                SingletonHolder007.Invoke(this, EmbeddedDataReader.ReadInt32(147132) != 0, EmbeddedDataReader.ReadInt32(147136) != 0);
                Larch.Invoke(this, numberHeight, null, null, null);
                SelfHolder118.Invoke(this);
            }
            else
            {
                SingletonHolder007.Invoke(this, EmbeddedDataReader.ReadInt32(147140) != 0, EmbeddedDataReader.ReadInt32(147144) != 0);
                Larch.Invoke(this, numberHeight, FeedForPenetrationValue, null, null);
            }
            SingletonHolder0873.Prepare(this);
            double? feed = null;
            Sentinel114.Assign(ref feed, PenetrationFeed);
            // PenetrationFeed is passed in the third slot only. Every other slot stays null.
            InstanceHolder466.Write(this, null, null, feed, null, null, null, null, null, null, null, null, null, null, null);
        }

        private void EmitDepthPass()
        {
            // Emits a single move to numberHeight at feedRate, after the same SingletonHolder0873
            // preparation that EmitNumberLayout uses.
            SingletonHolder0873.Prepare(this);
            double? feed = null;
            Sentinel114.Assign(ref feed, feedRate);
            SingletonHolder0444.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
        }

        private void ProcessCharacters()
        {
            int index = EmbeddedDataReader.ReadInt32(147148);
            // position starts at numberHeight and only grows, by one step per pass of the loop.
            double position = numberHeight;
            double step = EmbeddedDataReader.ReadDouble(147152);
            // The loop runs while index is below MachiningModeValue. The increment is read from
            // stored data on every pass rather than fixed at 1.
            for (; index < MachiningModeValue; index += EmbeddedDataReader.ReadInt32(147212))
            {
                string value = SingletonHolder077.Call(LabelText, index, EmbeddedDataReader.ReadInt32(147160));
                // The step is recomputed for each value. For example, with ReferenceFeed 2,
                // ReferenceZ 3 and DepthFactor 0.5, the step is (2 + 3) * 0.5 = 2.5. The matching
                // string instead gives 2 * ReferenceSpeed * DepthFactor.
                if (InstanceHolder992.AreEqual(value, StringResources.ReadString(19338)))
                    step = (ReferenceSpeed + ReferenceSpeed) * DepthFactor;
                else
                    step = (ReferenceFeed + ReferenceZ) * DepthFactor;

                // Each recognised value calls one of two emitters, chosen by SensOfNumber. A value
                // that matches none of the strings emits nothing but still moves position forward
                // below.
                if (InstanceHolder992.AreEqual(value, StringResources.ReadString(10163)))
                {
                    if (SensOfNumber == EmbeddedDataReader.ReadInt32(147164))
                        BuildEngravingSequence();
                    else
                        GenerateMainBlock();
                }
                else if (InstanceHolder992.AreEqual(value, StringResources.ReadString(11239)))
                {
                    if (SensOfNumber == EmbeddedDataReader.ReadInt32(147168))
                        BuildPrimarySegments();
                    else
                        EmitFirstPass();
                }
                else if (InstanceHolder992.AreEqual(value, StringResources.ReadString(11404)))
                {
                    if (SensOfNumber == EmbeddedDataReader.ReadInt32(147172))
                        BuildSecondarySegments();
                    else
                        EmitSecondPass();
                }
                else if (InstanceHolder992.AreEqual(value, StringResources.ReadString(11412)))
                {
                    if (SensOfNumber == EmbeddedDataReader.ReadInt32(147176))
                        WriteEngravingCommands();
                    else
                        BuildEngravingCommands2();
                }
                else if (InstanceHolder992.AreEqual(value, StringResources.ReadString(8442)))
                {
                    if (SensOfNumber == EmbeddedDataReader.ReadInt32(147180))
                        EmitEngravingCommands3();
                    else
                        EmitEngravingCommands();
                }
                else if (InstanceHolder992.AreEqual(value, StringResources.ReadString(37501)))
                {
                    if (SensOfNumber == EmbeddedDataReader.ReadInt32(147184))
                        ExecuteEngraving2();
                    else
                        GenerateEngravingBlocks();
                }
                else if (InstanceHolder992.AreEqual(value, StringResources.ReadString(37504)))
                {
                    if (SensOfNumber == EmbeddedDataReader.ReadInt32(147188))
                        EmitEngravingCommands2();
                    else
                        GenerateMacroCode();
                }
                else if (InstanceHolder992.AreEqual(value, StringResources.ReadString(37507)))
                {
                    if (SensOfNumber == EmbeddedDataReader.ReadInt32(147192))
                        EmitEngravingPasses();
                    else
                        BuildEngravingBlocks();
                }
                else if (InstanceHolder992.AreEqual(value, StringResources.ReadString(9867)))
                {
                    if (SensOfNumber == EmbeddedDataReader.ReadInt32(147196))
                        EmitEngravingSequence4();
                    else
                        BuildEngravingBlocks2();
                }
                else if (InstanceHolder992.AreEqual(value, StringResources.ReadString(8341)))
                {
                    if (SensOfNumber == EmbeddedDataReader.ReadInt32(147200))
                        EmitEngraving();
                    else
                        BuildNumericalEngraving();
                }
                else if (InstanceHolder992.AreEqual(value, StringResources.ReadString(19338)))
                {
                    if (SensOfNumber == EmbeddedDataReader.ReadInt32(147204))
                        EmitEngravingMoves3();
                    else
                        GenerateEngravingSegments();
                }

                // unitScale scales the step. With a step of 2.5 and unitScale 1, a third value
                // ends at numberHeight + 7.5.
                position += step * unitScale;
                // In this orientation the move to the new position is wrapped by the Sentinel54
                // and SelfHolder118 calls. Otherwise only the Larch move is emitted.
                if (SensOfNumber == EmbeddedDataReader.ReadInt32(147208))
                {
                    Sentinel54.Invoke(this);
                    Larch.Invoke(this, position, null, null, null);
                    SelfHolder118.Invoke(this);
                }
                else
                    Larch.Invoke(this, position, null, null, null);
            }
        }

        #endregion
    }
}
