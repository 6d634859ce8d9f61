namespace ArticleEditor.ViewModels
{
    /// <summary>
    /// One selectable channel, optionally tied to a tool whose holder can force the channel to read
    /// as disabled.
    /// </summary>
    public class ChannelViewModel : ViewModelBase
    {
        private int number;
        private bool selected;
        private bool enabled;
        private ToolViewModel toolViewModel;


        public ChannelViewModel(int _Number = 0, bool _Selected = false, bool _Enabled = false, ToolViewModel _ToolViewModel = null)
        {
            Number = _Number;
            Selected = _Selected;
            Enabled = _Enabled;
            ToolViewModel = _ToolViewModel;
        }

        public override object Clone()
        {
            // The clone shares the same ToolViewModel instance; only the scalar fields are copied.
            return new ChannelViewModel(Number, Selected, Enabled, ToolViewModel);
        }

        #region VIEW PROPERTIES
        public int Number
        {
            get => number;
            set
            {
                int oldValue = number;
                number = value;
                // Unlike the other setters, this passes the old and new values to the change
                // notification.
                OnPropertyChanged(nameof(Number), oldValue, value);
            }
        }

        public bool Selected
        {
            get => selected;
            set
            {
                selected = value;
                PerformPropertyChangeWithoutCommand(nameof(Selected));
            }
        }

        public bool Enabled
        {
            get
            {
                if (ToolViewModel != null)
                {
                    // A read-only tool holder always reports false here, whatever was set. Setting
                    // Enabled to true while the holder is read-only stores the value but does not
                    // show it.
                    if (ToolViewModel.ToolHolderFixationPointViewModel.ToolHolderViewModel.IsReadOnly)
                        return false;
                }
                return enabled;
            }
            set
            {
                enabled = value;
                PerformPropertyChangeWithoutCommand(nameof(Enabled));
            }
        }

        public ToolViewModel ToolViewModel
        {
            get => toolViewModel;
            set
            {
                toolViewModel = value;
                PerformPropertyChangeWithoutCommand(nameof(ToolViewModel));
            }
        }
        #endregion
    }
}
