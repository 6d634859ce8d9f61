/*
 * Offsets a sequence of tool movements sideways with an external cutter-compensation engine and
 * rebuilds the result as linear and circular movements. The engine is fed the input in one of four
 * orders, chosen by the approximation and parameterization flags, and then run once. Its
 * first-input-point indices, fitted sections and markers are read back and must agree in count.
 * Each inner section is then turned back into a movement, and the tool axis is tracked from one
 * emitted movement to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MeldeRix;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
	/// <summary>
	/// Класс является фабрикой для получения контрактуры исходной траектории
	/// </summary>
	public partial class TrajectoryCompensator
	{
		/// <summary>
		/// Returns the rebuilt movements with the original first and last input movements at the
		/// ends. It also passes out the engine's markers and sections and a rebuilt list of
		/// first-input indices.
		/// </summary>
		private List<Movement> CompensateTrajectory2(
			IList<Movement> movements,						// исходные движения
			bool isLeft,									// тип компенсации (влево или вправо)
			double forwardOffset,							// размер смжения начального участка (при значениии > 0 симулирует фиктивную компенсацию для вычисления размера и направления смещения касательно первой точки),
															// все точки траектории будут смещены в соответствии со смещением касательно первой точки траектории
															// при отсутсвии смещения, значения равняется 0
			bool assignParameterization,					// необходимость назначить параметризацию
			bool withLinearApproximation,					// необходимость заменить сегменты, которые были аппроксимированны с помощью линий
			int numberPrecision,							// точность округления до знака после запятой
			out List<MwCrcMarkerWrapper> compCrcMarkerList,	// маркеры CRC
			out List<int> compFirstInputPointIndexes,		// индексы первых точек
			out List<TPSectionFit> paramSections,			// параметризации
			double compensationToolPath = 1)                // множитель компенсации (при 1.0  -> компенсация сработает на 3мм, переставив испорченную траекторию на r-инструмента)
		{
			ToolPath fitComputerIn = new ToolPath(Unit.Millimeter);
			// The offset handed to the engine is compensationToolPath times 3.0, so the default
			// multiplier of 1 passes 3.0.
			CutterCompensation compensator = new CutterCompensation(fitComputerIn, compensationToolPath * 3.0); // компенсация инструмента для построения поверхности
			CutterCompensation.CutterCompensationDirection compensationDirection =
				isLeft ? CutterCompensation.CutterCompensationDirection.CCD_MILL_CLIMB : CutterCompensation.CutterCompensationDirection.CCD_MILL_CONVENTIONAL;
			var outputMovements = new List<Movement>();
			// With zero or one movement the engine is never run, and the out lists and the result
			// come back empty.
			if (movements.Count() < 2)
			{
				compCrcMarkerList = new List<MwCrcMarkerWrapper>();
				compFirstInputPointIndexes = new List<int>();
				paramSections = new List<TPSectionFit>();
				return outputMovements;
			}

			var startPoint = movements[0];
			var endPoint = movements[movements.Count - 1];
			var outComputer = new List<Movement>();
			// Both flags on: the start goes through ApplyCompensation and the end through
			// ProcessMovement. Parameterization alone: EndCutterCompensation closes the run.
			// Approximation alone: ProcessMovement handles the end. Neither flag: no closing call
			// is made.
			if (withLinearApproximation && assignParameterization)
			{
				ApplyCompensation(compensator, fitComputerIn, outComputer, startPoint, forwardOffset, compensationDirection, numberPrecision, compensationToolPath);
				// Index 0 is always fed as the start point, and every movement after it reaches the
				// engine in order. This loop stops before the last item because the end point goes
				// through ProcessMovement instead.
				for (int i = 1; i < movements.Count - 1; i++)
				{
					Movement tool = movements[i];
					DispatchMovement(fitComputerIn, outComputer, tool, numberPrecision, compensationToolPath);
				}
				ProcessMovement(compensator, fitComputerIn, outComputer, endPoint, numberPrecision, compensationToolPath);
			}
			else if (assignParameterization)
			{
				ApplyCompensation(compensator, fitComputerIn, outComputer, startPoint, forwardOffset, compensationDirection, numberPrecision, compensationToolPath);
				// This loop runs to the end, so the final movement is fed as an ordinary movement
				// before compensation is closed.
				for (int i = 1; i < movements.Count; i++)
				{
					Movement tool = movements[i];
					DispatchMovement(fitComputerIn, outComputer, tool, numberPrecision, compensationToolPath);
				}
				compensator.EndCutterCompensation();
			}
			else if (withLinearApproximation)
			{
				// In this branch and the next, movements[0] is never fed to the engine;
				// compensation starts from the offset and direction only.
				compensator.StartCutterCompensation(forwardOffset, compensationDirection);
				for (int i = 1; i < movements.Count - 1; i++)
				{
					Movement tool = movements[i];
					DispatchMovement(fitComputerIn, outComputer, tool, numberPrecision, compensationToolPath);
				}
				ProcessMovement(compensator, fitComputerIn, outComputer, endPoint, numberPrecision, compensationToolPath);
			}
			else
			{
				compensator.StartCutterCompensation(forwardOffset, compensationDirection);
				for (int i = 1; i < movements.Count; i++)
				{
					Movement tool = movements[i];
					DispatchMovement(fitComputerIn, outComputer, tool, numberPrecision, compensationToolPath);
				}
			}

			// Any exception from running the engine, including SEHException, is swallowed. The
			// results are read back regardless, and the count checks below throw if they disagree.
			try
			{
				compensator.ApplyCutterCompensation();
			}
			catch (System.Runtime.InteropServices.SEHException)
			{
			}
			catch (Exception)
			{
			}

			compFirstInputPointIndexes = compensator.GetFirstInputPointIndices();
			paramSections = compensator.GetTPSectionFitList();
			compCrcMarkerList = compensator.GetCrcMarkerList();
			if (compCrcMarkerList.Count != paramSections.Count) throw new Exception("Markers count don't match!");
			if (compCrcMarkerList.Count != compFirstInputPointIndexes.Count) throw new Exception("Size of indexes array and markers array don't match!");

			AxisRotator axisRotator = new AxisRotator(numberPrecision);
			AxisVector currentAxis = new AxisVector();
			// currentAxis carries the axis at the end of the last emitted movement, and the next
			// movement is reordered against it.
			currentAxis = AxisRotator.ComputeAxisVector(movements[0]);

			Vector referenceAxis = new Vector(0, 1, 0);
			// The first input movement is emitted unchanged.
			outputMovements.Add(movements[0]);

			var newFirstInputPointIndexes = new List<int>();
			if (compFirstInputPointIndexes.Count > 1) newFirstInputPointIndexes.Add(compFirstInputPointIndexes[0]);

			// The first and last sections are skipped because the original endpoints replace them.
			// With indices [0,3,4,9], only i = 1 and i = 2 are rebuilt.
			for (int i = 1; i < compFirstInputPointIndexes.Count - 1; i++)
			{
				var currentIndex = compFirstInputPointIndexes[i];
				// The index points into outComputer, the engine output collected while feeding.
				// That movement serves as the template copied into the new movement.
				var currenMovement = outComputer[currentIndex];
				var currentParamSection = paramSections[i];
				if (currentParamSection is TPHelixFit)
				{
					var helixInfo = (currentParamSection as TPHelixFit).GetHelixInformation();
					Vector helixAxis = new Vector(helixInfo.AxisMajor.X, helixInfo.AxisMajor.Y, helixInfo.AxisMajor.Z);
					var checkDirection = 1 == 1;
					// The arc is clockwise unless the helix axis lies within distance sqrt(2) of +Y,
					// that is, on the +Y side. For example, an axis of (0,-1,0) is 2 away, so it stays clockwise.
					if (Vector.Distance(helixAxis, referenceAxis) < Math.Sqrt(2))
					{
						checkDirection = 1 != 1;
					}
					var direction = checkDirection;
					var startPoint1 = new Vector(
						helixInfo.StartCoords.X,
						helixInfo.StartCoords.Y,
						helixInfo.StartCoords.Z);
					var centerPoint = new Vector(
						helixInfo.CenterCoords.X,
						helixInfo.CenterCoords.Y,
						helixInfo.CenterCoords.Z
						);
					var endPoint1 = new Vector(
						helixInfo.EndCoords.X,
						helixInfo.EndCoords.Y,
						helixInfo.EndCoords.Z
						);

					// The radius is the distance from the centre to the arc end. The start point
					// is not used for it.
					var radius = (centerPoint - endPoint1).Length();

					CircularMovement newMove = new CircularMovement();
					currenMovement.CopyTo(newMove);
					AxisVector startAxis = AxisRotator.ReadAxisVector(currenMovement);
					AxisVector endAxis = AxisRotator.ComputeAxisVector(currenMovement);
					AxisVector transformedStart = axisRotator.FromVector(startPoint1, startAxis);
					// When the axis at the helix start differs from the carried axis, a linear
					// bridge is built. It is emitted only if the gap to the previous index exceeds
					// 1: previous 3 and current 6 adds the bridge at index 5. For a gap of 1, the
					// carried axis is simply adopted as the start axis.
					if (!axisRotator.MatchesAxes(currentAxis, transformedStart))
					{
						Movement prevMove = new LinearMovement();
						currenMovement.CopyTo(prevMove);
						AxisVector prevAxis = axisRotator.FromVector(startPoint1, transformedStart);
						AxisRotator.ReorderSegments(currentAxis, ref prevMove);
						AxisRotator.NormalizeMovement(prevAxis, ref prevMove);
						if (currentIndex - compFirstInputPointIndexes[i - 1] > 1)
						{
							newFirstInputPointIndexes.Add(currentIndex - 1);
							outputMovements.Add(prevMove);
						}
						else
						{
							transformedStart = currentAxis;
						}
					}
					AxisRotator.ReorderCircularSegments(transformedStart, ref newMove);
					AxisVector transformedEnd = axisRotator.FromVector(endPoint1, endAxis);
					AxisRotator.AdjustSegments(transformedEnd, ref newMove);
					newMove.Direction = direction ? EnumCircularDirection.Clockwise : EnumCircularDirection.CounterClockwise;
					newMove.Radius = radius;

					var startDirection = (startPoint1 - centerPoint).AutoScale();
					var endDirection = (endPoint1 - centerPoint).AutoScale();
					// The signed angle is measured about +Y, between the centre-to-start and
					// centre-to-end directions.
					var angleDeegre = Vector.SignedAngle(startDirection, endDirection, new Vector(0, 1, 0));

					// A negative angle gives Min when clockwise and Max otherwise. A positive
					// angle gives Max when clockwise and Min otherwise. An angle of exactly 0
					// falls to the last case and gives Min for either direction. For example, -90°
					// clockwise yields Min.
					bool isMinArc = false;
					if (angleDeegre < 0 & direction)
					{
						isMinArc = true;
					}
					else if (angleDeegre < 0 && !direction)
					{
						isMinArc = false;
					}
					else if (angleDeegre > 0 & direction)
					{
						isMinArc = false;
					}
					else
					{
						isMinArc = true;
					}
					newMove.ArcGenerationType = isMinArc ? EnumArcGenerationType.Min : EnumArcGenerationType.Max;

					outputMovements.Add(newMove);
					newFirstInputPointIndexes.Add(currentIndex);
					// The arc's end axis becomes the reference for the next section.
					currentAxis = transformedEnd;
				}
				else
				{
					var linearMove = currenMovement as LinearMovement;

					// A non-helix section starts at its first polyline point, and GetPolyPoints
					// must return at least one point.
					var firstMove = currentParamSection.GetPolyPoints().First();

					var startPoint1 = new Vector(
						firstMove.Position.X,
						firstMove.Position.Y,
						firstMove.Position.Z
					);

					// The template may be linear or circular. Its axis is computed from whichever
					// type it is.
					AxisVector axisMajorForCreateLine = linearMove != null
						? AxisRotator.ComputeAxisVector(linearMove)
						: AxisRotator.ComputeAxisVector(currenMovement as CircularMovement);

					AxisVector transformed = axisRotator.FromVector(startPoint1, axisMajorForCreateLine);
					Movement dummyMove = new LinearMovement();
					currenMovement.CopyTo(dummyMove);
					// Here the movement is normalized before it is reordered against the carried
					// axis. The bridge above does the reverse.
					AxisRotator.NormalizeMovement(transformed, ref dummyMove);
					AxisRotator.ReorderSegments(currentAxis, ref dummyMove);
					outputMovements.Add(dummyMove);
					newFirstInputPointIndexes.Add(currentIndex);
					currentAxis = transformed;
				}
			}

			// The original last input movement is reordered against the final carried axis and
			// then emitted.
			AxisRotator.ReorderSegments(currentAxis, ref endPoint);

			if (compFirstInputPointIndexes.Count > 1) newFirstInputPointIndexes.Add(compFirstInputPointIndexes.Last());
			// Only the index list is replaced. Markers and sections keep the engine's counts, so
			// they no longer match the indices when bridges were added.
			compFirstInputPointIndexes = newFirstInputPointIndexes;
			outputMovements.Add(endPoint);
			// Keeps the ToolPath the engine was built on reachable until all results have been
			// read.
			GC.KeepAlive(fitComputerIn);
			return outputMovements;
		}
	}
}
