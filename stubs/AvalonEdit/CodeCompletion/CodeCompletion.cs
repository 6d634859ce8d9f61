// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.CodeCompletion (not served here): the pop-up
// windows tied to a text area. Compile-only for the UI.
using System;
using System.Windows;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.CodeCompletion
{
    /// <summary>Base of the pop-up windows shown at the caret of a text area.</summary>
    public class CompletionWindowBase : Window
    {
        public CompletionWindowBase(TextArea textArea)
        {
            if (textArea == null) throw new ArgumentNullException(nameof(textArea));
            TextArea = textArea;
            StartOffset = EndOffset = textArea.Caret.Offset;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        public TextArea TextArea { get; private set; }

        public int StartOffset { get; set; }

        public int EndOffset { get; set; }
    }

    /// <summary>A pop-up window showing information at the caret.</summary>
    public class InsightWindow : CompletionWindowBase
    {
        public InsightWindow(TextArea textArea) : base(textArea)
        {
        }
    }
}
