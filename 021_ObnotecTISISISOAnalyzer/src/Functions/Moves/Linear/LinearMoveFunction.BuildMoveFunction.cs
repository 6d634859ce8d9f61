/*
 * Builds and configures a move function for a linear-move block from the current interpretation
 * state. BuildMoveFunction first picks the function kind from a mode value read through
 * InstanceHolder806 and SingletonHolder1223. That kind is either the function SingletonHolder1005
 * returns or a clockwise or counter-clockwise circular function, and the result is null when
 * neither case matches. A chosen function gets the block of the NormalLinearMove and a value read
 * through InstanceHolder434. Then, depending on a selector read through InstanceHolder10111, it
 * resolves two motion axes and writes two signed values into the collection StaticHolder052
 * returns. Each value is a position reading plus a vector reading, or in vector-only mode the
 * vector reading alone.
 */
using System;
using System.Windows;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    public abstract partial class LinearMoveFunction : MoveFunction
    {
        /// <summary>
        /// Returns null when the mode matches neither the zero case nor the circular case. In that
        /// case no block, InstanceHolder887 value or axis entry is set, so callers must handle a
        /// null result.
        /// </summary>
        private MoveFunction BuildMoveFunction(InterpretationDataChannel data, MachineDefinition machine)
        {
            // Starts as null so that an unmatched mode falls through the null check below and is
            // returned as null.
            MoveFunction function = null;
            // The `as` cast gives null when the looked-up object is not a NormalLinearMove. That
            // only skips the block assignment further down; it does not fail here.
            NormalLinearMove nmove = InstanceHolder0832.Invoke(InstanceHolder1111.Invoke(data), EmbeddedDataReader.ReadInt32(120984)) as NormalLinearMove;
            // Read once and used by all seven selector branches. When it is true, each axis value
            // is built from the vector reading alone and the position is not read at all.
            bool vectorOnly = SingletonHolder068.Invoke(data);
            // The mode is compared with the literal 0 here and with an embedded integer in the
            // next test. Any other mode leaves function null.
            if (SingletonHolder1223.Invoke(InstanceHolder806.Invoke(data)) == 0)
            {
                // Zero mode takes the function from SingletonHolder1005 with no further
                // kind-specific setup, unlike the circular case.
                function = SingletonHolder1005.Call();
            }
            else if ((int)SingletonHolder1223.Invoke(InstanceHolder806.Invoke(data)) == EmbeddedDataReader.ReadInt32(120988))
            {
                // Circular mode splits on the direction read from the same InstanceHolder806
                // result. Any direction other than CW takes the counter-clockwise path.
                if (CircularDirectionReader.Invoke(InstanceHolder806.Invoke(data)) == EnumCircularDirection.CW)
                {
                    // The clockwise function comes from SelfHolder0732 and is cast to
                    // CWCircularMoveFunction for the next call.
                    function = SelfHolder0732.Call();
                    // BothHolder06 receives the typed function together with a value that
                    // InstanceHolder0843 wraps under resource string 9101, built from the Holder56
                    // reading. The counter-clockwise path does the same with the same resource
                    // name.
                    BothHolder06.Invoke(function as CWCircularMoveFunction, InstanceHolder0843.Call(StringResources.ReadString(9101), Holder56.Invoke(InstanceHolder806.Invoke(data)), null));
                }
                else
                {
                    // The counter-clockwise function comes from SingletonHolder0533 and is cast to
                    // CCWCircularMoveFunction below.
                    function = SingletonHolder0533.Call();
                    // Mirrors the clockwise setup, so both directions carry a value named by
                    // resource string 9101.
                    BothHolder06.Invoke(function as CCWCircularMoveFunction, InstanceHolder0843.Call(StringResources.ReadString(9101), Holder56.Invoke(InstanceHolder806.Invoke(data)), null));
                }
            }
            // Everything below is skipped when no function was chosen. A null result therefore
            // carries neither a block, nor the InstanceHolder887 value, nor axis entries.
            if (function != null)
            {
                // Only a NormalLinearMove supplies a block; for any other move type no block is
                // assigned here.
                if (nmove != null)
                {
                    // StaticHolder0292 assigns to the function the block that Sentinel52 reads
                    // from the move.
                    StaticHolder0292.AssignBlock(function, Sentinel52.Invoke(nmove));
                }
                // Runs for every chosen function, before the selector tests and independent of
                // them, so this value is set even when no selector branch matches. It is wrapped
                // under resource string 8338 from the InstanceHolder434 reading.
                InstanceHolder887.Invoke(function, InstanceHolder0843.Call(StringResources.ReadString(8338), InstanceHolder434.Invoke(InstanceHolder806.Invoke(data)), null));
                // Declared once outside the branches. Because position and vector are passed by
                // ref, they must be definitely assigned first, which is why each computation
                // assigns them immediately before its call.
                Point position;
                Vector vector;
                // The selector read through InstanceHolder10111 is tested against seven embedded
                // integers in turn, and the first match wins. A value that matches none writes no
                // axis entries, but the function is still returned. The branches share one shape
                // and differ only in the two axis directions, the sign constants and the resource
                // keys used when storing.
                if ((int)InstanceHolder10111.Invoke(data) == EmbeddedDataReader.ReadInt32(120992))
                {
                    // Each lookup returns a Tuple<int, Axis> for the requested axis direction from
                    // the interpretation data.
                    Tuple<int, Axis> firstmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(120996));
                    Tuple<int, Axis> secondmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(121000));
                    // SelfInstanceHolder119 takes the Axis from each tuple; the int element is not
                    // used in this method.
                    Axis first = SelfInstanceHolder119.Invoke(firstmotionaxis);
                    Axis second = SelfInstanceHolder119.Invoke(secondmotionaxis);
                    // The sign is one of two embedded integers, chosen by the bool
                    // InstanceHolder044 returns for the axis. It multiplies the whole sum, so the
                    // position part and the vector part change together.
                    int firstsign = InstanceHolder044.Invoke(first) ? EmbeddedDataReader.ReadInt32(121008) : EmbeddedDataReader.ReadInt32(121004);
                    int secondsign = InstanceHolder044.Invoke(second) ? EmbeddedDataReader.ReadInt32(121016) : EmbeddedDataReader.ReadInt32(121012);
                    double firstvalue;
                    // Worked example: with a position reading r = 10.0, a vector reading of 2.5
                    // and a sign s, the value is (10.0 + 2.5) * s = 12.5 * s. In vector-only mode
                    // it is 2.5 * s.
                    if (!vectorOnly)
                    {
                        // Both position and vector come from the object that SingletonHolder0274
                        // returns for the InstanceHolder806 reading.
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        // The first value reads the position through DoubleFromVectorReader and
                        // the vector through Sentinel80. The second value uses Holder95 and
                        // InstanceHolder045 instead, so the two values come from different
                        // readings of the same position and vector.
                        double r = DoubleFromVectorReader.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = (r + Sentinel80.Call(ref vector)) * firstsign;
                    }
                    else
                    {
                        // In vector-only mode only the vector is fetched, so
                        // DoubleFromVectorReader is never called on this path.
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = Sentinel80.Call(ref vector) * firstsign;
                    }
                    double secondvalue;
                    if (!vectorOnly)
                    {
                        // Position and vector are fetched again instead of reused. The earlier
                        // calls took them by ref, so fetching again keeps the second value from
                        // depending on anything those calls left in the locals.
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        double r = Holder95.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = (r + InstanceHolder045.Call(ref vector)) * secondsign;
                    }
                    else
                    {
                        // Vector-only counterpart: Holder95 is skipped and only InstanceHolder045
                        // contributes, multiplied by secondsign.
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = InstanceHolder045.Call(ref vector) * secondsign;
                    }
                    // InstanceHolder0843 wraps each value with a resource string as its name, and
                    // InstanceHolder0803 stores it in the StaticHolder052 collection under a
                    // resource-string key. Here the first value uses 3165 for both key and name.
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(3165), InstanceHolder0843.Call(StringResources.ReadString(3165), firstvalue, null));
                    // The second value is stored after the first, with 2879 as both key and name.
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(2879), InstanceHolder0843.Call(StringResources.ReadString(2879), secondvalue, null));
                }
                else if ((int)InstanceHolder10111.Invoke(data) == EmbeddedDataReader.ReadInt32(121020))
                {
                    // Second selector case: the first value is stored under key and name 2879, and
                    // the second under 2873.
                    Tuple<int, Axis> firstmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(121024));
                    Tuple<int, Axis> secondmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(121028));
                    Axis first = SelfInstanceHolder119.Invoke(firstmotionaxis);
                    Axis second = SelfInstanceHolder119.Invoke(secondmotionaxis);
                    // Each branch reads its own pair of sign constants, so a sign in one case does
                    // not follow from a sign in another.
                    int firstsign = InstanceHolder044.Invoke(first) ? EmbeddedDataReader.ReadInt32(121036) : EmbeddedDataReader.ReadInt32(121032);
                    int secondsign = InstanceHolder044.Invoke(second) ? EmbeddedDataReader.ReadInt32(121044) : EmbeddedDataReader.ReadInt32(121040);
                    double firstvalue;
                    if (!vectorOnly)
                    {
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        double r = DoubleFromVectorReader.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = (r + Sentinel80.Call(ref vector)) * firstsign;
                    }
                    else
                    {
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = Sentinel80.Call(ref vector) * firstsign;
                    }
                    double secondvalue;
                    if (!vectorOnly)
                    {
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        double r = Holder95.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = (r + InstanceHolder045.Call(ref vector)) * secondsign;
                    }
                    else
                    {
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = InstanceHolder045.Call(ref vector) * secondsign;
                    }
                    // Written in the same order as the first case: the first value, then the
                    // second.
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(2879), InstanceHolder0843.Call(StringResources.ReadString(2879), firstvalue, null));
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(2873), InstanceHolder0843.Call(StringResources.ReadString(2873), secondvalue, null));
                }
                else if ((int)InstanceHolder10111.Invoke(data) == EmbeddedDataReader.ReadInt32(121048))
                {
                    // Third case: the first value is stored under 2873 and the second under 3165,
                    // with matching names.
                    Tuple<int, Axis> firstmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(121052));
                    Tuple<int, Axis> secondmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(121056));
                    Axis first = SelfInstanceHolder119.Invoke(firstmotionaxis);
                    Axis second = SelfInstanceHolder119.Invoke(secondmotionaxis);
                    int firstsign = InstanceHolder044.Invoke(first) ? EmbeddedDataReader.ReadInt32(121064) : EmbeddedDataReader.ReadInt32(121060);
                    int secondsign = InstanceHolder044.Invoke(second) ? EmbeddedDataReader.ReadInt32(121072) : EmbeddedDataReader.ReadInt32(121068);
                    double firstvalue;
                    if (!vectorOnly)
                    {
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        double r = DoubleFromVectorReader.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = (r + Sentinel80.Call(ref vector)) * firstsign;
                    }
                    else
                    {
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = Sentinel80.Call(ref vector) * firstsign;
                    }
                    double secondvalue;
                    if (!vectorOnly)
                    {
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        double r = Holder95.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = (r + InstanceHolder045.Call(ref vector)) * secondsign;
                    }
                    else
                    {
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = InstanceHolder045.Call(ref vector) * secondsign;
                    }
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(2873), InstanceHolder0843.Call(StringResources.ReadString(2873), firstvalue, null));
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(3165), InstanceHolder0843.Call(StringResources.ReadString(3165), secondvalue, null));
                }
                else if ((int)InstanceHolder10111.Invoke(data) == EmbeddedDataReader.ReadInt32(121076))
                {
                    // Fourth case: the store keys are 2873 and 3165, and the wrapped values take
                    // their names from 3165 and 2876.
                    Tuple<int, Axis> firstmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(121080));
                    Tuple<int, Axis> secondmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(121084));
                    Axis first = SelfInstanceHolder119.Invoke(firstmotionaxis);
                    Axis second = SelfInstanceHolder119.Invoke(secondmotionaxis);
                    int firstsign = InstanceHolder044.Invoke(first) ? EmbeddedDataReader.ReadInt32(121092) : EmbeddedDataReader.ReadInt32(121088);
                    int secondsign = InstanceHolder044.Invoke(second) ? EmbeddedDataReader.ReadInt32(121100) : EmbeddedDataReader.ReadInt32(121096);
                    double firstvalue;
                    if (!vectorOnly)
                    {
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        double r = DoubleFromVectorReader.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = (r + Sentinel80.Call(ref vector)) * firstsign;
                    }
                    else
                    {
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = Sentinel80.Call(ref vector) * firstsign;
                    }
                    double secondvalue;
                    if (!vectorOnly)
                    {
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        double r = Holder95.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = (r + InstanceHolder045.Call(ref vector)) * secondsign;
                    }
                    else
                    {
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = InstanceHolder045.Call(ref vector) * secondsign;
                    }
                    // The first value is stored under key 2873 but wrapped with the name 3165.
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(2873), InstanceHolder0843.Call(StringResources.ReadString(3165), firstvalue, null));
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(3165), InstanceHolder0843.Call(StringResources.ReadString(2876), secondvalue, null));
                }
                else if ((int)InstanceHolder10111.Invoke(data) == EmbeddedDataReader.ReadInt32(121104))
                {
                    // Fifth case: keys 2873 and 3165, with wrapped names 2879 and 2876.
                    Tuple<int, Axis> firstmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(121108));
                    Tuple<int, Axis> secondmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(121112));
                    Axis first = SelfInstanceHolder119.Invoke(firstmotionaxis);
                    Axis second = SelfInstanceHolder119.Invoke(secondmotionaxis);
                    int firstsign = InstanceHolder044.Invoke(first) ? EmbeddedDataReader.ReadInt32(121120) : EmbeddedDataReader.ReadInt32(121116);
                    int secondsign = InstanceHolder044.Invoke(second) ? EmbeddedDataReader.ReadInt32(121128) : EmbeddedDataReader.ReadInt32(121124);
                    double firstvalue;
                    if (!vectorOnly)
                    {
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        double r = DoubleFromVectorReader.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = (r + Sentinel80.Call(ref vector)) * firstsign;
                    }
                    else
                    {
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = Sentinel80.Call(ref vector) * firstsign;
                    }
                    double secondvalue;
                    if (!vectorOnly)
                    {
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        double r = Holder95.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = (r + InstanceHolder045.Call(ref vector)) * secondsign;
                    }
                    else
                    {
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = InstanceHolder045.Call(ref vector) * secondsign;
                    }
                    // The first value is stored under key 2873 and named 2879; the second is
                    // stored under 3165 and named 2876.
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(2873), InstanceHolder0843.Call(StringResources.ReadString(2879), firstvalue, null));
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(3165), InstanceHolder0843.Call(StringResources.ReadString(2876), secondvalue, null));
                }
                else if ((int)InstanceHolder10111.Invoke(data) == EmbeddedDataReader.ReadInt32(121132))
                {
                    // Sixth case: keys 2873 and 3165, with wrapped names 2876 and 2873.
                    Tuple<int, Axis> firstmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(121136));
                    Tuple<int, Axis> secondmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(121140));
                    Axis first = SelfInstanceHolder119.Invoke(firstmotionaxis);
                    Axis second = SelfInstanceHolder119.Invoke(secondmotionaxis);
                    int firstsign = InstanceHolder044.Invoke(first) ? EmbeddedDataReader.ReadInt32(121148) : EmbeddedDataReader.ReadInt32(121144);
                    int secondsign = InstanceHolder044.Invoke(second) ? EmbeddedDataReader.ReadInt32(121156) : EmbeddedDataReader.ReadInt32(121152);
                    double firstvalue;
                    if (!vectorOnly)
                    {
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        double r = DoubleFromVectorReader.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = (r + Sentinel80.Call(ref vector)) * firstsign;
                    }
                    else
                    {
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = Sentinel80.Call(ref vector) * firstsign;
                    }
                    double secondvalue;
                    if (!vectorOnly)
                    {
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        double r = Holder95.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = (r + InstanceHolder045.Call(ref vector)) * secondsign;
                    }
                    else
                    {
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = InstanceHolder045.Call(ref vector) * secondsign;
                    }
                    // The stored names here are 2876 for the first value and 2873 for the second.
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(2873), InstanceHolder0843.Call(StringResources.ReadString(2876), firstvalue, null));
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(3165), InstanceHolder0843.Call(StringResources.ReadString(2873), secondvalue, null));
                }
                else if ((int)InstanceHolder10111.Invoke(data) == EmbeddedDataReader.ReadInt32(121160))
                {
                    // Seventh case: keys 2873 and 3165, with wrapped names 2876 and 3165.
                    Tuple<int, Axis> firstmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(121164));
                    Tuple<int, Axis> secondmotionaxis = InstanceHolder275.Invoke(data, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(121168));
                    Axis first = SelfInstanceHolder119.Invoke(firstmotionaxis);
                    Axis second = SelfInstanceHolder119.Invoke(secondmotionaxis);
                    int firstsign = InstanceHolder044.Invoke(first) ? EmbeddedDataReader.ReadInt32(121176) : EmbeddedDataReader.ReadInt32(121172);
                    int secondsign = InstanceHolder044.Invoke(second) ? EmbeddedDataReader.ReadInt32(121184) : EmbeddedDataReader.ReadInt32(121180);
                    double firstvalue;
                    if (!vectorOnly)
                    {
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        double r = DoubleFromVectorReader.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = (r + Sentinel80.Call(ref vector)) * firstsign;
                    }
                    else
                    {
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        firstvalue = Sentinel80.Call(ref vector) * firstsign;
                    }
                    double secondvalue;
                    if (!vectorOnly)
                    {
                        position = SingletonHolder0613.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        double r = Holder95.Call(ref position);
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = (r + InstanceHolder045.Call(ref vector)) * secondsign;
                    }
                    else
                    {
                        vector = InstanceHolder118.Invoke(SingletonHolder0274.Invoke(InstanceHolder806.Invoke(data)));
                        secondvalue = InstanceHolder045.Call(ref vector) * secondsign;
                    }
                    // Only the second entry has a key that matches its wrapped name in this case.
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(2873), InstanceHolder0843.Call(StringResources.ReadString(2876), firstvalue, null));
                    InstanceHolder0803.Invoke(StaticHolder052.Invoke(function), StringResources.ReadString(3165), InstanceHolder0843.Call(StringResources.ReadString(3165), secondvalue, null));
                }
            }
            // Returns the configured function, or null when the mode matched neither the zero case
            // nor the circular case.
            return function;
        }
    }
}
