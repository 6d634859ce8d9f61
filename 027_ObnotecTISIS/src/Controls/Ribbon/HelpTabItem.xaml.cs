/*
 * A ribbon tab with three help buttons: one raises a user-manual help request for the bound
 * HelpTopic, one opens a helper dialog whose confirmation restarts the application through the
 * bound MainViewModel, and one shows the about window. Both dependency properties start null and
 * bind two-way by default.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Help;

namespace Obnotec.TISIS.Controls.Ribbon
{
	/// <summary>
	///     Interaction logic for HelpTabItem.xaml
	/// </summary>
	public partial class HelpTabItem : TabItem
	{
		/// <summary>
		/// Because of BindsTwoWayByDefault, a XAML binding without an explicit Mode also writes
		/// changes back to its source.
		/// </summary>
		public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
			name: nameof(MainViewModel), propertyType: typeof(MainViewModel), ownerType: typeof(HelpTabItem),
			typeMetadata: new FrameworkPropertyMetadata(
				defaultValue: null,
				flags: FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty HelpTopicProperty = DependencyProperty.Register(
			name: nameof(HelpTopic), propertyType: typeof(string), ownerType: typeof(HelpTabItem),
			typeMetadata: new FrameworkPropertyMetadata(
				defaultValue: null,
				flags: FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public HelpTabItem()
		{
			InitializeComponent();
		}

		public MainViewModel MainViewModel
		{
			get { return (MainViewModel)GetValue(MainViewModelProperty); }
			set { SetValue(MainViewModelProperty, value); }
		}

		public string HelpTopic
		{
			get { return (string)GetValue(HelpTopicProperty); }
			set { SetValue(HelpTopicProperty, value); }
		}

		private void ButtonHelp_OnClick(object _Sender, RoutedEventArgs _E)
		{
			HelpRequestHandler.Instance.OnHelpRequest(this, EnumHelpType.UserManual, HelpTopic);
		}

		private void ButtonTISISHelp_OnClick(object _Sender, RoutedEventArgs _E)
		{
			// ShowDialog yields a nullable bool, so only an explicit true restarts; false or null
			// leaves the application running.
			if (SEMHelper.ShowDialog() == true)
			{
				// MainViewModel must have been bound or set before this button is used; a null
				// value fails here.
				this.MainViewModel.Restart();
			}
		}

		private void ButtonAbout_OnClick(object _Sender, RoutedEventArgs _E)
		{
			About.ShowAboutWindow(this);
		}
	}
}
