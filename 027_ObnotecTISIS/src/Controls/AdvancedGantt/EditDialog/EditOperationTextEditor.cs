/*
 * Control for the operation edit dialog that reruns RefreshSelValEditor when it loads and whenever
 * the attached ProgramEditor reports an EditorText change. Initialize attaches the editor and
 * subscribes to its changes. InitializeEditor creates two renderers through the editor and then
 * takes them back out of the text view's background renderers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Highlighting;
using ISOTextEditor;
using static ISOTextEditor.ProgramEditor;
using ISOTextEditor.Renderers;
using ISOTextEditor.Settings;
using ISOTextEditor.SyntaxInformations;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions.Tool;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.Machine;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.Localization;
using Obnotec.TISIS.Common.Controls;
using TISIS.Generator.Data;
using ObnotecFramework.Forms;
using ObnotecFramework.Utility;
using static Obnotec.TISIS.Controls.AdvancedGantt.EditDialog.EditOperationDialog;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
	/// <summary>
	/// Logique d'interaction pour EditOperationDialog.xaml
	/// </summary>
	public partial class EditOperationDialog : TISISWindow, INotifyPropertyChanged
	{
	}

	public partial class EditOperationTextEditor : SingleChannelISOEditorBase
	{
		#region Private properties

		/// <summary>
		/// Kept after InitializeEditor removes it from the background renderers, so the reference
		/// stays available.
		/// </summary>
		HighlightISOAnalyzerErrorsRenderer m_ErrHighlgiht;
		HighlightCurrentLineBackgroundRenderer CurrentLineBackgroundRenderer;

		#endregion

		#region Constructor

		public EditOperationTextEditor()
		{
			// The Loaded refresh does not depend on the text-change subscription made in
			// Initialize.
			Loaded += EditOperationTextEditor_Loaded;
		}

		private void M_Editor_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Other property changes on the editor are ignored.
			if (e.PropertyName == nameof(ProgramEditor.EditorText))
			{
				RefreshSelValEditor();
			}
		}

		#endregion

		#region Public methods

		public override void Initialize(ProgramEditor _Editor, TextEditorSettings _Settings, int _DisplayStartLine = -1, int _DisplayEndLine = -1)
		{
			base.Initialize(_Editor, _Settings, _DisplayStartLine, _DisplayEndLine);
			// Subscribes only after base.Initialize has run with _Editor, so later text changes
			// trigger RefreshSelValEditor.
			m_Editor.PropertyChanged += M_Editor_PropertyChanged;
		}

		#endregion

		#region Private methods

		private void EditOperationTextEditor_Loaded(object sender, RoutedEventArgs e)
		{
			RefreshSelValEditor();
		}

		protected override void InitializeEditor()
		{
			CurrentLineBackgroundRenderer = m_Editor.AddRenderer<HighlightCurrentLineBackgroundRenderer>(GetRendererSettings());
			// Removing the renderer that AddRenderer just returned means it is not drawn as a
			// background renderer here, while the field still holds it.
			textEditor.TextArea.TextView.BackgroundRenderers.Remove(CurrentLineBackgroundRenderer);

			m_ErrHighlgiht = m_Editor.AddRenderer<HighlightISOAnalyzerErrorsRenderer>(GetRendererSettings());
			textEditor.TextArea.TextView.BackgroundRenderers.Remove(m_ErrHighlgiht);
		}

		#endregion
	}
}
