namespace Obnotec.TISIS.Common.XML
{
    using System.Xml.Serialization;

    public class CustomXmlAttributes : XmlAttributes
    {
        /// <summary>
        /// False by default, so merging is the normal behaviour unless this is set.
        /// </summary>
        bool doNotMerge = false;

        #region Public Properties
        public bool DoNotMerge { get { return doNotMerge; } set { doNotMerge = value; } }

        /// <summary>
        /// The attributes to hand to XmlAttributeOverrides: this object itself.
        /// </summary>
        public XmlAttributes XmlAttributes { get { return this; } }
        #endregion Public Properties
    }
}
