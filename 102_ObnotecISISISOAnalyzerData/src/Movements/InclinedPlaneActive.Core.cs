using System;
using System.Collections.Generic;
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

namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    /// <summary>Values the function classes keep on the InclinedPlaneActive that it does not declare.</summary>
    public partial class InclinedPlaneActive
    {
        /// <summary>Angle the plane is turned by (the rotary stage the movement is made on).</summary>
        public double Angle { get; set; }

        /// <summary>Value the function classes keep on the InclinedPlaneActive (set and read by them).</summary>
        public RegisterData AdditionalRegister { get; set; }

        /// <summary>Value the function classes keep on the InclinedPlaneActive (set and read by them).</summary>
        public RegisterData CenterRegister { get; set; }

        /// <summary>Value the function classes keep on the InclinedPlaneActive (set and read by them).</summary>
        public RegisterData EndpointRegister { get; set; }

        /// <summary>Value the function classes keep on the InclinedPlaneActive (set and read by them).</summary>
        public RegisterData RotationCenterRegister { get; set; }
    }
}
