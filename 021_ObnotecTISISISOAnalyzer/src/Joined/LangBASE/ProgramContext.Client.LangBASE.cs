// ProgramContext.Client (ISOLanguageBase.MCodeTreatment.cs: _ProgramContext.Client.API.AuxiliaryWFunctionCloseCollet ...): the client
// whose API gives the registers the devices return exists nowhere, so it and its members throw (target not determined).
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramContext
    {
        /// <summary>The client the program is analysed for.</summary>
        public ProgramContextClient Client
        {
            get { throw new NotSupportedException("ProgramContext.Client: target not determined"); }
        }
    }

    /// <summary>The client the program is analysed for (<see cref="ProgramContext.Client"/>).</summary>
    public sealed class ProgramContextClient
    {
        private ProgramContextClient() { }

        /// <summary>The client's interface.</summary>
        public ProgramContextClientApi API { get { throw new NotSupportedException("ProgramContextClient.API: target not determined"); } }
    }

    /// <summary>The client's interface: the registers the auxiliary (W) device functions return.</summary>
    public sealed class ProgramContextClientApi
    {
        private ProgramContextClientApi() { }

        public int AuxiliaryWFunctionCloseCollet { get { throw new NotSupportedException("ProgramContextClientApi.AuxiliaryWFunctionCloseCollet: target not determined"); } }

        public int AuxiliaryWFunctionOpenCollet { get { throw new NotSupportedException("ProgramContextClientApi.AuxiliaryWFunctionOpenCollet: target not determined"); } }

        public int AuxiliaryWFunctionStartTimer { get { throw new NotSupportedException("ProgramContextClientApi.AuxiliaryWFunctionStartTimer: target not determined"); } }

        public int AuxiliaryWFunctionStopTimer { get { throw new NotSupportedException("ProgramContextClientApi.AuxiliaryWFunctionStopTimer: target not determined"); } }
    }
}
