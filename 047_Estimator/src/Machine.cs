/*
 * Holds a machine's power ratings, marked as watts, and sums them for the estimator. Five
 * peripherals are wrapped as Peripheral objects with M codes, while Other and the spindle ratings
 * stay plain integers. GetAllPowers feeds the time-based global estimate, GetAllPeripheralPowers
 * the per-part peripheral share, and the three spindle state powers and Axis are applied per
 * movement.
 */
using System.Collections.Generic;

namespace Estimator
{
    public class Machine
    {
        public Peripheral Cooler { get; } // W

        public Peripheral Aspiration { get; } // W

        public Peripheral Sprinkle { get; } // W

        public Peripheral Pneumatic { get; } // W

        public Peripheral Command { get; } // W

        public int Other { get; } // W

        public int SpindleOP { get; } // W

        public int SpindleCOP { get; } // W

        public int SpindleInsideMatter { get; } // W

        public int SpindleOutsideMatter { get; } // W

        public int SpindleWaiting { get; } //W

        public Dictionary<string, double> Axis { get; }

        /// <summary>
        /// All values are fixed here, since no property has a setter; Axis keeps the caller's
        /// dictionary itself.
        /// </summary>
        public Machine(
            int _Cooler,
            int _Aspiration,
            int _Sprinkle,
            int _SpindleOP,
            int _SpindleCOP,
            int _Pneumatic,
            int _Command,
            int _SpindleInsideMatter,
            int _SpindleOutsideMatter,
            int _SpindleWaiting,
            Dictionary<string, double> _Axis,
            int _Other = 0)
        {
            Cooler = new Peripheral(_Cooler);
            Aspiration = new Peripheral(_Aspiration);
            // Only Sprinkle gets its own M codes; the others take Peripheral's defaults.
            Sprinkle = new Peripheral(_Sprinkle, "M8", "M9");
            Pneumatic = new Peripheral(_Pneumatic);
            Command = new Peripheral(_Command);

            Other = _Other;

            SpindleOP = _SpindleOP;
            SpindleCOP = _SpindleCOP;

            SpindleInsideMatter = _SpindleInsideMatter;
            SpindleOutsideMatter = _SpindleOutsideMatter;
            SpindleWaiting = _SpindleWaiting;

            Axis = _Axis;
        }

        /// <summary>
        /// Five peripherals plus Other, no spindle rating.
        /// </summary>
        public int GetAllPeripheralPowers()
        {
            return Cooler.Power +
            Aspiration.Power +
            Sprinkle.Power +
            Pneumatic.Power +
            Command.Power +
            Other;
        }

        public int GetAllPowers()
        {
            // Adds SpindleOP and SpindleCOP but none of the inside, outside or waiting powers.
            return Cooler.Power +
             Aspiration.Power +
             Sprinkle.Power +
             Pneumatic.Power +
             Command.Power +
             SpindleOP +
             SpindleCOP +
             Other;
        }

        public List<Peripheral> GetAllPeripherals()
        {
            return new List<Peripheral>
            {
                Cooler,
                Aspiration,
                Sprinkle,
                Pneumatic,
                Command
            };
        }
    }
}
