/*
 * Declares two attached string properties, OnLabel and OffLabel, that any DependencyObject can
 * carry, with static Get and Set accessors that XAML uses to read and write them.
 */
using System.Windows;

namespace Obnotec.TISIS.AttachedProperties
{
	public static class SliderToggleButtonProperties
	{
		/// <summary>
		/// The metadata sets no default, so the value reads as null until set.
		/// </summary>
		public static readonly DependencyProperty OnLabelProperty = DependencyProperty.RegisterAttached(
			"OnLabel",
			typeof(string),
			typeof(SliderToggleButtonProperties),
			new FrameworkPropertyMetadata());

		public static readonly DependencyProperty OffLabelProperty = DependencyProperty.RegisterAttached(
			"OffLabel",
			typeof(string),
			typeof(SliderToggleButtonProperties),
			new FrameworkPropertyMetadata());

		/// <summary>
		/// The cast cannot fail, because the property is registered as a string.
		/// </summary>
		public static string GetOnLabel(DependencyObject _DependencyObject)
		{
			return (string)_DependencyObject.GetValue(OnLabelProperty);
		}

		public static void SetOnLabel(DependencyObject _DependencyObject, string _Value)
		{
			_DependencyObject.SetValue(OnLabelProperty, _Value);
		}

		public static string GetOffLabel(DependencyObject _DependencyObject)
		{
			return (string)_DependencyObject.GetValue(OffLabelProperty);
		}

		public static void SetOffLabel(DependencyObject _DependencyObject, string _Value)
		{
			_DependencyObject.SetValue(OffLabelProperty, _Value);
		}
	}
}
