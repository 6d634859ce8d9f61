using Obnotec.TISIS.Converters;

namespace Obnotec.TISIS.Controls.AddArticle
{
    /// <summary>
    /// The name under which the add-article window makes the drag image of an article from its
    /// number: the article picture converter (<see cref="ArticleNumberToImageConverter"/>).
    /// </summary>
    internal class ImageUtility : ArticleNumberToImageConverter
    {
    }
}
