/*
 * Assigns a geometry to a tool. The tool and geometry are wrapped in an assignment object, and the
 * geometry is prepared. Offset and wear-offset checks then run for each enabled machine
 * configuration feature, and the machine's tools are refreshed. Finally the assignment runs on the
 * UI dispatcher and the command is reported as ended successfully.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Holders;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    public static partial class ToolsManager
    {
        private static void ApplyToolGeometry(Tool targetTool, Geometry targetGeometry)
        {
            // The assignment object holds both values, because the Action handed to the dispatcher
            // takes no arguments.
            ToolGeometryAssignment assignment = new ToolGeometryAssignment();
            assignment.TargetTool = targetTool;
            assignment.TargetGeometry = targetGeometry;

            // This runs first, so every later check and the refresh receive the geometry after
            // preparation.
            PrepareGeometry(assignment.TargetGeometry);

            if (currentMachine.Configuration.IsLatheGeometry)
            {
                // Each check takes a label read from the string resources and a flag from the blob
                // reader, where any nonzero Int32 becomes true. The feature blocks are independent
                // ifs, so several may run in sequence, or none at all.
                CheckToolOffsets(assignment.TargetGeometry, ServiceLocator.ResourceStringReader.ReadString(459), ServiceLocator.ResourceBlobReader.ReadInt32(1556) != 0);
                CheckToolWearOffsets(assignment.TargetGeometry, ServiceLocator.ResourceStringReader.ReadString(459), ServiceLocator.ResourceBlobReader.ReadInt32(1560) != 0);
            }

            if (currentMachine.Configuration.is3AxesGantry)
            {
                CheckToolOffsets(assignment.TargetGeometry, ServiceLocator.ResourceStringReader.ReadString(462), ServiceLocator.ResourceBlobReader.ReadInt32(1564) != 0);
                CheckToolWearOffsets(assignment.TargetGeometry, ServiceLocator.ResourceStringReader.ReadString(462), ServiceLocator.ResourceBlobReader.ReadInt32(1568) != 0);
            }

            if (currentMachine.Configuration.IsSeaGulArmPresent)
            {
                CheckToolOffsets(assignment.TargetGeometry, ServiceLocator.ResourceStringReader.ReadString(465), ServiceLocator.ResourceBlobReader.ReadInt32(1572) != 0);
                CheckToolWearOffsets(assignment.TargetGeometry, ServiceLocator.ResourceStringReader.ReadString(465), ServiceLocator.ResourceBlobReader.ReadInt32(1576) != 0);
            }

            if (currentMachine.Configuration.IsDoubleSpindle)
            {
                CheckToolOffsets(assignment.TargetGeometry, ServiceLocator.ResourceStringReader.ReadString(468), ServiceLocator.ResourceBlobReader.ReadInt32(1580) != 0);
                CheckToolWearOffsets(assignment.TargetGeometry, ServiceLocator.ResourceStringReader.ReadString(468), ServiceLocator.ResourceBlobReader.ReadInt32(1584) != 0);
            }

            if (currentMachine.Configuration.HasTertiaryDrillingWheels)
            {
                CheckToolOffsets(assignment.TargetGeometry, ServiceLocator.ResourceStringReader.ReadString(471), ServiceLocator.ResourceBlobReader.ReadInt32(1588) != 0);
                CheckToolWearOffsets(assignment.TargetGeometry, ServiceLocator.ResourceStringReader.ReadString(471), ServiceLocator.ResourceBlobReader.ReadInt32(1592) != 0);
            }

            if (currentMachine.Configuration.HasThreeHeadsPickerArm)
            {
                // Only the offset check runs for this feature; it has no wear-offset check.
                CheckToolOffsets(assignment.TargetGeometry, ServiceLocator.ResourceStringReader.ReadString(474), ServiceLocator.ResourceBlobReader.ReadInt32(1596) != 0);
            }

            RefreshMachineTools(assignment.TargetGeometry);
            // Dispatcher.Invoke blocks until AssignGeometry has run on the UI thread. Without an
            // Application or dispatcher, the assignment is skipped.
            Application mainwnd = Application.Current;
            if (mainwnd != null)
                if (mainwnd.Dispatcher != null)
                    mainwnd.Dispatcher.Invoke(DispatcherPriority.Normal,
                        new Action(assignment.AssignGeometry));

            // This is reached whenever nothing above throws, including when the assignment was
            // skipped.
            CommandPortEndedSuccessfully(true);
        }
    }
}
