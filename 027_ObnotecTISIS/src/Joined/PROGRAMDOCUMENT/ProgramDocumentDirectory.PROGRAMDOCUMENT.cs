// The folder of a program document as the document tool manager hands it to the article
// rules (DocumentToolManager.ArticleOrderByPosition.cs CreateArticleRules: state.SetDirectory(Owner.Directory)). An extension,
// so that the documents' own plain Directory (System.IO.Directory) keeps its meaning.
namespace Obnotec.TISIS.Document
{
    public static class ProgramDocumentDirectoryExtensions
    {
        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The folder of the document's file (empty while the document has no file name).</summary>
            public string Directory
            {
                get
                {
                    string fileName = _Document.FileName;
                    return string.IsNullOrEmpty(fileName) ? string.Empty : System.IO.Path.GetDirectoryName(fileName);
                }
            }
        }
    }
}
