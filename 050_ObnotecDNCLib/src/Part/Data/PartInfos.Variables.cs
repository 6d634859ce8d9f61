// The part variables as the main program's document analyzer reads them from the
// part information (Document.PartFile.PartsInfo.Variables): the variables of the part files the
// information lists (Files).
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartInfos
    {
        /// <summary>The variables of the part files of this information (<see cref="PartFile.PartVariables"/>).</summary>
        [XmlIgnore]
        public List<PartVariableValue> Variables
        {
            get
            {
                return m_Files.Where(_File => _File != null && _File.PartVariables != null)
                    .SelectMany(_File => _File.PartVariables)
                    .ToList();
            }
        }
    }
}
