/*
 * Turns the CAM bridge output for the loaded program into text and keeps the editor in step with
 * the view's lifecycle events. GenerateOutputAsync runs the bridge on a worker task. The three
 * Format methods turn one output operation into comma-separated label/value lines joined by CRLF,
 * and RenderSection builds a titled, wrapped text block. SyncEditorZones writes selected zones of
 * an editor's text zone group into its generic commands. The Loaded handler wires up the license
 * and rights events, and those handlers rebuild the interface through BuildInterfaceIfNecessary.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using ISOTextEditor;
using ISOTextEditor.Data;
using ISOTextEditor.Serialization;
using Obnotec.TISIS.Bridges.Default;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.ViewModels.EditionView;
using Obnotec.TISIS.GanttTools;
using Obnotec.TISIS.Graph;
using Obnotec.TISIS.Controls.Panels;
using TISIS.CAM.Design;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Users;
using Obnotec.TISIS.RecordSet;
using System.ComponentModel;
using System.Windows.Threading;
using Obnotec.ExtendedOption.Lib;
using ISOTextEditor.Keyboard;
using ISOTextEditor.DesignPattern;
using ISOTextEditor.Data.Instructions;
using ISOTextEditor.Converter;
using Obnotec.TISIS.AttachedProperties;
using Obnotec.TISIS.CommandOnSegment;
using Obnotec.TISIS.GenericCommandBuilder;
using Obnotec.TISIS.Ghosts.Ghosts;
using Obnotec.TISIS.Virtual;
using Obnotec.TISIS.Views.EditionView.ControlsGroups;
using System.Threading.Tasks;
using Obnotec.Components.User;
using Obnotec.Components.Encryptor;
using Singletons;

#endregion

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged, IEditionView
    {
        /// <summary>
        /// Applies the selected command zones of the editor's text zone group.
        /// </summary>
        /// <param name="lProgramEditor">The l program editor.</param>
        /// <param name="lCorrespondingZoneGroups">The l corresponding zone groups.</param>
        /// <param name="lOperations">The l operations.</param>
        private void SyncEditorZones(ProgramEditor lProgramEditor,
                                                          IDictionary<ProgramEditor, TextZoneGroup> lCorrespondingZoneGroups,
                                                          IDictionary<int, string> lOperations)
        {
            // A missing group ends the method at once, so neither command is set and
            // UpdateTextZoneGroup is not called.
            var correspondingTextZoneGroup = lCorrespondingZoneGroups.GetValue(lProgramEditor);
            if (correspondingTextZoneGroup == null) return;
            // When the temporary G-command zone exists and is selected, its property pair is
            // written as a command with an empty third argument; unselected zones leave the
            // commands untouched.
            var tzRequireParameterValue6 = correspondingTextZoneGroup.GetChildByAttribute(TextZoneTypeConstants.TemporaryGCommandZone);
            if (tzRequireParameterValue6 != null)
            {
                if (tzRequireParameterValue6.IsSelected())
                {
                    lProgramEditor.GenericCommands.SetCommand(tzRequireParameterValue6.GetPropertyValues().Item1,
                                                              tzRequireParameterValue6.GetPropertyValues().Item2,
                                                              "");
                }
            }
            // The machinable diameter zone is handled the same way, after the G-command zone, so
            // both can be set in one pass.
            var tzRequireParameterValue7 = correspondingTextZoneGroup.GetChildByAttribute(TextZoneTypeConstants.MachinableDiameterZone);
            if (tzRequireParameterValue7 != null)
            {
                if (tzRequireParameterValue7.IsSelected())
                {
                    lProgramEditor.GenericCommands.SetCommand(tzRequireParameterValue7.GetPropertyValues().Item1,
                                                              tzRequireParameterValue7.GetPropertyValues().Item2,
                                                              "");
                }
            }
            // The group is pushed back to the editor after both zones have been checked, whether
            // or not either was selected.
            lProgramEditor.UpdateTextZoneGroup(correspondingTextZoneGroup);
        }

        /// <summary>
        /// Generates the Mastercam output of the project.
        /// </summary>
        /// <param name="pCamProject">The p cam project.</param>
        /// <param name="pTextZones">The p text zones.</param>
        private Task<CAM.Bridge.Result.MastercamSwissOutput> GenerateOutputAsync(CAM.Project.CAMProject pCamProject
                                                                 , IList<ISOTextEditor.Data.TextZone> pTextZones = null)
        {
            // The bridge call runs on a thread-pool task. The program and editor are read from the
            // view model inside the lambda, so they are read when the task runs, not when the
            // method is called. A null pTextZones is passed through unchanged.
            return Task.Run(() => CAM.Bridge.MastercamDefaultBridge.GetMastercamSwiss(pCamProject
                , this.ViewModel.ProgramEditor.Program
                , Properties.Resources.Language
                , true
                , this.ViewModel.ProgramEditor
                , null
                , pTextZones
                , true));
        }

        /// <summary>
        /// Extracts the tool infos.
        /// </summary>
        /// <param name="pMastercamSwissOperation">The p mastercam swiss operation.</param>
        private string FormatOperationHeader(CAM.Bridge.Result.MastercamSwissOutputOperation pMastercamSwissOperation)
        {
	        // Builds three label/value rows for the tool: identifier with family, spindle with
	        // description, and offset with variant.
	        var infosList = new List<Tuple<string, string>>();

	        // The tool number is written only when PrintedToolsIndex is false; the index suffix
	        // comes from the Return call. For example, number 42 formats as "00042" and index 7 as
	        // "/007". French adds a space after the ID label.
	        infosList.Add(new Tuple<string, string>(
	                                                Properties.Resources.ID
	                                                + (Properties.Resources.Language == Language.FrenchKey ? " " : String.Empty)
	                                                + (PrintedToolsIndex ? string.Empty : string.Format("{0:00000}", pMastercamSwissOperation.Tool.Number))
	                                                + PrintedToolsIndex.Return("/" + string.Format("{0:000}", pMastercamSwissOperation.Tool.Index), string.Empty)
	                                                , pMastercamSwissOperation.Tool.Family));

	        // Without PrintedToolsIndex the spindle is always shown, for example 3 as "003". With
	        // it, the spindle is shown only if PrintedLevelIndex is also set; otherwise the label
	        // stands alone.
	        infosList.Add(new Tuple<string, string>(
	                                                Properties.Resources.SpindleAbbreviation
	                                                +
	                                                (PrintedToolsIndex
	                                                         ? PrintedLevelIndex ? string.Format("{0:000}", pMastercamSwissOperation.Spindle)
	                                                                               : ""
	                                                         : string.Format("{0:000}", pMastercamSwissOperation.Spindle))
	                                                , pMastercamSwissOperation.Tool.Description));

	        // The offset row uses the abbreviated or full label and the index chosen through
	        // PrintedToolsIndex. Its second part is "Variant: v" when a variant is present, or the
	        // missing-variant text.
	        infosList.Add(
	                      new Tuple<string, string>(PrintedToolsIndex.Return(Properties.Resources.OffAbbreviation,Properties.Resources.Off)
	                                                + PrintedToolsIndex.Return(string.Format("{0:000}", pMastercamSwissOperation.Tool.Index), string.Empty)
	                                                + ": "
	                                                + pMastercamSwissOperation.Tool.Offset,
	                       pMastercamSwissOperation.Tool.Variant.Return(v => string.Format("{0}: {1}", Properties.Resources.Variant, v), Properties.Resources.AtOffVariantMissing)));

	        // Each pair becomes "label, value", and rows are joined by CRLF with no trailing
	        // break. Aggregate needs at least one row; the three rows added above meet that.
	        var infosToString = infosList.Select(pT => pT.Item1 + ", " + pT.Item2).Aggregate((x, y) => x + "\r\n" + y);
	        return infosToString;
        }
        
        /// <summary>
        /// Extracts the tool flags.
        /// </summary>
        /// <param name="pMastercamSwissOperation">The p mastercam swiss operation.</param>
        private string FormatOperationDetails(CAM.Bridge.Result.MastercamSwissOutputOperation pMastercamSwissOperation)
        {
            // Builds holder offset, direction and RPM rows. Each row's second part is either the
            // formatted variant or its own missing-variant text.
            List<Tuple<string, string>> infosList = new List<Tuple<string, string>>();

	        // If PrintedToolsIndex picks the second argument, the generic Off text stands in for
	        // the holder index.
	        infosList.Add(new Tuple<string, string>(PrintedToolsIndex.Return(Properties.Resources.OffHolderAbbreviation,Properties.Resources.OffHolder)
	                                                + PrintedToolsIndex.Return(string.Format("{0:000}", pMastercamSwissOperation.OffsetHolder), Properties.Resources.Off)
	                                                + ": "
	                                                + pMastercamSwissOperation.OffsetHolderValue
	                                                , pMastercamSwissOperation.OffsetHolderVariant.Return(v => string.Format("{0}: {1}", Properties.Resources.Variant, v), Properties.Resources.OffHolderVariantMissing)));

	        infosList.Add(new Tuple<string, string>(PrintedToolsIndex.Return(Properties.Resources.DirectionAbbreviation,Properties.Resources.Direction)
	                                                + PrintedToolsIndex.Return(string.Format("{0:000}", pMastercamSwissOperation.Direction), Properties.Resources.Dir)
	                                                + ": "
	                                                + pMastercamSwissOperation.DirectionValue
	                                                , pMastercamSwissOperation.DirectionVariant.Return(v => string.Format("{0}: {1}", Properties.Resources.Variant, v), Properties.Resources.DirectionVariantMissing)));

	        // The RPM label always leads the row. It is followed by the formatted index or the RPM
	        // label again, then the value and the surface in parentheses, for example "...: 2500
	        // (120)".
	        infosList.Add(new Tuple<string, string>(Properties.Resources.RPM
	                                                + PrintedToolsIndex.Return(string.Format("{0:000}", pMastercamSwissOperation.RPM), Properties.Resources.RPM)
	                                                + ": "
	                                                + pMastercamSwissOperation.RPMValue
	                                                + " (" + pMastercamSwissOperation.RPMSurface + ")"
	                                                , pMastercamSwissOperation.RPMVariant.Return(v => string.Format("{0}: {1}", Properties.Resources.Variant, v), Properties.Resources.RPMVariantMissing)));

	        // Rows with a blank label are dropped, and the ", value" part is left out when the
	        // value is blank, so a row can end right after its label text.
	        var infosToString = infosList.Where(pT => !string.IsNullOrWhiteSpace(pT.Item1)).Select(pT => pT.Item1 + (string.IsNullOrWhiteSpace(pT.Item2) ? "" : ", " + pT.Item2)).Aggregate((x, y) => x + "\r\n" + y);
            return infosToString;
        }
        
        /// <summary>
        /// Extracts the tspk infos.
        /// </summary>
        /// <param name="pMastercamSwissOperation">The p mastercam swiss operation.</param>
        private string FormatOperationNotes(CAM.Bridge.Result.MastercamSwissOutputOperation pMastercamSwissOperation)
        {
	        // Builds a single three-part row: the spindle-tool number padded to five digits, the
	        // master label with its index, and the slave label with its drive index.
	        List<Tuple<string, string, string>> infosList = new List<Tuple<string, string, string>>();

	        infosList.Add(new Tuple<string, string, string>(string.Format("{0:00000}", pMastercamSwissOperation.Tspk.Number), PrintedToolsIndex.Return(Properties.Resources.TspkMasterAbbreviation,Properties.Resources.TspkMaster)
	                                                + PrintedToolsIndex.Return(string.Format("{0:000}", pMastercamSwissOperation.Tspk.MasterIndex), string.Empty),
	                      PrintedToolsIndex.Return(Properties.Resources.TspkSlaveAbbreviation,Properties.Resources.TspkSlave)
	                                                + PrintedToolsIndex.Return(string.Format("{0:000}", pMastercamSwissOperation.Tspk.DriveIndex), string.Empty)));
	        
	        // With one row, Aggregate returns that row itself as "number, master, slave" with no
	        // CRLF.
	        var infosToString = infosList.Select(pT => pT.Item1 + ", " + pT.Item2 + ", " + pT.Item3).Aggregate((x, y) => x + "\r\n" + y);

	        return infosToString;
        }

        /// <summary>
        /// Renders a titled section from the given label/value pairs.
        /// </summary>
        /// <param name="pTitle">The section title.</param>
        /// <param name="pHeader">The section header.</param>
        /// <param name="pInfos">The label/value pairs.</param>
        private string RenderSection(string pTitle, string pHeader, IList<Tuple<string, string>> pInfos)
        {
            // The text is assembled in a builder, then replaced, trimmed and wrapped as a whole,
            // so the replacements also reach the header line.
            var lBuilder = new StringBuilder();
            // The header format takes its arguments in the order program name, header, title, so
            // placeholder positions in the stored format decide where each appears.
            lBuilder.AppendFormat(StringResources.ReadInternedString(17319), viewModel.ProgramEditor.Program.Name, pHeader, pTitle);
            foreach (var lInfo in pInfos)
            {
                // An entry with a blank value is skipped entirely, even when its label is set.
                // Each kept entry starts on a new line.
                if (!string.IsNullOrWhiteSpace(lInfo.Item2))
                {
                    lBuilder.AppendLine();
                    if (!string.IsNullOrWhiteSpace(lInfo.Item1))
                    {
                        // The label gets its own formatted line only when it is non-blank; the
                        // value follows on the next line.
                        lBuilder.AppendFormat(StringResources.ReadInternedString(17366), lInfo.Item1);
                        lBuilder.AppendLine();
                    }
                    // Forbidden characters are removed from values only, not from labels or the
                    // header.
                    lBuilder.Append(Presenter.Formatting.ForbiddenCharacters.Replace(lInfo.Item2, ""));
                }
            }
            // This replacement runs on the whole builder before trimming. A second replacement,
            // with a different search text but the same result text, runs after trimming.
            lBuilder.Replace(StringResources.ReadInternedString(3082), StringResources.ReadInternedString(17117));
            string lText = lBuilder.ToString().Trim();
            // The line width comes from the resource reader and is passed by ref to Wrap, which
            // may change it. The local is not read again afterwards.
            int lMaxLength = ResourceReader.ReadInt32(5348);
            return TextFormatter.Wrap(lText.Replace(StringResources.ReadInternedString(17377), StringResources.ReadInternedString(17117)), ref lMaxLength);
        }

        /// <summary>
        /// Handles the NewAnalyzeRequired event of the M_ISOProgramEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void M_ISOProgramEditor_NewAnalyzeRequired(object sender, EventArgs e)
        {
            // Without a presenter the event is ignored. Otherwise analysis is requested with no
            // cancellation, and the view's Dispatcher is passed along for any UI work.
            if (Presenter != null)
            {
                Presenter.ViewModel.AnalyzeIfNeedAsync(CancellationToken.None, Dispatcher);
            }
        }

        /// <summary>
        /// Handles the LicenceChanged event of the LicenseManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void LicenseManager_LicenceChanged(object sender, EventArgs e)
        {
            // Re-initialisation happens only with a valid license, but the interface rebuild on
            // the next line runs in either case.
            if (LicenseManager.IsValid())
            {
                Initialize(this, Controller);
            }
            this.BuildInterfaceIfNecessary();
        }

        private void EditionMainView_Loaded(object sender, RoutedEventArgs e)
        {
            // The Gantt chart is created only when none exists, so later Loaded events keep the
            // same chart and its back-reference to this view.
            if (GanttChart == null)
            {
                GanttChart lGanttChart = GanttChart.InitProductionGanttChart();
                lGanttChart.ParentEditionMainView = this;
                GanttChart = lGanttChart;
            }

            // License and rights changes are subscribed here, so interface rebuilds start only
            // once the view has loaded.
            LicenseManager.LicenceChanged += LicenseManager_LicenceChanged;
            RightManager.RightChanged += RightManagerOnRightChanged;
            // First() throws if the edition has no program editors, so at least one must exist by
            // the time the view loads.
            var lProgramEditor = programEdition.ProgramEditors.First();
            // Both the basic and advanced display flags take the same XYCoordinate setting.
            lProgramEditor.DisplayParameters = Properties.Settings.Default.XYCoordinate;
            lProgramEditor.AdvancedDisplayParameters = Properties.Settings.Default.XYCoordinate;

        }

        /// <summary>
        /// Handles the RightChanged event of the RightManagerOnRightChanged control.
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_EventArgs">The _ event args.</param>
        private void RightManagerOnRightChanged(object _Sender, EventArgs _EventArgs)
        {
            // Rights changes trigger only the interface rebuild, unlike license changes, which may
            // also re-initialise.
            BuildInterfaceIfNecessary();
        }

        /// <summary>
        /// <para>Handles the PositionChanged event of the CaretOnPositionChanged control.</para>
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_EventArgs">The _ event args.</param>
        private void CaretOnPositionChanged(object _Sender, EventArgs _EventArgs)
        {
            // The line-number text is refreshed before the current editor is switched.
            Presenter.SetNumberLineText();
            // The sender is matched by reference among the editors. If it is not one of them,
            // FirstOrDefault yields null and null is passed as the current editor.
            Presenter.SetCurrentProgramEditor(programEditor.ProgramEditors.FirstOrDefault(pPE => pPE == _Sender));
        }
    }
}
