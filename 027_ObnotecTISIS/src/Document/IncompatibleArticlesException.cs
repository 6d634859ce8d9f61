using System;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// Exception renvoyée quand deux articles ne peuvent être associés parce qu'ils manquent de méthodes communes
    /// </summary>
    public partial class IncompatibleArticlesException : DNCParserException 
    {
        #region Private Member
        /// <summary>
        /// The first bad article
        /// </summary>
        private ToolArticle m_FirstArticle;
        /// <summary>
        /// The second bad article
        /// </summary>
        private ToolArticle m_SecondArticle;
        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="_FirstArticle">First incompatible article</param>
        /// <param name="_SecondArticle">Second incompatible article</param>
        public IncompatibleArticlesException(ToolArticle _FirstArticle, ToolArticle _SecondArticle)
        {
            // The articles are not checked for null; either may be null and callers reading them
            // must allow for it.
            FirstArticle = _FirstArticle;
            SecondArticle = _SecondArticle;

        }
        #endregion
        #region Public Properties

        /// <summary>
        /// The first bad article
        /// </summary>
        public ToolArticle FirstArticle
        {
            get
            {
                return m_FirstArticle;
            }
            set
            {
                // Public setters let a handler replace the articles after the exception is thrown.
                m_FirstArticle = value;
            }
        }

        /// <summary>
        /// The second bad article
        /// </summary>
        public ToolArticle SecondArticle
        {
            get
            {
                return m_SecondArticle;
            }
            set
            {
                m_SecondArticle = value;
            }
        }
        #endregion
    }
}
