using System.ComponentModel;
using System.Windows;

namespace Obnotec.TISIS.Controls.PrintPart
{
    /// <summary>
    /// One output option of the print dialog (printing, export, file, coup file, command file):
    /// whether it is ticked and whether the user may change it.
    /// </summary>
    public class PrintOutputOption : INotifyPropertyChanged
    {
        private bool isChecked;
        private bool isEnabled = true;

        public bool Checked
        {
            get { return this.isChecked; }
            set { this.isChecked = value; this.OnPropertyChanged("Checked"); }
        }

        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set { this.isEnabled = value; this.OnPropertyChanged("IsEnabled"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string _PropertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }

    // The output options and the owner set by ProgramDocumentBase.ShowPrintDialog.
    public partial class PrintPartDialog
    {
        private readonly PrintOutputOption checkboxes_CommandEnablePrinting = new PrintOutputOption();
        private readonly PrintOutputOption checkboxes_CommandEnableExport = new PrintOutputOption();
        private readonly PrintOutputOption checkboxes_CommandEnableFile = new PrintOutputOption();
        private readonly PrintOutputOption checkboxes_CommandEnableCoupFile = new PrintOutputOption();
        private readonly PrintOutputOption checkboxes_CommandEnableCommandFile = new PrintOutputOption();

        public PrintOutputOption Checkboxes_CommandEnablePrinting { get { return this.checkboxes_CommandEnablePrinting; } }

        public PrintOutputOption Checkboxes_CommandEnableExport { get { return this.checkboxes_CommandEnableExport; } }

        public PrintOutputOption Checkboxes_CommandEnableFile { get { return this.checkboxes_CommandEnableFile; } }

        public PrintOutputOption Checkboxes_CommandEnableCoupFile { get { return this.checkboxes_CommandEnableCoupFile; } }

        public PrintOutputOption Checkboxes_CommandEnableCommandFile { get { return this.checkboxes_CommandEnableCommandFile; } }

        /// <summary>Makes the dialog owned by the given window (centred on it, closed with it).</summary>
        public void SetParentWindow(Window _Parent)
        {
            if (_Parent != null && !ReferenceEquals(_Parent, this))
            {
                this.Owner = _Parent;
            }
        }
    }
}
