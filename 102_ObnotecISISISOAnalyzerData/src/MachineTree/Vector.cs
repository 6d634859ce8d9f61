namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineTree
{
    /// <summary>
    /// Plain mutable three-component value; a new instance is all zeros.
    /// </summary>
    public class Vector
    {
        #region Fields, Properties

        /// <summary>
        /// Gets or sets the 'X' part of vector
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the 'Y' part of vector
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the 'Z' part of vector
        /// </summary>
        public double Z { get; set; }

        #endregion
    }
}
