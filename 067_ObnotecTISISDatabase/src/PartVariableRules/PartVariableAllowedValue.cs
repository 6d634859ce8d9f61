/*
 * Holds one permitted choice of a part variable as a display-name key paired with a fixed text
 * value. Numeric values are converted to text when the object is built.
 */
namespace Obnotec.TISIS.Database.PartVariableRules
{
    public class PartVariableAllowedValue
    {
        private readonly string mValue;
        private readonly string mLocalizedName;

        public PartVariableAllowedValue(string _LocalizedName, string _Value)
        {
            mLocalizedName = _LocalizedName;
            mValue = _Value;
        }

        /// <summary>
        /// double.ToString() follows the current culture, so 2.5 may be stored as "2,5".
        /// </summary>
        public PartVariableAllowedValue(string _LocalizedName, double _Value)
            : this(_LocalizedName, _Value.ToString())
        { }

        /// <summary>
        /// The value first, then the name (a localization key), as the SwissDECO rules give them.
        /// </summary>
        public PartVariableAllowedValue(double _Value, string _LocalizedName)
            : this(_LocalizedName, _Value)
        { }


        public string Name
        {
            get { return Utility.RemoveCarriageReturn(mLocalizedName); }
        }

        public string Value
        {
            get { return mValue; }
        }
    }
}
