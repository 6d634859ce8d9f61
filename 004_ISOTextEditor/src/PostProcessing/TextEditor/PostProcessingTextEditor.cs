/*
 * Builds an AvalonEdit editor whose look is read once from a settings object in the constructor;
 * nothing here listens for later settings changes. A null argument is replaced by a new instance
 * loaded with default values, so Settings is never null.
 */
namespace ISOTextEditor.PostProcessing.TextEditor
{
	using global::ISOTextEditor.Settings;
	using global::ISOTextEditor.Highlighting;
    using ICSharpCode.AvalonEdit;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;

	public class PostProcessingTextEditor : TextEditor
	{
		#region Public Constructors

		public PostProcessingTextEditor(TextEditorSettings _Settings)
		{
			Settings = _Settings;
			if (Settings == null)
			{
				Settings = new TextEditorSettings();
				Settings.LoadDefaultValues();
			}

			Background = new SolidColorBrush(Settings.TextEditorColor);
			// Outer margin of two millimetres, in device-independent pixels.
			Margin = new Thickness(2 * GlobalConstants.OneMillimeterInDeviceIndependentPixels);

			FontFamily = new System.Windows.Media.FontFamily(Settings.TextEditorFontFamily);
			FontSize = Settings.TextEditorFontSize;
			// The setting is numeric, and any nonzero value shows line numbers.
			ShowLineNumbers = Settings.ShowLineNumbers != 0;
			SyntaxHighlighting = new ISOHighlighter(Settings);
			HorizontalScrollBarVisibility = Settings.HorizontalScrollBarVisibility;
			VerticalScrollBarVisibility = Settings.VerticalScrollBarVisibility;
			TextArea.Caret.CaretBrush = new SolidColorBrush(Settings.CaretBrush);
		}

		#endregion Public Constructors

		#region Public Properties

		public TextEditorSettings Settings { get; }

		#endregion Public Properties
	}
}
