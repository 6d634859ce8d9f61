/*
 * G58 variant of the base origin shift. It differs from the other variants only in the embedded
 * offsets for its variables and type.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

    public class OriginShiftingG58 : OriginShiftingBase
    {
        public OriginShiftingG58()
        {
        }

        /// <summary>
        /// Called by the base before reading values. All four fields must be set here.
        /// </summary>
        protected override void InitializeShiftingValue()
        {
            // Set the G58 shifting specific values
            XShiftingVariable = EmbeddedDataReader.ReadInt32(117428);
            ZShiftingVariable = EmbeddedDataReader.ReadInt32(117432);
            YShiftingVariable = EmbeddedDataReader.ReadInt32(117436);
            ShiftingType = EmbeddedDataReader.ReadInt32(117440);
        }

        #region IInterpretableFunction
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new instance per code element keeps token data separate.
            OriginShiftingG58 lNewFunction = new OriginShiftingG58();
            lNewFunction.InitializeToken(_FunctionCodeElement);

            return lNewFunction;
        }
        #endregion IInterpretableFunction
    }
}
