/*
 * Splits the movement list into consecutive runs that share a tool counter, then compensates each
 * run on its own and joins the results in order. Each run with enough movements goes through
 * TrajectoryCompensator.GenerateTrajectory3 with a side, an allowance, first/last flags and the
 * run's counter. The side and the allowance are carried from one run into the next. Every run's
 * output is then adjusted by ApplyTrajectoryOffsets against the whole input.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
	public partial class TrajectoryComputer
	{
		private List<Movement> ComputeCompensatedPath(IList<Movement> listMovements, double extraDiameterLeaveOnWorkplace, double diameter)
		{
			List<Movement> compensatedPath = new List<Movement>();
			// Too few movements for the embedded threshold gives an empty list, not null.
			if (listMovements.Count() <= EmbeddedDataReader.ReadInt32(2588))
			{
				return compensatedPath;
			}
			TrajectoryCompensator trajectoryCompensator = new TrajectoryCompensator();
			Movement movement = listMovements.FirstOrDefault(Predicates.Instance.IsMovementKindAbove);
			// Without a matching movement, an embedded default is used instead of the OrigType
			// test.
			bool flag = movement == null ? EmbeddedDataReader.ReadInt32(2596) != 0 : (int)movement.OrigType == EmbeddedDataReader.ReadInt32(2592);
			List<List<Movement>> toolGroups = new List<List<Movement>>();
			List<Movement> currentGroup = new List<Movement>();
			List<int> groupToolCounters = new List<int>();
			int toolCounter = EmbeddedDataReader.ReadInt32(2600);
			int currentToolCounter = EmbeddedDataReader.ReadInt32(2604);
			// Each change of tool counter closes the current group and records that counter, so
			// groupToolCounters[i] pairs with group i.
			foreach (Movement pathMovement in listMovements)
			{
				toolCounter = pathMovement.GetToolCounter();
				if (toolCounter != currentToolCounter)
				{
					currentToolCounter = toolCounter;
					groupToolCounters.Add(currentToolCounter);
					if (currentGroup.Any<Movement>())
					{
						// A copy is stored, so the Clear below cannot empty the saved group.
						toolGroups.Add(currentGroup.ToList<Movement>());
						currentGroup.Clear();
						currentGroup = new List<Movement>();
					}
				}
				currentGroup.Add(pathMovement);
			}
			if (currentGroup.Any<Movement>())
			{
				// The last run is never closed inside the loop, so it is added here with its
				// counter.
				groupToolCounters.Add(currentToolCounter);
				toolGroups.Add(currentGroup);
			}
			// Stays in effect for a run where no movement has tool compensation, until a later run
			// sets it.
			EnumToolCompensation enumToolCompensation = (EnumToolCompensation)EmbeddedDataReader.ReadInt32(2608);
			// The input sign is kept because the allowance itself is made positive below, and
			// later runs must still see the original sign.
			double originalExtraDiameterLeaveOnWorkplace = extraDiameterLeaveOnWorkplace;
			int i = EmbeddedDataReader.ReadInt32(2612);
			while (i < toolGroups.Count)
			{
				List<Movement> groupPath = new List<Movement>();
				if (toolGroups[i].Count > EmbeddedDataReader.ReadInt32(2616))
				{
					bool start = i == EmbeddedDataReader.ReadInt32(2620);
					bool end = i == toolGroups.Count - EmbeddedDataReader.ReadInt32(2624);
					Movement firstGroupMovement = toolGroups[i][EmbeddedDataReader.ReadInt32(2628)];
					if (firstGroupMovement.Tool.GetToolCompensation() != 0)
					{
						enumToolCompensation = toolGroups[i][EmbeddedDataReader.ReadInt32(2632)].Tool.GetToolCompensation();
						// A negative allowance flips the compensation side and is made positive.
						// The original sign is checked for every group, so each group gets the
						// flipped side.
						if (originalExtraDiameterLeaveOnWorkplace < EmbeddedDataReader.ReadDouble(2636))
						{
							enumToolCompensation = (((int)enumToolCompensation == EmbeddedDataReader.ReadInt32(2644)) ? (EnumToolCompensation)EmbeddedDataReader.ReadInt32(2652) : (EnumToolCompensation)EmbeddedDataReader.ReadInt32(2648));
							extraDiameterLeaveOnWorkplace = Math.Abs(extraDiameterLeaveOnWorkplace);
						}
					}
					else
					{
						// Uses the first movement in the run whose tool has compensation; the
						// break stops at it.
						foreach (Movement groupMovement in toolGroups[i])
						{
							if (groupMovement.Tool.GetToolCompensation() != 0)
							{
								enumToolCompensation = groupMovement.Tool.GetToolCompensation();
								if (originalExtraDiameterLeaveOnWorkplace < EmbeddedDataReader.ReadDouble(2656))
								{
									enumToolCompensation = (((int)enumToolCompensation == EmbeddedDataReader.ReadInt32(2664)) ? (EnumToolCompensation)EmbeddedDataReader.ReadInt32(2672) : (EnumToolCompensation)EmbeddedDataReader.ReadInt32(2668));
									extraDiameterLeaveOnWorkplace = Math.Abs(extraDiameterLeaveOnWorkplace);
								}
								break;
							}
						}
					}
					// The side is passed as a bool, so only the embedded value tested here counts
					// as that side.
					List<Movement> groupTrajectory = trajectoryCompensator.GenerateTrajectory3(toolGroups[i], (int)enumToolCompensation == EmbeddedDataReader.ReadInt32(2676), extraDiameterLeaveOnWorkplace, start, end, (flag ? 1 : 0) == EmbeddedDataReader.ReadInt32(2680), groupToolCounters[i], diameter);
					foreach (Movement trajectoryMovement in groupTrajectory)
					{
						groupPath.Add(trajectoryMovement);
					}
				}
				else if (toolGroups[i].Count == EmbeddedDataReader.ReadInt32(2684))
				{
					groupPath.Add(toolGroups[i][EmbeddedDataReader.ReadInt32(2688)]);
				}
				// A new full copy of the input is built for every run, and offsets are applied
				// even to an empty groupPath.
				ApplyTrajectoryOffsets(groupPath, listMovements.ToList<Movement>(), EmbeddedDataReader.ReadInt32(2692) != 0);
				compensatedPath.AddRange(groupPath);
				i += EmbeddedDataReader.ReadInt32(2696);
			}
			return compensatedPath;
		}
	}
}
