namespace Obnotec.DNCLib.Part.Data
{
    // The main program's part-variable dialogs and converters read a
    // variable's input state (State: compared between the dialog's copy and the document's entry)
    // and the state of its value (ValueState), kept with the variable.
    public partial class PartVariableValue
    {
        /// <summary>The input state of the variable in a dialog.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int State { get; set; }

        /// <summary>The state of the variable's value.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ValueState { get; set; }
    }
}
