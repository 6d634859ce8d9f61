namespace ArticleEditor.WebReferences.CreditPointData
{
    /// <summary>
    /// An article of the credit point service's answers (element Article); the generated part that
    /// holds its fields is not in the source.
    /// </summary>
    public partial class Article
    {
    }
}
