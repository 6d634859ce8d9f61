// MessageManager: the program's message boxes (ShowOk with a style), message suspension per document (messages
// asked while suspended are not shown, e.g. during a TTFTX import), and the deep copy the tool paste uses
// (an XML round trip of the object, as the data classes are written to XML).
using System;
using System.IO;
using System.Windows;
using System.Xml.Serialization;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS
{
    public enum EnumMessageStyle
    {
        Affirmative,
    }

    public sealed class MessageManager
    {
        private int m_SuspendCount;

        public bool IsSuspended
        {
            get { return m_SuspendCount > 0; }
        }

        public void SuspendMessages()
        {
            m_SuspendCount++;
        }

        public void ResumeMessages()
        {
            if (m_SuspendCount > 0)
                m_SuspendCount--;
        }

        public static MessageBoxResult ShowOk(Window _Owner, string _Message, string _Caption, EnumMessageStyle _Style)
        {
            if (_Owner == null)
                return MessageBox.Show(_Message, _Caption, MessageBoxButton.OK, MessageBoxImage.Information);
            return MessageBox.Show(_Owner, _Message, _Caption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static object CreateDeepCopy(object _Source)
        {
            if (_Source == null)
                return null;
            XmlSerializer l_Serializer = new XmlSerializer(_Source.GetType());
            using (MemoryStream l_Stream = new MemoryStream())
            {
                l_Serializer.Serialize(l_Stream, _Source);
                l_Stream.Position = 0;
                return l_Serializer.Deserialize(l_Stream);
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        private readonly MessageManager m_MessageManager = new MessageManager();

        public MessageManager MessageManager
        {
            get { return m_MessageManager; }
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>How the validation rules read numbers: float style, in the display culture's number format.</summary>
    internal static class Constant
    {
        public const System.Globalization.NumberStyles NumberStyleFloat = System.Globalization.NumberStyles.Float;

        public static System.Globalization.NumberFormatInfo NumberFormatInfoDisplay
        {
            get { return System.Globalization.CultureInfo.CurrentCulture.NumberFormat; }
        }
    }
}
