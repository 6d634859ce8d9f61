/*
 * Computes machine positions for cutting at the beginning and end of a bar, as part of the macro
 * function base. Nearly every input value comes from QueueHolder.Evaluate, which gets the context
 * from InstanceHolder0392.GetContext(this), plus an identifier, a default and two flags read from
 * the embedded data at fixed offsets. CutBeginBarSeveralTimes gathers these values once, repeats a
 * fixed run of calls and InstanceHolder466.Write records for each cut, and closes with a second
 * SelfHolder081 call. EndBarPositionByDefault and MiniPositionZ1WithFeedingExcess each return a
 * sum over such values, with the first term chosen by one comparison.
 */
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>
    /// Class for configure the macro functions
    /// </summary>
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        /// <summary>
        /// Repeats the cut sequence while a counter, started and stepped by embedded values, stays
        /// below _NumberOfCut; _QuantityMaterialByCut sets the X1 values written in each pass.
        /// </summary>
        protected void CutBeginBarSeveralTimes(int _NumberOfCut, double _QuantityMaterialByCut)
        {
            // Each record is an int identifier at the offset, a double default 4 bytes later, and
            // two ints 12 and 16 bytes later that become flags by comparison with zero, so each
            // plain Evaluate call uses 20 bytes and the next read starts 20 bytes on.
            double _TotalLengthWithoutRemovalResidual = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80016), EmbeddedDataReader.ReadDouble(80020), 0 != EmbeddedDataReader.ReadInt32(80028), 0 != EmbeddedDataReader.ReadInt32(80032));
            // These two results are not stored, so only the calls themselves and their place in
            // the sequence matter here.
            QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80036), EmbeddedDataReader.ReadDouble(80040), 0 != EmbeddedDataReader.ReadInt32(80048), 0 != EmbeddedDataReader.ReadInt32(80052));
            QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80056), EmbeddedDataReader.ReadDouble(80060), 0 != EmbeddedDataReader.ReadInt32(80068), 0 != EmbeddedDataReader.ReadInt32(80072));
            // The inner Evaluate result takes the place of the embedded double as the outer call's
            // default, so the outer record is an identifier, the 20-byte inner record, then the
            // two flag ints.
            double _FirstCutPosition = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80076), QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80080), EmbeddedDataReader.ReadDouble(80084), 0 != EmbeddedDataReader.ReadInt32(80092), 0 != EmbeddedDataReader.ReadInt32(80096)), 0 != EmbeddedDataReader.ReadInt32(80100), 0 != EmbeddedDataReader.ReadInt32(80104));
            double _SecondCutPosition = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80108), QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80112), EmbeddedDataReader.ReadDouble(80116), 0 != EmbeddedDataReader.ReadInt32(80124), 0 != EmbeddedDataReader.ReadInt32(80128)), 0 != EmbeddedDataReader.ReadInt32(80132), 0 != EmbeddedDataReader.ReadInt32(80136));
            double _ClampCut = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80140), QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80144), EmbeddedDataReader.ReadDouble(80148), 0 != EmbeddedDataReader.ReadInt32(80156), 0 != EmbeddedDataReader.ReadInt32(80160)), 0 != EmbeddedDataReader.ReadInt32(80164), 0 != EmbeddedDataReader.ReadInt32(80168));
            // The cast truncates toward zero, so for example an evaluated 2.9 becomes 2.
            int _NumberOfResidualsToRemove = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80172), EmbeddedDataReader.ReadDouble(80176), 0 != EmbeddedDataReader.ReadInt32(80184), 0 != EmbeddedDataReader.ReadInt32(80188));
            // The default here is SingletonHolder0645.Invoke(this) rather than an embedded double,
            // so this record has no double and its offsets step by 4.
            int _NumberOfResidualsInError = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80192), SingletonHolder0645.Invoke(this), 0 != EmbeddedDataReader.ReadInt32(80196), 0 != EmbeddedDataReader.ReadInt32(80200));
            double _MiniSetpositionX3WithFeedingExcess = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80204), EmbeddedDataReader.ReadDouble(80208), 0 != EmbeddedDataReader.ReadInt32(80216), 0 != EmbeddedDataReader.ReadInt32(80220));
            double _ProgrammedBeginBarPosition = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80224), EmbeddedDataReader.ReadDouble(80228), 0 != EmbeddedDataReader.ReadInt32(80236), 0 != EmbeddedDataReader.ReadInt32(80240));
            TokenHolder50.Run(this);
            // The counter starts from an embedded int, not zero; if that is not below
            // _NumberOfCut, the body never runs and only the calls before and after the loop
            // happen.
            int i = EmbeddedDataReader.ReadInt32(80244);
            // This first call passes embedded constants where the closing call passes
            // _ProgrammedBeginBarPosition and the two residual counts; both calls share _ClampCut.
            SelfHolder081.Invoke(this, EmbeddedDataReader.ReadInt32(80248), EmbeddedDataReader.ReadDouble(80252), EmbeddedDataReader.ReadInt32(80260), EmbeddedDataReader.ReadInt32(80264), _ClampCut, 0 != EmbeddedDataReader.ReadInt32(80268));
            BarChangeStart.Invoke(this);
            // These nullables start as null and are handed by ref to Sentinel114.Assign and
            // SingletonHolder1013.Invoke, so what each Write carries depends on those calls.
            double? _MiniSetPositionX1 = null;
            int? _ResidualsToRemove = null;
            int? _ResidualsInError = null;
            for (; i < _NumberOfCut; i += EmbeddedDataReader.ReadInt32(80272))
            {
                Canyon.Invoke(this);
                // Each pass goes to _FirstCutPosition, writes, then goes to _SecondCutPosition and
                // writes again.
                SelfHolder0242.Invoke(this, _FirstCutPosition);
                // With _QuantityMaterialByCut 50 and _MiniSetpositionX3WithFeedingExcess 10, the
                // value offered here is 40, then 10 at the second cut, then -50 after the length
                // write.
                Sentinel114.Assign(ref _MiniSetPositionX1, _QuantityMaterialByCut - _MiniSetpositionX3WithFeedingExcess);
                SingletonHolder1013.Invoke(ref _ResidualsToRemove, InstanceHolder0095.Invoke(this));
                SingletonHolder1013.Invoke(ref _ResidualsInError, StaticHolder0662.Invoke(this));
                // InstanceHolder466.Write takes fourteen positional values after this: X1 goes in
                // the ninth, the residual counts in the twelfth and thirteenth, and the length in
                // the first.
                InstanceHolder466.Write(this, null, null, null, null, null, null, null, null, _MiniSetPositionX1, null, null, _ResidualsToRemove, _ResidualsInError, null);
                SingletonHolder0383.Invoke(this);
                SelfHolder0242.Invoke(this, _SecondCutPosition);
                Sentinel114.Assign(ref _MiniSetPositionX1, _MiniSetpositionX3WithFeedingExcess);
                // Reset so that in the next pass SingletonHolder1013.Invoke receives null for
                // residuals in error, while _ResidualsToRemove keeps its value across passes.
                _ResidualsInError = null;
                InstanceHolder466.Write(this, null, null, null, null, null, null, null, null, _MiniSetPositionX1, null, null, null, null, null);
                // Cleared so the next Write carries only the length in the first slot, and
                // Sentinel114.Assign below starts from null.
                _MiniSetPositionX1 = null;
                // For example, a total length of 400 and an X3 of 10 write 410.
                InstanceHolder466.Write(this, _TotalLengthWithoutRemovalResidual + _MiniSetpositionX3WithFeedingExcess, null, null, null, null, null, null, null, null, null, null, null, null, null);
                Sentinel114.Assign(ref _MiniSetPositionX1, -_QuantityMaterialByCut);
                InstanceHolder466.Write(this, null, null, null, null, null, null, null, null, _MiniSetPositionX1, null, null, null, null, null);
                InstanceHolder166.Invoke(this);
            }
            // The closing call hands over the programmed begin bar position and the residual
            // counts read before the loop.
            SelfHolder081.Invoke(this, EmbeddedDataReader.ReadInt32(80276), _ProgrammedBeginBarPosition, _NumberOfResidualsToRemove, _NumberOfResidualsInError, _ClampCut, 0 != EmbeddedDataReader.ReadInt32(80280));
            InstanceHolder374.Run(this);
        }
        /// <summary>
        /// Returns a start position plus the theoretical length minus eight other lengths and
        /// positions; only the start term depends on _Messages.
        /// </summary>
        protected double EndBarPositionByDefault()
        {
            // Here the total length comes from Holder109 and X3 from SingletonHolder005, not from
            // embedded records as in the cutting method.
            double _TotalLengthWithoutRemovalResidual = Holder109.Invoke(InstanceHolder0392.GetContext(this));
            double _MiniSetpositionX3WithFeedingExcess = SingletonHolder005.Invoke(this);
            int _Messages = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80284), EmbeddedDataReader.ReadDouble(80288), 0 != EmbeddedDataReader.ReadInt32(80296), 0 != EmbeddedDataReader.ReadInt32(80300));
            double _TotalLengthTheoric = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80304), EmbeddedDataReader.ReadDouble(80308), 0 != EmbeddedDataReader.ReadInt32(80316), 0 != EmbeddedDataReader.ReadInt32(80320));
            double _TotalLengthWithRemovalResidual = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80324), EmbeddedDataReader.ReadDouble(80328), 0 != EmbeddedDataReader.ReadInt32(80336), 0 != EmbeddedDataReader.ReadInt32(80340));
            double _TotalLengthIgnored = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80344), EmbeddedDataReader.ReadDouble(80348), 0 != EmbeddedDataReader.ReadInt32(80356), 0 != EmbeddedDataReader.ReadInt32(80360));
            double _MiniSetpositionX2WithFeedingExcess = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80364), EmbeddedDataReader.ReadDouble(80368), 0 != EmbeddedDataReader.ReadInt32(80376), 0 != EmbeddedDataReader.ReadInt32(80380));
            double _MiniPositionResidualZ4WithFeedingExcess = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80384), EmbeddedDataReader.ReadDouble(80388), 0 != EmbeddedDataReader.ReadInt32(80396), 0 != EmbeddedDataReader.ReadInt32(80400));
            double _MiniPositionZ1WithFeedingExcess = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80404), EmbeddedDataReader.ReadDouble(80408), 0 != EmbeddedDataReader.ReadInt32(80416), 0 != EmbeddedDataReader.ReadInt32(80420));
            double _MiniPositionZ2WithFeedingExcess = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80424), EmbeddedDataReader.ReadDouble(80428), 0 != EmbeddedDataReader.ReadInt32(80436), 0 != EmbeddedDataReader.ReadInt32(80440));
            double _MiniPositionZ3WithFeedingExcess = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80444), EmbeddedDataReader.ReadDouble(80448), 0 != EmbeddedDataReader.ReadInt32(80456), 0 != EmbeddedDataReader.ReadInt32(80460));
            // If _Messages equals either of two embedded ints, the sum starts from Z1; otherwise
            // it starts from the residual Z4, and the subtracted terms are the same.
            if (_Messages == EmbeddedDataReader.ReadInt32(80464) || _Messages == EmbeddedDataReader.ReadInt32(80468))
            {
                // Example: Z1 100 plus theoretical 1000, minus X3 10, without-residual 200,
                // ignored 0, with-residual 300, X2 20, Z2 5 and Z3 5, gives 560.
                return _MiniPositionZ1WithFeedingExcess + _TotalLengthTheoric - _MiniSetpositionX3WithFeedingExcess - _TotalLengthWithoutRemovalResidual - _TotalLengthIgnored - _TotalLengthWithRemovalResidual - _MiniSetpositionX2WithFeedingExcess - _MiniPositionZ2WithFeedingExcess - _MiniPositionZ3WithFeedingExcess;
            }
            return _MiniPositionResidualZ4WithFeedingExcess + _TotalLengthTheoric - _MiniSetpositionX3WithFeedingExcess - _TotalLengthWithoutRemovalResidual - _TotalLengthIgnored - _TotalLengthWithRemovalResidual - _MiniSetpositionX2WithFeedingExcess - _MiniPositionZ2WithFeedingExcess - _MiniPositionZ3WithFeedingExcess;
        }
        /// <summary>
        /// Returns the Holder59 value plus the total length, adding the mechanic pusher only in one
        /// state.
        /// </summary>
        protected double MiniPositionZ1WithFeedingExcess()
        {
            double _TotalLengthWithoutRemovalResidual = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80472), QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80476), EmbeddedDataReader.ReadDouble(80480), 0 != EmbeddedDataReader.ReadInt32(80488), 0 != EmbeddedDataReader.ReadInt32(80492)), 0 != EmbeddedDataReader.ReadInt32(80496), 0 != EmbeddedDataReader.ReadInt32(80500));
            // The pusher is evaluated before the state check, so its Evaluate calls run in both
            // branches.
            double _MechanicPusher = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80504), QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(80508), EmbeddedDataReader.ReadDouble(80512), 0 != EmbeddedDataReader.ReadInt32(80520), 0 != EmbeddedDataReader.ReadInt32(80524)), 0 != EmbeddedDataReader.ReadInt32(80528), 0 != EmbeddedDataReader.ReadInt32(80532));
            if (Sentinel7.ReadState(this) == EmbeddedDataReader.ReadInt32(80536))
            {
                // Example: Holder59 giving 30, total length 400 and pusher 25 return 455.
                return Holder59.Invoke(InstanceHolder0392.GetContext(this)) + _TotalLengthWithoutRemovalResidual + _MechanicPusher;
            }
            // In any other state the pusher is left out, so the same numbers give 430.
            return Holder59.Invoke(InstanceHolder0392.GetContext(this)) + _TotalLengthWithoutRemovalResidual;
        }
    }
}
