// What the program document's assistant window writes to the log when the user lacks the
// automatic assistant right (ProgramDocumentBase.ISOAssistants.cs): the logged-in user, the software component and
// log category, the user's rights and the document's file.
using System;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Document
{
    /// <summary>The user logged in to the application.</summary>
    public static class UserLogin
    {
        /// <summary>The current user's name.</summary>
        public static string Default
        {
            get { return Environment.UserName; }
        }
    }

    /// <summary>Components of the software that write log entries.</summary>
    public enum EnumSoftwareComponent
    {
        Application = 0
    }

    /// <summary>Categories of the log entries.</summary>
    public enum EnumEventLogCategory
    {
        Application = 0
    }

    /// <summary>What a document's log entries refer to: the user's rights and the document's file.</summary>
    public sealed class DocumentEvent
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentEvent(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The rights of the user (<see cref="RightManager.Instance"/>).</summary>
        public RightManagerAccess UserRight
        {
            get { return RightManager.Instance; }
        }

        /// <summary>The document's file.</summary>
        public string MachineFile
        {
            get { return m_Document.FileName; }
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>What the document's log entries refer to.</summary>
        protected DocumentEvent Event
        {
            get { return new DocumentEvent(this); }
        }
    }
}
