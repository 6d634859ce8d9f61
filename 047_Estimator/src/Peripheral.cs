/*
 * A fixed power rating tied to start and end M codes and a channel, defaulting to M10, M2 and
 * channel 1.
 */
namespace Estimator
{
    public class Peripheral
    {
        public int Power { get; }
        public string StartMCode { get; }
        public string EndMCode { get; }
        public int Channel { get; }

        public Peripheral(int _Power, string _StartMCode = "M10", string _EndMCode = "M2", int _Channel = 1)
        {
            Power = _Power;
            StartMCode = _StartMCode;
            EndMCode = _EndMCode;
            Channel = _Channel;
        }
    }
}
