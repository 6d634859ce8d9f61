/*
 * Declares one operation that exports to a file at the path the caller supplies.
 */
namespace ArticleEditor.Services
{
    public interface IArticlesExportService
    {
        void ExportToFile(string _Path);
    }
}
