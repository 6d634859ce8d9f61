/*
 * Builds the punch output for the action table's channel 11 and does nothing unless that key is
 * present. StartPunches writes a fixed header block to Hope.csv beside the executing assembly,
 * then one row per movement with its computed axis position. CreatePunches collects each channel's
 * Movimiento movements and passes them to ProgramGenerator.BuildMovements channel by channel,
 * carrying the final W and U of one channel into the next. It returns a copy of the table with the
 * generated movements in place of the originals, and logs each generated position to
 * parameters_trajectory.ini.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using MeldeRix;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    public partial class TrajectoryComputer
    {
        /// <summary>
        /// Rows are written in channel enumeration order, then in movement order within each
        /// channel.
        /// </summary>
        private void StartPunches(Dictionary<int, List<MachineAction>> actions)
        {
            if (actions.Any(x => x.Key == 11))
            {
                string name = @"Hope";
                double a = 140;
                double r = 15;
                List<string> _values = new List<string>();

                String _aux = "x;y;z;ch1;ch2;ch3\r\n";
                _values.Add(_aux);

                _aux = "-1;-1.000;-1.000;\r\n";
                _values.Add(_aux);

                _aux = "-1;-1.000;-1.000;\r\n";
                _values.Add(_aux);

                _aux = "-1;-1.000;-1.000;\r\n";
                _values.Add(_aux);

                _aux = "-1;-1.000;-1.000;" + name + "\r\n";
                _values.Add(_aux);

                _aux = "-1;-1.000;-1.000;\r\n";
                _values.Add(_aux);

                // With a = 140 this row reads "-1;70.000;100.000;", and the next row, with r = 15,
                // reads "-1;15.000;135.000;". N3 gives three decimals using the current culture's
                // separators.
                _aux = String.Format("-1;{0:N3};100.000;\r\n", 0.5 * a);
                _values.Add(_aux);

                _aux = String.Format("-1;{0:N3};135.000;\r\n", r);
                _values.Add(_aux);

                foreach (KeyValuePair<int, List<MachineAction>> keyValuePair in actions)
                {
                    foreach (MachineAction action in keyValuePair.Value)
                    {
                        if (action is Movement)
                        {
                            Movement punch = action as Movement;
                            AxisVector origin = AxisRotator.ComputeAxisVector(action as Movement);

                            // Both branches write W before U. An inactive movement keeps its Y, Z,
                            // W and U but gets -1.000 in the first column, because the format
                            // never references argument 0.
                            if (punch.Activo)
                            {
                                _aux = String.Format("{0:N3};{1:N3};{2:N3};{3:N3};{4:N3};\r\n",
                                       origin.X, origin.Y, origin.Z, origin.W, origin.U);
                            }
                            else
                            {
                                _aux = String.Format("-1.000;{1:N3};{2:N3};{3:N3};{4:N3};\r\n",
                                       origin.X, origin.Y, origin.Z, origin.W, origin.U);
                            }

                            _values.Add(_aux);
                        }
                    }
                }

                _aux = "-1;-1.000;-1.000;\r\n";
                _values.Add(_aux);

                // Create truncates an existing file, so nothing from a previous run remains.
                using (var fs = File.Open(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"Hope.csv"), FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    foreach (string write in _values)
                    {
                        // The encoding writes no byte-order mark, so the file starts directly with
                        // the header row.
                        byte[] info = new UTF8Encoding(false).GetBytes(write);
                        fs.Write(info, 0, info.Length);
                    }
                    fs.Close();
                }
            }
        }

        private Dictionary<int, List<MachineAction>> CreatePunches(Dictionary<int, List<MachineAction>> actions)
        {
            // The copy shares its channel lists with the input. Channels are only replaced with
            // new lists below and never edited in place, so the caller's lists keep their
            // contents.
            Dictionary<int, List<MachineAction>> result = new Dictionary<int, List<MachineAction>>(actions);
            
            if (actions.Any(x => x.Key == 11))
            {
                // Every channel gets an entry, even one with no Movimiento movements, so the loop
                // below visits all channels.
                Dictionary<int, List<Movement>> punches = new Dictionary<int, List<Movement>>();

                Movement delta = null;
                foreach (KeyValuePair<int, List<MachineAction>> keyValuePair in actions)
                {
                    if (!punches.ContainsKey(keyValuePair.Key))
                    {
                        punches.Add(keyValuePair.Key, new List<Movement>());
                    }

                    List<Movement> punch = punches[keyValuePair.Key];
                    
                    foreach (MachineAction action in keyValuePair.Value)
                    {
                        Movement movement = action as Movement;

                        if (movement != null)
                        {
                            if (movement.Movimiento)
                            {
                                punch.Add(movement);
                            }
                        }
                    }

                    // delta comes from the first channel enumerated that has a Movimiento
                    // movement.
                    if (delta == null && punch.Count > 0)
                    {
                        delta = punch[0]; 
                    }
                }

                // With no Movimiento movement in any channel there is nothing to punch.
                if (delta == null)
                {
                    return result;
                }

                ProgramGenerator pc = new ProgramGenerator();
                // This renames a movement that also sits in the caller's table, because delta is
                // taken from that table and not copied.
                delta.Name = @"Hope";
                pc.LoadPrograms(delta.Name, this.currentTrajectoryId);

                string parameters = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"parameters_trajectory.ini");
                // The first channel's starting W and U come from delta and are read with
                // ReadAxisVector rather than computed.
                AxisVector last = AxisRotator.ReadAxisVector(delta);
                double z = last.W;
                double x = last.U;
                
                double f = 1000;
                Vector p1 = new Vector(0, 0, 1000);

                double distance = 15;

                using (var fs = File.Open(parameters, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    foreach (KeyValuePair<int, List<Movement>> keyValuePair in punches)
                    {
                        // Feed 1000, p1 = (0, 0, 1000) and distance 15 are the same for every
                        // channel, and only x and z change between calls. Channels with empty
                        // lists are still passed in.
                        List<Movement> movements = pc.BuildMovements(keyValuePair.Value, Unit.MILLIMETERS, f, p1, x, z, distance);

                        if (movements.Count > 0)
                        {
                            // The last generated movement's W and U become the start for the next
                            // channel, so the order in which channels are enumerated shapes the
                            // output.
                            AxisVector end = AxisRotator.ComputeAxisVector(movements.ElementAt(movements.Count - 1));
                            z = end.W;
                            x = end.U;

                            // A channel whose BuildMovements result is empty keeps its original
                            // actions in result.
                            result[keyValuePair.Key] = new List<MachineAction>();

                            foreach (Movement movement in movements)
                            {
                                result[keyValuePair.Key].Add(movement);

                                AxisVector position = AxisRotator.ComputeAxisVector(movement);
                                // Columns here are X, Y, Z, U, W, while Hope.csv writes W before
                                // U.
                                string write = String.Format("{0:N3};{1:N3};{2:N3};{3:N3};{4:N3};\r\n",
                                               position.X, position.Y, position.Z, position.U, position.W);
                                byte[] info = new UTF8Encoding(false).GetBytes(write);
                                fs.Write(info, 0, info.Length);
                            }

                            // A blank line ends each channel's block.
                            byte[] separator = new UTF8Encoding(false).GetBytes("\r\n");
                            fs.Write(separator, 0, separator.Length);
                        }
                    }
                    fs.Close();
                }
            }
            
            // Without key 11 this returns the unchanged copy.
            return result;
        }
    }
}
