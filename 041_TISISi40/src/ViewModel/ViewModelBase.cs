using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TISIS.i40.ViewModel
{
	/// <summary>
	/// Base of the view models: change notification, and Dispose for the views that release their
	/// view model when their window closes.
	/// </summary>
	public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The base holds nothing to release.
		/// </summary>
		public virtual void Dispose()
		{
		}

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}
	}
}
