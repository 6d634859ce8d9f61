namespace TISIS.i40.Windows
{
	using System.Windows.Media.Effects;
	using Awesomium.Windows.Controls;
	using System.IO;
	using System.Reflection;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	using Awesomium.Core;

	using MahApps.Metro.Controls;

	using Prism.Mvvm;

	/// <summary>
	/// Interaction logic for HelpWindow.xaml
	/// </summary>
	/// <seealso cref="MahApps.Metro.Controls.MetroWindow" />
	/// <seealso cref="INotifyPropertyChanged" />
	public partial class HelpWindow : MetroWindow, INotifyPropertyChanged
	{
		/// <summary>
		/// The URL
		/// </summary>
		private string m_Url;

		/// <summary>
		/// Initializes a new instance of the <see cref="HelpWindow"/> class.
		/// </summary>
		public HelpWindow()
		{
			this.InitializeComponent();

			// The window binds to itself so the XAML can bind to Url.
			this.DataContext = this;

			// The help page is found next to the executable rather than the working directory, so
			// the result does not depend on where the program was started.
			string __StartTestPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// GetFullPath normalises the mixed separators that Combine leaves, giving an absolute
			// path.
			this.Url = Path.GetFullPath(Path.Combine(__StartTestPath, "Help/Default.htm"));
		}

		/// <summary>
		/// Called when [property changed].
		/// </summary>
		/// <param name="_PropertyName">Name of the property.</param>
		protected void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		/// <summary>
		/// Gets or sets the URL.
		/// </summary>
		/// <value>
		/// The URL.
		/// </value>
		public string Url
		{
			get => this.m_Url;
			set
			{
				this.m_Url = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
	}
}
