/*
 * Tags a property with a name; several of these may sit on one property.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public class MastercamParameterAttribute : Attribute
	{
		public string Name { get; set; }
	}
}
