/*
 * Loads machine definitions from XML files through a MeldeRix reader and turns five-axis movements
 * into machine-axis movements with that reader's inverse kinematics. LoadMachine fills the shared
 * Machines collection, and PostProcess works with the first item in it, so a machine must be
 * loaded before posting. PostProcess converts each movement to a toolpath and lets the inverse
 * kinematics solve it. When a rotary result sits 180 degrees from the requested C value it solves
 * again, and it rebuilds linear or circular movements from the posted points. The static helpers
 * compute B and C angles from tool orientations and apply head-table rotations to positions,
 * independent of any loaded machine.
 */
using MeldeRix;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    /// <summary>
    /// Instance state is only the Machines collection; the kinematics helpers are static and do not
    /// touch it.
    /// </summary>
    class MachinePostUtils
    {
        #region Public members

            /// <summary>
            /// The setter replaces the collection object itself; PostProcess reads index 0 of
            /// whatever collection is set here, and LoadMachine clears or appends to it.
            /// </summary>
            public ObservableCollection<MachineItem> Machines
            {
                get { return m_machines; }
                set { m_machines = value; }
            }

        #endregion

        #region Private members

            /// <summary>
            /// Starts empty, so PostProcess throws until a machine is loaded or a filled collection
            /// is assigned.
            /// </summary>
            private ObservableCollection<MachineItem> m_machines = new ObservableCollection<MachineItem>();
        #endregion

        #region Public methods

        /// <summary>
        /// Builds one MachineItem from a definition file and appends it to Machines; the tool name
        /// selects the post definition whose ID is "T" followed by that name, so a tool name of "5"
        /// looks up "T5".
        /// </summary>
        private void ReadXmlFile ( string _ToolName , string _FileName)
        {
            try
            {
                MachineItem lItem = new MachineItem();
                lItem.Reader = new MeldeRix.MachineDefinitionReader(_FileName, true, false);
                lItem.FileName = _FileName;
                // Read runs before any Get call on the reader, since dynamics and definitions come
                // from what it parsed.
                lItem.Reader .Read();
                System.IO.FileInfo lFileInfo = new System.IO.FileInfo(_FileName);
                // The name is the file name with the extension text removed, e.g. "Mill5.xml"
                // becomes "Mill5"; Replace removes every occurrence of the extension string, not
                // only the trailing one.
                lItem.Name = lFileInfo.Name.Replace(lFileInfo.Extension, string.Empty);
                MachineDynamics lDyn = lItem.Reader.GetMachineDynamics( );
                lItem.Dynamics = lDyn;
                PostDefinitionContainer lPostDefCont = lItem.Reader.GetAllDefinitions();
                var lPostDefinitions = lPostDefCont.GetAvailablePostDefinitionsIDs();
                var lPostDef = lPostDefCont.GetPostDefinition("T" + _ToolName);
                lItem.MachineDefinition = lPostDef.GetMachDef();
                // Adding happens last, so a file that fails in any step above leaves no partial
                // item in Machines.
                Machines.Add(lItem);
            }
            catch (InteropException pE)
            {
                // An InteropException from any step ends here and does not reach the caller, so a
                // folder scan goes on with the next file.
                InteropException IE = new InteropException(pE.Message);
            }
        }

        /// <summary>
        /// With no file name, every XML file in each subfolder of the application's "Machines"
        /// folder is read; with a file name, only that one file under the "Machine" folder is read.
        /// </summary>
        public void LoadMachine( string _ToolName  , string _FileName = null)
        {
            if (_FileName == null)
            {
                var NewMeldeRixFolder = System.IO.Path .Combine ( System.AppDomain.CurrentDomain.BaseDirectory , "Machines");
                // A missing folder returns before Clear, so previously loaded machines stay in
                // place.
                if (!System.IO.Directory.Exists(NewMeldeRixFolder)) 
                    return;
              
                    // Clear runs only in the scan branch, so a scan replaces the list while the
                    // single-file branch adds to it. Only files one level down are read; XML files
                    // directly inside "Machines" are not picked up.
                    Machines.Clear();
                    var lFolders = System.IO.Directory.GetDirectories(NewMeldeRixFolder);
                    foreach (var lDir in lFolders)
                    {
                        var lFiles = System.IO.Directory.GetFiles(lDir, "*.xml");
                        foreach (var lMachineXML in lFiles)
                        {
                            this.ReadXmlFile(_ToolName, lMachineXML);
                        }
                    }
                
            }
            else
            {
                // The folder and file name are joined with a literal backslash, so _FileName is
                // taken relative to the "Machine" folder.
                var NewMeldeRixFolder = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Machine") + @"\" + _FileName;
                this.ReadXmlFile(_ToolName, NewMeldeRixFolder);
            }
        }

        #region Inverse kinematic
        /// <summary>
        /// Rotates the position about Z by the C angle and adds the pivot arm swung by B: its
        /// cosine part goes into X and its negated sine part into Z, then the offset is added.
        /// Angles are in radians. Example: B = 0, C = 0, position (1, 2, 3), pivot 10, zero offset
        /// gives (11, 2, 3); with C = π/2 the same input gives (−2 + 10, 1, 3) = (8, 1, 3).
        /// </summary>
        public static Vector SolveHeadTableInverseKinematics(Vector _Position, double _BAngle, double _CAngle, double _PivotLength, Vector _OffsetVector)
        {
            Vector rotatedVector = new Vector();
            double sb = Math.Sin(_BAngle);
            double cb = Math.Cos(_BAngle);
            
            double sc = Math.Sin(_CAngle);
            double cc = Math.Cos(_CAngle);

            rotatedVector.CoordinateX = cc * _Position.CoordinateX - sc * _Position.CoordinateY + cb * _PivotLength + _OffsetVector.CoordinateX; 
            rotatedVector.CoordinateY = sc * _Position.CoordinateX + cc * _Position.CoordinateY + _OffsetVector.CoordinateY;
            rotatedVector.CoordinateZ = _Position.CoordinateZ - sb * _PivotLength + _OffsetVector.CoordinateZ;

            return rotatedVector;
        }

        /// <summary>
        /// Same rotation about Z by C, but the pivot arm is measured from the Z axis: its sine part
        /// goes into X and its cosine part is added to Z. Example: B = 0, C = 0, position (1, 2,
        /// 3), pivot 10, zero offset gives (1, 2, 13).
        /// </summary>
        public static Vector SolveHeadTableInverseKinematicsForTestMachine(Vector _Position, double _BAngle, double _CAngle, double _PivotLength, Vector _OffsetVector)
        {
            Vector rotatedVector = new Vector();
            double sb = Math.Sin(_BAngle);
            double cb = Math.Cos(_BAngle);

            double sc = Math.Sin(_CAngle);
            double cc = Math.Cos(_CAngle);

            rotatedVector.CoordinateX = cc * _Position.CoordinateX - sc * _Position.CoordinateY + sb * _PivotLength + _OffsetVector.CoordinateX;
            rotatedVector.CoordinateY = sc * _Position.CoordinateX + cc * _Position.CoordinateY + _OffsetVector.CoordinateY;
            rotatedVector.CoordinateZ = _Position.CoordinateZ + cb * _PivotLength + _OffsetVector.CoordinateZ;

            return rotatedVector;
        }
        #endregion

        /// <summary>
        /// Appends one B and one C angle, in degrees, for each orientation that
        /// GeometryCalculator.InterpolateBtwVectors produces between the two vectors under the
        /// tolerance. Reference angles come in as degrees. The lists are not cleared, so several
        /// segments can be collected in one pair of lists.
        /// </summary>
        public static void InterpolateBtwOrientations(Vector _StartOrientation, Vector _EndOriention, double _RefStartB, double _RefStartC, double _RefEndB, double _RefEndC, double _AngleTolerance, ref List<double> _IntBAngles, ref List<double> _IntCAngles)
        {
            var lOrientations = Geometry.GeometryCalculator.InterpolateBtwVectors(_StartOrientation, _EndOriention, _AngleTolerance);
            // An empty orientation list leaves both lists unchanged.
            if (!lOrientations.Any()) { return;  }
            var lBStep = (_RefEndB - _RefStartB) * Math.PI / (((lOrientations.Count) - 1) * 180.0);
            // C step in radians per gap between samples. Example: start C 0, end C 90 and four
            // orientations give 90·π/(3·180) = π/6, i.e. 30 degrees.
            var lCStep = (_RefEndC - _RefStartC) * Math.PI / (((lOrientations.Count) - 1) * 180.0);

            double lBStart = _RefStartB * Math.PI / 180.0;
            double lCStart = _RefStartC * Math.PI / 180.0;
            double lBEnd = _RefEndB * Math.PI / 180.0;
            double lCEnd = _RefEndC * Math.PI / 180.0;

            double lBAngle = 0;
            double lCAngle = 0;

            for (int i = 0; i < lOrientations.Count; i++)
            {
                var lDir = lOrientations[i];

                // The parameter is i divided by the count, so it runs 0, 0.25, 0.5, 0.75 for four
                // samples and never reaches 1; it only matters when the solver blends C for a
                // near-vertical direction.
                var lT = i / (double)lOrientations.Count;
                // B is taken from the test-machine solver, already in degrees; the solver's C
                // result is not used.
                SolveHeadTableKinematicsForTestMachine(lDir, lBStart, lBEnd, lCStart, lCEnd, lT, ref lBAngle, ref lCAngle);
                _IntBAngles.Add(lBAngle);
                // C is replaced by a linear step from the start value and converted to degrees;
                // with the example above the list gets 0, 30, 60, 90.
                lCAngle = i * lCStep + lCStart;
                _IntCAngles.Add(lCAngle * 180.0 / Math.PI);
            }
        }

        /// <summary>
        /// Computes B and C in degrees from an orientation vector. The C references are compared
        /// with radian values, so they must be passed in radians; the B references are not read. C
        /// is the negated atan2 of Y over X, and B is the negated elevation of the vector above the
        /// XY plane.
        /// </summary>
        public static void SolveHeadTableKinematics(Vector _Orientation, double _RefBAngleStart , double _RefBAngleEnd , double _RefCAngleStart , double _RefCAngleEnd , double _Parameter , ref double _ResultBAngle , ref double _ResultCAngle)
        {
            var lNormalizedVector = _Orientation.Normalized();
            // Length of the normalized vector's projection on the XY plane; near zero means the
            // vector lies along Z and C is undefined.
            var lSqrtInner = Math.Sqrt(lNormalizedVector.CoordinateX * lNormalizedVector.CoordinateX + lNormalizedVector.CoordinateY * lNormalizedVector.CoordinateY);
            // The C angle is taken from the full quadrant of X and Y, so a near-zero X needs no
            // division.
            var lAbsCoordY = -Math.Atan2(lNormalizedVector.CoordinateY, lNormalizedVector.CoordinateX);
            //Cos is not solveable if lSqrtInner == 0, so we will use a secure value.
            if (Math.Abs(lSqrtInner) < 0.001)
            {
                // Pointing up gives B = −90 degrees, pointing down +90.
                _ResultBAngle = lNormalizedVector.CoordinateZ > 0 ? -Math.PI / 2.0 : Math.PI / 2.0;
                // With no defined C, C is blended from the reference start to end by the
                // parameter; 0.25 between 0 and π gives π/4.
                _ResultCAngle = _RefCAngleStart * (1.0 - _Parameter) + _Parameter * _RefCAngleEnd;

            }
            else
            {
                // Example: (1, 0, 1) normalizes to (0.707, 0, 0.707), so B = −atan(1) = −45
                // degrees and C = 0.
                _ResultBAngle = -Math.Atan(lNormalizedVector.CoordinateZ/lSqrtInner);
                //if statement -> lNormalizedVector.CoordinateX == 0 , but now this methode is more secure
                _ResultCAngle = lAbsCoordY;
            }

            //Checking for plausebility
            if (_RefCAngleEnd >= _RefCAngleStart)
            {
                if (_ResultCAngle < _RefCAngleStart)
                {
                    // At most one 2π shift is applied, toward the reference range. Example: (0, 1,
                    // 0) gives C = −π/2; with references 0 to π it is below the start and becomes
                    // 3π/2, i.e. 270 degrees, which stays outside the range because no second
                    // check follows.
                    _ResultCAngle += 2 * Math.PI;
                }
                else if (_ResultCAngle > _RefCAngleEnd)
                {
                    _ResultCAngle -= 2 * Math.PI;
                }
            }
            else
            {
                // For a descending range the checks are mirrored: above the start subtract 2π,
                // below the end add 2π.
                if (_ResultCAngle > _RefCAngleStart)
                {
                    _ResultCAngle -= 2 * Math.PI;
                }
                else if (_ResultCAngle < _RefCAngleEnd)
                {
                    _ResultCAngle += 2 * Math.PI;
                }
            }

            // Both results leave in degrees, while every comparison above is made in radians.
            _ResultBAngle *= 180 / Math.PI;
            _ResultCAngle *= 180 / Math.PI;
        }


        /// <summary>
        /// Variant for a head whose B is measured from the Z axis: B is the negated angle between
        /// the vector and Z, and a near-vertical vector gives B = 0 rather than ±90 degrees. C,
        /// including the single 2π shift toward the reference range, is handled as in
        /// SolveHeadTableKinematics.
        /// </summary>
        public static void SolveHeadTableKinematicsForTestMachine(Vector _Orientation, double _RefBAngleStart, double _RefBAngleEnd, double _RefCAngleStart, double _RefCAngleEnd, double _Parameter, ref double _ResultBAngle, ref double _ResultCAngle)
        {
            var lNormalizedVector = _Orientation.Normalized();
            var lSqrtInner = Math.Sqrt(lNormalizedVector.CoordinateX * lNormalizedVector.CoordinateX + lNormalizedVector.CoordinateY * lNormalizedVector.CoordinateY);
            var lAbsCoordY = -Math.Atan2(lNormalizedVector.CoordinateY, lNormalizedVector.CoordinateX);
            //Cos is not solveable if lSqrtInner == 0, so we will use a secure value.
            if (Math.Abs(lSqrtInner) < 0.001)
            {
                _ResultBAngle = 0;
                _ResultCAngle = _ResultCAngle = _RefCAngleStart * (1.0 - _Parameter) + _Parameter * _RefCAngleEnd;

            }
            else
            {
                // Example: (1, 0, 1) gives −atan(0.707 / 0.707) = −45 degrees. A Z of zero makes
                // the ratio infinite, and atan of that yields ±90 degrees.
                _ResultBAngle = -Math.Atan(lSqrtInner / lNormalizedVector.CoordinateZ);

                //if statement -> lNormalizedVector.CoordinateX == 0 , but now this methode is more secure
                _ResultCAngle = lAbsCoordY;
            }

            //Checking for plausebility
            if (_RefCAngleEnd >= _RefCAngleStart)
            {
                if (_ResultCAngle < _RefCAngleStart)
                {
                    _ResultCAngle += 2 * Math.PI;
                }
                else if (_ResultCAngle > _RefCAngleEnd)
                {
                    _ResultCAngle -= 2 * Math.PI;
                }
            }
            else
            {
                if (_ResultCAngle > _RefCAngleStart)
                {
                    _ResultCAngle -= 2 * Math.PI;
                }
                else if (_ResultCAngle < _RefCAngleEnd)
                {
                    _ResultCAngle += 2 * Math.PI;
                }
            }

            _ResultBAngle *= 180 / Math.PI;
            _ResultCAngle *= 180 / Math.PI;
        }
        #region Post processing

        /// <summary>
        /// Solves each movement with the first loaded machine and returns new movements in machine
        /// axes. Input movements serve as templates through CloneBase, and their rapid flag is
        /// restored after use. The part origin is used only by the fallback posting.
        /// </summary>
        public List<Movement> PostProcess(IList<Movement> _OriginalMovements, Unit _Unit, double _ToolCompensationLength, Vector _PartOrigin, double _ReferenceBAngle, double _ReferenceCAngle , double _AngularTolerance)
        {
            List<Movement> lResultMoves = new List<Movement>();
            // Only MMPM counts as metric; any other unit is passed to the toolpath converter as
            // non-metric.
            bool lIsMetric = _Unit == Unit.MMPM;
            try
            {
                if (!this.Machines.Any())
                    throw new InteropException("No machine definition found!");

                if (!_OriginalMovements.Any())
                    throw new InteropException("No movements are given to post-process found!");

                // The first item is used; after a folder scan this is whichever file was read
                // first.
                var lActiveMachineItem = this.Machines[0];

                if (lActiveMachineItem == null)
                    throw new Exception("No Machine Selected!");

                try
                {

                    
                    // One solver instance serves all movements, so parameters changed by the
                    // retries below stay set for every later movement.
                    InverseKinematics lInverseKinematics = new InverseKinematics(_Unit);
                    lInverseKinematics.Machine = lActiveMachineItem.MachineDefinition;
                    lInverseKinematics.Dynamics = lActiveMachineItem.Reader.GetMachineDynamics();

                    var workpieceParent = MachineDefinitionReader.GetParentTransform(lActiveMachineItem.FileName, lActiveMachineItem.Reader.GetWorkpieceName());
                    var toolName = lActiveMachineItem.Reader.GetToolName();
                    var toolParent = MachineDefinitionReader.GetParentTransform(lActiveMachineItem.FileName, toolName);

                    lInverseKinematics.ToolLengthCompensation = _ToolCompensationLength;
                    // Automatic pair selection is off so the retries below can choose the start
                    // solution and the other pair explicitly.
                    lInverseKinematics.Parameters.AngleSelectAutoFrom2Pairs = false;
                    lInverseKinematics.Parameters.Interpolation = PostParameterInterpolation.Linear;
                    lInverseKinematics.Prepare();

                    // Start of the first input movement; the B and C of the first output movement
                    // are forced to it below.
                    var lStartMove = AxisVectorWrapper.GetMoveStart(_OriginalMovements[0]);

                    try
                    {
                        // lIsFirst and lLastAxisPosition carry across all movements, so each
                        // output movement starts where the previous output ended rather than at
                        // its input's own start.
                        bool lIsFirst = true;
                        bool lWasRapidMove = false;
                        AxisVector lLastAxisPosition = AxisVectorWrapper.GetMoveStart(_OriginalMovements[0]);
                        foreach (Movement lMove in _OriginalMovements)
                        {
                            AxisVector lEnd = AxisVectorWrapper.GetMovePosition(lMove);
                            AxisVector lStart = AxisVectorWrapper.GetMoveStart(lMove);
                            // A movement whose end and start compare equal produces no output.
                            if (lEnd == lStart)
                                continue;

                            double lStartC = lStart.CoordinateC;
                            double lEndC = lEnd.CoordinateC;

                            double lStartB = lStart.CoordinateB;
                            double lEndB = lEnd.CoordinateB;

                            // The rapid flag is cleared so the conversion treats the move as a
                            // feed move; it is put back after the output is built.
                            if (lMove.IsRapidMove)
                            {
                                lMove.IsRapidMove = false;
                                lWasRapidMove = true;
                            }


                            // Each movement is converted and solved on its own; the first and last
                            // posted moves give the rotary values at the segment's start and end.
                            var lToolPath = MWToolpathConvertor.Convert5AxMovementToToolPath(lMove , lIsMetric);
                            var lMoves = lToolPath.Units;
                            var lResult = lInverseKinematics.PostProcess(lMoves, lToolPath);
                            var lFeed = lToolPath.GetMoves();
                            var lFirstMove = lResult.ElementAt(0);
                            // Index 0 is compared with the requested C values, and index 1 is
                            // tested for being near zero.
                            var lRotationAxis1 = lFirstMove.RotationAxisValues[0];
                            var lRotationAxis2 = lFirstMove.RotationAxisValues[1];

                            var lLastMove = lResult.ElementAt(lResult.Count - 1);
                            var lEndRotationAxis1 = lLastMove.RotationAxisValues[0];
                            var lEndRotationAxis2 = lLastMove.RotationAxisValues[1];

                            //Check if maschinatool is configured to error ends
                            bool lInverseKinematicsProblem = false;
                            // A final first rotary value other than the requested end C, with the
                            // second rotary near zero, marks the result unusable and skips the
                            // retries; the comparison is exact.
                            if (lEndRotationAxis1 != lEndC &&
                                Math.Abs(lEndRotationAxis2) < 0.001)
                            {
                                lInverseKinematicsProblem = true;
                            }
                            else
                            {
                                //Check StartAngle/ EndAngle
                                lInverseKinematics.Parameters.StartAngleType = PostParameterStartAngleType.Selective;

                                //1.Check Startangle
                                if (Math.Abs(Math.Abs(lRotationAxis1 - lStartC) - 180.0) < 0.01)
                                {
                                    // A start value 180 degrees from the requested C, within 0.01,
                                    // means the other solution was chosen, so the segment is
                                    // solved again asking for the start solution farthest from
                                    // zero. Example: requested 10, posted 190 or −170 both differ
                                    // by 180.
                                    lResult.Clear();
                                    lInverseKinematics.Parameters.SolutionForStartAngle = PostParameterSolutionForStartAngle.FarthestFromZero;
                                    lInverseKinematics.Prepare();
                                    lResult = lInverseKinematics.PostProcess(lMoves,lToolPath);  
                                }

                                lFirstMove = lResult.ElementAt(0);
                                lRotationAxis1 = lFirstMove.RotationAxisValues[0];
                                lRotationAxis2 = lFirstMove.RotationAxisValues[1];
                                
                                //2.Check Endangle
                                lLastMove = lResult.ElementAt(lResult.Count - 1);
                                lEndRotationAxis1 = lLastMove.RotationAxisValues[0];
                                lEndRotationAxis2 = lLastMove.RotationAxisValues[1];

                                if (Math.Abs(Math.Abs(lEndRotationAxis1 - lEndC) - 180.0) < 0.01)
                                {
                                    // Same test at the end: the other angle pair is requested and
                                    // the segment solved again; the flag stays set for later
                                    // segments.
                                    lInverseKinematics.Parameters.AngleSelectOtherPair = true;
                                    lResult.Clear();
                                    lInverseKinematics.Prepare();
                                    lResult = lInverseKinematics.PostProcess(lMoves, lToolPath);
                                  
                                }

                                lFirstMove = lResult.ElementAt(0);
                                lRotationAxis1 = lFirstMove.RotationAxisValues[0];
                                lRotationAxis2 = lFirstMove.RotationAxisValues[1];

                                lLastMove = lResult.ElementAt(lResult.Count - 1);
                                lEndRotationAxis1 = lLastMove.RotationAxisValues[0];
                                lEndRotationAxis2 = lLastMove.RotationAxisValues[1];

                                // After the retries, a start still 180 degrees off sends the
                                // segment to the fallback.
                                if (Math.Abs(Math.Abs(lRotationAxis1 - lStartC) - 180.0) < 0.01)
                                    lInverseKinematicsProblem = true;

                                // A start C other than requested, with the second rotary near
                                // zero, also sends it to the fallback.
                                if (lRotationAxis1 != lStartC && Math.Abs(lRotationAxis2) < 0.001)
                                    lInverseKinematicsProblem = true;
                            }

                            if (lInverseKinematicsProblem)
                            {
                                lResult.Clear();
                                // Fallback: the segment is posted directly from its start and end
                                // X, Y, Z, B, C and feed relative to the part origin, replacing
                                // the solver result.
                                lResult = new PostingInterface.Posting(lInverseKinematics , _PartOrigin.CoordinateX , _PartOrigin.CoordinateY , _PartOrigin.CoordinateZ).
                                    Post(lStart.CoordinateX, lStart.CoordinateY, lStart.CoordinateZ, lStartB ,lStartC,
                                    lEnd.CoordinateX, lEnd.CoordinateY, lEnd.CoordinateZ ,lEndB , lEndC ,
                                    lMove.Feed);
                            }

                            // Index of this segment's first output, used below to mark all of its
                            // outputs rapid.
                            int lFirstResultIndex = lResultMoves.Count;
                            foreach (PostedMove lPostedMove in lResult)
                            {
                                Vector lAbsoluteSkeletonCoord = new Vector(lPostedMove.AbsoluteMachinePosition.X, lPostedMove.AbsoluteMachinePosition.Y, lPostedMove.AbsoluteMachinePosition.Z);
                                var lOrientation = lPostedMove.Orientation;
                                // Exactly two rotary values are required; anything else aborts
                                // with a plain Exception.
                                if (lPostedMove.RotationAxisValues.Count() != 2)
                                    throw new Exception("Rotary axis number in posted move is not correct!");

                                // The two rotary values fill the fourth and sixth slots, with zero
                                // in the fifth.
                                AxisVector lAbsoluteAxisVector = new AxisVector(lAbsoluteSkeletonCoord.CoordinateX, lAbsoluteSkeletonCoord.CoordinateY, lAbsoluteSkeletonCoord.CoordinateZ, lPostedMove.RotationAxisValues[0], 0, lPostedMove.RotationAxisValues[1]);
                                if (lIsFirst)
                                {
                                    lIsFirst = false;
                                    lLastAxisPosition = lAbsoluteAxisVector;
                                    // First output point overall: position from the solver, but B
                                    // and C from the first input movement's start, so the output
                                    // begins at the requested rotary angles.
                                    if (lAbsoluteAxisVector.CoordinateB != lStartMove.CoordinateB ||
                                        lAbsoluteAxisVector.CoordinateC != lStartMove.CoordinateC)
                                    {
                                        lLastAxisPosition.CoordinateB = lStartMove.CoordinateB;
                                        lLastAxisPosition.CoordinateC = lStartMove.CoordinateC;
                                    }
                                }
                                if (lPostedMove.IsArcMove)
                                {
                                    // Arc output starts at the previous output point; a posted arc
                                    // flagged as a start replaces that start with this point,
                                    // otherwise this point becomes the end.
                                    CircularMovement lCircular = new CircularMovement();
                                    lMove.CloneBase(lCircular);
                                    AxisVectorWrapper.SetCircularMoveStart(lLastAxisPosition, ref lCircular);
                                    lCircular.Feed = lPostedMove.FeedRate;
                                    lCircular.IsRapidMove = lPostedMove.IsRapid;
                                    lCircular.ReferenceSpindleValue.SpindleSpeed = (double)lPostedMove.SpindleSpeed;

                                    PostedArcMove lPostedArcMove = lPostedMove.GetArcMove();
                                    if (lPostedArcMove.Flag == PostedArcMoveFlag.Start)
                                        AxisVectorWrapper.SetCircularMoveStart(lAbsoluteAxisVector, ref lCircular);
                                    else
                                        AxisVectorWrapper.SetCircularMoveEnd(lAbsoluteAxisVector, ref lCircular);

                                    Vector lNextOut = new Vector(lPostedArcMove.AbsoluteCenter.X, lPostedArcMove.AbsoluteCenter.Y, lPostedArcMove.AbsoluteCenter.Z);
                                    var lDir = (lAbsoluteSkeletonCoord - lNextOut).Normalized();
                                    // Only clockwise and anticlockwise are mapped; any other
                                    // direction leaves the new movement's default.
                                    switch (lPostedArcMove.Direction)
                                    {
                                        case PostedArcMoveDirection.Clockwise:
                                            lCircular.Direction = EnumCircularDirection.CW;
                                            break;
                                        case PostedArcMoveDirection.AntiClockwise:
                                            lCircular.Direction = EnumCircularDirection.CCW;
                                            break;
                                    }
                                    // A sweep over 90 degrees selects the big arc variant and 90
                                    // or less the small one; with radius and direction this fixes
                                    // which arc is meant.
                                    lCircular.ArcGenerationType = lPostedArcMove.SweepAngle > 90.0 ? EnumArcGenerationType.BigArc : EnumArcGenerationType.SmallArc;
                                    lCircular.Radius = lPostedArcMove.Radius;
                                    lLastAxisPosition = lAbsoluteAxisVector;
                                    lResultMoves.Add(lCircular);
                                }
                                else
                                {
                                    // Linear output runs from the previous output point to this
                                    // one, taking feed, rapid flag and spindle speed from the
                                    // posted move.
                                    Movement lLeftLinear = new LinearMovement();
                                    lMove.CloneBase(lLeftLinear);
                                    AxisVectorWrapper.SetMoveStart(lLastAxisPosition, ref lLeftLinear);
                                    AxisVectorWrapper.SetMovePosition(lAbsoluteAxisVector, ref lLeftLinear);
                                    lLeftLinear.Feed = lPostedMove.FeedRate;
                                    lLeftLinear.IsRapidMove = lPostedMove.IsRapid;
                                    lLeftLinear.ReferenceSpindleValue.SpindleSpeed = (double)lPostedMove.SpindleSpeed;
                                    lLastAxisPosition = lAbsoluteAxisVector;
                                    lResultMoves.Add(lLeftLinear);
                                }
                            }

                            // A segment that was rapid gets its input flag back, and every output
                            // it produced is marked rapid, overriding the posted flag.
                            if (lWasRapidMove)
                            {
                                lMove.IsRapidMove = true;
                                lWasRapidMove = false;
                                for (int i = lFirstResultIndex; i < lResultMoves.Count; i++)
                                {
                                    lResultMoves[i].IsRapidMove = true;
                                }
                            }
                        }
                    }
                    catch (InteropException pInteException)
                    {
                        // Interop errors while solving and converting are wrapped with this
                        // message; the plain Exception for a wrong rotary count passes through
                        // unchanged.
                        throw new Exception("Error while converting post moves.", pInteException);
                    }
                }
                catch (InteropException pInteException)
                {
                    // Interop errors from solver setup, such as Prepare or reading the machine
                    // file, are wrapped with this message.
                    throw new Exception("Error while posting moves.", pInteException);
                }
            }
            catch (Exception pException)
            {
                // Every exception, including the InteropExceptions for no machine or no movements,
                // reaches the caller from here.
                throw pException;
            }

            // Output keeps the input order, with each input movement expanded into one or more
            // output movements.
            return lResultMoves;
        }
        #endregion
        #endregion
    }
}
