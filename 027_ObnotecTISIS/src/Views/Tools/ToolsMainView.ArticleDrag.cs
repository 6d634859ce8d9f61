/*
 * Lets the user drag a tool article out of the view as a library tool, decides whether a tool
 * dragged over a channel may be dropped there, and builds or reuses the in-memory physical support
 * records for articles. A drag starts from the mouse-move handler only after the pointer has left
 * the system drag threshold. The handler reads the shared dragStartPoint field and clears it,
 * which ends that gesture. The physical support helpers read and extend the shared
 * ActivePhysicalSupports list, which acts as a per-article cache.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TISIS.UserRights.Data.Right;
using Obnotec.DNCLib.Part.Data;
using Obnotec.EventLogger;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.Package.Controller;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Service;

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView : UserControl, IView
    {
        /// <summary>
        /// Starts a copy drag for the article bound to the element under the pointer, so the
        /// sender's DataContext must be a ToolArticle.
        /// </summary>
        private void Article_OnMouseMove(object _Sender, MouseEventArgs _E)
        {
            ToolArticle Article = (_Sender as FrameworkElement).DataContext as ToolArticle;
            // A default point means no press is being tracked, so moves without a recorded press
            // do nothing.
            if (dragStartPoint == default(Point))
                return;

            var MousePos = _E.GetPosition(null);
            var Diff = dragStartPoint - MousePos;
            // Example: with the press at (100,100) and the pointer at (103,108), Diff is (-3,-8);
            // the drag starts if 8 exceeds the vertical threshold or 3 exceeds the horizontal one.
            if (_E.LeftButton == MouseButtonState.Pressed)
            {
                if (Math.Abs(Diff.X) > SystemParameters.MinimumHorizontalDragDistance
                     || Math.Abs(Diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // This check comes before dragStartPoint is cleared, so a user without the
                    // right keeps failing it on every later move of the same press.
                    if (!LoginInformationManager.Instance.HasUserRight(UserRightsEnum.ToolsDragAndDropSource))
                        return;

                    // Resetting to the default point stops further mouse moves from starting a
                    // second drag during this gesture.
                    dragStartPoint = new Point();

                    var PublishedDataObject = new LibraryTool();
                    // A published article is labelled by its id and localized name; otherwise the
                    // label uses the first tool's number and first corrector position, which needs
                    // at least one tool.
                    if (Article.PublishedDataId != 0)
                        PublishedDataObject.Value = string.Concat(
                            Article.PublishedDataId.ToString(),
                            LocalizationStrings.GetText("ToolManager:GaugeArticleLeftHanded", false),
                            LocalizationStrings.GetText(Article.Name, false));
                    else
                        PublishedDataObject.Value = string.Concat(
                            LocalizationStrings.GetText("ToolManager:ArticleNameInCatalogFormat", false),
                            Article.Tools[0].Number.ToString(),
                            LocalizationStrings.GetText("ToolManager:GaugeArticleLeftHanded", false),
                            Article.Tools[0].GetCorrector(0).Position.ToString());

                    PublishedDataObject.ReferenceCode = Article.ReferenceCode;
                    // The plan and zero point ids are taken from the document's current edited
                    // data at the moment the drag starts.
                    PublishedDataObject.MachiningPlanId = document.ProgramFile.CurrentEditedData.MachiningPlanId;
                    PublishedDataObject.ZeroPointId = document.ProgramFile.CurrentEditedData.ZeroPointId;
                    // A clone is sent, so changes made by the drop target do not reach the article
                    // shown here.
                    PublishedDataObject.Article = (ToolArticle)Article.Clone();

                    var DataObject = new DataObject(PublishedDataObject);

                    // DoDragDrop blocks until the drop finishes or is cancelled.
                    DragDropEffects Result = DragDrop.DoDragDrop(this, DataObject, DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Allows a drop only for a library item of type Tools whose position in the target catalog
        /// is reported as Free; every other case ends with None.
        /// </summary>
        private void ToolChannel_OnDragOver(object _Sender, DragEventArgs _E)
        {
            FrameworkElement Sender = (FrameworkElement)_Sender;
            try
            {
                ToolCatalog ToolCatalog = Sender.DataContext as ToolCatalog;
                var DraggedData = _E.Data.GetData(typeof(LibraryItem)) as LibraryItem;
                if (DraggedData != null)
                {
                    switch (DraggedData.Type)
                    {
                        case LibraryItemType.Tools:
                            LibraryTool DraggedTool = (LibraryTool)DraggedData.Data;
                            // Free gives Move; any other position state gives None.
                            if (FindToolPosition(DraggedTool, ToolCatalog) == ToolPositionState.Free)
                            {
                                _E.Effects = DragDropEffects.Move;
                            }
                            else
                            {
                                _E.Effects = DragDropEffects.None;
                            }

                            return;
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are logged with the exception, and the effect then falls back to None
                // below.
                EventLogManager.Instance.WriteEntry(exc, 0, EventLogEntryType.Error, 0);
            }

            _E.Effects = DragDropEffects.None;
        }

        /// <summary>
        /// Finds or creates the support for the article's published id and the position for its
        /// item id, so repeated calls for the same article add nothing new.
        /// </summary>
        void EnsurePhysicalSupport(ToolArticle _Article)
        {
            var Support = (from Supp in ActivePhysicalSupports
                           where Supp.Parent.ArticleId == _Article.PublishedDataId
                           select Supp).FirstOrDefault();
            if (Support == null)
            {
                Support = new ArticlePhysicalSupportFile();
                // The support is registered once it is filled in.
                // Without a current machine the reference name is used.
                bool UseReferenceCode = CurrentMachine != null && CurrentMachine.Configuration.ReferenceMode == ArticleReferenceMode.Code;

                var Parent = new PhysicalSupport();
                Parent.ArticleId = _Article.PublishedDataId;
                // MachineId always comes from MachineDefinition, even when there is no current
                // machine.
                Parent.MachineId = MachineDefinition.ItemId;
                Support.Parent = Parent;

                if (UseReferenceCode)
                {
                    Support.Parent.Reference = _Article.ReferenceCode;
                }
                else
                {
                    Support.Parent.Reference = _Article.ReferenceName;
                }

                if (CurrentMachine != null)
                {
                    Support.Parent.MachineType = CurrentMachine.Configuration.MachineType;
                    Support.Parent.MachineVersion = CurrentMachine.Configuration.Version;
                }

                ActivePhysicalSupports.Add(Support);
            }

            // Positions are matched by the article's ItemId, while supports are matched by its
            // PublishedDataId.
            var Position = (from Supp in Support.Parent.PhysicalSupportPositions
                            where Supp.OrientedReferenceId == _Article.ItemId
                            select Supp).FirstOrDefault();
            if (Position == null)
            {
                Position = new PhysicalSupportPosition();
                Position.OrientedReferenceId = _Article.ItemId;

                // A new position gets one Tool for each article tool, in the same order, carrying
                // the cutting-edge height, diameter and tool nose as machine geometry.
                foreach (var ArticleTool in _Article.Tools)
                {
                    var NewTool = new Obnotec.TISIS.Package.Model.Tool();
                    var NewGeom = new MachineGeometry();
                    NewGeom.Height = ArticleTool.Geometry.CuttingEdgeHeight;
                    NewGeom.Diameter = ArticleTool.Geometry.Diameter;
                    NewGeom.ToolNose = ArticleTool.Geometry.ToolNose;
                    NewTool.MachineGeometry = NewGeom;
                    Position.Child.Add(NewTool);
                }

                Support.Parent.PhysicalSupportPositions.Add(Position);
            }
        }

        /// <summary>
        /// Calls LoadToolPositions for every article in every catalog, in catalog order.
        /// </summary>
        public void RefreshAllPhysicalSupports()
        {
            foreach (var ToolGroup in ToolCatalogs)
                foreach (var Article in ToolGroup.ToolArticles)
                    LoadToolPositions(Article);
        }
    }
}
