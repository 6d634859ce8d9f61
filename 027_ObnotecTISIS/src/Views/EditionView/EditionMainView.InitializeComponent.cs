/*
 * Builds the editing view's layout in code: a two-row grid with the program editor on top and a
 * tab control below holding a calculation tab and an error tab. InitializeComponent runs once,
 * guarded by a flag, and creates bottomPaneRow, which UpdateErrorRowHeight later resizes. Setting
 * FullScreenDisplay stores a flag, recomputes both row heights and raises a change notification.
 * After an undo, the undone command group is passed on to the views.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using ISOTextEditor;
using ISOTextEditor.Data;

using MahApps.Metro;

using TISIS.Common.Converters;
using TISIS.Common.UserSetting;
using TISIS.ISOAnalyzer.Data;
using MindFusion.Diagramming.Wpf;

using Obnotec.DNCLib.IO;
using Obnotec.DNCLib.IO.Remote.File;
using Obnotec.DNCLib.Part;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Response;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Document.ViewModel;
using Obnotec.TISIS.Common.Enum;
using Obnotec.TISIS.Common.Machine;
using Obnotec.TISIS.Common.Visualization;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.CommandManager.EventArg;
using Obnotec.TISIS.CommandManager.EventArg.ProgramEditor;
using Obnotec.TISIS.CommandManager.EventArg.ProgramEditor.ChangeMessage;
using Obnotec.TISIS.CommandManager.EventArg.ProgramEditor.ChangeMessage.FloatingWindow;
using Obnotec.TISIS.CommandManager.EventArg.ProgramEditor.ChangeMessage.SideView;
using Obnotec.TISIS.CommandManager.EventArg.ProgramEditor.Highlight;
using Obnotec.TISIS.CommandManager.EventArg.ProgramEditor.OperationSelected;
using Obnotec.TISIS.CommandManager.EventArg.ProgramEditor.PTCaltu;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.Controls.Generic;
using Obnotec.TISIS.Controls.ProgramingError;
using Obnotec.TISIS.Controls.Simulation;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.FeaturesLogger;
using Obnotec.TISIS.Keyboard;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.ProgramingError;
using Obnotec.TISIS.Service.ClientInterface;
using Obnotec.TISIS.Service.Common.Message;
using Obnotec.TISIS.Services.Client.Controls;
using Obnotec.TISIS.SimuISA.ViewModel;
using Obnotec.TISIS.Views.PartInfoView;
using Obnotec.TISIS.Views.PartVariableView;
using Obnotec.TISIS.Views.ToolPageView;
using Obnotec.TISIS.Views.Tools;
using Obnotec.TISIS.VirtualTool;
using Obnotec.TISIS.CAM.Bridge.Result;
using Obnotec.TISIS.ExtendedOption;
using LanbeNor.Client.Controls.Canvas;
using Obnotec.TISIS.Common.View;
using Obnotec.TISIS.Common.Error;

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>
    /// Interaction logic for EditionMainView.xaml
    /// </summary>
    public partial class EditionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged, IEditionView
    {
        #region méthodes privés
        /// <summary>
        /// Runs after an undo and hands the undone command group to RouteCommandGroupToViews so
        /// each view can reflect it.
        /// </summary>
        private void CommandManagerOnAfterUndo(object _Sender, CommandManagerEventArgs _E)
        {
            RouteCommandGroupToViews(_E.CommandGroup);
        }
        #endregion

        #region Accès aux données

        /// <summary>
        /// Bool d'affichage de la gantt en plein écran
        /// </summary>
        public bool FullScreenDisplay
        {
            // Reads the same isDefaultHeightSet field that the setter writes.
            get =>isDefaultHeightSet;
            set
            {
                // Stored first because UpdateErrorRowHeight reads FullScreenDisplay and must see
                // the new value.
                isDefaultHeightSet = value;
                UpdateErrorRowHeight();
                // The change is raised under nameof(FullScreenDisplay), so bindings on
                // FullScreenDisplay itself are told of the change.
                OnPropertyChanged(nameof(FullScreenDisplay));
            }
        }

        /// <summary>
        /// Uses bottomPaneRow, which is assigned only in InitializeComponent, so that method must
        /// have run first.
        /// </summary>
        private void UpdateErrorRowHeight()
        {
            // In full screen the row takes a 5-star share of the remaining height; otherwise it
            // returns to InitialRowHeight.
            Row0.Height = FullScreenDisplay
                ? new GridLength(5, GridUnitType.Star)
                : InitialRowHeight;

            bottomPaneRow.Height = ExtendedGanttInEdition;
        }

        #endregion

        #region Layout

        /// <summary>
        /// The isInitialized flag makes later calls return at once. The program editor has no row
        /// set, so it sits in row 0. The calculation tab is added before the error tab, so they
        /// take tab indexes 0 and 1.
        /// </summary>
        public void InitializeComponent()
        {
            if (isInitialized)
                return;
            isInitialized = true;

            var layoutRoot = new Grid();
            bottomPaneRow = new RowDefinition();
            layoutRoot.RowDefinitions.Add(new RowDefinition());
            layoutRoot.RowDefinitions.Add(bottomPaneRow);

            programEditor = new ISOProgramEditor();
            programEditor.OnOperationMouseOver += M_ISOProgramEditor_OnOperationMouseOver;
            layoutRoot.Children.Add(programEditor);

            bottomPaneTabControl = new TabControl();
            bottomPaneTabControl.SelectionChanged += BottomPaneControlOnSelectionChanged;
            Grid.SetRow(bottomPaneTabControl, 1);

            bottomPaneGrid = new Grid();
            calculationTabItem = new TabItem { Content = bottomPaneGrid };
            bottomPaneTabControl.Items.Add(calculationTabItem);

            programingErrorControl = new AdvancedProgramingErrorControl();
            errorGrid = new Grid();
            errorGrid.SizeChanged += ErrorGridOnSizeChanged;
            errorGrid.Children.Add(programingErrorControl);
            errorTabItem = new TabItem { Content = errorGrid };
            bottomPaneTabControl.Items.Add(errorTabItem);

            layoutRoot.Children.Add(bottomPaneTabControl);
            Content = layoutRoot;
        }

        #endregion
    }
}
