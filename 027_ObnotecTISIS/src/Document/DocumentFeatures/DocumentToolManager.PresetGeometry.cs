/*
 * Converts a tool's geometry value on a named axis between standard and preset coordinates, and
 * raises a tool-articles-changed event. Both conversions choose a presetter formula from the tool
 * catalog's side setting for that axis. They read the tool's real value and its standard geometry
 * value through reflection, evaluate the formula or its reverse with the Jace calculation engine,
 * and round the result. If no formula matches, the input value is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Jace;
using Singletons;
using Obnotec.DNCLib.Part.Data;
using Obnotec.Logging.LogEngine.Interfaces;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Service.Exceptions;
using Obnotec.TISIS.Service.Managers;
using Obnotec.TISIS.Views.Tools.ToolNumberEdition;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
	public partial class DocumentToolManager
	{
		/// <summary>
		/// Binds the input to STD, the first geometry's axis value to STDD and the tool's real
		/// value to REALL. For example, a formula "STD + REALL - STDD" with 10, 2 and 3 gives 11,
		/// rounded to _Precision decimals.
		/// </summary>
		public double StandardGeometryToPresetGeometry(Tool _Tool, double _GeometryValue, string _Axis, int _Precision = 5)
		{
			PresetterFormula presetterFormula = FindPresetterFormula(_Tool, _Axis);
			double result = _GeometryValue;
			double realGeometryValue = GetToolPropertyValue(_Tool, _Axis);
			double standardGeometryValue = GetGeometryPropertyValue(_Tool, _Axis);

			if (presetterFormula == null) { return result; }

			Dictionary<string, double> values = new Dictionary<string, double>();
			values.Add("STD",	_GeometryValue);
			values.Add("STDD",	standardGeometryValue);
			values.Add("REALL",	realGeometryValue);

			return Math.Round(s_CalculationEngine.Calculate(presetterFormula.Formula, values), _Precision);
		}


		/// <summary>
		/// Inverse of the forward conversion: the input is bound to PRESET, so RevertedFormula must
		/// use PRESET where Formula uses STD.
		/// </summary>
		public double PresetGeometryToStandardGeometry(Tool _Tool, double _GeometryValue, string _Axis, int _Precision = 5)
		{
			PresetterFormula presetterFormula = FindPresetterFormula(_Tool, _Axis);

			if (presetterFormula == null) { return _GeometryValue; }

			double standardGeometryValue = GetGeometryPropertyValue(_Tool, _Axis);
			double realGeometryValue = GetToolPropertyValue(_Tool, _Axis);

			Dictionary<string, double> values = new Dictionary<string, double>();
			values.Add("PRESET", _GeometryValue);
			values.Add("STDD", standardGeometryValue);
			values.Add("REALL", realGeometryValue);

			return Math.Round(s_CalculationEngine.Calculate(presetterFormula.RevertedFormula, values), _Precision);
		}

		/// <summary>
		/// Get coordinates of the preset tool interface (PTI) of tool
		/// </summary>
		/// <param name="_tool">Tool</param>
		/// <param name="_axis">Axis</param>
		/// <returns>Return PTI coordinates</returns>
		private double GetToolPropertyValue(Tool _tool, string _axis)
		{
			// Without a tool, a value read from resources is returned in place of reflection.
			if (_tool == null) return ResourceReader.ReadDouble(23264);

			// The property name is the axis plus a suffix, so axis "X" reads XRealGeometryValue.
			var prop = _tool.GetType().GetProperty(_axis + "RealGeometryValue");
			if (prop == null)
			{
				return ResourceReader.ReadDouble(23272);
			}
			return (double)prop.GetValue(_tool);
		}

		/// <summary>
		/// Get standard coordinates of the tool
		/// </summary>
		/// <param name="_tool">Tool</param>
		/// <param name="_axis">Axis</param>
		/// <returns>Return standard coordinates</returns>
		private double GetGeometryPropertyValue(Tool _tool, string _axis)
		{
			if (_tool == null) return ResourceReader.ReadDouble(23280);

			// Only the first geometry of the tool is consulted.
			Geometry geometry = _tool.Geometries.FirstOrDefault();
			var prop = geometry.GetType().GetProperty(_axis);
			if (prop == null)
			{
				return ResourceReader.ReadDouble(23288);
			}
			return (double)prop.GetValue(geometry);
		}

		private PresetterFormula FindPresetterFormula(Tool _tool, string _axis)
		{
			PropertyInfo prop = _tool.ToolArticle.ToolCatalog.GetType().GetProperty(_axis + "AxisPositiveSide");
			if (prop == null)
			{
				// When the catalog has no side property for this axis, the first stored formula is
				// used whatever its side.
				return m_Database.PresetterFormulas.FirstOrDefault();
			}

			dynamic positiveOrNegative = prop.GetValue(_tool.ToolArticle.ToolCatalog);
			// A blank side counts as "POSITIVE", and the first formula whose PositiveSide matches
			// is returned.
			return m_Database.PresetterFormulas.FirstOrDefault(x => x.PositiveSide.Equals(String.IsNullOrWhiteSpace(positiveOrNegative) ? "POSITIVE" : positiveOrNegative));
		}

		public virtual void OnToolArticlesChanged()
		{
			// Copying the delegate first means an unsubscribe between the null check and the call
			// cannot leave a null handler to invoke.
			EventHandler handler = toolArticlesChangedHandler;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
