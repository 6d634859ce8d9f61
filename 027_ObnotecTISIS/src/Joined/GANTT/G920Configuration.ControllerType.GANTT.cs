// The controller type of an operation (its document's production version:
// G920 or standard) and the block-insert options of the G920 dialog, as the operation element's
// insert-before/after handlers read them.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.TISIS.Document;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>The controller an operation's program is produced for (the document's <see cref="Obnotec.TISIS.EnumVersionProduction"/>).</summary>
    public enum CncControllerType
    {
        Standard = 0,
        G920 = 1
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    internal static class OperationControllerType
    {
        extension(Obnotec.DNCLib.Part.Data.Operation _Operation)
        {
            /// <summary>
            /// The controller of the operation: G920 when the open document whose editors hold the
            /// operation's channel is produced for G920, else standard.
            /// </summary>
            public Obnotec.DNCLib.Part.Data.CncControllerType ControllerType
            {
                get
                {
                    MainViewModel main = MainViewModel.Instance;
                    if (main == null || main.Documents == null || _Operation.ProgramChannel == null)
                        return Obnotec.DNCLib.Part.Data.CncControllerType.Standard;
                    ProgramDocumentBase document = main.Documents.OfType<ProgramDocumentBase>().FirstOrDefault(_Document => _Document.Content != null && _Document.Content.ProgramEditors != null && _Document.Content.ProgramEditors.Any(_Editor => _Editor.ProgramChannel == _Operation.ProgramChannel));
                    return document != null && document.VersionProduction == EnumVersionProduction.G920 ? Obnotec.DNCLib.Part.Data.CncControllerType.G920 : Obnotec.DNCLib.Part.Data.CncControllerType.Standard;
                }
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    /// <summary>Where a block inserted beside an operation of a G920 program stands.</summary>
    public enum BlockInsertTypeOption
    {
        VisibleBeforePlunge
    }

    /// <summary>The block-insert options of the G920 dialog and the one selected.</summary>
    public sealed class BlockInsertTypeOptions
    {
        public ObservableCollection<BlockInsertTypeOption> Items { get; } = new ObservableCollection<BlockInsertTypeOption>((BlockInsertTypeOption[])Enum.GetValues(typeof(BlockInsertTypeOption)));

        public object SelectedItem { get; set; }
    }

    public partial class G920Configuration
    {
        private BlockInsertTypeOptions m_InsertBlockTypeOptions;

        /// <summary>The block-insert options the dialog offers.</summary>
        public BlockInsertTypeOptions InsertBlockTypeOptions => m_InsertBlockTypeOptions ?? (m_InsertBlockTypeOptions = new BlockInsertTypeOptions());

        /// <summary>The reel-position mode text of the selected block-insert option (its code text is a hidden value).</summary>
        public string ModeReelPosition
        {
            get { throw new NotSupportedException("The reel-position code of the block-insert option is not available."); }
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    // The names the synchronized-step element reads the dialog by when it inserts a G920 operation call.
    public partial class G920Configuration
    {
        /// <summary>Prepares the dialog for the channel's editor in the multi-channel editor of the synchronization manager.</summary>
        public void Initialize(Obnotec.TISIS.Controls.AdvancedGantt.SynchroManager _Manager, Obnotec.DNCLib.Part.Data.ProgramChannel _Channel)
        {
            MainViewModel main = MainViewModel.Instance;
            if (_Manager == null || main == null || main.Documents == null)
                return;
            ProgramDocumentBase document = main.Documents.OfType<ProgramDocumentBase>().FirstOrDefault(_Document => _Document.Content != null && _Document.Content.ProgramEditors != null && _Document.Content.ProgramEditors.Any(_Editor => _Editor.ProgramChannel == _Channel));
            if (document != null && _Manager.Project != null)
                PrepareG920Elements(document, _Manager.Project);
        }

        /// <summary>The equipment the G920 call configures: the configuration line the dialog built.</summary>
        public string EquipmentCode => ConfigurationG920;

        /// <summary>The macro the G920 call executes: the operation name the user typed.</summary>
        public string MacroCode => OperationName;
    }
}
