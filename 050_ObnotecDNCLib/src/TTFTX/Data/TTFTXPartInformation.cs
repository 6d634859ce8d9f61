/*
 * Carries descriptive part metadata for XML. Plain strings map straight to elements, while the
 * nullable number and enum properties are hidden from the serializer and carried by string proxy
 * properties that take over their element names. Each proxy getter formats the real value, and
 * each setter parses text back and throws ArgumentException on anything it cannot parse.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TTFTX.Data
{
    public partial class TTFTXPartInformation
    {
        [XmlElement]
        public string Author { get; set; }
        [XmlElement]
        public string Date { get; set; }
        [XmlElement]
        public string Drawing { get; set; }
        [XmlElement]
        public string Material { get; set; }
        [XmlIgnore]
        public double? Diameter { get; set; }
        [XmlElement]
        public string Customer { get; set; }
        [XmlElement]
        public string Other { get; set; }
        [XmlIgnore]
        public EnumUnit Unit { get; set; }
        [XmlIgnore]
        public EnumMachineType MachineType { get; set; }
        [XmlIgnore]
        public EnumMachineSubtype MachineSubType { get; set; }
        [XmlElement]
        public string WorkOrder { get; set; }
        [XmlIgnore]
        public int? WorkOrderPartsToProduce { get; set; }

        /// <summary>
        /// A null getter result makes XmlSerializer omit the element, and an absent element never
        /// calls the setter, so Diameter stays null. Both directions use the current culture: with
        /// a comma decimal culture 12.5 is written as "12,5", and text written under another
        /// culture may fail to parse or read wrongly. Empty text throws, and during deserialization
        /// XmlSerializer wraps that in InvalidOperationException.
        /// </summary>
        [XmlElement("Diameter")]
        public string DiameterStrValue
        {
            get
            {
                var x = this.Diameter;
                if (!x.HasValue)
                    return null;
                x = this.Diameter;
                return x.ToString();
            }
            set
            {
                double result;
                if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out result))
                {
                    this.Diameter = new double?(result);
                }
                else
                {
                    throw new ArgumentException("Invalid diameter");
                }
            }
        }

        /// <summary>
        /// Writes the enum member name, and parsing ignores case, so "mm" and "MM" give the same
        /// member. Enum.TryParse also accepts numeric text such as "7", even when no member has
        /// that value.
        /// </summary>
        [XmlElement("Unit")]
        public string UnitStrValue
        {
            get
            {
                return this.Unit.ToString();
            }
            set
            {
                EnumUnit result;
                if (Enum.TryParse<EnumUnit>(value, true, out result))
                {
                    this.Unit = result;
                }
                else
                {
                    throw new ArgumentException("Invalid unit");
                }
            }
        }

        /// <summary>
        /// Same name-or-number parsing as Unit, with case ignored.
        /// </summary>
        [XmlElement("MachineType")]
        public string MachineTypeStrValue
        {
            get
            {
                return this.MachineType.ToString();
            }
            set
            {
                EnumMachineType result;
                if (Enum.TryParse<EnumMachineType>(value, true, out result))
                {
                    this.MachineType = result;
                }
                else
                {
                    throw new ArgumentException("Invalid machine type");
                }
            }
        }

        /// <summary>
        /// Same conversion pattern as the other enum proxies, applied to the subtype.
        /// </summary>
        [XmlElement("MachineSubType")]
        public string MachineSubTypeStrValue
        {
            get
            {
                return this.MachineSubType.ToString();
            }
            set
            {
                EnumMachineSubtype result;
                if (Enum.TryParse<EnumMachineSubtype>(value, true, out result))
                {
                    this.MachineSubType = result;
                }
                else
                {
                    throw new ArgumentException("Invalid machine type");
                }
            }
        }

        /// <summary>
        /// int.TryParse takes plain integers in the current culture, so text with thousands
        /// separators such as "1,000" or a decimal such as "2.0" throws. As with Diameter, null
        /// omits the element.
        /// </summary>
        [XmlElement("WorkOrderPartsToProduce")]
        public string WorkOrderPartsToProduceStrValue
        {
            get
            {
                var x = this.WorkOrderPartsToProduce;
                if (!x.HasValue)
                    return null;
                x = this.WorkOrderPartsToProduce;
                return x.ToString();
            }
            set
            {
                int result;
                if (int.TryParse(value, out result))
                {
                    this.WorkOrderPartsToProduce = new int?(result);
                }
                else
                {
                    throw new ArgumentException("Invalid WorkOrder parts to produce");
                }
            }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; until XML sets them, the
        /// three enum properties hold their zero values.
        /// </summary>
        public TTFTXPartInformation()
        {
        }
    }
}
