/*
 * Keeps an AvalonEdit text document and an IsoProgram built from the same text in step, along with
 * display settings and a collection of diff items. The constructor creates the document, the
 * program and an empty diff collection, then listens to the program's PropertyChanged event. When
 * the program's Text changes, UpdateText applies only the character-level differences to the
 * document instead of replacing all of its text. InitializeTrackable passes a CommandManager on to
 * the diff items and the program, and UpdateText can wrap its edits in one command group. Dispose
 * removes the subscription to the program.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using System;
using System.Collections.Generic;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Common.Utils;
using System.ComponentModel;
using System.Windows.Controls;

namespace Obnotec.TISISDiff.Diff.IsoDiff.Document
{
    public class IsoEditor : TrackableBase, IDisposable
    {
        private string mFileName;
        private int mReferencePath;

        private TextDocument mDocument;
        public TextDocument Document
        {
            get { return mDocument; }
            set
            {
                mDocument = value;
                this.OnPropertyChanged("Document");
            }
        }

        private IsoProgram mIsoProgram;
        public IsoProgram IsoProgram
        {
            get { return mIsoProgram; }
            set
            {
                // The old value is captured before the field is overwritten, so the notification
                // can carry both the previous and the new program.
                IsoProgram lPrevious = mIsoProgram;
                mIsoProgram = value;
                this.OnPropertyChanged("IsoProgram", lPrevious, value);
            }
        }
        private ObservableTrackableCollection<DiffIsoItem> mDiffItems;
        public ObservableTrackableCollection<DiffIsoItem> DiffItems
        {
            get { return mDiffItems; }
            set
            {
                var previous = mDiffItems;
                mDiffItems = value;
                // The new collection is tied to this editor's CommandManager at once, so a null
                // value cannot be assigned here.
                mDiffItems.InitializeTrackable(this.CommandManager);
                this.OnPropertyChanged("DiffItems", previous, value);
            }
        }
        private double mFontSize;
        public double FontSize
        {
            // The stored value is in points and is returned in 96-per-inch units, so setting 12
            // reads back as 12 * 96 / 72 = 16; the setter stores its input unconverted.
            get { return mFontSize * 96d / 72d; }
            set
            {
                mFontSize = value;
                this.OnPropertyChanged("FontSize");
            }
        }
        private TextEditor mTextEditor;
        public TextEditor TextEditor
        {
            get { return mTextEditor; }
            set
            {
                mTextEditor = value;
                this.OnPropertyChanged("TextEditor");
            }
        }
        private bool mIsVisibleComment;
        public bool IsVisibleComment
        {
            get { return mIsVisibleComment; }
            set
            {
                mIsVisibleComment = value;
                this.OnPropertyChanged("IsVisibleComment");
            }
        }
        private ScrollViewer mScrollViewer;
        public ScrollViewer ScrollViewer
        {
            get { return mScrollViewer; }
            set
            {
                mScrollViewer = value;
                OnPropertyChanged("ScrollViewer");
            }
        }
        private bool mShowLinesNumber;
        public bool ShowLinesNumber
        {
            get { return mShowLinesNumber; }
            set
            {
                mShowLinesNumber = value;
                OnPropertyChanged("ShowLinesNumber");
            }
        }
        public bool IsInitialized { get; set; }
        public string FileName { get => mFileName; set => mFileName = value; }
        public int ReferencePath { get => mReferencePath; set => mReferencePath = value; }

        #region Constructors
        /// <summary>
        /// InitializeIso must run first, because it creates the Document whose TextChanged event is
        /// subscribed next.
        /// </summary>
        public IsoEditor(string _Text)
        {
            InitializeIso(_Text);
            this.Document.TextChanged += (e, s) =>
            {
                UpdateActiveLine();
            };
        }
        /// <summary>
        /// The diff items and the program must already exist, which the constructor guarantees by
        /// calling InitializeIso.
        /// </summary>
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            this.DiffItems.InitializeTrackable(_CommandManager);
            this.IsoProgram.InitializeTrackable(_CommandManager);
        }
        #endregion
        #region Public && Private Methods
        private void InitializeIso(string _Text)
        {
            DiffItems = new ObservableTrackableCollection<DiffIsoItem>();
            this.Document = new TextDocument()
            {
                Text = _Text,
            };
            this.IsoProgram = new Diff.IsoDiff.Document.IsoProgram(_Text);
            // The handler stays attached until Dispose, so the program's later text changes are
            // pushed into the document.
            this.IsoProgram.PropertyChanged += IsoProgram_PropertyChanged;
        }

        private void IsoProgram_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the program's Text property triggers a document update; other
            // property changes are ignored.
            if (e.PropertyName.Equals(nameof(Obnotec.TISISDiff.Diff.IsoDiff.Document.IsoProgram.Text)))
            {
                IsoProgramTextChanged();
            }
        }

        private void IsoProgramTextChanged()
        {
            this.UpdateText(this.IsoProgram.Text);
        }

        /// <summary>
        /// Computes a character diff from the document's current text to the new text and replays
        /// each deletion and insertion on the document in order, leaving unchanged runs alone.
        /// </summary>
        public void UpdateText(string _NewText, bool _GroupOperations = false)
        {
            // With no document there is nothing to edit, and no command group is opened.
            if (this.Document == null)
            {
                return;
            }

            // When requested, all edits made below are enclosed between BeginGroup and EndGroup as
            // one command group.
            if (_GroupOperations)
                this.CommandManager.BeginGroup();

            diff_match_patch DiffPatch = new diff_match_patch();
            // Passing false for the checklines argument of diff_match_patch asks for a plain
            // character diff without the line-level speedup.
            List<Obnotec.TISIS.Common.Utils.Diff> lDiff = DiffPatch.diff_main(this.Document.Text, _NewText, false);
            // Lossless cleanup shifts edit boundaries toward word and line edges without changing
            // what the diff produces.
            DiffPatch.diff_cleanupSemanticLossless(lDiff);

            // The offset is a position in the document as it is being edited, not in the old or
            // the new string.
            int offset = 0;

            foreach (Obnotec.TISIS.Common.Utils.Diff item in lDiff)
            {
                switch (item.operation)
                {
                    case Operation.DELETE:
                        TextSegment lSegment = new TextSegment();
                        lSegment.StartOffset = offset;
                        lSegment.Length = item.text.Length;
                        this.Document.Remove(lSegment);
                        break;
                    case Operation.INSERT:
                        this.Document.Insert(offset, item.text);
                        break;
                    case Operation.EQUAL:
                        break;
                }

                // Deleted text is gone from the document, so the next item starts at the same
                // offset. For example, "G01 X10" to "G01 X20" gives EQUAL "G01 X" (offset 5),
                // DELETE "1" at 5 (offset stays 5), INSERT "2" at 5 (offset 6), then EQUAL "0"
                // (offset 7).
                if (item.operation != Operation.DELETE)
                {
                    offset += item.text.Length;
                }
            }

            if (_GroupOperations)
                this.CommandManager.EndGroup();
        }

        private void UpdateActiveLine()
        {
        }
        #endregion

        #region IDisposable Support
        public void Dispose()
        {
            this.IsoProgram.PropertyChanged -= IsoProgram_PropertyChanged;
        }
        #endregion

        #region INotifyPropertyChanged
        public override event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // Copying the handler to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler lHandler = PropertyChanged;
            if (lHandler != null)
            {
                lHandler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion
    }
}
