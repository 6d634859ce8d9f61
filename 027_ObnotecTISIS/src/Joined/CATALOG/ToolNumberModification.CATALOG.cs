namespace Obnotec.TISIS.Views.Tools.ToolNumberEdition
{
    /// <summary>
    /// The numbers of the renumbering row as the edit window and its XAML read them: the old tool's
    /// number, the new tool's number (written into the new tool), and whether the row changes it.
    /// </summary>
    public partial class ToolNumberModification
    {
        public enum EnumModificationType
        {
            Unchanged = 0,
            Modified = 1
        }

        public int OldToolNumber
        {
            get { return OldTool != null ? OldTool.Number : 0; }
        }

        public int NewToolNumber
        {
            get { return NewTool != null ? NewTool.Number : 0; }
            set
            {
                if (NewTool == null)
                    return;
                NewTool.Number = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(ModificationType));
            }
        }

        /// <summary>A row whose new number differs from its old one modifies the tool number.</summary>
        public EnumModificationType ModificationType
        {
            get { return NewToolNumber != OldToolNumber ? EnumModificationType.Modified : EnumModificationType.Unchanged; }
        }
    }
}
