namespace Obnotec.TISIS.Views.SuccessionView
{
	public partial class SuccessionMenuBar
	{
		/// <summary>Binds the bar to the view that shows it (SuccessionMainView.MenuBar).</summary>
		public void Initialize(SuccessionMainView _View)
		{
			this.SuccessionMainView = _View;
		}
	}

	public partial class SuccessionMenuBarLight
	{
		/// <summary>Binds the bar to the view that shows it (SuccessionMainView.MenuBar).</summary>
		public void Initialize(SuccessionMainView _View)
		{
			this.SuccessionMainView = _View;
		}
	}

	public partial class SuccessionMenuRibbon
	{
		/// <summary>The main view model the ribbon was given.</summary>
		private MainViewModel GetMainViewModel()
		{
			return this.MainViewModel;
		}
	}
}
