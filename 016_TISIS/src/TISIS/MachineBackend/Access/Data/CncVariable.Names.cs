namespace TISIS.MachineBackend.Access.Data
{
    using System.Xml.Serialization;

    /// <summary>
    ///     Names under which the services read a variable's name and access information.
    /// </summary>
    public partial class CncVariable
    {
        [XmlIgnore]
        public string VariableName
        {
            get => this.CncVariableName;
            set => this.CncVariableName = value;
        }

        [XmlIgnore]
        public string Name
        {
            get => this.CncVariableName;
            set => this.CncVariableName = value;
        }

        [XmlIgnore]
        public Common.Data.CncData DataInformation
        {
            get => this.CncVariableData;
            set => this.CncVariableData = value;
        }

        [XmlIgnore]
        public Common.Data.CncData AccessInfos
        {
            get => this.CncVariableData;
            set => this.CncVariableData = value;
        }
    }
}
