/*
 * Writes tool offset data into the shared static table reached through
 * c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool, one entry per offset in a
 * Geometry. Each entry is indexed by the offset's ToolGroup and ToolNumber, each reduced by a
 * value read from ResourceBlobReader. UpdateGeometry sets the wear radius and length from a Tool.
 * The one-argument UpdateConfigurations sets both fields from resource values. The three-argument
 * overload picks one configuration slot by mode and can finish with CompileMachineMemory. All
 * three change the same shared table, so each sees the others' writes.
 */
using Holders;
using Obnotec.TISIS.MachineBackend.Data;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    /// <summary>
    /// Provides methods to handle Tools used in Operations.
    /// </summary>
    public static partial class ToolsManager
    {
        /// <summary>
        /// Updates Tool with Geometry
        /// </summary>
        private static void UpdateGeometry(Tool tool, Geometry dataGeom)
        {
            // An empty Offsets list writes nothing; duplicate group and number pairs write the
            // same entry again with identical values.
            foreach (var offset in dataGeom.Offsets)
            {
                // Radius wear is ToolWear times a factor read from ResourceBlobReader, plus
                // RadiusWear; with factor f, ToolWear 0.05 and RadiusWear 0.1 the entry gets 0.05f
                // + 0.1.
                c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2360), offset.ToolNumber - ResourceBlobReader.ReadInt32(2364)].Corrector.Wear.Radius.Value = tool.ToolWear * ResourceBlobReader.ReadInt32(2368) + dataGeom.RadiusWear;
                // Every listed entry receives the same ToolLength unchanged.
                c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2372), offset.ToolNumber - ResourceBlobReader.ReadInt32(2376)].Corrector.Wear.Length.Value = tool.ToolLength;
            }
        }

        /// <summary>
        /// Sets both wear fields of every listed entry from resource values, whatever the tool, and
        /// never calls CompileMachineMemory.
        /// </summary>
        private static void UpdateConfigurations(Geometry dataGeom)
        {
                foreach (var offset in dataGeom.Offsets)
                {
                    // Radius and length come from separate resource positions.
                    c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2380), offset.ToolNumber - ResourceBlobReader.ReadInt32(2384)].Corrector.Wear.Radius.Value = ResourceBlobReader.ReadDouble(2388);
                    c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2396), offset.ToolNumber - ResourceBlobReader.ReadInt32(2400)].Corrector.Wear.Length.Value = ResourceBlobReader.ReadDouble(2404);
                }
        }

        /// <summary>
        /// Updates Configurations with Geometry
        /// </summary>
        private static void UpdateConfigurations(Geometry dataGeom, string mode, bool commit = false)
        {
            // The else-if chain compares mode with five strings from ResourceStringReader, so at
            // most one configuration slot is touched, and a mode matching none writes nothing.
            if (mode == ResourceStringReader.ReadString(459))
            {
                // When HasConfiguration1 is false, the whole branch is skipped and no offsets are
                // changed.
                if (c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.HasConfiguration1)
                {
                    foreach (var offset in dataGeom.Offsets)
                    {
                        // An entry is written only when its current Configuration1 offset differs
                        // from one resource value; the value written is read from another
                        // position.
                        if (c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2412), offset.ToolNumber - ResourceBlobReader.ReadInt32(2416)].Configuration1.Settings.Offset.Value != ResourceBlobReader.ReadDouble(2420))
                        {
                            c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2428), offset.ToolNumber - ResourceBlobReader.ReadInt32(2432)].Configuration1.Settings.Offset.Value = ResourceBlobReader.ReadDouble(2436);
                        }
                    }
                }
            }
            else if (mode == ResourceStringReader.ReadString(462))
            {
                // Configuration2 through Configuration5 follow the same pattern, each with its own
                // flag and resource positions.
                if (c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.HasConfiguration2)
                {
                    foreach (var offset in dataGeom.Offsets)
                    {
                        if (c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2444), offset.ToolNumber - ResourceBlobReader.ReadInt32(2448)].Configuration2.Settings.Offset.Value != ResourceBlobReader.ReadDouble(2452))
                        {
                            c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2460), offset.ToolNumber - ResourceBlobReader.ReadInt32(2464)].Configuration2.Settings.Offset.Value = ResourceBlobReader.ReadDouble(2468);
                        }
                    }
                }
            }
            else if (mode == ResourceStringReader.ReadString(465))
            {
                if (c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.HasConfiguration3)
                {
                    foreach (var offset in dataGeom.Offsets)
                    {
                        if (c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2476), offset.ToolNumber - ResourceBlobReader.ReadInt32(2480)].Configuration3.Settings.Offset.Value != ResourceBlobReader.ReadDouble(2484))
                        {
                            c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2492), offset.ToolNumber - ResourceBlobReader.ReadInt32(2496)].Configuration3.Settings.Offset.Value = ResourceBlobReader.ReadDouble(2500);
                        }
                    }
                }
            }
            else if (mode == ResourceStringReader.ReadString(468))
            {
                if (c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.HasConfiguration4)
                {
                    foreach (var offset in dataGeom.Offsets)
                    {
                        if (c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2508), offset.ToolNumber - ResourceBlobReader.ReadInt32(2512)].Configuration4.Settings.Offset.Value != ResourceBlobReader.ReadDouble(2516))
                        {
                            c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2524), offset.ToolNumber - ResourceBlobReader.ReadInt32(2528)].Configuration4.Settings.Offset.Value = ResourceBlobReader.ReadDouble(2532);
                        }
                    }
                }
            }
            else if (mode == ResourceStringReader.ReadString(471))
            {
                if (c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.HasConfiguration5)
                {
                    foreach (var offset in dataGeom.Offsets)
                    {
                        if (c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2540), offset.ToolNumber - ResourceBlobReader.ReadInt32(2544)].Configuration5.Settings.Offset.Value != ResourceBlobReader.ReadDouble(2548))
                        {
                            c70b7af90d639275503da3c731cf48d0b.ParameterGroupString.Tools.Tool[offset.ToolGroup - ResourceBlobReader.ReadInt32(2556), offset.ToolNumber - ResourceBlobReader.ReadInt32(2560)].Configuration5.Settings.Offset.Value = ResourceBlobReader.ReadDouble(2564);
                        }
                    }
                }
            }

            // This check runs after the whole chain, so commit true still compiles when the mode
            // matched nothing or the configuration was missing.
            if (commit)
            {
                // With commit left false, callers can apply several updates before compiling once.
                CompileMachineMemory();
            }
        }
    }
}
