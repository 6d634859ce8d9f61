/*
 * Holds a pilot point's two double coordinates in a plain mutable object whose properties read and
 * write the backing fields directly, with no validation.
 */
namespace Obnotec.TISIS.Database
{
    public class MachineGeometryParameter
    {
        private double pilotPointFirstCoordinate;

        private double pilotPointSecondCoordinate;

        /// <summary>
        /// Both coordinates stay at 0.0 until their setters are called.
        /// </summary>
        public MachineGeometryParameter()
        {
        }

        public double PilotPointFirstCoordinate
        {
            get
            {
                return this.pilotPointFirstCoordinate;
            }
            set
            {
                this.pilotPointFirstCoordinate = value;
            }
        }

        public double PilotPointSecondCoordinate
        {
            get
            {
                return this.pilotPointSecondCoordinate;
            }
            set
            {
                this.pilotPointSecondCoordinate = value;
            }
        }
    }
}
