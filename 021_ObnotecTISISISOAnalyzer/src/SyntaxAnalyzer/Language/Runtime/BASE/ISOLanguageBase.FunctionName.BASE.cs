namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase
    {
        /// <summary>The code (name) of a function in the function tables, by its number in the string resources (SwissGt26_6ISOBase).</summary>
        protected string GetFunctionName(int _Id)
        {
            return ServiceLocator.StringResources.GetMessage(_Id);
        }
    }
}
