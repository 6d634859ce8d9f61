using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Functions.MacroB;
using Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode.ContinuousMode;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
	/// <summary>
	/// Interprete de código
	/// </summary>
	public partial class Interpreter : IInterpreter
	{
		#region - Métodos privados.

		/// <summary>
		/// Obtiene la pareja de ejes para eliminar material en función del tipo de CC.
		/// </summary>
		/// <param name="chipsRemovalMode">CC</param>
		/// <param name="mainAxis">Eje principal</param>
		/// <param name="secondaryAxis">Eje secundario</param>
		/// <returns>True si la pareja de ejes se ha podido determinar mediante el CC</returns>
		private bool TryGetChipsRemovalAxes(ChipsRemovalParameters chipsRemovalMode, out Axis mainAxis, out Axis secondaryAxis)
		{
			// CC X-Z
			if (chipsRemovalMode.ChipsRemovalMode == EmbeddedDataReader.ReadInt32(84592))
			{
				// Axes is a collection of key/value pairs, so when no axis matches, FirstOrDefault
				// yields a default pair and mainAxis becomes that pair's default Value. The method
				// still returns true, so callers must check both axes for null even on success.
				mainAxis = (from x in CentralUnit.MachingChannel.MachineStructure.Axes
							where x.Value.Type == EnumAxisType.Linear &&
							x.Value.Direction == EnumAxisDirection.X
							select x).FirstOrDefault().Value;

				// Only spindle-oriented axes are searched here, with no fallback to axes fixed on
				// the spindle axis as FindAxisSegment has. If several axes share the direction,
				// the first in collection order wins.
				secondaryAxis = (from x in CentralUnit.MachingChannel.MachineStructure.Axes
								 where x.Value.Type == EnumAxisType.Linear &&
								 x.Value.Direction == EnumAxisDirection.Z
								 select x).FirstOrDefault().Value;
			}
			// CC X-C
			else if (chipsRemovalMode.ChipsRemovalMode == EmbeddedDataReader.ReadInt32(84596))
			{
				mainAxis = (from x in CentralUnit.MachingChannel.MachineStructure.Axes
							where x.Value.Type == EnumAxisType.Linear &&
							x.Value.Direction == EnumAxisDirection.X
							select x).FirstOrDefault().Value;

				secondaryAxis = (from x in CentralUnit.MachingChannel.MachineStructure.Axes
								 where x.Value.Type == EnumAxisType.Linear &&
								 x.Value.Direction == EnumAxisDirection.C
								 select x).FirstOrDefault().Value;
			}
			// CC Z-C
			else if (chipsRemovalMode.ChipsRemovalMode == EmbeddedDataReader.ReadInt32(84600))
			{
				mainAxis = (from x in CentralUnit.MachingChannel.MachineStructure.Axes
							where x.Value.Type == EnumAxisType.Linear &&
							x.Value.Direction == EnumAxisDirection.Z
							select x).FirstOrDefault().Value;

				secondaryAxis = (from x in CentralUnit.MachingChannel.MachineStructure.Axes
								 where x.Value.Type == EnumAxisType.Linear &&
								 x.Value.Direction == EnumAxisDirection.C
								 select x).FirstOrDefault().Value;
			}
			else
			{
				// Out parameters must be assigned on every path. An unrecognised mode leaves both
				// null and is the only path that returns false.
				mainAxis = null;
				secondaryAxis = null;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Obtiene el segmento asociado al eje del movimiento para el sentido indicado. Si no se encuentra un segmento
		/// devuelve null.
		/// </summary>
		/// <param name="movement">Movimiento</param>
		/// <param name="axisDirection">Sentido del eje</param>
		/// <returns>Encontrado</returns>
		private AxisSegment FindAxisSegment(Movement movement, EnumAxisDirection axisDirection)
		{
			// Spindle-oriented axes take priority. A segment on an axis fixed on the spindle axis
			// with the same direction is used only when no spindle-oriented segment exists.
			var result = movement.Segments.
				FirstOrDefault(x => (x.Axis.Direction == axisDirection) && (x.Axis.Type == EnumAxisType.Linear));
			if (result == null)
			{
				// Segments on axes of any other type are never returned, even if their direction
				// matches.
				result = movement.Segments.
					FirstOrDefault(x => (x.Axis.Direction == axisDirection) && (x.Axis.Type == EnumAxisType.SpindleAxis));
				if (result == null)
					return null;
			}
			// Null here means neither axis type had a segment in the requested direction. Callers
			// must handle that case.
			return result;
		}

		/// <summary>
		/// Indica si el canal es el que está interpretando la unidad central.
		/// </summary>
		/// <param name="channel">Canal</param>
		/// <returns>True si es el canal del intérprete</returns>
		private bool IsInterpreterChannel(KeyValuePair<int, InterpretationDataChannel> channel)
		{
			// Compares only the dictionary key with the central unit's channel number. The channel
			// data in Value is not inspected.
			return channel.Key == CentralUnit.ChannelNumber;
		}
		#endregion
	}
}
