/*
 * Writes a tool's summed geometry offsets into the correctors of the current machine's memory map,
 * for one machine parameter at a time. ApplyCorrectorValues picks one of six branches by comparing
 * the parameter name with six resource strings. Each branch uses one offset component. The branch
 * runs only if the memory map reports support for that offset. It then walks the geometry's
 * corrector entries and sets the matching corrector value. All writes go to the shared
 * currentMachine, so its MemoryMap must be set up before this is called.
 */
using Holders;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Obnotec.TISIS.Service;
namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
    public static partial class ToolsManagerIso
    {
        /// <summary>
        /// Inicializa el nuevo valor de los correctores
        /// </summary>
        /// <param name="toolGeometry">Geometria de la herramienta</param>
        /// <param name="machineParameterName">Nombre del parametro de máquina que vamos a modificar</param>
        private static void ApplyCorrectorValues(Geometry toolGeometry, string machineParameterName)
        {
            // A null geometry makes the whole call a no-op; nothing is written and no error is
            // raised.
            if (toolGeometry != null)
            {
                // Starts at zero and is overwritten in a branch before any write, so an unmatched
                // name never writes this value.
                double resultCorrector = 0.0;
                // Only the first branch whose resource string equals the name runs; a name
                // matching none of the six leaves every corrector unchanged.
                if (machineParameterName == ResourceStringReader.ReadString(459))
                {
                    // If the machine lacks this offset, the branch silently skips the write
                    // instead of touching a corrector that may not exist.
                    if (currentMachine.MemoryMap.SupportsOffset1)
                    {
                        // Each entry's AValue selects the memory map element and its BValue
                        // selects the corrector slot within it.
                        foreach (CorrectorValue correctorValue in toolGeometry.GetGeometry())
                        {
                            // Adds component 1 of the three offsets; for example 1.5 + 0.25 +
                            // -0.75 gives 1.0. The sum does not depend on the loop entry, so every
                            // qualifying entry receives the same value.
                            resultCorrector = toolGeometry.OffsetX0.Component1 + toolGeometry.OffsetX1.Component1 + toolGeometry.OffsetX2.Component1;
                            // Entries whose BValue is not above the resource threshold are skipped
                            // and get no write.
                            if (correctorValue.BValue > ResourceBlobReader.ReadInt32(3496))
                            {
                                // AValue and BValue are turned into element and corrector indices
                                // by subtracting resource-read offsets before lookup.
                                currentMachine.MemoryMap.GetElement(correctorValue.AValue - ResourceBlobReader.ReadInt32(3500)).Correctors
                                    .GetCorrector1(correctorValue.BValue - ResourceBlobReader.ReadInt32(3504)).Parameter.Value.Set(resultCorrector);
                            }
                        }
                    }
                }
                else if (machineParameterName == ResourceStringReader.ReadString(462))
                {
                    // Same pattern as the first branch, but gated on support for the second
                    // offset.
                    if (currentMachine.MemoryMap.SupportsOffset2)
                    {
                        foreach (CorrectorValue correctorValue in toolGeometry.GetGeometry())
                        {
                            // Sums component 2 of OffsetX0, OffsetX1 and OffsetX2.
                            resultCorrector = toolGeometry.OffsetX0.Component2 + toolGeometry.OffsetX1.Component2 + toolGeometry.OffsetX2.Component2;
                            if (correctorValue.BValue > ResourceBlobReader.ReadInt32(3508))
                            {
                                // The write goes to GetCorrector2, so each branch fills only its
                                // own corrector family.
                                currentMachine.MemoryMap.GetElement(correctorValue.AValue - ResourceBlobReader.ReadInt32(3512)).Correctors
                                    .GetCorrector2(correctorValue.BValue - ResourceBlobReader.ReadInt32(3516)).Parameter.Value.Set(resultCorrector);
                            }
                        }
                    }
                }
                else if (machineParameterName == ResourceStringReader.ReadString(465))
                {
                    // Third-offset branch; runs only when the memory map supports it.
                    if (currentMachine.MemoryMap.SupportsOffset3)
                    {
                        foreach (CorrectorValue correctorValue in toolGeometry.GetGeometry())
                        {
                            // Sums component 3 of the three offsets.
                            resultCorrector = toolGeometry.OffsetX0.Component3 + toolGeometry.OffsetX1.Component3 + toolGeometry.OffsetX2.Component3;
                            if (correctorValue.BValue > ResourceBlobReader.ReadInt32(3520))
                            {
                                currentMachine.MemoryMap.GetElement(correctorValue.AValue - ResourceBlobReader.ReadInt32(3524)).Correctors
                                    .GetCorrector3(correctorValue.BValue - ResourceBlobReader.ReadInt32(3528)).Parameter.Value.Set(resultCorrector);
                            }
                        }
                    }
                }
                else if (machineParameterName == ResourceStringReader.ReadString(468))
                {
                    // Fourth-offset branch, with the same threshold and index shifting as the
                    // others.
                    if (currentMachine.MemoryMap.SupportsOffset4)
                    {
                        foreach (CorrectorValue correctorValue in toolGeometry.GetGeometry())
                        {
                            // Sums component 4 of the three offsets.
                            resultCorrector = toolGeometry.OffsetX0.Component4 + toolGeometry.OffsetX1.Component4 + toolGeometry.OffsetX2.Component4;
                            if (correctorValue.BValue > ResourceBlobReader.ReadInt32(3532))
                            {
                                currentMachine.MemoryMap.GetElement(correctorValue.AValue - ResourceBlobReader.ReadInt32(3536)).Correctors
                                    .GetCorrector4(correctorValue.BValue - ResourceBlobReader.ReadInt32(3540)).Parameter.Value.Set(resultCorrector);
                            }
                        }
                    }
                }
                else if (machineParameterName == ResourceStringReader.ReadString(471))
                {
                    // Fifth-offset branch; skipped entirely without machine support.
                    if (currentMachine.MemoryMap.SupportsOffset5)
                    {
                        foreach (CorrectorValue correctorValue in toolGeometry.GetGeometry())
                        {
                            // Sums component 5 of the three offsets.
                            resultCorrector = toolGeometry.OffsetX0.Component5 + toolGeometry.OffsetX1.Component5 + toolGeometry.OffsetX2.Component5;
                            if (correctorValue.BValue > ResourceBlobReader.ReadInt32(3544))
                            {
                                currentMachine.MemoryMap.GetElement(correctorValue.AValue - ResourceBlobReader.ReadInt32(3548)).Correctors
                                    .GetCorrector5(correctorValue.BValue - ResourceBlobReader.ReadInt32(3552)).Parameter.Value.Set(resultCorrector);
                            }
                        }
                    }
                }
                else if (machineParameterName == ResourceStringReader.ReadString(474))
                {
                    // Sixth and last branch; any other parameter name falls through with no
                    // effect.
                    if (currentMachine.MemoryMap.SupportsOffset6)
                    {
                        foreach (CorrectorValue correctorValue in toolGeometry.GetGeometry())
                        {
                            // Sums component 6 of the three offsets.
                            resultCorrector = toolGeometry.OffsetX0.Component6 + toolGeometry.OffsetX1.Component6 + toolGeometry.OffsetX2.Component6;
                            if (correctorValue.BValue > ResourceBlobReader.ReadInt32(3556))
                            {
                                // Writes the sum into the sixth corrector family at the shifted
                                // element and corrector indices.
                                currentMachine.MemoryMap.GetElement(correctorValue.AValue - ResourceBlobReader.ReadInt32(3560)).Correctors
                                    .GetCorrector6(correctorValue.BValue - ResourceBlobReader.ReadInt32(3564)).Parameter.Value.Set(resultCorrector);
                            }
                        }
                    }
                }
            }
        }
    }
}
