// The catalog document view reads the catalog's file path as Path. Written as
// an extension member so that inside the document class the simple name Path keeps meaning
// System.IO.Path.
namespace Obnotec.TISIS.Document
{
    public static class ArticleCatalogDocumentPathExtensions
    {
        extension(ArticleCatalogDocument _Document)
        {
            /// <summary>The catalog's file path (<see cref="DocumentBase.FileName"/>).</summary>
            public string Path => _Document.FileName;
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public static class SubProgramEditorDocumentPathExtensions
    {
        extension(SubProgramEditorDocument _Document)
        {
            /// <summary>The sub-program's file path (<see cref="DocumentBase.FileName"/>).</summary>
            public string Path => _Document.FileName;
        }
    }
}
