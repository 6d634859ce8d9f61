/*
 * Represents a tool article catalog file given for comparison. The constructor stores the path and
 * runs Initialize, which checks that the file exists, asks the catalog parser factory for a parser
 * and reads the machine type. A missing file or an unsupported format sets IsError and shows an
 * error message box. GetToolArticles then parses the catalog again on every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.ArticleCatalog.Parser;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Machine.Kernel;
using Obnotec.TISISDiff.Constantes;
using Obnotec.TISISDiff.TrackedObjects;

namespace Obnotec.TISISDiff.Parameters.CompareParameter
{
    /// <summary>
    /// Paramètre de comparaison pour un fichier de catalogue d'articles d'outils
    /// </summary>
    public class CompareArticlesParameter : CompareItemParameter
    {
        public CompareArticlesParameter(String _Path)
        {
            // Path must be set before Initialize, since Initialize reads it.
            this.Path = _Path;
            this.Initialize();
        }

        protected sealed override void Initialize()
        {
            if (System.IO.File.Exists(this.Path))
            {
                this.PathIsExist = true;
                this.Parser = Obnotec.DNCLib.ArticleCatalog.Parser.DNCParserFactory.GetParserForFile(this.Path);
                // The machine type is read even when no parser is found.
                this.MachineType = Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase.GetMachineType(this.Path);
                if (this.Parser == null)
                {
                    this.IsError = true;
                    String _Title = LocalizationManager.GetLocalizedString("string_MessageBox_error", false);
                    // For an unsupported file, the path is appended to the box title rather than
                    // to the message.
                    MessageBoxResult _MsgResult = MessageBox.Show(LocalizationManager.GetLocalizedString("string_MessageBox_compareParameters_fileNotSupported", false), _Title + TISIDiff_Contantes._Separator + this.Path, MessageBoxButton.OK,
                        MessageBoxImage.Hand);
                }
            } else
            {
                this.IsError = true;
                this.PathIsExist = false;
                String _Title = LocalizationManager.GetLocalizedString("string_MessageBox_error", false);
                MessageBoxResult _MsgResult =
                    MessageBox.Show(LocalizationManager.GetLocalizedString("string_MessageBox_compareParameters_fileDoNotExist", false) + TISIDiff_Contantes._Separator + this.Path,
                        _Title, MessageBoxButton.OK,
                        MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Returns null when there is no parser or the file was missing. Otherwise it returns a new
        /// list built from a fresh parse of the file.
        /// </summary>
        public List<GenericToolArticle> GetToolArticles()
        {
            if (this.Parser != null)
            {
                if (this.PathIsExist)
                {
                    return new List<GenericToolArticle>(this.Parser.GetToolArticleCatalog(this.Path).MachineToolArticles);
                }
                return null;
            }
            return null;
        }

        #region Propertys

        /// <summary>
        /// Null when the factory found no parser for the file.
        /// </summary>
        private Obnotec.DNCLib.ArticleCatalog.Parser.DNCParserBase Parser { get; set; }

        #endregion
    }
}
