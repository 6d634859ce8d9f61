// The names the PTO template manager watches the template folders by: the
// templates installed with the program (internal) and the user's own (local).
namespace Obnotec.TISIS.Templates
{
    public partial class PartTemplateManager
    {
        public string InternalDirectory
        {
            get { return InstalledTemplatePath; }
        }

        public string LocalDirectory
        {
            get { return UserTemplatePath; }
        }
    }
}
