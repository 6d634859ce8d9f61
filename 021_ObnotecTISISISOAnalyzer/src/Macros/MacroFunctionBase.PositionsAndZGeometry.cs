/*
 * Computes Z and X positions and tool Z geometry for macro functions, each method reading program,
 * parameter, command or variable values through GetDouble or GetStr, scaled by the coefficient A
 * or C, and combining them arithmetically. None of the shown methods assigns fields.
 * RetractForLoadingNewBar relies on MaxiPositionZ1, RangeZ1AccordingToGuidebush builds on
 * MaxiPositionZ1AccordingToGuidebush, and both ZGeometry methods delegate to GetGeometryDPOS. Tool
 * lookups go through GetToolInformationCurrent.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using System.Linq;
using Math = System.Math;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
	public abstract partial class MacroFunctionBase : SimpleFunction
	{
		protected double RetractForLoadingNewBar()
		{
			double result;

			double znz1marge = GetDouble(ValueType.Command, 849, coef: A);
			double znz1lev1 = GetDouble(ValueType.Prog, 141, coef: GetDouble(ValueType.Parameter, 193, coef: A));
			double znz1pi = GetDouble(ValueType.Prog, 142, coef: GetDouble(ValueType.Parameter, 196, coef: A));
			double znz1pdeg = GetDouble(ValueType.Prog, 101, coef: A);

			// With an internal master spindle no retract is computed and the result is 0, whatever
			// the other values are.
			if (machine.E_Master_B == SpindlePosition.Internal)
			{
				result = 0;
			}
			else
			{
				// Example: variable 24 = -300, marge = 5, pdeg = 2 gives 300 - 5 + 2 = 297, which
				// is kept unless it exceeds MaxiPositionZ1.
				result = Math.Abs(GetDouble(ValueType.Variable, 24, coef: C)) - Math.Abs(znz1marge) + znz1pdeg;

				if (result > MaxiPositionZ1())
				{
					// When capped, both lev1 and pi are taken off the maximum, so the result ends
					// below MaxiPositionZ1 rather than at it when both are positive.
					result = MaxiPositionZ1() - znz1lev1 - znz1pi;
				}
			}

			return result;
		}

		protected double MaximalPositionCounterspindleWithFixEjector()
		{
			// The coefficient follows the unit of the E_Y_C machine parameter, and only pfdiam is
			// divided by it before pdoigtc is added.
			double coefE_Y_C = MachineDataProvider.GetDDLUnit(GetDDL(EnumNumericMachineParameter.E_Y_C)) == EnumUnit.Millimeter ? DNCFunctions.MILLIMETER : DNCFunctions.INCH;
			double pdoigtc = GetDouble(ValueType.Parameter, 33, coef: A);
			double znzdefmax = GetDouble(ValueType.Variable, 24, coef: C);
			double pfdiam = GetDouble(ValueType.Parameter, 32, coef: A);
			double result = znzdefmax - (pfdiam / coefE_Y_C + pdoigtc);

			return result;
		}

		/// <summary>
		/// Counterspindle tool Z geometry
		/// </summary>
		protected double CounterSpindleToolZGeometry()
		{
			// DNCFunctions.MILLIMETER is returned when the offset is negative, no current tool is
			// found, or the tool has no Z geometry entry.
			double result = DNCFunctions.MILLIMETER;
			int oft_counter = (int)GetDouble(ValueType.Variable, 24, coef: C);

			if (oft_counter >= 0)
			{
				// The offset packs turret and indexation: the quotient by OFFDEC is the turret and
				// the remainder the indexation.
				int n_turret = oft_counter / DNCFunctions.OFFDEC;
				int n_indexation = oft_counter % DNCFunctions.OFFDEC;
				ToolInformation toolInformationCurrent = GetToolInformationCurrent(n_turret, n_indexation);

				if (toolInformationCurrent != null)
				{
					// Only the first entry keyed "Z" is used; null when there is none.
					GeometryValues geometryValues = toolInformationCurrent.GeometryValues.Where(i => i.Key == "Z").Select(i => i.Value).FirstOrDefault();

					if (geometryValues != null)
					{
						result = geometryValues.Value;
					}
				}
			}

			return result;
		}

		protected double MaxiPositionZ1AccordingToGuidebush()
		{
			double result = 0;

			// Parameter 0/89 selects the source: values 0 to 6 map to variables 7, 9, 11, 14, 20,
			// 60, 62 with second index 8; any other value returns 0.
			if (GetDouble(ValueType.Parameter, 0, 89, coef: A) == 0)
			{
				result = GetDouble(ValueType.Variable, 7, 8, coef: C);
			}
			else if (GetDouble(ValueType.Parameter, 0, 89, coef: A) == 1)
			{
				result = GetDouble(ValueType.Variable, 9, 8, coef: C);
			}
			else if (GetDouble(ValueType.Parameter, 0, 89, coef: A) == 2)
			{
				result = GetDouble(ValueType.Variable, 11, 8, coef: C);
			}
			else if (GetDouble(ValueType.Parameter, 0, 89, coef: A) == 3)
			{
				result = GetDouble(ValueType.Variable, 14, 8, coef: C);
			}
			else if (GetDouble(ValueType.Parameter, 0, 89, coef: A) == 4)
			{
				result = GetDouble(ValueType.Variable, 20, 8, coef: C);
			}
			else if (GetDouble(ValueType.Parameter, 0, 89, coef: A) == 5)
			{
				result = GetDouble(ValueType.Variable, 60, 8, coef: C);
			}
			else if (GetDouble(ValueType.Parameter, 0, 89, coef: A) == 6)
			{
				result = GetDouble(ValueType.Variable, 62, 8, coef: C);
			}

			return result;
		}

		protected double RangeZ1AccordingToGuidebush()
		{
			double result = MaxiPositionZ1AccordingToGuidebush() - GetDouble(ValueType.Parameter, 209, 86, coef: A);

			return result;
		}

		protected double EndOfPositionForCutting()
		{
			double result;
			double pdiam = GetDouble(ValueType.Parameter, 4, coef: C);
			double znzdefmax = GetDouble(ValueType.Variable, 24, coef: C);
			double dpositctd = GetDouble(ValueType.Parameter, 3, coef: C);
			double k = GetDouble(ValueType.Variable, 54);

			// External work adds twice program value 0/2 to |pdiam|; otherwise the doubled product
			// of the opening distance and znzdefmax is subtracted from |pdiam|.
			if (k == WorkDefinition.External)
			{
				result = 2 * GetDouble(ValueType.Prog, 0, 2, coef: C) + Math.Abs(pdiam);
			}
			else
			{
				result = -(2 * OpeningDistanceAvailable(pdiam, dpositctd) * znzdefmax) + Math.Abs(pdiam);
			}

			return result;
		}

		protected double AbsoluePositionOfCutZ()
		{
			double solde_matz = GetDouble(ValueType.Parameter, 313, 51, coef: C);
			double cdistavencor = GetDouble(ValueType.Parameter, 295, 6, coef: C);
			// Both terms are made absolute, so the result is never positive, e.g. -(3 + 1.5) =
			// -4.5.
			double result = -(Math.Abs(cdistavencor) + Math.Abs(solde_matz));

			return result;
		}

		/// <summary>
		/// Position Approche Outil en X
		/// </summary>
		protected double PositionApproachToolX()
		{
			double result;
			double apppq = GetDouble(ValueType.Parameter, 369, 0, coef: C);
			double pdiam = GetDouble(ValueType.Parameter, 004, 0, coef: C);

			// Signs are dropped, e.g. pdiam -20 and apppq 2 give 22.
			result = Math.Abs(pdiam) + Math.Abs(apppq);

			return result;
		}

		/// <summary>
		/// ZGeometry Cutter
		/// </summary>
		protected double ZGeometryCutter()
		{
			ToolInformation toolInformation = GetToolInformationCurrent(EnumSpindleLocation.MainSpindle, useCurrentMainSpindle: true);
			// The main spindle reads its wear string from variable 7; the counterspindle version
			// reads variable 31.
			string wear = GetStr(ValueType.Variable, 7, coef: C);

			return GetGeometryDPOS(toolInformation, wear);
		}

		/// <summary>
		/// ZGeometry Back Spindle
		/// </summary>
		protected double ZGeometryBackspindle()
		{
			ToolInformation toolInformation = GetToolInformationCurrent(EnumSpindleLocation.CounterSpindle, useCurrentMainSpindle: true);
			string wear = GetStr(ValueType.Variable, 31, coef: C);

			return GetGeometryDPOS(toolInformation, wear);
		}
	}
}
