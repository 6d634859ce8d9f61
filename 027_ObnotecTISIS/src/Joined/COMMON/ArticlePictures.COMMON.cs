// The article pictures the article number converter loads (Db.UniqueArticle.LoadPicture on the
// application's database, Program.ApplicationDb): the pictures of the installed support packages, keyed
// by article number (MainViewModel.SupportImages, read through the package image service). Nested in the
// converter, so the names Program and Db stay free in the namespace.
namespace Obnotec.TISIS.Converters
{
    public partial class ArticleNumberToImageConverter
    {
        /// <summary>The application's store of article pictures (the installed support packages' images).</summary>
        private sealed class ApplicationDatabase
        {
            internal static readonly ApplicationDatabase Current = new ApplicationDatabase();

            private ApplicationDatabase()
            {
            }

            /// <summary>The stored picture of the article; null when none is stored.</summary>
            internal byte[] GetArticlePicture(int _ArticleNumber)
            {
                return global::Obnotec.TISIS.Package.Package.Instance.TisisService.ToolManagerService.GetToolImageByToolId(_ArticleNumber);
            }
        }

        private static class Program
        {
            /// <summary>The application's database.</summary>
            internal static ApplicationDatabase ApplicationDb
            {
                get { return ApplicationDatabase.Current; }
            }
        }

        private static class Db
        {
            internal static class UniqueArticle
            {
                /// <summary>Reads the stored picture of the article; false when none is stored.</summary>
                internal static bool LoadPicture(ApplicationDatabase _Database, int _ArticleNumber, out byte[] _Content)
                {
                    _Content = _Database.GetArticlePicture(_ArticleNumber);
                    return _Content != null;
                }
            }
        }
    }
}
