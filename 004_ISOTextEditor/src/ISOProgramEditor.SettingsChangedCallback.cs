/*
 * Reacts to a change of the editor's settings object and to the end of a mouse hover. On a
 * settings change, it moves the PropertyChanged subscription from the old object to the new one,
 * then pushes the new settings into both highlightings, every editor's background renderers and,
 * once loaded, its time margins, before redrawing. On hover end, it closes and releases the
 * tooltip.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Folding;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Highlighting;
using ISOTextEditor.Margins;
using ISOTextEditor.Renderers;
using ISOTextEditor.Settings;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace ISOTextEditor
{
	/// <summary>
	/// Represents a Text Editor for ISO Programs able to show an ISOProgram Highlighting and external Errors and Warnings
	/// </summary>
	public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged
	{

		#region Public properties

		#region Settings

		/// <summary>
		/// Manage the Settings changes
		/// </summary>
		/// <param name="_DependencyObject">The related Dependency Object</param>
		/// <param name="_DependencyPropertyChangedEventArgs">The Event Args</param>
		private static void SettingsChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			// The callback is static, so the instance comes from the dependency object; because of
			// the "as" cast, any other owner type leaves everything untouched.
			ISOProgramEditor ProgramEditor = _DependencyObject as ISOProgramEditor;
			// This is a hard cast: a non-null value of another type throws here, while null passes
			// and skips the whole update.
			TextEditorSettings NewTextEditorSettings = (TextEditorSettings)_DependencyPropertyChangedEventArgs.NewValue;
			TextEditorSettings OldTextEditorSettings = _DependencyPropertyChangedEventArgs.OldValue as TextEditorSettings;

			if (ProgramEditor != null)
			{
				if (OldTextEditorSettings != null)
				{
					// Unsubscribing first stops a replaced settings object from still calling
					// Settings_PropertyChanged.
					OldTextEditorSettings.PropertyChanged -= ProgramEditor.Settings_PropertyChanged;
				}

				if (NewTextEditorSettings != null)
				{
					NewTextEditorSettings.PropertyChanged += ProgramEditor.Settings_PropertyChanged;

					if (ProgramEditor.m_ISOHighlighting != null)
					{
						ProgramEditor.m_ISOHighlighting.Settings = NewTextEditorSettings;
					}

					if (ProgramEditor.m_SyncDisabledISOHighlighting != null)
					{
						ProgramEditor.m_SyncDisabledISOHighlighting.Settings = NewTextEditorSettings;
					}

					if (ProgramEditor.Editors != null)
					{
						foreach (var _Editor in ProgramEditor.Editors)
						{
							if (_Editor.TextArea != null)
							{
								foreach (BackgroundRendererBase _Renderer in _Editor.TextArea.TextView.BackgroundRenderers.ToList().Where(r => r is BackgroundRendererBase).Cast<BackgroundRendererBase>())
								{
									_Renderer.Settings = NewTextEditorSettings;
								}

								// Time margins get the new settings only after loading, otherwise
								// they keep their previous settings.
								if (ProgramEditor.IsLoaded)
								{
									foreach (TimeMargin _TimeMargin in _Editor.TextArea.TextView.Margins.Where(r => r is TimeMargin).Cast<TimeMargin>())
									{
										_TimeMargin.Settings = NewTextEditorSettings;
									}
								}

								// Redraw runs once per editor with a text area, so two editors
								// cause two redraws.
								ProgramEditor.Redraw();
							}
						}
					}

					// Raised only for non-null new settings; setting null notifies nothing.
					ProgramEditor.OnPropertyChanged("Settings");
				}
			}
		}

		#endregion
		#endregion

		#region Control Events

		/// <summary>
		/// Closes the tooltip when the mouse hover stops
		/// </summary>
		/// <param name="_Sender">The event sender</param>
		/// <param name="_E">The Event Args</param>
		private void TextEditor_OnMouseHoverStopped(object _Sender, MouseEventArgs _E)
		{
			if (m_ToolTip != null)
			{
				m_ToolTip.IsOpen = false;
				_E.Handled = false;
				m_ToolTip.PlacementTarget = null;
				// Clearing the field makes later hover-stop events do nothing until a tooltip is
				// assigned again.
				m_ToolTip = null;
			}
		}

		#endregion
	}
}
