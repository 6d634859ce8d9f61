using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
	/// <summary>
	/// Attribute used to declare the name and description of a ToDoList function.
	/// By design this attribute can only be applied to classes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class FunctionAttribute : System.Attribute {
		// c'tor incl. default values
		/// <summary>
		/// Attribute constructor
		/// </summary>
		public FunctionAttribute() {
			// Both flags default to false, so a class marked with only a name is an ordinary
			// function that is not run after generation.
			IsVariableInitializationFunction	= false;
			PostProcessor						= false;
		}

		#region PUBLIC PROPERTIES
		/// <summary>
		/// (Resource) name of the function
		/// If no resource is found the value is used as the name.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Key for short name
		/// </summary>
		public string ShortName { get; set; }

		/// <summary>
		/// (Resource) description of the function
		/// If no resource is found the value is used as the description.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Defines if the function has special meaning for TDL-Eval-Procedure
		/// </summary>
		public bool IsVariableInitializationFunction { get; set; }

		/// <summary>
		/// Gets or sets the help ident.
		/// </summary>
		public string HelpIdent { get; set; }

		/// <summary>
		/// Defines if the function must be called after a CNC program has been generated
		/// </summary>
		public bool PostProcessor { get; set; }
		#endregion
	}
}
