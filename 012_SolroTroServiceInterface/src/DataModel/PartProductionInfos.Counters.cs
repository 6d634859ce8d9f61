namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>
    /// The names the main program's production converters read the counters under: the count to reach is
    /// PartToDo, the count reached PartDone, the cycle time the last part time.
    /// </summary>
    public partial class PartProductionInfos
    {
        public int Count
        {
            get { return PartToDo; }
        }

        public int Current
        {
            get { return PartDone; }
        }

        public int ReferenceQuantity
        {
            get { return PartToDo; }
        }

        public int Quantity
        {
            get { return PartDone; }
        }

        public double CycleTime
        {
            get { return PartTime; }
        }
    }
}
