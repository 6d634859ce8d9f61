/*
 * Holds a tool catalog and an observable, trackable list of ToolLite entries for a program, and
 * reports replacement of either through TrackableBase's change notification.
 */
namespace Obnotec.TISIS.Views.Tools.Lite
{
    using DNCLib.Part.Data;

    using Obnotec.TISIS.CommandManager;

    public class ProgramToolLite : TrackableBase
    {
        public ProgramToolLite()
        {
            // The list starts empty and is set through the property, so ToolLites is non-null
            // until a caller assigns null.
            ToolLites = new ObservableTrackableCollection<ToolLite>();
        }

        #region Properties

        public ToolCatalog ToolCatalog
        {
            get
            {
                return _ToolCatalogField;
            }

            set
            {
                var oldValue = _ToolCatalogField;
                _ToolCatalogField = value;
                OnPropertyChanged("ToolCatalog", oldValue, value);
            }
        }

        /// <summary>
        /// The base is initialised first, then the catalog is handed the same CommandManager; a
        /// null catalog is skipped by the null-conditional call.
        /// </summary>
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            ToolCatalog?.InitializeTrackable(_CommandManager);
        }

        public ObservableTrackableCollection<ToolLite> ToolLites
        {
            get
            {
                return _ToolLitesField;
            }

            set
            {
                var oldValue = _ToolLitesField;
                _ToolLitesField = value;
                OnPropertyChanged("ToolLites", oldValue, value);
            }
        }

        #endregion Properties

        #region Fields

        private ToolCatalog _ToolCatalogField;
        private ObservableTrackableCollection<ToolLite> _ToolLitesField;

        #endregion Fields
    }
}
