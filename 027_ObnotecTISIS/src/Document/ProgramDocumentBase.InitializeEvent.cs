/*
 * Keeps the document subscribed to the support dictionary of its package, and to the support
 * collection stored under the current machine type's key. When support packages are added, it
 * registers their tool types, rebuilds the tool dictionary and trims the tools. The field
 * m_MachineToolSupports records which dictionary instance holds the subscriptions, so the handlers
 * can be detached from that same instance once the package replaces it. InitializeEvent has to run
 * after Package is set, because every later rewiring starts from the property-changed handler it
 * attaches.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib;
using Obnotec.DNCLib.InstallationSetup;
using Obnotec.DNCLib.Machine;
using Obnotec.DNCLib.Machine.Settings;
using Obnotec.DNCLib.Machine.Settings.System;
using Obnotec.DNCLib.Machine.Structure;
using Obnotec.DNCLib.Part;
using Obnotec.DNCLib.Part.Cam;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Services;
using Obnotec.eCulture;
using Obnotec.eCulture.Resources;
using Obnotec.TISIS.ApplicationCommon;
using Obnotec.TISIS.ApplicationCommon.ExtendedOption;
using Obnotec.TISIS.ApplicationCommon.MachineAccess;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.Collections;
using Obnotec.TISIS.Common.Communication.CamPackage.TIS;
using Obnotec.TISIS.Common.Controls.MachineControl3D;
using Obnotec.TISIS.Common.Controls.SuperForm;
using Obnotec.TISIS.Common.Converter;
using Obnotec.TISIS.Common.ISOAnalyzer;
using Obnotec.TISIS.Common.Logging;
using Obnotec.TISIS.Common.Theme;
using Obnotec.TISIS.ConstantsEvenlopsPathMap;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.Controls.ManualTool;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.ExtendedOptionManagment;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Monitoring.Consumption;
using Obnotec.TISIS.Monitoring.Consumption.Update;
using Obnotec.TISIS.Package.Controls.Preview;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Package.Model.DrillParamSet;
using Obnotec.TISIS.Package.Model.DrillParamSet.Controls;
using Obnotec.TISIS.Package.Model.MachiningProgram;
using Obnotec.TISIS.Package.Model.MachiningProgram.Sequence;
using Obnotec.TISIS.Package.Model.MachiningProgram.Sequence.SequenceManagement;
using Obnotec.TISIS.Package.Model.MillingParamSet;
using Obnotec.TISIS.Package.Model.MillingParamSet.Controls;
using Obnotec.TISIS.Package.Model.PartProgram;
using Obnotec.TISIS.Package.Model.ProcessSteps;
using Obnotec.TISIS.Package.Model.ProcessSteps.Stage;
using Obnotec.TISIS.Package.Model.ProcessSteps.Step;
using Obnotec.TISIS.Package.Model.ProcessSteps.Step.Controls;
using Obnotec.TISIS.Package.Model.ProcessSteps.Step.Controls.LinkTimeSettings;
using Obnotec.TISIS.Package.Model.TapParamSet;
using Obnotec.TISIS.Package.Model.TapParamSet.Controls;
using Obnotec.TISIS.Package.Model.ToolSet;
using Obnotec.TISIS.Package.Model.ToolSet.Controls;
using Obnotec.TISIS.Package.Model.Translation;
using Obnotec.TISIS.Simulation;
using Obnotec.TISIS.TSPKManager;
using Obnotec.TISIS.Userright;
using eCulture.Resources;
using GongSolutions.Wpf.DragDrop;
using TISIS.Common;
using SolroTro.Client;
using TISIS.TspkManager.File;
using TISIS.MachineBackend;
using TISIS.MachineBackend.Common;
using System.Printing;
using System.Printing.Interop;
using System.Windows.Forms;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase:DocumentBase
    {
        #region Initialize event
        public void InitializeEvent()
        {
            // With no package, nothing is hooked, and none of the handlers below will ever fire.
            if(Package!=null)
            {
                Package.OnPropertyChange+=new PropertyChangedEventHandler(OnMachineToolPropertyChanged);
                // The dictionary is remembered here so OnMachineToolPropertyChanged can detach
                // from this exact instance after the package swaps in a new one.
                m_MachineToolSupports=Package.MachineToolSupports;
                if(m_MachineToolSupports!=null)
                {
                    Package.MachineToolSupports.CollectionChanged+=new NotifyCollectionChangedEventHandler(OnMachineToolSupportsChanged);
                    // The per-type collection is hooked only if its key already exists; if the key
                    // is added later, OnMachineToolSupportsChanged hooks it.
                    if(Package.MachineToolSupports.ContainsKey(MachineTool.Settings.MachineType.ToString()))
                    {
                        Package.MachineToolSupports[MachineTool.Settings.MachineType.ToString()].CollectionChanged+=new NotifyCollectionChangedEventHandler(OnSupportPackagesChanged);
                    }
                }
            }
        }
        #endregion
        #region Events Handling
        /// <summary>
        /// Dispatches on the name of the changed package property; a name matching none of the
        /// three constants is ignored.
        /// </summary>
        private void OnMachineToolPropertyChanged(object sender,PropertyChangedEventArgs e)
        {
            if(e.PropertyName==ProgramPackage.MACHINETOOLSUPPORTS_PROPERTY)
            {
                if(m_MachineToolSupports!=null)
                {
                    // Detaching with a newly created delegate works because delegates compare
                    // equal when their target and method match.
                    m_MachineToolSupports.CollectionChanged-=new NotifyCollectionChangedEventHandler(OnMachineToolSupportsChanged);
                    // The per-type collection is only detached when the old dictionary still
                    // holds an entry for the current machine type.
                    if(m_MachineToolSupports.ContainsKey(MachineTool.Settings.MachineType.ToString()))
                        m_MachineToolSupports[MachineTool.Settings.MachineType.ToString()].CollectionChanged-=new NotifyCollectionChangedEventHandler(OnSupportPackagesChanged);
                }
                // The new dictionary may be null, in which case no subscription is made and the
                // field stays null until the property changes again.
                m_MachineToolSupports=Package.MachineToolSupports;
                if(m_MachineToolSupports!=null)
                {
                    Package.MachineToolSupports.CollectionChanged+=new NotifyCollectionChangedEventHandler(OnMachineToolSupportsChanged);
                    // As in InitializeEvent, the per-type collection is only hooked when it
                    // already exists.
                    if(Package.MachineToolSupports.ContainsKey(MachineTool.Settings.MachineType.ToString()))
                        Package.MachineToolSupports[MachineTool.Settings.MachineType.ToString()].CollectionChanged+=new NotifyCollectionChangedEventHandler(OnSupportPackagesChanged);
                }
            }
            // After the tool set changes, every tool in the document and in each machine catalog
            // receives the manual tool info of the support settings whose machine type matches. If
            // no settings match, the tools are left as they are.
            if(e.PropertyName==ProgramPackage.TOOLSET_PROPERTY)
            {
                foreach(ToolArticle tool in Tools)
                {
                    SupportSettings supportSettings=Package.MachineSettings.SupportSettings.FirstOrDefault(sp=>sp.MachineType==MachineType);
                    if(supportSettings!=null)
                        tool.AddNewManualToolInfo(supportSettings.ToolInfo);
                }
                foreach(ToolCatalog cat in MachineTool.ToolCatalogs)
                {
                    foreach(ToolArticle tool in cat.Tools)
                    {
                        SupportSettings supportSettings=Package.MachineSettings.SupportSettings.FirstOrDefault(sp=>sp.MachineType==MachineType);
                        if(supportSettings!=null)
                            tool.AddNewManualToolInfo(supportSettings.ToolInfo);
                    }
                }
            }
            // Changing the source file type only refreshes the caption.
            if(e.PropertyName==ProgramPackage.SRCFILETYPE_PROPERTY)
            {
                SetCaptionName();
            }
        }
        /// <summary>
        /// Keeps the per-type subscription in step with entries added to or removed from the
        /// tracked dictionary. Only entries whose key equals the current machine type's name
        /// matter.
        /// </summary>
        private void OnMachineToolSupportsChanged(object sender,NotifyCollectionChangedEventArgs e)
        {
            if(e.NewItems!=null)
            {
                foreach(object item in e.NewItems)
                {
                    // An item that is not a key/value pair of this shape becomes a default pair
                    // with a null key, so it cannot match the machine type name.
                    KeyValuePair<string,ObservableCollection<SupportPackage>> v=item is KeyValuePair<string,ObservableCollection<SupportPackage>>?(KeyValuePair<string,ObservableCollection<SupportPackage>>)item:default(KeyValuePair<string,ObservableCollection<SupportPackage>>);
                    string key=v.Key;
                    if(key==MachineTool.Settings.MachineType.ToString())
                    {
                        ObservableDictionary<string,ObservableCollection<SupportPackage>> msptLst=m_MachineToolSupports;
                        key=MachineTool.Settings.MachineType.ToString();
                        // The collection is taken from m_MachineToolSupports by the machine type
                        // key, not from the event item.
                        msptLst[key].CollectionChanged+=new NotifyCollectionChangedEventHandler(OnSupportPackagesChanged);
                    }
                }
            }
            // Removals are handled in the same way as additions: the current machine type's
            // collection is detached instead of attached.
            if(e.OldItems!=null)
            {
                foreach(object item in e.OldItems)
                {
                    KeyValuePair<string,ObservableCollection<SupportPackage>> v=item is KeyValuePair<string,ObservableCollection<SupportPackage>>?(KeyValuePair<string,ObservableCollection<SupportPackage>>)item:default(KeyValuePair<string,ObservableCollection<SupportPackage>>);
                    string key=v.Key;
                    if(key==MachineTool.Settings.MachineType.ToString())
                    {
                        ObservableDictionary<string,ObservableCollection<SupportPackage>> msptLst=m_MachineToolSupports;
                        key=MachineTool.Settings.MachineType.ToString();
                        msptLst[key].CollectionChanged-=new NotifyCollectionChangedEventHandler(OnSupportPackagesChanged);
                    }
                }
            }
        }
        /// <summary>
        /// Runs whenever a support package is added to or removed from the current machine type's
        /// collection. The whole pass sits between BeginUpdate and EndUpdate on
        /// MachineTool.ToolTypes.
        /// </summary>
        private void OnSupportPackagesChanged(object sender,NotifyCollectionChangedEventArgs e)
        {
            MachineTool.ToolTypes.BeginUpdate();
            if(e.NewItems!=null)
            {
                foreach(var item in e.NewItems)
                {
                    // Only the first support of each package supplies the tool type id, and a
                    // package with no supports adds no type.
                    SupportPackage mspPkg=item as SupportPackage;
                    ToolSupport tspm=mspPkg.Support.FirstOrDefault();
                    if(tspm!=null)
                    {
                        int id=tspm.ManualToolType_id;
                        // A temporary type is added only for an id the manager does not already
                        // know, so adding the same id twice registers it once.
                        if(!DynamicToolTypeManager.Instance.IsExist(id))
                        {
                            DynamicToolTypeManager.Instance.AddTempType(id,mspPkg.ToolTypeName);
                        }
                    }
                }
            }
            // The tool dictionary is rebuilt from the machine supports for the current machine
            // type, the manual tools and the package dictionary, whether items were added or
            // removed.
            ToolDictionnary=PackageHelper.getToolPackageDictionary(PackageHelper.GetMachineSupports(MachineTool.Settings.MachineType,ManualTools,Package.MachineToolSupports));
            // The tools are trimmed only when their count is above MAX_TOOL_NUMBER. For example,
            // with a limit of 100, a count of 101 triggers the trim and a count of exactly 100
            // does not.
            if(Tools.Count>eCultureCore.GetInstance().MAX_TOOL_NUMBER)
            {
                // The limit manager is detached while the excess tools are removed and the last
                // save is restored, and it is attached again afterwards.
                ToolLimitManager.Detach(MachineTool);
                MachineTool.RemoveExceedingTools(Tools);
                MachineTool.RecoverLastSave();
                ToolLimitManager.Attach(MachineTool);
            }
            // Closes the update that was opened at the start of the handler.
            MachineTool.ToolTypes.EndUpdate();
        }
        #endregion
    }
}
