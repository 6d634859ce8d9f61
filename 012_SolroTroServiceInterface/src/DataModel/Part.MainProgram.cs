namespace SolroTro.ServiceInterface.DataModel
{
    public partial class Part
    {
        /// <summary>The part's id in the machine service (PartID).</summary>
        public long ServiceID
        {
            get { return PartID; }
        }
    }
}
