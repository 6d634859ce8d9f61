namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase
    {
        /// <summary>The number of channels the language was built for (<see cref="channelCount"/>).</summary>
        protected int NBChannel()
        {
            return this.channelCount;
        }
    }
}
