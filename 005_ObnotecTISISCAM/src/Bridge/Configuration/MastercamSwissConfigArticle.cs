/*
 * Holds one article for XML serialization: its number and fixation point as attributes, and its
 * tools as TOOL children inside TOOL_LIST.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Configuration
{
    public class MastercamSwissConfigArticle
    {
        public MastercamSwissConfigArticle()
        {
            // Starts empty so a new article can take tools without a null check.
            Tools = new List<MastercamSwissConfigTool>();
        }

        [XmlAttribute(AttributeName = "ARTICLE_NUMBER")]
        public Int32 ArticleNumber { get; set; }

        [XmlAttribute(AttributeName = "FIXATION_POINT")]
        public Int32 FixationPoint { get; set; }

        [XmlArray(ElementName = "TOOL_LIST")]
        [XmlArrayItem(ElementName = "TOOL")]
        public List<MastercamSwissConfigTool> Tools { get; set; }
    }
}
