/*
 * Pass-through binding converter: both directions return the value unchanged and write one empty
 * line to the console per call.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Common.Converters
{
	public class DebugConverter : IValueConverter
	{
		public DebugConverter()
		{
		}

		public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
		{
			Console.WriteLine();
			return _Value;
		}

		public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
		{
			Console.WriteLine();
			return _Value;
		}
	}
}
