// The names the program document's ISO export (ProgramDocumentBase.NormalizeIsoCode.cs ExportIsoFile)
// uses on the analysis output and the exporter: the output's channel results, and giving the exporter the
// channel result it writes, and the exporter it is made with.
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Export;

namespace Obnotec.TISIS.Document
{
    /// <summary>The exporters of ISO analysis results.</summary>
    public static class IsoExporterFactory
    {
        /// <summary>A new exporter of the program's ISO analysis (<see cref="IsoExporter"/>).</summary>
        public static IsoExporter TISISIsoExporter
        {
            get { return new IsoExporter(); }
        }
    }

    public static class IsoExportExtensions
    {
        extension(ISOAnalyzerOutput _Output)
        {
            /// <summary>The results of the output's channels (<see cref="ISOAnalyzerOutput.ChannelResults"/>).</summary>
            public List<ISOAnalyzerChannelResult> Channels => _Output.ChannelResults;
        }

        extension(IsoExporter _Exporter)
        {
            /// <summary>Gives the exporter the channel result it writes (<see cref="IsoExporter.IsoChannelResult"/>).</summary>
            public void SetISOContent(ISOAnalyzerChannelResult _ChannelResult)
            {
                _Exporter.IsoChannelResult = _ChannelResult;
            }
        }
    }
}
