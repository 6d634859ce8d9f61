/*
 * Pairs a drawn DiagramLink with the ProgramSuccessionLink it represents, plus an error message.
 * Link and SuccessionLink are read-only aliases of the two stored objects. Origin and Destination
 * read straight through to the diagram link's endpoints. The graph control's matchers identify
 * instances of this class by their DiagramLink.
 */
namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    #region USING

    using MindFusion.Diagramming;
    using MindFusion.Diagramming.Wpf;

    using Obnotec.DNCLib.Part.Data.Succession;
    #endregion

    /// <summary>Succession event link.</summary>
    public partial class SuccessionEventLink
    {
        #region MEMBERS

        private DiagramLink m_DiagramLink;

        private ProgramSuccessionLink m_ProgramSuccessionLink;

        private string m_ErrorMessage;

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Both arguments are stored as given, with no null checks; ErrorMessage starts null.
        /// </summary>
        public SuccessionEventLink(DiagramLink _DiagramLink, ProgramSuccessionLink _ProgramSuccessionLink)
        {
            m_DiagramLink = _DiagramLink;
            m_ProgramSuccessionLink = _ProgramSuccessionLink;
        }

        #endregion

        #region PUBLIC INTERFACE

        public DiagramLink DiagramLink
        {
            get
            {
                return m_DiagramLink;
            }

            // Replacing the diagram link also changes what Link, Origin and Destination return,
            // since they read this field on each call.
            set
            {
                m_DiagramLink = value;
            }
        }

        public ProgramSuccessionLink ProgramSuccessionLink
        {
            get
            {
                return m_ProgramSuccessionLink;
            }

            set
            {
                m_ProgramSuccessionLink = value;
            }
        }

        /// <summary>The diagram link (name used by the graph control's callers).</summary>
        public DiagramLink Link
        {
            get
            {
                return m_DiagramLink;
            }
        }

        /// <summary>The node the diagram link starts at.</summary>
        public DiagramNode Origin
        {
            // Throws NullReferenceException when DiagramLink is null; Destination behaves the same
            // way.
            get
            {
                return m_DiagramLink.Origin;
            }
        }

        /// <summary>The node the diagram link ends at.</summary>
        public DiagramNode Destination
        {
            get
            {
                return m_DiagramLink.Destination;
            }
        }

        /// <summary>The succession link (name used by the graph control's callers).</summary>
        public ProgramSuccessionLink SuccessionLink
        {
            get
            {
                return m_ProgramSuccessionLink;
            }
        }

        /// <summary>
        /// Plain storage with no change notification, unlike ProgramNodeView.ErrorMessage.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return m_ErrorMessage;
            }

            set
            {
                m_ErrorMessage = value;
            }
        }
        #endregion
    }
}
