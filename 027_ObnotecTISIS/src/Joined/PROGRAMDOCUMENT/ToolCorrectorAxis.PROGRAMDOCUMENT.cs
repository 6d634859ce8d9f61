// The names the program document's corrector memory (ProgramDocumentBase.MemorizeCorrectors.cs) uses:
// the axis a tool corrector belongs to (kept by the corrector as its axis name), a geometry's number
// and its corrector values.
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Document
{
    /// <summary>Names the axis something refers to; it equals an axis of the same name.</summary>
    public sealed class AxisIdentifier
    {
        public AxisIdentifier(string _AxisName)
        {
            Name = _AxisName;
        }

        public string Name { get; private set; }

        public static bool operator ==(AxisIdentifier _Identifier, Axis _Axis)
        {
            if (ReferenceEquals(_Identifier, null) || _Axis == null)
                return ReferenceEquals(_Identifier, null) && _Axis == null;
            return _Identifier.Name == _Axis.Name;
        }

        public static bool operator !=(AxisIdentifier _Identifier, Axis _Axis)
        {
            return !(_Identifier == _Axis);
        }

        public override bool Equals(object _Other)
        {
            AxisIdentifier other = _Other as AxisIdentifier;
            return other != null && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }
    }

    /// <summary>The axis a tool corrector holds its corrector numbers for.</summary>
    public sealed class AxisInfo
    {
        public AxisInfo(string _AxisName)
        {
            ReferedAxisIdentifier = new AxisIdentifier(_AxisName);
        }

        public AxisIdentifier ReferedAxisIdentifier { get; private set; }
    }

    public static class ToolCorrectorAxisExtensions
    {
        // An extension may not carry the name of the type it extends, so the geometry's number is read
        // through a receiver typed as any geometry.
        extension<TGeometry>(TGeometry _Geometry) where TGeometry : Obnotec.DNCLib.Part.Data.Geometry
        {
            /// <summary>The number of the geometry (GeometryNumber).</summary>
            public int Geometry => _Geometry.GeometryNumber;
        }

        extension(ToolCorrector _Corrector)
        {
            /// <summary>The axis of the corrector (<see cref="ToolCorrector.AxisName"/>).</summary>
            public AxisInfo ContainingAxisInfo
            {
                get => new AxisInfo(_Corrector.AxisName);
                set => _Corrector.AxisName = value == null ? null : value.ReferedAxisIdentifier.Name;
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>The axis as a corrector names it.</summary>
            public AxisInfo AxisInfo => new AxisInfo(_Axis.Name);
        }

        extension(Obnotec.DNCLib.Part.Data.Geometry _Geometry)
        {
            /// <summary>The geometry's correctors (CorrectorValues).</summary>
            public ObservableTrackableCollection<CorrectorValue> Values => _Geometry.CorrectorValues;
        }
    }
}
