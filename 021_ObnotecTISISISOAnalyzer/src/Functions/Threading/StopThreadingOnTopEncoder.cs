/*
 * Sets the channel's StopThreadingOnTopEncoder flag from an embedded data value. It returns one
 * result that holds only its source and the not-interpreted codes snapshot, with no machine
 * actions or exceptions. CreateInstance builds the instance from a parsed code element.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Threading
{
    using System.Collections.Generic;
    using System.Linq;
    using Interpreter.Data;
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    
    
    /// <summary>
    /// Stops the threading using the top axis encoder
    /// </summary>
    public class StopThreadingOnTopEncoder : SimpleFunction
    {
        
        public StopThreadingOnTopEncoder()
        {
        }
        
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Precondition: a channel keyed by CNCElementId must exist, or chnl is null.
            InterpretationDataChannel chnl = _InterpretationData.InterpretationDataChannels.FirstOrDefault((kvp) => (kvp.Key == _InterpretationData.CNCElementId)).Value;
            List<InterpreterResult> rslts = new List<InterpreterResult>();
            InterpreterResult rslt = new InterpreterResult();
            rslts.Add(rslt);
            rslt.AddSource(this);
            rslt.AddNotInterpreted(_InterpretationData.GetNotInterpretedCodesClone());
            // The flag is stored on the shared channel state, so it stays set for later functions
            // on this channel.
            chnl.StopThreadingOnTopEncoder = (EmbeddedDataReader.ReadInt32(115428) != 0);
            rslt.UpdateNotInterpreted(_InterpretationData.GetNotInterpretedCodesClone());
            return rslts;
        }
        
        /// <summary>
        /// Each parsed code element gets its own fresh instance.
        /// </summary>
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            StopThreadingOnTopEncoder itrn = new StopThreadingOnTopEncoder();
            itrn.FromCodeElement(_FunctionCodeElement);
            return itrn;
        }
    }
}
