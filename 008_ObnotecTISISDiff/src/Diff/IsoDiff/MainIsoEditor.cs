/*
 * Keeps a set of ISO program editors in step with one IsoDiff comparer and pushes shared display
 * settings, font size and comment visibility, to every editor. AddEditor gives each editor the
 * inherited CommandManager. While IsoDiff.IsUpdate is false, Run binds the first two editors to
 * the diff, then recomputes the differences. Replace copies one side's diff text onto the other
 * editor's line and shifts the stored diff segments by the change in length. Setting
 * SelectedFontSize or IsWithComment reapplies both settings to all editors.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISISDiff.Diff.IsoDiff.Document;

namespace Obnotec.TISISDiff.Diff.IsoDiff
{
    public class MainIsoEditor : TrackableBase, IDisposable
    {
        private ObservableCollection<IsoEditor> editors;
        private bool isWithComment;
        private IsoDiff isoDiff;
        private double selectedFontSize;
        private bool diffInitialized;
        private List<double> fontsSizes;

        public MainIsoEditor()
        {
            IsoDiff = new IsoDiff();
            Editors = new ObservableCollection<IsoEditor>();
            // Nine selectable sizes from 8 to 12 in steps of 0.5.
            FontsSizes = new List<double>
            {
                8, 8.5, 9, 9.5, 10, 10.5,
                11, 11.5, 12
            };
            DiffInitialized = false;
        }
        
        /// <summary>
        /// The editor is given this instance's CommandManager before it joins the collection, so it
        /// shares that manager with the diff that Run initializes.
        /// </summary>
        public void AddEditor(IsoEditor _Editor)
        {
            _Editor.InitializeTrackable(CommandManager);
            Editors.Add(_Editor);
        }

        public void Run()
        {
            // Only the first two editors are compared, and only when at least two exist; any
            // further editors are left out of the diff.
            if (!IsoDiff.IsUpdate)
            {
                if (Editors.Count >= 2)
                {
                    IsoDiff.UpdateEditors(Editors.ElementAt(0), Editors.ElementAt(1));
                    IsoDiff.InitializeTrackable(CommandManager);
                }
            }

            if (IsoDiff != null)
            {
                // Both passes use the current IsWithComment flag, so toggling comments changes
                // what counts as a difference.
                IsoDiff.DiffAllTextIso(IsWithComment);
                IsoDiff.DiffIso(IsWithComment);
            }
        }
        
        public bool DiffInitialized
        {
            get { return diffInitialized; }
            set { diffInitialized = value; }
        }

        /// <summary>
        /// The settings are applied between CommandManager.Suspend and Resume. The background layer
        /// is invalidated so it redraws with the new values. Editors with no TextEditor still get
        /// the values but are not redrawn.
        /// </summary>
        private void SetFontSizeAndWithCommentValues(bool _IsWithComment)
        {
            CommandManager.Suspend();
            foreach (IsoEditor isoEditor in Editors)
            {
                isoEditor.FontSize = SelectedFontSize;
                isoEditor.IsVisibleComment = _IsWithComment;
                if(isoEditor.TextEditor != null) isoEditor.TextEditor.TextArea.TextView.InvalidateLayer(ICSharpCode.AvalonEdit.Rendering.KnownLayer.Background);
            }

            CommandManager.Resume();
        }
        
        /// <summary>
        /// _IsLeft names the side the diff item belongs to; the text is written into the other
        /// editor, so true targets index 1 and false targets index 0. Nothing happens when no diff
        /// item exists for the line or when there are not exactly two editors.
        /// </summary>
        public void Replace(int _Line, bool _IsLeft)
        {
            var diff = IsoDiff.GetDiffItemByLine(_Line, _IsLeft);
            if (diff != null)
            {
                if (Editors.Count == 2)
                {
                    var editor = Editors.ElementAt(!_IsLeft ? 0 : 1);
                    int offset = editor.Document.GetLineByNumber(_Line).Offset;
                    int length = editor.Document.GetLineByNumber(_Line).Length;
                    string text = diff.ToText();
                    // Drops one trailing space from the diff text, so "G01 X10 " becomes "G01
                    // X10"; a text without a final space is kept as is.
                    if (text.LastIndexOf(' ') != -1)
                        if (text.LastIndexOf(' ') == text.Length - 1)
                            text = text.Substring(0, text.Length - 1);
                    // This is the change in line length used to shift later segments. For example,
                    // a 7-character text replacing a 10-character line gives -3.
                    int diffLength = text.Length - editor.Document.GetText(offset, length).Length;
                    editor.Document.Remove(offset, length);
                    editor.Document.Insert(offset, text);
                    // The program model is resynchronized with the edited document so it holds the
                    // same text.
                    editor.IsoProgram.UpdateText(editor.Document.Text);
                    IsoDiff.RemoveDiffItem(_Line);
                    IsoDiff.UpdateOffsetSegments(_Line, diffLength, !_IsLeft);
                }
            }
        }

        public List<double> FontsSizes
        {
            get { return fontsSizes; }
            set { fontsSizes = value; }
        }

        public double SelectedFontSize
        {
            get
            {
                return selectedFontSize;
            }
            set
            {
                selectedFontSize = value;
                // The editors are updated with the current comment flag, so changing the size
                // keeps comment visibility as it is.
                SetFontSizeAndWithCommentValues(IsWithComment);
                OnPropertyChanged("SelectedFontSize");
            }
        }

        public IsoDiff IsoDiff
        {
            get
            {
                return isoDiff;
            }
            set
            {
                isoDiff = value;
                OnPropertyChanged("IsoDiff");
            }
        }

        public bool IsWithComment
        {
            get
            {
                return isWithComment;
            }
            set
            {
                isWithComment = value;
                // The editors are refreshed first, then the diff's count is updated for the new
                // flag; IsoDiff must not be null here.
                SetFontSizeAndWithCommentValues(value);
                IsoDiff.UpdateNbDiff(value);
                OnPropertyChanged("IsWithComment");
            }
        }

        public ObservableCollection<IsoEditor> Editors
        {
            get
            {
                return editors;
            }
            set
            {
                editors = value;
                OnPropertyChanged("Editors");
            }
        }
        
        /// <summary>
        /// It starts with an empty delegate, so OnPropertyChanged can raise it even with no
        /// subscribers.
        /// </summary>
        public override event PropertyChangedEventHandler PropertyChanged = delegate { };

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>
        /// Only the IsoDiff is disposed; the editors in the collection are not.
        /// </summary>
        public void Dispose()
        {
            IsoDiff.Dispose();
        }
    }
}
