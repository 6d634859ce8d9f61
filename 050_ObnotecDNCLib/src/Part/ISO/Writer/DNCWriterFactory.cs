/*
 * Chooses which DNCWriterBase to use, either from a part file or from a machine type.
 * GetWriterForFile feeds the file through three calls in a row and returns the last result.
 * GetWriterForMachineType turns the enum into an int and tests it against codes read from
 * MachineTypeCodes, some with small offsets added, and returns the writer of the first test that
 * matches. The class is static and holds no state of its own, so the two methods can be called in
 * any order.
 */
using Singletons;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Writer
{

    public static class DNCWriterFactory
    {

        /// <summary>
        /// Kestrel runs on the file first, its result goes into Lantern, and Lantern's result goes
        /// into ValueHolder125, whose writer is returned unchanged.
        /// </summary>
        public static DNCWriterBase GetWriterForFile(PartFile _File)
        {
            return ValueHolder125.Invoke(Lantern.Invoke(Kestrel.Invoke(_File)));
        }

        public static DNCWriterBase GetWriterForMachineType(EnumMachineType _MachineType)
        {
            // Comparing plain ints lets the tests below do arithmetic on the looked-up codes, such
            // as Value(1976) + 3.
            int code = (int)_MachineType;

            // Tests run top to bottom and the first hit returns, so if two tests ever produced the
            // same number, only the earlier one could be reached.
            if (code == MachineTypeCodes.Value(1860))
                return Tansy.Invoke();
            if (code == MachineTypeCodes.Value(1864))
                return Holder057.Invoke();
            if (code == MachineTypeCodes.Value(1868))
                return StaticHolder007.Invoke();
            if (code == MachineTypeCodes.Value(1880))
                return ValueHolder70.Invoke();
            if (code == MachineTypeCodes.Value(1884))
                return Oasis.Invoke();
            if (code == MachineTypeCodes.Value(1964))
                return SingletonHolder121.Invoke();
            if (code == MachineTypeCodes.Value(1972))
                return SelfInstanceHolder073.Invoke();
            if (code == MachineTypeCodes.Value(1892))
                return StaticHolder025.Invoke();
            if (code == MachineTypeCodes.Value(1900))
                return ValueHolder68.Invoke();
            if (code == MachineTypeCodes.Value(1904))
                return SelfInstanceHolder090.Invoke();
            if (code == MachineTypeCodes.Value(1976))
                return SentinelHolder0802.Invoke();
            // Offset codes: if Value(1976) were 50, a code of 53 would pick ValueHolder95 and a
            // code of 54 would pick ValueHolder33.
            if (code == MachineTypeCodes.Value(1976) + 3)
                return ValueHolder95.Invoke();
            if (code == MachineTypeCodes.Value(1976) + 4)
                return ValueHolder33.Invoke();
            if (code == MachineTypeCodes.Value(1904) + 1)
                return Sentinel088.Invoke();
            if (code == MachineTypeCodes.Value(1904) + 2)
                return Sentinel023.Invoke();
            if (code == MachineTypeCodes.Value(1908))
                return Holder02.Invoke();
            if (code == MachineTypeCodes.Value(1988))
                return Sentinel010.Invoke();
            if (code == MachineTypeCodes.Value(1992))
                return Holder51.Invoke();
            if (code == MachineTypeCodes.Value(1912))
                return Holder26.Invoke();
            if (code == MachineTypeCodes.Value(1924))
                return Holder59.Invoke();
            if (code == MachineTypeCodes.Value(1932))
                return Zircon.Invoke();
            if (code == MachineTypeCodes.Value(1984))
                return SelfInstanceHolder108.Invoke();
            if (code == MachineTypeCodes.Value(1928))
                return SingletonHolder009.Invoke();
            if (code == MachineTypeCodes.Value(1996))
                return Holder113.Invoke();
            if (code == MachineTypeCodes.Value(1940))
                return SingletonHolder057.Invoke();
            if (code == MachineTypeCodes.Value(1944))
                return Vesper.Invoke();
            if (code == MachineTypeCodes.Value(1948))
                return SentinelHolder0622.Invoke();
            if (code == MachineTypeCodes.Value(1952))
                return SingletonHolder108.Invoke();
            if (code == MachineTypeCodes.Value(1968))
                return Holder34.Invoke();
            if (code == MachineTypeCodes.Value(1840))
                return SingletonHolder105.Invoke();
            if (code == MachineTypeCodes.Value(1844))
                return Holder004.Invoke();
            if (code == MachineTypeCodes.Value(1848))
                return SingletonHolder088.Invoke();
            if (code == MachineTypeCodes.Value(1856))
                return Holder116.Invoke();
            if (code == MachineTypeCodes.Value(1888))
                return Agate.Invoke();

            // Any code that no test matches, including enum values not listed above, gets Rowan's
            // writer.
            return Rowan.Invoke();
        }

    }

}
