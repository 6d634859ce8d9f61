namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Whether a part created from the template asks for the piece to be repositioned: the PTO
    /// document then shows the transfer dialog, which must end with OK (ReposPiece).
    /// </summary>
    public partial class PartTemplate
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool ReposPiece { get; set; }
    }
}
