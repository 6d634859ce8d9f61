namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT13HP
{
    /// <summary>
    /// Represent a the parser for the SwissDT13HP iso file.
    /// </summary>
    public class SwissDT13HP_DNCParser : DNCParserBase
    {
        #region Construction

        /// <summary>
        /// Represent the default constructor of class SwissDT13HP_DNCParser
        /// </summary>
        public SwissDT13HP_DNCParser()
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
            return EnumMachineType.SWISSDT13_HP;
        }

        #endregion // Methods
    }
}
