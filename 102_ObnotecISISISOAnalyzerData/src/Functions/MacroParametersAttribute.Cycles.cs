using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    public partial class MacroParametersAttribute
    {
        /// <summary>
        /// Positional form some cycles use (G948, G923_EvoDECO16): line order, letter, member name, image, description,
        /// name, unit, value type and optional flag. Every caller passes 0 as the tenth argument; what it sets is not
        /// shown, so it is not kept.
        /// </summary>
        public MacroParametersAttribute(int _LineOrder, string _KeyName, string _ParameterName, string _Image, string _Description, string _Name, EnumUnitType _UnitType, Type _ParameterType, bool _IsOptional, int _Unknown)
            : this()
        {
            LineOrder = _LineOrder;
            KeyName = _KeyName;
            ParameterName = _ParameterName;
            Image = _Image;
            Description = _Description;
            Name = _Name;
            UnitType = _UnitType;
            ParameterType = _ParameterType;
            IsOptional = _IsOptional;
        }
    }
}
