// Missing entry of the article identifier lists (ArticleNumberToListIdentifierConverter), written from
// its callers: the index it stands for, the text shown and how it is shown.
namespace Obnotec.TISIS.Package.Model
{
    public partial class IdentifierDisplay
    {
        public int OriginIndex { get; set; }

        public string Letter { get; set; }

        public EnumIdentifierDisplayType DisplayType { get; set; }
    }
}
