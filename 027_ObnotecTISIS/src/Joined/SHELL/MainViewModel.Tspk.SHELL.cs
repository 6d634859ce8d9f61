// The TSPK install the tools tab starts (ToolsTabItem.InstallTSPK_OnClick): the same steps as the
// support management window's OK (SupportManagementView.InstallOneTspk), for one chosen package.
using System.IO;
using TISIS.TspkManager;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>
        /// Copies the package into the current machine's Supports folder (through a temporary file,
        /// replacing an older copy) and reads the installed copy.
        /// </summary>
        public void InstallTspk(string _TspkPath)
        {
            var destinationPath = Path.Combine(CurrentMachine.Paths.EnvironmentFolderPath, "Supports", PathHelper.GetSafeFilename(_TspkPath));
            var temporaryPath = destinationPath + ".tmp";
            File.Copy(_TspkPath, temporaryPath, true);

            if (File.Exists(destinationPath))
            {
                File.Delete(destinationPath);
            }

            File.Move(temporaryPath, destinationPath);

            var installResult = new TspkManagerResult();
            TspkManagerHelper.ReadTspk(destinationPath, installResult, EnumTspkType.Support, TspkManagerHelper.DefaultOptions);
        }
    }
}
