// The names the feature watcher gives a program document's feature state: its geometric features
// (FeatureManagement) and the time its features were last reloaded.
using System;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        private DateTime m_LastModified;

        /// <summary>The document's geometric features (<see cref="FeatureManagement"/>).</summary>
        public Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase Features
        {
            get { return FeatureManagement; }
            set { FeatureManagement = value; }
        }

        /// <summary>When the document's features were last reloaded.</summary>
        public DateTime LastModified
        {
            get { return m_LastModified; }
            set
            {
                m_LastModified = value;
                OnPropertyChanged(nameof(LastModified));
            }
        }
    }
}
