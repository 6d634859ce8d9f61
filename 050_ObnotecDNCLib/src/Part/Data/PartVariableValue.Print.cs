namespace Obnotec.DNCLib.Part.Data
{
    // The print helper's names for a part variable's category and numeric value.
    public partial class PartVariableValue
    {
        /// <summary>The variable's category (<see cref="Category"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public EnumVariableCategory VarCategory => Category;

        /// <summary>The variable's numeric value (<see cref="ComputedValue"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public double? NumericValue => ComputedValue;
    }
}
