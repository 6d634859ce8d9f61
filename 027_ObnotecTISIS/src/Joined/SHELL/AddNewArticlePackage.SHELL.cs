// Opening a package file from the file menu hands it to the package import window as FilesToImport:
// the package paths the window loads (Packages).
using System.Collections.ObjectModel;

namespace Obnotec.TISIS.Controls.AddNewArticlePackages
{
    public partial class AddNewArticlePackage
    {
        /// <summary>The package files to import (Packages).</summary>
        public ObservableCollection<string> FilesToImport
        {
            get { return Packages; }
            set { Packages = value; }
        }
    }
}
