/*
 * Holds one synchronized code pattern with its type and path number. Setting Code compiles it into
 * the regex exposed by RegExSynchronizedCode, so the two stay in step.
 */
using System.Text.RegularExpressions;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using System.Windows.Shapes;

namespace ISOTextEditor.Data
{
    public partial class SynchronizedCode
    {
        // m_Code
        private string m_Code;
        // m_CanRenumber
        private bool m_CanRenumber;
        // m_SynchronizedCodeType
        private EnumSynchronizedCodeType m_SynchronizedCodeType;
        // m_RegExSynchronizedCode
        private Regex m_RegExSynchronizedCode;
        // Path Number for Synchrostep
        private int m_PathNumber;

        // Constructor
        public SynchronizedCode()
        {
            // Set through the field rather than Code, so RegExSynchronizedCode stays null until
            // Code is first assigned.
            m_Code = "";
            m_SynchronizedCodeType = EnumSynchronizedCodeType.Standard;
        }

        public Regex RegExSynchronizedCode
        {
            get { return m_RegExSynchronizedCode; }
        }

        public string Code
        {
            get { return m_Code; }
            set
            {
                m_Code = value;
                // Code is taken as a regular expression pattern, not literal text, so characters
                // such as . or ( keep their regex meaning.
                m_RegExSynchronizedCode = new Regex(m_Code, RegexOptions.Compiled);
            }
        }

        /// <summary>
        /// Get or sets the Path number for Synchrostep codes
        /// </summary>
        public int PathNumber
        {
            get { return m_PathNumber; }
            set { m_PathNumber = value; }
        }
    }
}
