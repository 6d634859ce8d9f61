// Member of the macros' base that G914_PreparationNewBar calls through base.
// Members no caller or sibling explains: SelectStationaryOrMobileToolMovement.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        protected void SelectStationaryOrMobileToolMovement(double? _First, double? _Second, string _AxisName, double _Location, double? _Fifth, double? _Tool, double? _Seventh, double? _Eighth, double _Type, int _Mode, bool? _Flag, bool _DwellIfEqual, int? _MovementType)
        {
            throw new NotSupportedException("SelectStationaryOrMobileToolMovement: target not determined");
        }
    }
}
