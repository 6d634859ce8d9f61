/*
 * Ties this document to its part file and the machine tool through event subscriptions, and reacts
 * to changes in them. The File setter detaches every handler from the old file and attaches them
 * to the new one, and Dispose detaches them again. A change in the undo count re-synchronizes the
 * simulation panel and starts a preventive-program status update. A change of IsActive on the last
 * channel of the active program starts the same update. Adding programs removes their view models
 * from ProgramViewModels.
 */
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor;
using ISOTextEditor.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.Enum;
using Obnotec.TISIS.Common.Setting;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase : DocumentBase
    {
        #region Methods

        /// <summary>
        /// Base disposal runs first, then every subscription this class made is removed so that the
        /// machine tool, editor service and file stop calling into this document.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            MachineTool.PropertyChanged -= OnMachineToolPropertyChanged;

            if (m_MachineToolSupports != null)
            {
                MachineTool.ToolSupports.CollectionChanged -= OnMachineToolSupportsChanged;
                // Tool supports are keyed by the machine type's string form, so only the
                // collection for this machine's type is detached.
                if (m_MachineToolSupports.ContainsKey(this.Machine.MachineInfo.Type.ToString()))
                {
                    MachineTool.ToolSupports[this.Machine.MachineInfo.Type.ToString()].CollectionChanged -= OnSupportPackagesChanged;
                }
                // Walks the stored support map and detaches the package handler from the entry
                // whose key equals this machine's type.
                foreach (KeyValuePair<string, ObservableCollection<SupportPackage>> t in m_MachineToolSupports)
                {
                    if (t.Key == this.Machine.MachineInfo.Type.ToString())
                    {
                        m_MachineToolSupports[this.Machine.MachineInfo.Type.ToString()].CollectionChanged -= OnSupportPackagesChanged;
                    }
                }
            }

            ProgramEditorService.EditorsLoaded -= ActivateFirstProgramEditor;

            // The nested checks follow the File setter, which subscribes the command manager and
            // programs handlers only when CommandManager is non-null.
            if (File != null)
            {
                if (File.CommandManager != null)
                {
                    if (File.Programs != null)
                    {
                        File.CommandManager.PropertyChanged -= CommandManager_PropertyChanged;
                        File.Programs.CollectionChanged -= OnProgramsChanged;
                        foreach (Program _Program in File.Programs)
                        {
                            foreach (ProgramChannel _ProgramChannel in _Program.AllChannels)
                            {
                                _ProgramChannel.PropertyChanged -= OnChannelPropertyChanged;
                            }
                        }
                    }
                }
            }
        }

        #endregion Methods

        #region Eventhandler

        protected void CommandManager_PropertyChanged(Object _Sender, PropertyChangedEventArgs _E)
        {
            // Only UndoCount changes are handled; every other property change on the command
            // manager is ignored.
            if (_E.PropertyName == nameof(CommandManager.UndoCount))
            {
                // Synchronization runs only when at least one editor has no simulation panel.
                if (EditorManager.Editors.Any(p => p.SimulationPanel == null))
                {
                    // The anchor stays null when no editor has a current line, and
                    // SynchronizeSimulationPanel then receives null.
                    TextAnchor _TextAnchor = null;
                    ProgramEditor _ProgramEditor = EditorManager.Editors.FirstOrDefault(p => p.CurrentLine != null);
                    if (_ProgramEditor != null)
                    {
                        if (_ProgramEditor.CurrentLine != null)
                        {
                            // An AvalonEdit anchor at the start of the current line moves with
                            // later text edits, so the position still refers to the same line
                            // after the document changes.
                            _TextAnchor = _ProgramEditor.CurrentLine.Document.CreateAnchor(_ProgramEditor.CurrentLine.Offset);
                        }
                    }
                    SynchronizeSimulationPanel(_TextAnchor);
                }

                // The task is held only in a local, so the handler returns before the status
                // update completes.
                Task _Task = PreventiveMaintenance.UpdatePreventiveProgramStatus(ProgramIdentifier, null); // nicht warten
            }
        }

        private void OnChannelPropertyChanged(Object _Sender, PropertyChangedEventArgs _E)
        {
            if (_E.PropertyName == nameof(ProgramChannel.IsActive))
            {
                // Only the last channel of the active program triggers the update. With three
                // channels, toggling the first two does nothing, and toggling the third fires it.
                if (_Sender as ProgramChannel == EditorManager.ActiveProgram.AllChannels.Last())
                {
                    Task _Task = PreventiveMaintenance.UpdatePreventiveProgramStatus(ProgramIdentifier, null);
                    // After firing once, the handler detaches from every channel of the active
                    // program, so later IsActive changes there are ignored until File is assigned
                    // again.
                    foreach (ProgramChannel _InnerProgramChannel in EditorManager.ActiveProgram.AllChannels)
                    {
                        _InnerProgramChannel.PropertyChanged -= OnChannelPropertyChanged;
                    }
                }
            }
        }

        private void OnProgramsChanged(Object _Sender, NotifyCollectionChangedEventArgs _E)
        {
            // Only Add actions are handled; Remove, Replace, Move and Reset leave the view models
            // unchanged.
            if (_E.Action == NotifyCollectionChangedAction.Add)
            {
                if (_E.NewItems.Cast<Program>().Contains(EditorManager.ActiveProgram))
                {
                    // With more than one view model, selection moves to the first one when the
                    // active program is among the added items.
                    if (ProgramViewModels.Count > 1)
                    {
                        SelectedProgramViewModel = ProgramViewModels.First();
                    }
                }
                foreach (Program _Program in _E.NewItems.Cast<Program>())
                {
                    // The view model is matched by its Program. When none matches, FirstOrDefault
                    // yields null and Remove returns false, and _Result is not read.
                    ProgramViewModel _ProgramViewModel = ProgramViewModels.FirstOrDefault
                        (ViewModel => ViewModel.Program == _Program);
                    Boolean _Result = ProgramViewModels.Remove(_ProgramViewModel);
                }
            }
        }

        #endregion Eventhandler

        #region Properties

        /// <summary>
        /// This setter and the other property setters below raise PropertyChanged on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        public SynchronizationElement SynchronizedCodeElement
        {
            get => m_SynchronizedCodeElement;
            set
            {
                m_SynchronizedCodeElement = value;
                OnPropertyChanged(nameof(SynchronizedCodeElement));
            }
        }

        public ObservableCollection<ToolArticle> MachineArticles
        {
            get => m_MachineArticles;
            set
            {
                m_MachineArticles = value;
                OnPropertyChanged(nameof(MachineArticles));
            }
        }

        public ObservableCollection<ToolSystemDisplay> ToolSystems
        {
            get => m_ToolSystems;
            set
            {
                m_ToolSystems = value;
                OnPropertyChanged(nameof(ToolSystems));
            }
        }

        public TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase FeatureManagement
        {
            get => featureManagement;
            set
            {
                featureManagement = value;
                OnPropertyChanged(nameof(FeatureManagement));
            }
        }

        public PartFile File
        {
            get => _File;
            set
            {
                // Handlers are removed from the old file before _File is replaced, so the old file
                // no longer calls into this document after the swap.
                if (_File != null)
                {
                    if (_File.CommandManager != null)
                    {
                        _File.CommandManager.PropertyChanged -= CommandManager_PropertyChanged;
                        _File.Programs.CollectionChanged -= OnProgramsChanged;
                    }
                }

                if (_File != null)
                {
                    // Channel handlers are removed whether or not the old file had a command
                    // manager.
                    foreach (Program _Program in _File.Programs)
                    {
                        foreach (ProgramChannel _ProgramChannel in _Program.AllChannels)
                        {
                            _ProgramChannel.PropertyChanged -= OnChannelPropertyChanged;
                        }
                    }
                }

                _File = value;

                if (_File != null)
                {
                    // The programs collection is subscribed only when a command manager exists,
                    // matching the unsubscribe above.
                    if (_File.CommandManager != null)
                    {
                        _File.CommandManager.PropertyChanged += CommandManager_PropertyChanged;
                        _File.Programs.CollectionChanged += OnProgramsChanged;
                    }
                }

                if (_File != null)
                {
                    // Only channels of programs present at assignment time are subscribed.
                    // Programs added later are not hooked here.
                    foreach (Program _Program in _File.Programs)
                    {
                        foreach (ProgramChannel _ProgramChannel in _Program.AllChannels)
                        {
                            _ProgramChannel.PropertyChanged += OnChannelPropertyChanged;
                        }
                    }
                }

                OnPropertyChanged(nameof(File));
            }
        }

        #endregion Properties
    }
}
