using System.Collections.Generic;
using System.Linq;
using Support;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.ISIS.ISOAnalyzer.Data.ManagementISOPalne
{
    /// <summary>
    /// Class for management ISO plane and generator NC input ISO Plane selector
    /// </summary>
    public static class ManagementIsoPlane
    {
        /// <summary>
        /// Test the ISO planes available on the channel and flag G17, G18, G19
        /// </summary>
        /// <param name="_Plane"></param>
        /// <param name="_Channel"></param>
        /// <param name="_PlaneG17Possible"></param>
        /// <param name="_PlaneG18Possible"></param>
        /// <param name="_PlaneG19Possible"></param>
        /// <returns>The new ISO Plane</returns>
        public static EnumISOPlane TestPlane(EnumISOPlane _Plane, Channel _Channel, ref bool _PlaneG17Possible, ref bool _PlaneG18Possible, ref bool _PlaneG19Possible)
        {
            // Fallback when neither candidate list yields a standard plane; it is overwritten on
            // every path that reaches a return.
            var plane = EnumISOPlane.XY;
            // Every value of the enum is visited once, in declaration order; values not matched by
            // a case below are ignored.
            var isLinearAxes = typeof(EnumISOPlane).GetEnumValues().Cast<EnumISOPlane>();
            var planeTemp = new List<EnumISOPlane>();
            var planeListNok = new List<EnumISOPlane>();
            foreach (var iPlane in isLinearAxes)
            {
                switch (iPlane)
                {
                    case EnumISOPlane.XY:
                        // A plane goes into planeTemp when both of its axes exist on the channel,
                        // and into planeListNok when only one does.
                        CheckPlane(_Channel, planeTemp, iPlane, planeListNok, StringPool.ReadString(1), StringPool.ReadString(4));
                        break;
                    case EnumISOPlane.ZX:
                        CheckPlane(_Channel, planeTemp, iPlane, planeListNok, StringPool.ReadString(7), StringPool.ReadString(1));
                        break;
                    case EnumISOPlane.YZ:
                        CheckPlane(_Channel, planeTemp, iPlane, planeListNok, StringPool.ReadString(4), StringPool.ReadString(7));
                        break;
                    case EnumISOPlane.XWY:
                        CheckPlane(_Channel, planeTemp, iPlane, planeListNok, StringPool.ReadString(1), StringPool.ReadString(10));
                        break;
                    case EnumISOPlane.WYX:
                        CheckPlane(_Channel, planeTemp, iPlane, planeListNok, StringPool.ReadString(10), StringPool.ReadString(4));
                        break;
                    case EnumISOPlane.ZWX:
                        CheckPlane(_Channel, planeTemp, iPlane, planeListNok, StringPool.ReadString(7), StringPool.ReadString(10));
                        break;
                    case EnumISOPlane.WZX:
                        CheckPlane(_Channel, planeTemp, iPlane, planeListNok, StringPool.ReadString(10), StringPool.ReadString(7));
                        break;
                }
            }
            // The flags are only ever cleared here, never set, so a flag the caller passes in as
            // false stays false.
            if (planeTemp.All(n => n != EnumISOPlane.XY))
            {
                _PlaneG17Possible = false;
            }
            if (planeTemp.All(n => n != EnumISOPlane.ZX))
            {
                _PlaneG18Possible = false;
            }
            if (planeTemp.All(n => n != EnumISOPlane.YZ))
            {
                _PlaneG19Possible = false;
            }
            // The requested plane is kept whenever both of its axes exist, even if it is not one
            // of the three standard planes.
            if (planeTemp.Any(n => n == _Plane))
            {
                return _Plane;
            }
            // The first standard plane with both axes is taken, in enum order; FirstOrDefault
            // yields 0 when there is none.
            plane = planeTemp.FirstOrDefault(n => n == EnumISOPlane.XY || n == EnumISOPlane.ZX || n == EnumISOPlane.YZ);
            // Zero stands for "nothing found", so an enum member whose value is 0 could never be
            // returned here.
            if (plane != 0)
            {
                return plane;
            }
            // Last resort is a standard plane with only one axis present; if there is none either,
            // the result is 0.
            plane = planeListNok.FirstOrDefault(n => n == EnumISOPlane.XY || n == EnumISOPlane.ZX || n == EnumISOPlane.YZ);
            return plane;
        }

        /// <summary>
        /// Sort the ISO Plane by the presence of its two axes on the channel
        /// </summary>
        /// <param name="_Channel">The current channel definition</param>
        /// <param name="_PlaneEqual">The list of ISO Plane with both axes present</param>
        /// <param name="_Plane">The current plane</param>
        /// <param name="_PlaneNotEqual">The list of ISO Plane with only one axis present</param>
        /// <param name="_FirstAxis">The first axis key to verify</param>
        /// <param name="_SecondAxis">The second axis key to verify</param>
        private static void CheckPlane(Channel _Channel, List<EnumISOPlane> _PlaneEqual, EnumISOPlane _Plane, List<EnumISOPlane> _PlaneNotEqual, string _FirstAxis, string _SecondAxis)
        {
            // Axes are matched on exact, case-sensitive Name equality with the keys read from the
            // string pool.
            if (_Channel.Axes.Any(r => r.Value.Name == _FirstAxis) && _Channel.Axes.Any(r => r.Value.Name == _SecondAxis))
            {
                _PlaneEqual.Add(_Plane);
                return;
            }
            // A plane with neither axis present lands in neither list, so it can never be
            // selected.
            if (_Channel.Axes.Any(r => r.Value.Name == _FirstAxis) || _Channel.Axes.Any(r => r.Value.Name == _SecondAxis))
            {
                _PlaneNotEqual.Add(_Plane);
            }
        }
    }
}
