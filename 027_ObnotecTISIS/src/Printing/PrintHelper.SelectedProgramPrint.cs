/*
 * Adds program listings from the part editor to a WPF FlowDocument, plus the text and layout
 * helpers they use. Both entry methods follow one path: if CanPrintTimeBar allows it, they print
 * only the active program's editors. Otherwise they add a translated notice and then print each
 * selected program in turn. To do this, they switch the document's ActiveProgramViewModel to that
 * program, so afterwards it stays on the last program printed.
 */
namespace Obnotec.TISIS.Printing
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Media;

	using ICSharpCode.AvalonEdit.Document;

	using ISOTextEditor;

	using Obnotec.DNCLib.Part.Data;
	using Obnotec.TISIS.Common.Localization;
	using Obnotec.TISIS.Document;
	using Obnotec.TISIS.Document.ViewModel;

	/// <summary>
	/// Class to handling printing from part editor.
	/// </summary>
	public static partial class PrintHelper
	{
		/// <summary>
		/// Selection print outs.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="activeProgram">The active program.</param>
		/// <param name="configuration">The configuration.</param>
		private static void SelectedProgramPrint(
			FlowDocument document,
			ProgramDocumentBase activeProgram,
			PrintConfiguration configuration)
		{
			// With a time bar, only the currently active view model is printed, and its editors
			// are first grouped into time columns per editor.
			if (CanPrintTimeBar(configuration))
			{
				var editorsList = activeProgram.ActiveProgramViewModel.Editors.ToList();
				////this list is used to filling with needed information
				var timeBarLineList = new Dictionary<ProgramEditor, List<TimeColumnPrinter>>();
				timeBarLineList = BuildTimeColumnsByEditor(editorsList);

				////filling with needed information
				document.Blocks.Add(BuildPrintDocument(editorsList, configuration, timeBarLineList));
				return;
			}

			document.Blocks.Add(
				CreateSectionHeader(TranslationHelper.TranslateText(LocalizationResources.Msg_CantPrintTimebar)).ToBlock());

			// OrderBy on the bool IsSubProgram puts main programs (false) before subprograms
			// (true). OrderBy is stable, so programs keep their configured order within each
			// group.
			foreach (var cProgram in configuration.SelectedPrograms.Where(x => x.IsSelected)
				.Select(x => x.ProgramData).OrderBy(x => x.IsSubProgram))
			{
				var program = cProgram;
				// The editors are read from the active view model, so it has to be switched before
				// they are read. First throws if no view model holds this program's data.
				activeProgram.ActiveProgramViewModel = activeProgram.ProgramViewModels.First(x => x.ProgramData == program);
				var cEditorsList = activeProgram.ActiveProgramViewModel.Editors.ToList();
				var cTimeBarLineList = new Dictionary<ProgramEditor, List<TimeColumnPrinter>>();
				cTimeBarLineList = BuildTimeColumnsByEditor(cEditorsList);

				document.Blocks.Add(BuildPrintDocument(cEditorsList, configuration, cTimeBarLineList));
			}
		}

		/// <summary>
		/// Prints the selected programs one after another.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="activeProgram">The active program.</param>
		/// <param name="configuration">The configuration.</param>
		private static void PrintFilteredPrograms(
			FlowDocument document,
			ProgramDocumentBase activeProgram,
			PrintConfiguration configuration)
		{
			// Unlike SelectedProgramPrint, this builds no time-column map and passes the program
			// document on to CreateProgramBlock.
			if (CanPrintTimeBar(configuration))
			{
				var editorsList = activeProgram.ActiveProgramViewModel.Editors.ToList();
				document.Blocks.Add(CreateProgramBlock(editorsList, activeProgram, configuration));
				return;
			}

			document.Blocks.Add(
				CreateSectionHeader(TranslationHelper.TranslateText(LocalizationResources.Msg_CantPrintTimebar)).ToBlock());

			foreach (var cProgram in configuration.SelectedPrograms.Where(x => x.IsSelected)
				.Select(x => x.ProgramData).OrderBy(x => x.IsSubProgram))
			{
				var program = cProgram;
				// The view model is switched before its editors are read, just as in
				// SelectedProgramPrint.
				activeProgram.ActiveProgramViewModel = activeProgram.ProgramViewModels.First(x => x.ProgramData == program);
				var cEditorsList = activeProgram.ActiveProgramViewModel.Editors.ToList();

				document.Blocks.Add(CreateProgramBlock(cEditorsList, activeProgram, configuration));
			}
		}

		/// <summary>
		/// Method to remove empty lines to multi page printing.
		/// </summary>
		/// <param name="textDocument">The text document.</param>
		private static void RemoveBlankLines(TextDocument textDocument)
		{
			int lineCount = textDocument.LineCount;
			// Starts at line index 1 and looks at every sixth line, for example 1, 7, 13, while
			// nothing is removed.
			for (int i = 1; i < lineCount; i += 6)
			{
				if (textDocument.Lines[i].Length == 0)
				{
					// Removes the line together with its delimiter, so the lines after it each
					// move up by one index.
					textDocument.Remove(textDocument.Lines[i].Offset, textDocument.Lines[i].TotalLength);

					lineCount -= 2;
					// With the += 6 step, the next check lands two lines further on. For example,
					// after removing index 7, i becomes 3 and then 9, and the loop bound drops by
					// 2.
					i -= 4;
				}
			}
		}

		/// <summary>
		/// Creates the block holding the localized and the plain name.
		/// </summary>
		/// <param name="programName">Name of the program.</param>
		/// <param name="configuration">The configuration.</param>
		/// <returns></returns>
		private static Block CreateLabeledValueBlock(string programName, PrintConfiguration configuration)
		{
			// The localized text is shown first and the raw name follows it, so a name with no
			// translation appears twice.
			string cFileNameLocalized = TranslationHelper.TranslateText(programName);
			string fileName = programName;

			var grid = new Grid { HorizontalAlignment = HorizontalAlignment.Left };

			// These fixed widths are device-independent pixels. The stack panel goes into the
			// second column, and the first acts as a left spacer.
			var c0 = new ColumnDefinition { Width = new GridLength(11.0) };
			grid.ColumnDefinitions.Add(c0);

			var c1 = new ColumnDefinition { Width = new GridLength(55.0) };
			grid.ColumnDefinitions.Add(c1);

			var stackPanel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(5.0, 0.0, 0.0, 0.0) };

			var textField = new TextBlock { Text = cFileNameLocalized };

			// Opaque dark blue marks the localized label, while the raw name is printed in black.
			textField.Foreground = new SolidColorBrush(Color.FromArgb(0xFF, 0x1F, 0x49, 0x7D));
			textField.FontFamily = new FontFamily("Segoe UI");
			textField.FontSize = 26;
			textField.TextWrapping = TextWrapping.Wrap;

			stackPanel.Children.Add(textField);

			var fileNameTextField = new TextBlock { Text = fileName };

			fileNameTextField.Foreground = Brushes.Black;
			fileNameTextField.FontFamily = new FontFamily("Segoe UI");
			fileNameTextField.FontSize = 26;
			fileNameTextField.TextWrapping = TextWrapping.Wrap;

			int rowIndex = stackPanel.Children.Add(fileNameTextField);

			stackPanel.SetValue(Grid.ColumnProperty, 1);

			int i2 = grid.Children.Add(stackPanel);

			// The logo takes its height from the configuration, has a fixed width of 120, and is
			// aligned to the top right of its cell.
			var logoImage = new Image { Source = PrintHelper.LoadImage(configuration.LogoFileName) };

			logoImage.Height = configuration.LogoHeight;
			logoImage.Width = 120.0;
			logoImage.HorizontalAlignment = HorizontalAlignment.Right;
			logoImage.VerticalAlignment = VerticalAlignment.Top;
			logoImage.SetValue(Grid.ColumnProperty, 3);

			grid.Children.Add(logoImage);

			return grid.ToBlock();
		}
	}
}
