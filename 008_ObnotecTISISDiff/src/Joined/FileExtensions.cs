// File extensions App.OnStartup tests to pick the kind of the first document (TISIS.Program,
// TISIS.Article and TISIS.MachineBackend.Common as named there, which resolve under
// Obnotec.TISIS). No part declares them; the values are the families OpeningCompareView accepts
// as one kind of document (.dnc/.h programs, .wpf/.tibe articles, .pto Optimove programs), in
// lower case as App compares them.
namespace Obnotec.TISIS.Program
{
    internal static class ProgramFilesManager
    {
        public const string PROGRAM_FILE_EXTENSION = ".dnc";
        public const string NUMERICAL_CONTROL_FILE_EXTENSION = ".h";
    }
}

namespace Obnotec.TISIS.Article
{
    internal static class ArticleFilesManager
    {
        public const string ARTICLE_FILE_EXTENSION = ".wpf";
        public const string ENCRYPTED_ARTICLE = ".tibe";
    }
}

namespace Obnotec.TISIS.MachineBackend.Common
{
    internal static class OptimoveFilesManager
    {
        public const string OPTIMOVE_FILE_EXTENSION = ".pto";
    }
}
