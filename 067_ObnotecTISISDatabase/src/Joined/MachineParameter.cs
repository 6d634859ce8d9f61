using System.Xml.Serialization;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// A named machine parameter with its text value, as the machines declare it (Key, Value).
    /// MachineBase looks parameters up by Reference and reads RawValue, the catalogue merges them
    /// by Name: the same key and value.
    /// </summary>
    public class MachineParameter
    {
        public string Key { get; set; }

        public string Value { get; set; }

        [XmlIgnore]
        public string Reference { get => Key; set => Key = value; }

        [XmlIgnore]
        public string Name { get => Key; set => Key = value; }

        [XmlIgnore]
        public string RawValue { get => Value; set => Value = value; }
    }
}
