namespace TISIS.Generator.Exception
{
    /// <summary>The file of the (sub)program the generator exception was raised in.</summary>
    public partial class GeneratorException
    {
        public string FileName { get; set; }
    }
}
