// The article catalog document (027 ArticleCatalogDocument) asks whether a
// reloaded catalog has package errors and re-initialises the articles' lengths when it turns a
// transport tray file into machining tooling. Nothing in the tree gives the rule for either (which
// package errors count, which length the articles get): both stay throwing stand-ins.
using System;

namespace Obnotec.DNCLib.ArticleCatalog.Data
{
    public partial class ToolArticleCatalog
    {
        /// <summary>True when the catalog's articles do not match their packages (rule not given).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool HasPackageErrors
        {
            get { throw new NotSupportedException("The package error rule of the article catalog is not available."); }
        }

        /// <summary>Re-initialises the articles' lengths (the length to set is not given).</summary>
        public void ReInitArticleLength()
        {
            throw new NotSupportedException("The article length re-initialisation of the article catalog is not available.");
        }
    }
}
