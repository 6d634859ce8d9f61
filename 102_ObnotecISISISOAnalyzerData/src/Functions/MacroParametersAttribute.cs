using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
	/// <summary>
	/// Declared on a class, once per macro parameter, since AllowMultiple is true.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public partial class MacroParametersAttribute : System.Attribute
    {
        /// <summary>
        /// Text fields start as empty strings rather than null, but DefaultText, Image and
        /// ParameterType are left null.
        /// </summary>
        public MacroParametersAttribute()
        {
            KeyName				= "";
            ParameterName		= "";
            Name				= "";
            Description			= "";
            IsOptional			= false;
            UnitType			= EnumUnitType.None;
            LineOrder			= 0;
            IsToolNumber		= false;
            IsGeometryNumber	= false;
        }
        
        /// <summary>
        /// Empty by default; nothing in this attribute requires it to be set.
        /// </summary>
        public string KeyName { get; set; }

		// Name of member-variable
		public string ParameterName { get; set; }

		/// <summary>
		/// Type of the parameter
		/// </summary>
		public Type ParameterType { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string DefaultText { get; set; }

        public string Image { get; set; }

		public EnumUnitType UnitType { get; set; }
		
		/// <summary>
        /// Is parameter optional
        /// </summary>
        public bool IsOptional { get; set; }

        /// <summary>
        /// Order of line
        /// </summary>
        public int LineOrder { get; set; }

        /// <summary>
        /// Ist abhängig von der Toolnummer
        /// </summary>
        public bool IsToolNumber { get; set; }

        /// <summary>
        /// Ist abhängig von der Geometrienummer
        /// </summary>
        public bool IsGeometryNumber { get; set; }
    }
}
