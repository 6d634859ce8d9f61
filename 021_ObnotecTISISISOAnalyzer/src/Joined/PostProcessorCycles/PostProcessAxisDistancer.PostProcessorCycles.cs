// Reference axis number of the post-processor cycles (G935_PP_WaveTurning): the variable G935_WaveTurning reads
// for the same register names (ReadCurrentX); its number and default stay behind the throwing reader.
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static class PostProcessAxisDistancer
    {
        internal static double GetReferenceAxis(MacroFunctionBase _Function)
        {
            return ServiceLocator.QueueHolder.Evaluate(ServiceLocator.InstanceHolder0392.GetContext(_Function), ServiceLocator.EmbeddedDataReader.ReadInt32(192884), ServiceLocator.EmbeddedDataReader.ReadDouble(192888), ServiceLocator.EmbeddedDataReader.ReadInt32(192896) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192900) != 0);
        }
    }
}
