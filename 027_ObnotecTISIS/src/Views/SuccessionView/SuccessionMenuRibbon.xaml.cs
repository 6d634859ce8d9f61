using System;
using System.Windows;

using Obnotec.TISIS.Right;

using Ressources = Obnotec.TISIS.Localization.Localization;

namespace Obnotec.TISIS.Views.SuccessionView
{
	/// <summary>
	/// Logique d'interaction pour SuccessionMenuRibbon.xaml
	/// </summary>
	public partial class SuccessionMenuRibbon
	{
		#region Dependency Properties

		/// <summary>
		/// The layout binds to these three properties, because the control is its own data context.
		/// They start out null and each change triggers a redraw.
		/// </summary>
		public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register("Document",
			typeof(Document.ProgramDocumentBase), typeof(SuccessionMenuRibbon), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register("MainViewModel",
			typeof(MainViewModel), typeof(SuccessionMenuRibbon), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty SuccessionMainViewProperty = DependencyProperty.Register("SuccessionMainView",
			typeof(SuccessionMainView), typeof(SuccessionMenuRibbon), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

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
		public SuccessionMenuRibbon()
		{
			this.InitializeComponent();
			// The control is its own data context, so the layout's bindings resolve against these
			// properties.
			this.DataContext = this;
		}

		#region EventHandle
		/// <summary>
		/// Méthode appelée au click sur le bouton nouveau programme
		/// </summary>
		/// <param name="_Sender">object qui appelle la méthode</param>
		/// <param name="_E">évent qui a fait l'appel</param>
		private void NewProgramOnClick(object _Sender, RoutedEventArgs _E)
		{
			SuccessionTools.CreateProgramOnDefault(this.GetMainViewModel().ESuccession);
		}

		/// <summary>
		/// Méthode appellée au clic sur le bouton vérifier les erreurs
		/// </summary>
		/// <param name="_Sender">le sender du clic</param>
		/// <param name="_E">Router event arguments</param>
		private void CheckErrorOnClick(object _Sender, RoutedEventArgs _E)
		{
			SuccessionTools.CheckError(this.GetMainViewModel());
		}
		#endregion

		/// <summary>
		/// Méthode appelée au clic sur le bouton restaurer le niveau de succession
		/// </summary>
		/// <param name="sender">sender du clic</param>
		/// <param name="e">Router event arguments</param>
		private void RestoreSuccessionOnClick(object sender, RoutedEventArgs e)
		{
			// The right is checked before anything else, so a denied user gets the error message
			// and the succession and document stay untouched.
			if (!Core.Instance.MachineData.CurrentRight.IsActive(EnumApplicationOption.RIGHT_RESTORE_SUCCESSION))
			{
				Instances.DialogMessageManager.ShowMessage(Core.Instance.MainViewModel.ApplicationTitle, Ressources.MboxMsg_RightDenied_Error, String.Empty, String.Empty, MboxMsgIndex.Error);
				return;
			}
			// Restoring only happens for a PTODocument; for any other document or for null, the
			// click does nothing and shows no message.
			if (this.Document is Document.PTODocument document)
			{
				// The steps between BeginUpdate and EndUpdate run as one batch on the document's
				// succession. An exception in between would skip EndUpdate, because there is no
				// try/finally.
				document.Succession.BeginUpdate();
				// The current succession is cleared first so the saved one loads into an empty
				// succession instead of being merged with it.
				SuccessionTools.Clear(this.GetMainViewModel().ESuccession);
				SuccessionTools.Load(this.GetMainViewModel().ESuccession, document.SavedSuccession);
				// The document is reloaded after the saved succession is in place and before it is
				// added to the machine, so the machine receives the restored state.
				document.LoadDocument();
				SuccessionTools.AddToMachine(this.GetMainViewModel().ESuccession, document);
				SuccessionTools.DisplayInformation(this.GetMainViewModel().ESuccession);
				document.Succession.EndUpdate();
			}
		}
	}
}
