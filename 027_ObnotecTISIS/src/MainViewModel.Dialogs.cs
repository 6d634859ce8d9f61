/*
 * Handles the main window's dialog requests. Each Show method first checks that the logged-in user
 * may open the module; if not, it reports the refusal and returns. The catalogue openers also
 * require full access, then show a file picker filtered by the catalogue extension and build a
 * document from the chosen file. About and settings requests go to handlers subscribed through
 * custom events, whose accessors update the backing delegate in compare-and-swap loops. When the
 * settings handler returns, the settings are saved, any extranet service gets the new heartbeat,
 * and views are refreshed only for the display options that changed.
 */
namespace Obnotec.TISIS
{
    using System;
    using Obnotec.TISIS.Document;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms.Integration;
    using System.Windows;

    using MindFusion.Diagramming.Wpf;
    
    using TISIS.CommandManager;
    using TISIS.CAM;
    using TISIS.MachineBackend.Wrapper;
    using TISIS.MachineBackend.Extensions;
    using TISIS.MachineBackend;
    using TISIS.Help.Common.Service;
    using TISIS.Localization;
    using TISIS.Help.Common.DataContract;
    using TISIS.Monitoring.Backend;
    using TISIS.MachineBackend.Common;

    using View = Obnotec.TISIS.Document.DocumentBase;
    using ViewBase = Obnotec.TISIS.Document.DocumentBase;
    using ViewCollection = System.Collections.ObjectModel.ObservableCollection<IView>;
    using DocumentView = Obnotec.TISIS.Views.DocumentView.DocumentView;
    using Resources = Obnotec.TISIS.Properties.Resources;

    using Obnotec.TISIS.Views.Dialog;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using Microsoft.Win32;
    using Obnotec.TISIS.Views.DocumentView.Article;
    using Obnotec.TISIS.Monitoring;
    using Obnotec.TISIS.Views.DocumentView.Dnc;
    using Obnotec.TISIS.Monitoring.Extranet;
    using Obnotec.TISIS.Right;
    using Obnotec.TISIS.Settings.Configuration;

    public partial class MainViewModel : INotifyPropertyChanged, IDisposable, Obnotec.TISIS.Monitoring.IMachineManager, Obnotec.TISIS.Monitoring.IThreadingManager
    {
        /// <summary>
        /// The accessors retry Delegate.Combine or Remove against aboutDialogHandler until
        /// Interlocked.CompareExchange finds the field unchanged since it was read, so concurrent
        /// subscriptions are not lost. If another thread adds a handler between the read and the
        /// exchange, CompareExchange returns that newer delegate, current differs from expected,
        /// and the loop combines again from the newer value.
        /// </summary>
        public event System.EventHandler RequestAboutDialog
        {
            add
            {
                System.EventHandler current = aboutDialogHandler;
                System.EventHandler expected;
                do
                {
                    expected = current;
                    var combined = (System.EventHandler)Delegate.Combine(expected, value);
                    // CompareExchange returns the value the field held before the call, and this
                    // equals expected only when the swap took place.
                    current = System.Threading.Interlocked.CompareExchange(ref aboutDialogHandler, combined, expected);
                }
                while (current != expected);
            }
            // Delegate.Remove returns the source unchanged when value is not subscribed, so that
            // swap still succeeds and the loop ends.
            remove
            {
                System.EventHandler current = aboutDialogHandler;
                System.EventHandler expected;
                do
                {
                    expected = current;
                    var reduced = (System.EventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref aboutDialogHandler, reduced, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Two permission levels apply. Module-open rights are checked first and a refusal is
        /// reported. Full-access rights are checked second, and on failure this method returns
        /// without showing a message of its own.
        /// </summary>
        public void ShowOpenArticleCatalogueDialog()
        {
            if (!PermissionHelper.CanOpenModule(LoggedUserService.Login, EnumApplicationOption.OpenArticleCatalogue))
            {
                PermissionHelper.DisableFunctionalityWithMessage(LoggedUserService.Login, LoggedUserService.Login, DateTime.Now, Resources.MESSAGE_BOX_WARNING_TITLE, "", "", EnumEvent.RightDeniedToUseFunction);
                return;
            }

            if (!PermissionHelper.TestUserRightAtLeast(EnumApplicationOption.ArticleCatalogueFullAccess))
                return;

            // The filter is the localized description, a bar, then "*" followed by the extension
            // constant, so only files with the catalogue extension are listed.
            var openFileDialog = new OpenFileDialog
            {
                Filter = String.Format("{0}|*{1}", Resources.COMMAND_FILE_FILTER, ArticleCatalogDocument.ArticleCatalogExtension)
            };

            var result = openFileDialog.ShowDialog();
            // ShowDialog returns bool?, so comparing with true treats both a cancel (false) and
            // null as no selection.
            if (result == true)
            {
                // The document is built from this view model and the chosen path.
                var articleCatalogDocument = new ArticleCatalogDocument(this, openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Follows the same sequence as the article catalogue opener, with zone catalogue rights
        /// and the zone catalogue extension.
        /// </summary>
        public void ShowOpenZoneCatalogueDialog()
        {
            if (!PermissionHelper.CanOpenModule(LoggedUserService.Login, EnumApplicationOption.OpenZoneCatalogue))
            {
                PermissionHelper.DisableFunctionalityWithMessage(LoggedUserService.Login, LoggedUserService.Login, DateTime.Now, Resources.MESSAGE_BOX_WARNING_TITLE, "", "", EnumEvent.RightDeniedToUseFunction);
                return;
            }

            if (!PermissionHelper.TestUserRightAtLeast(EnumApplicationOption.ZoneCatalogueFullAccess))
                return;

            var openFileDialog = new OpenFileDialog
            {
                Filter = String.Format("{0}|*{1}", Resources.COMMAND_FILE_FILTER, ZoneCatalogDocument.ZoneCatalogExtension)
            };

            var result = openFileDialog.ShowDialog();
            if (result == true)
            {
                var zoneCatalogDocument = new ZoneCatalogDocument(this, openFileDialog.FileName);
            }
        }

        public void ShowAboutDialog()
        {
            if (!PermissionHelper.CanOpenModule(LoggedUserService.Login, EnumApplicationOption.About))
            {
                PermissionHelper.DisableFunctionalityWithMessage(LoggedUserService.Login, LoggedUserService.Login, System.DateTime.Now, Resources.MESSAGE_BOX_WARNING_TITLE, "", "", EnumEvent.RightDeniedToUseFunction);
                return;
            }

            // Copying the delegate to a local keeps a concurrent unsubscribe from turning it null
            // between the check and the call. Subscribers receive null as the event arguments.
            var handler = aboutDialogHandler;
            if (handler == null)
                return;

            handler(this, null);
        }

        /// <summary>
        /// Uses the same compare-and-swap subscription pattern as RequestAboutDialog, backed by
        /// loadedHandler.
        /// </summary>
        public event System.EventHandler RequestSettingsDialog
        {
            add
            {
                System.EventHandler current = loadedHandler;
                System.EventHandler expected;
                do
                {
                    expected = current;
                    var combined = (System.EventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref loadedHandler, combined, expected);
                }
                while (current != expected);
            }
            remove
            {
                System.EventHandler current = loadedHandler;
                System.EventHandler expected;
                do
                {
                    expected = current;
                    var reduced = (System.EventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref loadedHandler, reduced, expected);
                }
                while (current != expected);
            }
        }

        public void ShowSettingsDialog()
        {
            if (!PermissionHelper.CanOpenModule(LoggedUserService.Login, EnumApplicationOption.Settings))
            {
                PermissionHelper.DisableFunctionalityWithMessage(LoggedUserService.Login, LoggedUserService.Login, System.DateTime.Now, Resources.MESSAGE_BOX_WARNING_TITLE, "", "", EnumEvent.RightDeniedToUseFunction);
                return;
            }

            // The three display options are captured before the handler runs, because it is
            // invoked synchronously and may change them. The comparisons after it returns depend
            // on these values.
            EnumModeDisplayGeometry selectedModeDisplayGeometry = this.GetSelectedModeDisplayGeometry();
            EnumModeDisplayToolArticle enumModeDisplayToolArticle = this.GetSelectedModeDisplayToolArticle();
            
            bool showCoordonates = this.GetSelectedShowCoordsMachiningCheckbox();

            // With no subscriber, no dialog is shown, but the save and refresh steps below still
            // run.
            var handler = loadedHandler;
            if (handler != null)
                handler(this, null);

            // Saving happens after the handler returns, so whatever it changed is persisted.
            App.SaveSettings(this.Settings);

            // Only the first SolroTroExtranetService among the views is notified. With none, this
            // step is skipped.
            var solroTroExtranetService = this.Views.OfType<SolroTroExtranetService>().FirstOrDefault();
            if (solroTroExtranetService != null)
            {
                solroTroExtranetService.WarnUser(Resources.MESSAGE_EXTRANET_RESTART_APPLICATION);
                // The cycle interval is converted to whole milliseconds for the heartbeat. For
                // example, 1500.5 ms becomes 1501 with AwayFromZero, where banker's rounding would
                // give 1500.
                solroTroExtranetService.UpdateHeartbeat((int) Math.Round(this.Settings.Options.TimeBetweenCyclesOfRIExtranet.TotalMilliseconds, MidpointRounding.AwayFromZero));
            }

            // The spindle angle is refreshed every time, whatever changed.
            this.UpdateAngleField();

            // A change to the geometry display mode reloads tools and reapplies the tool/article
            // sort. A change to the tool/article mode reloads without re-sorting. If both changed,
            // UpdateToolsView runs twice.
            if (this.GetSelectedModeDisplayGeometry() != selectedModeDisplayGeometry)
            {
                this.UpdateToolsView(true, true);
            }

            if (this.GetSelectedModeDisplayToolArticle() != enumModeDisplayToolArticle)
            {
                this.UpdateToolsView(true, false);
            }

            // SavePhysicalSupport has an empty virtual body in this class, so its effect here
            // depends on an override.
            if (this.GetSelectedShowCoordsMachiningCheckbox() != showCoordonates)
            {
                this.SavePhysicalSupport();
            }
        }

        /// <summary>
        /// Only views that are DocumentView instances with a PhysicalSupportView are affected.
        /// Other views are skipped.
        /// </summary>
        public void UpdateAngleField()
        {
            var allDocumentViews = this.Views.Where(x => x is DocumentView).Cast<DocumentView>();
            foreach (var documentView in allDocumentViews)
            {
                if (documentView.PhysicalSupportView != null)
                    documentView.PhysicalSupportView.SetSpindleAngle();
            }
        }

        /// <summary>
        /// Reloads the tools of every DocumentView that has a physical support view. The
        /// tool/article sort is reapplied only when _UpdateSortToolArticle is true.
        /// </summary>
        public virtual void UpdateToolsView(bool _ReloadSupport = false, bool _UpdateSortToolArticle = false)
        {
            var allDocumentViews = this.Views.Where(x => x is DocumentView).Cast<DocumentView>();
            foreach (var machineDocumentView in allDocumentViews)
            {
                //  Load tool of Physical support
                if (machineDocumentView.PhysicalSupportView != null)
                {
                    machineDocumentView.PhysicalSupportView.ReloadDocumentTool();
                    // update Sort by tool/article
                    if (_UpdateSortToolArticle)
                    {
                        machineDocumentView.PhysicalSupportView.ToolArticleSortChange();
                    }
                }
            }
        }

        public virtual void SavePhysicalSupport()
        {
        }


        /// <summary>
        /// Builds an article catalogue from in-memory content instead of a chosen file. Nothing is
        /// registered unless LoadCatalogPartsFromString returns true, so a failed load leaves
        /// Documents and Views untouched.
        /// </summary>
        public void OpenArticleCatalogWithContent(string _FileName, string _Content, Obnotec.DNCLib.EnumMachineType _MachineType)
        {
            var articleCatalogDocument = new ArticleCatalogDocument();
            // The view model is assigned before loading; the file-based opener passes it through
            // the constructor instead.
            articleCatalogDocument.ViewModel = this;

            if (articleCatalogDocument.LoadCatalogPartsFromString(_FileName,_Content,_MachineType))
            {
                Documents.Add(articleCatalogDocument);

                //Show new created catalogue
                var view = new CatalogDocumentView()
                {
                    IsHidden = (Properties.Settings.Default.RunMode == EnumRunMode.External),
                    Document = articleCatalogDocument,
                    ViewModel = this
                };

                // The view is added only after the document is in Documents. In External run mode
                // it is created hidden.
                Views.Add(view);
                // The machine is linked to the document last, once both the document and its view
                // are registered.
                this.AddMachineToDocumentIfMachineOrDNCCatalog(articleCatalogDocument);
            }
        }
    }
}
