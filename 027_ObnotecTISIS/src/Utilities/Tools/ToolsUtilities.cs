using System;
using System.Linq;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Utilities.Tools
{
    public class ToolsUtilities
    {
        /// <summary>
        /// Checks all geometries in tool and returns first free geometry number. The computation is based on the 200 offset</summary>
        public static Int32 GetFirstFreeGeometryNumber(Tool _Tool)
        {
            // Numbers start at 200 and step by 10. With geometries 200, 210 and 230 the result is
            // 220; with none it is 200.
            Int32 lGeometryNumber = 200;

            // Sorted ascending so the first gap in the 200, 210, ... sequence ends the scan.
            foreach (Geometry lGeometry in _Tool.Geometries.OrderBy(_Geometry => _Geometry.Number))
            {
                if (lGeometry.Number != lGeometryNumber)
                    break;

                lGeometryNumber += 10;
            }

            return lGeometryNumber;
        }
    }
}
