namespace Obnotec.ISIS.ISOAnalyzer.Data.Exceptions
{
    // The main program's generator output formats the message with the
    // exception's values under this name.
    public abstract partial class ISOAnalyzerException
    {
        /// <summary>The format values of the message (the declared Values).</summary>
        public object[] Arguments => Values;
    }
}
