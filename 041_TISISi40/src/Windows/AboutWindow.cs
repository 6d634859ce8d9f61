namespace TISIS.i40.Windows
{
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	using Obnotec.TISIS.Common.Controls;

	/// <summary>
	/// Interaction logic for AboutWindow.xaml
	/// </summary>
	public partial class AboutWindow : TISISWindow, INotifyPropertyChanged
	{
		#region Ctors

		/// <summary>
		/// Dialog with nothing to bind; it is only closed by its button.
		/// </summary>
		public AboutWindow()
		{
			this.InitializeComponent();
		}

		#endregion
		#region INotifyPropertyChanged
		/// <inheritdoc />
		/// <summary>Occurs when a property value changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called when [property changed].
		/// </summary>
		/// <param name="_PropertyName">Name of the property.</param>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion

		#region Event Handlers

		private void CloseButton_OnClick(object _Sender, System.Windows.RoutedEventArgs _E)
		{
			this.Close();
		}

		#endregion
	}
}
