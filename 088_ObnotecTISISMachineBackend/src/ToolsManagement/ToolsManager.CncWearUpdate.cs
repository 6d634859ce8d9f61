/*
 * Recomputes the wear values of the CNC offsets tied to a geometry for one axis, chosen by
 * comparing the direction string with resource strings, and can then write the XML files. For that
 * axis it adds the geometry's virgin-position, user-defined and calculated wear rows, multiplies
 * the sum by each offset's configured Direction, and stores the result as that offset's Wear value
 * in the shared currentMachine configuration. A branch does its work only when the configuration
 * marks its axis as specified. WriteXMLFiles runs last, after every offset has been set.
 */
using System;
using System.Xml.Serialization;
using Holders;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    public static partial class ToolsManager
    {
        #region Public Functions

        /// <summary>
        /// Mute current offset with expected cumulated moves
        /// </summary>
        /// <param name="_Geometry">Geometry to mute</param>
        /// <param name="_Direction">Move direction</param>
        /// <param name="_SaveInfosInFile">If true : update XMl configuration file with new offsets</param>
        public static void CncWearUpdate(Geometry _Geometry, string _Direction, bool _SaveInfosInFile = false)
        {
            #region Update wear offsets

            // The comparison is ordinal and case-sensitive, and a null _Direction throws here.
            // Only the first matching branch runs. If no string matches, no offset changes, but
            // the save step below still runs when requested.
            if (_Direction.Equals(ResourceStringReader.ReadString(459)))
            {
                // If Y axis exists
                if (currentMachine.Configuration.NumberOfYAxisSpecified)
                {
                    // Every offset returned for the geometry gets a value. An empty offset list
                    // leaves the configuration unchanged.
                    foreach (Offset OffsetY in _Geometry.GetOffsets())
                    {
                        // The sum does not depend on OffsetY, so each offset gets the same total,
                        // signed only by its own Direction. Example: 0.1 + 0.05 + 0.02 gives 0.17.
                        double Y = _Geometry.VirginPositionWearRow.Y
                                   + _Geometry.UserDefinedWearRow.Y
                                   + _Geometry.CalculatedWearRow.Y;
                        // Before indexing, the channel and the offset number are each shifted by a
                        // value read from the resource blob. The shifted values must fall inside
                        // Channels and OffsetsY. With a Direction of -1, the 0.17 total is stored
                        // as -0.17.
                        currentMachine.Configuration.Channels[OffsetY.Channel - ResourceBlobReader.ReadInt32(1132)].OffsetsY[OffsetY.Number - ResourceBlobReader.ReadInt32(1136)].Wear.Value =
                            Y * currentMachine.Configuration.Channels[OffsetY.Channel - ResourceBlobReader.ReadInt32(1140)].OffsetsY[OffsetY.Number - ResourceBlobReader.ReadInt32(1144)].Direction;
                    }
                }
            }
            else if (_Direction.Equals(ResourceStringReader.ReadString(462)))
            {
                // If Z axis exists
                if (currentMachine.Configuration.NumberOfZAxisSpecified)
                {
                    foreach (Offset OffsetZ in _Geometry.GetOffsets())
                    {
                        // This is the same three-row sum as in the Y branch, taken from the Z
                        // components.
                        double Z = _Geometry.VirginPositionWearRow.Z
                                   + _Geometry.UserDefinedWearRow.Z
                                   + _Geometry.CalculatedWearRow.Z;
                        // This uses the same index shifting and Direction sign as the Y branch,
                        // but with separate blob entries, so the shift can differ per axis.
                        currentMachine.Configuration.Channels[OffsetZ.Channel - ResourceBlobReader.ReadInt32(1148)].OffsetsZ[OffsetZ.Number - ResourceBlobReader.ReadInt32(1152)].Wear.Value =
                            Z * currentMachine.Configuration.Channels[OffsetZ.Channel - ResourceBlobReader.ReadInt32(1156)].OffsetsZ[OffsetZ.Number - ResourceBlobReader.ReadInt32(1160)].Direction;
                    }
                }
            }
            else if (_Direction.Equals(ResourceStringReader.ReadString(465)))
            {
                // If C axis exists
                if (currentMachine.Configuration.NumberOfCAxisSpecified)
                {
                    foreach (Offset OffsetC in _Geometry.GetOffsets())
                    {
                        // The C axis uses the Alpha components of the rows.
                        double Alpha = _Geometry.VirginPositionWearRow.Alpha
                                       + _Geometry.UserDefinedWearRow.Alpha
                                       + _Geometry.CalculatedWearRow.Alpha;
                        // Wear is the angular sum times Direction, so a Direction of 1 keeps the
                        // sign and -1 flips it.
                        currentMachine.Configuration.Channels[OffsetC.Channel - ResourceBlobReader.ReadInt32(1164)].OffsetsC[OffsetC.Number - ResourceBlobReader.ReadInt32(1168)].Wear.Value =
                            Alpha * currentMachine.Configuration.Channels[OffsetC.Channel - ResourceBlobReader.ReadInt32(1172)].OffsetsC[OffsetC.Number - ResourceBlobReader.ReadInt32(1176)].Direction;
                    }
                }
            }
            else if (_Direction.Equals(ResourceStringReader.ReadString(468)))
            {
                // If X axis exists
                if (currentMachine.Configuration.NumberOfXAxisSpecified)
                {
                    foreach (Offset OffsetX in _Geometry.GetOffsets())
                    {
                        // This is the X-component sum. The loop over offsets is identical to the
                        // other axes.
                        double X = _Geometry.VirginPositionWearRow.X
                                   + _Geometry.UserDefinedWearRow.X
                                   + _Geometry.CalculatedWearRow.X;
                        // Channel and offset indexes come from shifted values, as in the other
                        // branches.
                        currentMachine.Configuration.Channels[OffsetX.Channel - ResourceBlobReader.ReadInt32(1180)].OffsetsX[OffsetX.Number - ResourceBlobReader.ReadInt32(1184)].Wear.Value =
                            X * currentMachine.Configuration.Channels[OffsetX.Channel - ResourceBlobReader.ReadInt32(1188)].OffsetsX[OffsetX.Number - ResourceBlobReader.ReadInt32(1192)].Direction;
                    }
                }
            }
            else if (_Direction.Equals(ResourceStringReader.ReadString(471)))
            {
                // If B axis exists
                if (currentMachine.Configuration.NumberOfBAxisSpecified)
                {
                    foreach (Offset OffsetB in _Geometry.GetOffsets())
                    {
                        // The B axis uses the Beta components of the rows.
                        double Beta = _Geometry.VirginPositionWearRow.Beta
                                      + _Geometry.UserDefinedWearRow.Beta
                                      + _Geometry.CalculatedWearRow.Beta;
                        // The Beta sum is stored with the same sign handling as the other axes.
                        currentMachine.Configuration.Channels[OffsetB.Channel - ResourceBlobReader.ReadInt32(1196)].OffsetsB[OffsetB.Number - ResourceBlobReader.ReadInt32(1200)].Wear.Value =
                            Beta * currentMachine.Configuration.Channels[OffsetB.Channel - ResourceBlobReader.ReadInt32(1204)].OffsetsB[OffsetB.Number - ResourceBlobReader.ReadInt32(1208)].Direction;
                    }
                }
            }

            #endregion

            // If expected file modification
            if (_SaveInfosInFile)
            {                
                // Called only after all offsets for the matched axis have been assigned, so the
                // file receives the complete set of new values.
                WriteXMLFiles();
            }
        }
        #endregion
    }
}
