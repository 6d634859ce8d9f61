/*
 * Tracks tool wear over the shared toolCatalogs tree (catalog, article, tool, geometry) and
 * mirrors it into the current machine's tool-life variables. ToolLifeCountTreatment adds produced
 * parts to each counted geometry and moves it to On, Warning or Alarm. ToolLifeUpdateTreatment
 * then uses those phases to clear or refill the end-of-life and warning tool/geometry pairs.
 * OnToolCatalogsChanged keeps catalog attachment in step with changes to the catalog collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.TIWX.Data;
using Obnotec.DNCLib.TIWX.Data.Enum;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
    public static partial class ToolsManagerIso
    {
        /// <summary>
        /// Adds _PartToCount to every geometry whose life has a positive MaxValue and is not yet in
        /// Alarm, then re-derives its phase. Returns true if at least one geometry was counted.
        /// Geometries already in Alarm are skipped, so their count stays frozen.
        /// </summary>
        public static bool ToolLifeCountTreatment(int _PartToCount)
        {
            bool _ToUpdate = false;
            foreach (ToolCatalog catalog in toolCatalogs)
            {
                foreach (ToolArticle article in catalog.Articles)
                {
                    foreach (Tool tool in article.Tools)
                    {
                        foreach (Geometry geometry in tool.Geometries)
                        {
                            // A MaxValue of 0 or less leaves the geometry uncounted.
                            if (geometry.Life.LifePhase != EnumToolLifePhase.Alarm && geometry.Life.MaxValue > 0)
                            {
                                ToolLife tli = geometry.Life;
                                tli.CurrentValue = tli.CurrentValue + _PartToCount;
                                if (tli.CurrentValue >= tli.MaxValue)
                                {
                                    tli.LifePhase = EnumToolLifePhase.Alarm;
                                }
                                else if (tli.CurrentValue >= tli.MaxValue - tli.WarningPercent)
                                {
                                    tli.LifePhase = EnumToolLifePhase.Warning;
                                }
                                else
                                {
                                    tli.LifePhase = EnumToolLifePhase.On;
                                }
                                _ToUpdate = true;
                            }//if (geometry.Life.LifePhase != EnumToolLifePhase.Alarm
                        }//foreach (Geometry geometry in tool.Geometries
                    }//foreach (Tool tool in article.Tools
                }//foreach (ToolArticle article in catalog.Articles
            }//foreach (ToolCatalog catalog in toolCatalogs
            // Raised even when no geometry was counted.
            NotifyToolLifeChanged();
            return _ToUpdate;
        }

        /// <summary>
        /// Refreshes the machine's EndOfLife and Warning variables from the current geometry
        /// phases, and is meant to follow a count or a manual life change. Each stored pair is
        /// matched by tool number and geometry number across all catalogs.
        /// </summary>
        public static void ToolLifeUpdateTreatment()
        {
            int oldCatalog = currentMachine.ToolLifeVariables.EndOfLifeTool.Value;
            int oldArticle = currentMachine.ToolLifeVariables.EndOfLifeGeometry.Value;
            foreach (ToolCatalog catalog in toolCatalogs)
            {
                foreach (ToolArticle article in catalog.Articles)
                {
                    foreach (Tool tool in article.Tools)
                    {
                        foreach (Geometry geometry in tool.Geometries)
                        {
                            // If the stored end-of-life geometry has left Alarm, only the tool
                            // value is zeroed. The geometry value is left unchanged and is
                            // overwritten later when a new alarm is found.
                            if (tool.Number == oldCatalog
                                && geometry.Number == oldArticle
                                && geometry.Life.LifePhase != EnumToolLifePhase.Alarm)
                            {
                                currentMachine.ToolLifeVariables.EndOfLifeTool.Value = 0;
                                // The break leaves only the geometry loop of the current tool; the
                                // scan of the other tools goes on.
                                break;
                            }
                        }//foreach (Geometry geometry in tool.Geometries
                    }//foreach (Tool tool in article.Tools
                }//foreach (ToolArticle article in catalog.Articles
            }//foreach (ToolCatalog catalog in toolCatalogs
            int _ActCatalog = currentMachine.ToolLifeVariables.WarningTool.Value;
            int _ActArticle = currentMachine.ToolLifeVariables.WarningGeometry.Value;
            foreach (ToolCatalog catalog in toolCatalogs)
            {
                foreach (ToolArticle article in catalog.Articles)
                {
                    foreach (Tool tool in article.Tools)
                    {
                        foreach (Geometry geometry in tool.Geometries)
                        {
                            // Same check for the warning pair: the tool value is zeroed once the
                            // stored geometry is no longer in Warning, including when it has moved
                            // on to Alarm.
                            if (tool.Number == _ActCatalog && geometry.Number == _ActArticle && geometry.Life.LifePhase != EnumToolLifePhase.Warning)
                            {
                                currentMachine.ToolLifeVariables.WarningTool.Value = 0;
                                break;
                            }

                        }//foreach (Geometry geometry in tool.Geometries
                    }//foreach (Tool tool in article.Tools
                }//foreach (ToolArticle article in catalog.Articles

            }//foreach (ToolCatalog catalog in toolCatalogs
            // The stored values are reread because the two loops above may have set them to 0.
            oldCatalog = currentMachine.ToolLifeVariables.EndOfLifeTool.Value;
            _ActCatalog = currentMachine.ToolLifeVariables.WarningTool.Value;
            // Refills only the pairs that are empty. A zero tool value means "no tool stored", so
            // a real tool numbered 0 could not be told apart from an empty slot.
            if (oldCatalog == 0 || _ActCatalog == 0)
            {
                foreach (ToolCatalog catalog in toolCatalogs)
                {
                    foreach (ToolArticle article in catalog.Articles)
                    {
                        foreach (Tool tool in article.Tools)
                        {
                            foreach (Geometry geometry in tool.Geometries)
                            {
                                if (geometry.Life.LifePhase == EnumToolLifePhase.Alarm)
                                {
                                    // The local copies are not updated after a write, so every
                                    // later Alarm geometry found in the scan overwrites the pair
                                    // again.
                                    if (oldCatalog == 0)
                                    {
                                        currentMachine.ToolLifeVariables.EndOfLifeGeometry.Value = geometry.Number;
                                        currentMachine.ToolLifeVariables.EndOfLifeTool.Value = tool.Number;
                                        // The break ends only this tool's geometry loop, and only
                                        // when the warning pair is already filled.
                                        if (_ActCatalog != 0) break;
                                    }
                                }
                                else if (geometry.Life.LifePhase == EnumToolLifePhase.Warning && _ActCatalog == 0)
                                {
                                    currentMachine.ToolLifeVariables.WarningGeometry.Value = geometry.Number;
                                    currentMachine.ToolLifeVariables.WarningTool.Value = tool.Number;
                                    if (oldCatalog != 0) break;
                                }
                            }
                        }
                    }
                }
            }
        }
        #region event
        /// <summary>
        /// Keeps catalog attachment matched to the collection: added catalogs are attached, and
        /// removed ones are detached. Replace and Move actions are ignored.
        /// </summary>
        private static void OnToolCatalogsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        AttachCatalogs(e.NewItems, true);
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        DetachCatalogs(e.OldItems);
                        break;
                    }
                case NotifyCollectionChangedAction.Reset:
                    {
                        // On Reset the event carries no old items, so the sender's current
                        // contents are detached instead. If the sender is not an
                        // ObservableCollection<ToolCatalog>, the cast yields null.
                        DetachCatalogs(sender as ObservableCollection<ToolCatalog>);
                        break;
                    }
            }
        }
        #endregion
    }
}
