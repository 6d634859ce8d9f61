namespace Obnotec.DNCLib.Part.ISO.Parser.SwissCT20V2
{
    /// <summary>
    /// Represent a the parser for the SwissCT20V2CE_5 iso file.
    /// </summary>
    public class SwissCT20V2CE_5DNCParser : DNCParserBase
    {
        #region Construction

        /// <summary>
        /// Represent the default constructor of class SwissCT20V2CE_5DNCParser
        /// </summary>
        public SwissCT20V2CE_5DNCParser()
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
            // This parser reports the SwissCT20V2 type even though the class name carries CE_5, so
            // both share that machine type's handling.
            return EnumMachineType.CT20V2CE_5;
        }

        #endregion // Methods
    }
}
