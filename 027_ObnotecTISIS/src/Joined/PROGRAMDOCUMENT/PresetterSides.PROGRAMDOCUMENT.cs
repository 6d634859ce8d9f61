// The presetter values DocumentToolManager reads (DocumentToolManager.PresetGeometry.cs: the formula whose
// PositiveSide equals the catalogue's axis side; DocumentToolManager.EditToolNumber.cs: PresetterConfig.IsGeometryValid with
// the 2017 presetter). Neither the formula table nor the article's presetter configuration gives them: they
// stay throwing stand-ins.
using System;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public static class PresetterSidesD1Extensions
    {
        extension(PresetterFormula _Formula)
        {
            /// <summary>The axis side ("POSITIVE" or the catalogue's other side) the formula applies to.</summary>
            public string PositiveSide
            {
                get { throw new NotSupportedException("PresetterFormula.PositiveSide"); }
            }
        }

        extension(PresetterConfig _Config)
        {
            /// <summary>Whether the article's geometry is valid for the 2017 presetter.</summary>
            public bool IsGeometryValid
            {
                get { throw new NotSupportedException("PresetterConfig.IsGeometryValid"); }
            }
        }
    }
}
