namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    // What the G920 configuration window hands back to its caller: whether it was closed with OK and
    // the Config_G920 function line built from the filled fields.
    public partial class G920Configuration
    {
        private bool result;
        private string interpretedCommandLine;
        private bool showingAsDialog;

        public bool Result
        {
            get { return result; }
            set
            {
                result = value;
                OnPropertyChanged(nameof(Result));
                // Shown as a dialog, the OK result is also the window's dialog result read by the caller.
                if (showingAsDialog && value)
                {
                    DialogResult = true;
                }
            }
        }

        public string Interpreted_Command_Line
        {
            get { return interpretedCommandLine; }
            set
            {
                interpretedCommandLine = value;
                OnPropertyChanged(nameof(Interpreted_Command_Line));
            }
        }

        /// <summary>The configuration line built when the window closed with OK (<see cref="Interpreted_Command_Line"/>).</summary>
        public string ConfigurationText => Interpreted_Command_Line;

        /// <summary>Shows the window as a top-most dialog, activated when it opens.</summary>
        public void ShowActivateTopMost()
        {
            Topmost = true;
            Loaded += (_Sender, _E) => Activate();
            showingAsDialog = true;
            try
            {
                ShowDialog();
            }
            finally
            {
                showingAsDialog = false;
            }
        }
    }
}
