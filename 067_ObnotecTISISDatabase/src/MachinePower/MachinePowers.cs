/*
 * Holds one integer power figure for each machine consumer and spindle state, all freely settable.
 * A new instance starts with 350 for every spindle entry, 100 for aspiration, 50 for pneumatic,
 * and 30 for cooler, sprinkle, command and other.
 */
namespace Obnotec.TISIS.Database.MachinePower
{
    public class MachinePowers
    {
        public MachinePowers()
        {
            this.Cooler = 30;
            this.Aspiration = 100;
            this.Sprinkle = 30;
            this.SpindleOP = 350;
            this.SpindleCOP = 350;
            this.Pneumatic = 50;
            this.Command = 30;
            this.Other = 30;
            this.SpindleInsideMatter = 350;
            this.SpindleOutsideMatter = 350;
            this.SpindleWaiting = 350;
        }

        public int Cooler { get; set; }
        public int Aspiration { get; set; }
        public int Sprinkle { get; set; }
        public int SpindleOP { get; set; }
        public int SpindleCOP { get; set; }
        public int Pneumatic { get; set; }
        public int Command { get; set; }
        public int Other { get; set; }
        public int SpindleInsideMatter { get; set; }
        public int SpindleOutsideMatter { get; set; }
        public int SpindleWaiting { get; set; }
    }
}
