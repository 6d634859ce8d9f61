// The main window as the ribbon tabs reach it (MainWindow.GetMainWindow(this).X): each command is the
// main view model's own.
using System.Windows;

namespace Obnotec.TISIS
{
    public partial class MainWindow
    {
        public static MainWindow GetMainWindow(DependencyObject _Element)
        {
            return Window.GetWindow(_Element) as MainWindow ?? Application.Current?.MainWindow as MainWindow;
        }

        /// <summary>The open-program dialog.</summary>
        public void OpenFile()
        {
            MainViewModel.ShowOpenProgramDialog();
        }

        /// <summary>Opens a TTFTX/tspk file chosen by the caller.</summary>
        public void Open(string _FileName)
        {
            MainViewModel.OpenTTFTX(_FileName);
        }

        /// <summary>A new program (new-part dialog), or a new sub-program.</summary>
        public void NewSource(bool _IsSubProgram = false)
        {
            if (_IsSubProgram)
            {
                MainViewModel.CreateNewSubProgram();
            }
            else
            {
                MainViewModel.ShowNewProgramDialog();
            }
        }

        /// <summary>The open-article-catalogue dialog.</summary>
        public void OpenFileDialog()
        {
            MainViewModel.ShowOpenArticleCatalogueDialog();
        }

        /// <summary>The comparison of a file (null: chosen in the compare tool).</summary>
        public void CompareFileDialog(string _FileName)
        {
            MainViewModel.ShowTISISCompare(_FileName);
        }

        /// <summary>The open-zone-catalogue dialog.</summary>
        public void GetZoneFileDialog()
        {
            MainViewModel.ShowOpenZoneCatalogueDialog();
        }

        /// <summary>Reads a program from the machine, saves it under the name the user confirms and opens
        /// it (the controller reads whole programs, so the whole-file choice is always met).</summary>
        public void RetrieveFile(string _ProgramNumber, bool _IsWholeFile, string _FileName)
        {
            MainViewModel.RetrieveProgramFromMachine(_ProgramNumber, true, _FileName);
        }

        /// <summary>Opens an existing sub-program.</summary>
        public void OpenSubProgram()
        {
            MainViewModel.OpenExistingSubProgram();
        }
    }
}
