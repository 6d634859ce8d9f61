namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Names under which the Fanuc drilling cycles (Functions/Macros/FanucCycle) read the drilling settings
    /// that the base cycles store (FrontDrillingCycle and DiameterDrillingCycle, InitializeData).
    /// </summary>
    public partial class DrillingParameter
    {
        /// <summary>Depth along Z (<see cref="EndZPosition"/>).</summary>
        public double ParamZ
        {
            get { return this.EndZPosition; }
            set { this.EndZPosition = value; }
        }

        /// <summary>Depth along Z (<see cref="EndZPosition"/>).</summary>
        public double Z
        {
            get { return this.EndZPosition; }
            set { this.EndZPosition = value; }
        }

        /// <summary>True when the depth was given on Z (absolute), false on W (<see cref="IsZFunction"/>).</summary>
        public bool IsAbsolutZ
        {
            get { return this.IsZFunction; }
            set { this.IsZFunction = value; }
        }

        /// <summary>True when the depth was given on W (incremental), the opposite of <see cref="IsZFunction"/>.</summary>
        public bool IncrementalZ
        {
            get { return !this.IsZFunction; }
            set { this.IsZFunction = !value; }
        }

        /// <summary>Peck depth per stroke, Q (<see cref="ValueOneStroke"/>).</summary>
        public int ParamQ
        {
            get { return this.ValueOneStroke; }
            set { this.ValueOneStroke = value; }
        }

        /// <summary>Peck depth per stroke, Q (<see cref="ValueOneStroke"/>).</summary>
        public int IncrementalQuota
        {
            get { return this.ValueOneStroke; }
            set { this.ValueOneStroke = value; }
        }

        /// <summary>Peck depth per stroke, Q (<see cref="ValueOneStroke"/>).</summary>
        public int RetractIncrement
        {
            get { return this.ValueOneStroke; }
            set { this.ValueOneStroke = value; }
        }

        /// <summary>Peck depth per stroke, Q (<see cref="ValueOneStroke"/>).</summary>
        public int StepDepth
        {
            get { return this.ValueOneStroke; }
            set { this.ValueOneStroke = value; }
        }

        /// <summary>Drilling feed of the front cycles, F (<see cref="DrillingSpeed"/>).</summary>
        public double ParamF
        {
            get { return this.DrillingSpeed; }
            set { this.DrillingSpeed = value; }
        }

        /// <summary>Drilling feed of the front cycles, F (<see cref="DrillingSpeed"/>).</summary>
        public double DeepeningIncrement
        {
            get { return this.DrillingSpeed; }
            set { this.DrillingSpeed = value; }
        }

        /// <summary>Drilling feed of the diameter cycles, F (<see cref="Feed"/>).</summary>
        public double F
        {
            get { return this.Feed; }
            set { this.Feed = value; }
        }

        /// <summary>Drilling feed of the diameter cycles, F (<see cref="Feed"/>).</summary>
        public double Feedrate
        {
            get { return this.Feed; }
            set { this.Feed = value; }
        }

        /// <summary>Hole end point on the radial axis, X or U (<see cref="HolePositionX"/>).</summary>
        public double R
        {
            get { return this.HolePositionX; }
            set { this.HolePositionX = value; }
        }

        /// <summary>Hole end point on the radial axis, X or U (<see cref="HolePositionX"/>).</summary>
        public double EndPoint
        {
            get { return this.HolePositionX; }
            set { this.HolePositionX = value; }
        }

        /// <summary>True when the radial end point is incremental.</summary>
        public bool IsIncremental { get; set; }

        /// <summary>True when the radial end point is incremental (<see cref="IsIncremental"/>).</summary>
        public bool IsRelativeR
        {
            get { return this.IsIncremental; }
            set { this.IsIncremental = value; }
        }
    }
}
