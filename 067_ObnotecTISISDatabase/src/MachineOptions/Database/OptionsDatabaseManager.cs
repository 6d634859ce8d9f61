/*
 * Builds the list of configurable options that applies to a given machine type. GetOptions
 * switches on the type and constructs fresh option objects, so each call returns a new list whose
 * instances start in their own default state and share nothing with lists from earlier calls.
 * Machine types fall into three groups with different option sets, and any other type yields an
 * empty list rather than null.
 */
using System.Collections.Generic;
using Obnotec.TISIS.Database.MachineOptions.Options;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions.Database
{
	public class OptionsDatabaseManager
	{
		public OptionsDatabaseManager()
		{
		}

		/// <summary>
		/// The order of the Add calls fixes the order of the returned list, so callers that display
		/// or iterate the options see them in exactly this sequence.
		/// </summary>
		public List<MachineOption> GetOptions(EnumMachineType _MachineSubType)
		{
			List<MachineOption> list;
			switch (_MachineSubType)
			{
			// These six types share one set of 21 options, including the S12 spindle, door,
			// lunette and tool probe options that the other groups lack.
			case EnumMachineType.N10L:
			case EnumMachineType.A32L:
			case EnumMachineType.A42L:
			case EnumMachineType.A42T:
			case EnumMachineType.A32L_II:
			case EnumMachineType.A42L_II:
			{
				list = new List<MachineOption>();
				list.Add(new CronoOption());
				list.Add(new AdditionalFaceOption());
				list.Add(new S11SpindleOption());
				list.Add(new S12SpindleOption());
				list.Add(new MultiprogramOption());
				list.Add(new SyncroBarOption());
				list.Add(new RestoredRetractMillOption());
				list.Add(new FaceToFaceRol());
				list.Add(new FaceToFaceClearanceOption());
				list.Add(new MachinePresentableOption());
				list.Add(new SyncroControl());
				list.Add(new ModifiedMachineryOption());
				list.Add(new UdFdtOption());
				list.Add(new ReverseRotationOption());
				list.Add(new AdvanceAxisOption());
				list.Add(new AutomaticDoorsOption());
				list.Add(new LunetteOption());
				list.Add(new ToolProbeOption());
				list.Add(new PartCatcherOption());
				list.Add(new SyncroSimulationOption());
				list.Add(new M40DelayOption());
				break;
			}
			// These four types share a 21-option set built around bar feeding, M68 handling,
			// clamps and feed direction.
			case EnumMachineType.TL13:
			case EnumMachineType.TNL20:
			case EnumMachineType.EvoD16:
			case EnumMachineType.D162:
			{
				list = new List<MachineOption>();
				list.Add(new CronoOption());
				list.Add(new AdditionalFaceOption());
				list.Add(new S11SpindleOption());
				list.Add(new MultiprogramOption());
				list.Add(new DisableCardsAxisOption());
				list.Add(new AlternateSidesAdditionalFaceOption());
				list.Add(new MachinePresentableOption());
				list.Add(new SyncroSimulationOption());
				list.Add(new PrivateVariablesOption());
				list.Add(new TisisSequentialCallsOption());
				list.Add(new IndividualRolDosCarasOption());
				list.Add(new BarFedMachineOption());
				list.Add(new M68OptionalOption());
				list.Add(new FeedStabbing());
				list.Add(new NoMasterSpindleDriveHorizontalOption());
				list.Add(new M68InBarFedCycleOption());
				list.Add(new M40DelayOption());
				list.Add(new ExistsFeedDirectionOption());
				list.Add(new FTFManualClearance());
				list.Add(new TwoClampsOption());
				list.Add(new PartCatcherOption());
				break;
			}
			// SAS16 gets the same options as the group above plus ReverseRotationOption, with
			// SyncroSimulationOption moved to the end of the list.
			case EnumMachineType.SAS16:
			{
				list = new List<MachineOption>();
				list.Add(new CronoOption());
				list.Add(new AdditionalFaceOption());
				list.Add(new S11SpindleOption());
				list.Add(new MultiprogramOption());
				list.Add(new DisableCardsAxisOption());
				list.Add(new AlternateSidesAdditionalFaceOption());
				list.Add(new MachinePresentableOption());
				list.Add(new PrivateVariablesOption());
				list.Add(new TisisSequentialCallsOption());
				list.Add(new IndividualRolDosCarasOption());
				list.Add(new BarFedMachineOption());
				list.Add(new M68OptionalOption());
				list.Add(new FeedStabbing());
				list.Add(new NoMasterSpindleDriveHorizontalOption());
				list.Add(new M68InBarFedCycleOption());
				list.Add(new M40DelayOption());
				list.Add(new ExistsFeedDirectionOption());
				list.Add(new FTFManualClearance());
				list.Add(new TwoClampsOption());
				list.Add(new ReverseRotationOption());
				list.Add(new PartCatcherOption());
				list.Add(new SyncroSimulationOption());
				break;
			}
			// Unlisted types get an empty list, so callers can iterate the result without a null
			// check.
			default:
				list = new List<MachineOption>();
				break;
			}
			return list;
		}
	}
}
