/*
 * Emits machine steps for an ISO function macro by reading values through QueueHolder.Evaluate
 * against the macro context and passing them to helper calls on this instance.
 * RestoreCurrentMaterialSpindleState reads five values and branches on a cycle count: zero sets
 * the spindle and returns, three accepted counts may trigger a spindle and position sequence, and
 * any other count is reported. Two conversions turn arc length on the material into degrees and
 * back, using the circumference pi times diameter. DeburringByStraightTurning reads its parameters
 * the same way and emits a fixed order of dwells, a collet close and moves, where each Write call
 * fills only the argument slots it needs and leaves the rest null.
 */
using System;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>
    /// ISO function macro
    /// </summary>
    public abstract partial class MacroFunctionBase : Functions.SimpleFunction
    {
        public void RestoreCurrentMaterialSpindleState()
        {
            InterpretationDataChannel CurrentChannel = SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(InstanceHolder0392.GetContext(this)), Sentinel5.SelectSpindle(InstanceHolder0392.GetContext(this)));
            // Each Evaluate call takes the context, an embedded int, an embedded double and two
            // booleans, each true when its embedded int is nonzero.
            double CurrentCrossingPosition = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(79376), EmbeddedDataReader.ReadDouble(79380), EmbeddedDataReader.ReadInt32(79388) != 0, EmbeddedDataReader.ReadInt32(79392) != 0);
            // The cast to int truncates toward zero, so an evaluated 2.9 becomes index 2; the same
            // holds for the cycle count below.
            int LastMaterialSpindleIndex = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(79396), EmbeddedDataReader.ReadDouble(79400), EmbeddedDataReader.ReadInt32(79408) != 0, EmbeddedDataReader.ReadInt32(79412) != 0);
            int CurrentNbCycle = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(79416), EmbeddedDataReader.ReadDouble(79420), EmbeddedDataReader.ReadInt32(79428) != 0, EmbeddedDataReader.ReadInt32(79432) != 0);
            double LastMaterialSpindleAdvance = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(79436), EmbeddedDataReader.ReadDouble(79440), EmbeddedDataReader.ReadInt32(79448) != 0, EmbeddedDataReader.ReadInt32(79452) != 0);
            double LastMaterialSpindleCrossingPosition = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(79456), EmbeddedDataReader.ReadDouble(79460), EmbeddedDataReader.ReadInt32(79468) != 0, EmbeddedDataReader.ReadInt32(79472) != 0);

            // The index is formatted into a resource string, and the resulting text is the key
            // used to look up the register.
            string IndiceChar = SingletonHolder1074.Format(StringResources.ReadString(9003), InstanceHolder10.Box(ref LastMaterialSpindleIndex));
            SpindleRegister LastMaterialSpindleBackup = InstanceHolder662.FindSpindleRegister(this, IndiceChar);
            // This gear comes from the looked-up register and is only used in the comparison with
            // the cycle count further down.
            int CurrentMaterialGear = (int)SelfHolder0992.GetCurrentGear(this, LastMaterialSpindleBackup);

            // A zero count only sets the spindle from the index and advance, so no report and no
            // position write happen.
            if (CurrentNbCycle == 0)
            {
                StaticHolder056.SetSpindle(this, LastMaterialSpindleIndex, LastMaterialSpindleAdvance);
                return;
            }

            // Only three embedded values are accepted here; every other nonzero count falls
            // through to the report at the end.
            if (CurrentNbCycle == EmbeddedDataReader.ReadInt32(79476) || CurrentNbCycle == EmbeddedDataReader.ReadInt32(79480) || CurrentNbCycle == EmbeddedDataReader.ReadInt32(79484))
            {
                // When the count equals the register's gear, nothing is emitted and the method
                // ends without a report.
                if (CurrentNbCycle != CurrentMaterialGear)
                {
                    // These three calls run in this order before the optional extra step, and all
                    // use the same index.
                    SingletonHolder0985.SetMaterialSpindleToBeAdvanced(this, LastMaterialSpindleIndex);
                    SliderHolder.SetMaterialSpindle(this, LastMaterialSpindleIndex, null);
                    SingletonHolder0873.Prepare(this);

                    // Two further embedded values each select one extra step; a count matching
                    // neither gets none.
                    if (CurrentNbCycle == EmbeddedDataReader.ReadInt32(79488))
                        SelfHolder086.ResetMaterial(this, null);
                    else if (CurrentNbCycle == EmbeddedDataReader.ReadInt32(79492))
                        SelfHolder118.SetReserveMode(this);

                    // The crossing position goes in the sixth value slot of Write, with every
                    // other slot null.
                    double? CrossingPosition = LastMaterialSpindleCrossingPosition;
                    InstanceHolder466.Write(this, null, null, null, null, null, CrossingPosition, null, null, null, null, null, null, null, null);
                }
            }
            else
            {
                // Unsupported cycle counts produce only this message and emit no motion.
                Holder53.Report(this, StringResources.ReadString(12811), null);
            }
        }

        /// <summary>
        /// Convert an angle value in millimeter
        /// </summary>
        /// <param name="_ValueInMm">Angle value in millimeter (0 for 360 degrees and negative for a geared angle)</param>
        /// <param name="_WorkDiameter">Diameter of the current material</param>
        /// <returns>The converted angle</returns>
        public double ConvertMMToDegres(double _ValueInMm, double _WorkDiameter)
        {
            // Arc length to central angle on a circle of radius diameter/2. The divisor is pi*d,
            // the full circumference, so for diameter 20 an input of 62.8319 gives 360. A zero
            // diameter divides by zero and yields infinity or NaN instead of throwing.
            return (_ValueInMm * 360 / (Math.PI * _WorkDiameter));
        }

        /// <summary>
        /// Convert an angle value in millimeter
        /// </summary>
        /// <param name="_ValueInDegres">Angle value in degrees(0 for 360 degrees and negative for a geared angle)</param>
        /// <param name="_WorkDiameter">Diameter of the current material</param>
        /// <returns>The converted angle</returns>
        public double ConvertDegresToMM(double _ValueInDegres, double _WorkDiameter)
        {
            // Inverse of ConvertMMToDegres with the same pi*d factor, so converting there and back
            // returns the input. For example, 360 degrees at diameter 20 gives about 62.8319.
            return (_ValueInDegres * Math.PI * _WorkDiameter / 360);
        }

        /// <summary>
        /// Straight turning at work spindle for deburring
        /// </summary>
        /// <param name="_DwellBeforeClosingCollet">Dwell time before closing collet at the end of work execution, usually between 0 and 0.1</param>
        /// <param name="_DistanceDeburring">Radial distance between bar surface and bit movement for deburring (in mm)</param>
        protected void DeburringByStraightTurning(double _DwellBeforeClosingCollet, double _DistanceDeburring)
        {
            // Paramètres
            double dUsedDiameter = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(79544), EmbeddedDataReader.ReadDouble(79548), EmbeddedDataReader.ReadInt32(79556) != 0, EmbeddedDataReader.ReadInt32(79560) != 0);
            // The feed read here is used only by the cutting move further down.
            double dCutFeed = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(79564), EmbeddedDataReader.ReadDouble(79568), EmbeddedDataReader.ReadInt32(79576) != 0, EmbeddedDataReader.ReadInt32(79580) != 0);
            // The inner Evaluate result stands in the slot the other calls fill with an embedded
            // double; the end dwell below is built the same way.
            double dDwellStart = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(79584), QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(79588), EmbeddedDataReader.ReadDouble(79592), EmbeddedDataReader.ReadInt32(79600) != 0, EmbeddedDataReader.ReadInt32(79604) != 0), EmbeddedDataReader.ReadInt32(79608) != 0, EmbeddedDataReader.ReadInt32(79612) != 0);
            double dDwellEnd = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(79616), QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(79620), EmbeddedDataReader.ReadDouble(79624), EmbeddedDataReader.ReadInt32(79632) != 0, EmbeddedDataReader.ReadInt32(79636) != 0), EmbeddedDataReader.ReadInt32(79640) != 0, EmbeddedDataReader.ReadInt32(79644) != 0);
            double dDeburringDepth = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(79648), EmbeddedDataReader.ReadDouble(79652), EmbeddedDataReader.ReadInt32(79660) != 0, EmbeddedDataReader.ReadInt32(79664) != 0);

            // With diameter 20, depth 0.5 and distance 1, the start X is 20.5 and the cut X is
            // 19.5 minus the embedded factor.
            double dFromCursX = dUsedDiameter + dDeburringDepth;
            double dCutCursX = dUsedDiameter - _DistanceDeburring * EmbeddedDataReader.ReadDouble(79668) - dDeburringDepth;

            // Rapid velocity, feed anticipation and the start dwell are set before the first move
            // is written.
            BarChangeStart.SetDefaultRapidVelocity(this);
            Canyon.EnableFeedAnticipator(this);
            SelfHolder0242.AddDwell(this, dDwellStart);

            // The approach covers distance plus depth, 1.5 in the example, in the ninth slot,
            // together with two values read from the instance.
            double? dApproach = _DistanceDeburring + dDeburringDepth;
            int? nFirstValue = InstanceHolder0095.GetValue(this);
            int? nSecondValue = StaticHolder0662.GetValue(this);
            InstanceHolder466.Write(this, null, null, null, null, null, null, null, null, dApproach, null, null, nFirstValue, nSecondValue, null);

            // The collet close sits between two dwells: the caller's dwell first, then the
            // evaluated end dwell.
            SelfHolder0242.AddDwell(this, _DwellBeforeClosingCollet);
            SingletonHolder0383.CloseCollet(this);
            SelfHolder0242.AddDwell(this, dDwellEnd);

            double? dDepth = dDeburringDepth;
            // This step writes the depth alone in the same ninth slot used by the approach.
            InstanceHolder466.Write(this, null, null, null, null, null, null, null, null, dDepth, null, null, null, null, null);

            double? dStartX = dFromCursX;
            // X is positioned alone at diameter plus depth before the backward move.
            InstanceHolder466.Write(this, dStartX, null, null, null, null, null, null, null, null, null, null, null, null, null);

            // The backward value is negative: distance plus depth divided by an embedded value
            // plus depth again.
            double? dBack = -(_DistanceDeburring + dDeburringDepth / EmbeddedDataReader.ReadDouble(79676) + dDeburringDepth);
            InstanceHolder466.Write(this, null, null, null, null, null, null, null, null, dBack, null, null, null, null, null);

            double? dCutX = dCutCursX;
            double? dCutLength = _DistanceDeburring + dDeburringDepth;
            double? dFeed = dCutFeed;
            // The cut uses a second writer with one more slot, carrying X, the length in the ninth
            // slot and the feed in the twelfth.
            SingletonHolder0444.Write(this, dCutX, null, null, null, null, null, null, null, dCutLength, null, null, dFeed, null, null, null);

            // After the cut, X clears to the diameter plus an embedded multiple of the depth.
            double? dClearX = dUsedDiameter + EmbeddedDataReader.ReadDouble(79684) * dDeburringDepth;
            InstanceHolder466.Write(this, dClearX, null, null, null, null, null, null, null, null, null, null, null, null, null);

            // The final move is negative by distance plus depth plus depth over an embedded
            // divisor.
            double? dReturn = -(_DistanceDeburring + dDeburringDepth + dDeburringDepth / EmbeddedDataReader.ReadDouble(79692));
            InstanceHolder466.Write(this, null, null, null, null, null, null, null, null, dReturn, null, null, null, null, null);
        }
    }
}
