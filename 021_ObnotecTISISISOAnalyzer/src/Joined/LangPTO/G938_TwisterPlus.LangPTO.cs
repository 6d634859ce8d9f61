// Values the PTO G938 decoder (PtoLanguageBase.DecodeG938PTOFunction.cs) reads from a block and keeps on the cycle, each as the parameter it
// read (the boss coordinate numbers as the list of parameters of their line).
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G938_TwisterPlus
    {
        public FunctionParameter<double> CallTypeOfTransformation { get; set; }
        public FunctionParameter<int> CallIndexNumber { get; set; }
        public FunctionParameter<double> CallXStartPosition { get; set; }
        public FunctionParameter<double> CallYStartPosition { get; set; }
        public FunctionParameter<double> CallZStartPosition { get; set; }
        public FunctionParameter<int> CallFirstPointNumber { get; set; }
        public FunctionParameter<double> FirstPointXPositionBoss { get; set; }
        public FunctionParameter<double> FirstPointYPositionBoss { get; set; }
        public FunctionParameter<double> FirstPointZPositionBoss { get; set; }
        public FunctionParameter<double> AngleBetweenFeatures { get; set; }
        public FunctionParameter<int> FeatureNumberRepeat { get; set; }
        public FunctionParameter<double> ChamferWidth { get; set; }
        public FunctionParameter<double> ManufacturingPenetration { get; set; }
        public FunctionParameter<double> BossDiameterAllowance { get; set; }
        public FunctionParameter<double> BossLengthAllowance { get; set; }
        public FunctionParameter<double> RadiusBetweenFeatures { get; set; }
        public List<FunctionParameter<int>> IdentifiersBossCoordinateNumberTwister { get; set; }
        public FunctionParameter<int> BossCoordinateNumber2Twister { get; set; }
        public FunctionParameter<double> MaximumFeatureDepthTwister { get; set; }
        public FunctionParameter<double> TipRadiusBossTwister { get; set; }
        public FunctionParameter<int> BossAngleTwister { get; set; }
        public FunctionParameter<int> BossTypeTwister { get; set; }
    }
}
