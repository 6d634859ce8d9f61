/*
 * Decides whether a circular move is allowed for an axis on an interpretation channel. It returns
 * a default flag unless a specific pairing of axis name and plane overrides it. Axis name and
 * plane are read through helper lookups, and the embedded integer table supplies both the plane
 * values to match and the flags, so nothing is kept between calls.
 */
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
    /// <summary>
    /// This class represents circular moves.
    /// </summary>
    public abstract partial class CircularMoveFunction : MoveFunction
    {
        private bool IsCircularMoveAllowed(InterpretationDataChannel interpretationDataChannel, Axis axis)
        {
            // This is the default answer. It is kept when the axis name matches no branch or its
            // plane is not listed. Any nonzero stored integer counts as true.
            var result = EmbeddedDataReader.ReadInt32(119184) != 0;
            var axisName = InstanceHolder345.Get(axis);

            // The branches are exclusive: only the first matching name applies, and the plane is
            // read only inside that branch.
            if (InstanceHolder992.AreEqual(axisName, StringResources.ReadString(3165)))
            {
                var plane = (int)InstanceHolder10111.Get(interpretationDataChannel);
                if (plane == EmbeddedDataReader.ReadInt32(119192) ||
                    plane == EmbeddedDataReader.ReadInt32(119196) ||
                    plane == EmbeddedDataReader.ReadInt32(119200) ||
                    plane == EmbeddedDataReader.ReadInt32(119204))
                {
                    result = EmbeddedDataReader.ReadInt32(119208) != 0;
                }
            }
            else if (InstanceHolder992.AreEqual(axisName, StringResources.ReadString(2879)))
            {
                var plane = (int)InstanceHolder10111.Get(interpretationDataChannel);
                // The unsigned wrap makes this one range check. With a base of 5 and a bound of 2,
                // planes 5 to 7 give 0 to 2 and pass, while plane 4 wraps to 4294967295 and fails.
                var offset = (uint)(plane - EmbeddedDataReader.ReadInt32(119212));
                if (offset <= (uint)EmbeddedDataReader.ReadInt32(119216) ||
                    plane == EmbeddedDataReader.ReadInt32(119220))
                {
                    result = EmbeddedDataReader.ReadInt32(119224) != 0;
                }
            }
            else if (InstanceHolder992.AreEqual(axisName, StringResources.ReadString(2873)))
            {
                var plane = (int)InstanceHolder10111.Get(interpretationDataChannel);
                if (plane == EmbeddedDataReader.ReadInt32(119228) ||
                    plane == EmbeddedDataReader.ReadInt32(119232) ||
                    plane == EmbeddedDataReader.ReadInt32(119236))
                {
                    result = EmbeddedDataReader.ReadInt32(119240) != 0;
                }
            }
            else if (InstanceHolder992.AreEqual(axisName, StringResources.ReadString(2876)))
            {
                var plane = (int)InstanceHolder10111.Get(interpretationDataChannel);
                if (plane == EmbeddedDataReader.ReadInt32(119248) ||
                    plane == EmbeddedDataReader.ReadInt32(119252) ||
                    plane == EmbeddedDataReader.ReadInt32(119256) ||
                    plane == EmbeddedDataReader.ReadInt32(119260))
                {
                    // A listed plane replaces the default with this branch's own stored flag,
                    // which can either allow or forbid the move.
                    result = EmbeddedDataReader.ReadInt32(119264) != 0;
                }
            }

            return result;
        }
    }
}
