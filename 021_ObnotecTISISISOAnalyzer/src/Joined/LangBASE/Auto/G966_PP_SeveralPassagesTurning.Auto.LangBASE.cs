using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Values the function classes keep on the G966_PP_SeveralPassagesTurning that it does not declare.</summary>
    public partial class G966_PP_SeveralPassagesTurning
    {
        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement AngoloLeadIn { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement AngoloPiani { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement AngoloSpigoloSmusso { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement ArrestoCantina { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement DistanzApp { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement DistanzDist { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement FeedingRate { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement LatoNInserto { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement LunghezzaResiduo { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement LunghezzaSmusso { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement NumeroBlocchiProfiloConcavo { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement NumeroPassateSgrosso { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement PisturaConcavaQuotaZ { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement QuantitaFinale { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement RaggioGrezzo { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement SovrametalloBarraGrezza { get; set; }
    }
}
