// Stand-in for IxMilia.Dxf's entities and blocks (IxMilia.Dxf.Entities: DxfEntity, DxfLine, DxfArc,
// DxfCircle, DxfEllipse, DxfPolyline, DxfVertex, DxfLwPolyline, DxfLwPolylineVertex, DxfSolid,
// DxfInsert; IxMilia.Dxf.Blocks: DxfBlock), not served here: each reads its group codes.
using System;
using System.Collections.Generic;
using IxMilia.Dxf.Entities;

namespace IxMilia.Dxf.Blocks
{
    /// <summary>A named group of entities that INSERT entities place in the drawing.</summary>
    public class DxfBlock
    {
        public DxfBlock()
        {
            Entities = new List<DxfEntity>();
        }

        public string Name { get; set; }
        public IList<DxfEntity> Entities { get; private set; }
    }
}

namespace IxMilia.Dxf.Entities
{
    /// <summary>Base of the entities, and the reading of their group codes.</summary>
    public abstract class DxfEntity
    {
        // applies one group code; the codes an entity does not know are skipped
        internal virtual void Apply(DxfCodePair pair)
        {
        }

        internal static DxfEntity Read(string type, List<DxfCodePair> body)
        {
            DxfEntity entity;
            switch (type)
            {
                case "LINE": entity = new DxfLine(); break;
                case "ARC": entity = new DxfArc(); break;
                case "CIRCLE": entity = new DxfCircle(); break;
                case "ELLIPSE": entity = new DxfEllipse(); break;
                case "POLYLINE": entity = new DxfPolyline(); break;
                case "LWPOLYLINE": entity = new DxfLwPolyline(); break;
                case "SOLID": entity = new DxfSolid(); break;
                case "INSERT": entity = new DxfInsert(); break;
                default: return null;
            }
            foreach (DxfCodePair pair in body) entity.Apply(pair);
            entity.Complete();
            return entity;
        }

        internal virtual void Complete()
        {
        }

        // sets the coordinate of a point that the codes baseCode (x), baseCode + 10 (y) and baseCode + 20 (z) give
        internal static DxfPoint SetCoordinate(DxfPoint point, DxfCodePair pair, int baseCode)
        {
            if (pair.Code == baseCode) point.X = pair.Double;
            else if (pair.Code == baseCode + 10) point.Y = pair.Double;
            else if (pair.Code == baseCode + 20) point.Z = pair.Double;
            return point;
        }

        internal static bool IsCoordinate(DxfCodePair pair, int baseCode)
        {
            return pair.Code == baseCode || pair.Code == baseCode + 10 || pair.Code == baseCode + 20;
        }

        internal static DxfVector SetCoordinate(DxfVector vector, DxfCodePair pair, int baseCode)
        {
            DxfPoint p = SetCoordinate(new DxfPoint(vector.X, vector.Y, vector.Z), pair, baseCode);
            return new DxfVector(p.X, p.Y, p.Z);
        }
    }

    /// <summary>A line from P1 to P2.</summary>
    public class DxfLine : DxfEntity
    {
        public DxfPoint P1 { get; set; }
        public DxfPoint P2 { get; set; }

        internal override void Apply(DxfCodePair pair)
        {
            if (IsCoordinate(pair, 10)) P1 = SetCoordinate(P1, pair, 10);
            else if (IsCoordinate(pair, 11)) P2 = SetCoordinate(P2, pair, 11);
            else base.Apply(pair);
        }
    }

    /// <summary>A circle around Center.</summary>
    public class DxfCircle : DxfEntity
    {
        public DxfCircle()
        {
            Normal = DxfVector.ZAxis;
        }

        public DxfPoint Center { get; set; }
        public double Radius { get; set; }
        public DxfVector Normal { get; set; }

        internal override void Apply(DxfCodePair pair)
        {
            if (IsCoordinate(pair, 10)) Center = SetCoordinate(Center, pair, 10);
            else if (pair.Code == 40) Radius = pair.Double;
            else if (IsCoordinate(pair, 210)) Normal = SetCoordinate(Normal, pair, 210);
            else base.Apply(pair);
        }
    }

    /// <summary>An arc of a circle from StartAngle to EndAngle (degrees, counterclockwise).</summary>
    public class DxfArc : DxfCircle
    {
        public DxfArc()
        {
            EndAngle = 360;
        }

        public double StartAngle { get; set; }
        public double EndAngle { get; set; }

        internal override void Apply(DxfCodePair pair)
        {
            if (pair.Code == 50) StartAngle = pair.Double;
            else if (pair.Code == 51) EndAngle = pair.Double;
            else base.Apply(pair);
        }
    }

    /// <summary>An ellipse (or an arc of it from StartParameter to EndParameter, radians).</summary>
    public class DxfEllipse : DxfEntity
    {
        public DxfEllipse()
        {
            MajorAxis = new DxfVector(1, 0, 0);
            MinorAxisRatio = 1;
            EndParameter = Math.PI * 2;
            Normal = DxfVector.ZAxis;
        }

        public DxfPoint Center { get; set; }
        public DxfVector MajorAxis { get; set; }
        public double MinorAxisRatio { get; set; }
        public double StartParameter { get; set; }
        public double EndParameter { get; set; }
        public DxfVector Normal { get; set; }

        internal override void Apply(DxfCodePair pair)
        {
            if (IsCoordinate(pair, 10)) Center = SetCoordinate(Center, pair, 10);
            else if (IsCoordinate(pair, 11)) MajorAxis = SetCoordinate(MajorAxis, pair, 11);
            else if (pair.Code == 40) MinorAxisRatio = pair.Double;
            else if (pair.Code == 41) StartParameter = pair.Double;
            else if (pair.Code == 42) EndParameter = pair.Double;
            else if (IsCoordinate(pair, 210)) Normal = SetCoordinate(Normal, pair, 210);
            else base.Apply(pair);
        }
    }

    /// <summary>A vertex of a POLYLINE.</summary>
    public class DxfVertex : DxfEntity
    {
        public DxfPoint Location { get; set; }

        internal override void Apply(DxfCodePair pair)
        {
            if (IsCoordinate(pair, 10)) Location = SetCoordinate(Location, pair, 10);
            else base.Apply(pair);
        }

        internal static DxfVertex Read(List<DxfCodePair> body)
        {
            var vertex = new DxfVertex();
            foreach (DxfCodePair pair in body) vertex.Apply(pair);
            return vertex;
        }
    }

    /// <summary>A POLYLINE and its VERTEX entities; Flags bit 1 closes it.</summary>
    public class DxfPolyline : DxfEntity
    {
        public DxfPolyline()
        {
            Vertices = new List<DxfVertex>();
        }

        public int Flags { get; set; }
        public IList<DxfVertex> Vertices { get; private set; }

        internal override void Apply(DxfCodePair pair)
        {
            if (pair.Code == 70) Flags = pair.Int;
            else base.Apply(pair);
        }
    }

    /// <summary>A vertex of an LWPOLYLINE.</summary>
    public class DxfLwPolylineVertex
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    /// <summary>A lightweight polyline; each group code 10 starts a vertex. Flags bit 1 closes it.</summary>
    public class DxfLwPolyline : DxfEntity
    {
        public DxfLwPolyline()
        {
            Vertices = new List<DxfLwPolylineVertex>();
        }

        public int Flags { get; set; }
        public IList<DxfLwPolylineVertex> Vertices { get; private set; }

        internal override void Apply(DxfCodePair pair)
        {
            DxfLwPolylineVertex last = Vertices.Count > 0 ? Vertices[Vertices.Count - 1] : null;
            if (pair.Code == 70) Flags = pair.Int;
            else if (pair.Code == 10) Vertices.Add(new DxfLwPolylineVertex { X = pair.Double });
            else if (pair.Code == 20 && last != null) last.Y = pair.Double;
            else base.Apply(pair);
        }
    }

    /// <summary>A filled triangle or quadrilateral; without a fourth corner the third is repeated.</summary>
    public class DxfSolid : DxfEntity
    {
        private bool m_HasFourthCorner;

        public DxfPoint FirstCorner { get; set; }
        public DxfPoint SecondCorner { get; set; }
        public DxfPoint ThirdCorner { get; set; }
        public DxfPoint FourthCorner { get; set; }

        internal override void Apply(DxfCodePair pair)
        {
            if (IsCoordinate(pair, 10)) FirstCorner = SetCoordinate(FirstCorner, pair, 10);
            else if (IsCoordinate(pair, 11)) SecondCorner = SetCoordinate(SecondCorner, pair, 11);
            else if (IsCoordinate(pair, 12)) ThirdCorner = SetCoordinate(ThirdCorner, pair, 12);
            else if (IsCoordinate(pair, 13))
            {
                FourthCorner = SetCoordinate(FourthCorner, pair, 13);
                m_HasFourthCorner = true;
            }
            else base.Apply(pair);
        }

        internal override void Complete()
        {
            if (!m_HasFourthCorner) FourthCorner = ThirdCorner;
        }
    }

    /// <summary>A block (by Name) placed at Location, rotated (degrees) and scaled.</summary>
    public class DxfInsert : DxfEntity
    {
        public DxfInsert()
        {
            XScaleFactor = 1;
            YScaleFactor = 1;
        }

        public string Name { get; set; }
        public DxfPoint Location { get; set; }
        public double XScaleFactor { get; set; }
        public double YScaleFactor { get; set; }
        public double Rotation { get; set; }

        internal override void Apply(DxfCodePair pair)
        {
            if (pair.Code == 2) Name = pair.Value;
            else if (IsCoordinate(pair, 10)) Location = SetCoordinate(Location, pair, 10);
            else if (pair.Code == 41) XScaleFactor = pair.Double;
            else if (pair.Code == 42) YScaleFactor = pair.Double;
            else if (pair.Code == 50) Rotation = pair.Double;
            else base.Apply(pair);
        }
    }
}
