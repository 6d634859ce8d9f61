/*
 * Drives the per-text steps of this partial macro class by calling helper methods on the current
 * instance in fixed orders. Engrave runs a common preamble. Unless DefaultSensValue matches a
 * stored value, it then runs one of two follow-up sequences chosen by EngravingType.
 * SetupEngravingCycle and MoveToStart are shorter sequences that each end with
 * SingletonHolder0873.Prepare followed by InstanceHolder466.Write. CalculateRatio divides Distance
 * by a total width built from Count, DefaultStartPointZValue, Coefficient and, for one BlockText
 * case, CurveFactor. ProcessNumberBlocks steps through BlockText, dispatches each extracted string
 * to one of two helpers per recognised value, and writes a running height after each step.
 */
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Methods

        /// <summary>
        /// Shares one nullable, firstValue, across several calls. It is null when passed to
        /// SliderHolder.Invoke and is reassigned through Sentinel114.Assign before each Write that
        /// receives it, so moving a call changes which value that call sees.
        /// </summary>
        private void Engrave()
        {
            SingletonHolder0985.Invoke(this, MachiningMode);
            double? firstValue = null;
            SliderHolder.Invoke(this, MachiningMode, firstValue);
            SelfHolder0242.Invoke(this, EmbeddedDataReader.ReadDouble(239032));
            Sentinel114.Assign(ref firstValue, CenterX);
            StaticHolder0182.Write(this, null, null, null, firstValue);
            Sentinel114.Assign(ref firstValue, EmbeddedDataReader.ReadDouble(239040));
            InstanceHolder466.Write(this, null, null, null, null, null, firstValue, null, null, null, null, null, null, null, null);
            InstanceHolder575.Invoke(this);

            // When DefaultSensValue equals the stored int, the method stops after the preamble and
            // neither EngravingType branch runs.
            if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239048))
                return;

            double? secondValue = null;
            if (EngravingType == EmbeddedDataReader.ReadInt32(239052))
            {
                // CurrentDepth is computed first because it is kept on the instance and handed to
                // SelfHolder086.Invoke as this branch's last step. Example with stored constants a
                // and b: InitialValue 10 and engravingDepth 2 give (10 − 2a) / b.
                CurrentDepth = (InitialValue - engravingDepth * EmbeddedDataReader.ReadDouble(239056)) / EmbeddedDataReader.ReadDouble(239064);
                Sentinel114.Assign(ref firstValue, DefaultStart);
                Sentinel114.Assign(ref secondValue, FeedForPenetration);
                StaticHolder0182.Write(this, null, firstValue, secondValue, null);
                InstanceHolder0502.Invoke(this);
                SingletonHolder0873.Prepare(this);
                InstanceHolder466.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
                Registry.Invoke(this);
                InstanceHolder0502.Invoke(this);
                InstanceHolder073.Invoke(this, EmbeddedDataReader.ReadInt32(239072) != 0);
                Sentinel114.Assign(ref secondValue, EmbeddedDataReader.ReadDouble(239076));
                Sentinel114.Assign(ref firstValue, EmbeddedDataReader.ReadDouble(239084));
                SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, firstValue, secondValue, null, null, null, null, null);
                Registry.Invoke(this);
                SelfHolder086.Invoke(this, CurrentDepth);
                // Returning here keeps the second EngravingType test from running after the first
                // branch.
                return;
            }

            // This branch repeats the first branch's Write of DefaultStart and FeedForPenetration
            // but skips the depth calculation. An EngravingType matching neither stored int emits
            // nothing beyond the preamble.
            if (EngravingType == EmbeddedDataReader.ReadInt32(239092))
            {
                InstanceHolder073.Invoke(this, EmbeddedDataReader.ReadInt32(239096) != 0);
                Sentinel114.Assign(ref firstValue, DefaultStart);
                Sentinel114.Assign(ref secondValue, FeedForPenetration);
                StaticHolder0182.Write(this, null, firstValue, secondValue, null);
            }
        }

        /// <summary>
        /// Sums Count times DefaultStartPointZValue with (Count − k) times Coefficient, where k is
        /// a stored int. It adds a stored multiple of CurveFactor only when LoggerHolder.Evaluate
        /// accepts BlockText against the same resource string that ProcessNumberBlocks tests.
        /// Example with Count 3, DefaultStartPointZValue 2 and Coefficient 1: the total is 6 + (3 −
        /// k), and the result is Distance over that total.
        /// </summary>
        private double CalculateRatio()
        {
            double totalWidth;
            if (LoggerHolder.Evaluate(BlockText, StringResources.ReadString(19338)))
            {
                totalWidth = Count * DefaultStartPointZValue +
                             (Count - EmbeddedDataReader.ReadInt32(239100)) * Coefficient +
                             EmbeddedDataReader.ReadDouble(239104) * CurveFactor;
            }
            else
            {
                totalWidth = Count * DefaultStartPointZValue +
                             (Count - EmbeddedDataReader.ReadInt32(239112)) * Coefficient;
            }

            // As this is double division, a zero total gives infinity or NaN instead of throwing.
            return Distance / totalWidth;
        }

        /// <summary>
        /// Both branches pass two stored flags to SingletonHolder007.Invoke, but they differ in
        /// what StaticHolder0182.Write receives. One puts CenterX in the last slot and then calls
        /// SelfHolder118; the other puts DefaultStart in the second slot.
        /// </summary>
        private void SetupEngravingCycle()
        {
            double? value = null;
            if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239116))
            {
                SingletonHolder007.Invoke(this, EmbeddedDataReader.ReadInt32(239120) != 0, EmbeddedDataReader.ReadInt32(239124) != 0);
                Sentinel114.Assign(ref value, CenterX);
                StaticHolder0182.Write(this, InitialValue, null, null, value);
                SelfHolder118.Invoke(this);
            }
            else
            {
                SingletonHolder007.Invoke(this, EmbeddedDataReader.ReadInt32(239128) != 0, EmbeddedDataReader.ReadInt32(239132) != 0);
                StaticHolder0182.Write(this, InitialValue, DefaultStart, null, null);
            }

            // Runs in both cases and is followed by writing FeedForPenetration into the third slot
            // of InstanceHolder466.Write.
            SingletonHolder0873.Prepare(this);
            Sentinel114.Assign(ref value, FeedForPenetration);
            InstanceHolder466.Write(this, null, null, value, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Uses the same Prepare-then-Write pair as Engrave's first EngravingType branch, with
        /// InitialValue in the first slot.
        /// </summary>
        private void MoveToStart()
        {
            SingletonHolder0873.Prepare(this);
            InstanceHolder466.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Keeps a running height that starts at InitialValue. The loop start, the step, and the
        /// length passed to SingletonHolder077.Evaluate are all stored ints, and Count bounds the
        /// index.
        /// </summary>
        private void ProcessNumberBlocks()
        {
            double digitalHeight = InitialValue;
            double totalDigitalHeight = EmbeddedDataReader.ReadDouble(239140);
            for (int index = EmbeddedDataReader.ReadInt32(239136); index < Count; index += EmbeddedDataReader.ReadInt32(239200))
            {
                string character = SingletonHolder077.Evaluate(BlockText, index, EmbeddedDataReader.ReadInt32(239148));
                // The step size depends only on whether the string matches this resource value. It
                // is decided before dispatch, so it also applies when no branch below matches.
                if (InstanceHolder992.AreEqual(character, StringResources.ReadString(19338)))
                {
                    totalDigitalHeight = (CurveFactor + CurveFactor) * numberScale;
                }
                else
                {
                    totalDigitalHeight = (Coefficient + DefaultStartPointZValue) * numberScale;
                }

                // Each recognised string selects one of two helpers, depending on whether
                // DefaultSensValue equals that branch's stored int. A string matching none of them
                // produces no output but still advances the height.
                if (InstanceHolder992.AreEqual(character, StringResources.ReadString(10163)))
                {
                    if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239152))
                        this.BuildEngravingCycle();
                    else
                        this.EmitDigitCycle();
                }
                else if (InstanceHolder992.AreEqual(character, StringResources.ReadString(11239)))
                {
                    if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239156))
                        this.BuildEngravingPasses();
                    else
                        this.WriteFirstPass();
                }
                else if (InstanceHolder992.AreEqual(character, StringResources.ReadString(11404)))
                {
                    if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239160))
                        this.BuildMirroredEngravingPasses();
                    else
                        this.WriteSecondPass();
                }
                else if (InstanceHolder992.AreEqual(character, StringResources.ReadString(11412)))
                {
                    if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239164))
                        this.BuildEngravingMoves7();
                    else
                        this.BuildEngravingCommands();
                }
                else if (InstanceHolder992.AreEqual(character, StringResources.ReadString(8442)))
                {
                    if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239168))
                        this.GenerateNumberToolpath();
                    else
                        this.EmitEngravingCycle();
                }
                else if (InstanceHolder992.AreEqual(character, StringResources.ReadString(37501)))
                {
                    if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239172))
                        this.GenerateEngraving();
                    else
                        this.EmitEngravingMoves();
                }
                else if (InstanceHolder992.AreEqual(character, StringResources.ReadString(37504)))
                {
                    if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239176))
                        this.WriteBlocks();
                    else
                        this.EmitEngravingCommands();
                }
                else if (InstanceHolder992.AreEqual(character, StringResources.ReadString(37507)))
                {
                    if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239180))
                        this.BuildEngravingMoves5();
                    else
                        this.BuildEngravingSequence2();
                }
                else if (InstanceHolder992.AreEqual(character, StringResources.ReadString(9867)))
                {
                    if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239184))
                        this.EmitEngravingMoves2();
                    else
                        this.BuildEngravingCommands3();
                }
                else if (InstanceHolder992.AreEqual(character, StringResources.ReadString(8341)))
                {
                    if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239188))
                        this.BuildDigitSequence();
                    else
                        this.BuildEngravingSequence();
                }
                else if (InstanceHolder992.AreEqual(character, StringResources.ReadString(19338)))
                {
                    if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239192))
                        this.BuildEngravingCommands2();
                    else
                        this.EmitEngravingSequence2();
                }

                // Example: Coefficient 1.5, DefaultStartPointZValue 2, numberScale 2 and unitScale
                // 1 give a step of 7. Starting from InitialValue 10, the heights written are 17,
                // 24 and so on.
                digitalHeight += totalDigitalHeight * unitScale;
                // The new height is written after every string. When DefaultSensValue matches, the
                // write is preceded by a Sentinel54 call and followed by a SelfHolder118 call.
                if (DefaultSensValue == EmbeddedDataReader.ReadInt32(239196))
                {
                    Sentinel54.Invoke(this);
                    StaticHolder0182.Write(this, digitalHeight, null, null, null);
                    SelfHolder118.Invoke(this);
                }
                else
                {
                    StaticHolder0182.Write(this, digitalHeight, null, null, null);
                }
            }
        }
        #endregion
    }
}
