/*
 * Writes axis corrector values for one tool geometry into the current machine configuration. The
 * tool type string picks one axis (X, Y, Z, A, B or C) by comparison with resource strings, and a
 * type that matches none changes nothing. For each corrector entry of the geometry the method
 * computes a target value, may flag a deviation on the geometry, and then overwrites the machine's
 * corrector when it differs from the target by more than a threshold. It reads the shared static
 * fields currentMachine and catalogFlag and the current ToolSettings, so these must be set before
 * it is called.
 */
using System;

using Holders;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.MachineBackend.Wrapper;
using TISIS.MachineBackend.Access.Data;

namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
  public static partial class ToolsManagerIso
  {
    /// <summary>
    /// Mutates both the passed geometry (its Deviations) and the corrector data held in
    /// currentMachine.Configuration, and returns nothing.
    /// </summary>
    private static void ApplyCorrectorValues(Geometry geometry, Tool tool, ToolArticle toolArticle, Position toolPosition,
      string toolType)
    {
      // Holds the target corrector value, recomputed for each corrector entry inside whichever
      // axis branch runs.
      double lensum;
      // The branches form an else-if chain, so at most one axis is processed per call, even if
      // several resource strings were equal.
      if (toolType == ResourceStringReader.ReadString(459))
      {
        // A machine without X correctors skips the whole branch, so indexing XCorrectors below is
        // not reached on such a machine.
        if (currentMachine.Configuration.HasXCorrectors)
        {
          foreach (CorrectorValue xCorrectorValue in geometry.CorrectorValues)
          {
            // Entries whose number is not above the threshold read from the resource blob are
            // skipped entirely: no deviation flag and no write.
            if (xCorrectorValue.Number > ResourceBlobReader.ReadInt32(3280))
            {
              // The X target is the sum of four offsets. For example, position 100, holder offset
              // 20, tool offset 5 and shift -0.5 give 124.5.
              lensum = toolPosition.X + toolArticle.HolderOffset.X + tool.Offset.X + geometry.ShiftX;

              // Deviation marking is skipped when catalogFlag is set or when
              // MarkCorrectorDeviations is off in the settings; the corrector write below still
              // happens either way.
              if (!catalogFlag && ToolSettings.Current.MarkCorrectorDeviations)
              {
                // Channel and corrector number are turned into list indices by subtracting offsets
                // read from the resource blob; an out-of-range result throws from the list
                // indexer. With tolerance 0.01, a stored 124.4 against a target of 124.5 differs
                // by 0.1, so the deviation is marked.
                if (Math.Abs(currentMachine.Configuration.Channels[xCorrectorValue.Channel - ResourceBlobReader.ReadInt32(3284)]
                      .XCorrectors[xCorrectorValue.Number - ResourceBlobReader.ReadInt32(3288)].Data.Value - lensum) >
                    currentMachine.Configuration.CorrectorTolerance)
                {
                  // The comparison above uses the corrector value from before any write in this
                  // pass, so the flag records the difference the machine had before the update.
                  geometry.Deviations.X = ResourceBlobReader.ReadDouble(3292);
                }
              }

              // This holds the corrector's data object itself, so assigning its Value below
              // changes the machine configuration directly.
              SingleValueData<double> corrector = currentMachine.Configuration
                .Channels[xCorrectorValue.Channel - ResourceBlobReader.ReadInt32(3300)]
                .XCorrectors[xCorrectorValue.Number - ResourceBlobReader.ReadInt32(3304)].Data;

              // Differences within this resource-read threshold leave the stored value untouched.
              if (Math.Abs(corrector.Value - lensum) > ResourceBlobReader.ReadDouble(3308))
              {
                corrector.Value = lensum;
              }
            }
          }
        }
      }
      else if (toolType == ResourceStringReader.ReadString(462))
      {
        // Same flow as the X branch, using the Y correctors and Y offsets.
        if (currentMachine.Configuration.HasYCorrectors)
        {
          foreach (CorrectorValue yCorrectorValue in geometry.CorrectorValues)
          {
            if (yCorrectorValue.Number > ResourceBlobReader.ReadInt32(3316))
            {
              // The Y target adds position, holder offset, tool offset and ShiftY in the same way
              // as X.
              lensum = toolPosition.Y + toolArticle.HolderOffset.Y + tool.Offset.Y + geometry.ShiftY;

              if (!catalogFlag && ToolSettings.Current.MarkCorrectorDeviations)
              {
                if (Math.Abs(currentMachine.Configuration.Channels[yCorrectorValue.Channel - ResourceBlobReader.ReadInt32(3320)]
                      .YCorrectors[yCorrectorValue.Number - ResourceBlobReader.ReadInt32(3324)].Data.Value - lensum) >
                    currentMachine.Configuration.CorrectorTolerance)
                {
                  geometry.Deviations.Y = ResourceBlobReader.ReadDouble(3328);
                }
              }

              SingleValueData<double> corrector = currentMachine.Configuration
                .Channels[yCorrectorValue.Channel - ResourceBlobReader.ReadInt32(3336)]
                .YCorrectors[yCorrectorValue.Number - ResourceBlobReader.ReadInt32(3340)].Data;

              if (Math.Abs(corrector.Value - lensum) > ResourceBlobReader.ReadDouble(3344))
              {
                corrector.Value = lensum;
              }
            }
          }
        }
      }
      else if (toolType == ResourceStringReader.ReadString(465))
      {
        // Same flow as the X branch, using the Z correctors.
        if (currentMachine.Configuration.HasZCorrectors)
        {
          foreach (CorrectorValue zCorrectorValue in geometry.CorrectorValues)
          {
            if (zCorrectorValue.Number > ResourceBlobReader.ReadInt32(3352))
            {
              // The Z target again sums the position, holder and tool offsets with ShiftZ.
              lensum = toolPosition.Z + toolArticle.HolderOffset.Z + tool.Offset.Z + geometry.ShiftZ;

              if (!catalogFlag && ToolSettings.Current.MarkCorrectorDeviations)
              {
                if (Math.Abs(currentMachine.Configuration.Channels[zCorrectorValue.Channel - ResourceBlobReader.ReadInt32(3356)]
                      .ZCorrectors[zCorrectorValue.Number - ResourceBlobReader.ReadInt32(3360)].Data.Value - lensum) >
                    currentMachine.Configuration.CorrectorTolerance)
                {
                  geometry.Deviations.Z = ResourceBlobReader.ReadDouble(3364);
                }
              }

              SingleValueData<double> corrector = currentMachine.Configuration
                .Channels[zCorrectorValue.Channel - ResourceBlobReader.ReadInt32(3372)]
                .ZCorrectors[zCorrectorValue.Number - ResourceBlobReader.ReadInt32(3376)].Data;

              if (Math.Abs(corrector.Value - lensum) > ResourceBlobReader.ReadDouble(3380))
              {
                corrector.Value = lensum;
              }
            }
          }
        }
      }
      else if (toolType == ResourceStringReader.ReadString(1581))
      {
        // The A branch repeats the same flow for the A correctors.
        if (currentMachine.Configuration.HasACorrectors)
        {
          foreach (CorrectorValue aCorrectorValue in geometry.CorrectorValues)
          {
            if (aCorrectorValue.Number > ResourceBlobReader.ReadInt32(3388))
            {
              // For rotary A the target is the geometry shift alone; position and offsets do not
              // enter. For example, ShiftA 90 gives a target of 90.
              lensum = geometry.ShiftA;

              if (!catalogFlag && ToolSettings.Current.MarkCorrectorDeviations)
              {
                if (Math.Abs(currentMachine.Configuration.Channels[aCorrectorValue.Channel - ResourceBlobReader.ReadInt32(3392)]
                      .ACorrectors[aCorrectorValue.Number - ResourceBlobReader.ReadInt32(3396)].Data.Value - lensum) >
                    currentMachine.Configuration.CorrectorTolerance)
                {
                  // Sets the A deviation when the stored A corrector differs from ShiftA by more
                  // than CorrectorTolerance.
                  geometry.Deviations.A = ResourceBlobReader.ReadDouble(3400);
                }
              }

              SingleValueData<double> corrector = currentMachine.Configuration
                .Channels[aCorrectorValue.Channel - ResourceBlobReader.ReadInt32(3408)]
                .ACorrectors[aCorrectorValue.Number - ResourceBlobReader.ReadInt32(3412)].Data;

              if (Math.Abs(corrector.Value - lensum) > ResourceBlobReader.ReadDouble(3416))
              {
                corrector.Value = lensum;
              }
            }
          }
        }
      }
      else if (toolType == ResourceStringReader.ReadString(1610))
      {
        // The B branch uses the B correctors under the same rules as A.
        if (currentMachine.Configuration.HasBCorrectors)
        {
          foreach (CorrectorValue bCorrectorValue in geometry.CorrectorValues)
          {
            if (bCorrectorValue.Number > ResourceBlobReader.ReadInt32(3424))
            {
              // As for A, only ShiftB forms the target value.
              lensum = geometry.ShiftB;

              if (!catalogFlag && ToolSettings.Current.MarkCorrectorDeviations)
              {
                if (Math.Abs(currentMachine.Configuration.Channels[bCorrectorValue.Channel - ResourceBlobReader.ReadInt32(3428)]
                      .BCorrectors[bCorrectorValue.Number - ResourceBlobReader.ReadInt32(3432)].Data.Value - lensum) >
                    currentMachine.Configuration.CorrectorTolerance)
                {
                  geometry.Deviations.B = ResourceBlobReader.ReadDouble(3436);
                }
              }

              SingleValueData<double> corrector = currentMachine.Configuration
                .Channels[bCorrectorValue.Channel - ResourceBlobReader.ReadInt32(3444)]
                .BCorrectors[bCorrectorValue.Number - ResourceBlobReader.ReadInt32(3448)].Data;

              if (Math.Abs(corrector.Value - lensum) > ResourceBlobReader.ReadDouble(3452))
              {
                corrector.Value = lensum;
              }
            }
          }
        }
      }
      else if (toolType == ResourceStringReader.ReadString(1623))
      {
        // The C branch uses the C correctors under the same rules as A.
        if (currentMachine.Configuration.HasCCorrectors)
        {
          foreach (CorrectorValue cCorrectorValue in geometry.CorrectorValues)
          {
            if (cCorrectorValue.Number > ResourceBlobReader.ReadInt32(3460))
            {
              // As for A and B, ShiftC alone forms the target value.
              lensum = geometry.ShiftC;

              if (!catalogFlag && ToolSettings.Current.MarkCorrectorDeviations)
              {
                if (Math.Abs(currentMachine.Configuration.Channels[cCorrectorValue.Channel - ResourceBlobReader.ReadInt32(3464)]
                      .CCorrectors[cCorrectorValue.Number - ResourceBlobReader.ReadInt32(3468)].Data.Value - lensum) >
                    currentMachine.Configuration.CorrectorTolerance)
                {
                  geometry.Deviations.C = ResourceBlobReader.ReadDouble(3472);
                }
              }

              SingleValueData<double> corrector = currentMachine.Configuration
                .Channels[cCorrectorValue.Channel - ResourceBlobReader.ReadInt32(3480)]
                .CCorrectors[cCorrectorValue.Number - ResourceBlobReader.ReadInt32(3484)].Data;

              if (Math.Abs(corrector.Value - lensum) > ResourceBlobReader.ReadDouble(3488))
              {
                // Only the corrector for the current entry is written. Entries that repeat a
                // channel and number are written again in foreach order, so the last one wins.
                corrector.Value = lensum;
              }
            }
          }
        }
      }
    }
  }
}
