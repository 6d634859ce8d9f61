namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using Singletons;
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.TISIS.Common.DAL.Configurations;
    using Obnotec.TISIS.Views.Tools.ToolCycleLaunching;
    using Obnotec.TISIS.Views.Tools.ToolNumberEdition;

    /// <summary>
    /// Groups all functions related to tools management.
    /// </summary>
    public partial class DocumentToolManager
    {
        /// <summary>
        /// Verify if the tool number to edit does not corresponds to an already define tool on the file.
        /// Updates the file if it has some tools to modify.
        /// </summary>
        /// <param name="_File">The file that will be modifed.</param>
        /// <param name="_Tool">Tool number that will be edited.</param>
        public void CompareOtherToolNumber( PartFile _File, Tool _Tool )
        {
            // A tool with a fixed number starts from the resource value for AssignOtherTool. It
            // keeps that value unless an editable tool with the same number is found.
            if ( !_Tool.NumberIsEditable )
            {
                _Tool.AssignOtherTool = ( ResourceReader.ReadInt32( 23184 ) != 0 );
            }

            // Compare with every tool of every article on the file.
            foreach ( var Catalog in _File.ToolCatalogs )
            {
                foreach ( var Article in Catalog.ToolArticles )
                {
                    foreach ( var NextTool in Article.ToolsList )
                    {
                        // We don't compare the same object.
                        if ( _Tool != NextTool )
                        {
                            // Same tool number.
                            if ( _Tool.ToolNumber == NextTool.ToolNumber )
                            {
                                // On a magazine machine, two tools clash only when their articles
                                // share a technology. On other machines, any equal number is a
                                // clash.
                                if ( !this.Document.RFIDMachineType.IsMagazineMachine() || _Tool.ToolArticle.TechnologyID == NextTool.ToolArticle.TechnologyID )
                                {
                                    // Two editable tools with the same number mark the first one
                                    // as the latest modification. The scan stops at the first
                                    // clash found.
                                    if ( _Tool.NumberIsEditable )
                                    {
                                        if ( NextTool.NumberIsEditable )
                                        {
                                            _Tool.AddedLastModification = ( ResourceReader.ReadInt32( 23188 ) != 0 );
                                            _Tool.AssignOtherTool = ( ResourceReader.ReadInt32( 23192 ) != 0 );
                                            return;
                                        }
                                    }

                                    else if ( NextTool.NumberIsEditable )
                                    {
                                        _Tool.AssignOtherTool = ( ResourceReader.ReadInt32( 23196 ) != 0 );
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refresh all the tool about their number, about if they are assigned or not.
        /// </summary>
        /// <param name="_File">The file that will be checked.</param>
        public void RefreshToolState( PartFile _File )
        {
            // Iterate over all tools to assign bad value of AssignOtherTool
            foreach ( var Catalog in _File.ToolCatalogs )
            {
                foreach ( var Article in Catalog.ToolArticles )
                {
                    foreach ( var Tool in Article.ToolsList )
                    {
                        // Each tool is compared against the whole file, so the cost grows with the
                        // square of the tool count.
                        this.CompareOtherToolNumber( _File, Tool );
                    }
                }
            }
        }

        /// <summary>
        /// Marks a tool list as really edited.
        /// </summary>
        /// <param name="_Tool">Tool used for the editution.</param>
        /// <returns>True if the job of editing tool have been done.</returns>
        public bool EditInactiveToolNumber( Tool _Tool )
        {
            // Used for function response.
            bool Response = false;

            // Create our Tool Number window.
            EditToolNumberWindow NewToolNumberWindow = new EditToolNumberWindow();

            // The main window owns the dialog.
            NewToolNumberWindow.Owner = Application.Current.MainWindow;

            // Apply Back reference.
            NewToolNumberWindow.Document = this.Document;

            // Want tool to create a new editing tool too ?
            NewToolNumberWindow.WithAddition = ( ResourceReader.ReadInt32( 23204 ) != 0 );

            // Want laws for tool catalog item modification ?
            NewToolNumberWindow.WithCatalogEdition = ( ResourceReader.ReadInt32( 23208 ) != 0 );

            // Apply articles references.
            ToolCatalog Catalog = this.Document.CurrentPart.ToolCatalogs.FirstOrDefault( X => X.PartCycle == ( this.TrackingReader.IsY1 ? 2 : 1 ) );

            // We find the article that should receives the modification.
            ToolArticle TargetArticle = Catalog?.ToolArticles.FirstOrDefault( X => X.ArticleNumber == _Tool.ToolArticleNumber );

            // If we have found it, we affect it.
            if ( TargetArticle != null )
            {
                // Assign the finded tool article.
                NewToolNumberWindow.TargetToolArticle = TargetArticle;
            }

            // Get a new modification for tool number.
            ToolNumberModification Modification = new ToolNumberModification();

            // Assign a copy of the tool.
            Modification.Tool = _Tool.Clone() as Tool;

            // Apply echo mode.
            Modification.EchoMode = ( ResourceReader.ReadInt32( 23212 ) != 0 );

            // Clone can produce something other than a Tool, which makes the cast null. The flag
            // is set only on a real copy.
            if ( Modification.Tool != null )
            {
                Modification.Tool.AddedLastModification = ( ResourceReader.ReadInt32( 23216 ) != 0 );
            }

            // The copy that receives the new number.
            Modification.NewTool = _Tool.Clone() as Tool;

            // Attach it to the window.
            NewToolNumberWindow.SourceToolModification.Add( Modification );

            // If the window was validated.
            if ( NewToolNumberWindow.ShowDialog() == true )
            {
                // Only the number is copied back to the original tool. Any other change made to
                // the copy is dropped.
                if ( Modification.NewTool != null )
                {
                    // Apply the new number to the tool.
                    _Tool.ToolNumber = Modification.NewTool.ToolNumber;
                    // On success, only the in-memory tool changes. Unlike EditToolNumber, the
                    // program and the catalog are left untouched.
                    Response = true;
                }
            }

            // Return the status value.
            return Response;
        }

        /// <summary>
        /// Requests the program to perform the modification for a tool number.
        /// </summary>
        /// <param name="_Tool">The tool used for the modification.</param>
        /// <returns>True if the modification have been submitted.</returns>
        public bool EditToolNumber( Tool _Tool )
        {
            var response = false;

            // create our Tool Number edition window.
            var window = new EditToolNumberWindow();

            window.Owner = Application.Current.MainWindow;
            window.Document = this.Document;
            window.WithAddition = ( ResourceReader.ReadInt32( 23228 ) != 0 );
            window.WithCatalogEdition = ( ResourceReader.ReadInt32( 23232 ) != 0 );
            window.TargetToolArticle = ( _Tool.ToolArticle );

            // We get the desired tool articles.
            var Catalog = this.Document.CurrentPart.ToolCatalogs.FirstOrDefault( X => X.PartCycle == ( this.TrackingReader.IsY1 ? 2 : 1 ) );
            // The catalog for the current cycle is chosen by the IsY1 flag, 2 when set and 1
            // otherwise. Without a matching catalog or article, no dialog opens and the result is
            // false.
            var ArticleOptional = Catalog?.ToolArticles.FirstOrDefault( X => X.ArticleNumber == _Tool.ToolArticleNumber );

            if ( ArticleOptional != null )
            {
                // If the article does not have any tool, the current one is selected in the window.
                if ( ArticleOptional.ToolCount == 0 )
                {
                    window.SelectedTool = _Tool;
                }

                // We merge the informations.
                foreach ( var Article in ArticleOptional.ToolsList )
                {
                    // Both copies start identical. The window changes NewTool, and the unchanged
                    // Tool keeps the old number used for matching.
                    var NewTool = new ToolNumberModification();
                    NewTool.Tool = Article.Clone() as Tool;
                    NewTool.NewTool = Article.Clone() as Tool;
                    window.SourceToolModification.Add( NewTool );
                }

                // If the window was validated
                if ( window.ShowDialog() == true )
                {
                    // Null entries and entries the window left unchanged are dropped, so only real
                    // renumberings reach the program and the catalog.
                    var Targets = window.SourceToolModification.Where( X => X != null && !X.AreNotModified ).ToList();

                    // The program is touched only when the number of changed entries is above the
                    // value read from the resources. At or below it, the method returns false even
                    // though the dialog was validated.
                    if ( Targets.Count > ResourceReader.ReadInt32( 23244 ) )
                    {
                        // The editor change and the program update are opened together and closed
                        // in reverse order below. Renumbering and catalog refresh happen between
                        // them.
                        this.Document.Editor.BeginChange();
                        this.Document.CurrentPart.Program.BeginUpdate();

                        // Iterate over the targets to apply the new tool numbers.
                        // Every tool is looked up by its old number before any number is changed.
                        foreach ( var Target in Targets.Select( T => new { T.NewTool, Tool = _Tool.ToolArticle.ToolsList.FirstOrDefault( X => X.ToolNumber == T.Tool.ToolNumber ) } ).ToList() )
                        {
                            // Get the tool
                            var Tool = Target.Tool;

                            if ( Tool != null )
                            {
                                Tool.ToolNumber = Target.NewTool.ToolNumber;
                            }
                        }

                        // The catalog entries are rewritten only when the window allows catalog
                        // edition.
                        if ( window.WithCatalogEdition )
                        {
                            this.UpdateToolCatalog( Targets );
                        }

                        // The catalog is refreshed after every number has been changed, so it sees
                        // the final set of numbers.
                        this.Document.RefreshToolCatalog( Catalog );
                        this.Document.CurrentPart.Program.EndUpdate();
                        this.Document.Editor.EndChange();
                        this.Document.LastModificationDate = DateTime.Now;
                        this.Document.Editor.RefreshAsync( this.Document.Content, null );

                        // Assgin the boolean response to our value.
                        response = true;
                    }
                }
            }

            // We return the status the edition.
            return response;
        }

        /// <summary>
        /// Verifies if the given tool number is in a state where uploading a presetter file is possible.
        /// </summary>
        /// <param name="_Tool">The targetted tool.</param>
        /// <returns>True if there's preset file available.</returns>
        public bool IsPresetterAvailableForTool( Tool _Tool )
        {
            // The NumberIsEditable test runs before the null-conditional checks, so a null tool
            // throws here instead of returning false.
            if ( !_Tool.NumberIsEditable || _Tool?.ToolArticle?.PresetterConfig is null )
            {
                return false;
            }

            // With the 2017 presetter and a positive Zdec, availability depends on the article's
            // geometry being valid. In every other case a configured presetter is enough.
            if ( this.Document.UsePresetter2017 && _Tool.Geometry.Zdec > 0 )
            {
                return _Tool.ToolArticle.PresetterConfig.IsGeometryValid;
            }

            return true;
        }
    }
}
