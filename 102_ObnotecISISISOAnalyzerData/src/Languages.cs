namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Program languages of a machine's CNC: ISO code and the macro B language.
    /// </summary>
    public enum Languages
    {
        ISO,
        B
    }
}
