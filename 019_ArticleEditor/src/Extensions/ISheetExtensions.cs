/*
 * Draws an outline around a rectangular cell range of an NPOI sheet, setting one border side per
 * pass. Missing rows and cells are created so every edge cell can carry a style.
 */
namespace ArticleEditor.Extensions
{
    public static class ISheetExtensions
    {
        public static void SetBorderOnCellRange(this NPOI.SS.UserModel.ISheet _This, NPOI.SS.Util.CellRangeAddress _CellRangeAddress, NPOI.SS.UserModel.BorderStyle _BorderStyle)
        {
            // Both bounds are inclusive, so rows 2 to 4 give a height of 3. A single-cell range
            // gives 1 and 1, and that cell receives all four borders.
            int lHeight = _CellRangeAddress.LastRow - _CellRangeAddress.FirstRow + 1;
            int lWidth = _CellRangeAddress.LastColumn - _CellRangeAddress.FirstColumn + 1;
            for (int i = 0; i < lHeight; i++)
            {
                var lRow = _This.GetRow(_CellRangeAddress.FirstRow + i) ?? _This.CreateRow(_CellRangeAddress.FirstRow + i);
                var lFirstCol = lRow.GetCell(_CellRangeAddress.FirstColumn) ?? lRow.CreateCell(_CellRangeAddress.FirstColumn);
                // CellUtil changes a single style property through the workbook, so borders set by
                // earlier passes are kept. Corner cells end up with two sides.
                NPOI.SS.Util.CellUtil.SetCellStyleProperty(lFirstCol, _This.Workbook, "borderLeft", (short)_BorderStyle);
            }
            for (int i = 0; i < lWidth; i++)
            {
                var lRow = _This.GetRow(_CellRangeAddress.FirstRow) ?? _This.CreateRow(_CellRangeAddress.FirstRow);
                var lCol = lRow.GetCell(_CellRangeAddress.FirstColumn + i) ?? lRow.CreateCell(_CellRangeAddress.FirstColumn + i); ;
                NPOI.SS.Util.CellUtil.SetCellStyleProperty(lCol, _This.Workbook, "borderTop", (short)_BorderStyle);
            }
            for (int i = 0; i < lHeight; i++)
            {
                var lRow = _This.GetRow(_CellRangeAddress.FirstRow + i) ?? _This.CreateRow(_CellRangeAddress.FirstRow + i);
                var lLastCol = lRow.GetCell(_CellRangeAddress.LastColumn) ?? lRow.CreateCell(_CellRangeAddress.LastColumn);
                NPOI.SS.Util.CellUtil.SetCellStyleProperty(lLastCol, _This.Workbook, "borderRight", (short)_BorderStyle);
            }
            for (int i = 0; i < lWidth; i++)
            {
                // The bottom pass uses LastRow; for a one-row range it styles the same cells as
                // the top pass.
                var lRow = _This.GetRow(_CellRangeAddress.LastRow) ?? _This.CreateRow(_CellRangeAddress.LastRow);
                var lCol = lRow.GetCell(_CellRangeAddress.FirstColumn + i) ?? lRow.CreateCell(_CellRangeAddress.FirstColumn + i); ;
                NPOI.SS.Util.CellUtil.SetCellStyleProperty(lCol, _This.Workbook, "borderBottom", (short)_BorderStyle);
            }
        }

    }
}
