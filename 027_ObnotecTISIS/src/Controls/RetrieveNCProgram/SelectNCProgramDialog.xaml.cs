using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.Extensions;
using Obnotec.TISIS.Services.Focas;
using Obnotec.TISIS.Services.Focas.Data;

namespace Obnotec.TISIS.Controls.RetrieveNCProgram
{
	/// <summary>
	///     Interaction logic for SelectNCProgramDialog.xaml
	/// </summary>
	public partial class SelectNCProgramDialog : TISISWindow, INotifyPropertyChanged
	{
		/// <summary>
		/// The nc programs
		/// </summary>
		private ObservableCollection<NCProgramInfo> ncPrograms;

		/// <summary>
		/// The controller
		/// </summary>
		private readonly NCController controller;

		/// <summary>
		/// The selected nc program
		/// </summary>
		private NCProgramInfo selectedNCProgram;

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectNCProgramDialog"/> class.
		/// </summary>
		/// <param name="_Controller">The controller.</param>
		public SelectNCProgramDialog(NCController _Controller)
		{
			// The controller is only stored here; the program list stays null until
			// RefreshPrograms runs.
			InitializeComponent();
			this.controller = _Controller;
			// The dialog binds to itself, so XAML bindings resolve against NCPrograms and
			// SelectedNCProgram.
			this.DataContext = this;
		}

		/// <summary>
		/// Refreshes the programs.
		/// </summary>
		public void RefreshPrograms() => this.NCPrograms = new ObservableCollection<NCProgramInfo>(collection: this.controller.GetNCProgramInfoFromController().Where(predicate: nc => nc.Number > 0 && nc.Number < 9000));

		/// <summary>
		/// Gets or sets the nc programs.
		/// </summary>
		/// <value>
		/// The nc programs.
		/// </value>
		public ObservableCollection<NCProgramInfo> NCPrograms
		{
			get => this.ncPrograms;
			set
			{
				this.ncPrograms = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets the selected nc program.
		/// </summary>
		/// <value>
		/// The selected nc program.
		/// </value>
		public NCProgramInfo SelectedNCProgram
		{
			get => this.selectedNCProgram;
			set
			{
				this.selectedNCProgram = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called when a property changes.
		/// </summary>
		/// <param name="_PropertyName">Name of the property.</param>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) => this.PropertyChanged?.Invoke(sender: this, e: new PropertyChangedEventArgs(propertyName: _PropertyName));
		/// <summary>
		/// Setting DialogResult closes the dialog and is returned from ShowDialog; the selected
		/// program is read afterwards from SelectedNCProgram, which may still be null.
		/// </summary>
		private void ButtonOK_OnClick(object _Sender, RoutedEventArgs _E) => this.DialogResult = true;
		private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E) => this.DialogResult = false;
	}
}
