// The tools view creates a new article with its description and the part whose
// history records its changes (new ToolArticle(name, part)).
namespace Obnotec.DNCLib.Part.Data
{
    public partial class ToolArticle
    {
        /// <summary>A new article with the description, tracked in the part's history (untracked without a part).</summary>
        public ToolArticle(string _Description, PartFile _Part)
            : this()
        {
            Description = _Description ?? string.Empty;
            if (_Part != null && _Part.CommandManager != null)
            {
                InitializeTrackable(_Part.CommandManager);
            }
        }
    }
}
