// The edition view hands the calculation loading view the main view-model's
// calculation settings; ProgramView: how the edition shows a program (its folding mode).
using System.Xml.Serialization;

namespace Obnotec.TISIS.Controls.Loading
{
    public partial class CalculationLoadingView
    {
        private EditionCalculationViewModel m_CalculationLoadingViewModel;

        /// <summary>The calculation settings the view shows.</summary>
        public EditionCalculationViewModel CalculationLoadingViewModel
        {
            get { return m_CalculationLoadingViewModel; }
            set
            {
                m_CalculationLoadingViewModel = value;
                OnPropertyChanged(nameof(CalculationLoadingViewModel));
            }
        }
    }
}

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class Settings
    {
        /// <summary>How the edition shows a program (the view mode number the folding depends on).</summary>
        [XmlElement]
        public int ProgramView { get; set; }
    }
}
