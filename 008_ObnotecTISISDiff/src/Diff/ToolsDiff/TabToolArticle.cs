/*
 * Pairs the tool articles of two DNC supports into left/right comparison rows, flags their
 * differences, and writes the edited rows back into the supports. Supports are added one at a time
 * with AddArticle. Initialize then reads only the first two supports. It matches each left article
 * to a right one by position or, when the article number is zero, by tool number, and gives each
 * unmatched right article a blank left article. The resulting CompareArticles are sorted and
 * flagged by Diff. UpdateColorSelectedItem tracks the selection that Copy acts on, Diff reruns
 * after each copy, and UpdateArticles rebuilds each support's article list from the rows.
 */
using Obnotec.DNCLib;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Localization;
using Obnotec.TISISDiff.Diff.ToolsDiff.CompareItem;
using Obnotec.TISISDiff.Diff.ToolsDiff.Items;
using Obnotec.TISISDiff.DncFile;
using Obnotec.TISISDiff.Views.DocumentView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Geometry = Obnotec.TISISDiff.Diff.ToolsDiff.Items.Geometry;

namespace Obnotec.TISISDiff.Diff.ToolsDiff
{
    /// <summary>
    /// Représente un onglet contenant les gabarits et les outils
    /// </summary>
    public class TabToolArticle : TrackableBase
    {
        #region Membres

        /// <summary>
        /// Liste des articles à comparer
        /// </summary>
        private ObservableTrackableCollection<CompareArticle> _CompareArticles;
        /// <summary>
        /// Item Courrant sélectionné (Article, Gabarit Ou outil)
        /// </summary>
        private CompareItem.CompareItem _CurrentItemSelected;
        /// <summary>
        /// Nom du fichier DNC gauche des outils à comparer
        /// </summary>
        private string _LeftFileName;
        /// <summary>
        /// Nom du fichier DNC droite des outils à comparer
        /// </summary>
        private string _RightFileName;
        /// <summary>
        /// Machine à afficher
        /// </summary>
        private EnumMachineType _MachineType;
        /// <summary>
        /// Liste des fichiers dnc à comparer
        /// </summary>
        private List<ExtDncFileBase> _Files;
        /// <summary>
        /// Machine à afficher
        /// </summary>
        private MachineBase _Machine;
        /// <summary>
        /// Liste des supports
        /// </summary>
        private List<ExtListToolArticles> _Supports;

        #endregion

        #region Constructeurs
        /// <summary>
        ///  Initialise la liste des articles à comparer
        /// </summary>
        public TabToolArticle() : base()
        {
            // The collection is assigned through the property, which registers it with the command
            // manager and raises a change notification. Supports starts empty and is filled by
            // AddArticle before Initialize is called.
            CompareArticles = new ObservableTrackableCollection<CompareArticle>();
            Supports = new List<ExtListToolArticles>();
        }
        #endregion

        #region Methodes

        /// <summary>
        /// Initialise le manager
        /// </summary>
        /// <param name="_CommandManager"></param>
        public void Initialize(CommandManager _CommandManager)
        {
            // Registers this tab with the given manager before anything else; every pair built
            // below is later registered with the same manager.
            InitializeTrackable(_CommandManager);

            // The manager stays suspended while pairs are built, sorted and flagged; the matching
            // Resume is at the end of the two-support branch.
            _CommandManager.Suspend();


            #region Definition des articles à comparer
            // With fewer than two supports no pair is built and CompareArticles stays empty;
            // supports beyond the second are ignored.
            if (Supports.Count >= 2)
            {
                // InitializeLocalization translates the descriptions in place on the same
                // ExtToolArticle objects it returns, so matching below works on translated
                // articles.
                List<ExtToolArticle> ExtLeftArticles = InitializeLocalization(Supports.ElementAt(0).ExtToolArticles);
                LeftFileName = Supports.ElementAt(0).FileName;
                List<ExtToolArticle> ExtRightArticles = InitializeLocalization(Supports.ElementAt(1).ExtToolArticles);
                RightFileName = Supports.ElementAt(1).FileName;

                // These hold the file name of the last left or right article visited and name the
                // blank articles created for unmatched entries.
                string LeftFileNameList = "";
                string RightFileNameList = "";
                #region Parcours la liste de gauche
                foreach (ExtToolArticle ExtLeftArticle in ExtLeftArticles)
                {
                    LeftFileNameList = ExtLeftArticle.FileName;
                    Article LeftArticle = null;
                    Article RightArticle = null;

                    // A non-zero article number means matching by Position: the first right
                    // article with the same position is paired and the search stops there.
                    if (ExtLeftArticle.Article.Number != 0)
                    {
                        #region S'il y a une position dans l'article
                        LeftArticle = new Article(ExtLeftArticle.Article) { ID = ExtLeftArticle.ID, FileName = ExtLeftArticle.FileName };
                        // Found marks the entry as handled; the right-side Found flags decide
                        // which right articles get their own row in the final pass.
                        ExtLeftArticle.Found = true;

                        #region Cherche dans le fichier de droite l'article avec la même position
                        foreach (ExtToolArticle ExtRightArticle in ExtRightArticles)
                        {
                            RightFileNameList = ExtRightArticle.FileName;
                            if (ExtRightArticle.Article.Position == ExtLeftArticle.Article.Position)
                            {
                                RightArticle = new Article(ExtRightArticle.Article) { ID = ExtRightArticle.ID, FileName = ExtRightArticle.FileName };
                                ExtRightArticle.Found = true;
                                break;
                            }
                        }
                        #endregion

                        // Without a right match, a blank article with a fresh ID from the
                        // DocumentView.IDArticle counter fills the right side, so every row has
                        // two articles.
                        if (RightArticle == null)
                        {
                            RightArticle = new Article() { ID = DocumentView.IDArticle++, FileName = RightFileNameList };
                        }

                        #region Ajoute les articles à comparer
                        AddCompareArticle(LeftArticle, RightArticle);
                        #endregion
                        #endregion
                    }
                    #region Sinon check le numéro de l'outil
                    else
                    {
                        // Number zero falls back to tool matching; a left article with neither a
                        // number nor tools gets no row and keeps Found false.
                        if (ExtLeftArticle.Article.Tools.Count > 0)
                        {
                            Article LeftOtherArticle = new Article(ExtLeftArticle.Article) { ID = ExtLeftArticle.ID, FileName = ExtLeftArticle.FileName };

                            // Only the left article's first tool number is searched for; a right
                            // article matches when any of its tools carries that number.
                            Tool LeftToolArticle = LeftOtherArticle.Tools[0];
                            ExtLeftArticle.Found = true;

                            #region Cherche dans le fichier de droite l'article avec le même numéro d'outil
                            foreach (ExtToolArticle ExtRightArticle in ExtRightArticles)
                            {
                                // When several right articles hold the tool number, the first one
                                // is paired and the loop stops there. The others stay unmatched and
                                // come back later with an empty left placeholder.
                                if (ExtRightArticle.Article.Tools.Any(t => LeftToolArticle.ToolNumber == t.ToolNumber))
                                {
                                    RightArticle = new Article(ExtRightArticle.Article) { ID = ExtRightArticle.ID, FileName = ExtRightArticle.FileName };
                                    ExtRightArticle.Found = true;
                                    break;
                                }
                            }
                            #endregion

                            if (RightArticle == null)
                            {
                                RightArticle = new Article() { ID = DocumentView.IDArticle++, FileName = RightFileNameList };
                            }

                            #region Ajoute les articles à comparer
                            AddCompareArticle(LeftOtherArticle, RightArticle);
                            #endregion

                        }
                    }
                    #endregion

                }
                #endregion

                #region Parcours le reste de la liste de droite
                // Right articles not claimed by any left article get a row whose blank left
                // article is named after the last left file visited.
                foreach (ExtToolArticle ExtRightArticle in ExtRightArticles)
                {
                    if (!ExtRightArticle.Found)
                    {
                        Article RightArticle = new Article(ExtRightArticle.Article) { ID = ExtRightArticle.ID, FileName = ExtRightArticle.FileName };
                        ExtRightArticle.Found = true;

                        #region Ajoute les articles à comparer
                        AddCompareArticle(new Article() { ID = DocumentView.IDArticle++, FileName = LeftFileNameList }, RightArticle);
                        #endregion
                    }
                }
                #endregion


                #region Check si tous les articles gauches et droites ne sont pas vides
                // Each pair is initialized and registered with the manager before it is tested for
                // emptiness and before Diff runs.
                foreach (CompareArticle item in CompareArticles)
                {
                    item.Initialize();
                    item.InitializeTrackable(_CommandManager);
                }
                List<CompareArticle> CompareArticlesEmpty = new List<CompareArticle>();
                // Empty pairs are moved aside; decrementing i after a removal keeps the item that
                // shifted into slot i from being skipped. Example: rows [A, E, B] with E empty: at
                // i=1 E is removed, i returns to 0, and the next step reads B at index 1.
                for (int i = 0; i < CompareArticles.Count; i++)
                {
                    CompareArticle item = CompareArticles.ElementAt(i);
                    if (item.IsArticleEmpty)
                    {
                        CompareArticlesEmpty.Add(item);
                        bool b0 = CompareArticles.Remove(item);
                        --i;
                    }
                }
                #endregion

                #region Trier les gabarits par position
                // OrderBy is stable, so pairs with equal ArticlePosition keep their matching
                // order; assigning the new collection goes through the setter, which registers it
                // with the manager.
                IOrderedEnumerable<CompareArticle> CompareArticleOrdered = CompareArticles.OrderBy(p => p.ArticlePosition);
                CompareArticles = new ObservableTrackableCollection<CompareArticle>(CompareArticleOrdered);
                #endregion


                // Empty pairs are appended after the sorted ones, so they always end the list, in
                // their original order.
                foreach (CompareArticle item in CompareArticlesEmpty)
                {
                    CompareArticles.Add(item);
                }

                #region Initialise la couleur des listes en diff
                // Flags are computed once the final order is in place and before the manager
                // resumes.
                Diff();
                #endregion

                _CommandManager.Resume();
            }
            #endregion
        }

        /// <summary>
        /// Parcours la liste des articles
        /// </summary>
        private void Diff()
        {
            //Check si il y a des differences
            foreach (CompareArticle LeftArticle in CompareArticles)
            {
                // Each flag is reset first, so a rerun after a copy clears flags that no longer
                // apply; an article's own listed differences set its flag.
                LeftArticle.IsDiffArticle = false;
                if (LeftArticle.ListDiffs.Count > 0)
                {
                    LeftArticle.IsDiffArticle = true;
                }

                foreach (CompareTools LeftTool in LeftArticle.CompareTools)
                {
                    LeftTool.IsDiffTool = false;

                    // A tool differs when it has listed differences or one side is missing
                    // (IsNotNull false); that also flags its article.
                    if (LeftTool.ListDiffs.Count > 0 ||
                        !LeftTool.LeftTool.IsNotNull ||
                        !LeftTool.RightTool.IsNotNull)
                    {
                        LeftArticle.IsDiffArticle = true;
                        LeftTool.IsDiffTool = true;
                    }

                    foreach (CompareGeometry LeftGeometry in LeftTool.CompareGeometries)
                    {
                        LeftGeometry.IsDiffGeometry = false;
                        // Geometry flags propagate upward: one geometry absent on the right flags
                        // that geometry, its tool and its article, even if the tool itself lists
                        // no difference.
                        if (LeftGeometry.ListDiffs.Count > 0 ||
                            !LeftGeometry.LeftGeometry.IsNotNull ||
                            !LeftGeometry.RightGeometry.IsNotNull)
                        {
                            LeftArticle.IsDiffArticle = true;
                            LeftTool.IsDiffTool = true;
                            LeftGeometry.IsDiffGeometry = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ajoute un outil à comparer
        /// </summary>
        /// <param name="_LeftArticle"></param>
        /// <param name="_RightArticle"></param>
        private void AddCompareArticle(Article _LeftArticle, Article _RightArticle)
        {

            // Rows are appended in call order; Initialize sorts them afterwards by
            // ArticlePosition.
            CompareArticle CompareArticle = new CompareArticle()
            {
                LeftArticle = _LeftArticle,
                RightArticle = _RightArticle,
            };
            CompareArticles.Add(CompareArticle);
        }

        /// <summary>
        /// Récupère les caractères à localiser dans les fichiers pour un support
        /// </summary>
        /// <param name="_ListText"></param>
        private List<ExtToolArticle> InitializeLocalization(IEnumerable<ExtToolArticle> _ListText)
        {
            // Returns a new list holding the same ExtToolArticle objects, whose Description and
            // PositionDescription are replaced by their translated text, so the keys are gone
            // after this call.
            List<ExtToolArticle> Text = new List<ExtToolArticle>();

            foreach (ExtToolArticle ExtToolArticle in _ListText)
            {
                ExtToolArticle.Article.Description = GetTranslation(ExtToolArticle.Article.Description);
                ExtToolArticle.Article.PositionDescription = GetTranslation(ExtToolArticle.Article.PositionDescription);

                Text.Add(ExtToolArticle);
            }

            return Text;
        }

        /// <summary>
        /// Récupère la traduction
        /// </summary>
        /// <param name="_Key"></param>
        /// <returns></returns>
        private string GetTranslation(string _Key)
        {
            // Article descriptions and the copy refusal message both go through this lookup.
            return LocalizationManager.GetLocalizedString(_Key, false);
        }

        /// <summary>
        /// Rajoute un support contenant les articles d'un fichier dnc
        /// </summary>
        /// <param name="_Article"></param>
        public void AddArticle(ExtListToolArticles _Article)
        {
            // Order matters: the first support added becomes the left side and the second the
            // right side in Initialize.
            Supports.Add(_Article);
        }

        /// <summary>
        /// Copie un outil selon sa direction :
        /// [0 = Left, 1 = Right]
        /// </summary>
        /// <param name="_Direction"></param>
        public void Copy(int _Direction)
        {
            // Nothing is copied without a selection.
            if (CurrentItemSelected == null)
            {
                return;
            }

            bool Continue = true;
            // Only whole articles go through the reference-location check; tools and geometries
            // are copied directly. The exact type test means a subclass of CompareArticle would
            // skip it.
            if (CurrentItemSelected.GetType() == typeof(CompareArticle))
            {
                Continue = AssureSameArmOrReferenceLocations((CompareArticle)CurrentItemSelected, _Direction);
            }

            if (Continue)
            {
                // The copy and the diff refresh are wrapped in one command group, so the flags
                // match the copied data.
                CommandManager.BeginGroup();
                CurrentItemSelected.Copy(_Direction);
                Diff();
                CommandManager.EndGroup();
            }
            else
            {
                // When a conflict is found nothing is copied; the user only sees the localized
                // message stored under that key.
                MessageBoxResult result = MessageBox.Show(GetTranslation("__MachineConnIncompat__"), "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }


        private bool AssureSameArmOrReferenceLocations(CompareArticle _CurrentCompareArticle, int _Direction)
        {
            // Starts true and turns false on any conflict; the loop does not stop early.
            bool Continue = true;
            Article CurrentArticle = null;

            // Direction 0 takes the selected row's left article as source and tests it against
            // every other row's right article; direction 1 does the reverse. Any other direction
            // skips every test and returns true.
            if (_Direction == 0)
            {
                CurrentArticle = ((CompareArticle)CurrentItemSelected).LeftArticle;
            }
            else if (_Direction == 1)
            {
                CurrentArticle = ((CompareArticle)CurrentItemSelected).RightArticle;
            }

            foreach (CompareArticle compareArticle in CompareArticles)
            {
                // The selected row's own opposite article is not tested.
                if (compareArticle != _CurrentCompareArticle)
                {
                    if (_Direction == 0)
                    {
                        if (!IsCompatibleArticles(CurrentArticle, compareArticle.RightArticle))
                        {
                            Continue = false;
                        }
                    }
                    else if (_Direction == 1)
                    {
                        if (!IsCompatibleArticles(CurrentArticle, compareArticle.LeftArticle))
                        {
                            Continue = false;
                        }
                    }
                }
            }

            return Continue;
        }

        /// <summary>
        /// Vérifie que les articles sont compatibles
        /// </summary>
        /// <param name="_FirstToolArticle"></param>
        /// <param name="_SecondToolArticle"></param>
        /// <returns></returns>
        public bool IsCompatibleArticles(Article _FirstToolArticle, Article _SecondToolArticle)
        {
            // Compatible means the two articles share no reference location, using the element
            // type's default equality. Example: {A, B} against {C} is compatible, {A, B} against
            // {B} is not, and two empty sets are compatible.
            return
                !_FirstToolArticle.ReferenceLocations.Intersect(_SecondToolArticle.ReferenceLocations)
                .Any();
        }

        /// <summary>
        /// Mets à jour les articles en fonction de la comparaison
        /// </summary>
        public void UpdateArticles()
        {
            // Each support's list is emptied first, so afterwards it holds only entries rebuilt
            // from the current rows.
            foreach (var item in Supports)
            {
                item.ExtToolArticles.Clear();
            }

            //Creation de la nouvelle liste sauvegarder
            #region Transforme la liste des CompareArticle en liste de Article avec leurs tools et geometry modifier
            foreach (CompareArticle SaveCompareArticle in CompareArticles)
            {
                // The row's own articles are reused: their tool lists are replaced by new
                // collections rebuilt from the compare tools, so copied edits reach the saved
                // articles. File names are overwritten with the tab's left and right names, blank
                // articles included.
                Article SaveToolArticle = SaveCompareArticle.LeftArticle;

                SaveToolArticle.FileName = LeftFileName;
                SaveToolArticle.Tools = new ObservableTrackableCollection<Tool>();

                Article SaveArticle = SaveCompareArticle.RightArticle;
                SaveArticle.FileName = RightFileName;
                SaveArticle.Tools = new ObservableTrackableCollection<Tool>();

                foreach (CompareTools SaveCompareTool in SaveCompareArticle.CompareTools)
                {
                    // Geometries are rebuilt the same way, one left and one right geometry per
                    // CompareGeometry, in row order.
                    Tool SaveTool = SaveCompareTool.LeftTool;
                    SaveTool.Geometries = new ObservableTrackableCollection<Geometry>();

                    Tool SaveOtherTool = SaveCompareTool.RightTool;
                    SaveOtherTool.Geometries = new ObservableTrackableCollection<Geometry>();

                    foreach (CompareGeometry SaveCompareGeometry in SaveCompareTool.CompareGeometries)
                    {
                        SaveTool.Geometries.Add(SaveCompareGeometry.LeftGeometry);
                        SaveOtherTool.Geometries.Add(SaveCompareGeometry.RightGeometry);
                    }

                    SaveToolArticle.Tools.Add(SaveTool);
                    SaveArticle.Tools.Add(SaveOtherTool);
                }

                SaveCompareArticle.LeftArticle = SaveToolArticle;
                SaveCompareArticle.RightArticle = SaveArticle;
            }
            #endregion


            #region Regroupe les articles de même nom de fichier en identifiant les articles droites et gauches

            foreach (CompareArticle SaveCompareArticle in CompareArticles)
            {
                foreach (ExtListToolArticles item in Supports)
                {
                    // Left is tested first and the right test is an else-if, so each row adds at
                    // most one entry per support; if both file names were equal, only the left
                    // article would be saved there.
                    if (SaveCompareArticle.LeftArticle.FileName.Equals(item.FileName))
                    {
                        // Each entry takes the support's file name, the article's ID, and the
                        // article itself in SaveArticle.
                        ExtToolArticle ExtToolArticle = new ExtToolArticle();
                        ExtToolArticle.FileName = item.FileName;
                        ExtToolArticle.ID = SaveCompareArticle.LeftArticle.ID;
                        ExtToolArticle.SaveArticle = SaveCompareArticle.LeftArticle;

                        item.ExtToolArticles.Add(ExtToolArticle);
                    }
                    else if (SaveCompareArticle.RightArticle.FileName.Equals(item.FileName))
                    {
                        ExtToolArticle ExtToolArticle = new ExtToolArticle();
                        ExtToolArticle.FileName = item.FileName;
                        ExtToolArticle.ID = SaveCompareArticle.RightArticle.ID;
                        ExtToolArticle.SaveArticle = SaveCompareArticle.RightArticle;

                        item.ExtToolArticles.Add(ExtToolArticle);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Mets à jour la couleur de l'item sélectionné
        /// </summary>
        /// <param name="_NewItem"></param>
        public void UpdateColorSelectedItem(CompareItem.CompareItem _NewItem)
        {
            // Recolouring runs with the command manager suspended, and both exit paths resume it.
            CommandManager.Suspend();
            if (CurrentItemSelected != null)
            {
                // The previous selection gets back its resting colour: geometries a fixed RGB(29,
                // 85, 109) brush, articles and tools transparent.
                if (CurrentItemSelected.GetType() == typeof(CompareGeometry))
                {
                    CurrentItemSelected.Color = new SolidColorBrush(Color.FromRgb(29, 85, 109));
                }
                else if (CurrentItemSelected.GetType() == typeof(CompareArticle))
                {
                    CurrentItemSelected.Color = new SolidColorBrush(Colors.Transparent);

                }
                else
                {
                    CurrentItemSelected.Color = new SolidColorBrush(Colors.Transparent);
                }
            }

            // Selecting the current item again toggles it off: it keeps its restored colour and no
            // item remains selected.
            if (CurrentItemSelected == _NewItem)
            {
                CurrentItemSelected = null;
                CommandManager.Resume();
                return;
            }

            // Otherwise the new item is painted grey (156, 156, 156) and becomes the item that
            // Copy acts on.
            _NewItem.Color = new SolidColorBrush(Color.FromRgb(156, 156, 156));

            CurrentItemSelected = _NewItem;
            CommandManager.Resume();
        }

        #endregion

        #region Proprietes
        /// <summary>
        /// Liste des articles à comparer
        /// </summary>
        public ObservableTrackableCollection<CompareArticle> CompareArticles
        {
            get { return _CompareArticles; }
            set
            {
                // The old collection is kept so the change notification carries both old and new
                // values. The value must be non-null because it is registered with the manager
                // right away.
                ObservableTrackableCollection<CompareArticle> temp = _CompareArticles;
                _CompareArticles = value;
                _CompareArticles.InitializeTrackable(CommandManager);
                OnPropertyChanged("CompareArticles", temp, value);
            }
        }

        /// <summary>
        /// Nom du fichier DNC gauche des outils à comparer
        /// </summary>
        public string LeftFileName
        {
            get { return _LeftFileName; }
            // Set in Initialize from the first support and written onto every left article by
            // UpdateArticles.
            set { _LeftFileName = value; }
        }


        /// <summary>
        /// Nom du fichier DNC droite des outils à comparer
        /// </summary>
        public string RightFileName
        {
            get { return _RightFileName; }
            // Set in Initialize from the second support and written onto every right article by
            // UpdateArticles.
            set { _RightFileName = value; }
        }


        /// <summary>
        /// Machine à afficher
        /// </summary>
        public EnumMachineType MachineType
        {
            // MachineType, DncFiles and Machine are only stored and returned by this class.
            get { return _MachineType; }
            set { _MachineType = value; }
        }


        /// <summary>
        /// Liste des fichiers dnc à comparer
        /// </summary>
        public List<ExtDncFileBase> DncFiles
        {
            get { return _Files; }
            set { _Files = value; }
        }


        /// <summary>
        /// Machine à afficher
        /// </summary>
        public MachineBase Machine
        {
            get { return _Machine; }
            set { _Machine = value; }
        }


        /// <summary>
        /// Item Courrant sélectionné (Article, Gabarit Ou outil)
        /// </summary>
        public CompareItem.CompareItem CurrentItemSelected
        {
            // Set only by UpdateColorSelectedItem in this class; while it is null, Copy does
            // nothing.
            get { return _CurrentItemSelected; }
            set { _CurrentItemSelected = value; }
        }

        /// <summary>
        /// Liste des supports
        /// </summary>
        public List<ExtListToolArticles> Supports
        {
            // Filled by AddArticle. Initialize reads its first two entries, and UpdateArticles
            // empties and refills each entry's article list.
            get { return _Supports; }
            set { _Supports = value; }
        }
        #endregion
    }
}
