/*
 * Fills the parameters of a G980 double-approach-point function from syntax elements parsed out of
 * the program. Each dictionary entry is checked through the address text of its first element,
 * matched against seven fixed names. A match sets the matching property, read through
 * GetFunctionParameter, and links that element to the function's block number. Entries whose
 * address matches none of the names are left unchanged and unlinked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
  public partial class PtoLanguageBase : ISOLanguageBase
    {
        public void DecodeG980PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the function passed in is any other type.
            G980_DoubleApproachPoint myFunctionG980 = (G980_DoubleApproachPoint)_Function;
            // The dictionary key is never read and only the first element of each list is looked
            // at; an empty list makes First() throw. If two entries carry the same address, the
            // one enumerated later overwrites the earlier value.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _SyntaxCodeElements)
            {
                // Matching ignores case, so "@0.pwl_arccentre_x" also selects this branch.
                if (item.Value.First().AddressText.Equals("@0.PWL_ArcCentre_X", StringComparison.OrdinalIgnoreCase))
                {
                    // The arc centre and radius are read as int, while the four angle and mode
                    // values further down are read as double.
                    myFunctionG980.PWL_ArcCentre_X = GetFunctionParameter<int>(item.Value.First());
                    // Linking each consumed element to the function's block marks which block it
                    // was used by.
                    item.Value.First().LinkedBlock = myFunctionG980.BlockNumber;
                }
                else if (item.Value.First().AddressText.Equals("@0.PWL_ArcCentre_Z", StringComparison.OrdinalIgnoreCase))
                {
                    myFunctionG980.PWL_ArcCentre_Z = GetFunctionParameter<int>(item.Value.First());
                    item.Value.First().LinkedBlock = myFunctionG980.BlockNumber;
                }
                else if (item.Value.First().AddressText.Equals("@0.PWL_ArcRadius", StringComparison.OrdinalIgnoreCase))
                {
                    myFunctionG980.PWL_ArcRadius = GetFunctionParameter<int>(item.Value.First());
                    item.Value.First().LinkedBlock = myFunctionG980.BlockNumber;
                }
                else if (item.Value.First().AddressText.Equals("@0.PWL_ArcStart_Angle", StringComparison.OrdinalIgnoreCase))
                {
                    myFunctionG980.PWL_ArcStart_Angle = GetFunctionParameter<double>(item.Value.First());
                    item.Value.First().LinkedBlock = myFunctionG980.BlockNumber;
                }
                else if (item.Value.First().AddressText.Equals("@0.PWL_ArcStart_Angle_Mode", StringComparison.OrdinalIgnoreCase))
                {
                    myFunctionG980.PWL_ArcStart_Angle_Mode = GetFunctionParameter<double>(item.Value.First());
                    item.Value.First().LinkedBlock = myFunctionG980.BlockNumber;
                }
                else if (item.Value.First().AddressText.Equals("@0.PWL_ArcEnd_Angle", StringComparison.OrdinalIgnoreCase))
                {
                    myFunctionG980.PWL_ArcEnd_Angle = GetFunctionParameter<double>(item.Value.First());
                    item.Value.First().LinkedBlock = myFunctionG980.BlockNumber;
                }
                else if (item.Value.First().AddressText.Equals("@0.PWL_ArcEnd_Angle_Mode", StringComparison.OrdinalIgnoreCase))
                {
                    myFunctionG980.PWL_ArcEnd_Angle_Mode = GetFunctionParameter<double>(item.Value.First());
                    item.Value.First().LinkedBlock = myFunctionG980.BlockNumber;
                }
            }
        }
    }
}
