/*
 * Turns grouped machine actions into interpolated positions, errors and warnings by queuing each
 * group's movements on an interpolation core and then walking that core's steps. Each group gets a
 * fresh ComputerInterface. Every non-freeround movement is turned into plane-ordered X, Y, Z
 * displacements, has axis labels added to its parameter list, and is queued with SetInterpolation.
 * Cutting-speed and feed factors are then set, and GetFirstStep and GetNextStep yield positions
 * that are handed to InterpolatePosition together with one list shared by all groups. Execution
 * times are written back onto the movements. Several checks end the whole computation early and
 * return the positions gathered so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.Interpolator;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Êxception;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Result;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    public partial class TrajectoryComputer
    {
        // Calcula la trayectoria de cada grupo de accionamientos interpolando sus movimientos principales.
        private TrajectoryComputerResult ComputeTrajectory( Dictionary<int, List<MachineAction>> inMachineActionsByAxis )
        {
            // The result collects exceptions and warnings as they are found. Its position list is
            // attached only on return, and every return path assigns this same list, so positions
            // from groups already stepped are kept.
            TrajectoryComputerResult resultTrajectory = new TrajectoryComputerResult();
            // One list is passed to every InterpolatePosition call for all groups and is never
            // cleared, so positions of later groups follow those of earlier ones.
            List<InterpolatedPosition> interpolatedPositions = new List<InterpolatedPosition>();

            // Declared outside the group loop, so the last block seen survives into the next group
            // and the step counter keeps growing there while that group's first movement belongs
            // to the same block.
            Block previousMainBlock = null;
            // Starts from a value read through EmbeddedDataReader and is reset to another such
            // value whenever a new block begins.
            int globalTimeCounter = EmbeddedDataReader.ReadInt32( 3868 );
            // Shared across groups and only ever set by the core through ref arguments of
            // GetFirstStep and GetNextStep.
            Movement stepMovement = null;

            // Groups are processed in dictionary enumeration order. Each group is queued and
            // stepped completely before the next one starts.
            foreach ( KeyValuePair<int, List<MachineAction>> machineActionsByAxis in inMachineActionsByAxis )
            {
                // A new filter and core per group keep the movements queued in one group from
                // mixing with those of another. InitializeFreeInterpolation runs before any
                // movement is queued.
                MovementDirectionFilter mainMovementFilter = new MovementDirectionFilter();
                ComputerInterface parCore = new ComputerInterface();
                parCore.InitializeFreeInterpolation();

                // The list is used in order: the reference movement is taken from it first, then
                // each entry is converted and queued.
                List<MachineAction> machineActions = machineActionsByAxis.Value;
                // The flag starts from a value read through EmbeddedDataReader and is reassigned
                // from such values when a movement is queued or rejected. After the movement loop
                // it decides whether the group is stepped at all.
                bool interpolationFailed = EmbeddedDataReader.ReadInt32( 3872 ) != 0;

                // Movimiento de referencia del grupo
                ParallelMachineActions firstParallelActions = machineActions[ EmbeddedDataReader.ReadInt32( 3876 ) ] as ParallelMachineActions;
                // The reference movement comes from the element at an index read through
                // EmbeddedDataReader, so a group list too short for that index makes the indexer
                // throw ArgumentOutOfRangeException. For a parallel block, the first action
                // matching IsMovementActionA is used.
                if ( firstParallelActions != null )
                {
                    // If no action matches, FirstOrDefault yields null, ReferenceMovement becomes
                    // null, and reading m_iso_plane below throws NullReferenceException.
                    mainMovementFilter.ReferenceMovement = (Movement)firstParallelActions.m_ListMachineActions.FirstOrDefault( Predicates.Instance.IsMovementActionA );
                }
                else
                {
                    // A non-parallel element at this index must itself be a Movement, or the
                    // direct cast throws InvalidCastException.
                    mainMovementFilter.ReferenceMovement = (Movement)machineActions[ EmbeddedDataReader.ReadInt32( 3880 ) ];
                }

                // The plane of the reference movement drives the axis reordering of every movement
                // in the group, whatever m_iso_plane those movements carry.
                EnumISOPlane plane = mainMovementFilter.ReferenceMovement.m_iso_plane;

                // Each action is reduced to one main movement, which is converted, queued on
                // parCore and checked. A rejected SetInterpolation breaks out of this loop, while
                // the mapping and duration checks return from the whole method.
                foreach ( MachineAction machineAction in machineActions )
                {
                    Movement parMainMovement;
                    // For parallel actions the main movement is the first one matching
                    // IsMovementActionB, and a null result throws at m_IsFreeround. Any other
                    // action must be a Movement for the cast to succeed.
                    if ( machineAction is ParallelMachineActions )
                    {
                        parMainMovement = (Movement)( machineAction as ParallelMachineActions ).m_ListMachineActions.FirstOrDefault( Predicates.Instance.IsMovementActionB );
                    }
                    else
                    {
                        // Plain movements are used as they are, so the labels added below go
                        // straight into their own parameter list.
                        parMainMovement = (Movement)machineAction;
                    }

                    // Freeround movements are skipped entirely. They are not queued, get no labels
                    // and get no execution time.
                    if ( parMainMovement.m_IsFreeround )
                    {
                        continue;
                    }

                    // Only the start and end positions matter for the displacements. Intermediate
                    // points of the movement are not read here.
                    AxisVector parInitVector = parMainMovement.m_InitialPosition;
                    AxisVector parFinalVector = parMainMovement.m_FinalPosition;

                    // Each displacement is final minus initial. A move from X=10 to X=4 gives lenX
                    // = -6, and that sign is kept through the reordering below.
                    double lenX = parFinalVector.GetX() - parInitVector.GetX();
                    double lenY = parFinalVector.GetY() - parInitVector.GetY();
                    double lenZ = parFinalVector.GetZ() - parInitVector.GetZ();

                    // Desplazamiento del eje auxiliar y su nombre
                    double lenAux = EmbeddedDataReader.ReadDouble( 3884 );
                    // lenAux keeps its value read through EmbeddedDataReader and the name stays
                    // empty unless U, V or W differs between start and end. They are checked in
                    // that order, so U wins when several change. Example: U 0→5 and W 0→2 give
                    // lenAux = 5 and the name of the first segment matching IsKindN.
                    string auxAxisName = "";

                    if ( parInitVector.GetU() != parFinalVector.GetU() )
                    {
                        lenAux = parFinalVector.GetU() - parInitVector.GetU();
                        AxisSegment auxSegment = parMainMovement.m_AxisSegments.FirstOrDefault( Predicates.Instance.IsKindN );
                        // The null-conditional gives a null name when no segment matches IsKindN,
                        // and that null can later be added to parameters as the third label.
                        auxAxisName = auxSegment?.m_RepresentedAxis.m_DebugName;
                    }
                    else if ( parInitVector.GetV() != parFinalVector.GetV() )
                    {
                        lenAux = parFinalVector.GetV() - parInitVector.GetV();
                        // Changes on V and W take their label from a fixed resource string instead
                        // of from a segment.
                        auxAxisName = StringResources.ReadString( 4852 );
                    }
                    else if ( parInitVector.GetW() != parFinalVector.GetW() )
                    {
                        lenAux = parFinalVector.GetW() - parInitVector.GetW();
                        auxAxisName = StringResources.ReadString( 4855 );
                    }

                    // parameters is the movement's own list, so every label added or inserted
                    // below stays on the movement after this method returns.
                    List<string> parameters = parMainMovement.m_Parameters;
                    // swap holds the displacement a plane case moves out of its slot, so it can be
                    // reused as the candidate for the third slot.
                    double swap;

                    // Reordenación de los desplazamientos según el plano de trabajo
                    switch ( plane )
                    {
                        // Each plane case first reorders the displacements into X, Y, Z slots and
                        // adds two labels, then fills the third slot. When both candidates for
                        // extra movement differ from their reference values, only a LinearMovement
                        // may continue, and the candidate replaces whichever planar slot equals
                        // its reference. Otherwise an exception is recorded and the method
                        // returns.
                        case EnumISOPlane.XY:
                            parameters.Add( StringResources.ReadString( 2879 ) );
                            parameters.Add( StringResources.ReadString( 2873 ) );
                            // XY keeps X, Y, Z in place. lenZ and lenAux are each compared with a
                            // value read through EmbeddedDataReader to pick one of three paths.
                            if ( lenZ != EmbeddedDataReader.ReadDouble( 3908 ) && lenAux != EmbeddedDataReader.ReadDouble( 3916 ) )
                            {
                                if ( parMainMovement is LinearMovement )
                                {
                                    if ( lenX == EmbeddedDataReader.ReadDouble( 3924 ) )
                                    {
                                        // The auxiliary displacement takes the X slot, a third
                                        // label is appended, and the auxiliary name is inserted at
                                        // a position read through EmbeddedDataReader, so the list
                                        // grows by two entries.
                                        lenX = lenAux;
                                        parameters.Add( StringResources.ReadString( 3165 ) );
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 3932 ), auxAxisName );
                                    }
                                    else if ( lenY == EmbeddedDataReader.ReadDouble( 3936 ) )
                                    {
                                        // Reached only when lenX did not match its reference, so
                                        // the auxiliary value goes to the Y slot instead.
                                        lenY = lenAux;
                                        parameters.Add( StringResources.ReadString( 3165 ) );
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 3944 ), auxAxisName );
                                    }
                                    else
                                    {
                                        // Neither planar slot matches its reference, so the
                                        // movement cannot be mapped. The error carries the
                                        // movement, and the return keeps the positions of earlier
                                        // groups.
                                        resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 3948 ), parMainMovement, null ) );
                                        resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                        return resultTrajectory;
                                    }
                                }
                                else
                                {
                                    // Movements other than LinearMovement, such as
                                    // CircularMovement, cannot take the extra axis, and the same
                                    // early return applies.
                                    resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 3952 ), parMainMovement, null ) );
                                    resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                    return resultTrajectory;
                                }
                            }
                            else if ( lenZ == EmbeddedDataReader.ReadDouble( 3956 ) && lenAux != EmbeddedDataReader.ReadDouble( 3964 ) )
                            {
                                // Besides the plane, only the auxiliary axis moves, so it takes
                                // the Z slot and its name, possibly empty or null, becomes the
                                // third label.
                                lenZ = lenAux;
                                parameters.Add( auxAxisName );
                            }
                            else
                            {
                                // Otherwise the third label is the movement's own axis name, or a
                                // resource string when that name is null or empty.
                                parameters.Add( !string.IsNullOrEmpty( parMainMovement.m_AxisName ) ? parMainMovement.m_AxisName : StringResources.ReadString( 3165 ) );
                            }
                            break;

                        // YZ rotates the slots: lenX takes Y, lenY takes Z and lenZ takes the old
                        // X. Example: (1, 2, 3) becomes lenX = 2, lenY = 3, lenZ = 1.
                        case EnumISOPlane.YZ:
                            swap = lenX;
                            lenX = lenY;
                            lenY = lenZ;
                            lenZ = swap;
                            parameters.Add( StringResources.ReadString( 2873 ) );
                            parameters.Add( StringResources.ReadString( 3165 ) );
                            // The same three-way choice as in XY follows, applied to the rotated
                            // values.
                            if ( lenZ != EmbeddedDataReader.ReadDouble( 3972 ) && lenAux != EmbeddedDataReader.ReadDouble( 3980 ) )
                            {
                                if ( parMainMovement is LinearMovement )
                                {
                                    if ( lenX == EmbeddedDataReader.ReadDouble( 3988 ) )
                                    {
                                        lenX = lenAux;
                                        parameters.Add( StringResources.ReadString( 2879 ) );
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 3996 ), auxAxisName );
                                    }
                                    else if ( lenY == EmbeddedDataReader.ReadDouble( 4000 ) )
                                    {
                                        lenY = lenAux;
                                        parameters.Add( StringResources.ReadString( 2879 ) );
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 4008 ), auxAxisName );
                                    }
                                    else
                                    {
                                        // As in XY, a movement whose planar slots both miss their
                                        // references stops the whole computation with an
                                        // exception.
                                        resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4012 ), parMainMovement, null ) );
                                        resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                        return resultTrajectory;
                                    }
                                }
                                else
                                {
                                    resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4016 ), parMainMovement, null ) );
                                    resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                    return resultTrajectory;
                                }
                            }
                            else if ( lenZ == EmbeddedDataReader.ReadDouble( 4020 ) && lenAux != EmbeddedDataReader.ReadDouble( 4028 ) )
                            {
                                lenZ = lenAux;
                                parameters.Add( auxAxisName );
                            }
                            else
                            {
                                parameters.Add( !string.IsNullOrEmpty( parMainMovement.m_AxisName ) ? parMainMovement.m_AxisName : StringResources.ReadString( 2879 ) );
                            }
                            break;

                        // XC puts the auxiliary displacement in the Y slot and keeps the original
                        // Y in swap as the candidate for the third slot. Example: X=1, Y=2, Z=3,
                        // aux=4 gives lenX=1, lenY=4, lenZ=3, swap=2.
                        case EnumISOPlane.XC:
                            swap = lenY;
                            lenY = lenAux;
                            parameters.Add( StringResources.ReadString( 2879 ) );
                            // When no auxiliary axis name was found, a resource string labels the
                            // Y slot instead.
                            parameters.Add( string.IsNullOrEmpty( auxAxisName ) ? StringResources.ReadString( 2876 ) : auxAxisName );
                            // Here swap is tested with lenZ in place of lenAux. When both move,
                            // the original Y displacement replaces the planar slot that equals its
                            // reference.
                            if ( lenZ != EmbeddedDataReader.ReadDouble( 4036 ) && swap != EmbeddedDataReader.ReadDouble( 4044 ) )
                            {
                                if ( parMainMovement is LinearMovement )
                                {
                                    if ( lenX == EmbeddedDataReader.ReadDouble( 4052 ) )
                                    {
                                        lenX = swap;
                                        parameters.Add( StringResources.ReadString( 3165 ) );
                                        // The label for the original Y goes in at a position read
                                        // through EmbeddedDataReader, while a fixed label is
                                        // appended at the end.
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 4060 ), StringResources.ReadString( 2873 ) );
                                    }
                                    else if ( lenY == EmbeddedDataReader.ReadDouble( 4064 ) )
                                    {
                                        lenY = swap;
                                        parameters.Add( StringResources.ReadString( 3165 ) );
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 4072 ), StringResources.ReadString( 2873 ) );
                                    }
                                    else
                                    {
                                        resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4076 ), parMainMovement, null ) );
                                        resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                        return resultTrajectory;
                                    }
                                }
                                else
                                {
                                    resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4080 ), parMainMovement, null ) );
                                    resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                    return resultTrajectory;
                                }
                            }
                            else if ( lenZ == EmbeddedDataReader.ReadDouble( 4084 ) && swap != EmbeddedDataReader.ReadDouble( 4092 ) )
                            {
                                // Only the original Y moves out of the plane, so it fills the Z
                                // slot with a fixed label.
                                lenZ = swap;
                                parameters.Add( StringResources.ReadString( 2873 ) );
                            }
                            else
                            {
                                parameters.Add( !string.IsNullOrEmpty( parMainMovement.m_AxisName ) ? parMainMovement.m_AxisName : StringResources.ReadString( 3165 ) );
                            }
                            break;

                        // CY puts the auxiliary displacement in the X slot and keeps the original
                        // X in swap. Example: X=1, Y=2, Z=3, aux=4 gives lenX=4, lenY=2, lenZ=3,
                        // swap=1.
                        case EnumISOPlane.CY:
                            swap = lenX;
                            lenX = lenAux;
                            parameters.Add( string.IsNullOrEmpty( auxAxisName ) ? StringResources.ReadString( 2876 ) : auxAxisName );
                            parameters.Add( StringResources.ReadString( 2873 ) );
                            if ( lenZ != EmbeddedDataReader.ReadDouble( 4100 ) && swap != EmbeddedDataReader.ReadDouble( 4108 ) )
                            {
                                if ( parMainMovement is LinearMovement )
                                {
                                    if ( lenX == EmbeddedDataReader.ReadDouble( 4116 ) )
                                    {
                                        lenX = swap;
                                        parameters.Add( StringResources.ReadString( 3165 ) );
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 4124 ), StringResources.ReadString( 2879 ) );
                                    }
                                    else if ( lenY == EmbeddedDataReader.ReadDouble( 4128 ) )
                                    {
                                        lenY = swap;
                                        parameters.Add( StringResources.ReadString( 3165 ) );
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 4136 ), StringResources.ReadString( 2879 ) );
                                    }
                                    else
                                    {
                                        resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4140 ), parMainMovement, null ) );
                                        resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                        return resultTrajectory;
                                    }
                                }
                                else
                                {
                                    resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4144 ), parMainMovement, null ) );
                                    resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                    return resultTrajectory;
                                }
                            }
                            else if ( lenZ == EmbeddedDataReader.ReadDouble( 4148 ) && swap != EmbeddedDataReader.ReadDouble( 4156 ) )
                            {
                                lenZ = swap;
                                parameters.Add( StringResources.ReadString( 2879 ) );
                            }
                            else
                            {
                                parameters.Add( !string.IsNullOrEmpty( parMainMovement.m_AxisName ) ? parMainMovement.m_AxisName : StringResources.ReadString( 3165 ) );
                            }
                            break;

                        // ZC swaps X and Z, then moves the original Y into swap and the auxiliary
                        // value into Y. Example: X=1, Y=2, Z=3, aux=4 gives lenX=3, lenY=4,
                        // lenZ=1, swap=2.
                        case EnumISOPlane.ZC:
                            swap = lenX;
                            lenX = lenZ;
                            lenZ = swap;
                            swap = lenY;
                            lenY = lenAux;
                            parameters.Add( StringResources.ReadString( 3165 ) );
                            parameters.Add( string.IsNullOrEmpty( auxAxisName ) ? StringResources.ReadString( 2876 ) : auxAxisName );
                            // lenZ now holds the original X displacement, so the test checks X and
                            // Y movement together.
                            if ( lenZ != EmbeddedDataReader.ReadDouble( 4164 ) && swap != EmbeddedDataReader.ReadDouble( 4172 ) )
                            {
                                if ( parMainMovement is LinearMovement )
                                {
                                    if ( lenX == EmbeddedDataReader.ReadDouble( 4180 ) )
                                    {
                                        lenX = swap;
                                        parameters.Add( StringResources.ReadString( 2873 ) );
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 4188 ), StringResources.ReadString( 2879 ) );
                                    }
                                    else if ( lenY == EmbeddedDataReader.ReadDouble( 4192 ) )
                                    {
                                        lenY = swap;
                                        parameters.Add( StringResources.ReadString( 2873 ) );
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 4200 ), StringResources.ReadString( 2879 ) );
                                    }
                                    else
                                    {
                                        resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4204 ), parMainMovement, null ) );
                                        resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                        return resultTrajectory;
                                    }
                                }
                                else
                                {
                                    resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4208 ), parMainMovement, null ) );
                                    resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                    return resultTrajectory;
                                }
                            }
                            else if ( lenZ == EmbeddedDataReader.ReadDouble( 4212 ) && swap != EmbeddedDataReader.ReadDouble( 4220 ) )
                            {
                                lenZ = swap;
                                parameters.Add( StringResources.ReadString( 2873 ) );
                            }
                            else
                            {
                                parameters.Add( !string.IsNullOrEmpty( parMainMovement.m_AxisName ) ? parMainMovement.m_AxisName : StringResources.ReadString( 2879 ) );
                            }
                            break;

                        // CZ shifts several values: swap keeps X, lenX takes aux, lenAux takes Y
                        // and lenY takes Z, while lenZ still holds the original Z. Example: X=1,
                        // Y=2, Z=3, aux=4 gives lenX=4, lenY=3, lenZ=3, lenAux=2, swap=1.
                        case EnumISOPlane.CZ:
                            swap = lenX;
                            lenX = lenAux;
                            lenAux = lenY;
                            lenY = lenZ;
                            parameters.Add( string.IsNullOrEmpty( auxAxisName ) ? StringResources.ReadString( 2876 ) : auxAxisName );
                            parameters.Add( StringResources.ReadString( 3165 ) );
                            if ( lenZ != EmbeddedDataReader.ReadDouble( 4228 ) && swap != EmbeddedDataReader.ReadDouble( 4236 ) )
                            {
                                if ( parMainMovement is LinearMovement )
                                {
                                    if ( lenX == EmbeddedDataReader.ReadDouble( 4244 ) )
                                    {
                                        lenX = swap;
                                        parameters.Add( StringResources.ReadString( 2873 ) );
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 4252 ), StringResources.ReadString( 2879 ) );
                                    }
                                    else if ( lenY == EmbeddedDataReader.ReadDouble( 4256 ) )
                                    {
                                        lenY = swap;
                                        parameters.Add( StringResources.ReadString( 2873 ) );
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 4264 ), StringResources.ReadString( 2879 ) );
                                    }
                                    else
                                    {
                                        resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4268 ), parMainMovement, null ) );
                                        resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                        return resultTrajectory;
                                    }
                                }
                                else
                                {
                                    resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4272 ), parMainMovement, null ) );
                                    resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                    return resultTrajectory;
                                }
                            }
                            else if ( lenAux != EmbeddedDataReader.ReadDouble( 4276 ) && swap == EmbeddedDataReader.ReadDouble( 4284 ) )
                            {
                                // Unlike the other planes, this fallback tests lenAux, the
                                // original Y, and swap, the original X. If Y moves and X equals
                                // its reference, Y fills the Z slot. Otherwise the original X
                                // does, so the movement's own axis name is never used for CZ.
                                lenZ = lenAux;
                                parameters.Add( StringResources.ReadString( 2873 ) );
                            }
                            else
                            {
                                lenZ = swap;
                                parameters.Add( StringResources.ReadString( 2879 ) );
                            }
                            break;

                        // ZX rotates the other way: lenX takes Z, lenZ takes Y and lenY takes the
                        // old X. Example: (1, 2, 3) becomes lenX = 3, lenY = 1, lenZ = 2.
                        case EnumISOPlane.ZX:
                            swap = lenX;
                            lenX = lenZ;
                            lenZ = lenY;
                            lenY = swap;
                            parameters.Add( StringResources.ReadString( 3165 ) );
                            parameters.Add( StringResources.ReadString( 2879 ) );
                            if ( lenZ != EmbeddedDataReader.ReadDouble( 4292 ) && lenAux != EmbeddedDataReader.ReadDouble( 4300 ) )
                            {
                                if ( parMainMovement is LinearMovement )
                                {
                                    if ( lenX == EmbeddedDataReader.ReadDouble( 4308 ) )
                                    {
                                        lenX = lenAux;
                                        parameters.Add( StringResources.ReadString( 2873 ) );
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 4316 ), auxAxisName );
                                    }
                                    else if ( lenY == EmbeddedDataReader.ReadDouble( 4320 ) )
                                    {
                                        lenY = lenAux;
                                        parameters.Add( StringResources.ReadString( 2873 ) );
                                        parameters.Insert( EmbeddedDataReader.ReadInt32( 4328 ), auxAxisName );
                                    }
                                    else
                                    {
                                        resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4332 ), parMainMovement, null ) );
                                        resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                        return resultTrajectory;
                                    }
                                }
                                else
                                {
                                    resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4336 ), parMainMovement, null ) );
                                    resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                    return resultTrajectory;
                                }
                            }
                            else if ( lenZ == EmbeddedDataReader.ReadDouble( 4340 ) && lenAux != EmbeddedDataReader.ReadDouble( 4348 ) )
                            {
                                lenZ = lenAux;
                                parameters.Add( auxAxisName );
                            }
                            else
                            {
                                parameters.Add( !string.IsNullOrEmpty( parMainMovement.m_AxisName ) ? parMainMovement.m_AxisName : StringResources.ReadString( 2873 ) );
                            }
                            break;

                        // Planes without a case keep X, Y, Z unchanged and add no labels to
                        // parameters.
                        default:
                            break;
                    }

                    // Rapid movements are scaled by factors read through EmbeddedDataReader, use a
                    // capped feed and ComputeClampedRate, and are checked only for duration. The
                    // other movements use ComputeLinearRapidRate, may be arcs, and also feed the
                    // per-block step counter.
                    if ( parMainMovement.m_IsRapid )
                    {
                        // En movimientos con varios segmentos válidos se completan los desplazamientos de los ejes secundarios
                        int validSegmentCount = parMainMovement.m_AxisSegments.Count( Predicates.Instance.IsValidSegment );
                        // When more segments pass IsValidSegment than a threshold read through
                        // EmbeddedDataReader, labels at fixed positions in parameters are compared
                        // with resource strings. The match picks which of lenX, lenY, lenZ receive
                        // the U, V or W displacements that exceed a threshold, and their labels
                        // are inserted too. The indexer throws if parameters is shorter than a
                        // position read.
                        if ( validSegmentCount > EmbeddedDataReader.ReadInt32( 4356 ) )
                        {
                            if ( parameters[ EmbeddedDataReader.ReadInt32( 4360 ) ] == StringResources.ReadString( 2876 ) ||
                                 parameters[ EmbeddedDataReader.ReadInt32( 4364 ) ] == StringResources.ReadString( 4858 ) )
                            {
                                // Math.Abs makes the test independent of direction, so a V move of
                                // -3 and one of +3 are treated alike.
                                if ( Math.Abs( parFinalVector.GetV() - parInitVector.GetV() ) > EmbeddedDataReader.ReadDouble( 4368 ) )
                                {
                                    // The V displacement overwrites whatever the plane case put in
                                    // lenY.
                                    lenY = parFinalVector.GetV() - parInitVector.GetV();
                                    parameters.Insert( EmbeddedDataReader.ReadInt32( 4376 ), StringResources.ReadString( 4852 ) );
                                }
                                if ( Math.Abs( parFinalVector.GetW() - parInitVector.GetW() ) > EmbeddedDataReader.ReadDouble( 4380 ) )
                                {
                                    lenZ = parFinalVector.GetW() - parInitVector.GetW();
                                    parameters.Insert( EmbeddedDataReader.ReadInt32( 4388 ), StringResources.ReadString( 4855 ) );
                                }
                            }
                            else if ( parameters[ EmbeddedDataReader.ReadInt32( 4392 ) ] == StringResources.ReadString( 2876 ) ||
                                      parameters[ EmbeddedDataReader.ReadInt32( 4396 ) ] == StringResources.ReadString( 4858 ) )
                            {
                                if ( Math.Abs( parFinalVector.GetV() - parInitVector.GetV() ) > EmbeddedDataReader.ReadDouble( 4400 ) )
                                {
                                    // In this branch the same V displacement goes to lenX instead,
                                    // with its label inserted at a different position.
                                    lenX = parFinalVector.GetV() - parInitVector.GetV();
                                    parameters.Insert( EmbeddedDataReader.ReadInt32( 4408 ), StringResources.ReadString( 4852 ) );
                                }
                                if ( Math.Abs( parFinalVector.GetW() - parInitVector.GetW() ) > EmbeddedDataReader.ReadDouble( 4412 ) )
                                {
                                    lenZ = parFinalVector.GetW() - parInitVector.GetW();
                                    parameters.Insert( EmbeddedDataReader.ReadInt32( 4420 ), StringResources.ReadString( 4855 ) );
                                }
                            }
                            else if ( parameters[ EmbeddedDataReader.ReadInt32( 4424 ) ] == StringResources.ReadString( 2876 ) ||
                                      parameters[ EmbeddedDataReader.ReadInt32( 4428 ) ] == StringResources.ReadString( 4858 ) )
                            {
                                if ( Math.Abs( parFinalVector.GetV() - parInitVector.GetV() ) > EmbeddedDataReader.ReadDouble( 4432 ) )
                                {
                                    // Here V goes to lenX and W to lenY, leaving lenZ as the plane
                                    // case set it.
                                    lenX = parFinalVector.GetV() - parInitVector.GetV();
                                    parameters.Insert( EmbeddedDataReader.ReadInt32( 4440 ), StringResources.ReadString( 4852 ) );
                                }
                                if ( Math.Abs( parFinalVector.GetW() - parInitVector.GetW() ) > EmbeddedDataReader.ReadDouble( 4444 ) )
                                {
                                    lenY = parFinalVector.GetW() - parInitVector.GetW();
                                    parameters.Insert( EmbeddedDataReader.ReadInt32( 4452 ), StringResources.ReadString( 4855 ) );
                                }
                            }
                            else if ( parameters[ EmbeddedDataReader.ReadInt32( 4456 ) ] == StringResources.ReadString( 4852 ) )
                            {
                                if ( Math.Abs( parFinalVector.GetU() - parInitVector.GetU() ) > EmbeddedDataReader.ReadDouble( 4460 ) )
                                {
                                    lenX = parFinalVector.GetU() - parInitVector.GetU();
                                    // The U displacement goes to lenX, labelled with the name of
                                    // the first segment matching IsKindO, or null when none
                                    // matches.
                                    AxisSegment uSegment = parMainMovement.m_AxisSegments.FirstOrDefault( Predicates.Instance.IsKindO );
                                    parameters.Insert( EmbeddedDataReader.ReadInt32( 4468 ), uSegment?.m_RepresentedAxis.m_DebugName );
                                }
                                if ( Math.Abs( parFinalVector.GetW() - parInitVector.GetW() ) > EmbeddedDataReader.ReadDouble( 4472 ) )
                                {
                                    lenY = parFinalVector.GetW() - parInitVector.GetW();
                                    parameters.Insert( EmbeddedDataReader.ReadInt32( 4480 ), StringResources.ReadString( 4855 ) );
                                }
                            }
                            else if ( parameters[ EmbeddedDataReader.ReadInt32( 4484 ) ] == StringResources.ReadString( 4855 ) )
                            {
                                if ( Math.Abs( parFinalVector.GetU() - parInitVector.GetU() ) > EmbeddedDataReader.ReadDouble( 4488 ) )
                                {
                                    lenX = parFinalVector.GetU() - parInitVector.GetU();
                                    // Same as the branch above, but the U label comes from the
                                    // first segment matching IsKindP.
                                    AxisSegment uSegment = parMainMovement.m_AxisSegments.FirstOrDefault( Predicates.Instance.IsKindP );
                                    parameters.Insert( EmbeddedDataReader.ReadInt32( 4496 ), uSegment?.m_RepresentedAxis.m_DebugName );
                                }
                                if ( Math.Abs( parFinalVector.GetV() - parInitVector.GetV() ) > EmbeddedDataReader.ReadDouble( 4500 ) )
                                {
                                    lenY = parFinalVector.GetV() - parInitVector.GetV();
                                    parameters.Insert( EmbeddedDataReader.ReadInt32( 4508 ), StringResources.ReadString( 4852 ) );
                                }
                            }
                        }

                        // Scaling happens after all label insertions and before the threshold test
                        // below, so the test sees the scaled values.
                        lenX = lenX * EmbeddedDataReader.ReadDouble( 4512 );
                        lenY = lenY * EmbeddedDataReader.ReadDouble( 4520 );
                        lenZ = lenZ * EmbeddedDataReader.ReadDouble( 4528 );

                        // These two core properties are set from members of this class before
                        // every rapid SetInterpolation call.
                        parCore.m_MaxAngularAcceleration = MaxFeedRate;
                        parCore.m_MaxAngularSpeed = DefaultSpeed;

                        // A movement is queued only when some slot exceeds its threshold.
                        // Otherwise it may still get a single recorded position if
                        // m_IsPositionRequired is set.
                        if ( Math.Abs( lenX ) > EmbeddedDataReader.ReadDouble( 4536 ) ||
                             Math.Abs( lenY ) > EmbeddedDataReader.ReadDouble( 4544 ) ||
                             Math.Abs( lenZ ) > EmbeddedDataReader.ReadDouble( 4552 ) )
                        {
                            // The rapid feed is m_FeedRate times a value read through
                            // EmbeddedDataReader times endY. It is capped at DefaultSpeed unless
                            // m_RapidTraverse is set: if the product is 12000 and DefaultSpeed is
                            // 10000, a move without traverse uses 10000.
                            double feedXYZ = parMainMovement.m_FeedRate * EmbeddedDataReader.ReadDouble( 4560 ) * endY;
                            if ( feedXYZ > DefaultSpeed && !parMainMovement.m_RapidTraverse )
                            {
                                feedXYZ = DefaultSpeed;
                            }
                            // The rate from ComputeClampedRate goes into the same argument
                            // position that non-rapid moves fill from ComputeLinearRapidRate.
                            double clampedRate = ComputeClampedRate( parMainMovement );

                            interpolationFailed = EmbeddedDataReader.ReadInt32( 4568 ) != 0;
                            // Queues the movement on this group's core with a code and extra
                            // arguments read through EmbeddedDataReader, passing the movement
                            // object along with its scaled displacements.
                            bool computerOk = parCore.SetInterpolation( (ulong)EmbeddedDataReader.ReadInt32( 4572 ), lenX, lenY, lenZ, feedXYZ, clampedRate,
                                                                        EmbeddedDataReader.ReadDouble( 4576 ), parMainMovement,
                                                                        EmbeddedDataReader.ReadInt32( 4584 ), EmbeddedDataReader.ReadDouble( 4588 ) );
                            if ( !computerOk )
                            {
                                // A rejected movement records the core's error and resets the flag
                                // from EmbeddedDataReader. The break then leaves the rest of the
                                // group unqueued.
                                resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( parCore.GetError(), parMainMovement, null ) );
                                interpolationFailed = EmbeddedDataReader.ReadInt32( 4596 ) != 0;
                                break;
                            }

                            // The negated comparison also continues when the ratio is NaN, as with
                            // zero length over zero feed, because any comparison with NaN is
                            // false. A positive length over a zero feed gives +Infinity, which
                            // exceeds any finite limit and is reported. Otherwise a short enough
                            // move goes on to the next action.
                            if ( !( parMainMovement.m_Length / feedXYZ > EmbeddedDataReader.ReadDouble( 4600 ) ) )
                            {
                                continue;
                            }

                            // Movimiento demasiado largo
                            List<object> listStepsSumOP = new List<object>();
                            // The report holds the rounded length, the rounded feed, and the
                            // length over m_FeedRate times a factor. The ratio tested above uses
                            // the capped feedXYZ, while this entry uses the raw m_FeedRate.
                            listStepsSumOP.Add( Math.Round( parMainMovement.m_Length, EmbeddedDataReader.ReadInt32( 4608 ) ) );
                            listStepsSumOP.Add( Math.Round( parMainMovement.m_FeedRate, EmbeddedDataReader.ReadInt32( 4612 ) ) );
                            listStepsSumOP.Add( Math.Round( parMainMovement.m_Length / parMainMovement.m_FeedRate * EmbeddedDataReader.ReadDouble( 4616 ), EmbeddedDataReader.ReadInt32( 4624 ) ) );

                            // isComputed sets the severity: the same overlong move is an exception
                            // when it is set and a warning otherwise, and the method returns at
                            // once in both cases.
                            if ( isComputed )
                            {
                                resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4628 ), parMainMovement, listStepsSumOP ) );
                            }
                            else
                            {
                                resultTrajectory.m_TrajectoryComputerWarnings.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4632 ), parMainMovement, listStepsSumOP ) );
                            }
                            resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                            return resultTrajectory;
                        }
                        else if ( parMainMovement.m_IsPositionRequired )
                        {
                            // stepIndex is a local, so any change InterpolatePosition makes to it
                            // through ref is dropped and does not affect the group's positionIndex
                            // used during stepping.
                            int stepIndex = EmbeddedDataReader.ReadInt32( 4636 );
                            // A movement without a significant displacement gets one StepScale of
                            // execution time and one position built from values read through
                            // EmbeddedDataReader.
                            parMainMovement.m_ExecutionTime = StepScale;
                            Vector position = new Vector( EmbeddedDataReader.ReadDouble( 4660 ), EmbeddedDataReader.ReadDouble( 4668 ), EmbeddedDataReader.ReadDouble( 4676 ) );
                            InterpolatePosition( EmbeddedDataReader.ReadDouble( 4640 ), EmbeddedDataReader.ReadDouble( 4648 ),
                                                 (EnumInterpolatorPhase)EmbeddedDataReader.ReadInt32( 4656 ), position,
                                                 EmbeddedDataReader.ReadDouble( 4684 ), ref stepIndex, parMainMovement, parMainMovement, interpolatedPositions );
                        }
                    }
                    else
                    {
                        if ( Math.Abs( lenX ) > EmbeddedDataReader.ReadDouble( 4692 ) ||
                             Math.Abs( lenY ) > EmbeddedDataReader.ReadDouble( 4700 ) ||
                             Math.Abs( lenZ ) > EmbeddedDataReader.ReadDouble( 4708 ) )
                        {
                            // The non-rapid feed is m_FeedRate times endY, with no extra factor
                            // and no DefaultSpeed cap.
                            double feedXYZ = parMainMovement.m_FeedRate * endY;
                            interpolationFailed = EmbeddedDataReader.ReadInt32( 4716 ) != 0;
                            double rapidRate = ComputeLinearRapidRate( parMainMovement );

                            // Arcs pass their radius. The interpolation code is read through
                            // EmbeddedDataReader and chosen by direction, clockwise or not, and by
                            // whether the arc type is AG_RADIAL, which gives four possible codes.
                            if ( parMainMovement is CircularMovement )
                            {
                                CircularMovement circularMovement = (CircularMovement)parMainMovement;
                                double parRadious = circularMovement.m_Radius;

                                if ( circularMovement.m_CircularDirection == EnumCircularDirection.ClockWise )
                                {
                                    ulong valuePolar = (ulong)( circularMovement.m_ArcType != EnumArcGenerationType.AG_RADIAL
                                                                ? EmbeddedDataReader.ReadInt32( 4720 )
                                                                : EmbeddedDataReader.ReadInt32( 4724 ) );

                                    bool computerOk = parCore.SetInterpolation( valuePolar, lenX, lenY, lenZ, feedXYZ, rapidRate, parRadious, parMainMovement,
                                                                                EmbeddedDataReader.ReadInt32( 4728 ), EmbeddedDataReader.ReadDouble( 4732 ) );
                                    if ( !computerOk )
                                    {
                                        resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( parCore.GetError(), parMainMovement, null ) );
                                        // As in the rapid branch, a rejected arc records the core
                                        // error and stops queuing the rest of the group.
                                        interpolationFailed = EmbeddedDataReader.ReadInt32( 4740 ) != 0;
                                        break;
                                    }
                                }
                                else
                                {
                                    ulong valuePolar = (ulong)( circularMovement.m_ArcType != EnumArcGenerationType.AG_RADIAL
                                                                ? EmbeddedDataReader.ReadInt32( 4744 )
                                                                : EmbeddedDataReader.ReadInt32( 4748 ) );

                                    bool computerOk = parCore.SetInterpolation( valuePolar, lenX, lenY, lenZ, feedXYZ, rapidRate, parRadious, parMainMovement,
                                                                                EmbeddedDataReader.ReadInt32( 4752 ), EmbeddedDataReader.ReadDouble( 4756 ) );
                                    if ( !computerOk )
                                    {
                                        resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( parCore.GetError(), parMainMovement, null ) );
                                        interpolationFailed = EmbeddedDataReader.ReadInt32( 4764 ) != 0;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Non-circular moves pass a value read through EmbeddedDataReader
                                // in the position the radius takes for arcs.
                                bool computerOk = parCore.SetInterpolation( (ulong)EmbeddedDataReader.ReadInt32( 4768 ), lenX, lenY, lenZ, feedXYZ, rapidRate,
                                                                            EmbeddedDataReader.ReadDouble( 4772 ), parMainMovement,
                                                                            EmbeddedDataReader.ReadInt32( 4780 ), EmbeddedDataReader.ReadDouble( 4784 ) );
                                if ( !computerOk )
                                {
                                    resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( parCore.GetError(), parMainMovement, null ) );
                                    interpolationFailed = EmbeddedDataReader.ReadInt32( 4792 ) != 0;
                                    break;
                                }
                            }

                            // Número de pasos acumulados por bloque
                            Block parBlock = parMainMovement.m_Function.m_pBlock;
                            // The counter is reset whenever this movement's block differs from the
                            // previous main movement's block, so it counts steps per block.
                            if ( parBlock != previousMainBlock )
                            {
                                globalTimeCounter = EmbeddedDataReader.ReadInt32( 4796 );
                            }
                            // The count grows by the ratio of length to feed, truncated by the int
                            // cast. Example: length 10 at feed 4 adds (int)2.5 = 2.
                            globalTimeCounter += (int)( parMainMovement.m_Length / feedXYZ );
                            // Stored after the addition, so the next movement is compared against
                            // this block.
                            previousMainBlock = parMainMovement.m_Function.m_pBlock;

                            // The duration check matches the rapid branch, but here a short move
                            // falls through to the block-counter check instead of continuing at
                            // once.
                            if ( parMainMovement.m_Length / feedXYZ > EmbeddedDataReader.ReadDouble( 4800 ) )
                            {
                                List<object> listStepsSumOP = new List<object>();
                                listStepsSumOP.Add( Math.Round( parMainMovement.m_Length, EmbeddedDataReader.ReadInt32( 4808 ) ) );
                                listStepsSumOP.Add( Math.Round( parMainMovement.m_FeedRate, EmbeddedDataReader.ReadInt32( 4812 ) ) );
                                // The third entry again divides by the raw m_FeedRate, not by
                                // feedXYZ.
                                listStepsSumOP.Add( Math.Round( parMainMovement.m_Length / parMainMovement.m_FeedRate * EmbeddedDataReader.ReadDouble( 4816 ), EmbeddedDataReader.ReadInt32( 4824 ) ) );

                                if ( isComputed )
                                {
                                    resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4828 ), parMainMovement, listStepsSumOP ) );
                                }
                                else
                                {
                                    resultTrajectory.m_TrajectoryComputerWarnings.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4832 ), parMainMovement, listStepsSumOP ) );
                                }
                                resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                                return resultTrajectory;
                            }

                            // The accumulated block count matters only when isComputed is set.
                            // Going past the limit read through EmbeddedDataReader records an
                            // exception carrying the count and ends the method.
                            if ( !isComputed || globalTimeCounter <= EmbeddedDataReader.ReadInt32( 4836 ) )
                            {
                                continue;
                            }

                            List<object> parListObj = new List<object>();
                            parListObj.Add( globalTimeCounter );
                            resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( (ulong)EmbeddedDataReader.ReadInt32( 4840 ), parMainMovement, parListObj ) );
                            resultTrajectory.m_interpolatedPositions = interpolatedPositions;
                            return resultTrajectory;
                        }
                        else if ( parMainMovement.m_IsPositionRequired )
                        {
                            // As in the rapid branch, one position is recorded and the local index
                            // change is dropped.
                            int stepIndex = EmbeddedDataReader.ReadInt32( 4844 );
                            parMainMovement.m_ExecutionTime = StepScale;
                            Vector position = new Vector( EmbeddedDataReader.ReadDouble( 4868 ), EmbeddedDataReader.ReadDouble( 4876 ), EmbeddedDataReader.ReadDouble( 4884 ) );
                            InterpolatePosition( EmbeddedDataReader.ReadDouble( 4848 ), EmbeddedDataReader.ReadDouble( 4856 ),
                                                 (EnumInterpolatorPhase)EmbeddedDataReader.ReadInt32( 4864 ), position,
                                                 EmbeddedDataReader.ReadDouble( 4892 ), ref stepIndex, parMainMovement, parMainMovement, interpolatedPositions );
                        }
                    }
                }

                // A group whose flag is set after the movement loop is skipped: no cutting speed
                // is set and no steps are read for it.
                if ( interpolationFailed )
                {
                    continue;
                }

                // Velocidad de corte constante y factor de avance del movimiento de referencia
                Movement referenceMovement = mainMovementFilter.ReferenceMovement;
                // Cutting speed and feed factors for stepping start from the group's reference
                // movement. They are set after all movements are queued and before the first step
                // is read.
                ConstantCuttingSpeedConfiguration cuttingSpeedConfiguration = referenceMovement.m_ConstantCuttingSpeedConfiguration;
                // Constant cutting speed applies only when a configuration exists and its speed
                // exceeds a threshold read through EmbeddedDataReader. Otherwise both core calls
                // get default values read the same way.
                if ( cuttingSpeedConfiguration != null && cuttingSpeedConfiguration.m_CuttingSpeed > EmbeddedDataReader.ReadDouble( 4900 ) )
                {
                    double cuttingSpeed = cuttingSpeedConfiguration.m_CuttingSpeed * EmbeddedDataReader.ReadDouble( 4908 ) * endY;
                    // The first axis segment matching the reference direction is used, falling
                    // back to the parallel segments tested with IsReferenceDirection. Its
                    // m_StartValue is passed to SetConstantCuttingSpeed together with the scaled
                    // maximum rotation speed.
                    AxisSegment diameterSegment = referenceMovement.m_AxisSegments.FirstOrDefault( mainMovementFilter.MatchesReferenceDirection )
                                                  ?? referenceMovement.m_ParallelAxisSegments.FirstOrDefault( mainMovementFilter.IsReferenceDirection );

                    if ( diameterSegment != null )
                    {
                        parCore.SetConstantCuttingSpeed( cuttingSpeed, diameterSegment.m_Mathematic.m_StartValue,
                                                         cuttingSpeedConfiguration.m_MaxRotationSpeed * endY,
                                                         (short)EmbeddedDataReader.ReadInt32( 4916 ) );

                        double feedValue = EmbeddedDataReader.ReadDouble( 4920 );
                        // The feed mode is compared as an int with a value read through
                        // EmbeddedDataReader. When it matches, the configured feed value is used
                        // only if its magnitude exceeds a threshold.
                        bool isFeedPerRevolution = (int)cuttingSpeedConfiguration.m_FeedMode == EmbeddedDataReader.ReadInt32( 4928 );
                        if ( isFeedPerRevolution )
                        {
                            if ( Math.Abs( cuttingSpeedConfiguration.m_FeedValue ) > EmbeddedDataReader.ReadDouble( 4932 ) )
                            {
                                feedValue = cuttingSpeedConfiguration.m_FeedValue;
                            }
                            else
                            {
                                // A feed value at or below that threshold is reported directly as
                                // an InterpolatorException tied to the reference block. The
                                // continue then skips stepping for this whole group, even though
                                // the cutting speed was already set.
                                InterpolatorException feedException = new InterpolatorException( StringResources.ReadString( 4863 ), null );
                                feedException.m_Block = referenceMovement.m_Function.m_pBlock;
                                resultTrajectory.m_TrajectoryComputerExceptions.Add( feedException );
                                continue;
                            }
                        }
                        // Passes the chosen feed value, the mode flag and the configured speed
                        // factor in one call.
                        parCore.SetFeedSpeedFactor( feedValue, isFeedPerRevolution, cuttingSpeedConfiguration.m_SpeedFactor );
                    }
                    else
                    {
                        // Without a matching segment, defaults read through EmbeddedDataReader
                        // replace both the cutting speed and the feed factor, even though a
                        // configuration exists.
                        parCore.SetConstantCuttingSpeed( EmbeddedDataReader.ReadDouble( 4940 ), EmbeddedDataReader.ReadDouble( 4948 ),
                                                         EmbeddedDataReader.ReadDouble( 4956 ), (short)EmbeddedDataReader.ReadInt32( 4964 ) );
                        parCore.SetFeedSpeedFactor( EmbeddedDataReader.ReadDouble( 4968 ), EmbeddedDataReader.ReadInt32( 4976 ) != 0, EmbeddedDataReader.ReadDouble( 4980 ) );
                    }
                }
                else
                {
                    parCore.SetConstantCuttingSpeed( EmbeddedDataReader.ReadDouble( 4988 ), EmbeddedDataReader.ReadDouble( 4996 ),
                                                     EmbeddedDataReader.ReadDouble( 5004 ), (short)EmbeddedDataReader.ReadInt32( 5012 ) );
                    parCore.SetFeedSpeedFactor( EmbeddedDataReader.ReadDouble( 5016 ), EmbeddedDataReader.ReadInt32( 5024 ) != 0, EmbeddedDataReader.ReadDouble( 5028 ) );
                }

                // Recorrido paso a paso del interpolador
                long stepCount = EmbeddedDataReader.ReadInt32( 5036 );
                // These step outputs start from values read through EmbeddedDataReader and are
                // overwritten by GetFirstStep through ref arguments.
                double stepTime = EmbeddedDataReader.ReadDouble( 5040 );
                double pathLength = EmbeddedDataReader.ReadDouble( 5048 );
                double positionX = EmbeddedDataReader.ReadDouble( 5056 );
                double positionY = EmbeddedDataReader.ReadDouble( 5064 );
                double positionZ = EmbeddedDataReader.ReadDouble( 5072 );
                double speed = EmbeddedDataReader.ReadDouble( 5080 );
                double acceleration = EmbeddedDataReader.ReadDouble( 5088 );
                ulong phaseValue = (ulong)EmbeddedDataReader.ReadInt32( 5096 );
                // positionIndex is passed by ref to every InterpolatePosition call of the group,
                // and execution times are derived from its differences.
                int positionIndex = EmbeddedDataReader.ReadInt32( 5124 );

                bool firstStepOk = parCore.GetFirstStep( ref stepTime, ref stepCount, ref pathLength, ref positionX, ref positionY, ref positionZ,
                                                         ref speed, ref acceleration, ref phaseValue, ref stepMovement );
                if ( !firstStepOk )
                {
                    // If the first step fails, the error is recorded with whatever stepMovement
                    // holds at that point, and the group yields no stepped positions.
                    resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( parCore.GetError(), stepMovement, null ) );
                    continue;
                }

                // firstMovement stays fixed for the group and is passed with every position.
                // previousSpeed and previousAcceleration start at the first step's values, so on
                // the first iteration the previous and current values coincide.
                Movement firstMovement = stepMovement;
                double previousSpeed = speed;
                double previousAcceleration = acceleration;
                // The phase is kept after the loop, so the final positions reuse the phase of the
                // last step handled inside it.
                EnumInterpolatorPhase interpolatorPhase = (EnumInterpolatorPhase)EmbeddedDataReader.ReadInt32( 5128 );

                int movementStartIndex = EmbeddedDataReader.ReadInt32( 5148 );
                bool finished = EmbeddedDataReader.ReadInt32( 5152 ) != 0;
                Movement lastMovement = stepMovement;

                // The loop ends only when GetNextStep sets finished. Each iteration records the
                // current step before fetching the next, so the step fetched last is recorded
                // after the loop.
                while ( !finished )
                {
                    Vector position = new Vector( positionX, positionY, positionZ );
                    // phaseValue comes back from the core as ulong and is converted through int to
                    // the phase enum.
                    interpolatorPhase = (EnumInterpolatorPhase)(int)phaseValue;
                    InterpolatePosition( previousAcceleration, previousSpeed, interpolatorPhase, position, acceleration, ref positionIndex,
                                         firstMovement, stepMovement, interpolatedPositions );
                    // The current movement's execution time is the count of positions since it
                    // began times StepScale, rewritten on each step. Example: movementStartIndex 5
                    // and positionIndex 12 give 7 × StepScale.
                    stepMovement.m_ExecutionTime = ( positionIndex - movementStartIndex ) * StepScale;

                    // These keep the values of the step just recorded, so the next call gets them
                    // as the previous ones.
                    previousSpeed = speed;
                    previousAcceleration = acceleration;

                    bool nextStepOk = parCore.GetNextStep( ref finished, ref pathLength, ref positionX, ref positionY, ref positionZ,
                                                           ref speed, ref acceleration, ref phaseValue, ref stepMovement );
                    // A failed step records the core's error but does not end the loop itself.
                    if ( !nextStepOk )
                    {
                        resultTrajectory.m_TrajectoryComputerExceptions.Add( CreateInterpolatorException( parCore.GetError(), stepMovement, null ) );
                    }
                    else if ( stepMovement != lastMovement )
                    {
                        // Cambio de movimiento: se actualizan los parámetros de avance
                        lastMovement = stepMovement;
                        // When the core reports a different movement, its time count restarts at
                        // the current index, and the feed factors are updated from that movement's
                        // configuration.
                        movementStartIndex = positionIndex;

                        ConstantCuttingSpeedConfiguration stepCuttingSpeed = stepMovement.m_ConstantCuttingSpeedConfiguration;
                        if ( stepCuttingSpeed != null && stepCuttingSpeed.m_CuttingSpeed > EmbeddedDataReader.ReadDouble( 5184 ) )
                        {
                            double feedValue = EmbeddedDataReader.ReadDouble( 5192 );
                            bool isFeedPerRevolution = (int)stepCuttingSpeed.m_FeedMode == EmbeddedDataReader.ReadInt32( 5200 );
                            if ( isFeedPerRevolution )
                            {
                                // In per-revolution mode the movement's own feed value is used
                                // directly, with no magnitude check.
                                feedValue = stepCuttingSpeed.m_FeedValue;
                            }
                            parCore.SetFeedSpeedFactor( feedValue, isFeedPerRevolution, stepCuttingSpeed.m_SpeedFactor );
                        }
                        else
                        {
                            parCore.SetConstantCuttingSpeed( EmbeddedDataReader.ReadDouble( 5204 ), EmbeddedDataReader.ReadDouble( 5212 ),
                                                             EmbeddedDataReader.ReadDouble( 5220 ), (short)EmbeddedDataReader.ReadInt32( 5228 ) );
                            // When the new movement has no usable configuration, both the cutting
                            // speed and the feed factor go back to defaults read through
                            // EmbeddedDataReader.
                            parCore.SetFeedSpeedFactor( EmbeddedDataReader.ReadDouble( 5232 ), EmbeddedDataReader.ReadInt32( 5240 ) != 0, EmbeddedDataReader.ReadDouble( 5244 ) );
                        }
                    }
                }

                // After the loop, the last fetched step is recorded for lastMovement by passing
                // the final position to InterpolatePosition twice, and that movement's execution
                // time is finalised from the index difference.
                if ( lastMovement != null )
                {
                    Vector finalPosition = new Vector( positionX, positionY, positionZ );
                    InterpolatePosition( previousAcceleration, speed, interpolatorPhase, finalPosition, acceleration, ref positionIndex,
                                         firstMovement, lastMovement, interpolatedPositions );
                    InterpolatePosition( previousAcceleration, speed, interpolatorPhase, finalPosition, acceleration, ref positionIndex,
                                         firstMovement, lastMovement, interpolatedPositions );
                    lastMovement.m_ExecutionTime = ( positionIndex - movementStartIndex ) * StepScale;
                }
            }

            // Positions from all stepped groups are returned in one list, together with every
            // exception and warning collected.
            resultTrajectory.m_interpolatedPositions = interpolatedPositions;
            return resultTrajectory;
        }
    }
}
