/*
 * Rebuilds a program succession diagram from a part and its document, and supports editing it.
 * Initialize detaches the change and undo/redo handlers, clears the diagram and the node
 * collection, and then adds a root node, one node per document program, the succession links and
 * the graph layout. It reattaches the edition handlers only in Edition mode. The rest of the code
 * sets the event selector's content and visibility by application mode, re-arranges the graph when
 * the selected events change, adds a new program through a rights check and an edit dialog, and
 * recolours the links from LinkErrors. The members share diagram, programNodes, eventLinks,
 * rootNode and GraphMode.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MindFusion.Diagramming.Wpf;
using Singletons;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Succession;
using Obnotec.TISIS.Controls.SuccessionEditor.EditionDialog;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Right;
using TISIS.Localization;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    /// <summary>
    /// Interaction logic for SuccessionGraphControl.xaml
    /// </summary>
    public partial class SuccessionGraphControl : UserControl, IDisposable
    {
        #region SuccessionGraphControl : Initialisation du contrôle

        /// <summary>
        /// Initializes the control with the given part and document.</summary>
        /// <param name="_Part">The part.</param>
        /// <param name="_Document">The document.</param>
        private void Initialize(PartFile _Part, ProgramDocumentBase _Document)
        {
            // Handlers are detached before the clears below so that emptying programNodes and the
            // diagram does not run the edition handlers. Because each handler is removed before it
            // may be added again, repeated calls do not stack subscriptions.
            programNodes.CollectionChanged -= ProgramNodeViewsOnCollectionChanged;
            eventLinks.CollectionChanged -= SuccessionEventLinksOnCollectionChanged;
            diagram.ActionUndone -= DiagramOnActionUndone;
            diagram.ActionRedone -= DiagramOnActionRedone;
            diagram.SizeChanged -= DiagramOnSizeChanged;

            diagram.ClearAll();

            // The root node is created after this clear, so rootNode is recreated on every call.
            programNodes.Clear();

            //Add Root Node "Debut"
            rootNode = CreateProgramNode(diagram, GraphMode);

            AddProgramNodes(diagram, _Document.Programs.ToList(), programNodes, rootNode, GraphMode);
            BuildSuccessionLinks(diagram, _Part.SuccessionLink.ProgramSuccessionLink.ToList(), programNodes, eventLinks);
            bool isEnoughPlace = BuildGraph(diagram, rootNode, _Part.SuccessionGraph, eventLinks);
            // SizeChanged is reattached in every graph mode, while the handlers below are
            // reattached only in Edition mode.
            diagram.SizeChanged += DiagramOnSizeChanged;

            if (GraphMode == EnumSuccessionGraphMode.Edition)
            {
                //Abonnement à la méthode qui récupère les post-it
                programNodes.CollectionChanged += ProgramNodeViewsOnCollectionChanged;
                eventLinks.CollectionChanged += SuccessionEventLinksOnCollectionChanged;
                diagram.ActionUndone += DiagramOnActionUndone;
                diagram.ActionRedone += DiagramOnActionRedone;

                ApplyNodeStyles();

                FitToWindow();
            }

            // Clearing the undo history after the rebuild means the user's first undo cannot reach
            // back into the steps recorded while the graph was being built.
            diagram.UndoManager.History.Clear();

            RefreshDiagram();
        }

        #endregion

        #region SuccessionGraphControl : Edition de la succession

        /// <summary>
        /// Updates the selection succession list.
        /// </summary>
        private void RefreshEventSelector()
        {
            // The available events are set for every mode. Visibility is set only for the two
            // pairs of modes below, and any other mode keeps its current visibility.
            eventSelector.SetAvailableEvents(Mode);

            if (Mode == ApplicationMode.NightWatch || Mode == ApplicationMode.BackupAnalysis)
            {
                eventSelector.SetVisible(ResourceReader.ReadInt32(41268));
            }
            else if (Mode == ApplicationMode.RemoteConnection || Mode == ApplicationMode.Simulation)
            {
                eventSelector.SetVisible(ResourceReader.ReadInt32(41280));
            }
        }

        #endregion SuccessionGraphControl : Edition de la succession

        #region Operations sur le graphe

        /// <summary>
        /// Execute the SelectEventControl value changed event handler.
        /// </summary>
        /// <param name="_Sender">The EventHandler sender.</param>
        /// <param name="_PropertyChangedEventArgs">The PropertyChangedEventHandler arguments.</param>
        private void SelectEventControlOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            // Senders that are not a SelectEventControl are ignored. For a matching sender, its
            // selected events replace AvailableEvents before the graph is re-arranged.
            SelectEventControl selectEventControl = _Sender as SelectEventControl;
            if (selectEventControl != null)
            {
                AvailableEvents = selectEventControl.SuccessionSuccessionSelectableEvents;
                ArrangeGraph();
            }
        }

        #endregion Operations sur le graphe

        #region Interface d'édition

        /// <summary>
        /// Creates a new program.
        /// </summary>
        public void CreateNewProgram()
        {
            // Vérifie que l'utilisateur a les droits pour ajouter un nouveau programme à la succession.
            if (!UserRightsManagementService.UserHasRightsForOption(UserRightsService.CurrentUserName, EnumApplicationOption.ctrlsPg_NewProgInSuc))
            {
                // A user without the option right may still go on if the password window grants
                // access. Refusal ends the method before any node or model change.
                bool isAuthorized = ExtendedAccessRightsService.Instance.ShowPasswordWindowLocalized(this,
                    UserRightsService.CurrentUserName,
                    UserRightsService.CurrentUserAccessLevel,
                    EnumApplicationOption.ctrlsPg_NewProgInSuc,
                    OptionStringNames.OptionGroupSequence,
                    OptionStringNames.ctrlsPg_NewProgInSuc
                    , Properties.Resources.CMD_NEW_PROGRAM_NAME);

                if (!isAuthorized)
                {
                    return;
                }
            }

            // The rights check runs before this test, so a user may be prompted even when the
            // graph is not in Edition mode, where nothing follows.
            if (GraphMode == EnumSuccessionGraphMode.Edition)
            {
                var programCreated = BuildProgram();

                var programViewModel = new ProgramViewModel { UnderlyingObject = programCreated };

                //Crée un PostIt
                ProgramNodeView programNodeView = CreateNodeView(diagram, programViewModel, GraphMode);
                // The edit window is given programNodes, so the dialog can work with the nodes
                // already in the graph.
                EditNodeWindow postIt = programNodeView.GetEditWindow(programNodes);


                //Paramètrage de la fenêtre d'ajout / modification d'un bloc de séquencement
                postIt.Owner = Application.Current.MainWindow;

                // Opens the Edit Node Dialog
                bool? dlgRes = postIt.ShowDialog();

                //Si la Posit à été crée (Ajout dans le Model)
                if (programNodeView.ProgramView != null)
                {
                    // A non-null ProgramView after the dialog is taken as the sign that the
                    // program was confirmed. Model changes are then bracketed by BeginUpdate and
                    // EndUpdate.
                    Document.UnderlyingObject.BeginUpdate();

                    CreateProgramInModel(programCreated, Document.UnderlyingObject);

                    // The result of PostitAddToModel is what marks the document modified. Its last
                    // argument is true only when the resource value read here is nonzero.
                    Document.UnderlyingObject.SetModified(PostitAddToModel(null, programCreated, diagram, programNodes, ResourceReader.ReadInt32(41292) != 0));

                    //Ajout le node au Model
                    diagram.Nodes.Add(programNodeView);
                    // The node is added both to the diagram and to programNodes. When Initialize
                    // ran in Edition mode, the second add raises
                    // ProgramNodeViewsOnCollectionChanged.
                    programNodes.Add(programNodeView);

                    Document.UnderlyingObject.EndUpdate();

                    RefreshDiagram();
                }
            }
        }

        /// <summary>
        /// Updates the error message.
        /// </summary>
        public void UpdateErrorMessage()
        {
            // First pass: every link is reset to the default brush, and its text is reset to just
            // the destination program name, so errors cleared since the last call disappear.
            foreach (SuccessionEventLink successionEventLink in eventLinks)
            {
                successionEventLink.ErrorMessage = null;
                successionEventLink.Link.Stroke = Application.Current.TryFindResource(StringResources.ReadInternedString(103400)) as Brush;
                successionEventLink.Link.TextBrush = Application.Current.TryFindResource(StringResources.ReadInternedString(103400)) as Brush;
                successionEventLink.Link.Text = successionEventLink.ProgramSuccessionLink.DestinationProgramName.ToString();
                successionEventLink.Link.HeadStroke = Application.Current.TryFindResource(StringResources.ReadInternedString(103400)) as Brush;
                successionEventLink.Link.Brush = Application.Current.TryFindResource(StringResources.ReadInternedString(103400)) as Brush;
            }

            foreach (SuccessionLinkError successionLinkError in LinkErrors)
            {
                // Second pass: each error recolours the links whose ProgramSuccessionLink ID
                // matches its LinkId. If several errors share one ID, the last one processed sets
                // the message and the text.
                foreach (SuccessionEventLink successionEventLink in eventLinks.Where(_SuccessionEventLink => _SuccessionEventLink.ProgramSuccessionLink.ID == successionLinkError.LinkId).ToList())
                {
                    successionEventLink.ErrorMessage = successionLinkError.LocalizedErrorMessage;
                    successionEventLink.Link.Stroke = Application.Current.TryFindResource(StringResources.ReadInternedString(103470)) as Brush;
                    successionEventLink.Link.TextBrush = Application.Current.TryFindResource(StringResources.ReadInternedString(103470)) as Brush;
                    // The text becomes the destination name, then a separator string, then the
                    // localized error. For example, a destination "P2" with error text E shows as
                    // "P2", the separator and then E.
                    successionEventLink.Link.Text = successionEventLink.ProgramSuccessionLink.DestinationProgramName.ToString() + StringResources.ReadInternedString(238) + successionLinkError.LocalizedErrorMessage;
                    successionEventLink.Link.HeadStroke = Application.Current.TryFindResource(StringResources.ReadInternedString(103470)) as Brush;
                    successionEventLink.Link.Brush = Application.Current.TryFindResource(StringResources.ReadInternedString(103470)) as Brush;
                }
            }
        }

        #endregion Interface d'édition
    }
}
