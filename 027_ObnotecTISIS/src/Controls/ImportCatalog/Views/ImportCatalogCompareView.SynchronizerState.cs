/*
 * Computes and applies synchronizer states for the catalog compare view, and filters and pages its
 * two lists by tool system. SynchronizeToolArticles takes the article of a synchronizer in a
 * Required state and demotes other unassigned synchronizers to RequiredIncompatibleMagazine when
 * the Wce instance for programDocument reports that the required pocket is not lower. Two
 * FilterEventArgs handlers decide what the collection views show: tool systems by ToolSystemRef,
 * and article synchronizers through MatchesSystemFilter, which is driven by the current-row
 * predicates. The Previous and Next handlers move ToolSystemRef, assign fresh copies of both lists
 * and call UpdateHeight. ApplyState routes a requested state by the synchronizer's runtime type,
 * and FindSynchronizer and IsStateSatisfied look up a tool by SearchKey and T number.
 */
namespace Obnotec.TISIS.Controls.ImportCatalog.Views
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using MahApps.Metro.Controls;

    using Obnotec.DNCLib.Part.Data;
    using Obnotec.DNCLib.Part.Enums;
    using Obnotec.DNCLib.Xml.ToolPocketXmlModel;
    using Obnotec.TISIS.Common.Extensions;
    using Obnotec.TISIS.Common.Helpers;
    using Obnotec.TISIS.Common.Tests;
    using Obnotec.TISIS.Controls.Automation;
    using Obnotec.TISIS.Controls.ImportCatalog.Data;
    using Obnotec.TISIS.Controls.ImportCatalog.Enums;
    using Obnotec.TISIS.Database.Model;

    #endregion Using Directives

    /// <summary>
    /// Interaction logic for ImportCatalogCompareView.xaml
    /// </summary>
    public partial class ImportCatalogCompareView : UserControl
    {
        #region Constructors and Destructors

        #endregion Constructors and Destructors

        #region Properties

        #endregion Properties

        #region Methods

        /// <summary>
        /// Only the RequiredMachine and RequiredTsm states pick a reference article, from the
        /// machine side and the TSM side respectively. For any other state the reference stays null
        /// and the method changes nothing.
        /// </summary>
        private void SynchronizeToolArticles(ToolArticleSynchronizer _ToolArticleSynchronizer)
        {
            EnumToolSynchronizerState lState = _ToolArticleSynchronizer.SynchronizerState;
            ToolArticle lLowestMachine = null;

            switch (lState)
            {
                case EnumToolSynchronizerState.RequiredMachine:
                    {
                        lLowestMachine = _ToolArticleSynchronizer.FromMachine;
                        break;
                    }

                case EnumToolSynchronizerState.RequiredTsm:
                    {
                        lLowestMachine = _ToolArticleSynchronizer.FromTsm;
                        break;
                    }
            }

            // Articles whose GetLocation() is 0 or less are never compared, so no other
            // synchronizer's state is touched for them.
            if (lLowestMachine != null && lLowestMachine.GetLocation() > 0)
            {
                int lLowestMachineLocation = lLowestMachine.GetLocation();

                int lLowestMachineSide = lLowestMachine.GetSide();

                // Every synchronizer in the list except the one passed in is examined, and its
                // state may be changed in place.
                IEnumerable<ToolArticleSynchronizer> E = this.ListOfToolArticleSynchronizers.Where(_O => _O != _ToolArticleSynchronizer);

                using (IEnumerator<ToolArticleSynchronizer> lIt = E.GetEnumerator())
                {
                    while (lIt.MoveNext())
                    {
                        ToolArticleSynchronizer lToolArticleSynchronizer = lIt.Current;

                        ToolArticle lToolArticleSynchronizerTsmTool = null;
                        EnumToolSynchronizerState lToolCompareState = lToolArticleSynchronizer.SynchronizerState;

                        // Only UnassignedMachine, which reads FromMachine, and Unassigned, which
                        // reads FromTsm, give a candidate. Synchronizers in any other state,
                        // including ones already set to RequiredIncompatibleMagazine, are skipped.
                        switch (lToolCompareState)
                        {
                            case EnumToolSynchronizerState.UnassignedMachine:
                                {
                                    lToolArticleSynchronizerTsmTool = lToolArticleSynchronizer.FromMachine;
                                    break;
                                }

                            case EnumToolSynchronizerState.Unassigned:
                                {
                                    lToolArticleSynchronizerTsmTool = lToolArticleSynchronizer.FromTsm;
                                    break;
                                }
                        }

                        if (lToolArticleSynchronizerTsmTool != null)
                        {
                            if (lToolArticleSynchronizerTsmTool.GetLocation() > 0)
                            {
                                int lCompareLocation = lToolArticleSynchronizerTsmTool.GetLocation();

                                int lCompareSide = lToolArticleSynchronizerTsmTool.GetSide();

                                // The reference article is passed first to IsLowerPocket. Only a
                                // false result rewrites the other synchronizer's state. A true
                                // result leaves it as it was.
                                if (!MachineBackend.Data.Wce.Instance(this.programDocument).IsLowerPocket(lLowestMachine, lToolArticleSynchronizerTsmTool))
                                {
                                    lToolArticleSynchronizer.SynchronizerState = EnumToolSynchronizerState.RequiredIncompatibleMagazine;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A tool system row is shown only when its ToolSystemRef equals the view's ToolSystemRef.
        /// Items that are not ToolSystemDisplay keep the Accepted value they arrived with.
        /// </summary>
        private void ImportCatalogToolSystem_OnFilter(object _Sender, FilterEventArgs _E)
        {
            ToolSystemDisplay lToolSystemDisplay = _E.Item as ToolSystemDisplay;

            if (lToolSystemDisplay != null)
            {
                _E.Accepted = lToolSystemDisplay.ToolSystem.ToolSystemRef == this.ToolSystemRef;
            }
        }

        /// <summary>
        /// Returns false when no tool system display is at the current row. Otherwise it tests each
        /// display at the current row and stops at the first one that matches.
        /// </summary>
        private bool MatchesSystemFilter(ToolArticleSynchronizer _ToolArticleSynchronizer)
        {
            bool lResult = false;

            IEnumerable<ToolSystemDisplay> E = this.ListOfToolSystemDisplays.Where(this.IsRowAtCurrent);

            if (E.Any())
            {
                using (IEnumerator<ToolSystemDisplay> lIt = E.GetEnumerator())
                {
                    while (lIt.MoveNext())
                    {
                        ToolSystemDisplay lToolSystemDisplay = lIt.Current;

                        // The TSM article is used, and the machine article only when FromTsm is
                        // null.
                        ToolArticle lToolArticle = (_ToolArticleSynchronizer.FromTsm ?? _ToolArticleSynchronizer.FromMachine);

                        // A placed article with positions matches when any position of the display
                        // has the same ToolArticleNumber. A placed article without positions
                        // matches only when its ToolArticleNumberText equals the display's
                        // ItemIdentifier.
                        if (lToolArticle != null && lToolArticle.GetLocation() > 0)
                        {
                            // The result is reset for each display, so a false outcome here does
                            // not carry over from an earlier display.
                            lResult = false;

                            if (lToolArticle.HasPositions)
                            {
                                lResult = lToolSystemDisplay.Positions.Any(_D => _D.ToolArticleNumber == lToolArticle.ToolArticleNumber);
                            }
                            else if (lToolArticle.ToolArticleNumberText == lToolSystemDisplay.ToolSystem.ItemIdentifier)
                            {
                                lResult = true;
                            }
                        }
                        else
                        {
                            // For a missing or unplaced article, a match is found when the row
                            // after the current one has the same ItemIdentifier as this display.
                            // When the article is null, that is the only test.
                            ToolSystemDisplay lSystemToolSystemDisplay = this.ListOfToolSystemDisplays.FirstOrDefault(this.IsRowOneAfterCurrent);

                            if (lSystemToolSystemDisplay != null)
                            {
                                if (lSystemToolSystemDisplay.ToolSystem.ItemIdentifier == lToolSystemDisplay.ToolSystem.ItemIdentifier)
                                {
                                    lResult = true;
                                }
                            }

                            // An unplaced article whose text differs from this display's
                            // ItemIdentifier is also accepted. For example, text "A1" against
                            // identifier "B2" gives true.
                            if (lToolArticle != null)
                            {
                                if (lToolArticle.ToolArticleNumberText != lToolSystemDisplay.ToolSystem.ItemIdentifier)
                                {
                                    lResult = true;
                                }
                            }
                        }

                        // Breaking here keeps the first true result, because a later display would
                        // reset it at the assignment above.
                        if (lResult)
                        {
                            break;
                        }
                    }
                }
            }

            return lResult;
        }

        /// <summary>
        /// Items that are not ToolArticleSynchronizer keep the Accepted value they arrived with.
        /// </summary>
        private void ImportCatalogToolArticleSynchronizer_OnFilter(object _Sender, FilterEventArgs _E)
        {
            ToolArticleSynchronizer lToolArticleSynchronizer = _E.Item as ToolArticleSynchronizer;

            if (lToolArticleSynchronizer != null)
            {
                _E.Accepted = this.MatchesSystemFilter(lToolArticleSynchronizer);
            }
        }

        private void PreviousToolSystem_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // LastOrDefault with the preceding-row predicate picks the last preceding row. When
            // there is none, nothing changes.
            ToolSystemDisplay lToolSystemDisplay = this.ListOfToolSystemDisplays.LastOrDefault(this.IsRowPrecedingCurrent);

            if (lToolSystemDisplay != null)
            {
                // ToolSystemRef is set before the lists are reassigned, so the filters read the
                // new value.
                this.ToolSystemRef = lToolSystemDisplay.ToolSystem.ToolSystemRef;

                // Both lists are replaced by new collections that hold the same items in the same
                // order.
                this.ListOfToolArticleSynchronizers = new ObservableCollection<ToolArticleSynchronizer>(this.ListOfToolArticleSynchronizers);

                this.ListOfToolSystemDisplays = new ObservableCollection<ToolSystemDisplay>(this.ListOfToolSystemDisplays);

                this.UpdateHeight();
            }
        }

        private void NextToolSystem_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // FirstOrDefault with the following-row predicate picks the first following row. When
            // there is none, nothing changes.
            ToolSystemDisplay lToolSystemDisplay = this.ListOfToolSystemDisplays.FirstOrDefault(this.IsRowFollowingCurrent);

            if (lToolSystemDisplay != null)
            {
                this.ToolSystemRef = lToolSystemDisplay.ToolSystem.ToolSystemRef;

                this.ListOfToolArticleSynchronizers = new ObservableCollection<ToolArticleSynchronizer>(this.ListOfToolArticleSynchronizers);

                this.ListOfToolSystemDisplays = new ObservableCollection<ToolSystemDisplay>(this.ListOfToolSystemDisplays);

                this.UpdateHeight();
            }
        }

        /// <summary>
        /// Toggles IsExpandedForControls on the synchronizer bound to the clicked element. It does
        /// nothing when the sender is not a FrameworkElement or its DataContext is another type.
        /// </summary>
        private void ExpandedToolArticleSynchronizerOnClick(object _Sender, RoutedEventArgs _E)
        {
            FrameworkElement lFrameworkElement = _Sender as FrameworkElement;

            if (lFrameworkElement != null)
            {
                ToolArticleSynchronizer lToolArticleSynchronizer = lFrameworkElement.DataContext as ToolArticleSynchronizer;

                if (lToolArticleSynchronizer != null)
                {
                    lToolArticleSynchronizer.IsExpandedForControls = !lToolArticleSynchronizer.IsExpandedForControls;
                }
            }
        }

        /// <summary>
        /// Type tests run in this order: article synchronizer, then geometry synchronizer, then
        /// tool synchronizer. An object matching an earlier type never reaches a later branch, and
        /// other IToolSynchronizer types are ignored.
        /// </summary>
        private void ApplyState(IToolSynchronizer _ToolSynchronizer, EnumToolSynchronizerState _EnumToolSynchronizerState)
        {
            ToolArticleSynchronizer lToolArticleSynchronizer = _ToolSynchronizer as ToolArticleSynchronizer;

            if (lToolArticleSynchronizer != null)
            {
                this.ApplyArticleToolStates(lToolArticleSynchronizer, _EnumToolSynchronizerState);
            }
            else
            {
                ToolGeometrySynchronizer lToolGeometrySynchronizer = _ToolSynchronizer as ToolGeometrySynchronizer;

                if (lToolGeometrySynchronizer != null)
                {
                    this.ApplyGeometryState(lToolGeometrySynchronizer, _EnumToolSynchronizerState);
                }
                else
                {
                    ToolSynchronizer lToolSynchronizer = _ToolSynchronizer as ToolSynchronizer;

                    if (lToolSynchronizer != null)
                    {
                        this.ApplyToolSynchronizerState(lToolSynchronizer, _EnumToolSynchronizerState);
                    }
                }
            }
        }

        /// <summary>
        /// RequiredMachine searches by the TSM side's SearchKey and RequiredTsm by the machine
        /// side's. For a matched article synchronizer the child ToolSynchronizer with the same T on
        /// that side is returned. An unmatched one is returned itself only if its tools contain
        /// that T, and any other state gives null.
        /// </summary>
        private IToolSynchronizer FindSynchronizer(Tool _ReferenceObject, EnumToolSynchronizerState _RequiredSynchronizerState)
        {
            if (_RequiredSynchronizerState == EnumToolSynchronizerState.RequiredMachine)
            {
                // The null filter runs before the SearchKey comparison, so synchronizers without a
                // TSM article are skipped rather than dereferenced.
                ToolArticleSynchronizer lToolArticleSynchronizer = this.ListOfToolArticleSynchronizers.Where(_T => _T.FromTsm != null).FirstOrDefault(_T => _T.FromTsm.SearchKey == _ReferenceObject.SearchKey);

                if (lToolArticleSynchronizer == null)
                {
                    return null;
                }
                else if (lToolArticleSynchronizer.IsMatched)
                {
                    return lToolArticleSynchronizer.ToolSynchronizer.OfType<ToolSynchronizer>().FirstOrDefault(_ToolMatch => _ToolMatch.Tsm != null && _ToolMatch.Tsm.T == _ReferenceObject.T);
                }
                else if (lToolArticleSynchronizer.FromTsm.Tools.Any(_Tool => _Tool.T == _ReferenceObject.T))
                {
                    return lToolArticleSynchronizer;
                }
            }
            else if (_RequiredSynchronizerState == EnumToolSynchronizerState.RequiredTsm)
            {
                // Same lookup as above with the sides swapped: synchronizers without a machine
                // article are skipped.
                ToolArticleSynchronizer lToolArticleSynchronizer = this.ListOfToolArticleSynchronizers.Where(_T => _T.FromMachine != null).FirstOrDefault(_T => _T.FromMachine.SearchKey == _ReferenceObject.SearchKey);

                if (lToolArticleSynchronizer == null)
                {
                    return null;
                }
                else if (lToolArticleSynchronizer.IsMatched)
                {
                    return lToolArticleSynchronizer.ToolSynchronizer.OfType<ToolSynchronizer>().FirstOrDefault(_ToolMatch => _ToolMatch.Machine != null && _ToolMatch.Machine.T == _ReferenceObject.T);
                }
                else if (lToolArticleSynchronizer.FromMachine.Tools.Any(_Tool => _Tool.T == _ReferenceObject.T))
                {
                    return lToolArticleSynchronizer;
                }
            }

            return null;
        }

        /// <summary>
        /// A RequiredTsm reference is satisfied when its synchronizer is Unassigned, and a
        /// RequiredMachine reference when it is UnassignedMachine. A tool with no synchronizer is
        /// never satisfied.
        /// </summary>
        private bool IsStateSatisfied(Tool _ReferenceObject, EnumToolSynchronizerState _RequiredSynchronizerState)
        {
            IToolSynchronizer lToolArticleSynchronizer = this.FindSynchronizer(_ReferenceObject, _RequiredSynchronizerState);

            if (lToolArticleSynchronizer == null)
            {
                return false;
            }
            else if (_RequiredSynchronizerState == EnumToolSynchronizerState.RequiredTsm)
            {
                return lToolArticleSynchronizer.SynchronizerState == EnumToolSynchronizerState.Unassigned;
            }
            else if (_RequiredSynchronizerState == EnumToolSynchronizerState.RequiredMachine)
            {
                return lToolArticleSynchronizer.SynchronizerState == EnumToolSynchronizerState.UnassignedMachine;
            }
            
            return false;
        }

        /// <summary>
        /// Sets Unassigned when the source for the requested direction is missing. It also sets
        /// Unassigned when only one side exists and the current state is not Unassigned. Otherwise
        /// the requested state is stored.
        /// </summary>
        private void ApplyGeometryState(ToolGeometrySynchronizer _ToolSynchronizer, EnumToolSynchronizerState _EnumToolSynchronizerState)
        {
            EnumToolSynchronizerState lToolSynchronizerState = _ToolSynchronizer.SynchronizerState;

            bool lIsMatched = _ToolSynchronizer.FromTsm != null && _ToolSynchronizer.FromMachine != null;

            bool lIsMissingSource = (_EnumToolSynchronizerState == EnumToolSynchronizerState.SyncToMachine && _ToolSynchronizer.FromTsm == null) ||
            (_EnumToolSynchronizerState == EnumToolSynchronizerState.SyncToTsm && _ToolSynchronizer.FromMachine == null);

            // Example: with only FromMachine set and the current state Unassigned, requesting
            // SyncToTsm stores SyncToTsm. The same request with a current state of SyncToMachine
            // stores Unassigned, and SyncToMachine with FromTsm null always stores Unassigned.
            _ToolSynchronizer.SynchronizerState = (lIsMissingSource ||
            (lToolSynchronizerState != EnumToolSynchronizerState.Unassigned && !lIsMatched)) ? EnumToolSynchronizerState.Unassigned : _EnumToolSynchronizerState;
        }
        #endregion Methods
    }
}
