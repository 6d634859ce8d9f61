/*
 * Event data carrying a requested help topic and the help type it belongs to; the constructor sets
 * both, and both stay writable afterwards.
 */
using System;

namespace Obnotec.TISIS.Help
{
    public class HelpRequestEventArgs : EventArgs
    {
        public HelpRequestEventArgs(string _HelpTopic, EnumHelpType _Type)
        {
            this.HelpTopic = _HelpTopic;
            this.Type = _Type;
        }
        private string m_HelpTopic;

        public string HelpTopic
        {
            get { return m_HelpTopic; }
            set { m_HelpTopic = value; }
        }

        private EnumHelpType m_Type;

        public EnumHelpType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
    }
}
