/*
 * Extension that uses reflection to list the dependency properties stored in public static
 * DependencyProperty fields of an element's runtime type.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace Obnotec.TISIS.Common.Extensions
{
	public static class FrameworkElementExtensions
	{
		public static IList<DependencyProperty> GetDependencyProperties(this FrameworkElement _This)
		{
			IList<DependencyProperty> dependencyProperties = new List<DependencyProperty>();
			// A null element gives an empty list instead of an exception.
			if (_This == null)
			{
				return dependencyProperties;
			}
			// Without FlattenHierarchy, GetFields returns only static fields declared on the
			// runtime type itself, so properties registered on base classes such as
			// FrameworkElement are not included.
			FieldInfo[] fields = _This.GetType().GetFields(BindingFlags.Static | BindingFlags.Public);
			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo fieldInfo = fields[i];
				if (fieldInfo.FieldType == typeof(DependencyProperty))
				{
					DependencyProperty value = fieldInfo.GetValue(null) as DependencyProperty;
					if (value != null)
					{
						dependencyProperties.Add(value);
					}
				}
			}
			return dependencyProperties;
		}
	}
}
