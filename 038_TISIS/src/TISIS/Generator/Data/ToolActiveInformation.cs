/*
 * Models one tool reference on a machining path: tool, corrector and path numbers plus a set of
 * geometry values keyed by axis, with inactive and end-path flags taken from the embedded resource
 * reader. A normal tool can lazily derive a companion inactive tool that carries only the geometry
 * axes the normal tool lacks, and a static factory builds end-path tools. ToString turns any of
 * these into one text record headed by the SEPARATOR marker.
 */
using System.Collections.Generic;
using System.Linq;
using App.Holders;

namespace TISIS.Generator.Data
{
    public class ToolActiveInformation
    {
        private ToolActiveInformation inactiveTool;
        private const string SEPARATOR = "TOOL#";
        private int pathNumber_;
        private int correctorNumber_;
        private int toolNumber_;
        /// <summary>
        /// Starts empty; filled by callers or by AddAllGeometries, keyed by axis with at most one
        /// value per axis.
        /// </summary>
        private Dictionary<EnumGeometry, double> geometries_;

        private bool IsInactiveIndicator = false;
        private bool IsEndPathIndicator = false;

        public enum EnumGeometry
        {
            X = 1,
            Z = 2,
            Y = 3,
            E = 4
        }

        /// <summary>
        /// The flags read here are defaults; GenerateInactiveTool and GenerateEndPathTool overwrite
        /// them on the tools they build.
        /// </summary>
        public ToolActiveInformation()
        {
            Geometries = new Dictionary<EnumGeometry, double>();
            IsInactive = EmbeddedResourceReader.ReadInt32(3100) != 0;
            IsEndPath = EmbeddedResourceReader.ReadInt32(3104) != 0;
        }

        public int PathNumber
        {
            get { return pathNumber_; }
            set { pathNumber_ = value; }
        }

        public int CorrectorNumber
        {
            get { return correctorNumber_; }
            set { correctorNumber_ = value; }
        }

        public int ToolNumber
        {
            get { return toolNumber_; }
            set { toolNumber_ = value; }
        }

        public Dictionary<EnumGeometry, double> Geometries
        {
            get { return geometries_; }
            set { geometries_ = value; }
        }


        /// <summary>
        /// Built on first read. It stays null for a tool that is itself inactive or end-path,
        /// because GenerateInactiveTool returns early for those.
        /// </summary>
        public ToolActiveInformation InactiveTool
        {
            get
            {
                if (inactiveTool == null)
                    GenerateInactiveTool();
                return inactiveTool;
            }
            private set => inactiveTool = value;
        }

        public bool IsInactive
        {
            get => IsInactiveIndicator;
            private set => IsInactiveIndicator = value;
        }

        public bool IsEndPath
        {
            get => IsEndPathIndicator;
            private set => IsEndPathIndicator = value;
        }


        /// <summary>
        /// Adds four axis/value pairs read from the embedded resource reader. Dictionary.Add throws
        /// if a key is already present, so a second call on the same instance throws. The
        /// int-to-enum casts do not check that the value is a declared axis.
        /// </summary>
        public void AddAllGeometries()
        {
            Geometries.Add((EnumGeometry)EmbeddedResourceReader.ReadInt32(3008), EmbeddedResourceReader.ReadDouble(3012));
            Geometries.Add((EnumGeometry)EmbeddedResourceReader.ReadInt32(3020), EmbeddedResourceReader.ReadDouble(3024));
            Geometries.Add((EnumGeometry)EmbeddedResourceReader.ReadInt32(3032), EmbeddedResourceReader.ReadDouble(3036));
            Geometries.Add((EnumGeometry)EmbeddedResourceReader.ReadInt32(3044), EmbeddedResourceReader.ReadDouble(3048));
        }

        public void GenerateInactiveTool()
        {
            if (IsInactive || IsEndPath) return;
            ToolActiveInformation inactiveTool = new ToolActiveInformation();
            inactiveTool.CorrectorNumber = CorrectorNumber;
            inactiveTool.PathNumber = PathNumber;
            inactiveTool.ToolNumber = EmbeddedResourceReader.ReadInt32(3056);
            inactiveTool.IsInactive = EmbeddedResourceReader.ReadInt32(3060) != 0;
            inactiveTool.IsEndPath = EmbeddedResourceReader.ReadInt32(3064) != 0;
            // Stored before its geometries are filled; it is the same object, so the later changes
            // still show through InactiveTool.
            this.InactiveTool = inactiveTool;
            inactiveTool.AddAllGeometries();
            // Removes every axis this tool already has, so the inactive tool keeps only the
            // others. Example: if the four added keys are X, Z, Y and E and this tool holds X and
            // Z, the inactive tool keeps Y and E.
            foreach (EnumGeometry geometryValue in Geometries.Keys)
            {
                inactiveTool.Geometries.Remove(geometryValue);
            }
        }

        /// <summary>
        /// Unlike GenerateInactiveTool, this keeps all four added geometries and takes the path and
        /// corrector numbers as arguments.
        /// </summary>
        public static ToolActiveInformation GenerateEndPathTool(int _PathNumber, int _CorrectorNumber)
        {
            int PathNumber = _PathNumber;
            int CorrectorNumber = _CorrectorNumber;
            ToolActiveInformation endPathTool = new ToolActiveInformation();
            endPathTool.ToolNumber = EmbeddedResourceReader.ReadInt32(3068);
            endPathTool.CorrectorNumber = CorrectorNumber;
            endPathTool.PathNumber = PathNumber;
            endPathTool.IsEndPath = EmbeddedResourceReader.ReadInt32(3072) != 0;
            endPathTool.IsInactive = EmbeddedResourceReader.ReadInt32(3076) != 0;
            endPathTool.AddAllGeometries();
            return endPathTool;
        }

        public override string ToString()
        {
            string str = $"{SEPARATOR}T{ToolNumber},{CorrectorNumber},{PathNumber}" ;
            // Sorting by the enum's integer value fixes the output order as X, Z, Y, E, whatever
            // order the values were added in.
            Dictionary<EnumGeometry, double> geometries = Geometries.OrderBy(c => (int)c.Key).ToDictionary(c => c.Key, c => c.Value);
            str += "@[";
            foreach (EnumGeometry key in geometries.Keys)
            {
                str += string.Format(EmbeddedStringReader.ReadString(3873), (int)key);
            }
            // Inactive and end-path tools get a second "]@[" header block, and their value names
            // below gain an "X" prefix.
            if (IsInactive || IsEndPath)
            {
                str += "]@[";
                foreach (EnumGeometry key in geometries.Keys)
                {
                    str += string.Format(EmbeddedStringReader.ReadString(3873), (int)key);
                }
            }
            foreach (KeyValuePair<EnumGeometry, double> geometry in geometries)
            {
                if (IsInactive || IsEndPath)
                    str += string.Format("X{0}={1}|", geometry.Key.ToString(), geometry.Value);
                else
                    str += string.Format("{0}={1}|", geometry.Key.ToString(), geometry.Value);
            }
            str += "]";
            return str;
        }
    }
}
