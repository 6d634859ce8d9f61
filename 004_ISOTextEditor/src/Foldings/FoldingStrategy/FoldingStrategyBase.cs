/*
 * Subclasses compute a document's foldings together with a first-error offset, and UpdateFoldings
 * hands both to the FoldingManager, which replaces its current foldings with the new set.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using System.Collections.Generic;

namespace ISOTextEditor.Foldings.FoldingStrategy
{
    public abstract class FoldingStrategyBase
    {
        public abstract IEnumerable<NewFolding> CreateNewFoldings(
           TextDocument _Document,
            out int _FirstErrorOffset);

        protected FoldingStrategyBase()
        {
        }

        public void UpdateFoldings(
            FoldingManager _Manager,
            TextDocument _Document)
        {
            int firstErrorOffset;
            IEnumerable<NewFolding> newFoldings =
                CreateNewFoldings(_Document, out firstErrorOffset);
            _Manager.UpdateFoldings(newFoldings, firstErrorOffset);
        }
    }
}
