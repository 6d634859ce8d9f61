/*
 * One configured path entry, made of a name and a type. Both are written as XML attributes, so
 * ConfigurationPath stores each entry as a single element. The parameterless constructor is what
 * XmlSerializer uses to rebuild an entry.
 */
using System;
using System.Xml.Serialization;

namespace Obnotec.TISISDiff.Config
{
    [Serializable]
    public class Path
    {
        #region Constructor
        public Path()
        {
        }
        #endregion

        #region Properties

        [XmlAttribute]
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        [XmlAttribute]
        public EnumTypePath TypePath
        {
            get
            {
                return m_TypePath;
            }
            set
            {
                m_TypePath = value;
            }
        }

        #endregion

        #region Attributes

        string m_Name;
        EnumTypePath m_TypePath;

        #endregion

    }
}
