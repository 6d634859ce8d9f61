/*
 * Builds an Excel sheet in memory showing which tool supports from the given packages fit which
 * positions of one machine, then writes it to a file. The sheet has a machine row and a date row,
 * then a two-row header with a merged cell for each tool system above its position numbers. Below
 * that comes one row per support, with its localized description, its number and an X under each
 * matching position. Thin borders are added last, only where no border exists.
 */
using ArticleEditor.Extensions;
using Localization.Strings;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Obnotec.TISIS.Common.Converters;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data.Serialization;
using Obnotec.TISIS.Package.Model;

namespace ArticleEditor.Services
{
	public class ExcelArticlesExportService : IArticlesExportService
	{
		private IEnumerable<SupportPackage> m_SupportPackages;
		private IMachine m_Machine;

		/// <summary>
		/// A null argument throws ArgumentNullException before any field is set.
		/// </summary>
		public ExcelArticlesExportService(IEnumerable<SupportPackage> _SupportPackages, IMachine _Machine)
		{
			if (_SupportPackages == null)
				throw new ArgumentNullException("No articles defined for export");

			if (_Machine == null)
				throw new ArgumentNullException("No machine defined for export");

			m_SupportPackages = _SupportPackages;
			m_Machine = _Machine;
		}

		public void ExportToFile(String _Path)
		{
			IWorkbook workbook = new XSSFWorkbook();
			ISheet sheet = workbook.CreateSheet(LocalizationManager.GetLocalizedString(StringHelper.GenericTerms_Attributes, false)); //Localization String

			// Widths are in 1/256 of a character, so the columns are 30 and 10 characters wide.
			sheet.SetColumnWidth(0, 30 * 256);
			sheet.SetColumnWidth(1, 10 * 256);

			IFont cellFont = workbook.CreateFont();
			cellFont.Color = NPOI.SS.UserModel.IndexedColors.Black.Index;
			cellFont.IsBold = true;

			MachineSubtypeToMachineNameConverter machineConverter = new MachineSubtypeToMachineNameConverter();


			IRow machineRow = sheet.CreateRow(0);// 0, 0	Machine:
			machineRow.CreateCell(0).SetCellValue(LocalizationManager.GetLocalizedString("M_Machine", false)); //Localization String
			machineRow.CreateCell(1).SetCellValue(machineConverter.Convert(m_Machine.MachineSubtype, typeof(string), null, CultureInfo.CurrentCulture).ToString());

			IRow dateRow = sheet.CreateRow(machineRow.RowNum + 1);// 1, 0	Date:	30.10.2017 14:52:44
			dateRow.CreateCell(0).SetCellValue(LocalizationManager.GetLocalizedString("GenericTerms_Date", false)); //Localization String
			// With CurrentCulture, the '/' in the pattern becomes the culture's date separator.
			dateRow.CreateCell(1).SetCellValue(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture));

			// Skipping one row puts the headers in rows 3 and 4 and the data from row 5; columns 0
			// and 1 of the header form one merged empty block.
			IRow firstRow = sheet.CreateRow(dateRow.RowNum + 2);// 3, 0			 
			IRow secondRow = sheet.CreateRow(firstRow.RowNum + 1);
			sheet.AddMergedRegion(new CellRangeAddress(firstRow.RowNum, secondRow.RowNum, 0, 1));
			IDictionary<Int32, Int32> positionColumnMap = new Dictionary<Int32, Int32>(); 

			Int32 currentColumn = 2;

			Int32 firstDataRowNumber = secondRow.RowNum + 1;
			// With N supports, data fills rows 5 to 4 + N, which must match the rows the support
			// loop writes.
			Int32 lastDataRowNumber = firstDataRowNumber + m_SupportPackages.SelectMany(e => e.ToolSupports).Count() -1;

			sheet.SetBorderOnCellRange(new CellRangeAddress(firstDataRowNumber, lastDataRowNumber, 0, 1), 
				BorderStyle.Medium); 

			// Columns start at 2; e.g. systems with 3 and 2 positions get headers merged over
			// columns 2–4 and 5–6.
			foreach(ToolSystem system in m_Machine.ToolSystems)
			{
				ICell cell = firstRow.CreateCell(currentColumn);
				cell.SetCellValue(LocalizationManager.GetLocalizedString(system.Description, false));
				int systemCellCount = system.Positions.Count > 1 ? sheet.AddMergedRegion(new CellRangeAddress(
					firstRow.RowNum, firstRow.RowNum, currentColumn, currentColumn + system.Positions.Count - 1)) : -1;
				CellUtil.SetAlignment(cell, workbook, (short)HorizontalAlignment.Center);
				CellUtil.SetFont(cell, workbook, cellFont);
				sheet.SetBorderOnCellRange(new CellRangeAddress(
					firstRow.RowNum, firstRow.RowNum + 1, currentColumn, currentColumn + system.Positions.Count - 1), 
					BorderStyle.Medium);

				sheet.SetBorderOnCellRange(new CellRangeAddress(
					firstDataRowNumber, lastDataRowNumber, currentColumn, currentColumn + system.Positions.Count - 1), 
					BorderStyle.Medium);

				foreach (Position position in system.Positions)
				{
					ICell positionCell = secondRow.GetCell(currentColumn) ?? secondRow.CreateCell(currentColumn);
					positionCell.SetCellValue(position.Number);
					CellUtil.SetAlignment(positionCell, workbook, (short)HorizontalAlignment.Center);
					CellUtil.SetFont(positionCell, workbook, cellFont);
					// If two systems share a position number, Add throws ArgumentException.
					positionColumnMap.Add(position.Number, currentColumn);
					currentColumn++;
				}
			}

			// Holds the row index of the next support row, starting at 5, and is advanced once per
			// support.
			Int32 firstDataColumn = secondRow.RowNum + 1;

			foreach (SupportPackage package in m_SupportPackages)
			{
				// Descriptions come only from language files whose LCID matches the current
				// language, looked up by the support's Description as the string name.
				IEnumerable<LocalizedString> localizedStrings = package.LanguageFiles
					.Where(e => e.LCID == LocalizationManager.CurrentLanguage.LCID)
					.SelectMany(e => e.Strings);

				foreach (ToolSupport support in package.ToolSupports)
				{
					String description = localizedStrings.FirstOrDefault(e => e.Name == support.Description)?.Value;
					IRow currentRow = sheet.GetRow(firstDataColumn) ?? sheet.CreateRow(firstDataColumn);
					(currentRow.GetCell(0) ?? currentRow.CreateCell(0)).SetCellValue(description);
					(currentRow.GetCell(1) ?? currentRow.CreateCell(1)).SetCellValue(support.SupportNumber);

					foreach (ToolSupportPosition supportPosition in support.Positions)
					{
						// Positions the machine lacks are skipped without a mark.
						if (positionColumnMap.ContainsKey(supportPosition.PositionNumber))
						{
							ICell positionCell = currentRow.GetCell(positionColumnMap[supportPosition.PositionNumber])
								?? currentRow.CreateCell(positionColumnMap[supportPosition.PositionNumber]);
							positionCell.SetCellValue("X");
							CellUtil.SetAlignment(positionCell, workbook, (short)HorizontalAlignment.Center);
						}
					}

					firstDataColumn++;
				}
			}

			// The border pass covers both header rows and every support row, plus columns 0 and 1
			// and one column per position; e.g. 4 supports and 5 positions give rows 3–8 and
			// columns 0–6.
			Int32 dataRowCount = m_SupportPackages.SelectMany(e => e.ToolSupports).Count() + 2;
			Int32 dataColumnCount = m_Machine.ToolSystems.Sum(e => e.Positions.Count) + 2;

			for (Int32 rowIndex = 0; rowIndex < dataRowCount; rowIndex++)
			{
				IRow currentRow = sheet.GetRow(rowIndex + firstRow.RowNum);
				for (Int32 columnIndex = 0; columnIndex < dataColumnCount; columnIndex++)
				{
					ICell currentCell = currentRow.GetCell(columnIndex) ?? currentRow.CreateCell(columnIndex);

					// Only sides still without a border are set, so the earlier medium outlines
					// remain.
					if (currentCell.CellStyle.BorderLeft == BorderStyle.None)
					{
						CellUtil.SetCellStyleProperty(currentCell, workbook, CellUtil.BORDER_LEFT,
							 (short)NPOI.SS.UserModel.BorderStyle.Thin);
					}
						
					if (currentCell.CellStyle.BorderTop == BorderStyle.None)
					{
						CellUtil.SetCellStyleProperty(currentCell, workbook, CellUtil.BORDER_TOP,
							(short)BorderStyle.Thin);
					}

					if (currentCell.CellStyle.BorderRight == BorderStyle.None)
					{
						CellUtil.SetCellStyleProperty(currentCell, workbook, CellUtil.BORDER_RIGHT,
							(short)BorderStyle.Thin);
					}

					if (currentCell.CellStyle.BorderBottom == BorderStyle.None)
					{
						CellUtil.SetCellStyleProperty(currentCell, workbook, CellUtil.BORDER_BOTTOM,
							(short)BorderStyle.Thin);
					}
				}
			}

			// FileMode.Create replaces any existing file at the path.
			FileStream fileStream = new FileStream(_Path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
			workbook.Write(fileStream);
			fileStream.Close();
		}

		public IEnumerable<SupportPackage> SupportPackages
		{
			get { return m_SupportPackages; }
		}

		public IMachine Machine
		{
			get { return m_Machine; }
		}
	}
}
