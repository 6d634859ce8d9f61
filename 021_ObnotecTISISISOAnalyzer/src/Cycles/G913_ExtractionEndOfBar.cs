/*
 * Implements the G913 macro cycle as an interpretable function. CreateInstance builds a new,
 * initialized object for a code element, and InterpreteFunction on that object does the work.
 * InterpreteFunction first evaluates all of its parameters through QueueHolder.Evaluate. Each call
 * takes an identifier read from embedded data and a second argument, which is an embedded
 * constant, another evaluation or DoubleSource. After TokenHolder50.Run, the parameters decide
 * which optional steps run: a limit check that reports a message, value settings that depend on
 * mode, one of two calls taking pX, and either a confirmation wait or a Canyon step. It ends by
 * storing a value and running InstanceHolder374.
 */
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// The class declares no fields, so InterpreteFunction works only through its locals and the
    /// helper calls it makes.
    /// </summary>
    [Function(HelpIdent = "G913")]
    public class G913_ExtractionEndOfBar : MacroFunctionBase
    {
        #region Constructors

        public G913_ExtractionEndOfBar()
			: base()
		{}

        #endregion

        #region Public methods

        /// <summary>
        /// Returns a new object instead of this one. WarehouseBins.Initialize binds that object to
        /// the given code element before it is returned, so each call yields a separately
        /// initialized instance.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G913_ExtractionEndOfBar Instance = new G913_ExtractionEndOfBar();
            WarehouseBins.Initialize(Instance, _FunctionCodeElement);
            return Instance;
        }

        #endregion

        #region Protected Methods

        protected override void InterpreteFunction()
        {
            // Each (int) cast truncates the evaluated double toward zero: 2.9 becomes 2 and -2.9
            // becomes -2. The equality checks further down compare these truncated integers.
            int pShape = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(267868),
                EmbeddedDataReader.ReadDouble(267872), EmbeddedDataReader.ReadInt32(267880) != 0, EmbeddedDataReader.ReadInt32(267884) != 0);

            // The second argument here is a nested evaluation of another parameter rather than a
            // constant. So pWidth needs two lookups, and the inner one is done first.
            double pWidth = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(267888),
                QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(267892), EmbeddedDataReader.ReadDouble(267896),
                    EmbeddedDataReader.ReadInt32(267904) != 0, EmbeddedDataReader.ReadInt32(267908) != 0),
                EmbeddedDataReader.ReadInt32(267912) != 0, EmbeddedDataReader.ReadInt32(267916) != 0);

            int pW = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(267920),
                EmbeddedDataReader.ReadDouble(267924), EmbeddedDataReader.ReadInt32(267932) != 0, EmbeddedDataReader.ReadInt32(267936) != 0);

            int pWorkMode = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(267940),
                EmbeddedDataReader.ReadDouble(267944), EmbeddedDataReader.ReadInt32(267952) != 0, EmbeddedDataReader.ReadInt32(267956) != 0);

            int pD = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(267960),
                QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(267964), EmbeddedDataReader.ReadDouble(267968),
                    EmbeddedDataReader.ReadInt32(267976) != 0, EmbeddedDataReader.ReadInt32(267980) != 0),
                EmbeddedDataReader.ReadInt32(267984) != 0, EmbeddedDataReader.ReadInt32(267988) != 0);

            double pB = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(267992),
                QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(267996), EmbeddedDataReader.ReadDouble(268000),
                    EmbeddedDataReader.ReadInt32(268008) != 0, EmbeddedDataReader.ReadInt32(268012) != 0),
                EmbeddedDataReader.ReadInt32(268016) != 0, EmbeddedDataReader.ReadInt32(268020) != 0);

            // The second argument comes from DoubleSource.Invoke(this), which is called on every
            // interpretation instead of being read from embedded data.
            double pBarExtent = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(268024),
                DoubleSource.Invoke(this), EmbeddedDataReader.ReadInt32(268028) != 0, EmbeddedDataReader.ReadInt32(268032) != 0);

            int pLeftJustify = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(268036),
                EmbeddedDataReader.ReadDouble(268040), EmbeddedDataReader.ReadInt32(268048) != 0, EmbeddedDataReader.ReadInt32(268052) != 0);

            int pRightJustify = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(268056),
                QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(268060), EmbeddedDataReader.ReadDouble(268064),
                    EmbeddedDataReader.ReadInt32(268072) != 0, EmbeddedDataReader.ReadInt32(268076) != 0),
                EmbeddedDataReader.ReadInt32(268080) != 0, EmbeddedDataReader.ReadInt32(268084) != 0);

            int pEndMode = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(268088),
                EmbeddedDataReader.ReadDouble(268092), EmbeddedDataReader.ReadInt32(268100) != 0, EmbeddedDataReader.ReadInt32(268104) != 0);

            double pX = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(268108),
                EmbeddedDataReader.ReadDouble(268112), EmbeddedDataReader.ReadInt32(268120) != 0, EmbeddedDataReader.ReadInt32(268124) != 0);

            // Every parameter has already been evaluated at this point, so their values reflect
            // the state before TokenHolder50.Run.
            TokenHolder50.Run(this);

            if (pShape == EmbeddedDataReader.ReadInt32(268128))
            {
                // The report is made only when the shape matches and the difference of the two
                // context values plus pBarExtent exceeds InstanceHolder1105. For example, 100 - 20
                // + 30 = 110 reports against 105 but not against 110, because the test is strict.
                if (SelfHolder0462.Invoke(InstanceHolder0392.GetContext(this)) - Holder109.Invoke(InstanceHolder0392.GetContext(this)) + pBarExtent > InstanceHolder1105.Invoke(this))
                {
                    Holder53.Report(this, StringResources.ReadString(19251), null);
                }
            }

            if (pWorkMode == EmbeddedDataReader.ReadInt32(268132))
            {
                InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(268136), EmbeddedDataReader.ReadInt32(268140), EmbeddedDataReader.ReadInt32(268144), null);
            }

            // Only two outcomes make a call: a match with the embedded constant passes pB, and
            // zero passes a freshly evaluated value. Any other pD skips both calls. The constant
            // is tested first, so it wins if it is also zero.
            if (pD == EmbeddedDataReader.ReadInt32(268148))
            {
                InstanceHolder974.Invoke(this, pX, pB);
            }
            else if (pD == 0)
            {
                InstanceHolder1019.Invoke(this, pX, QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(268152),
                    EmbeddedDataReader.ReadDouble(268156), EmbeddedDataReader.ReadInt32(268164) != 0, EmbeddedDataReader.ReadInt32(268168) != 0));
            }

            if (Sentinel7.ReadState(this) == EmbeddedDataReader.ReadInt32(268172))
            {
                Gorge.Invoke(this, EmbeddedDataReader.ReadInt32(268176));
            }

            // This call and the next one run whichever branches above were taken. They pass on the
            // extent, justification, end-mode and width parameters.
            SingletonHolder0144.Invoke(this, pBarExtent, pLeftJustify, pRightJustify, pEndMode);
            SelfHolder081.Invoke(this, EmbeddedDataReader.ReadInt32(268180), EmbeddedDataReader.ReadDouble(268184), EmbeddedDataReader.ReadInt32(268192),
                EmbeddedDataReader.ReadInt32(268196), pWidth, EmbeddedDataReader.ReadInt32(268200) != 0);

            // A match calls only ConfirmationWaiter. Otherwise Canyon runs, then SelfHolder0242
            // receives a nested evaluation wrapped in a non-null double?. A further SetValue
            // follows only if MachineStateChecker returns the embedded constant.
            if (pW == EmbeddedDataReader.ReadInt32(268204))
            {
                ConfirmationWaiter.Invoke(this);
            }
            else
            {
                Canyon.Invoke(this);
                SelfHolder0242.Invoke(this, new double?(QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(268208),
                    QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(268212), EmbeddedDataReader.ReadDouble(268216),
                        EmbeddedDataReader.ReadInt32(268224) != 0, EmbeddedDataReader.ReadInt32(268228) != 0),
                    EmbeddedDataReader.ReadInt32(268232) != 0, EmbeddedDataReader.ReadInt32(268236) != 0)));

                if (MachineStateChecker.Invoke(this) == EmbeddedDataReader.ReadInt32(268240))
                {
                    InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(268244), EmbeddedDataReader.ReadInt32(268248), EmbeddedDataReader.ReadInt32(268252), null);
                }
            }

            // These two closing steps follow whichever pW branch was taken.
            InstanceHolder843.StoreValue(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(268256), EmbeddedDataReader.ReadDouble(268260));
            InstanceHolder374.Run(this);
        }

        #endregion
    }
}
