namespace Obnotec.TISIS.Controls.AddNewArticlePackages
{
    public partial class AddSupportPackage
    {
        private bool mvIsChecked;

        /// <summary>
        /// The package file the add-package window installs (OriginalFullFileName).
        /// </summary>
        public string PackagePath
        {
            get { return OriginalFullFileName; }
        }

        /// <summary>
        /// The package's check box in the add-package list: checked packages are installed.
        /// </summary>
        public bool isChecked
        {
            get { return mvIsChecked; }
            set
            {
                mvIsChecked = value;
                OnPropertyChanged();
            }
        }
    }
}
