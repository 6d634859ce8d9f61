using System.Collections.Generic;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Printing
{
    // The program print options that ProgramDocumentBase.ShowPrintDialog fills before opening the print dialog.
    public partial class PrintConfiguration
    {
        private string path;
        private bool showPrintCommentDialog;
        private bool printFileTitle;
        private bool printPartTitle;
        private bool printMachiningInfo;
        private bool printInOneColumn;
        private List<Program> programs;

        /// <summary>The directory the print output goes to.</summary>
        public string Path
        {
            get { return this.path; }
            set { this.path = value; this.OnPropertyChanged("Path"); }
        }

        public bool ShowPrintCommentDialog
        {
            get { return this.showPrintCommentDialog; }
            set { this.showPrintCommentDialog = value; this.OnPropertyChanged("ShowPrintCommentDialog"); }
        }

        public bool PrintFileTitle
        {
            get { return this.printFileTitle; }
            set { this.printFileTitle = value; this.OnPropertyChanged("PrintFileTitle"); }
        }

        public bool PrintPartTitle
        {
            get { return this.printPartTitle; }
            set { this.printPartTitle = value; this.OnPropertyChanged("PrintPartTitle"); }
        }

        public bool PrintMachiningInfo
        {
            get { return this.printMachiningInfo; }
            set { this.printMachiningInfo = value; this.OnPropertyChanged("PrintMachiningInfo"); }
        }

        public bool PrintInOneColumn
        {
            get { return this.printInOneColumn; }
            set { this.printInOneColumn = value; this.OnPropertyChanged("PrintInOneColumn"); }
        }

        /// <summary>The programs offered for printing; setting them rebuilds <see cref="SelectedPrograms"/>.</summary>
        public List<Program> Programs
        {
            get { return this.programs; }
            set
            {
                this.programs = value;
                this.InitSelectedPrograms(value ?? new List<Program>());
                this.OnPropertyChanged("Programs");
            }
        }
    }
}
