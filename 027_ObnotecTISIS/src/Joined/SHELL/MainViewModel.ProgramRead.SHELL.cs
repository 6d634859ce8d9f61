// After a program was read from the controller, the read text is written to the file the user chose
// and, when asked, opened (MainViewModel.ReadProgram...: ContinueWith(ContinueSaveWithPath)).
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Win32;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>
        /// Writes the read program to the chosen file and opens it on the UI thread when
        /// <paramref name="_OpenAfterTransfer"/> is set; returns the file name, or null when the read failed.
        /// </summary>
        private string ContinueSaveWithPath(Task<string> _ReadTask, SaveFileDialog _SaveDialog, bool _OpenAfterTransfer)
        {
            if (_ReadTask == null || _ReadTask.IsFaulted || _ReadTask.IsCanceled || _ReadTask.Result == null)
                return null;
            string l_FileName = _SaveDialog.FileName;
            File.WriteAllText(l_FileName, _ReadTask.Result);
            if (_OpenAfterTransfer && Application.Current != null)
                Application.Current.Dispatcher.Invoke(() => OpenFile(l_FileName));
            return l_FileName;
        }
    }
}
