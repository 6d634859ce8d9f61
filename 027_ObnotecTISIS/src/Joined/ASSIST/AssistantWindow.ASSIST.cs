// What the assistant window (Controls/ISOAssistants/AssistantWindow) reads beside its document: which program
// editor has the focus, the items of an assistant, and the text searches of its function filter.
using System;
using System.Collections.ObjectModel;
using ISOTextEditor;

namespace Obnotec.TISIS.ISOAssistant
{
    public abstract partial class ISOAssistantBase
    {
        /// <summary>The items (parameters) of the assistant (Parameters).</summary>
        public ObservableCollection<AssistantParameter> Items
        {
            get { return Parameters; }
        }
    }

    internal static class AssistantWindowExtensions
    {
        extension(ProgramEditor _Editor)
        {
            /// <summary>The editor has the keyboard focus.</summary>
            internal bool IsEditorHavingFocus
            {
                get { return _Editor.IsKeyboardFocusWithin; }
            }
        }

        /// <summary>The position of the text in the string under the comparison; -1 when it is not found.</summary>
        internal static int OrdinalIndexOf(this string _Text, string _Value, StringComparison _Comparison)
        {
            return _Text == null || _Value == null ? -1 : _Text.IndexOf(_Value, _Comparison);
        }

        /// <summary>The string contains the text, case ignored (ordinal).</summary>
        internal static bool OrdinalContainsIgnoreCase(this string _Text, string _Value)
        {
            return _Text != null && _Value != null && _Text.IndexOf(_Value, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
