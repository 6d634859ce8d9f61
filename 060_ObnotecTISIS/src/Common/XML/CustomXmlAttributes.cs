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
        #endregion Public Properties
    }
}
