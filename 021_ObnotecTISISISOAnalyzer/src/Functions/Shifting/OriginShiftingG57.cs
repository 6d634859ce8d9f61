/*
 * G57 variant of the base origin shift. It supplies its own three variable numbers and shifting
 * type, and creates a fresh instance per code element.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

    public class OriginShiftingG57 : OriginShiftingBase
    {
        #region Construction / Destruction
        public OriginShiftingG57() 
        {
        }
        #endregion Construction / Destruction

        /// <summary>
        /// Runs at the start of every Interprete call. The X, Z, Y order matches the order in which
        /// the base reads the values.
        /// </summary>
        protected override void InitializeShiftingValue()
        {
            // Set the G57 shifting specific values
            XShiftingVariable = EmbeddedDataReader.ReadInt32(117412);
            ZShiftingVariable = EmbeddedDataReader.ReadInt32(117416);
            YShiftingVariable = EmbeddedDataReader.ReadInt32(117420);
            ShiftingType = EmbeddedDataReader.ReadInt32(117424);
        }

        #region IInterpretableFunction
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each code element gets its own instance bound through InitializeToken.
            OriginShiftingG57 lNewFunction = new OriginShiftingG57();
            lNewFunction.InitializeToken(_FunctionCodeElement);

            return lNewFunction;
        }
        #endregion IInterpretableFunction
    }
}
