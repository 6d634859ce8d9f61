/*
 * Exposes the editor control's settings as dependency-property wrappers and pushes changes to
 * every program editor. Changing IsMachining or IsSynchronizationDisabled walks all editors
 * grouped in ProgramTreeViewProgramEditors and finishes with RefreshProgramEditorHeaderStyle.
 * Re-enabling synchronization reinstalls the main highlighting transformer and rebuilds each
 * editor's energy-optimal line lists. BigScrollBarMode and MultiScrollEnabled both lead to
 * RefreshScrollBarWidth, which resizes scroll bars in the flat ProgramEditors list.
 * NewAnalyzeRequired stores its subscribers in the SyncStateChangedHandler field.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Obnotec.DNCLib.Part.Data;
using ISOTextEditor.Highlighting;
using ISOTextEditor.Margins;

namespace ISOTextEditor
{
    /// <summary>
    /// Interaction logic for ISOProgramEditor.xaml
    /// </summary>
    public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable
    {
        public bool HasWorkingMargin
        {
            get { return (bool)GetValue(HasWorkingMarginProperty); }
            set { SetValue(HasWorkingMarginProperty, value); }
        }

        /// <summary>
        /// WPF has already stored the new value when this runs, so reading IsMachining below gives
        /// the value just set rather than the old one.
        /// </summary>
        private static void IsMachiningPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            ISOProgramEditor mISOProgramEditor = _DependencyObject as ISOProgramEditor;
            if (mISOProgramEditor != null)
            {
                if (mISOProgramEditor.ProgramTreeViewProgramEditors != null)
                {
                    // ProgramTreeViewProgramEditors holds groups whose Value is a sequence of
                    // editors; SelectMany flattens them so every editor in every group is visited.
                    IEnumerator<ProgramEditor> mIEnumeratorProgramEditor = mISOProgramEditor.ProgramTreeViewProgramEditors.SelectMany(_E => _E.Value).GetEnumerator();
                    while (mIEnumeratorProgramEditor.MoveNext())
                    {
                        ProgramEditor mProgramEditor = mIEnumeratorProgramEditor.Current;
                        if (mISOProgramEditor.IsMachining)
                        {
                            mProgramEditor.UpdateLayout();
                            mProgramEditor.MasterEditor.BringLineIntoView(mProgramEditor.MasterEditor.Text.Length != 0 ? 1 : 0);
                        }
                        // Editors stay editable only while not machining and only when hosted
                        // directly in a TabItem; any other parent keeps them read-only even after
                        // machining ends.
                        mProgramEditor.IsReadOnly = mISOProgramEditor.IsMachining || !(mProgramEditor.Parent is TabItem);
                    }
                    mISOProgramEditor.RefreshProgramEditorHeaderStyle();
                }
            }
        }

        public bool IsMachining
        {
            get { return (bool)GetValue(IsMachiningProperty); }
            set { SetValue(IsMachiningProperty, value); }
        }

        public bool HasEnergyOptimization
        {
            get { return (bool)GetValue(HasEnergyOptimizationProperty); }
            set { SetValue(HasEnergyOptimizationProperty, value); }
        }

        public bool HasEditorHeader
        {
            get { return (bool)GetValue(HasEditorHeaderProperty); }
            set { SetValue(HasEditorHeaderProperty, value); }
        }

        /// <summary>
        /// True when the editor list exists and either holds at most four editors or the tab
        /// control already has an ItemsSource; for example, six editors with a null ItemsSource
        /// give false.
        /// </summary>
        public bool IsEditorReady
        {
            get
            {
                Boolean _Result = false;
                if (ProgramEditors != null)
                {
                    _Result = (ProgramEditors.Count <= 4 || (ProgramEditors.Count > 4 && ProgramTabControl.ItemsSource != null));
                }
                return _Result;
            }
        }

        public bool DisplayWarning
        {
            get { return (bool)GetValue(DisplayWarningProperty); }
            set { SetValue(DisplayWarningProperty, value); }
        }

        public bool IsCollapseVisible
        {
            get { return (bool)GetValue(IsCollapseVisibleProperty); }
            set { SetValue(IsCollapseVisibleProperty, value); }
        }

        /// <summary>
        /// Takes no action of its own beyond resizing scroll bars for the new mode.
        /// </summary>
        private static void BigScrollBarModePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            (_DependencyObject as ISOProgramEditor).RefreshScrollBarWidth();
        }

        /// <summary>
        /// Plain auto-property, not backed by a dependency property, so it cannot be bound or
        /// styled as a dependency property can.
        /// </summary>
        public FrameworkElement ToolSetToolTip
        {
            get;
            set;
        }

        /// <summary>
        /// Backed by a field rather than a dependency property; change notification goes through
        /// INotifyPropertyChanged instead.
        /// </summary>
        public bool MultiScrollEnabled
        {
            get { return m_MultiScrollEnabled; }
            set
            {
                m_MultiScrollEnabled = value;
                OnPropertyChanged(nameof(MultiScrollEnabled));
                ProgramEditor mFirstProgramEditor = ProgramEditors?.FirstOrDefault();
                if (mFirstProgramEditor != null && mFirstProgramEditor.MasterEditor != null)
                {
                    // Only the first editor's line-number margin is toggled: it is shown when
                    // multi-scroll is on or the program is single-channel, and collapsed
                    // otherwise.
                    UIElement mLineNumberMargin = mFirstProgramEditor.MasterEditor.TextArea.LeftMargins.FirstOrDefault(_M => _M is LineNumberMargin);
                    if (mLineNumberMargin != null && Program != null)
                    {
                        mLineNumberMargin.Visibility = (m_MultiScrollEnabled || !Program.IsMultiChannel) ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
                // Scroll bar widths depend on MultiScrollEnabled, so they are recomputed after
                // each assignment.
                RefreshScrollBarWidth();
            }
        }

        private static void IsSynchronizationDisabledPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            ISOProgramEditor mISOProgramEditor = _DependencyObject as ISOProgramEditor;
            // The false branch runs when synchronization is turned back on; it clears the cursor
            // line and forces layout before restyling the editors.
            if (!(Boolean)_DependencyPropertyChangedEventArgs.NewValue)
            {
                mISOProgramEditor.ProgramEditorCursorLineIndex = null;
                mISOProgramEditor.UpdateLayout();
                foreach (ProgramEditor mProgramEditor in mISOProgramEditor.ProgramTreeViewProgramEditors.Select(_TP => _TP.Value).SelectMany(_E => _E))
                {
                    // Embedded programs are drawn in dark gray and all other programs in black.
                    mProgramEditor.MasterEditor.Foreground = new SolidColorBrush(mProgramEditor.IsEmbeddedProgram ? Colors.DarkGray : Colors.Black);
                    // Inserting at index 0 puts this transformer first, so transformers that run
                    // later can still recolour what it sets.
                    mProgramEditor.TextArea.TextView.LineTransformers.Insert(0, mISOProgramEditor.m_ISOHighlighting);
                    mISOProgramEditor.RefreshColorizedSequenceMask(mProgramEditor);
                    List<CodeLine> mCodeLines = new List<CodeLine>();
                    foreach (Int32 mILineNumber in mProgramEditor.InNCEnergyOptimalLines)
                    {
                        if (mILineNumber < mProgramEditor.MasterEditor.Document.LineCount)
                        {
                            DocumentLine mDocumentLine = mProgramEditor.MasterEditor.Document.GetLineByNumber(mILineNumber + 1);
                            // Length receives the line's end offset rather than its length; a line
                            // at offset 11 with length 5 stores Offset 11 and Length 16.
                            mCodeLines.Add(new CodeLine
                            {
                                LineNumber = mDocumentLine.LineNumber,
                                Offset = mDocumentLine.Offset,
                                Length = mDocumentLine.Offset + mDocumentLine.Length
                            });
                        }
                    }
                    mProgramEditor.EnergyOptimalNCLines = mCodeLines;
                    mCodeLines = new List<CodeLine>();
                    // Repeats the same conversion for the Out list, whose result goes to
                    // EnergyOptimalCCLines.
                    foreach (Int32 mILineNumber in mProgramEditor.OutNCEnergyOptimalLines)
                    {
                        if (mILineNumber < mProgramEditor.MasterEditor.Document.LineCount)
                        {
                            DocumentLine mDocumentLine = mProgramEditor.MasterEditor.Document.GetLineByNumber(mILineNumber + 1);
                            mCodeLines.Add(new CodeLine
                            {
                                LineNumber = mDocumentLine.LineNumber,
                                Offset = mDocumentLine.Offset,
                                Length = mDocumentLine.Offset + mDocumentLine.Length
                            });
                        }
                    }
                    mProgramEditor.EnergyOptimalCCLines = mCodeLines;
                }
            }
            else
            {
                foreach (ProgramEditor mProgramEditor in mISOProgramEditor.ProgramTreeViewProgramEditors.Select(_TP => _TP.Value).SelectMany(_E => _E))
                {
                    // While synchronization is disabled, the sync-disabled highlighting is placed
                    // first in each editor's transformer list.
                    mProgramEditor.TextArea.TextView.LineTransformers.Insert(0, mISOProgramEditor.m_SyncDisabledISOHighlighting);
                    mISOProgramEditor.RefreshColorizedSequenceMask(mProgramEditor);
                }
            }
            mISOProgramEditor.RefreshProgramEditorHeaderStyle();
        }

        /// <summary>
        /// Handlers are kept in SyncStateChangedHandler; add and remove use a compare-exchange
        /// loop, so concurrent subscriptions retry instead of overwriting each other.
        /// </summary>
        public event EventHandler NewAnalyzeRequired
        {
            add
            {
                EventHandler _EventHandler;
                EventHandler _EventHandler2 = this.SyncStateChangedHandler;
                do
                {
                    _EventHandler = _EventHandler2;
                    EventHandler _EventHandler22 = (EventHandler)Delegate.Combine(_EventHandler, value);
                    // CompareExchange returns the field's previous value; if another thread
                    // changed it in the meantime, the loop rebuilds the delegate from that fresher
                    // value.
                    _EventHandler2 = System.Threading.Interlocked.CompareExchange(ref this.SyncStateChangedHandler, _EventHandler22, _EventHandler);
                }
                while (_EventHandler2 != (object)_EventHandler);
            }
            remove
            {
                EventHandler _EventHandler;
                EventHandler _EventHandler2 = this.SyncStateChangedHandler;
                do
                {
                    _EventHandler = _EventHandler2;
                    // Removing a handler that was never added leaves the delegate unchanged, and
                    // the loop still ends after one pass.
                    EventHandler _EventHandler22 = (EventHandler)Delegate.Remove(_EventHandler, value);
                    _EventHandler2 = System.Threading.Interlocked.CompareExchange(ref this.SyncStateChangedHandler, _EventHandler22, _EventHandler);
                }
                while (_EventHandler2 != (object)_EventHandler);
            }
        }

        public bool IsSynchronizationDisabled
        {
            get { return (bool)GetValue(IsSynchronizationDisabledProperty); }
            set { SetValue(IsSynchronizationDisabledProperty, value); }
        }

        /// <summary>
        /// Does nothing when ProgramEditors is null; only scroll bars inside the first ScrollViewer
        /// found under each editor's MasterEditor are resized.
        /// </summary>
        private void RefreshScrollBarWidth()
        {
            if (ProgramEditors != null)
            {
                // The last visible editor is the only one that may receive the "last" normal width
                // when big mode is off.
                ProgramEditor mLastProgramEditor = ProgramEditors.LastOrDefault(_P => _P.IsVisible);
                if (BigScrollBarMode)
                {
                    foreach (ProgramEditor mProgramEditor in ProgramEditors)
                    {
                        // Only bars whose width, truncated to a whole number, equals the default
                        // width are widened, so bars set to any other width are left alone; a bar
                        // 20.7 wide would match a default of 20.0.
                        foreach (ScrollBar mScrollBar in FindAllDescendant<ScrollBar>(FindDescendant<ScrollViewer>(mProgramEditor.MasterEditor)).Where(s => (Int32)s.Width == (Int32)(Double)ISOProgramEditor.ProgramEditorScrollBarDefaultWidthProperty.DefaultMetadata.DefaultValue))
                        {
                            if (MultiScrollEnabled)
                            {
                                // With multi-scroll on, every editor's matching bars get the
                                // "last" big width, not only the last editor's bars.
                                mScrollBar.SetValue(FrameworkElement.WidthProperty, ProgramEditorLastScrollBarBigWidth);
                            }
                            else
                            {
                                mScrollBar.SetValue(FrameworkElement.WidthProperty, ProgramEditorScrollBarBigWidth);
                            }
                        }
                    }
                }
                else
                {
                    foreach (ProgramEditor mProgramEditor in ProgramEditors)
                    {
                        // Leaving big mode only resets bars whose truncated width equals the
                        // default of the last-big-width property.
                        foreach (ScrollBar mScrollBar in FindAllDescendant<ScrollBar>(FindDescendant<ScrollViewer>(mProgramEditor.MasterEditor)).Where(s => (Int32)s.Width == (Int32)(Double)ISOProgramEditor.ProgramEditorLastScrollBarBigWidthProperty.DefaultMetadata.DefaultValue))
                        {
                            // The last visible editor gets the "last" normal width when
                            // multi-scroll is on; every other matching bar goes back to the plain
                            // normal width.
                            if (mProgramEditor == mLastProgramEditor)
                            {
                                if (MultiScrollEnabled)
                                {
                                    mScrollBar.SetValue(FrameworkElement.WidthProperty, ProgramEditorLastScrollBarNormalWidth);
                                }
                                else
                                {
                                    mScrollBar.SetValue(FrameworkElement.WidthProperty, ProgramEditorScrollBarNormalWidth);
                                }
                            }
                            else
                            {
                                mScrollBar.SetValue(FrameworkElement.WidthProperty, ProgramEditorScrollBarNormalWidth);
                            }
                        }
                    }
                }
            }
        }

        public bool BigScrollBarMode
        {
            get { return (bool)GetValue(BigScrollBarModeProperty); }
            set { SetValue(BigScrollBarModeProperty, value); }
        }

    }
}
