// Stand-in for IxMilia.Dxf's DxfFile, DxfPoint and DxfVector (IxMilia.Dxf), not served here: reads an
// ASCII DXF file's BLOCKS and ENTITIES sections (group code / value pairs) into the entity types
// that the parts convert. Binary DXF is not read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using IxMilia.Dxf.Blocks;
using IxMilia.Dxf.Entities;

namespace IxMilia.Dxf
{
    /// <summary>A point of the drawing.</summary>
    public struct DxfPoint
    {
        public DxfPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", X, Y, Z);
        }
    }

    /// <summary>A direction of the drawing.</summary>
    public struct DxfVector
    {
        public DxfVector(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public static DxfVector ZAxis { get { return new DxfVector(0, 0, 1); } }
    }

    /// <summary>A DXF drawing: its blocks and its (top-level) entities.</summary>
    public class DxfFile
    {
        public DxfFile()
        {
            Blocks = new List<DxfBlock>();
            Entities = new List<DxfEntity>();
        }

        public IList<DxfBlock> Blocks { get; private set; }

        public IList<DxfEntity> Entities { get; private set; }

        public static DxfFile Load(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return Load(stream);
            }
        }

        public static DxfFile Load(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            var reader = new StreamReader(stream, Encoding.UTF8, true);
            string firstLine = reader.ReadLine();
            if (firstLine != null && firstLine.StartsWith("AutoCAD Binary DXF", StringComparison.Ordinal))
                throw new NotSupportedException("Binary DXF files are not read.");
            var pairs = new List<DxfCodePair>();
            string codeLine = firstLine;
            while (codeLine != null)
            {
                string valueLine = reader.ReadLine();
                if (valueLine == null) break;
                int code;
                if (!int.TryParse(codeLine.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
                    throw new InvalidDataException("Expected a group code, got '" + codeLine + "'.");
                pairs.Add(new DxfCodePair(code, valueLine.Trim()));
                codeLine = reader.ReadLine();
            }
            return Read(pairs);
        }

        private static DxfFile Read(List<DxfCodePair> pairs)
        {
            var file = new DxfFile();
            int i = 0;
            while (i < pairs.Count)
            {
                if (pairs[i].Is(0, "SECTION") && i + 1 < pairs.Count && pairs[i + 1].Code == 2)
                {
                    string section = pairs[i + 1].Value;
                    i += 2;
                    if (section == "ENTITIES") i = ReadEntities(pairs, i, file.Entities, "ENDSEC");
                    else if (section == "BLOCKS") i = ReadBlocks(pairs, i, file.Blocks);
                    else while (i < pairs.Count && !pairs[i].Is(0, "ENDSEC")) i++;
                }
                i++;
            }
            return file;
        }

        private static int ReadBlocks(List<DxfCodePair> pairs, int i, IList<DxfBlock> blocks)
        {
            while (i < pairs.Count && !pairs[i].Is(0, "ENDSEC"))
            {
                if (pairs[i].Is(0, "BLOCK"))
                {
                    var block = new DxfBlock();
                    i++;
                    while (i < pairs.Count && pairs[i].Code != 0)
                    {
                        DxfCodePair p = pairs[i];
                        if (p.Code == 2) block.Name = p.Value;
                        i++;
                    }
                    i = ReadEntities(pairs, i, block.Entities, "ENDBLK");
                    blocks.Add(block);
                }
                else i++;
            }
            return i;
        }

        // reads entities from i up to the pair (0, end), returns the index of that pair
        private static int ReadEntities(List<DxfCodePair> pairs, int i, IList<DxfEntity> entities, string end)
        {
            DxfPolyline openPolyline = null;
            while (i < pairs.Count && !pairs[i].Is(0, end) && !pairs[i].Is(0, "ENDSEC"))
            {
                string type = pairs[i].Value;
                int start = ++i;
                while (i < pairs.Count && pairs[i].Code != 0) i++;
                List<DxfCodePair> body = pairs.GetRange(start, i - start);

                if (type == "VERTEX" && openPolyline != null)
                {
                    openPolyline.Vertices.Add(DxfVertex.Read(body));
                    continue;
                }
                if (type == "SEQEND")
                {
                    openPolyline = null;
                    continue;
                }
                DxfEntity entity = DxfEntity.Read(type, body);
                if (entity == null) continue;
                entities.Add(entity);
                openPolyline = entity as DxfPolyline;
            }
            return i;
        }
    }

    /// <summary>A group code and its value.</summary>
    internal struct DxfCodePair
    {
        public DxfCodePair(int code, string value)
        {
            Code = code;
            Value = value;
        }

        public int Code { get; private set; }
        public string Value { get; private set; }

        public double Double { get { return double.Parse(Value, NumberStyles.Float, CultureInfo.InvariantCulture); } }

        public int Int { get { return (int)long.Parse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture); } }

        public bool Is(int code, string value)
        {
            return Code == code && Value == value;
        }
    }
}
