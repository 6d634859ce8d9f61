/*
 * Holds one support package entry together with the file name it was read from, a package name and
 * flags saying whether it already exists and whether it is installed. SupportPackage and the two
 * flags raise PropertyChanged on each assignment, while PackageName and OriginalFullFileName are
 * plain fields, so bound views see later changes only to the first three.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS.Controls.AddNewArticlePackages
{
    public partial class AddSupportPackage : INotifyPropertyChanged
    {
        #region Members
        /// <summary>
        /// Backing fields; the parameterless constructor leaves the references null and both flags
        /// false.
        /// </summary>
        private SupportPackage mvSupportPackage;
        private bool mvExistingSupportPackage;
        private bool mvInstalledSupportPackage;
        private string mvPackageName;
        private string mvOriginalFullFileName;
        #endregion

        #region Constructor
        /// <summary>
        /// Contructor.
        /// </summary>
        public AddSupportPackage()
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_SupportPackage"> Support package. </param>
        /// <param name="_FullFileName"> File name. </param>
        /// <param name="_ExistingSupport"> Exinsting support package. </param>
        /// <param name="_InstalledSupportPackage"> Installed support package. </param>
        /// <param name="_PackageName"> Package name. </param>
        public AddSupportPackage(SupportPackage _SupportPackage, string _FullFileName, bool _ExistingSupport, bool _InstalledSupportPackage, string _PackageName)
        {
            // Assigning through the properties raises PropertyChanged, though no handler can be
            // attached yet while the constructor runs.
            SupportPackage = _SupportPackage;
            OriginalFullFileName = _FullFileName;
            ExistingSupportPackage = _ExistingSupport;
            PackageName = _PackageName;
            InstalledSupportPackage = _InstalledSupportPackage;
        }
        #endregion

        #region Properties
        public string PackageName
        {
            get { return mvPackageName; }
            set { mvPackageName = value; }
        }

        public string OriginalFullFileName
        {
            get { return mvOriginalFullFileName; }
            set { mvOriginalFullFileName = value; }
        }

        /// <summary>
        /// Support package
        /// </summary>
        public SupportPackage SupportPackage
        {
            get { return mvSupportPackage; }
            set
            {
                mvSupportPackage = value;
                // Raised on every set, even when the same package is assigned again.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets if is Exinsting Support Package.
        /// </summary>
        public bool ExistingSupportPackage
        {
            get { return mvExistingSupportPackage; }
            set
            {
                mvExistingSupportPackage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets if is Installed Support Package.
        /// </summary>
        public bool InstalledSupportPackage
        {
            get { return mvInstalledSupportPackage; }
            set
            {
                mvInstalledSupportPackage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so each setter passes no
        /// argument; with no subscribers the call does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
