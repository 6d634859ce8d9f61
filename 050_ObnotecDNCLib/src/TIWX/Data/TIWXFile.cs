using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TIWX.Data
{
    [XmlRoot("TIWX")]
    public partial class TIWXFile
    {
        #region Constructors
        /// <summary>
        /// A deserialized file keeps the Version read from XML, because the serializer overwrites
        /// this value after the constructor runs.
        /// </summary>
        public TIWXFile()
        {
            this.Version = VERSION;
            this.TipContent = "";
            this.ToolInfos = new List<ToolInfo>();
        }
		#endregion

		#region Properties
        private static readonly int VERSION = 5;
		[XmlElement]
		public int Version { get; set; }

		[XmlElement]
		public string TipContent { get; set; }

		[XmlArrayItem("ToolInfo")]
		[XmlArray("ToolInfos")]
		public List<ToolInfo> ToolInfos { get; set; }
		#endregion

		#region Methodes
        /// <summary>
        /// Returns copies of this file's tools that have no tool in _Other with the same
        /// ToolNumber and GeometryNumber. Returns an empty list when _Other is null or when either
        /// file has no tools. Duplicate entries in this file are each returned. The cost is
        /// proportional to the size of this list times the size of _Other's list.
        /// </summary>
        public List<ToolInfo> GetUnusedTool(TIWXFile _Other)
        {
            if (_Other == null
                || _Other.ToolInfos.Count == 0
                || this.ToolInfos.Count == 0)
            {
                return new List<ToolInfo>();
            }

            List<ToolInfo> result = new List<ToolInfo>();
            foreach (ToolInfo tool in this.ToolInfos)
            {
                if (_Other.ToolInfos.Find(delegate(ToolInfo info) { return info.ToolNumber == tool.ToolNumber && info.GeometryNumber == tool.GeometryNumber; }) == null)
                {
                    // Copies are returned so that callers cannot change this file's tools through
                    // the result.
                    result.Add((ToolInfo)tool.Clone());
                }
            }
            return result;
        }
		#endregion
	}
}
