using System;
using Obnotec.PELDANIX.ISOAnalyzer.Data;
using Obnotec.PELDANIX.ISOAnalyzer.Data.Features;
using Obnotec.PELDANIX.ISOAnalyzer.Data.ISOStatic;
using Obnotec.PELDANIX.ISOAnalyzer.Data.PostOutput;
using Obnotec.PELDANIX.ISOAnalyzer.Interface;
using Obnotec.PELDANIX.ISOAnalyzer.SyntaxAnalyzer.Language.Liste;
using Obnotec.PELDANIX.ISOAnalyzer.SyntaxAnalyzer.Variable;
using Obnotec.PELDANIX.ISOAnalyzer.SyntaxAnalyzer.Variable.Liste;

namespace Obnotec.PELDANIX.ISOAnalyzer.SyntaxAnalyzer.Language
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
