/*
 * A WPF user control that hosts AvalonEdit text editors for the programs of a part file. Its file,
 * program, settings and mode flags are dependency properties, many of them inherited down the
 * element tree, and their change callbacks push new values into the hosted editors. The
 * constructor reads the synchronized-editing setting, builds the XAML content, assigns default
 * settings, hooks two converters to textEditor3 and registers two highlighters with AvalonEdit's
 * shared manager. Editors are tracked per Program, and the IsEditable callback walks that map so
 * every tracked editor follows the control's editability.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using ISOTextEditor.Data;
using ISOTextEditor.Events;
using ISOTextEditor.Highlighting;
using ISOTextEditor.Margins;
using ISOTextEditor.Renderers;
using ISOTextEditor.Settings;
using ISOTextEditor.Utilities;
using Obnotec.DNCLib.Part.Data;
using Program = Obnotec.DNCLib.Part.Data.Program;

namespace ISOTextEditor
{
    public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable
    {
        #region private constants
        private const int ANALYZE_TIMEOUT = 300;
        private const int ANALYZE_TIMEOUT_TOUCH = 1000;
        #endregion

        #region members
        /// <summary>
        /// Editors for the program currently shown, as opposed to the per-program map below.
        /// </summary>
        private ObservableCollection< ProgramEditor > m_ProgramEditors;
        /// <summary>
        /// Maps each Program to the editors opened on it; the IsEditable callback flattens all of
        /// its values, so an editor must be in one of these collections to receive that update.
        /// </summary>
        private Dictionary< Program , ObservableCollection< ProgramEditor > > m_AllProgramEditors;
        private ISOHighlighter m_ISOHighlighting;
        private SynchroDisabledISOHighlighter m_SyncDisabledISOHighlighting;
        private TextEditor m_SelectedEditor;
        private ToolTip m_ToolTip;
        private bool m_ForceSynchronization;
        private bool m_MultiScrollEnabled;
        private HighlightAddedEmptyLineBackgroundRenderer m_EmptyLineBackgroundRenderer;
        /// <summary>
        /// Private delegate fields hold the combined subscribers of each handler and stay null
        /// while nobody is subscribed.
        /// </summary>
        private EventHandler SyncStateChangedHandler;
        private string m_LastFindString;
        private bool m_IsInGanttMode;
        private Guid m_AnalyzeCheckPointId;
        private bool m_SyncronizedEditor;
        private EventHandler< OperationEventArgs > OperationHandler;
        private EventHandler< OperationEventArgs > OperationCompletedHandler;
        /// <summary>
        /// Kept together with m_LastChangeDocument, because a change record's offsets only have
        /// meaning against the document it was raised on.
        /// </summary>
        private DocumentChangeEventArgs m_LastChange;
        private TextDocument m_LastChangeDocument;
        private EventHandler< MarginLineClickedEventArgs > MarginLineClickedHandler;
        private PropertyChangedEventHandler PropertyChangedHandlers;
        private EventHandler< AllProgramEditorListChangedEventArgs > AllProgramEditorListChangedHandler;
        private EventHandler RefreshHandler;
        private EventHandler< NewComplexOperationRequestEventArgs > NewComplexOperationRequestHandler;
        private EventHandler< EditComplexOperationRequestEventArgs > EditComplexOperationRequestHandler;
        #endregion

        #region Dependancy properties
        /// <summary>
        /// Defaults to true and is inherited, so child elements read the same value unless they set
        /// their own; the callback copies each new value into every tracked ProgramEditor.
        /// </summary>
        public static readonly DependencyProperty IsEditableProperty = DependencyProperty.Register ( "IsEditable" , typeof( bool ) , typeof( ISOProgramEditor ) , new FrameworkPropertyMetadata( true , FrameworkPropertyMetadataOptions.Inherits , new PropertyChangedCallback( IsEditablePropertyChangedCallback ) ) );
        public bool IsEditable
        {
            get { return (bool) GetValue( IsEditableProperty ); }
            set { SetValue( IsEditableProperty , value ); }
        }

        /// <summary>
        /// Uses plain metadata without Inherits, so it affects only this control.
        /// </summary>
        public static readonly DependencyProperty IsTouchModeProperty = DependencyProperty.Register ( "IsTouchMode" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( false ) );
        public bool IsTouchMode
        {
            get { return (bool) GetValue ( IsTouchModeProperty ); }
            set { SetValue ( IsTouchModeProperty , value ); }
        }

        public static readonly DependencyProperty IsBreakPointEnabledProperty = DependencyProperty.Register ( "IsBreakPointEnabled" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( false ) );
        public bool IsBreakPointEnabled
        {
            get { return (bool) GetValue ( IsBreakPointEnabledProperty ); }
            set { SetValue ( IsBreakPointEnabledProperty , value ); }
        }

        public static readonly DependencyProperty IsRestartPointEnabledProperty = DependencyProperty.Register ( "IsRestartPointEnabled" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( false ) );
        public bool IsRestartPointEnabled
        {
            get { return (bool) GetValue ( IsRestartPointEnabledProperty ); }
            set { SetValue ( IsRestartPointEnabledProperty , value ); }
        }

        public static readonly DependencyProperty HasTimeMarginProperty = DependencyProperty.Register ( "HasTimeMargin" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( false ) );
        public bool HasTimeMargin
        {
            get { return (bool) GetValue ( HasTimeMarginProperty ); }
            set { SetValue ( HasTimeMarginProperty , value ); }
        }

        public static readonly DependencyProperty HasWorkingMarginProperty = DependencyProperty.Register ( "HasWorkingMargin" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( false ) );

        public static readonly DependencyProperty IsMachiningProperty = DependencyProperty.Register ( "IsMachining" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( false , FrameworkPropertyMetadataOptions.Inherits , new PropertyChangedCallback ( IsMachiningPropertyChangedCallback ) ) );

        public static readonly DependencyProperty HasEnergyOptimizationProperty = DependencyProperty.Register ( "HasEnergyOptimization" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( false ) );

        public static readonly DependencyProperty HasEditorHeaderProperty = DependencyProperty.Register ( "HasEditorHeader" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( false , FrameworkPropertyMetadataOptions.Inherits , new PropertyChangedCallback ( IsMachiningPropertyChangedCallback ) ) );

        public static readonly DependencyProperty DisplayWarningProperty = DependencyProperty.Register ( "DisplayWarning" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( false ) );

        /// <summary>
        /// Inherited, so a value set on an ancestor reaches this control and its children without a
        /// binding.
        /// </summary>
        public static readonly DependencyProperty IsCollapseVisibleProperty = DependencyProperty.Register ( "IsCollapseVisible" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( false , FrameworkPropertyMetadataOptions.Inherits ) );

        public static readonly DependencyProperty BigScrollBarModeProperty = DependencyProperty.Register ( "BigScrollBarMode" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( false , FrameworkPropertyMetadataOptions.Inherits , new PropertyChangedCallback ( BigScrollBarModePropertyChangedCallback ) ) );

        /// <summary>
        /// These four use PropertyMetadata, so they default to true, are not inherited and have no
        /// change callback.
        /// </summary>
        public static readonly DependencyProperty UnlockComplexOperationsEnabledProperty = DependencyProperty.Register ( "UnlockComplexOperationsEnabled" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new PropertyMetadata ( true ) );

        public static readonly DependencyProperty CreateComplexOperationsEnabledProperty = DependencyProperty.Register ( "CreateComplexOperationsEnabled" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new PropertyMetadata ( true ) );

        public static readonly DependencyProperty EditComplexOperationsEnabledProperty = DependencyProperty.Register ( "EditComplexOperationsEnabled" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new PropertyMetadata ( true ) );

        public static readonly DependencyProperty ShowComplexOperationsContextMenuProperty = DependencyProperty.Register ( "ShowComplexOperationsContextMenu" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new PropertyMetadata ( true ) );

        public static readonly DependencyProperty IsSynchronizationDisabledProperty = DependencyProperty.Register ( "IsSynchronizationDisabled" , typeof ( bool ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( false , FrameworkPropertyMetadataOptions.Inherits , new PropertyChangedCallback ( IsSynchronizationDisabledPropertyChangedCallback ) ) );

        public static readonly DependencyProperty SynchronizationCodeElementProperty = DependencyProperty.Register ( "SynchronizationCodeElement" , typeof ( SynchronizationElement ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( default( SynchronizationElement ) , FrameworkPropertyMetadataOptions.Inherits , new PropertyChangedCallback ( SynchronizationCodeElementPropertyChangedCallback ) ) );

        /// <summary>
        /// File, Program and Settings all default to null, are inherited, and run a callback
        /// whenever the value changes.
        /// </summary>
        public static readonly DependencyProperty FileProperty = DependencyProperty.Register ( "File" , typeof ( PartFile ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( null , FrameworkPropertyMetadataOptions.Inherits , new PropertyChangedCallback ( FileChangedCallback ) ) );

        public static readonly DependencyProperty ProgramProperty = DependencyProperty.Register ( "Program" , typeof ( Program ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( null , FrameworkPropertyMetadataOptions.Inherits , new PropertyChangedCallback ( ProgramChangedCallback ) ) );

        public static readonly DependencyProperty SettingsProperty = DependencyProperty.Register ( "Settings" , typeof ( TextEditorSettings ) , typeof ( ISOProgramEditor ) , new FrameworkPropertyMetadata ( null , FrameworkPropertyMetadataOptions.Inherits , new PropertyChangedCallback ( SettingsChangedCallback ) ) );
        #endregion

        #region Constructors
        public ISOProgramEditor()
        {
            m_LastFindString = "";
            // Read before the XAML content exists, so the initial synchronized-editing choice
            // comes from saved application settings.
            m_SyncronizedEditor = Properties.Settings.Default.SynchronizedEditing;
            // Must run before the lines below, because textEditor3 and the other named elements
            // exist only after the XAML content is built.
            InitializeComponent ();
            // Replacing the null default with a new instance counts as a change, so
            // SettingsChangedCallback runs here during construction.
            Settings = new TextEditorSettings ();

            // Both converters receive textEditor3 only after InitializeComponent has created it;
            // bindings that use them before this point have no editor to work with.
            GanttChartLineVisibilityConverter.Initialize ( textEditor3 );
            GanttChartLineMarginVisibilityConverter.Initialize ( textEditor3 );

            // Both highlighters take this control, so they can read its current state when text is
            // coloured.
            m_ISOHighlighting = new ISOHighlighter ( this );
            m_SyncDisabledISOHighlighting = new SynchroDisabledISOHighlighter ( this );
            // HighlightingManager.Instance is process-wide, so every constructed control registers
            // again under the same names "ISO" and "SISO", both for the ".Programs" extension.
            HighlightingManager.Instance.RegisterHighlighting ( "ISO" , new[] { ".Programs" } , m_ISOHighlighting );
            HighlightingManager.Instance.RegisterHighlighting ( "SISO" , new[] { ".Programs" } , m_SyncDisabledISOHighlighting );
           
            // Focus is deferred to Loaded, because before that the control is not yet part of a
            // displayed element tree.
            Loaded += ISOProgramEditor_Loaded;
        }

        private void ISOProgramEditor_Loaded ( object sender , RoutedEventArgs e )
        {
            Focus ();
        }
        #endregion

        #region Dependancy properties callbacks
        /// <summary>
        /// Called by WPF after IsEditable changes on any instance; it reads the new value back
        /// through the property instead of from the event args.
        /// </summary>
        private static void IsEditablePropertyChangedCallback ( DependencyObject _DependencyObject , DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs )
        {
            var _ISOProgramEditor = (ISOProgramEditor) _DependencyObject;

            if ( _ISOProgramEditor != null )
            {
                // With no map of editors yet, the new value only stays on this control; editors
                // that are added to the map later are not updated by this callback.
                if ( _ISOProgramEditor.AllProgramEditors != null )
                {
                    // SelectMany joins the editor collections of all programs into one sequence;
                    // for example two programs with three and one editors give four assignments.
                    foreach ( var _ProgramEditor in _ISOProgramEditor.AllProgramEditors.SelectMany ( _E => _E.Value ) )
                    {
                        _ProgramEditor.IsEditable = _ISOProgramEditor.IsEditable;
                    }
                }
            }
        }
        #endregion
    }
}
