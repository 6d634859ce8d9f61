/*
 * Pairs a file name with a list of ExtToolArticle entries; the constructor starts the list empty,
 * so it is not null unless it is replaced later.
 */
using System.Collections.Generic;

namespace Obnotec.TISISDiff.Diff.ToolsDiff
{
    public class ExtListToolArticles
    {
        #region Members
        private string mFileName;
        private List<ExtToolArticle> mExtToolArticles;
        #endregion
        #region Properties
        public string FileName { get => mFileName; set => mFileName = value; }
        public List<ExtToolArticle> ExtToolArticles { get => mExtToolArticles; set => mExtToolArticles = value; }
        #endregion
        #region Methods
        public ExtListToolArticles()
        {
            ExtToolArticles = new List<ExtToolArticle>();
        }
        #endregion
    }
}
