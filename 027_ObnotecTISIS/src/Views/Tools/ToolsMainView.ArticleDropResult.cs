namespace Obnotec.TISIS.Views.Tools
{
	using System;
	using System.ComponentModel;
	using System.Windows.Controls;

	public partial class ToolsMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
	{
		#region Nested types

		/// <summary>
		/// Outcome of dropping an article onto a tool; None is zero, so an unset value reads as no
		/// result.
		/// </summary>
		private enum ArticleDropResult
		{
			None = 0,
			ArticleNumber = 1,
			PositionNumber = 2,
			ToolNumber = 3,
			// Outcomes of a library tool dropped on a catalog (FindToolPosition and the drop handler).
			Keep,
			Yes,
			No,
			Cancel,
			New,
			InheritToolsParameters,
			CopyThisArticle
		}

		#endregion
	}
}
