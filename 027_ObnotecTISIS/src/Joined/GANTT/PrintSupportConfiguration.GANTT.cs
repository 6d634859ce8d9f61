namespace Obnotec.TISIS.Printing
{
    public partial class PrintSupportConfiguration
    {
        private bool mShowDetails;

        /// <summary>True: each physical article is printed with its detail rows (the support print's layout choice).</summary>
        public bool ShowDetails
        {
            get { return mShowDetails; }
            set
            {
                mShowDetails = value;

                OnPropertyChanged();
            }
        }
    }
}
