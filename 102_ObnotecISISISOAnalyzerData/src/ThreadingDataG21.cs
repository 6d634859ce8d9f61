namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Threading settings for two spindles; Clone copies every property into a new instance.
    /// </summary>
    public class ThreadingDataG21 : FunctionData
    {
        /// <summary>
        /// Name of the threading axis in the first spindle.
        /// </summary>
        public string FirstAxisName { get; set; }

        public string FirstAxisRelativName { get; set; }

        /// <summary>
        /// Position of the threading axis in the first spindle.
        /// </summary>
        public double FirstAxisPosition { get; set; }

        public double FirstAxisEndPosition { get; set; }

        /// <summary>
        /// Name of the threading zxis in the second spindle.
        /// </summary>
        public string SecondAxisName { get; set; }

        public string SecondAxisRelativName { get; set; }

        /// <summary>
        /// Position of the threading axis in the second spindle.
        /// </summary>
        public double SecondAxisPosition { get; set; }

        /// <summary>
        /// Tapering as difference of position between first spindle  and second spindle.
        /// </summary>
        public double Taper { get; set; }


        /// <summary>
        /// All members are strings or doubles, so assigning each field yields an independent copy.
        /// A property added to this class must also be copied here or clones will silently lose it.
        /// </summary>
        public override object Clone()
        {
            ThreadingDataG21 clone = new ThreadingDataG21();

            clone.FirstAxisName = this.FirstAxisName;
            clone.FirstAxisRelativName = this.FirstAxisRelativName;
            clone.FirstAxisPosition = this.FirstAxisPosition;
            clone.FirstAxisEndPosition = this.FirstAxisEndPosition;
            clone.SecondAxisName = this.SecondAxisName;
            clone.SecondAxisRelativName = this.SecondAxisRelativName;
            clone.SecondAxisPosition = this.SecondAxisPosition;
            // Taper is copied as stored and not recomputed from the two positions, so a clone
            // keeps whatever value the original held.
            clone.Taper = this.Taper;

            return clone;
        }
    }
}
