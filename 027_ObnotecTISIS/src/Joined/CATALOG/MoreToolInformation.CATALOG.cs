namespace Obnotec.TISIS.Controls.Tools
{
    /// <summary>
    /// The values the tool geometry template hands the information window (ButtonMoreInfo_OnClick):
    /// the geometry's maximal offsets and, back, the information text (<see cref="MoreInformation"/>).
    /// </summary>
    public partial class MoreToolInformation
    {
        private double maxOffsetXValue;
        private double maxOffsetYValue;

        public double MaxOffsetXValue
        {
            get { return this.maxOffsetXValue; }
            set
            {
                this.maxOffsetXValue = value;
                this.OnPropertyChanged();
            }
        }

        public double MaxOffsetYValue
        {
            get { return this.maxOffsetYValue; }
            set
            {
                this.maxOffsetYValue = value;
                this.OnPropertyChanged();
            }
        }

        public string Information
        {
            get { return this.MoreInformation; }
            set { this.MoreInformation = value; }
        }
    }
}
