// The PTO document reads a template's language (an EnumLanguage value) under
// this name; joined to the template's language id.
namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartTemplate
    {
        /// <summary>Language of the template (<see cref="LCID"/>).</summary>
        public int Language
        {
            get { return LCID; }
        }
    }
}
