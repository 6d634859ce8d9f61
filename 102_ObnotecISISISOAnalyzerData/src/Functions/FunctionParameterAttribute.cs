/*
 * Marks a property as a function parameter and carries its display metadata: name, description,
 * default text, image, unit type, optional flag, line order, tool and geometry dependency flags,
 * and a validation rule.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    [AttributeUsage(AttributeTargets.Property)]
    public partial class FunctionParameterAttribute : System.Attribute
    {
        #region Constructors...
        /// <summary>
        /// Defaults make a parameter required, unitless, at line order 0 and tied to neither a tool
        /// number nor a geometry number.
        /// </summary>
        public FunctionParameterAttribute() {
            IsOptional		= false;
            UnitType			= EnumUnitType.None;
            LineOrder			= 0;
            IsToolNumber		= false;
            IsGeometryNumber	= false;
        }
        #endregion

        #region Public properties...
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

        /// <summary>
        /// Typed as object, so any value can be stored here and nothing in this attribute checks
        /// it.
        /// </summary>
        public object ValidationRule { get; set; }

        #endregion
    }
}
