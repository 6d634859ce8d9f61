// The filter handler the error list's view source (FilteredError) names in XAML:
// it shows the errors when ShowError is set and the warnings when ShowWarning is set.
using System.Windows.Data;
using Obnotec.TISIS.ProgramingError;

namespace Obnotec.TISIS.Controls.ProgramingError
{
    public partial class AdvancedProgramingErrorControl
    {
        private void FilteredErrorOnFilter(object _Sender, FilterEventArgs _E)
        {
            ProgramingErrorBase error = _E.Item as ProgramingErrorBase;
            if (error == null)
            {
                _E.Accepted = false;
                return;
            }

            _E.Accepted = error.ErrorLevel == EnumErrorLevel.Warning ? ShowWarning : ShowError;
        }
    }
}
