using System.Windows.Media;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISISDiff.Diff.ToolsDiff.CompareItem {
    /// <summary>
    /// This is the common base for article, tool and geometry rows. Direction 0 always means left
    /// to right, and 1 means right to left.
    /// </summary>
    public abstract class CompareItem : TrackableBase {
        /// <summary>
        /// Couleur d'affichage déterminée par l'égalité du résultat de diff
        /// </summary>
        public abstract SolidColorBrush Color { get; set; }

        /// <summary>
        /// Appliquer la comparaison avec le surcharge
        /// </summary>
        public abstract void Diff();

        /// <summary>
        /// Initialiser l'affichage avec les surcharges
        /// </summary>
        public abstract void Initialize();

        /// <summary>
        /// Copier un item de gauche vers droite ou l'inverse 
        /// avec les surcharges
        /// 0 -> Gauche vers droite
        /// 1 -> Droite vers gauche
        /// </summary>
        /// <param name="_Direction">Direction de la copie</param>
        public abstract void Copy(int _Direction);

        /// <summary>
        /// MAJ observable
        /// avec les surcharges
        /// </summary>
        /// <param name="_Direction">Direction de la MAJ</param>
        public abstract void Update(int _Direction);

        public CompareItem() {
            // Every item starts transparent until its diff result gives it a colour.
            Color = new SolidColorBrush(Colors.Transparent);
        }
    }
}
