/*
 * Compares several DNC part files in one document. Initialize expects DncFiles to be set first.
 * For each file it loads that machine's tool articles, groups the main program's channels into
 * Canal objects by path number and collects part information. It then prepares the ISO and tool
 * comparison tabs and three sub views that use this control as their DataContext. Three command
 * managers track edits to part info, tool articles and ISO programs, and their IsModified changes
 * drive the "*" on Label. Save writes part information and updated channel programs back into each
 * file and saves it. Close offers to save, then disposes.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Localization;
using Obnotec.TISISDiff.DncFile;
using Obnotec.TISISDiff.Diff.IsoDiff;
using Obnotec.TISISDiff.Diff.PartInfoDiff;
using Obnotec.TISISDiff.Diff.ToolsDiff;
using Obnotec.TISISDiff.Diff.ToolsDiff.Items;
using Obnotec.TISISDiff.ToolArticlesManager;
using Obnotec.TISISDiff.Views.CanalsView;
using Obnotec.TISISDiff.Views.IsoDiffView;
using Obnotec.TISISDiff.Views.PartInfoDiffView;
using Obnotec.TISISDiff.Views.ToolsDiffView;

namespace Obnotec.TISISDiff.Views.DocumentView
{
    /// <summary>
    /// Interaction logic for DocumentView.xaml
    /// </summary>
    public partial class DocumentView : UserControl, IView, IDisposable, INotifyPropertyChanged
    {
        #region PROPERTY

        /// <summary>
        /// Static, so it is shared by every DocumentView instance. Each ExtToolArticle built in
        /// LoadIsoFile takes the current value, then increments it, so IDs keep rising across all
        /// loaded files until Dispose sets it back to 0.
        /// </summary>
        public static int IDArticle = 0;

        private ObservableCollection<Canal> canals;
        /// <summary>
        /// Holds one Canal per distinct program channel path found across all loaded files.
        /// LoadIsoFile fills it, and SelectedViewChange sets each Type.
        /// </summary>
        public ObservableCollection<Canal> Canals
        {
            get { return canals; }
            set
            {
                canals = value;
                this.OnPropertyChanged("Canals");
            }
        }

        private MainViewModel mainViewModel;
        public MainViewModel MainViewModel
        {
            get { return mainViewModel; }
            set
            {
                mainViewModel = value;
                this.OnPropertyChanged("MainViewModel");
            }
        }

        /// <summary>
        /// Created only in InitializeSubView, so SubViews stays null until Initialize has run.
        /// Dispose walks it without a null check.
        /// </summary>
        private ObservableCollection<IView> subViews;

        /// <summary>
        /// The sub view currently shown. It starts as the ISO diff view and changes only when
        /// MainViewModel selects one of this document's SubViews.
        /// </summary>
        private IView actualView;

        private UserControl menuBar;
        public UserControl MenuBar
        {
            get { return menuBar; }
            set
            {
                menuBar = value;
                OnPropertyChanged("MenuBar");
            }
        }
        /// <summary>
        /// A new BitmapImage is built from a fixed file path on every get. ImageSelected does the
        /// same with the same path.
        /// </summary>
        public System.Windows.Media.ImageSource Image
        {
            get
            {
                System.Windows.Media.Imaging.BitmapImage bmp = new System.Windows.Media.Imaging.BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(@"C:\Users\jdoe\source\repos\SqeletteGeneric\SqeletteGeneric\Resources\compare.png");
                bmp.EndInit();
                return bmp;
            }
        }
        public System.Windows.Media.ImageSource ImageSelected
        {
            get
            {
                System.Windows.Media.Imaging.BitmapImage bmp = new System.Windows.Media.Imaging.BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(@"C:\Users\jdoe\source\repos\SqeletteGeneric\SqeletteGeneric\Resources\compare.png");
                bmp.EndInit();
                return bmp;
            }
        }
        public EnumViewAlignment Alignment
        {
            get
            {
                return EnumViewAlignment.Top;
            }
        }

        private bool visibleInMainMenu;
        public bool VisibleInMainMenu
        {
            get { return visibleInMainMenu; }
            set
            {
                visibleInMainMenu = value;
                OnPropertyChanged("VisibleInMainMenu");
            }
        }

        /// <summary>
        /// Backing field for Label. Initialize builds the title in it before assigning Label, so
        /// the change notification is raised once with the full text.
        /// </summary>
        private string label;

        /// <summary>
        /// The title without the modification marker. SetEndLabel appends "*" to this value, so it
        /// must not itself carry one. Its setter raises no change notification.
        /// </summary>
        private string saveLabel;
        public string SaveLabel
        {
            get { return saveLabel; }
            set
            {
                saveLabel = value;
            }
        }

        public ObservableCollection<IView> SubViews
        {
            get { return subViews; }
        }

        private bool isChildExpanded;
        public bool IsChildExpanded
        {
            get { return isChildExpanded; }
            set
            {
                isChildExpanded = value;

                OnPropertyChanged("IsChildExpanded");
            }
        }

        private bool isSelected;
        /// <summary>
        /// Setting this also copies the value into IsChildExpanded, so selecting the document
        /// expands its children and deselecting collapses them.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                this.OnPropertyChanged("IsSelected");
                this.IsChildExpanded = isSelected;
            }
        }

        public bool IsClosable
        {
            get { return true; }
        }

        /// <summary>
        /// If any of the three managers reports changes, asks Yes/No with a localized message and
        /// SaveLabel as caption. No discards the changes. Either way the document is disposed and
        /// true is returned, so closing can never be cancelled.
        /// </summary>
        public bool Close()
        {
            if (this.ArticleCommandManager.IsModified || this.IsoCommandManager.IsModified ||
                this.PartInfoCommandManager.IsModified)
            {
                if (MessageBox.Show(LocalizationManager.GetLocalizedString("TEXTBOX_SAVETOOLARTICLES_CONFIRM", false),
                        this.SaveLabel, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    this.Save();
                }
            }

            this.Dispose();
            return true;
        }

        /// <summary>
        /// The document itself reports the ISO diff type. Sub views report their own types.
        /// </summary>
        public EnumTypeDiff DiffType
        {
            get { return EnumTypeDiff.IsoDiff; }
        }

        private EnumMachineType machineType;
        public EnumMachineType MachineType
        {
            get { return machineType; }
            set { machineType = value; }
        }

        /// <summary>
        /// Must be assigned before Initialize. Initialize, LoadIsoAndToolsCompare, Save and Dispose
        /// all iterate it without a null check.
        /// </summary>
        private List<ExtDncFileBase> dncFiles;
        public List<ExtDncFileBase> DncFiles
        {
            get { return dncFiles; }
            set { dncFiles = value; }
        }

        #region MANAGER

        private MainPartInfo mainPartInfo;
        public MainPartInfo MainPartInfo
        {
            get
            {
                return mainPartInfo;
            }
            set
            {
                mainPartInfo = value;
                this.OnPropertyChanged("MainPartInfo");
            }
        }

        /// <summary>
        /// Each manager is handed to the objects it tracks: this one to MainPartInfo,
        /// ArticleCommandManager to each canal's TabToolArticle, and IsoCommandManager to each
        /// canal's TabIsoCompare.
        /// </summary>
        private Obnotec.TISIS.CommandManager.CommandManager partInfoCommandManager;
        public Obnotec.TISIS.CommandManager.CommandManager PartInfoCommandManager
        {
            get { return partInfoCommandManager; }
            set
            {
                partInfoCommandManager = value;
                this.OnPropertyChanged("PartInfoCommandManager");
            }
        }

        private Obnotec.TISIS.CommandManager.CommandManager articleCommandManager;
        public Obnotec.TISIS.CommandManager.CommandManager ArticleCommandManager
        {
            get { return articleCommandManager; }
            set
            {
                articleCommandManager = value;
                this.OnPropertyChanged("ArticleCommandManager");
            }
        }

        private Obnotec.TISIS.CommandManager.CommandManager isoCommandManager;
        public Obnotec.TISIS.CommandManager.CommandManager IsoCommandManager
        {
            get { return isoCommandManager; }
            set
            {
                isoCommandManager = value;
                this.OnPropertyChanged("IsoCommandManager");
            }
        }

        #endregion

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// The managers are created here so the loading steps in Initialize can pass them on.
        /// DataContext is set to the control itself, so bindings resolve against these properties.
        /// </summary>
        public DocumentView()
        {
            this.PartInfoCommandManager = new Obnotec.TISIS.CommandManager.CommandManager();
            this.ArticleCommandManager = new Obnotec.TISIS.CommandManager.CommandManager();
            this.IsoCommandManager = new Obnotec.TISIS.CommandManager.CommandManager();

            this.DataContext = this;
            this.Canals = new ObservableCollection<Canal>();
        }

        #endregion

        #region INIT

        /// <summary>
        /// Builds the ISO, tools and part info views in that order, each using this control as
        /// DataContext. The ISO view becomes the initial actualView. Initialize calls this after
        /// loading, so the views see the loaded canals and part info.
        /// </summary>
        void InitializeSubView()
        {
            this.subViews = new ObservableCollection<IView>();

            IView vIsoDiffView = new IsoDiffView.IsoDiffView(){DataContext = this};
            vIsoDiffView.VisibleInMainMenu = true;
            this.subViews.Add(vIsoDiffView);

            IView vToolsDiffView = new ToolsDiffView.ToolsDiffView(){DataContext = this};
            vToolsDiffView.VisibleInMainMenu = true;
            this.subViews.Add(vToolsDiffView);

            IView vPartInfoDiffView = new PartInfoView(){DataContext = this};
            vPartInfoDiffView.VisibleInMainMenu = true;
            this.subViews.Add(vPartInfoDiffView);

            this.actualView = vIsoDiffView;
        }

        /// <summary>
        /// Pushes the active sub view's DiffType to every canal, so each canal presents the
        /// comparison matching the chosen view.
        /// </summary>
        void SelectedViewChange()
        {
            foreach (var canal in this.Canals)
            {
                canal.Type = this.actualView.DiffType;
            }
        }

        /// <summary>
        /// Load Manager.
        /// </summary>
        private void LoadManager(ExtDncFileBase _File)
        {
            // Machine type is stored before LoadIsoFile receives it. Only the first program
            // flagged MainProgram is used, and First throws InvalidOperationException when none is
            // flagged. Channels are loaded before part information.
            this.MachineType = _File.MachineType;
            this.LoadIsoFile(_File, _File.PartFile.Programs.First(program => program.MainProgram).ProgramChannels,
                _File.FileName, this.MachineType);
            this.LoadInfo(_File.PartFile, _File.FileName);
        }

        /// <summary>
        /// Interprete PartInfo in PartFile and generate the View Model.
        /// </summary>
        /// <param name="_PartFile"></param>
        private void LoadInfo(PartFile _PartFile, string _PathFile)
        {
            // Created only for the first file, so all files share one MainPartInfo tracked by
            // PartInfoCommandManager. Later files just add their PartInfo.
            if (this.MainPartInfo == null)
            {
                this.MainPartInfo = new MainPartInfo();
                this.MainPartInfo.InitializeTrackable(this.PartInfoCommandManager);
            }

            // A file with null Informations adds no PartInfo, so Save later finds no entry named
            // after it and writes no info fields.
            if (_PartFile.Informations != null)
            {
                // Name is the file name, which Save compares with each file's FileName to write
                // information back.
                PartInfo tPartInfo = new PartInfo() {Name = _PathFile, PartFile = _PartFile};
                tPartInfo.InitInfos(_PartFile.Informations, _PathFile);
                tPartInfo.InitVariables(_PartFile, _PathFile);
                this.MainPartInfo.AddPartInfo(tPartInfo);
            }
        }

        /// <summary>
        /// Merges the given channels into Canals by path number. Example: a first file with paths 1
        /// and 2 creates two canals. A second file with paths 2 and 3 adds its path-2 program to
        /// the existing canal and creates a canal for path 3. Each channel is wrapped in an
        /// ExtProgram, recorded in the file's Programs, and paired with that path's tool articles
        /// in the canal's TabToolArticle.
        /// </summary>
        private void LoadIsoFile(ExtDncFileBase _File, IEnumerable<ProgramChannel> _ProgramChannel, string _PathFile, EnumMachineType _Machine)
        {
            // Cleared first, so the file's Programs holds only the programs wrapped by this call.
            _File.Programs.Clear();
            foreach (var programChannel in _ProgramChannel)
            {
                int path = programChannel.Path;
                // The inner loop does not break, so every canal with a matching path receives the
                // program. A new canal is only added when none matches, so paths in Canals stay
                // distinct.
                bool pathExisted = false;
                foreach (var item in this.Canals)
                {
                    if (item.Path == path)
                    {
                        // FileName is what Save uses to route this channel back to its file.
                        ExtProgram extProgram = new ExtProgram()
                            {DncFile = _File, FileName = _PathFile, ProgramChannel = programChannel, Path = path};
                        item.AddProgram(extProgram);
                        _File.Programs.Add(extProgram);

                        ExtListToolArticles tListToolArticle = new ExtListToolArticles() {FileName = _PathFile};
                        foreach (var article in this.GetToolArticle(_File.PartFile, path))
                        {
                            // ID takes the counter before incrementing. With IDArticle at 5 and
                            // three articles, they get 5, 6 and 7, and the counter ends at 8.
                            tListToolArticle.ExtToolArticles.Add(new ExtToolArticle()
                            {
                                ID = IDArticle++,
                                Article = article,
                                SaveArticle = new Article(article),
                                FileName = _PathFile,
                                MachineType = _Machine
                            });
                        }

                        item.TabToolArticle.AddArticle(tListToolArticle);
                        pathExisted = true;
                    }
                }

                // No canal has this path yet, so the same wrapping is applied to a new Canal. It
                // is added to Canals only after its program and articles are attached.
                if (!pathExisted)
                {
                    Canal canal = new Canal(path);
                    ExtProgram extProgram = new ExtProgram()
                        {DncFile = _File, FileName = _PathFile, ProgramChannel = programChannel, Path = path};
                    canal.AddProgram(extProgram);
                    _File.Programs.Add(extProgram);

                    ExtListToolArticles tListToolArticle = new ExtListToolArticles() {FileName = _PathFile};
                    foreach (var article in this.GetToolArticle(_File.PartFile, path))
                    {
                        tListToolArticle.ExtToolArticles.Add(new ExtToolArticle()
                        {
                            ID = IDArticle++,
                            Article = article,
                            SaveArticle = new Article(article),
                            FileName = _PathFile,
                            MachineType = _Machine
                        });
                    }

                    canal.TabToolArticle.AddArticle(tListToolArticle);

                    Canals.Add(canal);
                }
            }
        }

        /// <summary>
        /// Collects articles from every tool catalog whose PathNumber equals the path, in catalog
        /// order then article order. Returns an empty list when nothing matches.
        /// </summary>
        List<ToolArticle> GetToolArticle(PartFile _PartFile, int _Path)
        {
            List<ToolArticle> tToolArticles = new List<ToolArticle>();
            foreach (var toolCatalog in _PartFile.ToolCatalogs)
            {
                tToolArticles.AddRange(toolCatalog.ToolArticles.Where(e => e.PathNumber == _Path));
            }

            return tToolArticles;
        }

        /// <summary>
        /// Load Iso and Tool for compare.
        /// </summary>
        private void LoadIsoAndToolsCompare()
        {
            //Iso
            foreach (var canal in this.Canals)
            {
                // Every canal's ISO tab shares IsoCommandManager, so ISO edits in any canal mark
                // the document modified.
                canal.TabIsoCompare.Initialize(this.IsoCommandManager);
            }

            // Tools
            foreach (var canal in this.Canals)
            {
                // Select(e => file) yields the file once per matching channel, so a file with two
                // channels on the same path is listed twice. LoadReadOnlyZones runs for every file
                // on each canal pass.
                List<ExtDncFileBase> tDncFiles = new List<ExtDncFileBase>();
                foreach (var file in this.DncFiles)
                {
                    tDncFiles.AddRange(file.PartFile.Programs.First(program => program.MainProgram).ProgramChannels
                        .Where(e => e.Path == canal.Path).Select(e => file));
                    file.LoadReadOnlyZones();
                }

                canal.TabToolArticle.DncFiles = tDncFiles;
                canal.TabToolArticle.Initialize(this.ArticleCommandManager);
            }
        }

        /// <summary>
        /// Orders each main-program channel's tool articles for display. It returns early when the
        /// part file is null or the loaded AllToolArticles has no Machine.
        /// </summary>
        void InitDisplayValue(PartFile _PartFile)
        {
            if (_PartFile == null ||
                this.AllToolArticles.Machine == null) return;
            ObservableCollection<ToolSystemDisplay> toolSystems =
                new ObservableCollection<ToolSystemDisplay>(this.AllToolArticles.Machine.GetToolSystems());
            // Init display value
            foreach (ProgramChannel programChannel in _PartFile.Programs
                         .First(e => e.MainProgram).ProgramChannels)
            {
                // Outer key is a tool system's DisplayPosition and inner key is a position's
                // DisplayPosition. Both are sorted when the program's list is built.
                Dictionary<int, Dictionary<int, ToolArticle>> tabArticle =
                    new Dictionary<int, Dictionary<int, ToolArticle>>();

                List<ToolArticle> tCopyToolArticle = new List<ToolArticle>();

                foreach (ToolArticle article in this.GetToolArticle(_PartFile, programChannel.Path))
                {
                    // Only numbered articles are placed through tool systems on the same path
                    // whose PositionDisplays contain the article's Position. Unnumbered ones go
                    // straight to the leftover list.
                    if (article.Number > 0)
                    {
                        bool confActif = false;
                        foreach (var toolsystem in toolSystems.Where(e =>
                                     e.Toolsystem.PathNumber == programChannel.Path))
                        {
                            PositionDisplay tPosDisplay =
                                toolsystem.PositionDisplays.FirstOrDefault(e => e.Position == article.Position);
                            if (tPosDisplay != null)
                            {
                                // After the optional add, the inner map is read again by key, so
                                // dictionary refers to it whether it was just created or already
                                // existed.
                                if (!tabArticle.TryGetValue(toolsystem.Toolsystem.DisplayPosition, out var dictionary))
                                {
                                    tabArticle.Add(toolsystem.Toolsystem.DisplayPosition,
                                        new Dictionary<int, ToolArticle>());
                                }

                                dictionary = tabArticle[toolsystem.Toolsystem.DisplayPosition];
                                // The first article for a display slot keeps it. A later article
                                // matching the same slot still sets confActif, so it is not added
                                // to the leftover list and does not appear in ToolArticles.
                                if (!dictionary.ContainsKey(tPosDisplay.DisplayPosition))
                                {
                                    dictionary.Add(tPosDisplay.DisplayPosition, article);
                                }

                                confActif = true;
                            }
                        }

                        // The article matched no position in any tool system on its path.
                        if (!confActif)
                        {
                            tCopyToolArticle.Add(article);
                        }
                    }
                    else
                    {
                        tCopyToolArticle.Add(article);
                    }
                }

                // The program is found by the exact ProgramChannel instance wrapped in
                // LoadIsoFile. When no canal holds such a program yet, the computed order is not
                // stored anywhere.
                Canal tCanal = this.Canals.FirstOrDefault(e => e.Path == programChannel.Path);
                ExtProgram tProgram = tCanal?.Programs?.FirstOrDefault(e => e.ProgramChannel == programChannel);
                if (tProgram != null)
                {
                    // Slotted articles come first, by tool system display position then slot.
                    // Example: system 2 with slots {3: A, 1: B} and system 1 with {5: C} gives C,
                    // B, A. Leftovers follow, sorted by their first tool's ToolNumber.
                    tProgram.ToolArticles = new ObservableTrackableCollection<ToolArticle>();
                    foreach (var values in tabArticle.OrderBy(e => e.Key))
                    {
                        foreach (var value in values.Value.OrderBy(e => e.Key))
                        {
                            tProgram.ToolArticles.Add(value.Value);
                        }
                    }

                    foreach (var value in tCopyToolArticle.OrderBy(e => e.Tools.FirstOrDefault().ToolNumber))
                    {
                        // A numbered leftover matched no display position, so it is flagged as
                        // unknown. Unnumbered articles keep their flag.
                        if (value.Number > 0) value.KnownArticle = false;
                        tProgram.ToolArticles.Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Needs MainViewModel, which Initialize sets first. When the manager has no articles for
        /// the machine, the part file is left untouched. Otherwise its articles are updated,
        /// reorganized, and then ordered for display.
        /// </summary>
        private void LoadEdgeCutter(PartFile _PartFile, EnumMachineType _Machine)
        {
            // Each file overwrites AllToolArticles, so afterwards it holds the result for the last
            // file loaded, which may be null.
            this.AllToolArticles = this.MainViewModel.ToolArticlesManager.GetToolArticles(_Machine);
            if (this.AllToolArticles == null) return;
            _PartFile.UpdateToolArticle(this.AllToolArticles.ToolArticles);
            _PartFile.ReorganizeToolArticle();
            this.InitDisplayValue(_PartFile);
        }

        #endregion

        #region SAVE

        /// <summary>
        /// Save all modification in dnc file.
        /// </summary>
        public void Save()
        {
            // Each file's main-program channels are cleared first. Part info fields are then
            // written from the PartInfo whose Name equals the file name, as set in LoadInfo.
            foreach (ExtDncFileBase file in this.dncFiles)
            {
                file.PartFile.Programs.First(program => program.MainProgram).ProgramChannels.Clear();
                foreach (PartInfo partInfo in this.MainPartInfo.ListPartInfos)
                {
                    if (partInfo.Name.Equals(file.FileName))
                    {
                        foreach (var info in partInfo.Informations)
                        {
                            this.AddToPart(file, info.Label, info.Text);
                        }
                    }
                }
            }

            // Channels are added back from each canal's GetUpdatePrograms, routed by FileName. A
            // file's channels therefore end up in Canals order.
            foreach (var canal in this.Canals)
            {
                List<ExtProgram> tabUpdatePermanentProgram = canal.GetUpdatePrograms();

                foreach (ExtDncFileBase file in this.dncFiles)
                {
                    foreach (var program in tabUpdatePermanentProgram)
                    {
                        if (program.FileName.Equals(file.FileName))
                        {
                            file.PartFile.Programs.First(e => e.MainProgram).ProgramChannels
                                .Add(program.ProgramChannel);
                        }
                    }
                }
            }

            // Part info tracking is suspended while the files save, and all three managers are
            // reset afterwards. This clears the modified state that Close and SetEndLabel check.
            this.PartInfoCommandManager.Suspend();
            foreach (ExtDncFileBase file in this.dncFiles)
            {
                file.Save(this.MainViewModel);
            }

            this.PartInfoCommandManager.Resume();
            this.ArticleCommandManager.ResetModified();
            this.IsoCommandManager.ResetModified();
            this.PartInfoCommandManager.ResetModified();
        }

        /// <summary>
        /// Keys are matched against localized strings in the current language, so they must equal
        /// the labels the PartInfo entries carry. Unmatched keys are ignored. Double.Parse uses the
        /// current culture and throws FormatException on non-numeric diameter text.
        /// </summary>
        private void AddToPart(ExtDncFileBase _File, string _Key, string _Value)
        {
            if (_Key.Equals(LocalizationManager.GetLocalizedString("PARTINFOREADERVIEW_AUTHOR", false)))
            {
                _File.PartFile.Informations.Author = _Value;
            }
            else if (_Key.Equals(LocalizationManager.GetLocalizedString("PARTINFOREADERVIEW_DATE", false)))
            {
                _File.PartFile.Informations.Date = _Value;
            }
            else if (_Key.Equals(LocalizationManager.GetLocalizedString("PARTINFOREADERVIEW_DRAWING", false)))
            {
                _File.PartFile.Informations.Drawing = _Value;
            }
            else if (_Key.Equals(LocalizationManager.GetLocalizedString("PARTINFOREADERVIEW_MATERIAL", false)))
            {
                _File.PartFile.Informations.Material = _Value;
            }
            else if (_Key.Equals(LocalizationManager.GetLocalizedString("PARTINFOREADERVIEW_DIAMETER", false)))
            {
                _File.PartFile.Informations.Diameter = Double.Parse(_Value);
            }
            else if (_Key.Equals(LocalizationManager.GetLocalizedString("PARTINFOREADERVIEW_CUSTOMER", false)))
            {
                _File.PartFile.Informations.Customer = _Value;
            }
            else if (_Key.Equals(LocalizationManager.GetLocalizedString("PARTINFOREADERVIEW_OTHER", false)))
            {
                _File.PartFile.Informations.Other = _Value;
            }
        }


        #endregion

        #region END

        /// <summary>
        /// Assumes Initialize has run, since SubViews and MainViewModel are used without null
        /// checks. Resetting the shared counter makes the next document's article IDs start at 0
        /// again.
        /// </summary>
        public void Dispose()
        {
            DocumentView.IDArticle = 0;
            foreach (var file in this.DncFiles)
            {
                // Removes each file's path from the main view model's ListFileOpen collection.
                this.MainViewModel.ListFileOpen.Remove(file.FilePath);
            }

            foreach (var canal in this.Canals)
            {
                canal.Dispose();
            }

            foreach (var view in this.SubViews)
            {
                view.Dispose();
            }

            this.MainViewModel.PropertyChanged -= this.MainViewModelPropertyChanged;
            this.ArticleCommandManager.PropertyChanged -= this.ArticleCommandManagerOnPropertyChanged;
            this.IsoCommandManager.PropertyChanged -= this.IsoCommandManagerOnPropertyChanged;
        }

        #endregion

        #region APPEARANCE

        /// <summary>
        /// Re-selects the sub view that was last active, so returning to this document restores the
        /// ISO, tools or part info view the user left.
        /// </summary>
        public void Show()
        {
            if (this.MainViewModel != null)
            {
                this.MainViewModel.SelectedView = this.actualView;
            }
        }

        public void Hide()
        {
        }

        #endregion

        #region INITIALIZE

        /// <summary>
        /// Order matters. MainViewModel is set first because LoadEdgeCutter uses it. Each file's
        /// articles load before its channels and info. Compare tabs, main info and sub views
        /// follow, and handlers are attached last.
        /// </summary>
        public void Initialize(MainViewModel _MainViewModel)
        {
            this.MainViewModel = _MainViewModel;

            this.label = "Compare: ";
            int tIndex = 0;
            foreach (var file in this.DncFiles)
            {
                LoadEdgeCutter(file.PartFile, file.MachineType);
                LoadManager(file);
                label += file.FileName;
                // The title is "Compare: " followed by the file names, with "++" after the first.
                // Files a.dnc and b.dnc give "Compare: a.dnc++b.dnc".
                if(tIndex == 0) label += "++";
                tIndex++;
            }

            this.Label = label;
            this.SaveLabel = label;
            LoadIsoAndToolsCompare();

            this.MainPartInfo.InitMainInfo();

            InitializeSubView();
            // Initiliaze all subview.
            foreach (var view in this.subViews)
            {
                view.Initialize(_MainViewModel);
            }

            this.MainViewModel.PropertyChanged += this.MainViewModelPropertyChanged;
            this.ArticleCommandManager.PropertyChanged += this.ArticleCommandManagerOnPropertyChanged;
            this.IsoCommandManager.PropertyChanged += this.IsoCommandManagerOnPropertyChanged;
            this.PartInfoCommandManager.PropertyChanged += this.PartInfoCommandManagerOnPropertyChanged;
        }

        #endregion

        #region EVENT

        /// <summary>
        /// Any modified manager sets IsModified and appends "*" to SaveLabel, for example "Compare:
        /// a.dnc++b.dnc*". When none is modified, the plain title is restored.
        /// </summary>
        private void SetEndLabel(bool _ToolArticleManagerIsModified, bool _IsoManagerIsModified, bool _PartInfoManager)
        {
            string text = this.SaveLabel;
            if (_ToolArticleManagerIsModified || _IsoManagerIsModified || _PartInfoManager)
            {
                this.IsModified = true;
                text += "*";
            }
            else
            {
                this.IsModified = false;
            }

            this.Label = text;
        }

        private void PartInfoCommandManagerOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            // Reacts only to IsModified and re-reads all three managers, so the marker reflects
            // their combined state. The ISO and article handlers below do the same.
            if (_PropertyChangedEventArgs.PropertyName == "IsModified")
            {
                this.SetEndLabel(this.ArticleCommandManager.IsModified, this.IsoCommandManager.IsModified,
                    this.PartInfoCommandManager.IsModified);
            }
        }

        private void IsoCommandManagerOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            if (_PropertyChangedEventArgs.PropertyName == "IsModified")
            {
                this.SetEndLabel(this.ArticleCommandManager.IsModified, this.IsoCommandManager.IsModified,
                    this.PartInfoCommandManager.IsModified);
            }
        }

        private void ArticleCommandManagerOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            if (_PropertyChangedEventArgs.PropertyName == "IsModified")
            {
                this.SetEndLabel(this.ArticleCommandManager.IsModified, this.IsoCommandManager.IsModified,
                    this.PartInfoCommandManager.IsModified);
            }
        }

        private void MainViewModelPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            if (_E.PropertyName == "SelectedView")
            {
                // Selections outside this document's sub views are ignored, so picking a view in
                // another document leaves these canals unchanged.
                if (this.SubViews.Contains(this.MainViewModel.SelectedView))
                {
                    this.actualView = this.MainViewModel.SelectedView;
                    SelectedViewChange();
                }
            }
        }

        #endregion

        #region DEP

        /// <summary>
        /// Set by LoadEdgeCutter. InitDisplayValue reads its Machine to get the tool systems.
        /// </summary>
        private AllToolArticles allToolArticles;
        public AllToolArticles AllToolArticles
        {
            get { return allToolArticles; }
            set { allToolArticles = value; }
        }

        private bool isModified = false;
        public bool IsModified                                 
        {
            get { return this.isModified; }
            set
            {
                this.isModified = value;
                OnPropertyChanged("IsModified");
            }
        }
        public string Label
        {
            get { return label; }
            set
            {
                label = value;
                OnPropertyChanged("Label");
            }
        }
        public UserControl View
        {
            get { return this; }
        }

        #endregion

        #region PROPERTY_CHANGED

        // Interface member
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // The handler is copied to a local first, so a subscriber detaching between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler tPropertyChanged = this.PropertyChanged;
            if (tPropertyChanged != null)
            {
                tPropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
