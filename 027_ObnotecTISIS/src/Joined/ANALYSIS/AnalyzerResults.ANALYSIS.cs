// The channel data an editor's analyzer result is reloaded from after the main
// program's analysis (PTODocumentAnalyzer: gResults.ReloadSpecialDataFromInterpreterResult(result.Context)):
// the channel's synchronized steps and interpreter results, which the errors, warnings and actions
// set before do not carry.
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.TISIS.ISOAnalyzer;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class AnalyzerResults
    {
        extension(ISOAnalyzerChannelResult _ChannelResult)
        {
            /// <summary>The channel's result as the context its editor's result is reloaded from.</summary>
            public ISOAnalyzerChannelResult Context => _ChannelResult;
        }

        extension(IsoAnalyzerResult _Result)
        {
            /// <summary>Takes the synchronized steps and the interpreter results of the channel.</summary>
            public void ReloadSpecialDataFromInterpreterResult(ISOAnalyzerChannelResult _Context)
            {
                if (_Context == null)
                {
                    return;
                }
                _Result.ISOSynchroSteps = _Context.IsoSynchroSteps != null
                    ? new List<ISOSynchroStep>(_Context.IsoSynchroSteps)
                    : new List<ISOSynchroStep>();
                _Result.InterpreterResults = _Context.Results != null
                    ? _Context.Results.Cast<IInterpreterResult>().ToList()
                    : null;
            }
        }
    }
}
