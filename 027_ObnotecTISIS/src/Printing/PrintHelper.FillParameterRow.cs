/*
 * Builds one printed table row describing a part variable, with cells styled in Arial and black.
 * The last cell starts with the variable's own value string, which is swapped for a matching
 * allowed-value label only on circular-turret machines that carry part-variable rules.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Printing;

public static partial class PrintHelper
{
	/// <summary>
	/// Appends four cells to the row, in order: number, description, value, current value. The
	/// caller's table needs four columns for these to line up.
	/// </summary>
	private static void FillParameterRow(TableRow row, PartVariableValue v, ProgramDocumentBase ds)
	{
		TextBlock textBlock = new TextBlock();
		textBlock.Text = v.Number.ToString();
		// The code prefix is added only when Code parses as a positive integer: Code "3" with
		// Number 12 gives "3.12", while "0" or "abc" leaves "12".
		if (int.TryParse(v.Code, out int code) && code > 0)
		{
			textBlock.Text = v.Code.ToString() + "." + textBlock.Text;
		}
		textBlock.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
		textBlock.FontFamily = new FontFamily("Arial");
		textBlock.FontWeight = FontWeights.Bold;
		TableCell cell = new TableCell(new BlockUIContainer(textBlock));
		row.Cells.Add(cell);
		TextBlock textBlock2 = new TextBlock();
		textBlock2.Text = v.Description;
		textBlock2.Foreground = new SolidColorBrush(Colors.Black);
		textBlock2.TextWrapping = TextWrapping.Wrap;
		textBlock2.Margin = new Thickness(5.0, 5.0, 5.0, 5.0);
		textBlock2.FontFamily = new FontFamily("Arial");
		TableCell cell2 = new TableCell(new BlockUIContainer(textBlock2));
		row.Cells.Add(cell2);
		TextBlock textBlock3 = new TextBlock();
		// ValueStruct.Value is cast to int before DigitsMath.Mku2Mm produces the displayed number.
		textBlock3.Text = $"{DigitsMath.Mku2Mm((int)v.ValueStruct.Value)}";
		textBlock3.Foreground = new SolidColorBrush(Colors.Black);
		textBlock3.TextWrapping = TextWrapping.Wrap;
		textBlock3.Margin = new Thickness(5.0, 5.0, 5.0, 5.0);
		textBlock3.FontFamily = new FontFamily("Arial");
		TableCell cell3 = new TableCell(new BlockUIContainer(textBlock3));
		row.Cells.Add(cell3);
		TextBlock textBlock4 = new TextBlock();
		// ValueString stays as the text unless every check below passes: known variable type,
		// numeric value present, circular turret, PtoBase machine data and a non-null
		// allowed-value list.
		textBlock4.Text = v.ValueString;
		if (v.GetPartVariableType() != null)
		{
			double? value = v.NumericValue;
			if (value.HasValue)
			{
				if (ds.MachineData.TurretCircularOrientation == DSConst.VT_CIRCULAR)
				{
					// Other machine data types give null here, so the rule lookup is skipped and
					// ValueString is kept.
					MachinePtoBase machinePtoBase = ds.MachineData as MachinePtoBase;
					List<PartVariableAllowedValue> list;
					if (machinePtoBase == null)
					{
						list = null;
					}
					else
					{
						list = machinePtoBase.PartVariableRules.GetPartVariableAllowedValues(v.GetPartVariableType());
					}
					List<PartVariableAllowedValue> list2 = list;
					if (list2 != null)
					{
						// Matching compares each allowed value's ToolId with the raw
						// ValueStruct.Value; if none matches, the text becomes null rather than
						// falling back to ValueString.
						textBlock4.Text = list2.FirstOrDefault((PartVariableAllowedValue p) => p.PartVarId.ToolId == v.ValueStruct.Value)?.Value;
					}
				}
			}
		}
		textBlock4.Foreground = new SolidColorBrush(Colors.Black);
		textBlock4.TextWrapping = TextWrapping.Wrap;
		textBlock4.FontFamily = new FontFamily("Arial");
		TableCell cell4 = new TableCell(new BlockUIContainer(textBlock4));
		row.Cells.Add(cell4);
	}
}
