/*
 * Closes and opens documents for the main view model and keeps its view list and active view in
 * step with them. CloseDocument picks a branch by the document's runtime type, then removes,
 * disposes and logs the end of each matching view and its document, handing the focus to the
 * preceding view when the closed one held it. CreateDocumentFromTemplate chooses a document class
 * from its flags and the machine type, initializes it from a template and registers it, or returns
 * null on failure. Create finds the template's machine, builds the document and its view, adds the
 * view and activates a start view.
 */
namespace Obnotec.TISIS
{
    using eMachineType = Obnotec.DNCLib.EnumMachineType;
    using LANBENORProjectDocument = Obnotec.TISIS.Document.CAMProjectDocument;
    using ProgramEditorDocument = Obnotec.TISIS.Document.ProgramDocument;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;

    using Obnotec.TISIS.ExtendedOption;
    using Obnotec.TISIS.CommandManager;
    using Obnotec.TISIS.Database;
    using Obnotec.TISIS.Document.ArticleTemplate;
    using Obnotec.TISIS.Document.ProgramTemplate;
    using Obnotec.TISIS.Document.ZoneTemplate;
    using Obnotec.TISIS.Document;
    using Obnotec.TISIS.FeaturesLogger.Common;
    using Obnotec.TISIS.Machining.ISOView;
    using Obnotec.TISIS.Monitoring;
    using Obnotec.TISIS.Monitoring.View;
    using Obnotec.TISIS.WorkflowManager;
    using Obnotec.TISIS.ActionsHistory;
    using Obnotec.TISIS.Component.ErrorManagement;
    using Obnotec.TISIS.SimulationViewer3D;
    using DNCLib.Part.Data;
    using Obnotec.TISIS.Keyboard;

    public partial class MainViewModel : INotifyPropertyChanged, IDisposable, IMachineManager, IThreadingManager
    {
        #region Public Methods

        /// <summary>
        /// The type tests run in order and only the first matching branch runs; a document of none
        /// of these types is left open and undisposed. Each branch looks only at the view class
        /// paired with its document type.
        /// </summary>
        public virtual void CloseDocument(DocumentBase _Document)
        {
            if (_Document is ProgramDocumentBase)
            {
                // ToList takes a snapshot because the loop removes from Views, and removing while
                // enumerating the live collection would throw.
                foreach (Views.DocumentView.DocumentView _View in this.Views.OfType<Views.DocumentView.DocumentView>().ToList())
                {
                    if (_View.Document == _Document)
                    {
                        // The active view may be this document view itself or one of its child
                        // views; either way the focus has to move away before removal.
                        if (_View == this.ActivedView || _View.Views.Contains(this.ActivedView))
                        {
                            List<IView> _OpenedViews = this.Views.Where(_V => _View != _V).ToList();
                            // The index is read before Remove, while the view is still in the
                            // list. Example: Views [A, B, C], closing B at index 1 gives
                            // _OpenedViews [A, C] and index 0, so A becomes active; closing A
                            // gives index -1, ElementAtOrDefault returns null and no view is
                            // active.
                            int _ViewIndex = this.Views.IndexOf(_View) - 1;
                            this.ActivedView = _OpenedViews.ElementAtOrDefault(_ViewIndex);
                        }

                        this.Views.Remove(_View);
                        _View.Dispose();
                        // The end event is logged before the document is disposed.
                        this.EventLogger.EventStop(_Document);
                        _Document.Dispose();
                    }
                }
            }
            else if (_Document is ArticleCatalogDocument)
            {
                // Same steps as the program branch, applied to catalog views of an article catalog
                // document.
                foreach (Views.DocumentView.Article.CatalogDocumentView _View in this.Views.OfType<Views.DocumentView.Article.CatalogDocumentView>().ToList())
                {
                    if (_View.Document == _Document)
                    {
                        if (_View == this.ActivedView || _View.Views.Contains(this.ActivedView))
                        {
                            List<IView> _OpenedViews = this.Views.Where(_V => _View != _V).ToList();
                            int _ViewIndex = this.Views.IndexOf(_View) - 1;

                            this.ActivedView = _OpenedViews.ElementAtOrDefault(_ViewIndex);
                        }

                        this.Views.Remove(_View);
                        _View.Dispose();

                        this.EventLogger.EventStop(_Document);
                        _Document.Dispose();
                    }
                }
            }
            else if (_Document is ZoneCatalogDocument)
            {
                // Same steps again, for zone catalog views.
                foreach (Views.DocumentView.Zone.ZoneCatalogView _View in this.Views.OfType<Views.DocumentView.Zone.ZoneCatalogView>().ToList())
                {
                    if (_View.Document == _Document)
                    {
                        if (_View == this.ActivedView || _View.Views.Contains(this.ActivedView))
                        {
                            List<IView> _OpenedViews = this.Views.Where(_V => _View != _V).ToList();
                            int _ViewIndex = this.Views.IndexOf(_View) - 1;

                            this.ActivedView = _OpenedViews.ElementAtOrDefault(_ViewIndex);
                        }

                        this.Views.Remove(_View);
                        _View.Dispose();

                        this.EventLogger.EventStop(_Document);
                        _Document.Dispose();
                    }
                }
            }
            else if (_Document is RawISOEditorDocument)
            {
                // Same steps for raw ISO editor views.
                foreach (Views.DocumentView.RawISOEditor.RawISOEditorDocumentView _View in this.Views.OfType<Views.DocumentView.RawISOEditor.RawISOEditorDocumentView>().ToList())
                {
                    if (_View.Document == _Document)
                    {
                        if (_View == this.ActivedView || _View.Views.Contains(this.ActivedView))
                        {
                            List<IView> _OpenedViews = this.Views.Where(_V => _View != _V).ToList();
                            int _ViewIndex = this.Views.IndexOf(_View) - 1;
                            this.ActivedView = _OpenedViews.ElementAtOrDefault(_ViewIndex);
                        }

                        this.Views.Remove(_View);
                        _View.Dispose();

                        this.EventLogger.EventStop(_Document);
                        _Document.Dispose();
                    }
                }
            }
            else if (_Document is SubProgramEditorDocument)
            {
                // Same steps for sub-program editor views.
                foreach (Views.DocumentView.SubProgramEditor.SubProgramEditorDocumentView _View in this.Views.OfType<Views.DocumentView.SubProgramEditor.SubProgramEditorDocumentView>().ToList())
                {
                    if (_View.Document == _Document)
                    {
                        if (_View == this.ActivedView || _View.Views.Contains(this.ActivedView))
                        {
                            List<IView> _OpenedViews = this.Views.Where(_V => _View != _V).ToList();
                            int _ViewIndex = this.Views.IndexOf(_View) - 1;
                            this.ActivedView = _OpenedViews.ElementAtOrDefault(_ViewIndex);
                        }

                        this.Views.Remove(_View);
                        _View.Dispose();

                        this.EventLogger.EventStop(_Document);
                        _Document.Dispose();
                    }
                }
            }
        }

        public ProgramDocumentBase CreateDocumentFromTemplate(MachineBase _Machine, PartTemplate _Template, bool IsLANBENORProject = false, bool _IsWorkProgram = false)
        {
            ProgramDocumentBase _Document;
            // The flags are checked in a fixed order. _IsWorkProgram wins over IsLANBENORProject,
            // and the machine type is only looked at when both are false.
            if (_IsWorkProgram)
            {
                _Document = new WorkProgramDocument();
            }
            else if (IsLANBENORProject)
            {
                _Document = new LANBENORProjectDocument();
            }
            else
            {
                // A null machine falls back to the program editor document; only the online test
                // machine type gets the raw ISO editor, built with the machine backend.
                _Document = _Machine != null && _Machine.MachineType == eMachineType.TEST_MACHINE_OBNOTEC_ONLINE
                            ? new RawISOEditorDocument(this.MachineBackend)
                            : new ProgramEditorDocument();
            }

            // The monitoring interface is assigned before InitializeFrom and stays set on the
            // document even when initialization fails.
            _Document.MonitoringInterfaceName = this;
            // Only a successfully initialized document is added, given its document info and
            // logged as started; on failure nothing is registered and the caller gets null.
            if (_Document.InitializeFrom(_Template))
            {
                this.AddDocument(_Document);
                _Document.SetDocumentInfo();
                this.EventLogger.EventStart(_Document);
                return _Document;
            }
            return null;
        }

        public void Create(PartTemplate _Template, bool IsLANBENORProject = false)
        {
            // as MachineBase gives null when no machine matches the identifier or the match is not
            // a MachineBase, and the null machine is passed on. A null template or template
            // machine throws here.
            MachineBase _Machine = this.Machines.FirstOrDefault(_M => _M.MachineNodeIdentifier == _Template.Machine.Identifier) as MachineBase;
            if (_Template.TemplateDocumentType != PartTemplateTypes.RAWISOeditorTemplate)
            {
                // _IsWorkProgram keeps its default of false, so this path never creates a work
                // program document.
                ProgramDocumentBase _Document = this.CreateDocumentFromTemplate(_Machine, _Template, IsLANBENORProject);
                if (_Document != null)
                {
                    Views.DocumentView.DocumentView _NewDocumentView = _Document.NewDocumentView;
                    _NewDocumentView.CloseView = true;
                    Views.DocumentView.DocumentView _View = _NewDocumentView;
                    _View.MonitoringInterfaceName = this;
                    // The view is added before ActivedView is set, so the active view is already
                    // in the list.
                    this.Views.Add(_View);
                    // For the TEST_MACHINE_OBNOTEC_ONLINE type, the part variable view opens
                    // first. Every other machine opens the part info view.
                    if (_Machine != null && _Machine.MachineType == eMachineType.TEST_MACHINE_OBNOTEC_ONLINE)
                    {
                        // First throws if the document view has no child view matching the
                        // predicate; the return skips the part info assignment below.
                        this.ActivedView = _View.Views.First(IsPartVariableView);
                        return;
                    }
                    this.ActivedView = _View.Views.First(IsPartInfoView);
                }
            }
            else
            {
                // The raw ISO template path builds its document directly, with no machine backend
                // and no AddDocument call, and IsLANBENORProject is not consulted.
                RawISOEditorDocument _Document = new RawISOEditorDocument();
                _Document.MonitoringInterfaceName = this;
                if (_Document.InitializeFrom(_Template))
                {
                    // Here the start event is logged before the view is built, and the whole
                    // document view, not a child view, becomes active. If InitializeFrom fails,
                    // nothing is shown or logged.
                    this.EventLogger.EventStart(_Document);
                    Views.DocumentView.RawISOEditor.RawISOEditorDocumentView _View = _Document.NewDocumentView;
                    _View.CloseView = true;
                    _View.MonitoringInterfaceName = this;
                    this.Views.Add(_View);
                    this.ActivedView = _View;
                }
            }
        }
        #endregion
    }
}
