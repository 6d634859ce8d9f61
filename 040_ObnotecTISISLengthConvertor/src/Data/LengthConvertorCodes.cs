using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.LengthConvertor.Data
{
    /// <summary>
    /// Root of ConvertedCodesConfiguration.xml: the conversion sectors.
    /// </summary>
    [XmlRoot("LengthConvertorCodes")]
    public class LengthConvertorCodes
    {
        [XmlArray("Convertor")]
        [XmlArrayItem("Sector")]
        public List<SectorConvertor> Convertor { get; set; } = new List<SectorConvertor>();
    }

    /// <summary>
    /// A set of codes converted for one kind of program (ISO or Optimove).
    /// </summary>
    public class SectorConvertor
    {
        [XmlAttribute("EnumSectorConvertor")]
        public EnumSectorConvertor EnumSectorConvertor { get; set; }

        [XmlElement("BeConvertedIsoCode")]
        public List<BeConvertedIsoCode> BeConvertedIsoCode { get; set; } = new List<BeConvertedIsoCode>();
    }

    /// <summary>
    /// An ISO code (G1, V12, ...) whose fields hold lengths to convert.
    /// </summary>
    public class BeConvertedIsoCode
    {
        [XmlAttribute("Code")]
        public string Code { get; set; }

        [XmlElement("Field")]
        public List<TextField> Fields { get; set; } = new List<TextField>();

        /// <summary>
        /// Fields converted with their own factor, or only when a variable has a given value.
        /// </summary>
        [XmlElement("ParameterDependency")]
        public List<ParameterDependency> ParameterDependency { get; set; } = new List<ParameterDependency>();
    }

    /// <summary>
    /// Field letter (X, Z, ...) followed by the value to convert.
    /// </summary>
    public class TextField
    {
        [XmlAttribute("Code")]
        public string Code { get; set; }
    }

    public class ParameterDependency
    {
        /// <summary>
        /// Field code the dependency applies to.
        /// </summary>
        [XmlAttribute("Code")]
        public string Code { get; set; }

        [XmlAttribute("RelativePostion")]
        public int RelativePostion { get; set; }

        [XmlElement("Variable")]
        public Variable Variable { get; set; } = new Variable();

        /// <summary>
        /// Factor used instead of the general one (inverted when converting to inch).
        /// </summary>
        [XmlAttribute("ValueToConvert")]
        public double ValueToConvert { get; set; }

        /// <summary>
        /// The value is an integer: it is scaled and truncated, not rounded.
        /// </summary>
        [XmlAttribute("JustToConvert")]
        public bool JustToConvert { get; set; }
    }

    /// <summary>
    /// Variable (V12, ...) and the value it must have for the dependency to apply.
    /// </summary>
    public class Variable
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Value")]
        public double Value { get; set; }
    }
}
