// The brush the edit dialog draws its protected (read-only) lines with.
using System.Windows.Media;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class EditionSettings
    {
        /// <summary>The brush of protected lines: the text editor's read-only zone color.</summary>
        public Brush ProtectedLineBrush => new SolidColorBrush(TextEditor.ReadOnlyZoneColor);
    }
}
