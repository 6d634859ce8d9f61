// What the licence check at start (MainViewModel.CheckLicense) sets on the licence dialog.
using System.Windows;

namespace Obnotec.TISIS.Controls.License
{
    public partial class LicenseCheckDialog
    {
        /// <summary>The licence dialog with the evaluation offered or not (EvaluationEnabled).</summary>
        public LicenseCheckDialog(bool _EvaluationEnabled)
            : this()
        {
            EvaluationEnabled = _EvaluationEnabled;
        }

        /// <summary>Offers the evaluation (its button) while evaluation days are left.</summary>
        private void Set_PTN_VISIBLE_STATE(bool _Visible)
        {
            EvaluationEnabled = _Visible;
        }

        /// <summary>True when the dialog is shown by the licence check at start.</summary>
        public bool IsStartupCheck { get; set; }

        /// <summary>
        /// The "no internet connection" box; none is assigned by the dialog itself (null), so the
        /// connectivity checks that depend on it are skipped.
        /// </summary>
        private Window InternetConnectionMessageBox;
    }
}
