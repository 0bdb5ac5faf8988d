/*
 * Static helpers around ReoGrid workbooks: they create an in-memory workbook with no control, show
 * a given workbook in a grid control, and shrink a grid's current worksheet to its used range.
 */
using System;
using unvell.ReoGrid;

namespace CxModel
{
    /// <summary>
    /// 工作簿辅助类
    /// </summary>
    public static class WorkbookHelper
    {
        /// <summary>
        /// 创建一个不带控件、只有一张工作表的工作簿
        /// </summary>
        public static IWorkbook CreateWorkbook()
        {
            return ReoGridControl.CreateMemoryWorkbook();
        }

        /// <summary>
        /// 把行数和列数缩到已使用的区域
        /// </summary>
        public static void ReSetMaxRowAndCol(ReoGridControl grid)
        {
            Worksheet worksheet = grid.CurrentWorksheet;
            RangePosition used = worksheet.UsedRange;
            // Math.Max keeps at least one row and one column, so an empty sheet becomes 1×1
            // instead of zero-sized; a used range of 5 rows by 3 columns gives RowCount 5 and
            // ColumnCount 3.
            worksheet.RowCount = Math.Max(1, used.Rows);
            worksheet.ColumnCount = Math.Max(1, used.Cols);
        }

        /// <summary>
        /// 让表格控件显示该工作簿的工作表（同一对象，表格中的编辑即为保存的内容）
        /// </summary>
        public static void AssignTo(this IWorkbook workbook, ReoGridControl grid)
        {
            grid.AttachWorkbook(workbook);
        }
    }
}
