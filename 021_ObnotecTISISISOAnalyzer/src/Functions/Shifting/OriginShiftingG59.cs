/*
 * G59 variant of the base origin shift. It has its own variable numbers and shifting type, and
 * otherwise behaves like the other variants.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

    public class OriginShiftingG59 : OriginShiftingBase
    {
        public OriginShiftingG59()
        {
        }

        /// <summary>
        /// Called by the base before reading values. All four fields must be set here.
        /// </summary>
        protected override void InitializeShiftingValue()
        {
            // Set the G59 shifting specific values
            XShiftingVariable = EmbeddedDataReader.ReadInt32(117444);
            ZShiftingVariable = EmbeddedDataReader.ReadInt32(117448);
            YShiftingVariable = EmbeddedDataReader.ReadInt32(117452);
            ShiftingType = EmbeddedDataReader.ReadInt32(117456);
        }

        #region IInterpretableFunction
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new instance per code element, initialized from that element.
            OriginShiftingG59 lNewFunction = new OriginShiftingG59();
            lNewFunction.InitializeToken(_FunctionCodeElement);

            return lNewFunction;
        }
        #endregion IInterpretableFunction
    }
}
