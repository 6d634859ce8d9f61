namespace TISIS.Generator.Data
{
    /// <summary>
    /// The speed limits of a compiled program that the document's table generation adds up
    /// (minimum and maximum spindle speed of the program).
    /// </summary>
    public partial class PostProcessorResult
    {
        public short VelocityMinimum { get; set; }

        public short VelocityMaximum { get; set; }
    }
}
