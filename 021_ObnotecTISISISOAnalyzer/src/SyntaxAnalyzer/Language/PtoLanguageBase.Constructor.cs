/*
 * Constructs PtoLanguageBase by passing the channel count and features manager unchanged to
 * ISOLanguageBase, adding no setup of its own.
 */
using System;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{        
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        public PtoLanguageBase(Int32 _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {
        }
    }
}
