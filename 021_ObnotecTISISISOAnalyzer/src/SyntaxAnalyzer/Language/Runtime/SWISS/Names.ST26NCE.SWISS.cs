// Names SwissST26NCEISO uses that exist nowhere else: the addresses of its decoders (ValueTranslator), its channel keys,
// the reset value of its real variables and the variable texts (hidden values), its real variables (a VariableValue under
// the name it uses) and the function classes it registers whose work nothing shows.
using System;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissST26NCE
{
    public partial class SwissST26NCEISO
    {
        private static int CHANNEL_OFFSET { get { throw ValueTranslator.NotAvailable("CHANNEL_OFFSET"); } }
        private static int CHANNEL_INCREMENT { get { throw ValueTranslator.NotAvailable("CHANNEL_INCREMENT"); } }
    }

    /// <summary>Addresses the decoders read each parameter from (hidden values).</summary>
    internal static class ValueTranslator
    {
        internal static string Angle { get { throw NotAvailable("ValueTranslator.Angle"); } }
        internal static string Approach { get { throw NotAvailable("ValueTranslator.Approach"); } }
        internal static string Depth { get { throw NotAvailable("ValueTranslator.Depth"); } }
        internal static string Diameter { get { throw NotAvailable("ValueTranslator.Diameter"); } }
        internal static string Distance { get { throw NotAvailable("ValueTranslator.Distance"); } }
        internal static string End { get { throw NotAvailable("ValueTranslator.End"); } }
        internal static string Feed { get { throw NotAvailable("ValueTranslator.Feed"); } }
        internal static string Force { get { throw NotAvailable("ValueTranslator.Force"); } }
        internal static string Geometry { get { throw NotAvailable("ValueTranslator.Geometry"); } }
        internal static string Length { get { throw NotAvailable("ValueTranslator.Length"); } }
        internal static string Position { get { throw NotAvailable("ValueTranslator.Position"); } }
        internal static string Radius { get { throw NotAvailable("ValueTranslator.Radius"); } }
        internal static string Safety { get { throw NotAvailable("ValueTranslator.Safety"); } }
        internal static string Speed { get { throw NotAvailable("ValueTranslator.Speed"); } }
        internal static string Start { get { throw NotAvailable("ValueTranslator.Start"); } }
        internal static string Temperature { get { throw NotAvailable("ValueTranslator.Temperature"); } }
        internal static string Time { get { throw NotAvailable("ValueTranslator.Time"); } }
        internal static string Tolerance { get { throw NotAvailable("ValueTranslator.Tolerance"); } }
        internal static string ToolIndex { get { throw NotAvailable("ValueTranslator.ToolIndex"); } }

        internal static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("The value of " + _Name + " is not determined.");
        }
    }

    internal static class RealVariables
    {
        internal static double INITIAL_RESET_VALUE { get { throw ValueTranslator.NotAvailable("RealVariables.INITIAL_RESET_VALUE"); } }
    }

    internal static class SwissST26NCEJoins
    {
        extension(FeaturesManagementBase _Features)
        {
            /// <summary>Option of SwissST26NCEISO (directional tailstock): not declared by the feature sets.</summary>
            public bool IsDirectionalTailstockEnabled() { throw new NotSupportedException("Machine option IsDirectionalTailstockEnabled: target not determined"); }
        }
    }

    public class G29 : UndeterminedFunction { }
    public class M10IncreaseTailstockForce : UndeterminedFunction { }
    public class M10Release : UndeterminedFunction { }
    public class M17PartCheck : UndeterminedFunction { }
    public class M18BucketChuckOpener : UndeterminedFunction { }
    public class M19BucketChuckRelease : UndeterminedFunction { }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Value
{
    /// <summary>A real variable of SwissST26NCEISO: a <see cref="VariableValue"/> under the name it uses.</summary>
    internal class ValueReal : VariableValue
    {
        public ValueReal(int _Number, double _Value) : base(_Number, _Value) { }
        public ValueReal(int _Number, double _Value, string _Description) : base(_Number, _Value) { this.Description = _Description; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.Texts
{
    /// <summary>Descriptions of the SwissST26NCE variables; they are not in the resources.</summary>
    internal static class Variables
    {
        internal static string SWISS_SAVE_MAX_RPM_SP { get { throw new NotSupportedException("Resource SWISS_SAVE_MAX_RPM_SP is not available."); } }
        internal static string MAX_RPM_PULL_OUT_SP { get { throw new NotSupportedException("Resource MAX_RPM_PULL_OUT_SP is not available."); } }
    }
}
