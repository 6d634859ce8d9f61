// The unit of the settings the program document rebuilds its DNC service with
// (ProgramDocumentBase.SetMachine.cs): the one unit the settings hold, the general section's last chosen unit; and the
// current settings the document's help URL is built with (ProgramDocumentBase.Synchronization.cs: Settings.CurrentSettings.Language).
using System.Xml.Serialization;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class Settings
    {
        /// <summary>The settings' unit (<see cref="GeneralSettings.LastSelectedTemplateUnit"/>).</summary>
        [XmlIgnore]
        public DNCLib.EnumUnit Unit
        {
            get { return General.LastSelectedTemplateUnit; }
        }

        /// <summary>The current settings the help is asked with (the application's current language, <see cref="Help.HelpManager.HelpSettings.Language"/>).</summary>
        [XmlIgnore]
        public Help.HelpManager.HelpSettings CurrentSettings
        {
            get { return new Help.HelpManager.HelpSettings(); }
        }
    }
}
