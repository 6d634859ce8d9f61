// Names the main program's part-variable controls and validation rules
// call on a part variable, joined to the members that hold them.
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartVariableValue
    {
        /// <summary>Kind of the variable (<see cref="Type"/>: local, global, reserved).</summary>
        [XmlIgnore]
        public EnumPartVariableType PartVariableType
        {
            get { return this.Type; }
        }

        /// <summary>The variable's number (<see cref="Number"/>).</summary>
        [XmlIgnore]
        public int Index
        {
            get { return this.Number; }
            set { this.Number = value; }
        }

        /// <summary>The machine path (channel) the variable belongs to (<see cref="Channel"/>).</summary>
        [XmlIgnore]
        public short PathNumber
        {
            get { return this.Channel; }
            set { this.Channel = value; }
        }

        /// <summary>The variable's comment (<see cref="Description"/>).</summary>
        [XmlIgnore]
        public string Comment
        {
            get { return this.Description; }
            set { this.Description = value; }
        }

        /// <summary>The variable's unit: the name of the rule that gives it (<see cref="UnitRuleName"/>).</summary>
        [XmlIgnore]
        public string Unit
        {
            get { return this.UnitRuleName; }
            set { this.UnitRuleName = value; }
        }

        /// <summary>Number given back when no user variable number is free on a path (outside every range).</summary>
        public static readonly int INVALID_USER_VARIABLE_NUMBER = -1;

        /// <summary>True when the variable is entered in a dialog (<see cref="HasDialogInput"/>).</summary>
        [XmlIgnore]
        public bool HasInputDialog
        {
            get { return this.HasDialogInput; }
            set { this.HasDialogInput = value; }
        }

        /// <summary>True while the variable is a new, unsaved entry of a grid.</summary>
        [XmlIgnore]
        public bool IsNew { get; set; }

        /// <summary>True while the variable's row is being edited.</summary>
        [XmlIgnore]
        public bool IsEdited { get; set; }

        /// <summary>Number of decimals shown for the value.</summary>
        [XmlIgnore]
        public int Decimals { get; set; }

        /// <summary>Lowest value allowed.</summary>
        [XmlIgnore]
        public double? Min { get; set; }

        /// <summary>Highest value allowed.</summary>
        [XmlIgnore]
        public double? Max { get; set; }

        /// <summary>
        /// True when the fields an edition dialog changes (number, value, description, unit, limits)
        /// are the same in both variables.
        /// </summary>
        public bool SoftEquals(PartVariableValue _Other)
        {
            if (_Other == null)
                return false;

            return Number == _Other.Number
                && Value == _Other.Value
                && Description == _Other.Description
                && UnitRuleName == _Other.UnitRuleName
                && Min == _Other.Min
                && Max == _Other.Max;
        }
    }
}
