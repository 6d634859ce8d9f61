using System;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.ISOStatic;
using Obnotec.TISIS.ISOAnalyzer.Data.PostOutput;
using Obnotec.TISIS.ISOAnalyzer.Interface;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.Liste;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Variable;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Variable.Liste;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{        
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// Takes the channel count and machine feature set and passes both unchanged to the general
        /// language base; this type adds no setup of its own at construction.
        /// </summary>
        public PtoLanguageBase(Int32 _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {
        }
    }
}
