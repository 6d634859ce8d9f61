/*
 * An XmlTextReader that replaces the text of selected elements with a freshly formatted UTC date
 * string, so dates the feed parser might reject still load. ReadStartElement sets readingDate for
 * a matching element, ReadString rewrites that element's text, and ReadEndElement clears the flag.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Singletons
{
    internal class DateTolerantXmlReader : System.Xml.XmlTextReader
    {

        private bool readingDate;

        private const string CustomUtcDateTimeFormat = "dddd, dd MMMM yyyy HH:mm:ss";

        public DateTolerantXmlReader(System.IO.Stream stream) : base(stream)
        {
            // No resolver is set, so external DTDs or entities are not fetched while parsing.
            XmlResolver = null;
        }

        public DateTolerantXmlReader(string url) : base(url)
        {
            XmlResolver = null;
        }
        public override void ReadStartElement()
        {
            // Only elements with no namespace are checked; the element names, comparison modes and
            // output format all come from resource lookups.
            if (string.Equals(NamespaceURI, string.Empty, (StringComparison)ResourceReader.ReadInt32(25972)))
            {
                if (string.Equals(LocalName, StringResources.ReadInternedString(64350), (StringComparison)ResourceReader.ReadInt32(25976)) || string.Equals(LocalName, StringResources.ReadInternedString(64377), (StringComparison)ResourceReader.ReadInt32(25980)))
                {
                    readingDate = true;
                }
            }
            base.ReadStartElement();
        }
        public override void ReadEndElement()
        {
            if (readingDate)
            {
                readingDate = false;
            }
            base.ReadEndElement();
        }
        public override string ReadString()
        {
            DateTime parsedDate = default(DateTime);
            if (readingDate)
            {
                // Text that does not parse under the current culture is replaced by the current
                // time; either way the value is converted to UTC and formatted in the invariant
                // culture.
                if (!DateTime.TryParse(base.ReadString(), out parsedDate))
                {
                    parsedDate = DateTime.Now;
                }
                DateTime universalDate = parsedDate.ToUniversalTime();
                return universalDate.ToString(StringResources.ReadInternedString(64392), CultureInfo.InvariantCulture);
            }
            return base.ReadString();
        }
    }
}
