using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions.Tool;
using Obnotec.ISIS.ISOAnalyzer.Data.Global;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorData;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineTree;
using Obnotec.ISIS.ISOAnalyzer.Data.ManagementISOPalne;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;
using Obnotec.ISIS.ISOAnalyzer.Data.Properties;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Values the function classes keep on the G966_PP_SeveralPassagesTurning that it does not declare.</summary>
    public partial class G966_PP_SeveralPassagesTurning
    {
        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement AngoloLeadIn { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement AngoloPiani { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement AngoloSpigoloSmusso { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement ArrestoCantina { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement DistanzApp { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement DistanzDist { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement FeedingRate { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement LatoNInserto { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement LunghezzaResiduo { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement LunghezzaSmusso { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement NumeroBlocchiProfiloConcavo { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement NumeroPassateSgrosso { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement PisturaConcavaQuotaZ { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement QuantitaFinale { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement RaggioGrezzo { get; set; }

        /// <summary>Value the function classes keep on the G966_PP_SeveralPassagesTurning (set and read by them).</summary>
        public CodeElement SovrametalloBarraGrezza { get; set; }
    }
}
