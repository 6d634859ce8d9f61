/*
 * For one string id, collects the matching localized entry from every language file and pairs each
 * with its file in a LocalizedStringViewModel for a translation window. The matching runs once, in
 * the constructor. Changing StringToTranslateId or LanguageFiles afterwards does not rebuild
 * LocalizedStringViewModels. Each setter stores its value and then passes the property name to
 * PerformPropertyChangeWithoutCommand from the base class.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obnotec.TISIS.Localization.Data.Serialization;

namespace ArticleEditor.ViewModels
{
    public class TranslationWindowMainViewModel : ViewModelBase
    {
        private string m_Title;
        private string m_StringToTranslateId;
        private IList<LanguageFile> m_LanguageFiles;
        private ObservableCollection<LocalizedStringViewModel> m_LocalizedStringViewModels;
        private bool m_IsReadOnly;

        /// <summary>
        /// Matching uses string ==, an ordinal comparison that is case-sensitive. A file that holds
        /// the name twice adds two view models, and a file without it adds none. For example, three
        /// files where only two contain the id give a collection of two. A null _LanguageFiles
        /// throws in the outer foreach.
        /// </summary>
        public TranslationWindowMainViewModel(IList<LanguageFile> _LanguageFiles, string _StringToTranslateId, string _Title)
        {
            m_Title = _Title;
            m_LanguageFiles = _LanguageFiles;
            m_StringToTranslateId = _StringToTranslateId;
            // The collection is created before the loops, so it exists and is simply empty when no
            // file matches.
            m_LocalizedStringViewModels = new ObservableCollection<LocalizedStringViewModel>();

            foreach (LanguageFile languageFile in m_LanguageFiles)
            {
                foreach (LocalizedString localizedString in languageFile.Strings)
                {
                    if (localizedString.Name == m_StringToTranslateId)
                    {
                        m_LocalizedStringViewModels.Add(new LocalizedStringViewModel(languageFile, localizedString));
                    }
                }
            }
        }

        public string StringToTranslateId
        {
            get { return m_StringToTranslateId; }
            set
            {
                m_StringToTranslateId = value;
                PerformPropertyChangeWithoutCommand(nameof(StringToTranslateId));
            }
        }

        public IList<LanguageFile> LanguageFiles
        {
            get { return m_LanguageFiles; }
            set
            {
                m_LanguageFiles = value;
                PerformPropertyChangeWithoutCommand(nameof(LanguageFiles));
            }
        }

        public string Title
        {
            get { return m_Title; }
            set
            {
                m_Title = value;
                PerformPropertyChangeWithoutCommand(nameof(Title));
            }
        }

        public ObservableCollection<LocalizedStringViewModel> LocalizedStringViewModels
        {
            get { return m_LocalizedStringViewModels; }
            set
            {
                m_LocalizedStringViewModels = value;
                PerformPropertyChangeWithoutCommand(nameof(LocalizedStringViewModels));
            }
        }

        /// <summary>
        /// The constructor never sets this, so it starts as false. Nothing in this class reads it.
        /// </summary>
        public bool IsReadOnly
        {
            get { return m_IsReadOnly; }
            set
            {
                m_IsReadOnly = value;
                PerformPropertyChangeWithoutCommand(nameof(IsReadOnly));
            }
        }
    }
}
