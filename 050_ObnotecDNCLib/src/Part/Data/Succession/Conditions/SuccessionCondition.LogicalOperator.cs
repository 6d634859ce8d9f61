namespace Obnotec.DNCLib.Part.Data.Succession.Conditions
{
    /// <summary>
    /// The logical operator that joins a condition of a succession link to the next one (the main
    /// program's link editor, EditLinkWindow, sets it to None on the last condition and And on the
    /// others).
    /// </summary>
    public abstract partial class SuccessionCondition
    {
        [System.Xml.Serialization.XmlIgnore]
        public EnumSuccessionLogicalOperator LogicalOperator { get; set; }
    }
}
