/*
 * Wraps a tool support location for binding, with a Used flag and an optional link to a fixation
 * point view model. Each setter stores the value and then raises a property change through the
 * base class.
 */
using Obnotec.TISIS.Package.Model;
namespace ArticleEditor.ViewModels
{
    public class ToolHolderLocationViewModel : ViewModelBase
    {
        private bool used;
        private ToolSupportLocation toolSupportLocation;
        private ToolHolderFixationPointViewModel toolHolderFixationPointViewModel;

        /// <summary>
        /// Every argument is optional, so calling it with none gives an unused view model with no
        /// location and no fixation point.
        /// </summary>
        public ToolHolderLocationViewModel(ToolSupportLocation _ToolSupportLocation = null, bool _Used = false, ToolHolderFixationPointViewModel _ToolHolderFixationPointViewModel = null)
        {
            used = _Used;
            toolSupportLocation = _ToolSupportLocation;
            toolHolderFixationPointViewModel = _ToolHolderFixationPointViewModel;
        }

        /// <summary>
        /// The copy gets the same Used flag and a cloned location, but its fixation point link
        /// starts null. ToolSupportLocation must be set, because it is cloned without a null check.
        /// </summary>
        public override object Clone()
        {
            ToolHolderLocationViewModel toolHolderLocationView = new ToolHolderLocationViewModel(null, false, null)
            {
                Used = Used,
                ToolSupportLocation = (ToolSupportLocation)ToolSupportLocation.Clone()
            };
            return toolHolderLocationView;
        }

        /// <summary>
        /// Only the Used flag is copied, so the target keeps its own location and fixation point.
        /// </summary>
        public void CopyValuesTo(ToolHolderLocationViewModel _TargetToolHolderLocationViewModel)
        {
            _TargetToolHolderLocationViewModel.Used = Used;
        }

        #region Properties

        public bool Used
        {
            get => used;
            set
            {
                used = value;
                PerformPropertyChangeWithoutCommand("Used");
            }
        }

        public ToolSupportLocation ToolSupportLocation
        {
            get => toolSupportLocation;
            set
            {
                toolSupportLocation = value;
                PerformPropertyChangeWithoutCommand("ToolSupportLocation");
            }
        }

        public ToolHolderFixationPointViewModel ToolHolderFixationPointViewModel
        {
            get => toolHolderFixationPointViewModel;
            set
            {
                toolHolderFixationPointViewModel = value;
                PerformPropertyChangeWithoutCommand("ToolHolderFixationPointViewModel");
            }
        }

        #endregion



    }
}
