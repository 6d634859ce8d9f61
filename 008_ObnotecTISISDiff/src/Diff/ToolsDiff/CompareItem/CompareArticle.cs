using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISISDiff.Diff.ToolsDiff.Items;
using Obnotec.TISISDiff.Views.DocumentView;
using Geometry = Obnotec.TISISDiff.Diff.ToolsDiff.Items.Geometry;

namespace Obnotec.TISISDiff.Diff.ToolsDiff.CompareItem {
    /// <summary>
    /// Classe d'article comparable
    /// </summary>
    public class CompareArticle : CompareItem {
        private Article leftArticle;
        private Article rightArticle;
        private ObservableTrackableCollection<CompareTools> compareTools;
        private SolidColorBrush color;
        private bool isDiffArticle;
		private bool isArticleEmpty;
		private SolidColorBrush borderColor;
        private ObservableTrackableCollection<string> listDiffs;

		/// <summary>
		/// Constructeur
		/// </summary>
		public CompareArticle() {
			// -1 means no position yet. Initialize lets the right article supply the position only
			// while this value is still -1, so the left article takes precedence.
			ArticlePosition = -1;
			IsDiffArticle = false;
			// The border colour is fixed when the item is built and does not depend on the diff
			// result.
			BorderColor = new SolidColorBrush(System.Windows.Media.Color.FromRgb(21, 132, 180));
			CompareTools = new ObservableTrackableCollection<CompareTools>();

			ListDiffs = new ObservableTrackableCollection<string>();
        }

        /// <summary>
        /// The child collections get the same command manager as the item, so their changes are
        /// recorded in the same undo history.
        /// </summary>
        public override void InitializeTrackable(CommandManager _CommandManager) {
            base.InitializeTrackable(_CommandManager);
            CompareTools.InitializeTrackable(_CommandManager);

			ListDiffs.InitializeTrackable(_CommandManager);
		}

		/// <summary>
		/// Initialiser les données
		/// </summary>
		public override void Initialize() {
			// IsArticleEmpty is set only when both articles are present and both have
			// ArticleNumber 0. It changes how tools are paired below.
			if (LeftArticle != null) {
				if (LeftArticle.ArticleNumber == 0)
				{
					if (RightArticle != null)
					{
						if (RightArticle.ArticleNumber == 0)
						{
							IsArticleEmpty = true;
						}
					}
				}
			}

			// Each active left tool gets its own row. Inactive tools never appear in the
			// comparison.
			if (LeftArticle != null) {
                LeftArticle.InitializeTrackable(this.CommandManager);
                if (LeftArticle.IsNotNull) {
                    ArticlePosition = LeftArticle.PositionArticle;
                }
                // With no right article, each row receives a new placeholder Article. Each
                // placeholder takes the next ID from the shared DocumentView.IDArticle counter, so
                // two active tools use up two IDs.
                foreach (Tool tool in LeftArticle.Tools) {
                    if (tool.IsActive) {
                        // Créer l'oubjet de compare tools
                        // Article de droite absent
                        Article rightArticle = RightArticle ?? new Article { ID = DocumentView.IDArticle++ };
                        // Ajouter dans la liste
                        CompareTools.Add(new CompareTools {
                            LeftTool = tool,
                            LeftArticle = LeftArticle,
                            RightArticle = rightArticle
                        });
                    }
                }
            }

            // This block runs after the left pass, so it can fill rows the left pass already
            // created.
            if (RightArticle != null) {
                RightArticle.InitializeTrackable(this.CommandManager);
                // The right article sets the position only when the left side did not.
                if (ArticlePosition == -1) {
                    if (RightArticle.IsNotNull) {
                        ArticlePosition = RightArticle.PositionArticle;
                    }
                }


                // This is a working copy of the right tools. Paired tools are removed from it, and
                // what remains becomes right-only rows. Removing from the copy leaves the
                // collection being enumerated unchanged.
                ObservableTrackableCollection<Tool> _RightToolsList = new ObservableTrackableCollection<Tool>(RightArticle.Tools);
				// Comparer les outils de l'article de gauche avec ceux de l'article de droite
				foreach (Tool rightTool in RightArticle.Tools) {
                    // Every row whose left tool matches gets this right tool. If two left tools
                    // share a number, both rows point to the same right tool.
                    for (int i = 0; i < CompareTools.Count; i++) {
                        CompareTools compareTools = CompareTools.ElementAt(i);

                        // When both articles are numbered 0, tools are paired by ToolNumber.
                        // Otherwise they are paired by ToolNumbering.
                        if (IsArticleEmpty)
                        {
							if (compareTools.LeftTool != null)
							{
								if (compareTools.LeftTool.ToolNumber == rightTool.ToolNumber)
								{
									// Inactive right tools are never paired. They also stay in the
									// leftover list, where the IsActive check below skips them.
									if (rightTool.IsActive)
									{
										// Ajout de l'outil de droite
										compareTools.RightTool = rightTool;
										compareTools.RightArticle = RightArticle;
										_RightToolsList.Remove(rightTool);
									}
								}
							}
						}
						else
						{
							if (compareTools.LeftTool != null) {
								if (compareTools.LeftTool.ToolNumbering == rightTool.ToolNumbering) {
									if (rightTool.IsActive) {
										// Ajout de l'outil de droite 
										compareTools.RightTool = rightTool;
										compareTools.RightArticle = RightArticle;
										_RightToolsList.Remove(rightTool);
									}
								}
							}
						}						
					}
				}
				// Tester si des outils sont restants
				// Alors l'outil à etait ajouté sur l'article de droite
				// On l'ajoute avec un article de gauche vide
				foreach (Tool item in _RightToolsList) {
                    // Only active leftovers are added, as right-only rows with the left article or
                    // a new placeholder.
                    if (item.IsActive) {
                        // Article de gauche absent
                        Article leftArticle = LeftArticle ?? new Article {
                            ID = DocumentView.IDArticle++
                        };
                        // Ajouter dans la liste
                        CompareTools.Add(new CompareTools {
                            RightTool = item,
                            RightArticle = RightArticle,
                            LeftArticle = leftArticle
                        });
                    }
                }
            }

            // Par défaut on ne compare pas les outils si ils ne sont pas sur le même article
            bool compareTool = LeftArticle != null && RightArticle != null
                    ? LeftArticle.ArticleNumber == RightArticle.ArticleNumber : false;

            // The article-level diff runs before the rows are initialized. It does not depend on
            // the rows' own diffs.
            this.Diff();

            // Initialiser chaque outil dans la liste
            foreach (CompareTools compareTools in CompareTools) {
                // Rows compare their tools only when both articles exist and have the same
                // ArticleNumber. Otherwise MakeDiff is false.
                compareTools.MakeDiff = compareTool;
                compareTools.Initialize();
                compareTools.InitializeTrackable(CommandManager);
            }

            // Reorder
            var data = CompareTools.OrderBy((x) => x.ToolPosition);
            // The sorted list is assigned through the setter. This re-attaches the command manager
            // and raises the change notification, so the view sees the new order.
            CompareTools = new ObservableTrackableCollection<CompareTools>(data);
        }

        /// <summary>
        /// Comparer les deux articles
        /// </summary>
        public override void Diff() {
            // A diff needs both sides to be real articles. Otherwise ListDiffs keeps its previous
            // content.
            if (LeftArticle != null && RightArticle != null && LeftArticle.IsNotNull && RightArticle.IsNotNull) {
                ArticleToolsDiff diff = new ArticleToolsDiff(this);
                ListDiffs = new ObservableTrackableCollection<string>(diff.GetDiff());
            }
        }

        /// <summary>
        /// Copier l'article d'un coté à l'autre
        /// 0 -> l'article de gauche vers l'article de droite
        /// 1 -> l'article de droite vers l'article de gauche
        /// </summary>
        /// <param name="_Direction">Direction de la copie</param>
        public override void Copy(int _Direction) {
            if (_Direction == 0) {
				// The target keeps its own ID and FileName, so only the content is replaced and
				// the copy still belongs to its own file.
				int id = RightArticle.ID;
				string FileName = RightArticle.FileName;
				RightArticle = (Article)LeftArticle.Clone();
				RightArticle.FileName = FileName;
				RightArticle.ID = id;
            } else if (_Direction == 1) {
				int id = LeftArticle.ID;
				string FileName = LeftArticle.FileName;
				LeftArticle = (Article)RightArticle.Clone();
				LeftArticle.FileName = FileName;
				LeftArticle.ID = id;
            }

            // The rows are rebuilt from the copied article before the article-level diff is
            // recomputed.
            Update(_Direction);

            this.Diff();
        }

        /// <summary>
        /// MAJ en observable
        /// </summary>
        /// <param name="_Direction">Direction de la mise à jour</param>
        public override void Update(int _Direction) {
            // Assignation de la nouvelle liste à la CompareTools finale
            CompareTools = new ObservableTrackableCollection<CompareTools>();
			// Assignation du nouveau article depuis l'observable vers 
			// le non observable en cloant chaque outil 
			// et ses géométries = Nouvel outil 
            if (_Direction == 0) {
                // Réinitialiser les outils de la partie de gauche
                LeftArticle.Tools = new ObservableTrackableCollection<Tool>();

                // Direction 0 refills the left tools from clones of the right tools. Inactive
                // tools are dropped and get no row.
                foreach (Tool tool in RightArticle.Tools) {
					// Création d'un clone "non référence" avec la colonne Id identique
					Tool toolClone = (Tool)tool.Clone();

                    if (toolClone.IsActive) {
						// Clone de la liste des géométries
						toolClone.Geometries = new ObservableTrackableCollection<Geometry>();

                        // Each geometry is cloned separately, so the two sides never share
                        // geometry instances and an edit on one side does not appear on the other.
                        foreach (Geometry geometry in tool.Geometries) {
							// Même chose que le outil
							toolClone.Geometries.Add((Geometry)geometry.Clone());
						}

						// Tool ajouté dans le non observable
						LeftArticle.Tools.Add(toolClone);

                        // Création du compareTool de l'outil à copié
                        CompareTools compareTools = new CompareTools {
                            RightTool = tool,
                            LeftTool = toolClone,
                            RightArticle = RightArticle,
                            LeftArticle = LeftArticle,
                        };
                        // Copie de l'outil
                        compareTools.Copy(_Direction);
                        // Init Diff
                        compareTools.InitializeTrackable(CommandManager);
                        // Each row is diffed only after it has a command manager, so the ListDiffs
                        // assignment inside Diff is tracked.
                        compareTools.Diff();
                        this.CompareTools.Add(compareTools);
                    }
                }
            } else if (_Direction == 1) {
                // Réinitialiser les outils de la partie de droite
                RightArticle.Tools = new ObservableTrackableCollection<Tool>();

                // This mirrors direction 0, with the right tools refilled from clones of the left
                // tools.
                foreach (Tool tool in LeftArticle.Tools) {
                    // Création d'un clone "non référence" avec la colonne Id identique
                    Tool toolClone = (Tool)tool.Clone();

                    if (toolClone.IsActive) {
						// Clone de la liste des géométries
						toolClone.Geometries = new ObservableTrackableCollection<Geometry>();

                        foreach (Geometry geometry in tool.Geometries) {
							// Même chose que le outil
							toolClone.Geometries.Add((Geometry)geometry.Clone());
						} 
	
						// Tool ajouté dans le non observable
						RightArticle.Tools.Add(toolClone);

                        // Création du compareTool de l'outil à copié
                        CompareTools compareTools = new CompareTools {
                            RightTool = toolClone,
                            LeftTool = tool,
                            RightArticle = RightArticle,
                            LeftArticle = LeftArticle,
                        };
                        // Copie de l'outil
                        compareTools.Copy(_Direction);
                        // Init Diff
                        compareTools.InitializeTrackable(CommandManager);
                        // Each row is diffed after tracking is attached, as in direction 0.
                        compareTools.Diff();
                        this.CompareTools.Add(compareTools);
                    }
                }
            }
        }

        /// <summary>
        /// Listes des différences Article
        /// </summary>
        public ObservableTrackableCollection<string> ListDiffs {
            get { return listDiffs; }
            set {
                ObservableTrackableCollection<string> oldValue = listDiffs;
                listDiffs = value;
                // Any collection assigned here is attached to the command manager. A null value
                // would throw on this line.
                listDiffs.InitializeTrackable(CommandManager);
                OnPropertyChanged(nameof(ListDiffs), oldValue, value);
            }
        }

        /// <summary>
        /// Collection des CompareTools
        /// </summary>
        public ObservableTrackableCollection<CompareTools> CompareTools {
            get { return compareTools; }
            set {
                ObservableTrackableCollection<CompareTools> oldValue = compareTools;
                compareTools = value;
                // Any collection assigned here is attached to the command manager. A null value
                // would throw on this line.
                compareTools.InitializeTrackable(CommandManager);
                OnPropertyChanged(nameof(CompareTools), oldValue, value);
            }
        }

        /// <summary>
        /// Attribut d'assignation de la position de l'article
        /// </summary>
        public int ArticlePosition { get; set; }

        public SolidColorBrush BorderColor {
            get { return borderColor; }
            set {
                SolidColorBrush oldValue = borderColor;
                borderColor = value;
                OnPropertyChanged(nameof(BorderColor), oldValue, value);
            }
        }

        /// <summary>
        /// Couleur d'affichage déterminée par l'égalité du résultat de diff
        /// </summary>
        public override SolidColorBrush Color {
            get { return color; }
            set {
                SolidColorBrush oldValue = color;
                color = value;
                OnPropertyChanged(nameof(Color), oldValue, value);
            }
        }

        /// <summary>
        /// Attribut de determination si l'article a des différences
        /// </summary>
        public bool IsDiffArticle {
            get { return isDiffArticle; }
            set {
                bool oldValue = isDiffArticle;
                isDiffArticle = value;
                OnPropertyChanged(nameof(IsDiffArticle), oldValue, value);
            }
        }

        /// <summary>
        /// Articles de gauche et de droite vides
        /// </summary>
        public bool IsArticleEmpty {
            get { return isArticleEmpty; }
            set {
                bool oldValue = isArticleEmpty;
                isArticleEmpty = value;
                OnPropertyChanged(nameof(IsArticleEmpty), oldValue, value);
            }
        }

        /// <summary>
        /// Article de gauche
        /// </summary>
        public Article LeftArticle {
            get { return leftArticle; }
            set {
                Article oldValue = leftArticle;
                leftArticle = value;
                OnPropertyChanged(nameof(LeftArticle), oldValue, value);
            }
        }

        /// <summary>
        /// Article de droite
        /// </summary>
        public Article RightArticle {
            get { return rightArticle; }
            set {
                Article oldValue = rightArticle;
                rightArticle = value;
                OnPropertyChanged(nameof(RightArticle), oldValue, value);
            }
        }
    }
}
