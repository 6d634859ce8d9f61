/*
 * Exposes the succession graph control's bindable state and reacts to its changes: document, part
 * file, graph mode, the current machining program, times, the stop flag and the next succession
 * link. Setting Document (or SuccessionGraphMode while both PartFile and Document are set) calls
 * Initialize, which fills the programNodes and eventLinks collections that the other callbacks
 * later restyle. Playback properties only recolour existing nodes and links or refresh node
 * appearance, without rebuilding. Program view model changes are queued on the dispatcher as a
 * full RebuildDiagram. A static helper builds a separate, unattached Diagram of a document for
 * printing.
 */
#region

using MindFusion.Diagramming.Wpf;
using MindFusion.Diagramming.Wpf.Layout;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Succession;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document.Succession;

#endregion

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Properties;
using Obnotec.TISIS.Document;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    /// <summary>
    /// Interaktionslogik für SuccessionGraphControl.xaml
    /// </summary>
    public partial class SuccessionGraphControl : UserControl, IDisposable
    {
        #region Properties

        /// <summary>
        /// True while auto layout is enabled or a deletion is in progress; the SuccessionErrors
        /// setter checks it so that Analyze is not run on a graph that is still changing.
        /// </summary>
        public bool SuspendAnalyze
        {
            get
            {
                return isAutoLayoutEnabled || isDeleting;
            }
        }

        /// <summary>
        /// Wrapper over a dependency property, like the other accessors below, so the value can be
        /// bound and styled from XAML; any change callback runs from SetValue, not from code in the
        /// setter.
        /// </summary>
        public Dock DockAlignment
        {
            get
            {
                return (Dock)GetValue( DockAlignmentProperty );
            }
            set
            {
                SetValue( DockAlignmentProperty, value );
            }
        }

        #region PartFile

        /// <summary>
        /// Besides outside binding, DocumentChangedCallback assigns this from the new document
        /// before initializing.
        /// </summary>
        public PartFile PartFile
        {
            get
            {
                return (PartFile)GetValue( PartFileProperty );
            }
            set
            {
                SetValue( PartFileProperty, value );
            }
        }

        #endregion

        #region Document

        public ProgramDocumentBase Document
        {
            get
            {
                return (ProgramDocumentBase)GetValue( DocumentProperty );
            }
            set
            {
                SetValue( DocumentProperty, value );
            }
        }

        #endregion

        public EnumSuccessionGraphMode SuccessionGraphMode
        {
            get
            {
                return (EnumSuccessionGraphMode)GetValue( SuccessionGraphModeProperty );
            }
            set
            {
                SetValue( SuccessionGraphModeProperty, value );
            }
        }

        public Program CurrentMachiningProgram
        {
            get
            {
                return (Program)GetValue( CurrentMachiningProgramProperty );
            }
            set
            {
                SetValue( CurrentMachiningProgramProperty, value );
            }
        }

        public double CurrentMachiningTime
        {
            get
            {
                return (double)GetValue( CurrentMachiningTimeProperty );
            }
            set
            {
                SetValue( CurrentMachiningTimeProperty, value );
            }
        }

        public double CurrentProgramTime
        {
            get
            {
                return (double)GetValue( CurrentProgramTimeProperty );
            }
            set
            {
                SetValue( CurrentProgramTimeProperty, value );
            }
        }

        public bool IsStoppedEndCycle
        {
            get
            {
                return (bool)GetValue( IsStoppedEndCycleProperty );
            }
            set
            {
                SetValue( IsStoppedEndCycleProperty, value );
            }
        }

        public ProgramSuccessionLink NextProgramSuccession
        {
            get
            {
                return (ProgramSuccessionLink)GetValue( NextProgramSuccessionProperty );
            }
            set
            {
                SetValue( NextProgramSuccessionProperty, value );
            }
        }

        /// <summary>
        /// Not a dependency property: it reads and writes the LinkErrors field directly, so
        /// assigning it raises no change notification by itself.
        /// </summary>
        public ObservableCollection<SuccessionLinkError> SuccessionErrors
        {
            get
            {
                return LinkErrors;
            }
            set
            {
                LinkErrors = value;
                // Each assignment reruns the analysis unless SuspendAnalyze is true; errors set
                // during layout or deletion wait for a later Analyze call.
                if ( !SuspendAnalyze )   Analyze();
            }
        }

        #endregion

        #region Printing

        /// <summary>
        /// Builds a fresh Diagram that is independent of any control instance, always in Edit mode,
        /// with in-place editing, self loops and anchors turned off. The steps run in order: start
        /// node, one node per document program, event links from the part file's succession links,
        /// then BuildGraph lays them out using the stored succession graph.
        /// </summary>
        public static Diagram CreateDiagramForPrinting( ProgramDocumentBase _Document )
        {
            var _ProgramNodes = new ObservableCollection<ProgramNodeView>();
            var _EventLinks = new ObservableCollection<SuccessionEventLink>();
            var _Diagram = new Diagram();
            _Diagram.AllowInplaceEdit = false;
            _Diagram.AllowSelfLoops = false;
            _Diagram.ShowAnchors = ShowAnchors.Never;

            var _StartNode = CreateProgramNode( _Diagram, EnumSuccessionGraphMode.Edit );
            AddProgramNodes( _Diagram, _Document.Programs.ToList(), _ProgramNodes, _StartNode, EnumSuccessionGraphMode.Edit );
            BuildSuccessionLinks( _Diagram, _Document.PartFile.ProgramSuccession.Links.ToList(), _ProgramNodes, _EventLinks );
            BuildGraph( _Diagram, _StartNode, _Document.PartFile.ProgramSuccessionGraph, _EventLinks );

            // Shrinks the diagram to its items with a margin of 10, then moves the left edge to x
            // = 0 while keeping the top and size. For example, bounds of (35, 20, 400, 300) become
            // (0, 20, 400, 300).
            _Diagram.ResizeToFitItems( 10 );
            var _Bounds = _Diagram.Bounds;
            var _TopLeft = new Point( 0, _Bounds.Top );
            _Bounds = _Diagram.Bounds;
            _Diagram.Bounds = new Rect( _TopLeft, _Bounds.Size );
            _Bounds = _Diagram.Bounds;
            // Measures with the final bounds so the diagram has a layout size before it is
            // printed.
            _Diagram.Measure( _Bounds.Size );
            return _Diagram;
        }

        #endregion

        #region DependecyProperty-Callbacks

        /// <summary>
        /// A mode change needs a full rebuild, which only happens when both PartFile and Document
        /// are set; otherwise the new mode takes effect on the next Initialize.
        /// </summary>
        static void SuccessionGraphModeChangedCallback( DependencyObject _DependencyObject,
            DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs )
        {
            var _SuccessionGraph = _DependencyObject as SuccessionGraphControl;
            if ( _SuccessionGraph == null )
            {
                return;
            }

            if ( _SuccessionGraph.PartFile != null
                  && _SuccessionGraph.Document != null )
            {
                _SuccessionGraph.Initialize( _SuccessionGraph.PartFile, _SuccessionGraph.Document );
            }
        }

        static void CurrentMachiningProgramChangedCallback( DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs )
        {
            var _SuccessionGraph = _DependencyObject as SuccessionGraphControl;
            if ( _SuccessionGraph == null )
            {
                return;
            }

            // Every node is reset to its default brush and node appearance is refreshed first, then
            // only the node of the current program gets the selected playback brush.
            foreach ( var _ItemView in _SuccessionGraph.programNodes )
            {
                // The default brush comes from an application resource; the "as Brush" cast leaves
                // the node brush null if the resource is not a Brush.
                _ItemView.Brush = Application.Current.FindResource( "MindFusion.Diagramming.LightForeground" ) as Brush;
            }
            _SuccessionGraph.UpdateNodeAppearance();
            foreach ( var _ItemView in _SuccessionGraph.programNodes )
            {
                // Compares by reference to the current program; a null CurrentMachiningProgram
                // matches only nodes whose Program is also null.
                if ( _ItemView.Program != _SuccessionGraph.CurrentMachiningProgram )  continue;
                _ItemView.Brush = Application.Current.FindResource( "LogPlaybackNodeBlockSelected" ) as Brush;
            }
        }

        /// <summary>
        /// Only node appearance depends on the machining time, so no links or layout are touched
        /// here.
        /// </summary>
        static void CurrentMachiningTimeChangedCallback( DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs )
        {
            var _SuccessionGraph = _DependencyObject as SuccessionGraphControl;
            if ( _SuccessionGraph == null )
            {
                return;
            }

            _SuccessionGraph.UpdateNodeAppearance();
        }

        /// <summary>
        /// Like the machining time callback, a program time change only refreshes node appearance.
        /// </summary>
        static void CurrentProgramTimeChangedCallback( DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs )
        {
            var _SuccessionGraph = _DependencyObject as SuccessionGraphControl;
            if ( _SuccessionGraph == null )
            {
                return;
            }

            _SuccessionGraph.UpdateNodeAppearance();
        }

        /// <summary>
        /// Restyles every event link: the one whose Source is the new NextProgramSuccession gets
        /// the playback brush, stroke thickness 2 and head size 12; all others go back to black,
        /// thickness 1 and head size 8. Resetting every link clears the highlight left on the
        /// previously selected one.
        /// </summary>
        static void NextProgramSuccessionChangedCallback( DependencyObject _DependencyObject,
            DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs )
        {
            var _SuccessionGraph = _DependencyObject as SuccessionGraphControl;
            if ( _SuccessionGraph == null )
            {
                return;
            }

            foreach ( var _Link in _SuccessionGraph.eventLinks )
            {
                if ( _Link.Source == _SuccessionGraph.NextProgramSuccession )
                {
                    _Link.Link.Brush = Application.Current.FindResource( "LogPlaybackNextProgramSuccession" ) as Brush;
                    _Link.Link.Stroke = Application.Current.FindResource( "LogPlaybackNextProgramSuccession" ) as Brush;
                    _Link.Link.HeadBrush = Application.Current.FindResource( "LogPlaybackNextProgramSuccession" ) as Brush;
                    _Link.Link.HeadStroke = Application.Current.FindResource( "LogPlaybackNextProgramSuccession" ) as Brush;
                    _Link.Link.StrokeThickness = 2;
                    _Link.Link.HeadShapeSize = 12;
                }
                else
                {
                    _Link.Link.Brush = Application.Current.FindResource( "SuccessionGraph.EventLinkBlack" ) as Brush;
                    _Link.Link.Stroke = Application.Current.FindResource( "SuccessionGraph.EventLinkBlack" ) as Brush;
                    _Link.Link.HeadBrush = Application.Current.FindResource( "SuccessionGraph.EventLinkBlack" ) as Brush;
                    _Link.Link.HeadStroke = Application.Current.FindResource( "SuccessionGraph.EventLinkBlack" ) as Brush;
                    _Link.Link.StrokeThickness = 1;
                    _Link.Link.HeadShapeSize = 8;
                }
                // Repaint is called on each link so the brush and size changes show at once.
                _Link.Link.Repaint();
            }
        }

        static void DocumentChangedCallback( DependencyObject _DependencyObject,
            DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs )
        {
            var _SuccessionGraph = _DependencyObject as SuccessionGraphControl;
            if ( _SuccessionGraph == null )
            {
                return;
            }

            // Handlers are removed from the current nodes before Initialize replaces them;
            // otherwise the old view models would keep triggering rebuilds of this control.
            foreach ( var _Node in _SuccessionGraph.programNodes )
            {
                if ( _Node.ProgramViewModel == null )  continue;
                _Node.ProgramViewModel.PropertyChanged -= _SuccessionGraph.ProgramViewModelOnPropertyChanged;
            }

            if ( _SuccessionGraph.Document != null )
            {
                // PartFile is taken from the document so the two always describe the same part
                // before Initialize runs.
                _SuccessionGraph.PartFile = _SuccessionGraph.Document.PartFile;
                _SuccessionGraph.Initialize( _SuccessionGraph.PartFile, _SuccessionGraph.Document );

                // Subscribes to the view models of the nodes Initialize just created; nodes
                // without a view model are skipped.
                foreach ( var _Node in _SuccessionGraph.programNodes )
                {
                    if ( _Node.ProgramViewModel == null )   continue;
                    _Node.ProgramViewModel.PropertyChanged += _SuccessionGraph.ProgramViewModelOnPropertyChanged;
                }

                // When Document becomes null, only the unsubscription above runs; the existing
                // nodes, PartFile and machinePto stay as they were.
                _SuccessionGraph.machinePto = _SuccessionGraph.Document.MachinePtoBase;
            }
        }

        #endregion

        #region BindingCallbacks

        /// <summary>
        /// Coercion callback: the value is returned unchanged, and the method is used only for its
        /// side effect of re-linking each node to the view model of the same Program in the
        /// Document read here. Returns early when that Document is null or the object is not this
        /// control.
        /// </summary>
        static object CoerceDocument( DependencyObject _DependencyObject, object _BaseValue )
        {
            var _ProgramNodeView = _DependencyObject as SuccessionGraphControl;
            if ( _ProgramNodeView == null || _ProgramNodeView.Document == null )
            {
                return _BaseValue;
            }
            foreach ( var _Node in _ProgramNodeView.programNodes )
            {
                if ( _Node.ProgramViewModel != null )
                {
                    // Unsubscribing before reassigning keeps each view model at one handler and
                    // drops handlers on view models that no longer match.
                    _Node.ProgramViewModel.PropertyChanged -= _ProgramNodeView.ProgramViewModelOnPropertyChanged;
                }
                // FirstOrDefault sets the node's view model to null when the document has no
                // matching program, and the node then gets no subscription.
                _Node.ProgramViewModel = _ProgramNodeView.Document.Programs.FirstOrDefault( _Element => _Element.Program == _Node.Program );
                if ( _Node.ProgramViewModel != null )
                {
                    _Node.ProgramViewModel.PropertyChanged += _ProgramNodeView.ProgramViewModelOnPropertyChanged;
                }
            }
            return _BaseValue;
        }

        /// <summary>
        /// Any property change on any subscribed program view model queues a full RebuildDiagram on
        /// the application dispatcher. BeginInvoke runs it later and asynchronously, so several
        /// quick changes queue several rebuilds.
        /// </summary>
        void ProgramViewModelOnPropertyChanged( object _Sender, PropertyChangedEventArgs _E )
        {
            Action _EventHandler = ( ) => RebuildDiagram( );
            Application.Current.Dispatcher.BeginInvoke( _EventHandler );
        }

        #endregion
        /// <summary>
        /// The stop-at-end-of-cycle flag only affects node appearance, so the callback just
        /// refreshes it.
        /// </summary>
        private static void IsStoppedEndCycleChangedCallback( DependencyObject _DependencyObject,
            DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs )
        {
            var _SuccessionGraph = _DependencyObject as SuccessionGraphControl;
            if ( _SuccessionGraph == null )
            {
                return;
            }
            _SuccessionGraph.UpdateNodeAppearance( );
        }
    }
}
