namespace Obnotec.DNCLib.Part.ISO.Parser.EvoDECO20_10
{
    /// <summary>
    /// Represent a the parser for the EvoDECO20_10 iso file.
    /// </summary>
    public class EvoDECO20_10DNCParser : DNCParserBase
    {
        #region Construction

        /// <summary>
        /// Represent the default constructor of class EvoDECO20_10DNCParser
        /// </summary>
        public EvoDECO20_10DNCParser()
        {
        }

        #endregion //Construction

        #region Methods

        /// <summary>
        /// Return the <see cref="EnumMachineType"/> for this type of parser.
        /// </summary>
        /// <returns></returns>
        protected override EnumMachineType GetMachineType()
        {
            // Only the machine type is overridden here, so all parsing for this model uses the
            // behaviour inherited from DNCParserBase.
            return EnumMachineType.EVODECO20ISO_10;
        }

        #endregion // Methods
    }
}
