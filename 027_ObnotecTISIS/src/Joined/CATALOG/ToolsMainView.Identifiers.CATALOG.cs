// The tools view's identifier combo and tool removal (ToolsMainView.ClipboardCommands): the groups' articles
// (GetToolGroups) and the indices of the combo's warning entries (Warning), which are fixed by the
// combo's item template and not in the program: they throw.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        /// <summary>The articles of each tool group shown in the view.</summary>
        private IEnumerable<IEnumerable<ToolArticle>> GetToolGroups()
        {
            return ToolGroups != null
                ? ToolGroups.Select(_Group => (IEnumerable<ToolArticle>)(_Group.ToolArticles ?? new List<ToolArticle>())).ToList()
                : new List<IEnumerable<ToolArticle>>();
        }

        /// <summary>The indices of the identifier combo's warning entries.</summary>
        private static class Warning
        {
            /// <summary>The entry shown when the article has no identifier.</summary>
            public static int NoIdentifier
            {
                get { throw new NotSupportedException("The index of the combo's 'no identifier' entry is not available."); }
            }

            /// <summary>The entry shown when the combo has no article (no identifiers list).</summary>
            public static int NoIdentifiersList
            {
                get { throw new NotSupportedException("The index of the combo's 'no identifiers list' entry is not available."); }
            }
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>The tool edit commands of the tools view's lists.</summary>
    internal static class ToolCommand
    {
        /// <summary>Pastes a copied tool onto a tool of the list.</summary>
        public static readonly ToolPasteCommand Paste = new ToolPasteCommand();
    }

    /// <summary>Pastes a copied tool onto a target tool: the target takes the copy's description and geometries (cloned).</summary>
    internal sealed class ToolPasteCommand
    {
        public void Execute(Tool _Target, Tool _Copied)
        {
            if (_Target == null || _Copied == null)
            {
                return;
            }
            _Target.Description = _Copied.Description;
            if (_Target.Geometries != null && _Copied.Geometries != null)
            {
                _Target.Geometries.Clear();
                foreach (Geometry l_Geometry in _Copied.Geometries.ToList())
                {
                    _Target.Geometries.Add((Geometry)l_Geometry.Clone());
                }
            }
        }
    }
}
