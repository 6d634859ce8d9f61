/*
 * Builds one engraving pass as action blocks and appends them, in order, to the result's action
 * block list. First comes a shift function, chosen by the pass type and carrying the current
 * AccumulatedDepth. Next come an optional interpolation block, the pass action from AddAction, and
 * a second optional interpolation block. Last comes a code function. AccumulatedDepth is shared
 * across calls: it is read for the shift before this pass's increment is added, so each pass
 * shifts by the depth that earlier passes built up.
 */
using System.Linq;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
	public partial class PartIdentificationGraving : SimpleFunction
	{
		/// <summary>
		/// Добавляет действия прохода гравировки
		/// </summary>
		/// <param name="interpretationData">Данные интерпретации</param>
		/// <param name="result">Результат</param>
		private void ApplyGravingPass(int sequence, double x, double y, int previousMode, string type,
			Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral interpretationData,
			Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult result)
		{
		    var shifting = InstanceHolder0396.Create();
		    StaticHolder0292.AssignBlock(shifting, Sentinel52.GetBlock(this));
		    // A type matching none of the four strings leaves the shift function without an
		    // argument, but it is still bound and interpreted.
		    if (type == StringResources.ReadString(2879))
		        InstanceHolder723.Apply(shifting, InstanceHolder0843.CreateValue(type, AccumulatedDepth, null));
		    else if (type == StringResources.ReadString(2873))
		        InstanceHolder644.Apply(shifting, InstanceHolder0843.CreateValue(type, AccumulatedDepth, null));
		    else if (type == StringResources.ReadString(3165))
		        StaticHolder112.Apply(shifting, InstanceHolder0843.CreateValue(type, AccumulatedDepth, null));
		    else if (type == StringResources.ReadString(2876))
		        InstanceHolder586.Apply(shifting, InstanceHolder0843.CreateValue(type, AccumulatedDepth, null));
		    // Blocks are appended in interpretation order, so the order of these steps is the
		    // order of the emitted actions.
		    foreach (var actionBlock in SingletonHolder018.Interpret(shifting, interpretationData).SelectMany(DelegateCache.Instance.ResolveActionBlocks30))
		        InstanceHolder0974.Add(InstanceHolder1183.GetActionBlocks(result), actionBlock);
		    // In this mode the interpolation carries RetractDistance and lands before the pass
		    // action.
		    if (GravingMode == EmbeddedDataReader.ReadInt32(92112))
		    {
		        var interpolation = CylindricalInterpolationHolder.Create();
		        StaticHolder0292.AssignBlock(interpolation, Sentinel52.GetBlock(this));
		        SingletonHolder0934.AddArgument(interpolation, InstanceHolder0843.CreateValue(StringResources.ReadString(2876), RetractDistance, null));
		        foreach (var actionBlock in SingletonHolder018.Interpret(interpolation, interpretationData).SelectMany(DelegateCache.Instance.ResolveActionBlocks31))
		            InstanceHolder0974.Add(InstanceHolder1183.GetActionBlocks(result), actionBlock);
		    }
		    // AddAction sits between the two optional interpolation blocks, so its actions fall
		    // between them.
		    AddAction(sequence, interpretationData, result);
		    // This mode puts its interpolation after the pass action, with a fixed embedded
		    // distance.
		    if (GravingMode == EmbeddedDataReader.ReadInt32(92116))
		    {
		        var interpolation = CylindricalInterpolationHolder.Create();
		        StaticHolder0292.AssignBlock(interpolation, Sentinel52.GetBlock(this));
		        SingletonHolder0934.AddArgument(interpolation, InstanceHolder0843.CreateValue(StringResources.ReadString(2876), EmbeddedDataReader.ReadDouble(92120), null));
		        foreach (var actionBlock in SingletonHolder018.Interpret(interpolation, interpretationData).SelectMany(DelegateCache.Instance.ResolveActionBlocks32))
		            InstanceHolder0974.Add(InstanceHolder1183.GetActionBlocks(result), actionBlock);
		    }
		    if (type == StringResources.ReadString(2879))
		    {
		        // Example: x=1, y=2, FeedRate=0.5, Multiplier=2, previousMode=1 adds 3×0.5×2×1=3;
		        // a previousMode of 0 adds nothing.
		        AccumulatedDepth += (x + y) * FeedRate * Multiplier * previousMode;
		    }
			else if (type == StringResources.ReadString(2876))
			{
			    // If length works out to zero, double division gives infinity or NaN, not an
			    // exception.
			    var length = (InitialDiameter - DiameterDecrement * EmbeddedDataReader.ReadDouble(92128)) / EmbeddedDataReader.ReadDouble(92136);
			    AccumulatedDepth += (x + y) * Multiplier * EmbeddedDataReader.ReadDouble(92144) / EmbeddedDataReader.ReadDouble(92152) / length;
			}
			else
			{
				// This default branch leaves out FeedRate.
				AccumulatedDepth += (x + y) * Multiplier * previousMode;
			}

		    // The code function goes last, after the depth update.
		    var threeMCodeFunction = Dogwood.Create();
			StaticHolder0292.AssignBlock(threeMCodeFunction, Sentinel52.GetBlock(this));
			SingletonHolder029.AddCode(threeMCodeFunction, EmbeddedDataReader.ReadInt32(92160));
			foreach (var actionBlock in SingletonHolder018.Interpret(threeMCodeFunction, interpretationData).SelectMany(DelegateCache.Instance.ActionBlocksOne))
				InstanceHolder0974.Add(InstanceHolder1183.GetActionBlocks(result), actionBlock);
		}
	}
}
