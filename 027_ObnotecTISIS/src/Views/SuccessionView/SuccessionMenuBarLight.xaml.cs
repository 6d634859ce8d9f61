/*
 * Backs a lighter menu bar that exposes the same three dependency properties as the full menu bar:
 * the program document, the main view model and the succession main view. The constructor loads
 * the XAML content and then sets the data context to the control, so bindings in its markup read
 * these properties directly.
 */
using System.Windows;
using Obnotec.TISIS.Right;
using Ressources = Obnotec.TISIS.Localization.Localization;

namespace Obnotec.TISIS.Views.SuccessionView
{
	/// <summary>
	/// Logique d'interaction pour SuccessionMenuBarLight.xaml
	/// </summary>
	public partial class SuccessionMenuBarLight
	{
		#region Dependency Properties

		public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register("Document",
			typeof(Document.ProgramDocumentBase), typeof(SuccessionMenuBarLight), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register("MainViewModel",
			typeof(MainViewModel), typeof(SuccessionMenuBarLight), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty SuccessionMainViewProperty = DependencyProperty.Register("SuccessionMainView",
			typeof(SuccessionMainView), typeof(SuccessionMenuBarLight), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		public Document.ProgramDocumentBase Document
		{
			// The value is read through the dependency property system, so it may come from a
			// binding, a style or a local assignment. The cast yields null while nothing has been
			// set.
			get { return (Document.ProgramDocumentBase)this.GetValue(DocumentProperty); }
			set { this.SetValue(DocumentProperty, value); }
		}

		public MainViewModel MainViewModel
		{
			get { return (MainViewModel)this.GetValue(MainViewModelProperty); }
			set { this.SetValue(MainViewModelProperty, value); }
		}

		public SuccessionMainView SuccessionMainView
		{
			get { return (SuccessionMainView)this.GetValue(SuccessionMainViewProperty); }
			set { this.SetValue(SuccessionMainViewProperty, value); }
		}
		#endregion
		
		/// <summary>
		/// Constructeur
		/// </summary>
		public SuccessionMenuBarLight()
		{
			this.InitializeComponent();
			// Every element under this control now sees the control as its data context, and the
			// parent's data context is hidden from them.
			this.DataContext = this;
		}

	}
}
