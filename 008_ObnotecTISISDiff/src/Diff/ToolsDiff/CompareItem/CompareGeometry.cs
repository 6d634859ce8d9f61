using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Localization;
using Obnotec.TISISDiff.Diff.ToolsDiff.Items;
using Geometry = Obnotec.TISISDiff.Diff.ToolsDiff.Items.Geometry;

namespace Obnotec.TISISDiff.Diff.ToolsDiff.CompareItem {
    /// <summary>
    /// Class de géométrie comparable
    /// </summary>
    public class CompareGeometry : CompareItem {
        private Geometry leftGeometry;
        private Geometry rightGeometry;
        private SolidColorBrush color;
        private ObservableTrackableCollection<string> listDiffs;
        private bool isDiffGeometry;
        private Tool leftTool;
        private Tool rightTool;
        private bool makeDiff;
        private int geometryPosition;

        /// <summary>
        /// Constructeur
        /// </summary>
        public CompareGeometry() {
            // -1 until Initialize finds a usable geometry on one side.
            GeometryPosition = -1;
            IsDiffGeometry = false;
            ListDiffs = new ObservableTrackableCollection<string>();
        }

        public override void InitializeTrackable(CommandManager _CommandManager) {
            base.InitializeTrackable(_CommandManager);

            ListDiffs.InitializeTrackable(_CommandManager);
        }

        /// <summary>
        /// Initialiser la géométrie
        /// </summary>
        public override void Initialize() {
            // The left geometry gives the position. The right one is used only when the left is
            // absent or not real.
            if (LeftGeometry != null && LeftGeometry.IsNotNull) {
                LeftGeometry.InitializeTrackable(this.CommandManager);
                GeometryPosition = LeftGeometry.GeometryNumber;
            }

            else if (RightGeometry != null && RightGeometry.IsNotNull) {
                RightGeometry.InitializeTrackable(this.CommandManager);
                GeometryPosition = RightGeometry.GeometryNumber;
            }


            // The diff runs only when the owning tools are meant to be compared.
            if (MakeDiff) {
                this.Diff();
            }
        }

        /// <summary>
        /// Comparer deux géométries
        /// </summary>
        public override void Diff() {
            // Both geometries must be real. Otherwise ListDiffs keeps its previous content.
            if (LeftGeometry != null && RightGeometry != null && LeftGeometry.IsNotNull && RightGeometry.IsNotNull) {
                ArticleToolsDiff diff = new ArticleToolsDiff(this);
                ListDiffs = new ObservableTrackableCollection<string>(diff.GetDiff());
            }
        }

        /// <summary>
        /// Copier une géométrie d'un coté à l'autre
        /// 0 -> Gauche vers droite
        /// 1 -> Droite vers gauche
        /// </summary>
        /// <param name="_Direction">Direction de la copie</param>
        public override void Copy(int _Direction) {
            if (_Direction == 0) {
                // Si l'outil de droite est null on copie pas 
                if (!RightTool.IsNotNull) {
                    MessageBox.Show(LocalizationManager.GetLocalizedString("READONLYOPERATION", false));
                    return;
                }

                // A clone is used so the two sides never share one geometry instance.
                RightGeometry = (Geometry)LeftGeometry.Clone();
            } else if (_Direction == 1) {
                // Si l'outil de gauche est null on copie pas 
                if (!LeftTool.IsNotNull) {
                    var result = MessageBox.Show(LocalizationManager.GetLocalizedString("READONLYOPERATION", false));
                    return;
                }
                LeftGeometry = (Geometry)RightGeometry.Clone();
            }

            // The diff is recomputed after a copy only when comparison is enabled.
            if (MakeDiff) {
                this.Diff();
            }
        }

        /// <summary>
        /// Mise à jour observable
        /// </summary>
        /// <param name="_Direction">Direction de la mise à jour</param>
        public override void Update(int _Direction) {
        }

        /// <summary>
        /// Attribut de détermination d'une différence
        /// </summary>
        public bool IsDiffGeometry {
            get { return isDiffGeometry; }
            set {
                bool oldValue = isDiffGeometry;
                isDiffGeometry = value;
                OnPropertyChanged(nameof(IsDiffGeometry), oldValue, value);
            }
        }

        /// <summary>
        /// Outil de gauche
        /// </summary>
        public Tool LeftTool {
            // These setters raise no change notification, so assigning them is not recorded for
            // undo.
            get { return leftTool; }
            set {
                leftTool = value;
            }
        }

        /// <summary>
        /// Outil de droite
        /// </summary>
        public Tool RightTool {
            get { return rightTool; }
            set {
                rightTool = value;
            }
        }

        /// <summary>
        /// Attribut de détermination d'une comparaison
        /// </summary>
        public bool MakeDiff {
            // This value is set by the owner before Initialize, and both Initialize and Copy read
            // it.
            get { return makeDiff; }
            set {
                makeDiff = value;
            }
        }

        /// <summary>
        /// Position de la géométrie
        /// </summary>
        public int GeometryPosition {
            get { return geometryPosition; }
            set {
                geometryPosition = value;
            }
        }


        /// <summary>
        /// Listes des différences pour les géométries
        /// </summary>
        public ObservableTrackableCollection<string> ListDiffs {
            get { return listDiffs; }
            set {
                ObservableTrackableCollection<string> oldValue = listDiffs;
                listDiffs = value;
                listDiffs.InitializeTrackable(CommandManager);
                OnPropertyChanged(nameof(ListDiffs), oldValue, value);
            }
        }

        /// <summary>
        /// Géométrie de gauche
        /// </summary>
        public Geometry LeftGeometry {
            get { return leftGeometry; }
            set {
                Geometry oldValue = leftGeometry;
                leftGeometry = value;
                OnPropertyChanged(nameof(LeftGeometry), oldValue, value);
            }
        }

        /// <summary>
        /// Géométrie de droite
        /// </summary>
        public Geometry RightGeometry {
            get { return rightGeometry; }
            set {
                Geometry oldValue = rightGeometry;
                rightGeometry = value;
                OnPropertyChanged(nameof(RightGeometry), oldValue, value);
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
    }
}
