using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.MRU
{
    /// <summary>
    /// MRU file store container
    /// </summary>
    [XmlRoot]
    [XmlInclude(typeof(MRUFile))]
    [XmlInclude(typeof(MRUTemplate))]
    public partial class MRUStore : INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// Member for Array of files
        /// </summary>
        private ObservableCollection<MRUFile> _Files;

        /// <summary>
        /// Member for Array of templates
        /// </summary>
        private ObservableCollection<MRUTemplate> _Templates;

        #endregion

        #region Constants

        /// <summary>
        /// Constant for the size of the list
        /// </summary>
        private const int MAX_MRU_SIZE = 13;

        /// <summary>
        /// Constant for the size of the templates list
        /// </summary>
        private const int MAX_TEMPLATES_MRU_SIZE = 3;

        #endregion

        #region Public properties

        /// <summary>
        /// Public property to access the MRU file collection
        /// </summary>
        [XmlArray("Files")]
        public ObservableCollection<MRUFile> Files
        {
            get
            {
                return this._Files;
            }
            set
            {
                this._Files = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Public property to access the MRU template collection
        /// </summary>
        [XmlArray("Templates")]
        public ObservableCollection<MRUTemplate> Templates
        {
            get
            {
                return this._Templates;
            }
            set
            {
                this._Templates = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public MRUStore()
        {
            this.Files = new ObservableCollection<MRUFile>();
            this.Templates = new ObservableCollection<MRUTemplate>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Add new file name to MRU file list
        /// </summary>
        /// <param name="_FileName">path of file</param>
        public void AddFile(string _FileName)
        {
            // Remove old entry with the same file path
            MRUFile[] mruFiles = this.Files.Where(file => file.FilePath == _FileName).ToList().ToArray();

            // Removes every earlier entry for the same path, so a file appears at most once and
            // moves to the top when reopened. Matching is exact and case-sensitive.
            foreach (var item in mruFiles)
            {
                this.Files.Remove(item);
            }

            MRUFile mruFile = new MRUFile();
            mruFile.FilePath = _FileName;

            // The entry is added even when the file does not exist, just without a PartFile;
            // LoadMRUStore drops it on the next start.
            if (File.Exists(_FileName))
            {
                PartFile document = new PartFile();
                if (_FileName.Contains(PTODocument.PTO_FILE_EXTENSION))
                {
                    document = PartDocumentFactory.CreateDocument(_FileName);
                }
                else if (_FileName.Contains(".txt") || _FileName.Contains(".xml"))
                {
                    DNCParserBase parser = ParserFactory.CreateParser(_FileName);

                    if (parser != null)
                    {
                        document = new PartFile();
                        document.SetPartFileStatus(EnumPartFileStatus.NotCreated);
                        Program program = parser.Parse(document, _FileName);
                        document.Program.Add(program);
                    }
                }

                mruFile.SetPartFile(document);
            }

            // Add new entry at the top of the list
            this.Files.Insert(0, mruFile);

            // Check if the MRU file list is too long
            if (this.Files.Count > MAX_MRU_SIZE)
            {
                // Only one entry is trimmed, which is enough because at most one entry is added
                // per call. For example, with 13 entries the insert makes 14 and the oldest is
                // dropped, leaving 13.
                this.Files.Remove(this.Files.Last());
            }
        }

        /// <summary>
        /// Add new template to MRU template list
        /// </summary>
        /// <param name="_Template">template</param>
        public void AddTemplate(PartTemplate _Template, bool _IsLANBENORProject)
        {
            // Remove old entry with the same template
            MRUTemplate[] mruFiles = this.Templates.Where(template => template.ProgramName == _Template.ProgramName &&
                                                                      template.SpindleType == _Template.SpindleType &&
                                                                      template.SplitSpindleNumber == _Template.SplitSpindleNumber).ToList().ToArray();

            foreach (var item in mruFiles)
            {
                this.Templates.Remove(item);
            }

            MRUTemplate mruTemplate = new MRUTemplate();
            mruTemplate.ProgramName = _Template.ProgramName;
            mruTemplate.SpindleType = _Template.SpindleType;
            mruTemplate.PanelType = _Template.PanelType;
            mruTemplate.PanelSide = _Template.PanelSide;
            mruTemplate.SplitSpindleLength = _Template.SplitSpindleLength;
            mruTemplate.SplitSpindleNumber = _Template.SplitSpindleNumber;
            mruTemplate.PanelIsLanbeNorProject = _IsLANBENORProject;
            // Add new entry at the top of the list
            this.Templates.Insert(0, mruTemplate);

            // Check if the MRU template list is too long
            if (this.Templates.Count > MAX_TEMPLATES_MRU_SIZE)
            {
                // Same single-step trim as for files, keeping at most 3 templates.
                this.Templates.Remove(this.Templates.Last());
            }
        }

        #endregion

        #region INotifyPropertyChanged Implementation

        /// <summary>
        /// Handle to the subscribed events
        /// </summary>
        private PropertyChangedEventHandler _On_PropertyChanged;

        /// <summary>
        /// Event implementation
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free subscription: combines the handler into a snapshot and publishes it
                // only if no other thread changed the field in between, otherwise retries with the
                // fresh value.
                PropertyChangedEventHandler prop, prop2 = this._On_PropertyChanged;

                // Keep subscribed event 
                do
                {
                    prop = prop2;
                    PropertyChangedEventHandler prop3 = (PropertyChangedEventHandler)Delegate.Combine(prop, value);
                    prop2 = System.Threading.Interlocked.CompareExchange(ref this._On_PropertyChanged, prop3, prop);
                }
                while (prop2 != prop);
            }

            remove
            {
                // Same compare-and-swap retry loop as in add, so concurrent add and remove calls
                // cannot lose a handler.
                PropertyChangedEventHandler prop, prop2 = this._On_PropertyChanged;

                // Keep subscribed event 
                do
                {
                    prop = prop2;
                    PropertyChangedEventHandler prop3 = (PropertyChangedEventHandler)Delegate.Remove(prop, value);
                    prop2 = System.Threading.Interlocked.CompareExchange(ref this._On_PropertyChanged, prop3, prop);
                }
                while (prop2 != prop);
            }
        }

        /// <summary>
        /// Property changed handler
        /// </summary>
        /// <param name="_PropertyName">Name of the property</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copies the delegate first so that a handler unsubscribing on another thread between
            // the null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler temp = this._On_PropertyChanged;

            if (temp != null)
            {
                // Fires only when the Files or Templates collection itself is replaced; adding or
                // removing items is reported through the collections' own change events.
                temp(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
