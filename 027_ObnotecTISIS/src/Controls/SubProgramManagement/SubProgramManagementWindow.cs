/*
 * Sub-program management window that keeps the shared main view model and becomes its own data
 * context after its XAML loads, so markup bindings can reach MainViewModel.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Views.CodeParametersView;
using Obnotec.TISIS.Views.SubProgramEditorView;

namespace Obnotec.TISIS.Controls.SubProgramManagement
{
	public partial class SubProgramManagementWindow : TISISWindow
	{
		public SubProgramManagementWindow( MainViewModel _MainViewModel )
		{
			MainViewModel = _MainViewModel;

			this.InitializeComponent();
			DataContext = this;
		}

		public MainViewModel MainViewModel { get; private set; }
	}
}
