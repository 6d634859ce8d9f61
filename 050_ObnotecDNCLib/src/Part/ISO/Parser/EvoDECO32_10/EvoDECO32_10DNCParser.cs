namespace Obnotec.DNCLib.Part.ISO.Parser.EvoDECO32_10
{
    /// <summary>
    /// Represent a the parser for the EvoDECO32_10 iso file.
    /// </summary>
    public class EvoDECO32_10DNCParser : DNCParserBase
    {
        #region Construction

        /// <summary>
        /// Represent the default constructor of class EvoDECO32_10DNCParser
        /// </summary>
        public EvoDECO32_10DNCParser()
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
            return EnumMachineType.EVODECO32ISO_10;
        }

        #endregion // Methods
    }
}
