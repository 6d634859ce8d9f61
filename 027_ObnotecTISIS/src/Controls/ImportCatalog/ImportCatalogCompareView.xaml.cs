/*
 * Compares the tool articles already in the document with those read from a chosen program,
 * showing them side by side per tool system display group, and lets the user pick a side for each
 * pair before writing the result into the document's programs. The constructor builds the
 * ToolArticleSynchronizer pairs, lays out their rectangles, marks magazine positions and computes
 * the view height, all before InitializeComponent, so the bindings find filled data. Left and
 * right clicks change a pair's ModifyingActual, reset incompatible choices on other pairs, rebuild
 * ToolSystems and re-mark positions. Previous and next clicks move DisplayGroup and assign new
 * collection instances. The import button replaces each program's ToolArticles inside one command
 * group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Win32;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Controls.PartList;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;
using ToolSystemDisplay = Obnotec.TISIS.Database.Model.ToolSystemDisplay;

namespace Obnotec.TISIS.Controls.ImportCatalog
{
    /// <summary>
    /// Interaction logic for ImportCatalogCompareView.xaml
    /// </summary>
    public partial class ImportCatalogCompareView : UserControl, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Owning window; supplies SelectedMachine and WithWear, handles navigation back to earlier
        /// steps, and is closed after import or cancel.
        /// </summary>
        private ImportCatalogWindow m_MainWindow;
        private ProgramDocumentBase m_Document;
        /// <summary>
        /// One entry per compared pair of an actual (document) article and a new (imported)
        /// article; every layout, marking and import step reads this collection.
        /// </summary>
        private ObservableCollection<ToolArticleSynchronizer> m_ToolArticleSynchronizers;

        private Program m_SelectedProgram;
        /// <summary>
        /// Display group currently shown; both view filters compare tool systems against it.
        /// </summary>
        private Int32 m_DisplayGroup;
        private Boolean m_NextSystemExist;
        private Boolean m_PreviousSystemExist;
        private ObservableCollection<ToolSystemDisplay> m_ToolSystems;
        private String m_FileName;
        /// <summary>
        /// Bottom edge of the lowest visible rectangle, recomputed by CalculateHeightView whenever
        /// the shown group changes.
        /// </summary>
        private Int32 m_HeightView;

        public ImportCatalogCompareView(ImportCatalogWindow _MainWindow, ProgramDocumentBase _Document, String _ProgramName)
        {
            // The control is its own binding source, so every property below raises
            // PropertyChanged for the XAML.
            DataContext = this;
            m_MainWindow = _MainWindow;
            Document = _Document;
            FileName = _ProgramName;
            // The DisplayGroup setter calls SetEnablePreviousNextButton, which reads
            // Document.ToolSystems, so Document must already be set at this point.
            DisplayGroup = 1;
            ToolSystems = new ObservableCollection<ToolSystemDisplay>(Document.Machine.GetToolSystems());
            ToolArticleSynchronizers = new ObservableCollection<ToolArticleSynchronizer>();
            // With a selected machine the tool list is read for that machine; otherwise it is read
            // for the machine type stored in the document file's information.
            List<ToolArticle> sortedToolArticles=null;
            
            //Update the list of magazines and articles with the new part
            if (m_MainWindow.SelectedMachine != null)
            {
                //Create a program and fill the tool articles from the concerned program
                sortedToolArticles = ToolArticleSynchronizerUtilities.GetToolList(Document, m_MainWindow.SelectedMachine, FileName);
            }
            else
            {
                //Create a program, fill the tool articles, import the program
                sortedToolArticles = ToolArticleSynchronizerUtilities.GetToolList(Document, Document.File.Informations.MachineType, FileName);
            }

            // Fills the ToolArticleSynchronizers collection passed in; every step after this works
            // on that collection.
            ToolArticleSynchronizerUtilities.ToolArticleSynchronize(Document, sortedToolArticles, ToolArticleSynchronizers, ToolSystems);
            // Order matters: rectangles must get their Y values before CalculateHeightView reads
            // them, and InitializeRectangleValue sets the default ModifyingActual values that
            // UpdateAllArticlePosition uses to pick each pair's article.
            InitializeRectangleValue();
            UpdateAllArticlePosition();
            
            CalculateHeightView();
            InitializeComponent();
        }

        public ProgramDocumentBase Document
        {
            get { return m_Document; }
            set
            {
                m_Document = value;
                OnPropertyChanged(nameof(Document));
            }
        }

        public ObservableCollection<ToolArticleSynchronizer> ToolArticleSynchronizers
        {
            get { return m_ToolArticleSynchronizers; }
            set
            {
                m_ToolArticleSynchronizers = value; 
                OnPropertyChanged(nameof(ToolArticleSynchronizers));
            }
        }

        public ObservableCollection<ToolSystemDisplay> ToolSystems
        {
            get { return m_ToolSystems; }
            set
            {
                m_ToolSystems = value;
                OnPropertyChanged(nameof(ToolSystems));
            }
        }


        /// <summary>
        /// Every set refreshes the Previous and Next flags against the new group.
        /// </summary>
        public Int32 DisplayGroup 
        {
            get { return m_DisplayGroup; }
            set
            {
                m_DisplayGroup = value;
                SetEnablePreviousNextButton();
                OnPropertyChanged("Displaygroup");
            }
        }

        /// <summary>
        /// Set only by SetEnablePreviousNextButton; true when some tool system has a higher display
        /// group.
        /// </summary>
        public Boolean NextSystemExist
        {
            get { return m_NextSystemExist; }
            set
            {
                m_NextSystemExist = value;
                OnPropertyChanged(nameof(NextSystemExist));
            }
        }

        public Boolean PreviousSystemExist
        {
            get { return m_PreviousSystemExist; }
            set
            {
                m_PreviousSystemExist = value;
                OnPropertyChanged(nameof(PreviousSystemExist));
            }
        }

        public String FileName
        {
            get { return m_FileName; }
            set
            {
                m_FileName = value;
                OnPropertyChanged(nameof(FileName));
            }
        }

        public Int32 HeightView
        {
            get { return m_HeightView; }
            set
            {
                m_HeightView = value;
                OnPropertyChanged(nameof(HeightView));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no argument, CallerMemberName fills in the calling property's name. The handler is
        /// copied to a local so it cannot change between the null check and the call.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] String _PropertyName = null)
        {
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>
        /// Among the pairs the current filter shows, takes the one whose actual rectangle has the
        /// greatest Top, then uses the lower bottom edge of its two rectangles. Example: actual
        /// Y=140,H=70 ends at 210 and new Y=140,H=140 ends at 280, so HeightView becomes 280. If no
        /// pair passes the filter, HeightView keeps its previous value.
        /// </summary>
        private void CalculateHeightView()
        {
            ToolArticleSynchronizer toolSync =
                ToolArticleSynchronizers.Where(_Art => ToolArticleSynchronizerFilter(_Art))
                    .OrderBy(_Art => _Art.ActualToolArticleRectangle.Top)
                    .LastOrDefault();
            if (toolSync != null)
            {
                int top = toolSync.ActualToolArticleRectangle.Y;
                int height = toolSync.ActualToolArticleRectangle.Height;
                if (toolSync.ActualToolArticleRectangle.Y + toolSync.ActualToolArticleRectangle.Height < toolSync.NewToolArticleRectangle.Y + toolSync.NewToolArticleRectangle.Height)
                {
                    top = toolSync.NewToolArticleRectangle.Y;
                    height = toolSync.NewToolArticleRectangle.Height;
                }

                HeightView = top + height;
            }
        }

        /// <summary>
        /// _Position is a zero-based index into the pairs sorted by the Position of the actual
        /// article, or of the new one when the actual is null; an index past the end returns null.
        /// Each call sorts the whole collection again.
        /// </summary>
        private ToolArticleSynchronizer GetNextToolSynchroniser(Int32 _Position)
        {
            var toolSyncList = ToolArticleSynchronizers.OrderBy(_ToolSync => (_ToolSync.ActualToolArticle ?? _ToolSync.NewToolArticle).Position); ;
            if (_Position >= toolSyncList.Count())
                return null;
            return toolSyncList.ToList()[_Position];
        }

        ///Calculate the height of the rectangle with the next articles with modifying none and without positions in the magazine
        private System.Drawing.Rectangle SetRectangleValue(ToolArticleSynchronizer _ToolArticleSynchronizer, Boolean _ActualToolArticle)
        {
            // Walks the pairs that follow this one in position order. For as long as the next pair
            // has no article on the same side, its rectangle is merged into this one and reduced
            // to zero height. The caller must store the returned rectangle, because
            // System.Drawing.Rectangle is a struct and only copies are changed here.
            var toolSyncList = ToolArticleSynchronizers.OrderBy(_ToolSync => (_ToolSync.ActualToolArticle ?? _ToolSync.NewToolArticle).Position); ;
            ToolArticle actualToolArticle = _ActualToolArticle ? _ToolArticleSynchronizer.ActualToolArticle : _ToolArticleSynchronizer.NewToolArticle;
            Int32 toolSynchPosition = toolSyncList.ToList().IndexOf(_ToolArticleSynchronizer) + 1;
            ToolArticleSynchronizer toolSynchronizer = GetNextToolSynchroniser(toolSynchPosition);
            System.Drawing.Rectangle actualArticleRectangle = _ActualToolArticle ? _ToolArticleSynchronizer.ActualToolArticleRectangle : _ToolArticleSynchronizer.NewToolArticleRectangle;
            while (toolSynchronizer != null)
            {
                // The first following pair that has an article on the same side ends the walk.
                if ((_ActualToolArticle ? toolSynchronizer.ActualToolArticle : toolSynchronizer.NewToolArticle) == null)
                {
                    ToolArticle nextToolArticle = toolSynchronizer.ActualToolArticle ?? toolSynchronizer.NewToolArticle;
                    Boolean stopMerge = false;
                    // Only the document's tool systems with this pair's path are searched for a
                    // position display matching the next pair's article position.
                    foreach (ToolSystemDisplay toolSystem in Document.ToolSystems.Where(_ToolSyst => _ToolSyst.Toolsystem.PathNumber == _ToolArticleSynchronizer.PathNumber))
                    {

                        Obnotec.TISIS.Database.Model.PositionDisplay articlePosition = toolSystem.PositionDisplays.FirstOrDefault(_ArtPos => _ArtPos.Position == nextToolArticle.Position);
                        if (articlePosition != null)
                        {
                            // If a machine article already at that position is compatible with
                            // this article, the merge stops there and the gap keeps its own
                            // rectangle.
                            if (Document.MachineArticles.FirstOrDefault(_ToolArt => _ToolArt.Position == articlePosition.Position && Document.Machine.IsCompatibleArticles(actualToolArticle, _ToolArt)) != null)
                            {
                                stopMerge = true;
                                break;
                            }
                            System.Drawing.Rectangle tempRectangle = _ActualToolArticle ? toolSynchronizer.ActualToolArticleRectangle : toolSynchronizer.NewToolArticleRectangle;
                            // The union of both rectangles. Example: this Y=0,H=70 and next
                            // Y=70,H=70 give Y=0,H=140.
                            Int32 height1 = Math.Min(tempRectangle.Top, actualArticleRectangle.Top);
                            Int32 height2 = Math.Max(tempRectangle.Bottom, actualArticleRectangle.Bottom);
                            actualArticleRectangle.Y = height1;
                            actualArticleRectangle.Height = height2 - height1;
                            // The absorbed rectangle keeps its Y but gets height 0; it is written
                            // back through the property setter and flagged, and later passes read
                            // that flag.
                            tempRectangle.Height = 0;
                            if (_ActualToolArticle)
                            {
                                toolSynchronizer.ActualToolArticleRectangle = tempRectangle;
                                toolSynchronizer.ActualRectangleHeightNull = true;
                            }
                            else
                            {
                                toolSynchronizer.NewToolArticleRectangle = tempRectangle;
                                toolSynchronizer.NewRectangleHeightNull = true;
                            }

                            break;
                        }
                    }
                    // When no tool system of the path has a matching position display, nothing is
                    // merged, but the walk still moves on to the next pair.
                    toolSynchPosition++;
                    toolSynchronizer = stopMerge ? null : GetNextToolSynchroniser(toolSynchPosition);
                }
                else
                    toolSynchronizer = null;
            }

            return actualArticleRectangle;
        }

        /// <summary>
        /// Lays out the comparison rows in three passes: stack rows per group, merge empty gaps
        /// into the rectangle above them, then choose default sides for pairs that have no new
        /// article.
        /// </summary>
        private void InitializeRectangleValue()
        {
            Int32 y = 0;
            Int32 group = 0;
            // Sorted by path, display group, display position and tool system display position, so
            // the rows of one group are consecutive.
            var toolSyncList = ToolArticleSynchronizers.OrderBy(_ToolSync => _ToolSync.PathNumber).ThenBy(_ToolSync => _ToolSync.DisplayGroup).ThenBy(_ToolSync => _ToolSync.DisplayPosition).ThenBy(_ToolSync => _ToolSync.ToolSystemDisplayPosition).ToList();
            foreach (ToolArticleSynchronizer toolSync in toolSyncList)
            {
                ///test if is new group or not
                if (group == toolSync.DisplayGroup)
                {
                    y += 70;
                }
                else
                {
                    group = toolSync.DisplayGroup;
                    y = 0;
                }

                // Both rectangles of a pair get the same Y, so the two sides line up in one row.
                var actualRectangle = toolSync.NewToolArticleRectangle;
                var newRectangle = toolSync.ActualToolArticleRectangle;
                actualRectangle.Y = y;
                newRectangle.Y = y;
                toolSync.NewToolArticleRectangle = actualRectangle;
                toolSync.ActualToolArticleRectangle = newRectangle;
                toolSync.BindingRectangleTop = y + 30;
            }

            // Merging runs only after every Y is set, because SetRectangleValue reads and shrinks
            // the rectangles of later pairs. Only articles with Number > 0 absorb gaps.
            foreach (ToolArticleSynchronizer toolSync in toolSyncList)
            {
                if (toolSync.ActualToolArticle != null && toolSync.ActualToolArticle.Number > 0)
                {
                    toolSync.ActualToolArticleRectangle = SetRectangleValue(toolSync, true);
                }

                if (toolSync.NewToolArticle != null && toolSync.NewToolArticle.Number > 0)
                {
                    toolSync.NewToolArticleRectangle = SetRectangleValue(toolSync, false);
                }
            }
            
            //For the none rectangle, we set the modifying state to override the later rectangle with empty articles
            var toolSyncListSorted = ToolArticleSynchronizers.OrderBy(_ToolSync => (_ToolSync.ActualToolArticle ?? _ToolSync.NewToolArticle).Position); ;
            foreach (ToolArticleSynchronizer toolSync in toolSyncListSorted)
            { 
                // For a pair with no new article whose new rectangle was not absorbed: when the
                // next pair has a new article and its actual rectangle was absorbed, that next
                // pair defaults to Right; otherwise this pair defaults to Left.
                if (toolSync.NewToolArticle == null && !toolSync.NewRectangleHeightNull)
                {
                    int toolSynchPosition = toolSyncListSorted.ToList().IndexOf(toolSync) + 1;
                    ToolArticleSynchronizer nextToolSynchronizer = GetNextToolSynchroniser(toolSynchPosition);
                    if (nextToolSynchronizer != null && nextToolSynchronizer.NewToolArticle != null && nextToolSynchronizer.ActualRectangleHeightNull)
                    {
                        nextToolSynchronizer.ModifyingActual = EnumToolSynchronizerState.Right;
                    }
                    else
                        toolSync.ModifyingActual = EnumToolSynchronizerState.Left;
                }
            }
        }

        /// <summary>
        /// Previous is enabled when any document tool system has a lower display group, and Next
        /// when any has a higher one. Example: groups 1,2,3 with DisplayGroup 1 give Previous false
        /// and Next true.
        /// </summary>
        private void SetEnablePreviousNextButton()
        {
            ToolSystemDisplay toolSystemDisplay = Document.ToolSystems.LastOrDefault(_TS => _TS.Toolsystem.DisplayGroup < DisplayGroup);
            PreviousSystemExist = toolSystemDisplay != null;
            toolSystemDisplay = Document.ToolSystems.FirstOrDefault(_TS => _TS.Toolsystem.DisplayGroup > DisplayGroup);
            NextSystemExist = toolSystemDisplay != null;
        }

        private void ButtonBack_OnClick(Object _Sender, RoutedEventArgs _E)
        {
            // Drops the comparison pairs before leaving this step.
            ToolArticleSynchronizers = new ObservableCollection<ToolArticleSynchronizer>();
            if (m_MainWindow.SelectedMachine != null)
            {
                m_MainWindow.ShowMachineProgramListView();

            }
            else
            {
                // Without a selected machine the user returns to the file choice step, which gets
                // its part name, validity and visibility back from FileName and runs its machine
                // type check again.
                m_MainWindow.ShowChoiceFileView();
                ImportCatalogChoiceFileView importChoiceFile = m_MainWindow.CurrentStep as ImportCatalogChoiceFileView;
                if (importChoiceFile != null)
                {
                    importChoiceFile.PartName = FileName;
                    importChoiceFile.ValidPart = true;
                    importChoiceFile.ProgramSelected = Visibility.Visible;
                    importChoiceFile.CompatibleMachineType(FileName);
                }
            }
        }

        ///Reset the positions in the catalog and test each articles
        ///if there is already an article with the same number or an article on the same position
        ///if the articles and the positions are free the status become free
        ///or the articles become possible to reposition
        private void UpdateAllArticlePosition()
        {
            // First pass: each pair's chosen article (Left gives the actual one, Right the new
            // one, None nothing) marks every position display with the same Position as Free and
            // stores the article there. The match is on Position only, across all tool systems.
            foreach (ToolArticleSynchronizer toolSynchronizer in ToolArticleSynchronizers)
            {
                ToolArticle actualToolArticle = null;
                if (toolSynchronizer.ModifyingActual == EnumToolSynchronizerState.Left)
                    actualToolArticle = toolSynchronizer.ActualToolArticle;
                else if (toolSynchronizer.ModifyingActual == EnumToolSynchronizerState.Right)
                    actualToolArticle = toolSynchronizer.NewToolArticle;
                if (actualToolArticle != null && actualToolArticle.Number > 0)
                {
                    foreach (ToolSystemDisplay toolSystem in ToolSystems)
                    {
                        foreach (Obnotec.TISIS.Database.Model.PositionDisplay articlePosition in toolSystem.PositionDisplays)
                        {

                            //Test if we found the position in which the article are going to be place
                            if (actualToolArticle.Position == articlePosition.Position)
                            {
                                articlePosition.PositionState = EnumPositionState.Free;
                                articlePosition.ArticleNumber = actualToolArticle.Number.ToString(CultureInfo.InvariantCulture);
                                articlePosition.ToolArticle = actualToolArticle;
                            }
                        }
                    }
                }
            }

            // Second pass: positions still Occupied are checked against the machine articles of
            // the same path at that position.
            foreach (ToolSystemDisplay toolSystemDisplay in ToolSystems)
            {
                foreach (Obnotec.TISIS.Database.Model.PositionDisplay articlePosition in toolSystemDisplay.PositionDisplays)
                {
                    if (articlePosition.PositionState == EnumPositionState.Occupied)
                    {
                        Boolean possibleArticle = false;
                        var possibleArticles = new List<ToolArticle>();

                        //check if there is already an article with the same position
                        IEnumerable<ToolArticle> articles =
                            Document.MachineArticles.Where(
                                _Article =>
                                    _Article.PathNumber == toolSystemDisplay.Toolsystem.PathNumber &&
                                    _Article.Position == articlePosition.Position);
                        // For each machine article, the chosen articles on the same path that are
                        // not compatible with it are collected. If none conflicts,
                        // otherArticle.Number is still 0, so the position is marked possible and
                        // the search stops.
                        foreach (ToolArticle machineArticle in articles)
                        {
                            ToolArticle otherArticle = new ToolArticle();
                            // Test to find a compatible article with the considered machine article position
                            foreach (ToolArticleSynchronizer toolSynchronizer in ToolArticleSynchronizers.Where(_ToolSync => _ToolSync.PathNumber == machineArticle.PathNumber))
                            {
                                ToolArticle actualToolArticle = null;
                                if (toolSynchronizer.ModifyingActual == EnumToolSynchronizerState.Left)
                                    actualToolArticle = toolSynchronizer.ActualToolArticle;
                                else if (toolSynchronizer.ModifyingActual == EnumToolSynchronizerState.Right)
                                    actualToolArticle = toolSynchronizer.NewToolArticle;
                                if (actualToolArticle != null && actualToolArticle.Number > 0 && !Document.Machine.IsCompatibleArticles(machineArticle, actualToolArticle))
                                {
                                    otherArticle.Number = actualToolArticle.Number;
                                    possibleArticles.Add(otherArticle);
                                }
                            }
                            if (otherArticle.Number == 0)
                            {
                                possibleArticle = true;
                                articlePosition.PossiblePosition = true;
                                break;
                            }
                        }
                        //test if is compatible article with an empty position
                        if (!articles.Any())
                        {
                            ToolArticle otherArticle = new ToolArticle();
                            // test to found a compatible article with a none used position
                            
                            foreach (ToolArticleSynchronizer toolSynchronizer in ToolArticleSynchronizers.Where(_ToolSync => _ToolSync.PathNumber == toolSystemDisplay.Toolsystem.PathNumber))
                            {
                                ToolArticle actualToolArticle = null;
                                if (toolSynchronizer.ModifyingActual == EnumToolSynchronizerState.Left)
                                    actualToolArticle = toolSynchronizer.ActualToolArticle;
                                else if (toolSynchronizer.ModifyingActual == EnumToolSynchronizerState.Right)
                                    actualToolArticle = toolSynchronizer.NewToolArticle;
                                if (actualToolArticle != null && actualToolArticle.Number > 0 && !Document.Machine.IsCompatiblePosition(actualToolArticle, articlePosition))
                                {
                                    otherArticle.Number = actualToolArticle.Number;
                                    possibleArticles.Add(otherArticle);
                                }
                            }
                            if (otherArticle.Number == 0)
                            {
                                possibleArticle = true;
                                articlePosition.PossiblePosition = true;
                            }
                        }

                        // If neither test succeeded, the position becomes NotPossible and shows
                        // the number of the first conflicting article, if there is one.
                        if (!possibleArticle)
                        {
                            articlePosition.PositionState = EnumPositionState.NotPossible;
                            ToolArticle otherArticle = possibleArticles.FirstOrDefault();
                            if (otherArticle != null)
                            {
                                articlePosition.ArticleNumber = otherArticle.Number.ToString(CultureInfo.InvariantCulture);
                                articlePosition.ToolArticle = otherArticle;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation; answering No changes nothing and keeps the window open.
        /// </summary>
        private void ButtonImportCatalog_OnClick(Object _Sender, RoutedEventArgs _E)
        {
            if (MessageBox.Show(LocalizationManager.GetLocalizedString("ImportCatalogOverwriteToolCatalog"),
                                    "", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                ////begin command group
                m_Document.File.CommandManager.BeginGroup();

                // Each program's article list is replaced outright. Only pairs on the program's
                // path add an article, and pairs set to None add nothing, so their articles are
                // dropped.
                foreach (Program program in m_Document.File.Programs)
                {
                    program.ToolArticles = new ObservableTrackableCollection<ToolArticle>();
                    foreach (
                        ToolArticleSynchronizer toolSynchronizer in
                        ToolArticleSynchronizers.Where(_ToolSync => program != null && _ToolSync.PathNumber == program.Path))
                    {
                        if (toolSynchronizer.ModifyingActual == EnumToolSynchronizerState.Left && toolSynchronizer.ActualToolArticle != null)
                        {
                            program.ToolArticles.Add(toolSynchronizer.ActualToolArticle);
                        }
                        else if (toolSynchronizer.ModifyingActual == EnumToolSynchronizerState.Right && toolSynchronizer.NewToolArticle != null)
                        {
                            // Without WithWear, the wear of every geometry of every tool on the
                            // new article is cleared on the article object itself before it is
                            // added.
                            if (!m_MainWindow.WithWear)
                            {
                                foreach(Tool tool in toolSynchronizer.NewToolArticle.Tools)
                                    foreach (Geometry geometry in tool.Geometries)
                                        geometry.Wear = null;
                            }
                            program.ToolArticles.Add(toolSynchronizer.NewToolArticle);
                        }

                    }
                }
                // Runs after all programs are refilled and before the group ends, so the sort is
                // recorded in the same command group.
                m_Document.SortByArticlePosition();

                //end command group
                m_Document.File.CommandManager.EndGroup(); 
                

                m_MainWindow.Close();
            }
        }

        private void ButtonClose_OnClick(Object _Sender, RoutedEventArgs _E)
        {
            // Closes without touching the document.
            m_MainWindow.Close();
        }

        /// <summary>
        /// Takes the chosen article of the given pair and resets to None every other pair whose
        /// chosen article, with Number &gt; 0, the machine reports as not compatible with it.
        /// Example: choosing Left on one pair can clear a Right choice on another pair.
        /// </summary>
        private void TestCompatibility(ToolArticleSynchronizer _ToolArticleSynchronizer)
        {
            ToolArticle actualToolArticle = null;
            switch (_ToolArticleSynchronizer.ModifyingActual)
            {
                case EnumToolSynchronizerState.Left:
                    actualToolArticle = _ToolArticleSynchronizer.ActualToolArticle;
                    break;
                case EnumToolSynchronizerState.Right:
                    actualToolArticle = _ToolArticleSynchronizer.NewToolArticle;
                    break;
                
            }
            if (actualToolArticle != null  && actualToolArticle.Number > 0)
            {
                foreach (ToolArticleSynchronizer toolSynchronizer in ToolArticleSynchronizers.Where(_ToolSync => _ToolSync != _ToolArticleSynchronizer))
                {
                    ToolArticle nextToolArticle = null;
                    switch (toolSynchronizer.ModifyingActual)
                    {
                        case EnumToolSynchronizerState.Left:
                            nextToolArticle = toolSynchronizer.ActualToolArticle;
                            break;
                        case EnumToolSynchronizerState.Right:
                            nextToolArticle = toolSynchronizer.NewToolArticle;
                            break;
                    }

                    if (nextToolArticle != null  && nextToolArticle.Number > 0)
                    {
                        if (!Document.Machine.IsCompatibleArticles(actualToolArticle, nextToolArticle))
                            toolSynchronizer.ModifyingActual = EnumToolSynchronizerState.None;
                    }
                }
            }
        }

        private void ButtonLeftSelectedItem_OnClick(Object _Sender, RoutedEventArgs _E)
        {
            // The clicked element's Tag holds the pair it belongs to.
            ToolArticleSynchronizer toolSynch = (_Sender as FrameworkElement).Tag as ToolArticleSynchronizer;
            if (toolSynch != null)
            {
                // A second click on Left clears the choice; choosing Left for a pair without an
                // actual article gives None.
                if (toolSynch.ModifyingActual == EnumToolSynchronizerState.Left)
                    toolSynch.ModifyingActual = EnumToolSynchronizerState.None;
                else
                    toolSynch.ModifyingActual = toolSynch.ActualToolArticle != null ? EnumToolSynchronizerState.Left : EnumToolSynchronizerState.None;
                TestCompatibility(toolSynch);
                // ToolSystems is rebuilt fresh from the machine, so the marks from the previous
                // pass are gone before UpdateAllArticlePosition sets them again.
                ToolSystems = new ObservableCollection<ToolSystemDisplay>(Document.Machine.GetToolSystems());
                UpdateAllArticlePosition();
            }
        }

        private void ButtonRightSelectedItem_OnClick(Object _Sender, RoutedEventArgs _E)
        {
            ToolArticleSynchronizer toolSynch = (_Sender as FrameworkElement).Tag as ToolArticleSynchronizer;
            if (toolSynch != null)
            {
                // Mirror of the Left click: a second click clears Right, and a pair without a new
                // article gets None.
                if (toolSynch.ModifyingActual == EnumToolSynchronizerState.Right)
                    toolSynch.ModifyingActual = EnumToolSynchronizerState.None;
                else
                    toolSynch.ModifyingActual = toolSynch.NewToolArticle != null ? EnumToolSynchronizerState.Right : EnumToolSynchronizerState.None;
                TestCompatibility(toolSynch);
                ToolSystems = new ObservableCollection<ToolSystemDisplay>(Document.Machine.GetToolSystems());
                UpdateAllArticlePosition();
            }
        }

        private void ImportCatalogToolSystem_OnFilter(Object _Sender, FilterEventArgs _E)
        {
            if (_E.Item is ToolSystemDisplay item)
            {
                // Only tool systems of the current display group are shown.
                _E.Accepted = item.Toolsystem.DisplayGroup == DisplayGroup;
            }
        }

        /// <summary>
        /// found starts true, so when no tool system is in the current group every pair is shown.
        /// Otherwise the pair is shown once any tool system of the group accepts its article, the
        /// new article first and the actual one when the new is null.
        /// </summary>
        private Boolean ToolArticleSynchronizerFilter(ToolArticleSynchronizer _ToolArticleSynchronizer)
        {
            bool found = true;
            //verify if the tool article belong to the display group and to the right orgin
            IEnumerable<ToolSystemDisplay> toolSystems = ToolSystems.Where(_TS => _TS.Toolsystem.DisplayGroup == DisplayGroup);
            if (toolSystems.Any())
            {
                foreach (ToolSystemDisplay toolSystem in toolSystems)
                {
                    ToolArticle _ToolArticle = _ToolArticleSynchronizer.NewToolArticle ?? _ToolArticleSynchronizer.ActualToolArticle;
                    if (_ToolArticle != null && _ToolArticle.Number > 0)
                    {
                        found = false;
                        // A known article is shown where the tool system has a position display
                        // with its Position; an unknown article only needs the same path.
                        if(_ToolArticle.KnownArticle)
                        {
                            found = toolSystem.PositionDisplays.Any(_ArtPos => _ArtPos.Position == _ToolArticle.Position);
                        }
                        else if (_ToolArticle.PathNumber == toolSystem.Toolsystem.PathNumber)
                        {
                            found = true;
                        }
                    }
                    else
                    {
                        // For a null or unnumbered article this branch can only clear found, and a
                        // true value ends the loop, so the first tool system of the group decides.
                        // It hides the row when group DisplayGroup + 1 starts with the same path,
                        // or when the article's path differs.
                        ToolSystemDisplay tempToolSystem = ToolSystems.FirstOrDefault(_TS => _TS.Toolsystem.DisplayGroup == DisplayGroup + 1);
                        if (tempToolSystem != null && tempToolSystem.Toolsystem.PathNumber == toolSystem.Toolsystem.PathNumber)
                            found = false;
                        if(_ToolArticle != null && _ToolArticle.PathNumber != toolSystem.Toolsystem.PathNumber)
                            found = false;
                    }

                    if (found)
                        break;
                }
            }
            return found;
        }

        private void ImportCatalogToolArticleSynchronizer_OnFilter(Object _Sender, FilterEventArgs _E)
        {
            ToolArticleSynchronizer item = _E.Item as ToolArticleSynchronizer;
            if (item != null)
            {
                // Uses the same test as CalculateHeightView, so the height matches the rows that
                // are shown.
                _E.Accepted = ToolArticleSynchronizerFilter(item);
            }

        }

        private void PreviousToolSystem_OnClick(Object _Sender, RoutedEventArgs _E)
        {
            // LastOrDefault gives the last tool system with a lower group in collection order,
            // which is the nearest lower group only if ToolSystems is in ascending group order.
            ToolSystemDisplay toolSystem = ToolSystems.LastOrDefault(_TS => _TS.Toolsystem.DisplayGroup < DisplayGroup);
            if (toolSystem != null)
            {
                DisplayGroup = toolSystem.Toolsystem.DisplayGroup;
                // New collection instances holding the same items raise PropertyChanged, so the
                // bound views are built again with the new DisplayGroup; the height is then
                // computed for that group.
                ToolArticleSynchronizers = new ObservableCollection<ToolArticleSynchronizer>(ToolArticleSynchronizers);
                ToolSystems = new ObservableCollection<ToolSystemDisplay>(ToolSystems);
                CalculateHeightView();
            }
        }

        private void NextToolSystem_OnClick(Object _Sender, RoutedEventArgs _E)
        {
            // Mirror of the Previous click: the first tool system with a higher group sets the new
            // DisplayGroup.
            ToolSystemDisplay toolSystem = ToolSystems.FirstOrDefault(_TS => _TS.Toolsystem.DisplayGroup > DisplayGroup);
            if (toolSystem != null)
            {
                DisplayGroup = toolSystem.Toolsystem.DisplayGroup;
                ToolArticleSynchronizers = new ObservableCollection<ToolArticleSynchronizer>(ToolArticleSynchronizers);
                ToolSystems = new ObservableCollection<ToolSystemDisplay>(ToolSystems);
                CalculateHeightView();
            }
        }
    }
}
