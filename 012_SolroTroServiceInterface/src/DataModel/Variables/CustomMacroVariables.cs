/*
 * Describes one custom macro variable by its Number, an access level and a double Value. For
 * XmlSerializer only Number and AccessLevel are written out, because Value is excluded.
 */
using System.Xml.Serialization;

namespace SolroTro.ServiceInterface.DataModel.Variables
{
    public class CustomMacroVariables
    {
        private int _Number;
        /// <summary>
        /// Neither constructor sets this, so it starts at the enum's zero value.
        /// </summary>
        private EnumVariablesAccessLevel _AccessLevel;
        private double _Value;

        public CustomMacroVariables()
        {
            this._Value = 0;
        }

        public CustomMacroVariables(int _Number)
        {
            this._Number = _Number;
            this._Value = 0;
        }

        public int Number
        {
            get
            {
                return this._Number;
            }

            set
            {
                this._Number = value;
            }
        }

        public EnumVariablesAccessLevel AccessLevel
        {
            get
            {
                return _AccessLevel;
            }

            set
            {
                _AccessLevel = value;
            }
        }

        /// <summary>
        /// XmlSerializer neither writes nor reads Value, so an instance read back from XML has
        /// Value 0.
        /// </summary>
        [XmlIgnore]
        public double Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }        
        
        public override string ToString()
        {
            // Only Number appears, e.g. Number 500 gives "[GoalVariables] 500".
            return string.Format("[GoalVariables] {0}", this.Number);
        }
    }
}
