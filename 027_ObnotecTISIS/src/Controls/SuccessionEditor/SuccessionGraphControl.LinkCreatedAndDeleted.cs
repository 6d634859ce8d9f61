/*
 * Reacts to user edits in the succession diagram. When a link is drawn, it either sets the start
 * program (a link from the root node) or opens a dialog to define the succession event, and undoes
 * the link if it is rejected. When a link is deleted, it removes the matching event and can group
 * deletions into one command transaction using the hasItems flag. Interactive node creation is
 * refused, and double-clicking a program node opens it through the edit handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using MindFusion.Diagramming.Wpf;
using MindFusion.Diagramming.Wpf.Routing;
using Obnotec.TISIS.Controls.SuccessionEditor.Commands;
using Obnotec.TISIS.Controls.SuccessionEditor.EditionDialog;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Models;
using UserControl = System.Windows.Controls.UserControl;
using Obnotec.TISIS.Common;
using Obnotec.DNCLib.Part.Data;
using MessageBox = System.Windows.MessageBox;
using Obnotec.TISIS.Service.Common;
using TISIS.UserRights.Data.Right;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
	/// <summary>
	/// Logique d'interaction pour SuccessionGraphControl.xaml
	/// </summary>
	public partial class SuccessionGraphControl : UserControl, IDisposable
	{
		private void OnLinkCreated(object _Sender, LinkEventArgs _E)
		{
			var currentlyCreatedLink = _E.Link;

			if(currentlyCreatedLink == null)
				return;

			// Finds the program behind the destination node; it is null when the link ends on a
			// node that is not a program node.
			var arrivalProgram = programNodes.Where(progView => progView == currentlyCreatedLink.Destination).Select(node => node.Program).FirstOrDefault();

			// A self-loop on a program that is being machined is rolled back silently with Undo,
			// with no message.
			if (currentlyCreatedLink.Destination == currentlyCreatedLink.Origin && arrivalProgram != null)
			{
				if (arrivalProgram.IsMachining)
				{
					diagram.UndoManager.Undo();
					return;
				}
			}

			if (currentlyCreatedLink.Origin.Equals(rootNode))
			{
				// The root node may have only one outgoing link, so a second one is shown a
				// warning and undone.
				if (diagram.Links.Any(link => link != currentlyCreatedLink && link.Origin == rootNode))
				{
					MessageBox.Show(TISITranslation.TranslationGet("Programme en cours d'usinage, vous ne pouvez pas créer ce lien"), TISITranslation.TranslationGet(TranslationTags.MAILBOX_WARN), MessageBoxButton.OK, MessageBoxImage.Warning);
					diagram.UndoManager.Undo();
					return;
				}

				// First() needs the destination to be a program node; the start program is then
				// set through a command, with no previous start program passed in.
				var startProgram = programNodes.Where(node => node == currentlyCreatedLink.Destination).Select(node => node.Program).First();

				startProgram.IsProgramBlocked = false;

				SuccessionGraphViewModel.CommandManager.Execute(new StartProgramCommand(null, startProgram, diagram.UndoManager, ApplyNodeStyles));
				ApplyNodeStyles();
				RefreshDiagram();
				ReleaseAnalysisHandler();
				return;
			}

			// The modal dialog edits eventLinks directly. Afterwards, the link counts as accepted
			// only if an entry for it was added. If the dialog was cancelled, no entry exists and
			// the link is undone.
			var eventEditWindow = EditLinkWindow.GetEditLinkWindow(currentlyCreatedLink, eventLinks, machinePto.ConfigurationContext.SupervisionEvents);

			eventEditWindow.Owner = Application.Current.MainWindow;

			eventEditWindow.ShowDialog();

			var createdEvent = eventLinks.FirstOrDefault(e => e.Link == currentlyCreatedLink);

			if (createdEvent == null)
			{
				diagram.UndoManager.Undo();
				return;
			}

			SuccessionGraphViewModel.CommandManager.Execute(new ChangeSuccessionLinkCommand(null, createdEvent.DiagramEvent, diagram, eventLinks, false));

			ApplyNodeStyles();

			RefreshDiagram();

			ReleaseAnalysisHandler();
		}

		private void OnLinkDeleted(object _Sender, LinkEventArgs _E)
		{
			DiagramLink link = _E.Link;
			if (link == null)
			{
				// A null link only turns automatic layout back on.
				isAutoLayoutEnabled = true;
				return;
			}
			if (!hasItems)
			{
				// The first deletion that happens while succession events exist opens a
				// transaction, and hasItems records it. Later deletions then join that transaction
				// until it is committed further down.
				if (diagram.Items.Any(item => item is SuccessionEvent) && !isDeleting)
				{
					hasItems = true;
					SuccessionGraphViewModel.CommandManager.BeginTransaction();
				}
			}
			
			if (link.Origin == rootNode)
			{
				// Outside a grouped deletion, clearing the start program gets its own transaction,
				// which is committed just below.
				if (!hasItems)
				{
					SuccessionGraphViewModel.CommandManager.BeginTransaction();
				}
				var startProgram = SuccessionGraphViewModel.Programs.FirstOrDefault(program => program.IsStartProgram);
				if (startProgram != null)
				{
					SuccessionGraphViewModel.CommandManager.Execute(new StartProgramCommand(startProgram, null, diagram.UndoManager, ApplyNodeStyles));
					// The program is unblocked while command notifications are suspended, and this
					// happens after the start-program command has run.
					SuccessionGraphViewModel.CommandManager.SuspendNotifications();
					startProgram.IsProgramBlocked = false;
					SuccessionGraphViewModel.CommandManager.ResumeNotifications();
				}
				if (!hasItems)
				{
					SuccessionGraphViewModel.CommandManager.CommitTransaction();
					ApplyNodeStyles();
				}
				isAutoLayoutEnabled = true;
				return;
			}

			// The handler is detached so that removing the entry below does not trigger it. It is
			// reattached at the end of the method.
			eventLinks.CollectionChanged -= SuccessionEventLinksOnCollectionChanged;
			var test = eventLinks.FirstOrDefault(e => e.Link == link);
			if (test != null)
			{
				// The event is removed only if the link is really gone from the diagram.
				if (!diagram.Links.Contains(test.Link))
				{
					eventLinks.Remove(test);
					SuccessionGraphViewModel.Succession.Events.Remove(test.DiagramEvent);
					SuccessionGraphViewModel.CommandManager.Execute(new ChangeSuccessionLinkCommand(test.DiagramEvent, null, diagram, eventLinks, hasItems == true));
				}
			}
			if (hasItems)
			{
				// Once no program nodes remain, the group is closed: the start program is reset
				// and the transaction is committed.
				if (!diagram.Items.Any(item => item is ProgramNode) && !isDeleting)
				{
					hasItems = false;
					SuccessionGraphViewModel.CommandManager.Execute(new StartProgramCommand(diagram.UndoManager));
					SuccessionGraphViewModel.CommandManager.CommitTransaction();
				}
			}
			isAutoLayoutEnabled = true;
			RefreshDiagram();
			ReleaseAnalysisHandler();
			eventLinks.CollectionChanged += SuccessionEventLinksOnCollectionChanged;
		}

		private void OnNodeCreating(object _Sender, NodeValidationEventArgs _E)
		{
			// Every node creation by the user is cancelled, so nodes can only be added in code.
			_E.Cancel = true;
		}

		private void OnNodeDoubleClicked(object _Sender, NodeEventArgs _E)
		{

			var programNodeView = _E.Node as ProgramNodeView;

			OpenProgram(programNodeView);
		}

		private void OpenProgram(ProgramNodeView programNodeView)
		{
			// The method does nothing for non-program nodes, when multiprogramming mode is
			// non-zero, or when a program that is not independent data is opened by a user without
			// the EditProgram right.
			if ((programNodeView == null) || ((programNodeView.Program.IsIndependentData == false) && (!UserRightsHelper.Instance.HasRight(UserRightsEnum.EditProgram))) || (IsMultiprogrammingModeActivated != 0))
			{
				return;
			}

			if (this.ToolTip != null)
			{
				((ToolTip)this.ToolTip).IsOpen = false;
			}

			ToolTip = null;
			// The handler is copied to a local so that the null check and the call use the same
			// delegate.
			EditProgramHandler editProgram = editProgramHandler;
			if (editProgram == null)
			{
				return;
			}
			editProgram.Invoke(programNodeView.Program);
		}
	}
}
