/*
 * Loads NC programs into MachineItem entries and turns movement lists into posted linear and
 * circular movements through inverse kinematics. Each entry holds its compiled movements, a
 * connected machine, that machine's dynamics and a post-processor. LoadPrograms either walks the
 * ToISO folder or takes one named program, and calls MachinePath for each file, which fills the
 * shared MachineItems collection. BuildMovements reads only the first entry, so programs must be
 * loaded before it is called. For each movement whose tool axis changes, it posts the tool path
 * and re-posts when the C axis lands 180 degrees off. It uses a direct pole move when A is zero
 * and C does not match. Static helpers rotate points about a turret and derive tilt and rotation
 * angles along sampled segments.
 */
using MeldeRix;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using Common = Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer;
using Tools = Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Tools;
using Vector = Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry.Vector;
using Movement = Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement;

namespace Singletons
{
    /// <summary>
    /// Gestion des machines outil
    /// Calcul des trajectoires absolues
    /// </summary>
    internal class ProgramGenerator
    {

        #region Fields


        /// <summary>
        /// Backing store shared by every method here: MachinePath appends to it, LoadPrograms
        /// clears it only when scanning the ToISO folder, and BuildMovements uses element 0 and
        /// throws when it is empty. The public setter can replace it outright.
        /// </summary>
        ObservableCollection<MachineItem> machineItems = new ObservableCollection<MachineItem>();

        /// <summary>
        /// A list of <see cref="MachineItem"/>s
        /// </summary>
        public ObservableCollection<MachineItem> MachineItems { get => machineItems; set => machineItems = value; }



        #endregion

        #region - [Méthodes] -

        /// <summary>
        /// Charge un programme, prépare la machine correspondante (dynamique, post-processeur) et l'ajoute à la liste des machines.
        /// </summary>
        private void MachinePath(string id, string ncPgm)
        {
            // The item is added to MachineItems only as the last step. A failure in compiling,
            // connecting or loading the post definition therefore leaves the collection unchanged
            // for this file.
            try
            {
                //Machine
                MachineItem machineItem = new MachineItem();

                //Movements
                machineItem.Movements = Common.Tools.Compilator.Compilator.LoadFromNCFile(ncPgm, true, false);
                // The stored path is the one passed in. For a folder scan, that is the full path
                // returned by Directory.GetFiles.
                machineItem.ProgramPath = ncPgm;

                // The machine is connected before its dynamics and post definition container are
                // requested below.
                machineItem.Machine.Connect();

                System.IO.FileInfo fileInfo = new System.IO.FileInfo(ncPgm);
                // The display name is the file name with its extension text removed through
                // Replace, so "part.s" becomes "part". Every occurrence of the extension text is
                // removed, so "a.s.s" becomes "a".
                machineItem.Name = fileInfo.Name.Replace(fileInfo.Extension, string.Empty);

                //Dyna
                MachineDynamics dyna = machineItem.Machine.GetMachineDynamics();
                // The dynamics are kept on the item. BuildMovements still asks the machine for
                // them again when it sets up the inverse kinematics.
                machineItem.MachineDynamics = dyna;
                PostDefinitionContainer postDef = machineItem.Machine.GetPostDefinitionContainer();
                // The container is loaded before a definition is requested from it.
                postDef.Load();
                // The post definition is read from a fixed file path. The post-processor built
                // from it is the one BuildMovements attaches to the inverse kinematics.
                PostDefinition postDefiniton = postDef.GetPostDefinition(string.Format(@"c:\MeldeRix\Post\Definition\Turning_ISO_MTConnect_Std.pde", id));
                machineItem.PostProcessor = postDefiniton.CreatePostProcessor();

                // Only fully prepared items reach the collection, so BuildMovements can rely on
                // PostProcessor and MachineDynamics having been set.
                MachineItems.Add(machineItem);
            }
            catch (InteropException iex)
            {
                // Interop errors raised while preparing this program are handed to
                // ExceptionBuilder.Build with the error taken from the exception.
                Tools.ExceptionBuilder.Build(iex.GetError());
            }
        }
        #region MachinePath

        /// <summary>
        /// With no program name, this rebuilds MachineItems from every ".s" file in the subfolders
        /// of ToISO under the application base directory. With a name, it appends that single
        /// program from ToISO\Programs.
        /// </summary>
        public void LoadPrograms(string id, string ncPgm = null)
        {
            if (ncPgm == null)
            {
                string pathPgm = Common.Tools.Path.PathCombine(AppDomain.CurrentDomain.BaseDirectory, "ToISO");
                // When the ToISO folder does not exist, it returns before clearing, so any
                // previously loaded machines stay in place.
                if (!System.IO.Directory.Exists(pathPgm)) return;
                MachineItems.Clear();
                // Only subfolders are scanned. Files placed directly in ToISO are not loaded.
                var lstPgmfile = System.IO.Directory.GetDirectories(pathPgm);
                foreach (var pgmpath in lstPgmfile)
                {
                    // Each subfolder can hold several programs, and each one becomes its own
                    // MachineItem.
                    string[] lstfile = System.IO.Directory.GetFiles(pgmpath, "*.s");

                    foreach (var pgmfile in lstfile)
                        MachinePath(id, pgmfile);
                }
                return;
            }

            // If ncPgm is an absolute path, Path.Combine returns it unchanged and the
            // ToISO\Programs prefix is dropped. This branch does not clear existing items.
            string pathfile = System.IO.Path.Combine(Common.Tools.Path.PathCombine(AppDomain.CurrentDomain.BaseDirectory, "ToISO"), "Programs", ncPgm);
            MachinePath(id, pathfile);
        }

        #endregion

        /// <summary>
        /// Rotates the XY part of pVector and adds a turret offset that depends on tilt; angles are
        /// in radians. The XY mapping is (sinR·x − cosR·y, cosR·x + sinR·y). For example, R = 0
        /// maps (1,0) to (0,1), and R = π/2 leaves the point unchanged. The turret length acts
        /// along (sinTilt, 0, −cosTilt), so at tilt 0 it lowers Z by the full length.
        /// </summary>
        public static Vector ComputeForwardPoint(Vector pVector, double pTiltAngle, double pRotationAngle, double pTurretLength, Vector pTurretOffset)
        {
            Vector result = new Vector();
            double cosTilt = Math.Cos(pTiltAngle);
            double sinTilt = Math.Sin(pTiltAngle);
            double cosRotation = Math.Cos(pRotationAngle);
            double sinRotation = Math.Sin(pRotationAngle);

            result.vx = sinRotation * pVector.vx - cosRotation * pVector.vy + sinTilt * pTurretLength + pTurretOffset.vx;
            result.vy = cosRotation * pVector.vx + sinRotation * pVector.vy + pTurretOffset.vy;
            result.vz = pVector.vz - cosTilt * pTurretLength + pTurretOffset.vz;

            return result;
        }

        /// <summary>
        /// Applies the same XY rotation as ComputeForwardPoint, but sends the turret length along
        /// (cosTilt, 0, sinTilt). At tilt 0, X grows by the full length and Z only receives the
        /// offset. At tilt π/2, the length goes entirely into Z.
        /// </summary>
        public static Vector ComputeReversePoint(Vector pVector, double pTiltAngle, double pRotationAngle, double pTurretLength, Vector pTurretOffset)
        {
            Vector result = new Vector();
            double cosTilt = Math.Cos(pTiltAngle);
            double sinTilt = Math.Sin(pTiltAngle);
            double cosRotation = Math.Cos(pRotationAngle);
            double sinRotation = Math.Sin(pRotationAngle);

            result.vx = sinRotation * pVector.vx - cosRotation * pVector.vy + cosTilt * pTurretLength + pTurretOffset.vx;
            result.vy = cosRotation * pVector.vx + sinRotation * pVector.vy + pTurretOffset.vy;
            result.vz = pVector.vz + sinTilt * pTurretLength + pTurretOffset.vz;

            return result;
        }


        /// <summary>
        /// Permet de définir les valeurs de Theta le long d'un segment
        /// </summary>
        /// <param name="pStartPoint"></param>
        /// <param name="pEndPoint"></param>
        /// <param name="pStartTheta">Theta de départ</param>
        /// <param name="pStartRotation">Rotation de départ</param>
        /// <param name="pEndTheta">Theta de fin</param>
        /// <param name="pEndRotation">Rotation de fin</param>
        /// <param name="pStep">Pas d'échantillonnage</param>
        /// <param name="pThetaValues">Theta values</param>
        /// <param name="pRadiusValues">Radius values</param>
        public static void SampleSegmentProfile(Vector pStartPoint, Vector pEndPoint, double pStartTheta,
                                            double pStartRotation, double pEndTheta, double pEndRotation, double pStep,
                                            ref List<double> pThetaValues, ref List<double> pRadiusValues)
        {
            // The segment is split into points by GetMovingVectors with pStep. If no points come
            // back, both output lists are left untouched. The lists are only appended to, never
            // cleared.
            List<Vector> vectorsBetween = Vector.GetMovingVectors(pStartPoint, pEndPoint, pStep);
            if (!vectorsBetween.Any())
                return;

            #region compute Theta

            // This is the per-point rotation increment in degrees. It makes the last point land
            // exactly on pEndRotation. For example, start 0, end 90 and four points give a step of
            // 30.
            double rotationStep = (pEndRotation - pStartRotation) / (vectorsBetween.Count - 1);

            // Start and end angles are converted to radians because ComputeArcAnglesAlternate
            // works in radians before converting its outputs to degrees.
            double startTheta = pStartTheta * Math.PI / 180.0;

            double startRotation = pStartRotation * Math.PI / 180.0;

            double endTheta = pEndTheta * Math.PI / 180.0;

            double endRotation = pEndRotation * Math.PI / 180.0;

            double theta = 0.0;

            double R2 = 0.0;

            int i = 0;

            while (i < vectorsBetween.Count)
            {
                Vector lVectorTmp = vectorsBetween[i];

                // The ratio runs from 0 up to (n−1)/n. For example, four points give 0, 0.25, 0.5
                // and 0.75. It is only used by the helper when a point is vertical.
                double lRatio = i / (double)vectorsBetween.Count;

                ComputeArcAnglesAlternate(lVectorTmp, startTheta, endTheta, startRotation, endRotation, lRatio, ref theta, ref R2);

                // Theta comes back in degrees, measured from the Z axis by
                // ComputeArcAnglesAlternate.
                pThetaValues.Add(theta);

                // The rotation returned by the helper is overwritten here. pRadiusValues therefore
                // receives the linear interpolation in degrees, for example 0, 30, 60 and 90 for
                // the case above.
                R2 = i * rotationStep + pStartRotation;

                pRadiusValues.Add(R2);
                i += 1;
            }

            #endregion

        }


        /// <summary>
        /// Gives the elevation of pVector from the XY plane and its rotation about Z, both returned
        /// in degrees. The start and end rotations must be given in radians, because the wrap test
        /// compares them with radian values. pStartTheta and pEndTheta do not take part in the
        /// result.
        /// </summary>
        public static void ComputeArcAngles(Vector pVector, double pStartTheta, double pEndTheta, double pStartRotation,
                      double pEndRotation, double pRatio, ref double pTheta, ref double pRotation)
        {
            Vector lVectorTmp = pVector.ShareNormalize();

            // tSquare is the horizontal length of the normalized vector, which is the square root
            // of x² + y².
            double tSquare = Math.Sqrt(lVectorTmp.vx * lVectorTmp.vx + lVectorTmp.vy * lVectorTmp.vy);

            // A nearly vertical vector has no usable rotation. Theta is set to 90 degrees, and the
            // rotation is interpolated between start and end by pRatio. For example, a ratio of
            // 0.25 between 0 and π gives π/4.
            if (Math.Abs(tSquare) < 0.000001)
            {
                pTheta = Math.PI / 2.0;
                pRotation = pStartRotation * (1.0 - pRatio) + pRatio * pEndRotation;
            }
            else
            {
                // Elevation below the XY plane comes out positive. For example, a normalized
                // (0.707, 0, 0.707) gives −atan(1), which is −45 degrees.
                pTheta = -Math.Atan(lVectorTmp.vz / tSquare);
                // Atan covers only −π/2 to π/2. A vector along Y would divide by zero, so it is
                // given π/2 directly.
                if (Math.Abs(lVectorTmp.vx) < 0.000001)
                    pRotation = Math.PI / 2.0;
                else
                    pRotation = -Math.Atan(lVectorTmp.vy / lVectorTmp.vx);
            }

            // Rotation is shifted by one full turn toward the start-to-end range, in the direction
            // of travel. For example, with a range from π to 2π, −π/4 is below the start and
            // becomes 7π/4, which is 315 degrees. Only one shift is applied.
            if (pEndRotation >= pStartRotation)
            {
                if (pRotation < pStartRotation)
                    pRotation = pRotation + 2.0 * Math.PI;
                else if (pRotation > pEndRotation)
                    pRotation = pRotation - 2.0 * Math.PI;
            }
            else if (pRotation > pStartRotation)
            {
                // For a decreasing range, a value above the start is brought one turn lower.
                pRotation = pRotation - 2.0 * Math.PI;
            }
            else if (pRotation < pEndRotation)
            {
                // For a decreasing range, a value below the end is brought one turn higher.
                pRotation = pRotation + 2.0 * Math.PI;
            }

            // Both outputs are converted to degrees only after the wrap, because the wrap test
            // uses radians.
            pTheta = pTheta * (180.0 / Math.PI);
            pRotation = pRotation * (180.0 / Math.PI);
        }

        /// <summary>
        /// Same as ComputeArcAngles, except theta is measured from the Z axis instead of from the
        /// XY plane. A vertical vector gives 0 degrees, and a horizontal one gives ±90 degrees.
        /// SampleSegmentProfile relies on this variant.
        /// </summary>
        public static void ComputeArcAnglesAlternate(Vector pVector, double pStartTheta, double pEndTheta, double pStartRotation,
                      double pEndRotation, double pRatio, ref double pTheta, ref double pRotation)
        {
            Vector lVectorTmp = pVector.ShareNormalize();

            // tSquare is the horizontal length of the normalized vector.
            double tSquare = Math.Sqrt(lVectorTmp.vx * lVectorTmp.vx + lVectorTmp.vy * lVectorTmp.vy);

            // For a vector along Z, the tilt is zero and the rotation is interpolated by pRatio
            // between the radian start and end.
            if (Math.Abs(tSquare) < 0.000001)
            {
                pTheta = 0.0;
                pRotation = pStartRotation * (1.0 - pRatio) + pRatio * pEndRotation;
            }
            else
            {
                // Here the horizontal length is divided by Z. For (0.707, 0, 0.707) this gives −45
                // degrees, and for (0.707, 0, −0.707) it gives 45 degrees. With Z at exactly 0,
                // the division yields infinity, so Atan returns π/2.
                pTheta = -Math.Atan(tSquare / lVectorTmp.vz);
                // A vector along Y gets π/2 to avoid dividing by a zero X.
                if (Math.Abs(lVectorTmp.vx) < 0.000001)
                    pRotation = Math.PI / 2.0;
                else
                    pRotation = -Math.Atan(lVectorTmp.vy / lVectorTmp.vx);
            }

            // The one-turn wrap toward the start-to-end range works exactly as in
            // ComputeArcAngles.
            if (pEndRotation >= pStartRotation)
            {
                if (pRotation < pStartRotation)
                    pRotation = pRotation + 2.0 * Math.PI;
                else if (pRotation > pEndRotation)
                    pRotation = pRotation - 2.0 * Math.PI;
            }
            else if (pRotation > pStartRotation)
            {
                // For a decreasing range, a value above the start moves down one turn.
                pRotation = pRotation - 2.0 * Math.PI;
            }
            else if (pRotation < pEndRotation)
            {
                // For a decreasing range, a value below the end moves up one turn.
                pRotation = pRotation + 2.0 * Math.PI;
            }

            // Degrees are produced only after the radian comparisons above.
            pTheta = pTheta * (180.0 / Math.PI);
            pRotation = pRotation * (180.0 / Math.PI);
        }
        #endregion



        /// <summary>
        /// Posts each input movement whose tool axis changes through the first machine's inverse
        /// kinematics. The output is a new list of linear and circular movements built from the
        /// posted moves. Movements whose computed end axis compares equal to their read start axis
        /// produce no output. pMovements must be non-empty and MachineItems must hold a loaded
        /// machine.
        /// </summary>
        public List<Movement> BuildMovements(
            IList<Movement> pMovements, MeldeRix.Unit pUnit, double pScale,
            Vector pCutterOffset, double pTurretLength, double pOffsetTurretLength,
            double pStartSAngle)
        {
            List<Movement> newMovements = new List<Movement>();
            // The unit flag is passed to ToToolPath so tool paths are built in millimetres or not.
            bool MM = pUnit == MeldeRix.Unit.mm;
            try
            {
                // ExceptionBuilder.Build returns the exception that is thrown here.
                if (!MachineItems.Any())
                    throw Tools.ExceptionBuilder.Build(@"Aucune machine définie. ");

                if (!pMovements.Any())
                    throw Tools.ExceptionBuilder.Build(@"Aucun mouvement défini pour cette machine. ");

                //Récupération de la première machine
                MachineItem machineItem = MachineItems[0];

                if (machineItem == null)
                    throw new Exception(@"Aucune information machine. ");

                //MachineICs
                try
                {
                    // The kinematics object must have its post-processor, dynamics, axes, scale
                    // and parameters set, and ApplyParameters called, before any tool path is
                    // posted. Parameters changed later in the loop are never reset, so they carry
                    // over to later movements.
                    InverseKinematics ic = new InverseKinematics(pUnit);
                    ic.AttachPostProcessor(machineItem.PostProcessor);
                    ic.AttachMachineDynamics(machineItem.Machine.GetMachineDynamics());
                    KinematicsHelper.AttachAxes(machineItem.Kinematics, machineItem.Machine.LinearAxes);
                    KinematicsHelper.AttachAxes(machineItem.Kinematics, machineItem.Machine.RotaryAxes);
                    ic.SetScale(pScale);
                    ic.Parameters.UseRotaryAxis = true;
                    ic.Parameters.Interpolation = PostParameterInterpolation.Vector;
                    ic.ApplyParameters();

                    // This seeds the previous orientation from the first movement. It is replaced
                    // by the first posted axis below.
                    AxisVector previousAxis = AxisRotator.ReadAxisVector(pMovements[0]);
                    try
                    {
                        // isFirst marks the first posted move of the whole run. restoreRapid
                        // records whether the current movement's rapid flag was cleared for
                        // posting.
                        bool isFirst = true;
                        bool restoreRapid = false;
                        // This is the program's initial A/C orientation. It is imposed on the
                        // first posted move so that reordering starts from where the program
                        // begins.
                        AxisVector firstAxis = AxisRotator.ReadAxisVector(pMovements[0]);

                        foreach (Movement movement in pMovements)
                        {
                            // endAxis is computed from the movement, while startAxis is read from
                            // it.
                            AxisVector endAxis = AxisRotator.ComputeAxisVector(movement);
                            AxisVector startAxis = AxisRotator.ReadAxisVector(movement);
                            if (endAxis != startAxis)
                            {
                                // The start and end A/C values are saved before posting, for the
                                // pole move below.
                                double startC = startAxis.C;
                                double endC = endAxis.C;
                                double startA = startAxis.A;
                                double endA = endAxis.A;

                                //Mouvement Rapide
                                if (movement.IsRapid)
                                {
                                    // Rapid movements are posted as feed moves. The flag is put
                                    // back after posting, and the resulting output movements are
                                    // then marked rapid.
                                    movement.IsRapid = false;
                                    restoreRapid = true;
                                }

                                // The output count is saved here so that only this movement's
                                // results are marked rapid afterwards.
                                int firstNewIndex = newMovements.Count;
                                ToolPath toolPath = movement.ToToolPath(MM);
                                PostedMoveList postedMoves = ic.PostToolPath(toolPath.Tool, toolPath);
                                try
                                {

                                PostedMove firstMove = postedMoves.ElementAt(0);
                                // In every posted move, Axes[0] is A and Axes[1] is C, as the
                                // AxisVector built below also assumes.
                                double firstC = firstMove.Axes[1];
                                double firstA = firstMove.Axes[0];
                                PostedMove lastMove = postedMoves.ElementAt(postedMoves.Count - 1);
                                double lastC = lastMove.Axes[1];
                                double lastA = lastMove.Axes[0];
                                bool usePoles = false;

                                // With A at zero, the tool lies on the rotary axis and any C gives
                                // the same position. A final C that differs from the expected one
                                // therefore switches to a direct pole move instead of re-posting.
                                if (lastC != endAxis.C && Math.Abs(lastA) < 0.000001)
                                {
                                    usePoles = true;
                                }
                                else
                                {
                                    // The start angle is switched to automatic selection before
                                    // checking whether the first C is a half turn off.
                                    ic.Parameters.StartAngleType = PostParameterStartAngleType.Automatic;
                                    // A first C exactly 180 degrees from the start C, such as 30
                                    // against 210, is re-posted with the other start-angle
                                    // solution. The old list is disposed first.
                                    if (Math.Abs(Math.Abs(firstC - startC) - 180.0) < 0.000001)
                                    {
                                        postedMoves.Dispose();
                                        ic.Parameters.SolutionForStartAngle = PostParameterSolutionForStartAngle.Other;
                                        ic.ApplyParameters();
                                        postedMoves = ic.PostToolPath(toolPath.Tool, toolPath);
                                    }

                                    // The first and last axes are re-read because postedMoves may
                                    // have been replaced.
                                    firstC = postedMoves.ElementAt(0).Axes[1];
                                    firstA = postedMoves.ElementAt(0).Axes[0];
                                    lastMove = postedMoves.ElementAt(postedMoves.Count - 1);
                                    lastC = lastMove.Axes[1];
                                    lastA = lastMove.Axes[0];
                                    // A last C that is half a turn from the expected end C is
                                    // re-posted with the end angle reversed.
                                    if (Math.Abs(Math.Abs(lastC - endAxis.C) - 180.0) < 0.000001)
                                    {
                                        ic.Parameters.ReverseEndAngle = true;
                                        postedMoves.Dispose();
                                        ic.ApplyParameters();
                                        postedMoves = ic.PostToolPath(toolPath.Tool, toolPath);
                                    }

                                    firstC = postedMoves.ElementAt(0).Axes[1];
                                    firstA = postedMoves.ElementAt(0).Axes[0];
                                    // If the start is still half a turn off after both re-posts,
                                    // or the first C differs while A is zero, a direct pole move
                                    // is used instead.
                                    if (Math.Abs(Math.Abs(firstC - startC) - 180.0) < 0.000001)
                                        usePoles = true;

                                    if (firstC != startAxis.C && Math.Abs(firstA) < 0.000001)
                                        usePoles = true;
                                }

                                // The pole move posts a single move from the saved start to end
                                // X/Y/Z/A/C at the movement's feed, using a tool that carries the
                                // cutter offset.
                                if (usePoles)
                                {
                                    postedMoves.Dispose();
                                    postedMoves = KinematicsHelper.CreateTool(ic, pCutterOffset.vx, pCutterOffset.vy, pCutterOffset.vz)
                                        .PostMove(startAxis.X, startAxis.Y, startAxis.Z, startA, startC,
                                                  endAxis.X, endAxis.Y, endAxis.Z, endA, endC, movement.Feed);
                                }

                                foreach (PostedMove postedMove in postedMoves)
                                {
                                    Vector position = new Vector(postedMove.Position.X, postedMove.Position.Y, postedMove.Position.Z);

                                    // Each posted move must carry exactly the two rotary values A
                                    // and C. Anything else stops the whole build.
                                    if (postedMove.Axes.Count() != 2)
                                        throw new Exception(@"Nombre d'axes incorrect. ");

                                    // B is always 0 here; the orientation comes only from A and C.
                                    AxisVector axis = new AxisVector(position.vx, position.vy, position.vz, postedMove.Axes[0], 0.0, postedMove.Axes[1]);
                                    if (isFirst)
                                    {
                                        isFirst = false;
                                        previousAxis = axis;
                                        // On the first posted move, A/C are replaced by the
                                        // program's initial A/C. This way the reference used for
                                        // reordering is the program start, not the
                                        // post-processor's first solution.
                                        if (axis.A != firstAxis.A || axis.C != firstAxis.C)
                                        {
                                            previousAxis.A = firstAxis.A;
                                            previousAxis.C = firstAxis.C;
                                        }
                                    }

                                    //Mouvement circulaire
                                    if (postedMove.IsArc)
                                    {
                                        CircularMovement circular = new CircularMovement();
                                        movement.CopyTo(circular);
                                        // The arc copied from the input is first ordered against
                                        // the previous orientation. Then it is either reordered to
                                        // the new axis or adjusted to it, when the post-processor
                                        // flags the arc.
                                        AxisRotator.ReorderCircularSegments(previousAxis, ref circular);
                                        circular.LineNumber = postedMove.LineNumber;
                                        circular.IsRapid = postedMove.IsRapid;
                                        circular.Parameters.Feedrate = postedMove.Feedrate;

                                        PostedArcMove arcMove = postedMove.GetArcMove();
                                        if (arcMove.Flag == PostedArcMoveFlag.None)
                                            AxisRotator.ReorderCircularSegments(axis, ref circular);
                                        else
                                            AxisRotator.AdjustSegments(axis, ref circular);

                                        PostedArcMoveDirection direction = arcMove.Direction;
                                        // Directions other than CW and CCW leave the direction
                                        // copied from the input movement.
                                        if (direction == PostedArcMoveDirection.CW)
                                            circular.Direction = EnumCircularDirection.Clockwise;
                                        else if (direction == PostedArcMoveDirection.CCW)
                                            circular.Direction = EnumCircularDirection.CounterClockwise;

                                        // Sweeps above 180 degrees are marked Major. For example,
                                        // 270 gives Major, and exactly 180 gives Minor.
                                        circular.ArcGenerationType = arcMove.SweepAngle > 180.0
                                            ? EnumArcGenerationType.Major
                                            : EnumArcGenerationType.Minor;
                                        circular.Radius = arcMove.Radius;
                                        // Each output movement becomes the reference orientation
                                        // for the next one.
                                        previousAxis = axis;
                                        newMovements.Add(circular);
                                    }
                                    //Mouvement linéaire
                                    else
                                    {
                                        Movement linear = new LinearMovement();
                                        movement.CopyTo(linear);
                                        // Linear output is ordered against the previous
                                        // orientation, then normalized to the newly posted axis.
                                        AxisRotator.ReorderSegments(previousAxis, ref linear);
                                        AxisRotator.NormalizeMovement(axis, ref linear);
                                        linear.LineNumber = postedMove.LineNumber;
                                        // This rapid flag is overwritten later when the source
                                        // movement was originally rapid.
                                        linear.IsRapid = postedMove.IsRapid;
                                        linear.Parameters.Feedrate = postedMove.Feedrate;
                                        previousAxis = axis;
                                        newMovements.Add(linear);
                                    }
                                }
                                }
                                finally
                                {
                                    // The final list is always disposed, whether it came from the
                                    // first post, a re-post or the pole move, and even when a move
                                    // throws.
                                    postedMoves.Dispose();
                                }

                                // Once the movement has been posted, its rapid flag is put back
                                // and its own output movements are marked rapid as well.
                                if (restoreRapid)
                                {
                                    // The source movement gets its rapid flag back, and every
                                    // output movement added since firstNewIndex is marked rapid.
                                    movement.IsRapid = true;
                                    restoreRapid = false;
                                    foreach (Movement newMovement in newMovements.Skip(firstNewIndex))
                                        newMovement.IsRapid = true;
                                }
                            }
                        }
                    }
                    catch (InteropException iex)
                    {
                        // Interop errors raised while posting or converting movements are wrapped
                        // with a calculation message. Because the wrapper is a plain Exception,
                        // the outer InteropException handler does not catch it.
                        throw new Exception(@"Erreur lors du calcul des mouvements. ", iex);
                    }
                }
                catch (InteropException iex)
                {
                    // This handler only sees interop errors from the kinematics setup and from
                    // reading the first movement's axis, which happen before the inner try.
                    throw new Exception(@"Erreur lors de l'initialisation de la cinématique. ", iex);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the precondition checks, leaves the method through this
                // rethrow, so no partial list is returned.
                throw ex;
            }
            // The list is returned only when every movement was posted without error.
            return newMovements;
        }
    }
}
