// The names the main program's part library gives a file it adds to a part: where
// the file goes (FileType: the part's attachments or its forms) and the file's content (FileInfo:
// its bytes, of the kind their signature shows; as text, base64, the form the service takes).
using System;

namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>Where a file goes on a part: its attachments (info files) or its forms (setup files).</summary>
    public enum FileType
    {
        Attachment,
        Form
    }

    /// <summary>A file's content as sent to a part on the machine service.</summary>
    public class FileInfo
    {
        private readonly byte[] m_Content;

        public FileInfo(byte[] _Content)
        {
            m_Content = _Content ?? new byte[0];
        }

        /// <summary>The file's bytes.</summary>
        public byte[] Content
        {
            get { return m_Content; }
        }

        /// <summary>The kind of file its signature shows (PDF, PNG, JPEG), else INVALID.</summary>
        public EnumFileType Type
        {
            get
            {
                if (StartsWith(0x25, 0x50, 0x44, 0x46)) // %PDF
                    return EnumFileType.PDF;
                if (StartsWith(0x89, 0x50, 0x4E, 0x47))
                    return EnumFileType.PNG;
                if (StartsWith(0xFF, 0xD8, 0xFF))
                    return EnumFileType.JPEG;
                return EnumFileType.INVALID;
            }
        }

        /// <summary>The content as the service takes it: base64.</summary>
        public override string ToString()
        {
            return Convert.ToBase64String(m_Content);
        }

        /// <summary>The content read back from its base64 form.</summary>
        public static FileInfo FromBase64(string _Base64)
        {
            return new FileInfo(string.IsNullOrEmpty(_Base64) ? new byte[0] : Convert.FromBase64String(_Base64));
        }

        private bool StartsWith(params byte[] _Signature)
        {
            if (m_Content.Length < _Signature.Length)
                return false;
            for (int i = 0; i < _Signature.Length; i++)
            {
                if (m_Content[i] != _Signature[i])
                    return false;
            }
            return true;
        }
    }
}
