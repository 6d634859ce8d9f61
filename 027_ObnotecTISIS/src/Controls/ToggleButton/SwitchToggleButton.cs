using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Obnotec.TISIS.Common;

namespace Obnotec.TISIS.Controls.ToggleButton
{
	/// <summary>
	/// Yes/no toggle button whose captions are reset to the language-dependent defaults whenever
	/// the language changes.
	/// </summary>
	public class SwitchToggleButton : System.Windows.Controls.Primitives.ToggleButton
	{
		// Dependency Property used for the Content of the Yes Text
		public static readonly DependencyProperty YesTextProperty = DependencyProperty.Register(
			// Name of the Property used to reference it from XAML
			nameof(YesText),
			// Type of the Property 
			typeof(string),
			// Type of the Control the Dependency Property is targeting
			typeof(SwitchToggleButton),
			// Metadata of the Property - for our purposes only the default Value
			new FrameworkPropertyMetadata(Constants.YES_OPTION));

		// Dependency Property used for the Content of the No Text
		public static readonly DependencyProperty NoTextProperty = DependencyProperty.Register(
			// Name of the Property used to reference it from XAML
			nameof(NoText),
			// Type of the Property 
			typeof(string),
			// Type of the Control the Dependency Property is targeting
			typeof(SwitchToggleButton),
			// Metadata of the Property - for our purposes only the default Value
			new FrameworkPropertyMetadata(Constants.NO_OPTION));

		/// <summary>
		/// Default is an absolute width of 120 pixels.
		/// </summary>
		public static readonly DependencyProperty ContentWidthProperty = DependencyProperty.Register(
			nameof(ContentWidth),
			typeof(GridLength),
			typeof(SwitchToggleButton),
			new FrameworkPropertyMetadata(new GridLength(120)));

		/// <summary>
		/// The default brush is created once and shared by every button that does not set its own.
		/// </summary>
		public static readonly DependencyProperty YesColorBrushProperty = DependencyProperty.Register(
			nameof(YesColorBrush),
			typeof(Brush),
			typeof(SwitchToggleButton),
			new FrameworkPropertyMetadata(new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF18B3F9"))));

		public static readonly DependencyProperty NoColorBrushProperty = DependencyProperty.Register(
			nameof(NoColorBrush),
			typeof(Brush),
			typeof(SwitchToggleButton),
			new FrameworkPropertyMetadata(new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF555555"))));

		/// <summary>
		/// Each instance subscribes to the static event while it is loaded, so that event holds a
		/// reference only to buttons that are currently loaded. A language change while unloaded is
		/// applied when the button is loaded again.
		/// </summary>
		public SwitchToggleButton() : base()
		{
			Loaded += (s, e) =>
			{
				LocalizationManager.LanguageChanged -= LocalizationManager_LanguageChanged;
				LocalizationManager.LanguageChanged += LocalizationManager_LanguageChanged;
				if (mUnloadedLanguage != null && !Equals(mUnloadedLanguage, LocalizationManager.CurrentLanguage))
					LocalizationManager_LanguageChanged(this, EventArgs.Empty);
			};
			Unloaded += (s, e) =>
			{
				LocalizationManager.LanguageChanged -= LocalizationManager_LanguageChanged;
				mUnloadedLanguage = LocalizationManager.CurrentLanguage;
			};
		}

		private object mUnloadedLanguage;

		/// <summary>
		/// The metadata defaults are read only once, when the type is first used, so a later
		/// language change is applied here. This replaces any caption, including one set in XAML,
		/// with the defaults.
		/// </summary>
		private void LocalizationManager_LanguageChanged(object sender, EventArgs e)
		{
			// SetCurrentValue changes the value without removing a binding on the property.
			SetCurrentValue(YesTextProperty, Constants.YES_OPTION);
			SetCurrentValue(NoTextProperty, Constants.NO_OPTION);
		}

		public string YesText
		{
			get { return (string)this.GetValue(YesTextProperty); }
			set { this.SetValue(YesTextProperty, value); }
		}

		public string NoText
		{
			get { return (string)this.GetValue(NoTextProperty); }
			set { this.SetValue(NoTextProperty, value); }
		}

		public GridLength ContentWidth
		{
			get { return (GridLength)this.GetValue(ContentWidthProperty); }
			set { this.SetValue(ContentWidthProperty, value); }
		}

		public Brush YesColorBrush
		{
			get { return (Brush)this.GetValue(YesColorBrushProperty); }
			set { this.SetValue(YesColorBrushProperty, value); }
		}

		public Brush NoColorBrush
		{
			get { return (Brush)this.GetValue(NoColorBrushProperty); }
			set { this.SetValue(NoColorBrushProperty, value); }
		}
	}
}
