using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Units of the values the TMC functions hand to the functions they compose.</summary>
    public enum KineticUnitEnum
    {
        UNIT_TIME,
        UNIT_REFERENCE,
        UNIT_MSG_TO_USER
    }

    /// <summary>Value (a number, or a message to the user) in its unit, given to a composed function as a parameter.</summary>
    public class FunctionParameterBaseExpression
    {
        private FunctionParameterBaseExpression(double _Value, string _Message, KineticUnitEnum _Unit)
        {
            this.Value = _Value;
            this.Message = _Message;
            this.Unit = _Unit;
        }

        /// <summary>Numeric value (0 for a message).</summary>
        public double Value { get; private set; }

        /// <summary>Message to the user (null for a number).</summary>
        public string Message { get; private set; }

        /// <summary>Unit of the value.</summary>
        public KineticUnitEnum Unit { get; private set; }

        /// <summary>The number in the unit.</summary>
        public static FunctionParameterBaseExpression FromValue(double _Value, KineticUnitEnum _Unit)
        {
            return new FunctionParameterBaseExpression(_Value, null, _Unit);
        }

        /// <summary>The message to the user in the unit.</summary>
        public static FunctionParameterBaseExpression FromValue(string _Message, KineticUnitEnum _Unit)
        {
            return new FunctionParameterBaseExpression(0, _Message, _Unit);
        }
    }

    /// <summary>Parameter of a composed function, named after the member it sets, holding the value of an expression.</summary>
    public class ExpressionParameter : FunctionParameter<double>
    {
        public ExpressionParameter(string _Name, FunctionParameterBaseExpression _Expression)
            : base(_Name, _Expression.Value, null)
        {
            this.Expression = _Expression;
        }

        /// <summary>Expression the value comes from.</summary>
        public FunctionParameterBaseExpression Expression { get; private set; }
    }

    /// <summary>Identifiers of the devices of the machine kinematics (packed values, not part of the source).</summary>
    internal static class KinematicConstants
    {
        internal static int EJECTION_DEVICE_ID { get { throw new NotSupportedException("Packed value EJECTION_DEVICE_ID is not available."); } }
        internal static int CAM_DEVICE_ID { get { throw new NotSupportedException("Packed value CAM_DEVICE_ID is not available."); } }
        internal static int FIXED_DEVICE_ID { get { throw new NotSupportedException("Packed value FIXED_DEVICE_ID is not available."); } }
    }
}
