namespace Obnotec.DNCLib.Part.Data
{
    public partial class Program
    {
        /// <summary>True when the program's history (its command manager) holds changes not yet saved.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsModified => CommandManager != null && CommandManager.IsModified;
    }
}
