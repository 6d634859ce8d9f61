/*
 * Hosts one sub-program editor document in a window. The constructor stores the main view model
 * and the document. It then builds an editor main view bound to that document, loads the XAML and
 * makes the window its own data context, so markup can bind to the view and model properties.
 * Saving always goes through the document's AskSave, both from the save button and from the
 * closing prompt.
 */
using System.ComponentModel;
using System.Windows;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Views.SubProgramEditorView;

namespace Obnotec.TISIS.Controls.SubProgramManagement
{
	public partial class SubProgramEditionWindow : TISISWindow
	{
		private SubProgramEditionMainView subProgramEditionMainView;

		public SubProgramEditionWindow( MainViewModel _MainViewModel, SubProgramEditorDocument _Document )
		{
			MainViewModel = _MainViewModel;
			Document = _Document;

			SubProgramEditionMainView = new SubProgramEditionMainView();
			SubProgramEditionMainView.DataContext = Document;
			SubProgramEditionMainView.MainViewModel = MainViewModel;

			this.InitializeComponent();
			DataContext = this;
		}

		public MainViewModel MainViewModel { get; private set; }

		public SubProgramEditorDocument Document { get; private set; }

		/// <summary>
		/// Declared with `new`, so it hides the base class's event: code holding the window as its
		/// base type subscribes to the base event and is not raised by OnPropertyChanged here.
		/// </summary>
		public new event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged( [System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null )
		{
			#region Code
			// Copying the delegate to a local means the null check and the call use the same
			// handler list, even if a handler unsubscribes in between.
			var eventHandler = PropertyChanged;
			if ( eventHandler == null )
				return;

			eventHandler( this, new PropertyChangedEventArgs( _PropertyName ) );
			#endregion // Code
		}

		public SubProgramEditionMainView SubProgramEditionMainView
		{
			get => subProgramEditionMainView;
			set
			{
				subProgramEditionMainView = value;
				// The explicit name matches what the CallerMemberName default would supply from
				// this setter.
				OnPropertyChanged( "SubProgramEditionMainView" );
			}
		}

		private void ButtonSave_OnClick( object _Sender, RoutedEventArgs _E )
		{
			// The result of AskSave is not used here, because this button only saves and never
			// closes the window.
			Document.AskSave();
		}

		/// <summary>
		/// Only unsaved changes prompt. Yes saves and closes only if AskSave succeeds, No closes
		/// without saving, and Cancel keeps the window open.
		/// </summary>
		private void On_Closing( object _Sender, System.ComponentModel.CancelEventArgs _E )
		{
			if ( Document.IsContentChanged() )
			{
				var result = MessageBox.Show( TisisBaseLocalizationDictionary.Instance.PromptSaveProgram + "?", "", MessageBoxButton.YesNoCancel, MessageBoxImage.Question, true );
				if ( result == MessageBoxResult.Yes )
				{
					bool noProblem = Document.AskSave();
					if ( !noProblem )
						_E.Cancel = true;
				}
				else if ( result == MessageBoxResult.Cancel )
				{
					_E.Cancel = true;
				}
			}
		}
	}
}
