using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    /// <summary>Names under which the constant surface speed decoder (ISOLanguageBase.DecodeConstantSurfaceSpeedFunctionON.cs) sets the command.</summary>
    public partial class ConstantSurfaceSpeedFunctionON
    {
        /// <summary>Direction of the spiral (spindle direction under G96): <see cref="CircularDirection"/>.</summary>
        public EnumCircularDirectionG96 DirectionOfSpiral
        {
            get { return this.CircularDirection; }
            set { this.CircularDirection = value; }
        }

        /// <summary>The speed value the command was given: <see cref="SurfaceSpeed"/>.</summary>
        public FunctionParameter<double> InputValue
        {
            get { return this.SurfaceSpeed; }
        }

        /// <summary>Gives the command its surface speed as read from the block.</summary>
        public void Activate(FunctionParameter<double> _SurfaceSpeed)
        {
            this.SurfaceSpeed = _SurfaceSpeed;
        }

        /// <summary>Gives the command a surface speed the decoder supplies (a default).</summary>
        public void Activate(double _SurfaceSpeed)
        {
            this.SurfaceSpeed = new FunctionParameter<double>(this.SurfaceSpeed != null ? this.SurfaceSpeed.ParameterName : null, _SurfaceSpeed, null);
        }
    }
}
