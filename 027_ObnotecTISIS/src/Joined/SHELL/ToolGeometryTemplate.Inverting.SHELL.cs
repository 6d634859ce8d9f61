// The geometry template's "Invert" button: the inverting position dialog (InvertingPosition) opens with the
// geometry's X/Y/Z inversions (an axis without entry is not inverted, the first entry of an axis counts, as
// the button's tooltip reads them); on OK the flags are written back to the first entry of each axis (an
// entry is added for an axis that has none).
using System.Linq;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using EnumAxis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection;

namespace Obnotec.TISIS.Controls.Tools
{
    public partial class ToolGeometryTemplate
    {
        private void ButtonInvertingPosition_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (_Geometry == null || _Geometry.InvertingAxisPositions == null)
            {
                return;
            }

            InvertingPosition _Dialog = new InvertingPosition();
            _Dialog.Owner = Application.Current.MainWindow;
            _Dialog.Tool = Tool;
            _Dialog.Geometry = _Geometry;
            _Dialog.InvertingPositionX = IsAxisInverted(EnumAxis.X);
            _Dialog.InvertingPositionY = IsAxisInverted(EnumAxis.Y);
            _Dialog.InvertingPositionZ = IsAxisInverted(EnumAxis.Z);

            if (_Dialog.ShowDialog() == true)
            {
                SetAxisInverted(EnumAxis.X, _Dialog.InvertingPositionX);
                SetAxisInverted(EnumAxis.Y, _Dialog.InvertingPositionY);
                SetAxisInverted(EnumAxis.Z, _Dialog.InvertingPositionZ);
            }
        }

        private bool IsAxisInverted(EnumAxis _Axis)
        {
            InvertingAxisPosition _Position = _Geometry.InvertingAxisPositions.FirstOrDefault(_P => _P.Axis == _Axis);
            return _Position != null && _Position.Invert;
        }

        private void SetAxisInverted(EnumAxis _Axis, bool _Invert)
        {
            InvertingAxisPosition _Position = _Geometry.InvertingAxisPositions.FirstOrDefault(_P => _P.Axis == _Axis);
            if (_Position != null)
            {
                _Position.Invert = _Invert;
            }
            else
            {
                _Geometry.InvertingAxisPositions.Add(new InvertingAxisPosition { Axis = _Axis, Invert = _Invert });
            }
        }
    }
}
