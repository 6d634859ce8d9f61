// The quick-help flyout refreshes its help page when it opens.
namespace Obnotec.TISIS.Controls.ISOHelp
{
    public partial class ISOLightHelpView
    {
        /// <summary>Loads the help page again (the same address is set anew).</summary>
        public void Refresh()
        {
            System.Uri lUrl = HelpUrl;
            HelpUrl = null;
            HelpUrl = lUrl;
        }
    }
}
