/*
 * Holds three values for a menu bar control as dependency properties: a program document, the main
 * view model and the succession main view. The control is its own data context, so its XAML
 * bindings read these values from the control itself. Each value is null until something assigns
 * it.
 */
using System.Windows;

using Obnotec.TISIS.Right;

using Ressources = Obnotec.TISIS.Localization.Localization;

namespace Obnotec.TISIS.Views.SuccessionView
{
	/// <summary>
	/// Logique d'interaction pour SuccessionMenuBar.xaml
	/// </summary>
	public partial class SuccessionMenuBar
	{
		#region Dependency Properties

		/// <summary>
		/// Registered with AffectsRender, so assigning a different document makes the control
		/// render again. With the null default, Document returns null until a value is set.
		/// </summary>
		public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register("Document",
			typeof(Document.ProgramDocumentBase), typeof(SuccessionMenuBar), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register("MainViewModel",
			typeof(MainViewModel), typeof(SuccessionMenuBar), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty SuccessionMainViewProperty = DependencyProperty.Register("SuccessionMainView",
			typeof(SuccessionMainView), typeof(SuccessionMenuBar), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		public Document.ProgramDocumentBase Document
		{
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
		public SuccessionMenuBar()
		{
			this.InitializeComponent();
			// This replaces any inherited DataContext. A binding placed on this element without an
			// explicit source therefore looks up its path on the control itself, not on the
			// parent's data.
			this.DataContext = this;
		}
	}
}
