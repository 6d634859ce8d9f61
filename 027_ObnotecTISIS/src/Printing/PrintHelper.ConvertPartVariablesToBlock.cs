/*
 * Builds a printable flow-document block that lists part variables grouped by category.
 * ConvertPartVariablesToBlock walks every value of EnumVariableCategory, picks the variables in
 * that category and, for each category that has any, emits a labeled sub-section holding a
 * four-column table. BuildTableHeader sets up the columns and header cells, and FillParameterRow
 * fills one row per variable. The returned section always starts with a section header created
 * with empty text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Printing
{
	public static partial class PrintHelper
	{
		/// <summary>
		/// With no matching variables the result holds only that leading header container.
		/// </summary>
		public static Block ConvertPartVariablesToBlock(ProgramDocumentBase _Document, ObservableCollection<PartVariableValue> _PartVariables)
		{
			Section section = new Section();
			section.IsEnabled = true;
			section.Blocks.Add(new BlockUIContainer(PrintHelper.CreateSectionHeader(string.Empty)));
			// Categories appear in the output in the declaration order of the enum values.
			foreach (object partVariableSection in Enum.GetValues(typeof(EnumVariableCategory)))
			{
				EnumVariableCategory partVariableSectionEnum = (EnumVariableCategory)partVariableSection;
				List<PartVariableValue> varsInSection = (from p in _PartVariables
					where p.VarCategory.Equals(partVariableSectionEnum)
					select p).ToList<PartVariableValue>();
				// Empty categories are skipped, so no label or bare header table is printed for
				// them.
				if (varsInSection.Count > 0)
				{
					Table tabMainTable = new Table();
					TableRowGroup tabRowGroup = new TableRowGroup();
					tabMainTable.RowGroups.Add(tabRowGroup);
					TableRow tabRow = new TableRow();
					tabRowGroup.Rows.Add(tabRow);
					// The header row is added to the row group before any variable rows, so it
					// stays first in the table.
					PrintHelper.BuildTableHeader(tabMainTable, tabRow);
					// Sorts by VarSeqGen as a short, then by VarArrayLenght; for example, sequence
					// 2 prints before 5, and two entries with sequence 3 print shorter array
					// length first.
					foreach (PartVariableValue partVariableValue in from var in varsInSection
						orderby (short)var.VarSeqGen, var.VarArrayLenght
						select var)
					{
						TableRow insideRow = new TableRow();
						tabRowGroup.Rows.Add(insideRow);
						PrintHelper.FillParameterRow(insideRow, partVariableValue, _Document);
					}
					// Keeps each category's label and its table together in one child section of
					// the main section.
					Section varBlockSection = new Section();
					varBlockSection.Blocks.Add(new BlockUIContainer(PrintHelper.CreateLabeledPanel(EnumVariableCategoryConverter.EnumToString(partVariableSectionEnum))));
					varBlockSection.Blocks.Add(tabMainTable);
					section.Blocks.Add(varBlockSection);
				}
			}
			return section;
		}

		/// <summary>
		/// Adds four star columns of weight 1, so each gets a quarter of the table width. The
		/// header cells go into the given row in the order code, description, nominal value, type.
		/// The row itself is attached by the caller.
		/// </summary>
		private static void BuildTableHeader(Table _MainTable, TableRow _Row)
		{
			_MainTable.Columns.Add(new TableColumn
			{
				Width = new GridLength(1.0, GridUnitType.Star)
			});
			_MainTable.Columns.Add(new TableColumn
			{
				Width = new GridLength(1.0, GridUnitType.Star)
			});
			_MainTable.Columns.Add(new TableColumn
			{
				Width = new GridLength(1.0, GridUnitType.Star)
			});
			_MainTable.Columns.Add(new TableColumn
			{
				Width = new GridLength(1.0, GridUnitType.Star)
			});
			// Every header text block uses the same opaque white background with black bold Segoe
			// UI text.
			TextBlock codeHeader = new TextBlock
			{
				Text = MiscResources.VarCode,
				Background = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue)),
				Foreground = new SolidColorBrush(Colors.Black),
				FontFamily = new FontFamily("Segoe UI"),
				FontWeight = FontWeights.Bold
			};
			_Row.Cells.Add(new TableCell(new BlockUIContainer(codeHeader)));
			TextBlock descriptionHeader = new TextBlock
			{
				Text = MiscResources.VarDescription,
				Background = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue)),
				Foreground = new SolidColorBrush(Colors.Black),
				FontFamily = new FontFamily("Segoe UI"),
				FontWeight = FontWeights.Bold
			};
			_Row.Cells.Add(new TableCell(new BlockUIContainer(descriptionHeader)));
			TextBlock valueHeader = new TextBlock
			{
				Text = MiscResources.Nominal_Value,
				Background = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue)),
				Foreground = new SolidColorBrush(Colors.Black),
				FontFamily = new FontFamily("Segoe UI"),
				FontWeight = FontWeights.Bold
			};
			_Row.Cells.Add(new TableCell(new BlockUIContainer(valueHeader)));
			TextBlock typeHeader = new TextBlock
			{
				Text = MiscResources.VarType,
				Background = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue)),
				Foreground = new SolidColorBrush(Colors.Black),
				FontFamily = new FontFamily("Segoe UI"),
				FontWeight = FontWeights.Bold
			};
			_Row.Cells.Add(new TableCell(new BlockUIContainer(typeHeader)));
		}
	}
}
