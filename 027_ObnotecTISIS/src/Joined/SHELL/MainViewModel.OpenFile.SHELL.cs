// The file opening of the main view model opens PTO files as OpenPTO(file): the PTO program opening.
namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private void OpenPTO(string _FileName)
        {
            OpenPTOProgram(_FileName);
        }
    }
}
