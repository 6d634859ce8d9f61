/*
 * Hosts a MindFusion WPF diagram that shows program successions as nodes and event links.
 * Dependency properties carry the part file, the document, the graph mode and the live machining
 * state into the control, and each is registered with a static change callback that routes to the
 * owning instance. The constructor builds empty collections for nodes, links, errors and events,
 * then sets up the diagram. Two events let hosts subscribe for full-analysis requests and program
 * edits through private delegate fields.
 */
using MindFusion.Diagramming.Layout;
using MindFusion.Diagramming.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Singletons;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Succession;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using Obnotec.TISIS.Document;
using LocalizationLang = TISIS.Localization.Lang;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    /// <summary>
    /// Represent a UI to use succession graphs.
    /// </summary>
    public partial class SuccessionGraphControl : UserControl, IDisposable
    {
        #region Private and Internal fields

        /// <summary>
        /// Eight anchor points as fractions of the node's width and height: the four edge
        /// midpoints, then four points inset by 1/6 (about 0.167) from each corner, so the far
        /// inset is 1 - 1/6, about 0.833. Every point accepts both incoming and outgoing links.
        /// </summary>
        private readonly static AnchorPattern m_DefaultAnchorPattern = new AnchorPattern(
            new[] {
                new AnchorPoint(0, 0.5, true, true, MarkStyle.Center),
                new AnchorPoint(0.5, 0, true, true, MarkStyle.Center),
                new AnchorPoint(1, 0.5, true, true, MarkStyle.Center),
                new AnchorPoint(0.5, 1, true, true, MarkStyle.Center),
                new AnchorPoint(1.0 / 6, 1.0 / 6, true, true, MarkStyle.Center),
                new AnchorPoint(1 - 1.0 / 6, 1.0 / 6, true, true, MarkStyle.Center),
                new AnchorPoint(1.0 / 6, 1 - 1.0 / 6, true, true, MarkStyle.Center),
                new AnchorPoint(1 - 1.0 / 6, 1 - 1.0 / 6, true, true, MarkStyle.Center),
            });

        /// <summary>
        /// Start-node variant with only four points: the top and bottom midpoints and the two upper
        /// inset points at 1/6 and 5/6 across. It has no left or right midpoint and no lower inset
        /// point, so start-node links can attach only at these spots.
        /// </summary>
        private readonly static AnchorPattern m_StartNodeAnchorPattern = new AnchorPattern(
            new[] {
                new AnchorPoint(0.5, 0, true, true, MarkStyle.Center),
                new AnchorPoint(0.5, 1, true, true, MarkStyle.Center),
                new AnchorPoint(1.0 / 6, 1.0 / 6, true, true, MarkStyle.Center),
                new AnchorPoint(1 - 1.0 / 6, 1.0 / 6, true, true, MarkStyle.Center),
            });

        /// <summary>
        /// Created empty in the instance constructor, as are the event link, error and event
        /// collections below, so none of them is null once the control exists.
        /// </summary>
        ObservableCollection<ProgramNodeView> programNodes;

        ObservableCollection<SuccessionEventLink> eventLinks;

        List<EnumSuccessionEvent> AvailableEvents;

        ObservableCollection<SuccessionLinkError> LinkErrors;

        /// <summary>
        /// This flag and the two below start from ResourceReader values in the constructor, where
        /// any nonzero integer becomes true.
        /// </summary>
        bool isDeleting;

        bool isAutoLayoutEnabled;

        bool hasItems;

        MindFusion.Diagramming.Wpf.DiagramNode rootNode;

        /// <summary>
        /// Backing delegate for RequireFullAnalysisEvent. It is null until the first handler is
        /// added and becomes null again once the last handler is removed.
        /// </summary>
        private RequireFullAnalysisHandler fullAnalysisHandler;

        private EditProgramHandler editProgramHandler;

        /// <summary>
        /// Explicit accessors store subscribers in fullAnalysisHandler instead of a
        /// compiler-generated field. Adding the same handler twice registers it twice, and removing
        /// one that was never added does nothing.
        /// </summary>
        public event RequireFullAnalysisHandler RequireFullAnalysisEvent
        {
            add { fullAnalysisHandler += value; }
            remove { fullAnalysisHandler -= value; }
        }

        /// <summary>
        /// Same pattern as RequireFullAnalysisEvent, backed by editProgramHandler.
        /// </summary>
        public event EditProgramHandler EditProgramEvent
        {
            add { editProgramHandler += value; }
            remove { editProgramHandler -= value; }
        }

        Obnotec.TISIS.Database.MachinePtoBase machinePto;
        #endregion

        #region XAML / Dependency Fields

        /// <summary>
        /// Represent the bind to the part file
        /// </summary>
        public static readonly DependencyProperty PartFileProperty;

        /// <summary>
        /// Determinate the current mode of the control
        /// </summary>
        public static readonly DependencyProperty SuccessionGraphModeProperty;

        /// <summary>
        /// Current machining program.
        /// </summary>
        public static readonly DependencyProperty CurrentMachiningProgramProperty;

        /// <summary>
        /// Current machining consumed time
        /// </summary>
        public static readonly DependencyProperty CurrentMachiningTimeProperty;

        /// <summary>
        /// Current program consumed time
        /// </summary>
        public static readonly DependencyProperty CurrentProgramTimeProperty;

        /// <summary>
        /// Next program sucession after the current machining program;
        /// </summary>
        public static readonly DependencyProperty NextProgramSuccessionProperty;

        /// <summary>
        /// Represent the bind to the wpf document
        /// </summary>
        public static readonly DependencyProperty DocumentProperty;

        /// <summary>
        /// Represent if it has to be stopped on the end of the cycle
        /// </summary>
        public static readonly DependencyProperty IsStoppedEndCycleProperty;

        /// <summary>
        /// Represent the dock alignment in the part view.
        /// </summary>
        public static readonly DependencyProperty DockAlignmentProperty;


        #endregion

        #region Constructors

        /// <summary>
        /// The object's collections and flags exist before the diagram setup calls that follow.
        /// </summary>
        public SuccessionGraphControl()
        {
            // This must run first because it creates the XAML-named diagram element, which the
            // calls below pass to helpers. Moving it later would hand them a null reference.
            InitializeComponent();
            programNodes = new ObservableCollection<ProgramNodeView>();
            eventLinks = new ObservableCollection<SuccessionEventLink>();
            LinkErrors = new ObservableCollection<SuccessionLinkError>();
            AvailableEvents = new List<EnumSuccessionEvent>();
            // Each integer read here is treated as a boolean, where zero means false.
            isDeleting = ResourceReader.ReadInt32(42044) != 0;
            hasItems = ResourceReader.ReadInt32(42048) != 0;
            isAutoLayoutEnabled = ResourceReader.ReadInt32(42052) != 0;
            Singleton115.Invoke(InstanceHolder88.Invoke(diagram), ResourceReader.ReadInt32(42056) != 0);
            // These two calls pass the same derived object from the diagram, each with a
            // ModifierKeyAction value cast from an integer resource.
            SingletonHolder125.Invoke(SingletonHolder071.Invoke(diagram), (ModifierKeyAction)ResourceReader.ReadInt32(42060));
            InstanceHolder793.Invoke(SingletonHolder071.Invoke(diagram), (ModifierKeyAction)ResourceReader.ReadInt32(42064));
            Holder1272.Invoke(diagram, SingletonHolder06721.Invoke());
            SingletonHolder0933.Invoke(StringResources.ReadInternedString(104547));
        }

        /// <summary>
        /// The static constructor runs before any instance is built, so all nine properties are
        /// registered before InitializeComponent applies XAML bindings to them. Each property name
        /// comes from StringResources, and each metadata object carries the default value, options
        /// and callbacks.
        /// </summary>
        static SuccessionGraphControl()
        {
            // The default is null, and a change calls PartFileChangedCallback.
            PartFileProperty = DependencyProperty.Register(
                StringResources.ReadInternedString(5504),
                typeof(Obnotec.DNCLib.Part.Data.PartFile),
                typeof(SuccessionGraphControl),
                new FrameworkPropertyMetadata(null, (FrameworkPropertyMetadataOptions)ResourceReader.ReadInt32(42460), new PropertyChangedCallback(PartFileChangedCallback)));

            // The default mode is an enum value cast from an integer resource.
            SuccessionGraphModeProperty = DependencyProperty.Register(
                StringResources.ReadInternedString(104805),
                typeof(EnumSuccessionGraphMode),
                typeof(SuccessionGraphControl),
                new FrameworkPropertyMetadata((EnumSuccessionGraphMode)ResourceReader.ReadInt32(42464), (FrameworkPropertyMetadataOptions)ResourceReader.ReadInt32(42468), new PropertyChangedCallback(SuccessionGraphModeChangedCallback)));

            CurrentMachiningProgramProperty = DependencyProperty.Register(
                StringResources.ReadInternedString(104844),
                typeof(Program),
                typeof(SuccessionGraphControl),
                new FrameworkPropertyMetadata(null, (FrameworkPropertyMetadataOptions)ResourceReader.ReadInt32(42472), new PropertyChangedCallback(CurrentMachiningProgramChangedCallback)));

            // Both time properties take double defaults read by ResourceReader.ReadDouble, with
            // their options read from the following offset.
            CurrentMachiningTimeProperty = DependencyProperty.Register(
                StringResources.ReadInternedString(104891),
                typeof(double),
                typeof(SuccessionGraphControl),
                new FrameworkPropertyMetadata(ResourceReader.ReadDouble(42476), (FrameworkPropertyMetadataOptions)ResourceReader.ReadInt32(42484), new PropertyChangedCallback(CurrentMachiningTimeChangedCallback)));

            CurrentProgramTimeProperty = DependencyProperty.Register(
                StringResources.ReadInternedString(104932),
                typeof(double),
                typeof(SuccessionGraphControl),
                new FrameworkPropertyMetadata(ResourceReader.ReadDouble(42488), (FrameworkPropertyMetadataOptions)ResourceReader.ReadInt32(42496), new PropertyChangedCallback(CurrentProgramTimeChangedCallback)));

            NextProgramSuccessionProperty = DependencyProperty.Register(
                StringResources.ReadInternedString(104969),
                typeof(ProgramSuccessionLink),
                typeof(SuccessionGraphControl),
                new FrameworkPropertyMetadata(null, (FrameworkPropertyMetadataOptions)ResourceReader.ReadInt32(42500), new PropertyChangedCallback(NextProgramSuccessionChangedCallback)));

            // Only this registration adds a CoerceValueCallback, so every value set on Document
            // goes through CoerceDocument before DocumentChangedCallback sees it.
            DocumentProperty = DependencyProperty.Register(
                StringResources.ReadInternedString(7878),
                typeof(ProgramDocumentBase),
                typeof(SuccessionGraphControl),
                new FrameworkPropertyMetadata(null, (FrameworkPropertyMetadataOptions)ResourceReader.ReadInt32(42504), new PropertyChangedCallback(DocumentChangedCallback), new CoerceValueCallback(CoerceDocument)));

            IsStoppedEndCycleProperty = DependencyProperty.Register(
                StringResources.ReadInternedString(105012),
                typeof(bool),
                typeof(SuccessionGraphControl),
                new FrameworkPropertyMetadata(ResourceReader.ReadInt32(42508) != 0, (FrameworkPropertyMetadataOptions)ResourceReader.ReadInt32(42512), new PropertyChangedCallback(IsStoppedEndCycleChangedCallback)));

            // Uses plain PropertyMetadata, so no framework options such as layout or inheritance
            // flags apply to DockAlignment, unlike the other eight registrations.
            DockAlignmentProperty = DependencyProperty.Register(
                StringResources.ReadInternedString(22781),
                typeof(Dock),
                typeof(SuccessionGraphControl),
                new PropertyMetadata((Dock)ResourceReader.ReadInt32(42516), new PropertyChangedCallback(DockAlignmentPropertyChangedCallback)));
        }

        #endregion

        #region Dependency Callbacks

        /// <summary>
        /// Called by WPF when DockAlignment changes, so the event selector can be rebuilt for the
        /// new docking side.
        /// </summary>
        private static void DockAlignmentPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            // The sender is cast with `as`, so a sender that is not this control type becomes null
            // and the change is ignored instead of throwing.
            SuccessionGraphControl control = _DependencyObject as SuccessionGraphControl;
            if (control != null)
            {
                // The selector is refreshed on the instance that raised the change, never on other
                // instances, since the callback is static and shared.
                control.RefreshEventSelector();
            }
        }

        private static void PartFileChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
        }

        #endregion
    }
}
