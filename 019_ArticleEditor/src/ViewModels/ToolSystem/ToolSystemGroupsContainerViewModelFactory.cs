/*
 * Builds the tool system view models for a tool holder from its machine's tool system layout, plus
 * the context menu used to copy fixation point values to other positions. Both methods walk each
 * tool system display and its positions, and they match each position to the holder's fixation
 * point with the same number. A position gets a rectangle or a menu entry only when such a
 * fixation point exists.
 */
using ArticleEditor.Commands;
using ArticleEditor.Model.ToolSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Localization;

namespace ArticleEditor.ViewModels.ToolSystem
{
	public class ToolSystemGroupsContainerViewModelFactory
	{
		public ToolSystemGroupsContainerViewModelFactory()
		{

		}

		/// <summary>
		/// Returns an empty container with nothing selected when the holder's machine is null.
		/// Otherwise it returns one group per tool system display, in the machine's order.
		/// </summary>
		public static ToolSystemGroupsContainerViewModel GeToolSystemGroupsContainerViewModel(ToolHolderViewModel _ToolHolderViewModel)
		{
			var toolSystemGroupsContainerViewModel = new ToolSystemGroupsContainerViewModel();
			var machine = _ToolHolderViewModel.ToolHoldersViewModel.Machine;
			if (machine != null)
			{
				var toolSystemDisplays = machine.GetToolSystems().ToList();
				// One menu instance is built once and shared by every rectangle created below.
				var contextMenu = GetContextMenu(_ToolHolderViewModel, toolSystemDisplays);
				foreach (var toolSystemDisplay in toolSystemDisplays)
				{
					var toolSystemGroupViewModel = new ToolSystemGroupViewModel(toolSystemDisplay.Toolsystem.DisplayGroup, toolSystemGroupsContainerViewModel);
					toolSystemGroupsContainerViewModel.ToolSystemGroupViewModels.Add(toolSystemGroupViewModel);

					foreach (var positionDisplay in toolSystemDisplay.PositionDisplays)
					{
						// The lookup key depends only on the outer tool system, so the first
						// position creates the tool system view model and later positions of the
						// same display reuse it. A display with no positions leaves its group
						// empty.
						var toolSystemViewModel = toolSystemGroupViewModel.ToolSystemViewModels.FirstOrDefault(x => x.ToolSystemId == toolSystemDisplay.Toolsystem.DisplayPosition);
						if (toolSystemViewModel == null)
						{
							toolSystemViewModel = new ToolSystemViewModel(toolSystemDisplay.Toolsystem.Description, toolSystemDisplay.Toolsystem.DisplayPosition, toolSystemGroupsContainerViewModel, toolSystemDisplay.Toolsystem.Type);
							toolSystemViewModel.ToolSystemImagePath = toolSystemDisplay.Toolsystem.ImagePath;
							toolSystemGroupViewModel.ToolSystemViewModels.Add(toolSystemViewModel);
						}
						// Positions without a fixation point of the same number on this holder get
						// no rectangle. For example, positions 1 and 2 with only fixation point 1
						// give one rectangle, labelled 1.
						var toolSystemSelectable = _ToolHolderViewModel.ToolHolderFixationPointViewModels.FirstOrDefault(x => x.ToolSupportPosition.PositionNumber == positionDisplay.Position);
						if (toolSystemSelectable != null)
						{
							var toolSystemRectangleViewModel = new ToolSystemRectangleViewModel(positionDisplay.DrawingRectangle.X, positionDisplay.DrawingRectangle.Y, positionDisplay.DrawingRectangle.Width, positionDisplay.DrawingRectangle.Height,
																																positionDisplay.Position.ToString() ?? string.Empty, toolSystemSelectable, toolSystemGroupsContainerViewModel);
							toolSystemRectangleViewModel.ContextMenu = contextMenu;
							toolSystemViewModel.ToolSystemRectangleViewModels.Add(toolSystemRectangleViewModel);
						}
					}
				}

				// Selects the first group, or null when the machine has no tool systems.
				toolSystemGroupsContainerViewModel.SelectedToolSystemGroupViewModel = toolSystemGroupsContainerViewModel.ToolSystemGroupViewModels.FirstOrDefault();
			}
			return toolSystemGroupsContainerViewModel;
		}

		public static ContextMenu GetContextMenu(ToolHolderViewModel _ToolHolderViewModel, List<ToolSystemDisplay> _ToolSystemDisplays = null)
		{
			// Without a display list, the machine is found in the database container by matching
			// the tool support's machine type. No tool support, or no such machine, yields null.
			if (_ToolSystemDisplays == null)
			{
				if (_ToolHolderViewModel.ToolSupport == null)
					return null;

				var machine = (MachineBase)DatabaseManager.MachineContainer.Machines.FirstOrDefault(x => x.DncLibMachineType == _ToolHolderViewModel.ToolSupport.MachineType);
				if (machine != null)
				{
					_ToolSystemDisplays = machine.GetToolSystems().ToList();
				}

				if (_ToolSystemDisplays == null)
					return null;
			}
			var contextMenu = new ContextMenu();
			var copyFixationPointValuesToMenuItem = new MenuItem();
			copyFixationPointValuesToMenuItem.Header = LocalizationManager.GetLocalizedString("CopyFixationPointValuesTo", false);
			// Each tool system gets a submenu, even one with no matching positions. Each matched
			// position gets an entry that runs the copy command with that fixation point as its
			// parameter.
			foreach (var toolSystemDisplay in _ToolSystemDisplays)
			{
				var toolSystemMenuItem = new MenuItem();
				toolSystemMenuItem.Header = LocalizationManager.GetLocalizedString(toolSystemDisplay.Toolsystem.Description, false);
				foreach (var positionDisplay in toolSystemDisplay.PositionDisplays)
				{
					var toolSystemSelectable = _ToolHolderViewModel.ToolHolderFixationPointViewModels.FirstOrDefault(x => x.ToolSupportPosition.PositionNumber == positionDisplay.Position);
					if (toolSystemSelectable != null)
					{
						var fixationPointValuesToMenuItem = new MenuItem();
						fixationPointValuesToMenuItem.Header = positionDisplay.Position;
						fixationPointValuesToMenuItem.Command = Commands.Commands.CopyFixationPointValuesTo;
						fixationPointValuesToMenuItem.CommandParameter = toolSystemSelectable;
						toolSystemMenuItem.Items.Add(fixationPointValuesToMenuItem);
					}
				}
				copyFixationPointValuesToMenuItem.Items.Add(toolSystemMenuItem);
			}
			contextMenu.Items.Add(copyFixationPointValuesToMenuItem);

			return contextMenu;
		}
	}
}
