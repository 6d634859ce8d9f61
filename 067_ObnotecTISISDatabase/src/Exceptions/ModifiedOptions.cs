/*
 * Exception type with the three standard constructors; it adds no fields or behavior beyond the
 * base Exception.
 */
using System;

namespace Obnotec.TISIS.Database.Exceptions
{
	public class ModifiedOptions : Exception
	{
		public ModifiedOptions()
		{
		}

		public ModifiedOptions(string message)
			: base(message)
		{
		}

		public ModifiedOptions(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
