/*
 * Turns the values of a part identification graving call into one motion function and interprets
 * it, in a linear, a clockwise and a counter-clockwise form. Each of the three methods creates its
 * move object and points that move's default function at the current PartIdentificationGraving
 * instance. It then attaches one parameter for each optional value it accepts, and passes the
 * configured move with interpretationData to SingletonHolder018.Interpret. The outcome of that
 * call goes to CollectResults together with the caller's interpreterResult, and that is the only
 * way any of the methods hands results back. The linear form accepts PartDescription, while both
 * circular forms accept the three MFG values instead.
 */
using System;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Action Code	Parameter Name
    /// 129			ProductionControlPart
    /// 134			PartIdentificationGravingField
    /// 135			PartIdentificationGravingPosition
    /// 145			PartNumber
    /// 160			PartRevision
    /// 184			Paint
    /// 105			MFGPartNumber
    /// 106			MFGPartRevision
    /// 109			MFGPrimaryCoatingWeightCode
    /// </summary>
    public partial class PartIdentificationGraving : SimpleFunction
    {
        /// <summary>
        /// Builds a linear move, attaches whichever of its seven optional values pass the presence
        /// check, and interprets it. Every optional argument defaults to null, so a caller can name
        /// only the values it has. For example, passing PartNumber_0145: 12 and Paint_0184: 3
        /// attaches two parameters before Interpret runs: one through AddDeclaredParameter named by
        /// resource 2876, and one through InstanceHolder887 named by resource 8338.
        /// </summary>
        private void AppendLinearMoveResults(InterpretationDataGeneral interpretationData, InterpreterResult interpreterResult,
                                double? ProductionControlPart_0129 = null,
                                double? PartIdentificationGravingField_0134 = null,
                                double? PartIdentificationGravingPosition_0135 = null,
                                double? PartNumber_0145 = null,
                                double? PartDescription = null,
                                double? PartRevision_0160 = null,
                                double? Paint_0184 = null)
        {
            // Every later step in this method configures this one move object, and the same object
            // is the one that is interpreted.
            var functionNormalLinear = SingletonHolder1005.CreateNormalLinearMove();
            // The default function is set before any parameter is attached and before
            // interpretation, and it links the move to this instance through
            // Sentinel52.ToFunction.
            StaticHolder0292.SetDefaultFunction(functionNormalLinear, Sentinel52.ToFunction(this));
            // Each block runs only when StaticHolder004.IsPresent accepts the value. A skipped
            // block adds nothing, so the move carries only the parameters whose values passed this
            // check.
            if (StaticHolder004.IsPresent(ref ProductionControlPart_0129))
            {
                // Declared parameters go into the collection returned by
                // StaticHolder052.GetParameters. Both the entry key and the new parameter's name
                // are read from resource 2879, and the value comes from Session.GetValue, passed
                // by reference just as in the guard above.
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionNormalLinear), StringResources.ReadString(2879), InstanceHolder0843.CreateParameter(StringResources.ReadString(2879), Session.GetValue(ref ProductionControlPart_0129), null));
            }
            if (StaticHolder004.IsPresent(ref PartIdentificationGravingField_0134))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionNormalLinear), StringResources.ReadString(2873), InstanceHolder0843.CreateParameter(StringResources.ReadString(2873), Session.GetValue(ref PartIdentificationGravingField_0134), null));
            }
            if (StaticHolder004.IsPresent(ref PartIdentificationGravingPosition_0135))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionNormalLinear), StringResources.ReadString(3165), InstanceHolder0843.CreateParameter(StringResources.ReadString(3165), Session.GetValue(ref PartIdentificationGravingPosition_0135), null));
            }
            if (StaticHolder004.IsPresent(ref PartNumber_0145))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionNormalLinear), StringResources.ReadString(2876), InstanceHolder0843.CreateParameter(StringResources.ReadString(2876), Session.GetValue(ref PartNumber_0145), null));
            }
            if (StaticHolder004.IsPresent(ref PartRevision_0160))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionNormalLinear), StringResources.ReadString(8335), InstanceHolder0843.CreateParameter(StringResources.ReadString(8335), Session.GetValue(ref PartRevision_0160), null));
            }
            // PartDescription has no code suffix. It is attached after PartRevision_0160 although
            // it comes first in the signature, so the order of attachment follows this body, not
            // the parameter list.
            if (StaticHolder004.IsPresent(ref PartDescription))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionNormalLinear), StringResources.ReadString(8329), InstanceHolder0843.CreateParameter(StringResources.ReadString(8329), Session.GetValue(ref PartDescription), null));
            }
			if (StaticHolder004.IsPresent(ref Paint_0184))
			{
                // Paint does not go into the declared-parameter collection. It is attached to the
                // move itself through InstanceHolder887, and all three methods use this route for
                // it.
                InstanceHolder887.AddParameter(functionNormalLinear, InstanceHolder0843.CreateParameter(StringResources.ReadString(8338), Session.GetValue(ref Paint_0184), null));
			}
			// Interpret runs once, after every attachment, so it receives the move with its
			// complete set of parameters.
			var resultsFromNormalLinear = SingletonHolder018.Interpret(functionNormalLinear, interpretationData);
			// The method is void and returns no results. CollectResults receives them together
			// with interpreterResult, and that is how the caller sees the outcome.
			CollectResults(interpreterResult, resultsFromNormalLinear);

        }
        /// <summary>
        /// Follows the same sequence as the linear form, but for a clockwise arc. PartDescription
        /// is not accepted here, while MFGPartNumber_0105, MFGPartRevision_0106 and
        /// MFGPrimaryCoatingWeightCode_0109 are.
        /// </summary>
        private void AppendClockwiseCircularResults(InterpretationDataGeneral interpretationData, InterpreterResult interpreterResult,
                                double? ProductionControlPart_0129 = null,
                                double? PartIdentificationGravingField_0134 = null,
                                double? PartIdentificationGravingPosition_0135 = null,
                                double? PartNumber_0145 = null,
                                double? PartRevision_0160 = null,
                                double? Paint_0184 = null,
                                double? MFGPartNumber_0105 = null,
                                double? MFGPartRevision_0106 = null,
                                double? MFGPrimaryCoatingWeightCode_0109 = null)
        {
            // The arc comes from SelfHolder0732, which is a different factory from the ones used
            // for the linear and counter-clockwise moves, but it is configured with the same
            // steps.
            var functionCWArc = SelfHolder0732.CreateClockwiseCircularMove();
            StaticHolder0292.SetDefaultFunction(functionCWArc, Sentinel52.ToFunction(this));
            if (StaticHolder004.IsPresent(ref ProductionControlPart_0129))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionCWArc), StringResources.ReadString(2879), InstanceHolder0843.CreateParameter(StringResources.ReadString(2879), Session.GetValue(ref ProductionControlPart_0129), null));
            }
            if (StaticHolder004.IsPresent(ref PartIdentificationGravingField_0134))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionCWArc), StringResources.ReadString(2873), InstanceHolder0843.CreateParameter(StringResources.ReadString(2873), Session.GetValue(ref PartIdentificationGravingField_0134), null));
            }
            if (StaticHolder004.IsPresent(ref PartIdentificationGravingPosition_0135))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionCWArc), StringResources.ReadString(3165), InstanceHolder0843.CreateParameter(StringResources.ReadString(3165), Session.GetValue(ref PartIdentificationGravingPosition_0135), null));
            }
            if (StaticHolder004.IsPresent(ref PartNumber_0145))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionCWArc), StringResources.ReadString(2876), InstanceHolder0843.CreateParameter(StringResources.ReadString(2876), Session.GetValue(ref PartNumber_0145), null));
            }
            if (StaticHolder004.IsPresent(ref PartRevision_0160))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionCWArc), StringResources.ReadString(8335), InstanceHolder0843.CreateParameter(StringResources.ReadString(8335), Session.GetValue(ref PartRevision_0160), null));
            }
            // The first six guarded values use the same resource IDs and writers as the linear
            // form, so a given value is named the same way on every move type.
            if (StaticHolder004.IsPresent(ref Paint_0184))
            {
                InstanceHolder887.AddParameter(functionCWArc, InstanceHolder0843.CreateParameter(StringResources.ReadString(8338), Session.GetValue(ref Paint_0184), null));
            }
            // Each of the three MFG values uses its own writer: SelfInstanceHolder069,
            // SelfHolder069 and FeedParameterWriter. Like Paint, they attach directly to the move
            // rather than through AddDeclaredParameter.
            if (StaticHolder004.IsPresent(ref MFGPartNumber_0105))
            {
                SelfInstanceHolder069.AddParameter(functionCWArc, InstanceHolder0843.CreateParameter(StringResources.ReadString(9077), Session.GetValue(ref MFGPartNumber_0105), null));
            }
            if (StaticHolder004.IsPresent(ref MFGPartRevision_0106))
            {
                SelfHolder069.AddParameter(functionCWArc, InstanceHolder0843.CreateParameter(StringResources.ReadString(9080), Session.GetValue(ref MFGPartRevision_0106), null));
            }
            // Even when none of the MFG values are supplied, the arc is still interpreted with
            // whatever the earlier blocks attached, or with no extra parameters at all.
            if (StaticHolder004.IsPresent(ref MFGPrimaryCoatingWeightCode_0109))
            {
                FeedParameterWriter.AddParameter(functionCWArc, InstanceHolder0843.CreateParameter(StringResources.ReadString(9083), Session.GetValue(ref MFGPrimaryCoatingWeightCode_0109), null));
            }
			// The arc is interpreted against the same interpretationData the caller passed in, and
			// its results reach interpreterResult through CollectResults, as in the linear case.
			var resultsFromCWArc = SingletonHolder018.Interpret(functionCWArc, interpretationData);
			CollectResults(interpreterResult, resultsFromCWArc);

        }
        /// <summary>
        /// Mirrors AppendClockwiseCircularResults value for value, with identical resource IDs,
        /// writers and order, and differs only in the move factory. An edit to the parameter
        /// handling of one arc method is not picked up by the other.
        /// </summary>
        private void AppendCounterClockwiseCircularResults(InterpretationDataGeneral interpretationData, InterpreterResult interpreterResult,
                                double? ProductionControlPart_0129 = null,
                                double? PartIdentificationGravingField_0134 = null,
                                double? PartIdentificationGravingPosition_0135 = null,
                                double? PartNumber_0145 = null,
                                double? PartRevision_0160 = null,
                                double? Paint_0184 = null,
                                double? MFGPartNumber_0105 = null,
                                double? MFGPartRevision_0106 = null,
                                double? MFGPrimaryCoatingWeightCode_0109 = null)
        {
            // SingletonHolder0533 supplies the counter-clockwise move, and every step after this
            // line matches the clockwise method.
            var functionCCWArc = SingletonHolder0533.CreateCounterClockwiseCircularMove();
            StaticHolder0292.SetDefaultFunction(functionCCWArc, Sentinel52.ToFunction(this));
            if (StaticHolder004.IsPresent(ref ProductionControlPart_0129))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionCCWArc), StringResources.ReadString(2879), InstanceHolder0843.CreateParameter(StringResources.ReadString(2879), Session.GetValue(ref ProductionControlPart_0129), null));
            }
            if (StaticHolder004.IsPresent(ref PartIdentificationGravingField_0134))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionCCWArc), StringResources.ReadString(2873), InstanceHolder0843.CreateParameter(StringResources.ReadString(2873), Session.GetValue(ref PartIdentificationGravingField_0134), null));
            }
            if (StaticHolder004.IsPresent(ref PartIdentificationGravingPosition_0135))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionCCWArc), StringResources.ReadString(3165), InstanceHolder0843.CreateParameter(StringResources.ReadString(3165), Session.GetValue(ref PartIdentificationGravingPosition_0135), null));
            }
            if (StaticHolder004.IsPresent(ref PartNumber_0145))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionCCWArc), StringResources.ReadString(2876), InstanceHolder0843.CreateParameter(StringResources.ReadString(2876), Session.GetValue(ref PartNumber_0145), null));
            }
            if (StaticHolder004.IsPresent(ref PartRevision_0160))
            {
                InstanceHolder0803.AddDeclaredParameter(StaticHolder052.GetParameters(functionCCWArc), StringResources.ReadString(8335), InstanceHolder0843.CreateParameter(StringResources.ReadString(8335), Session.GetValue(ref PartRevision_0160), null));
            }
            if (StaticHolder004.IsPresent(ref Paint_0184))
            {
                InstanceHolder887.AddParameter(functionCCWArc, InstanceHolder0843.CreateParameter(StringResources.ReadString(8338), Session.GetValue(ref Paint_0184), null));
            }
            // The MFG resource IDs 9077, 9080 and 9083 are shared with the clockwise method, so
            // both arcs name these parameters the same way.
            if (StaticHolder004.IsPresent(ref MFGPartNumber_0105))
            {
                SelfInstanceHolder069.AddParameter(functionCCWArc, InstanceHolder0843.CreateParameter(StringResources.ReadString(9077), Session.GetValue(ref MFGPartNumber_0105), null));
            }
            if (StaticHolder004.IsPresent(ref MFGPartRevision_0106))
            {
                SelfHolder069.AddParameter(functionCCWArc, InstanceHolder0843.CreateParameter(StringResources.ReadString(9080), Session.GetValue(ref MFGPartRevision_0106), null));
            }
            if (StaticHolder004.IsPresent(ref MFGPrimaryCoatingWeightCode_0109))
            {
                FeedParameterWriter.AddParameter(functionCCWArc, InstanceHolder0843.CreateParameter(StringResources.ReadString(9083), Session.GetValue(ref MFGPrimaryCoatingWeightCode_0109), null));
            }
			// As in the other two methods, interpretation comes only after all attachments, and
			// its results go to CollectResults instead of being returned.
			var resultsFromCCWArc = SingletonHolder018.Interpret(functionCCWArc, interpretationData);
			CollectResults(interpreterResult, resultsFromCCWArc);

        }
    }
}
