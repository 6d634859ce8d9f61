/*
 * Turns movements into tool-path moves: lines become linear moves on the tool path and arcs become
 * helix fits. ApplyCompensation and ProcessMovement both feed DispatchMovement, which records each
 * movement in a list and routes it by its runtime type. AppendCircularHelix adds its helix fit to
 * the section returned by GetOrCreateSection. That method finds the last pass, slice and section
 * of the tool path and creates any that are missing.
 */
using MeldeRix;
using Singletons;
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using TPMove = MeldeRix.CNCMove;


namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
	public partial class TrajectoryCompensator
	{
		/// <summary>
		/// The movement is recorded and appended first, and only then is Setup called with the
		/// diameter and side.
		/// </summary>
		private void ApplyCompensation(CutterCompensation dnccursofresa, ToolPath toolPath, List<Movement> movementsList, Movement lastMovementToCompensate, double toolDiameterTrajectory, CutterCompensation.CutterCompensationDirection side, int formatKinematicsChain, double precision)
		{
			DispatchMovement(toolPath, movementsList, lastMovementToCompensate, formatKinematicsChain, precision);

			dnccursofresa.Setup(toolDiameterTrajectory, side);
		}

		private void ProcessMovement(CutterCompensation dnccursofresa, ToolPath toolPath, List<Movement> movementsList, Movement lastMovementToCompensate, int formatKinematicsChain, double precision)
		{
			// LoadTrajectory runs on every call, but dispatch runs only when there is a movement
			// to append.
			dnccursofresa.LoadTrajectory();
			if (lastMovementToCompensate != null)
			{
				DispatchMovement(toolPath, movementsList, lastMovementToCompensate, formatKinematicsChain, precision);
			}
		}

		private void DispatchMovement(ToolPath toolPath, List<Movement> movementsList, Movement lastMovementToCompensate, int formatKinematicsChain, double precision)
		{
			// Recording happens before the null check, so every call adds an entry to
			// movementsList, including a null one.
			movementsList.Add(lastMovementToCompensate);
			if (lastMovementToCompensate != null)
			{
				// Both casts are tried, so a movement that is neither linear nor circular is
				// recorded but adds nothing to the tool path.
				LinearMovement movementLine = lastMovementToCompensate as LinearMovement;
				CircularMovement movementCurve = lastMovementToCompensate as CircularMovement;

				if (movementLine != null)
				{
					AppendLinearMovement(toolPath, movementLine, formatKinematicsChain);
				}
				else if (movementCurve != null)
				{
					AppendCircularHelix(toolPath, movementCurve, formatKinematicsChain, precision);
				}
			}
		}

		private void AppendLinearMovement(ToolPath toolPath, LinearMovement movementLine, int formatKinematicsChain)
		{
			// The converter maps axis vectors into Cartesian vectors according to
			// formatKinematicsChain; for a line only the end position is needed.
			AxisRotator converter = new AxisRotator(formatKinematicsChain);
			AxisVector axisFinPositionVector = AxisRotator.ComputeAxisVector(movementLine);
			Vector finPosition = converter.ToVector(axisFinPositionVector);

			bool isLastMovement = Movement.IsLastMovement(movementLine);

			TPSection lastSection = GetOrCreateSection(toolPath);

			// The move carries just the X, Y, Z end point, the linear move type and the
			// last-movement flag.
			CNC5AxMove cncMove = CutterCompensation.GetCNC5AxMove();
			CNC5AxTPKinematicReference.SetMachineAxes(cncMove, CNC5AxTPKinematics.PopulateMachineAxes(finPosition.X, finPosition.Y, finPosition.Z));
			CNC5AxTPMoveEx.SetMoveType(cncMove, ToolPathMoveMoveType.tpmmtLinearMove);
			CNC5AxTPMoveEx.SetLastMovementTrajectory(cncMove, isLastMovement);

			CNC5AxMove cnc5Ax = cncMove;
			TPMove move = cnc5Ax;

			ToolPathEx.AddTPMove(toolPath, move);
		}

		private void AppendCircularHelix(ToolPath toolPath, CircularMovement movementCurve, int formatKinematicsChain, double precision)
		{
			AxisRotator converter = new AxisRotator(formatKinematicsChain);

			TPSection lastSection = GetOrCreateSection(toolPath);

			double radioMovtoCurva = movementCurve.Radius;

			// End, start and center all go through the same converter, so the arc is described in
			// one frame.
			AxisVector axisFinArcPositionVector = AxisRotator.ComputeAxisVector(movementCurve);
			Vector finArcPosition = converter.ToVector(axisFinArcPositionVector);

			AxisVector axisStartArcPositionVector = AxisRotator.ReadAxisVector(movementCurve);
			Vector startArcPosition = converter.ToVector(axisStartArcPositionVector);

			AxisVector axisCenterArcPositionVector = converter.GetCircularMovementCenter(movementCurve);
			Vector centerArcPosition = converter.ToVector(axisCenterArcPositionVector);

			HelixGenerationParameters parameter = CNC5AxTPMoveEx.GetHelixGenerationParameters();
			// IsClockWise below reads back this flag, which comes from stored data rather than
			// from the movement.
			HelixGenerationParametersEx.SetClockWise(parameter, EmbeddedDataReader.ReadInt32(12820) != 0);
			HelixGenerationParameters hgp = parameter;
			// The arc type depends on whether Z changes: for start Z 5 and end Z 5 it is false and
			// the pitch below is 0.
			CNC5AxTPMoveEx.SetArcType(hgp, finArcPosition.Z != startArcPosition.Z);
			hgp = parameter;
			CNC5AxTPMoveEx.SetResolution(hgp, precision);
			hgp = parameter;
			CNC5AxTPMoveEx.SetRadius(hgp, radioMovtoCurva);
			hgp = parameter;
			// Pitch is end Z minus start Z; for start Z 2 and end Z 7 it is 5.
			CNC5AxTPMoveEx.SetPitch(hgp, finArcPosition.Z - startArcPosition.Z);

			hgp = parameter;
			// Angle is the end bearing minus the start bearing around the center, each in (-π, π];
			// for center (0,0), start (1,0) and end (0,1) it is π/2 − 0 = π/2.
			CNC5AxTPMoveEx.SetAngle(hgp, Math.Atan2(finArcPosition.Y - centerArcPosition.Y, finArcPosition.X - centerArcPosition.X) - Math.Atan2(startArcPosition.Y - centerArcPosition.Y, startArcPosition.X - centerArcPosition.X));
			// A counter-clockwise angle is scaled by a stored factor, and the result is then
			// compared against a stored bound that may add a stored offset.
			if (!CNC5AxTPMoveEx.IsClockWise(hgp))
			{
				hgp = parameter;
				CNC5AxTPMoveEx.SetAngle(hgp, CNC5AxTPMoveEx.GetAngle(hgp) * EmbeddedDataReader.ReadDouble(12828));
			}
			if (CNC5AxTPMoveEx.GetAngle(hgp) < EmbeddedDataReader.ReadDouble(12836))
			{
				hgp = parameter;
				CNC5AxTPMoveEx.SetAngle(hgp, CNC5AxTPMoveEx.GetAngle(hgp) + EmbeddedDataReader.ReadDouble(12844));
			}

			hgp = parameter;
			CNC5AxTPMoveEx.SetFeedRate(hgp, movementCurve.Feed - EmbeddedDataReader.ReadDouble(12852));

			hgp = parameter;
			// The normal and axis vectors come from stored constants, not from the movement.
			CNC5AxTPMoveEx.SetNormalVector(hgp, CNC5AxTPKinematics.PopulateMachineAxes(EmbeddedDataReader.ReadDouble(12860), EmbeddedDataReader.ReadDouble(12868), EmbeddedDataReader.ReadDouble(12876)));
			hgp = parameter;
			CNC5AxTPMoveEx.SetInitialPositionMove(hgp, CNC5AxTPKinematics.PopulateMachineAxes(startArcPosition.X, startArcPosition.Y, startArcPosition.Z));
			hgp = parameter;
			CNC5AxTPMoveEx.SetAxisVector(hgp, CNC5AxTPKinematics.PopulateMachineAxes(EmbeddedDataReader.ReadDouble(12884), EmbeddedDataReader.ReadDouble(12892), EmbeddedDataReader.ReadDouble(12900)));
			hgp = parameter;
			CNC5AxTPMoveEx.SetTrajectoryCenter(hgp, CNC5AxTPKinematics.PopulateMachineAxes(centerArcPosition.X, centerArcPosition.Y, centerArcPosition.Z));

			TPHelixFit helixFit = CNC5AxTPMoveEx.CreateHelixFit(hgp);
			HelixInformation helixInformation = HelixGenerationParametersEx.GetHelix(helixFit);
			// Helix fits go straight into the section, while linear moves are added through
			// ToolPathEx.AddTPMove.
			lastSection.Add(helixFit);
		}

		private TPSection GetOrCreateSection(ToolPath toolPath)
		{
			TPPass tpPass = null;

			// A pass is created only when the tool path has none; otherwise the loop below keeps
			// the last one.
			if (ToolPathEx.PassCount(toolPath) == 0)
			{
				ToolPathEx.AddPass(toolPath, PassEx.PassInstance());
			}

			foreach (TPPass pass in TPPassIterator.PassIterator(ToolPathEx.Passes(toolPath)))
			{
				tpPass = pass;
			}

			TPSlice movementsSlice = null;
			foreach (TPSlice slice in TPSliceIterator.SliceIterator(PassEx.Slices(tpPass)))
			{
				movementsSlice = slice;
			}

			// A new slice is created only when the pass has no slices, so repeated calls reuse the
			// same slice.
			if (movementsSlice == null)
			{
				movementsSlice = SliceEx.SliceInstance();
				PassEx.AddSlice(tpPass, movementsSlice);
			}

			TPSection lastSection = null;
			foreach (TPSection section in TPSectionIterator.SectionIterator(SliceEx.Sections(movementsSlice)))
			{
				lastSection = section;
			}

			// Likewise a section is created only when the slice is empty, so successive arcs share
			// the last section.
			if (lastSection == null)
			{
				lastSection = SectionEx.SectionInstance();
				SliceEx.AddTPSection(movementsSlice, lastSection);
			}

			return lastSection;
		}
	}

}
