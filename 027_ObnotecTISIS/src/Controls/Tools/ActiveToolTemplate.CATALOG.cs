using System.Windows;

namespace Obnotec.TISIS.Controls.Tools
{
	public partial class ActiveToolTemplate
	{
		/// <summary>
		/// A new Document can change presetter availability (it is one of its conditions), so
		/// bindings are told to re-read it, as for a new MainViewModel.
		/// </summary>
		private static void OnDocumentPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
		{
			if(!(_Source is ActiveToolTemplate activeToolTemplate))
			{
				return;
			}

			activeToolTemplate.OnPropertyChanged(nameof(IsPresetterAvailable));
		}
	}
}
