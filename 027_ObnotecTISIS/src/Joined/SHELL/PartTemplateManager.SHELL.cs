// The file ribbon saves a program as a user template: the template manager of the main view model
// (built as the part template selector builds it) and its user template folder.
namespace Obnotec.TISIS.Templates
{
    public partial class PartTemplateManager
    {
        /// <summary>The folder user templates are saved in (the declared UserTemplatePath).</summary>
        public string PartTemplateFolder
        {
            get { return UserTemplatePath; }
        }

        /// <summary>The template manager over the main view model's settings.</summary>
        public static PartTemplateManager GetCurrentTemplateManager(MainViewModel _MainViewModel)
        {
            return new PartTemplateManager(_MainViewModel);
        }
    }
}
