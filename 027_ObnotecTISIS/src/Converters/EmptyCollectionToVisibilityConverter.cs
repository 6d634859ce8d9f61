/*
 * Maps a bound collection's element count to one of two configurable Visibility values for a
 * one-way WPF binding: a non-empty collection yields VisibilityOnFalse and an empty one yields
 * VisibilityOnTrue.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using System.Windows;
using System.Windows.Data;
using Obnotec.TISIS.ISOAssistant.Assistants;

namespace Obnotec.TISIS.Converters
{
	public class EmptyCollectionToVisibilityConverter : IValueConverter
	{
		private Visibility _VisibilityOnTrue;

		private Visibility _VisibilityOnFalse;

		public Visibility VisibilityOnTrue
		{
			get
			{
				return _VisibilityOnTrue;
			}
			set
			{
				_VisibilityOnTrue = value;
			}
		}

		public Visibility VisibilityOnFalse
		{
			get
			{
				return _VisibilityOnFalse;
			}
			set
			{
				_VisibilityOnFalse = value;
			}
		}

		public EmptyCollectionToVisibilityConverter()
		{
			// By default the target is hidden when the collection is empty and shown otherwise.
			VisibilityOnTrue = Visibility.Hidden;
			VisibilityOnFalse = Visibility.Visible;
		}

		public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
		{
			// A value that isn't an ICollection, including null, returns null instead of a
			// Visibility.
			if (!(_Value is ICollection { Count: var num }))
			{
				return null;
			}
			// With the defaults, Count 3 returns Visible and Count 0 falls through to Hidden.
			if (num > 0)
			{
				return VisibilityOnFalse;
			}
			return VisibilityOnTrue;
		}

		public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
		{
			throw new NotSupportedException();
		}
	}
}
