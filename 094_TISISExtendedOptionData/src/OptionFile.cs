using System.Collections.Generic;
using System.Xml.Serialization;
using TISIS.ExtendedOption.Data;

namespace TISIS.ExtendedOption
{
    /// <summary>
    /// Content of an extended option file (.optx): the options it activates and the date they
    /// were granted, written as text by the caller.
    /// </summary>
    [XmlRoot]
    public class OptionFile
    {
        public OptionFile()
        {
            Date = "";
            Options = new List<EnumExtendedOption>();
        }

        [XmlElement]
        public string Date { get; set; }

        [XmlArray]
        public List<EnumExtendedOption> Options { get; set; }
    }
}
