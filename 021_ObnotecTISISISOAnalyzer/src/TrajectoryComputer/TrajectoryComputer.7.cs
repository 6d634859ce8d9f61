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
			List<Movement> list = new List<Movement>();
			// Programs with too few movements return the empty list without grouping or
			// compensation.
			if (listMovements.Count() <= EmbeddedDataReader.ReadInt32(2588))
			{
				return list;
			}
			TrajectoryCompensator trajectoryCompensator = new TrajectoryCompensator();
			Movement movement = listMovements.FirstOrDefault(Predicates.Instance.IsMovementKindAbove);
			// When no movement matches the predicate, the flag falls back to a fixed setting
			// instead of the first match's original type.
			bool flag = movement == null ? EmbeddedDataReader.ReadInt32(2596) != 0 : (int)movement.OrigType == EmbeddedDataReader.ReadInt32(2592);
			List<List<Movement>> list2 = new List<List<Movement>>();
			List<Movement> list4 = new List<Movement>();
			List<int> list5 = new List<int>();
			int num = EmbeddedDataReader.ReadInt32(2600);
			int num2 = EmbeddedDataReader.ReadInt32(2604);
			// Each change of tool counter closes the current group and records that counter, so
			// list5[i] pairs with group i.
			foreach (Movement movement2 in listMovements)
			{
				num = movement2.GetToolCounter();
				if (num != num2)
				{
					num2 = num;
					list5.Add(num2);
					if (list4.Any<Movement>())
					{
						list2.Add(list4.ToList<Movement>());
						list4.Clear();
						// A copy was stored, and a fresh list is started so later additions never
						// reach the stored group.
						list4 = new List<Movement>();
					}
				}
				list4.Add(movement2);
			}
			if (list4.Any<Movement>())
			{
				list5.Add(num2);
				list2.Add(list4);
			}
			// This value carries over between groups, so a group with no compensating tool reuses
			// the previous group's side.
			EnumToolCompensation enumToolCompensation = (EnumToolCompensation)EmbeddedDataReader.ReadInt32(2608);
			double originalExtraDiameterLeaveOnWorkplace = extraDiameterLeaveOnWorkplace;
			int i = EmbeddedDataReader.ReadInt32(2612);
			while (i < list2.Count)
			{
				List<Movement> list6 = new List<Movement>();
				if (list2[i].Count > EmbeddedDataReader.ReadInt32(2616))
				{
					bool start = i == EmbeddedDataReader.ReadInt32(2620);
					bool end = i == list2.Count - EmbeddedDataReader.ReadInt32(2624);
					Movement movement3 = list2[i][EmbeddedDataReader.ReadInt32(2628)];
					if (movement3.Tool.GetToolCompensation() != 0)
					{
						enumToolCompensation = list2[i][EmbeddedDataReader.ReadInt32(2632)].Tool.GetToolCompensation();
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
						// When the group's first movement has no compensation, the first
						// compensating movement in the group decides the side.
						foreach (Movement movement4 in list2[i])
						{
							if (movement4.Tool.GetToolCompensation() != 0)
							{
								enumToolCompensation = movement4.Tool.GetToolCompensation();
								if (originalExtraDiameterLeaveOnWorkplace < EmbeddedDataReader.ReadDouble(2656))
								{
									enumToolCompensation = (((int)enumToolCompensation == EmbeddedDataReader.ReadInt32(2664)) ? (EnumToolCompensation)EmbeddedDataReader.ReadInt32(2672) : (EnumToolCompensation)EmbeddedDataReader.ReadInt32(2668));
									extraDiameterLeaveOnWorkplace = Math.Abs(extraDiameterLeaveOnWorkplace);
								}
								break;
							}
						}
					}
					List<Movement> list7 = trajectoryCompensator.GenerateTrajectory3(list2[i], (int)enumToolCompensation == EmbeddedDataReader.ReadInt32(2676), extraDiameterLeaveOnWorkplace, start, end, (flag ? 1 : 0) == EmbeddedDataReader.ReadInt32(2680), list5[i], diameter);
					foreach (Movement item in list7)
					{
						list6.Add(item);
					}
				}
				else if (list2[i].Count == EmbeddedDataReader.ReadInt32(2684))
				{
					list6.Add(list2[i][EmbeddedDataReader.ReadInt32(2688)]);
				}
				// Offsets are applied one group at a time, and each time against the full original
				// movement list.
				ApplyTrajectoryOffsets(list6, listMovements.ToList<Movement>(), EmbeddedDataReader.ReadInt32(2692) != 0);
				list.AddRange(list6);
				i += EmbeddedDataReader.ReadInt32(2696);
			}
			return list;
		}
	}
}
