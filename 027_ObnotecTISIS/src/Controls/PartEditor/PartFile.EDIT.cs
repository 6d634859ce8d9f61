// The part editor adds files as CAD views or as hand-made drawings.
namespace Obnotec.TISIS.Controls.PartEditor
{
    public partial class PartFile
    {
        /// <summary>How the file's view was made.</summary>
        public enum EnumViewMode
        {
            CadView,
            ByHand
        }

        /// <summary>A new file (no id yet) whose view was made the given way.</summary>
        public PartFile(SolroTro.ServiceInterface.DataModel.EnumFileType _Type, byte[] _BinaryFile, string _Description, EnumViewMode _ViewMode)
            : this(_Type, _BinaryFile, _Description)
        {
            ViewMode = _ViewMode;
        }

        /// <summary>How the file's view was made.</summary>
        public EnumViewMode ViewMode { get; set; }
    }
}
