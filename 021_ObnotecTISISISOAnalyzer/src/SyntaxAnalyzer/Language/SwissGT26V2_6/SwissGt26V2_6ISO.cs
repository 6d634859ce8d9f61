/*
 * Defines the SwissGt26V2_6ISO language variant, which adds no behaviour of its own. Every setting
 * and function table comes from SwissGt26_6ISOBase.
 */
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions.NotImplemented;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT26V2_6
{
    public class SwissGt26V2_6ISO : SwissGt26_6ISOBase
    {
        #region Constructors
        /// <summary>
        /// The constructor passes the channel count, features and machine definition straight to
        /// the base class.
        /// </summary>
        public SwissGt26V2_6ISO(int _NbChannel,
			FeaturesManagementBase _Features, MachineDefinition _MachineDefinition)
            : base(_NbChannel, _Features, _MachineDefinition)
        {
        }
        #endregion
    }
}
