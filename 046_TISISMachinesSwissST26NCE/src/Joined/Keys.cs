// Stands in for the machine backend's parameter key names (TISIS.MachineBackend.Common.Keys), which
// stand nowhere in the source: the machine reads them as the keys of its MachineParameters. Their
// values are not determined, so each throws.
// Throwing members: Keys.Machine.SpindleRotationMinimalSpeed, Keys.Machine.SpindleClampingTimeKey,
// Keys.Machine.SpindleUnclampingTimeKey, Keys.Electricity.Workplan.ElectricitysamplingIntervalKey.
using System;

namespace TISIS.MachineBackend.Common
{
    internal static class Keys
    {
        internal static class Machine
        {
            public static string SpindleRotationMinimalSpeed => throw new NotSupportedException("SpindleRotationMinimalSpeed: target not determined");

            public static string SpindleClampingTimeKey => throw new NotSupportedException("SpindleClampingTimeKey: target not determined");

            public static string SpindleUnclampingTimeKey => throw new NotSupportedException("SpindleUnclampingTimeKey: target not determined");
        }

        internal static class Electricity
        {
            internal static class Workplan
            {
                public static string ElectricitysamplingIntervalKey => throw new NotSupportedException("ElectricitysamplingIntervalKey: target not determined");
            }
        }
    }
}
