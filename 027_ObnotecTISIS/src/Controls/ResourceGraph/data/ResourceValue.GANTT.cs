namespace Obnotec.TISIS.Controls.ResourceGraph.data
{
    // The graph tools read a value as a point: XStart is its time, Y its value.
    public partial class ResourceValue
    {
        public double XStart
        {
            get { return Time; }
            set { Time = value; }
        }

        public double Y
        {
            get { return Value; }
            set { Value = value; }
        }
    }
}
