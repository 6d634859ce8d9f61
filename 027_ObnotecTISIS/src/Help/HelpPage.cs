/*
 * Holds one help index entry: Ident is the key matched case-insensitively by lookups, and Name is
 * the value placed in the built URL.
 */
namespace Obnotec.TISIS.Help
{
    public class HelpPage
    {
        private string m_Name;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private string m_Ident;

        public string Ident
        {
            get { return m_Ident; }
            set { m_Ident = value; }
        }
    }
}
